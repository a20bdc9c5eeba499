/*
 * Declares the controls of the client's settings window as a partial Form and handles its loading.
 * Many control groups come as separately numbered fields, five copies of some rows and three of
 * others, with no array tying them together. The constructor only calls InitializeComponent. The
 * load handler then does the following in a fixed order: it picks the window title from a stored
 * setting, runs three preparation steps that each can stop loading by returning false, starts a
 * one-second timer and selects the connection entry in the list box. Any exception along the way
 * ends in an error message box, and the wait cursor is reset on every path out.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using System.Data.SqlServerCe;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Threading;
using System.Web;


namespace Hikari_FAX_Denwa_CTI_Client
{
    /// <summary>
    /// 設定クラス
    /// </summary>
    public partial class Settei : Form
    {
        /// <summary>
        /// The status strip and its label sit beside timer1, which Settei_Load starts with a
        /// one-second interval, and only after every preparation step has succeeded.
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tssl_online;
        /// <summary>
        /// This type is written with its full namespace because System.Threading is also imported
        /// and declares its own Timer, so a bare Timer would be ambiguous. The Windows Forms timer
        /// raises Tick on the UI thread, so a Tick handler can touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private OpenFileDialog openFileDialog1;
        private Button btn_input;
        /// <summary>
        /// Settei_Load sets SelectedItem on this list box to the string 接続設定. An entry equal to
        /// that exact string must exist for anything to be selected when the form opens.
        /// </summary>
        private ListBox lst_selector;
        private Panel pan_setsuzoku;
        private Panel pan_tyakushin_tsuchi;
        private Panel pan_onsei;
        private Label label15;
        private Label label16;
        private TextBox txt_mitou_saisei_kaisu;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label9;
        private TextBox txt_tou_saisei_kaisu;
        private TextBox txt_mitou_mongon2;
        private Label label8;
        private Label label10;
        private TextBox txt_mitou_mongon1;
        private TextBox txt_tou_mongon1;
        private Panel pan_oto;
        private Label label19;
        private Button btn_wav_select;
        private TextBox txt_wav_fname;
        private RadioButton rbtn_none;
        private RadioButton rbtn_oto;
        private RadioButton rbtn_onsei;
        private Panel pan_mail_account;
        private Panel pan_popup;
        private GroupBox groupBox4;
        private Label label46;
        private Label label47;
        private TrackBar trb_toumeido;
        private GroupBox groupBox3;
        private RadioButton rbtn_toast;
        private CheckBox chk_no_disp_on_fax;
        private RadioButton rbtn_normal_size;
        private RadioButton rbtn_mini_size;
        private RadioButton rbtn_no_disp;
        private GroupBox grp_mini_color;
        private Button btn_foreColor;
        private Button btn_sampleColor;
        /// <summary>
        /// These two text boxes and the six rbtn_mini position buttons below are declared public,
        /// unlike most controls here. Code outside the form can therefore read and change them
        /// directly.
        /// </summary>
        public TextBox txt_foreColor;
        public TextBox txt_backColor;
        private Button btn_backColor;
        private GroupBox grp_disp_posi2;
        public RadioButton rbtn_mini_CB;
        public RadioButton rbtn_mini_LB;
        public RadioButton rbtn_mini_LT;
        public RadioButton rbtn_mini_RT;
        public RadioButton rbtn_mini_RB;
        public RadioButton rbtn_mini_CT;
        private GroupBox grp_disp_posi1;
        private RadioButton rbtn_normal_LB;
        private RadioButton rbtn_normal_LT;
        private RadioButton rbtn_normal_RT;
        private RadioButton rbtn_normal_RB;
        private RadioButton rbtn_normal_C;
        private Panel pan_tel_kensaku;
        /// <summary>
        /// Fields declared internal can be reached by any class in the same assembly, while private
        /// ones such as chk_web_1 to chk_web_5 are reached only from Settei's own code. Changing a
        /// modifier can therefore break callers elsewhere in the assembly.
        /// </summary>
        internal TextBox txt_site_5;
        internal TextBox txt_site_4;
        internal TextBox txt_site_3;
        internal TextBox txt_site_2;
        internal TextBox txt_site_1;
        /// <summary>
        /// The site, check box and URL controls are five numbered copies of one row. Code that
        /// walks the rows must name each suffix by hand and keep them matched, or a check box ends
        /// up paired with another row's text.
        /// </summary>
        private CheckBox chk_web_5;
        private CheckBox chk_web_4;
        internal Label label51;
        internal TextBox txt_url_5;
        internal Label label52;
        internal Label label53;
        internal TextBox txt_url_4;
        internal Label label54;
        private CheckBox chk_web_3;
        private CheckBox chk_web_2;
        private CheckBox chk_web_1;
        internal Label label48;
        internal TextBox txt_url_3;
        internal Label label49;
        internal Label label50;
        internal TextBox txt_url_2;
        internal Label label73;
        internal Label label74;
        internal TextBox txt_url_1;
        internal Label label75;
        private Panel pan_mail_fax_tsuuchi;
        internal Label lbl_tyakushin_2;
        internal Label lbl_tyakushin_1;
        private Button btn_customize;
        private RadioButton rbtn_customize;
        private RadioButton rbtn_kitei;
        private GroupBox groupBox1;
        private RadioButton rbtn_tsuuchi_all;
        private RadioButton rbtn_tsuuchi_kokyaku;
        internal TextBox txt_mail_title;
        internal Label lbl_mail_title;
        /// <summary>
        /// The mail check boxes, address text boxes and character-code combo boxes come in three
        /// numbered copies, so the same suffix rules apply to them as to the site rows.
        /// </summary>
        private CheckBox chk_mail_3;
        private CheckBox chk_mail_2;
        private CheckBox chk_mail_1;
        internal Label label80;
        internal ComboBox Cmb_MojiCode_3;
        internal Label label81;
        internal TextBox Txt_tsuuchisakiMailAddr_3;
        internal Label label82;
        internal ComboBox Cmb_MojiCode_2;
        internal Label label83;
        internal TextBox Txt_tsuuchisakiMailAddr_2;
        internal Label label84;
        internal ComboBox Cmb_MojiCode_1;
        internal Label Lbl_MojiCode;
        internal TextBox Txt_tsuuchisakiMailAddr_1;
        internal Label Lbl_TensousakiMailAddr;
        private Button btn_cancel;
        private GroupBox groupBox2;
        private CheckBox chk_telno_kensaku;
        private CheckBox chk_tyakushin_mail;
        private CheckBox chk_mail_account;
        private CheckBox chk_tyakushin;
        private CheckBox chk_popup;
        private ComboBox cmb_douki_settei;
        private ComboBox cmb_douki_tyakushin;
        private ComboBox cmb_douki_kokyaku;
        private CheckBox chk_auto_douki;
        private Label label38;
        private Label label18;
        private Label label4;
        private Label label3;
        private TextBox txt_kadou_jyoutai;
        private TextBox txt_smart_connect_port;
        private TextBox txt_cti_svr_addr;
        private Label label39;
        private TextBox txt_disp_timer;
        private TextBox txt_listen_port;
        private Button btn_data_log;
        private Label label59;
        private Button btn_system_log;
        private Label label6;
        private Label label1;
        private Label label2;
        private Label label5;
        private Panel pan_program;
        private Button btn_prog5;
        private Button btn_prog4;
        private Button btn_prog3;
        private Button btn_prog2;
        private Button btn_prog1;
        private ComboBox cmb_prog_jikyoku5;
        private ComboBox cmb_prog_jikyoku4;
        private ComboBox cmb_prog_jikyoku3;
        private ComboBox cmb_prog_jikyoku2;
        private ComboBox cmb_prog_jikyoku1;
        internal TextBox txt_prog_path5;
        internal TextBox txt_prog_path4;
        internal TextBox txt_prog_path3;
        internal TextBox txt_prog_path2;
        internal TextBox txt_prog_path1;
        private CheckBox chk_prog5;
        private CheckBox chk_prog4;
        internal Label label40;
        internal Label label41;
        internal Label label42;
        internal Label label55;
        private CheckBox chk_prog3;
        private CheckBox chk_prog2;
        private CheckBox chk_prog1;
        internal Label label56;
        internal Label label57;
        internal Label label58;
        internal Label label60;
        internal Label label61;
        internal Label label62;
        private Panel pan_browser;
        internal Label label63;
        internal Label label65;
        internal Label label67;
        internal Label label69;
        internal Label label71;
        private ComboBox cmb_brow_jikyoku5;
        private ComboBox cmb_brow_jikyoku4;
        private ComboBox cmb_brow_jikyoku3;
        private ComboBox cmb_brow_jikyoku2;
        private ComboBox cmb_brow_jikyoku1;
        internal TextBox txt_brow_url5;
        internal TextBox txt_brow_url4;
        internal TextBox txt_brow_url3;
        internal TextBox txt_brow_url2;
        internal TextBox txt_brow_url1;
        private CheckBox chk_brow5;
        private CheckBox chk_brow4;
        internal Label label64;
        internal Label label66;
        private CheckBox chk_brow3;
        private CheckBox chk_brow2;
        private CheckBox chk_brow1;
        internal Label label68;
        internal Label label70;
        internal Label label72;
        private ComboBox cmb_douki_fax;
        private Label label7;
        private Panel panel1;
        private Button btn_toast_customize;
        private RadioButton rbtn_toast_customize;
        private RadioButton rbtn_toast_kitei;
        internal TextBox txt_toast_title;
        internal Label label17;
        internal Label label33;
        internal Label label34;
        internal ComboBox Cmb_Syurui_3;
        internal ComboBox Cmb_Syurui_2;
        internal ComboBox Cmb_Syurui_1;
        private ComboBox cmb_douki_m2f;
        private Label label35;
        private Button btn_trace_log;
        private Panel pan_line_fax_tsuuchi;
        internal Label label36;
        internal Label label85;
        internal Label label87;
        internal ComboBox cmb_line_syurui_3;
        internal ComboBox cmb_line_syurui_2;
        internal ComboBox cmb_line_syurui_1;
        internal Label lbl_line_tyakushin_2;
        internal Label lbl_line_tyakushin_1;
        private Button btn_line_customize;
        private RadioButton rbtn_line_customize;
        private RadioButton rbtn_line_kitei;
        private GroupBox groupBox7;
        private RadioButton rbtn_line_tsuuchi_all;
        private RadioButton rbtn_line_tsuuchi_kokyaku;
        internal TextBox txt_line_title;
        internal Label lbl_line_title;
        /// <summary>
        /// The LINE check boxes, access-token text boxes and type combo boxes are also three
        /// parallel numbered copies, and they follow the same pattern as the mail notification
        /// rows.
        /// </summary>
        private CheckBox chk_line_3;
        private CheckBox chk_line_2;
        private CheckBox chk_line_1;
        internal Label label94;
        internal TextBox txt_line_access_token_3;
        internal Label label96;
        internal TextBox txt_line_access_token_2;
        internal Label label98;
        internal TextBox txt_line_access_token_1;
        internal Label label100;
        private CheckBox chk_tyakushin_line;
        private Label label127;
        /// <summary>
        /// Each of the three tab pages declares its own full set of account controls, with suffixes
        /// _1, _2 and _3. A change made to one page's controls has to be repeated on the other two.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tab_mail_1;
        internal CheckBox chk_receive_poring_1;
        internal Label label44;
        internal Label label43;
        internal TextBox txt_receive_poring_1;
        internal Label lbl_imap_tyuuigaki_1;
        internal Label lbl_imap_account_1;
        internal TextBox txt_imap_account_1;
        internal Label label20;
        internal ComboBox cmb_ninsyo_houshiki_1;
        internal CheckBox Chk_SendMail_SSL_1;
        internal CheckBox Chk_RecvMail_SSL_1;
        internal CheckBox Chk_SMTP_1;
        internal TextBox Txt_SendMail_SvrPort_1;
        internal TextBox Txt_RecvMail_SvrPort_1;
        internal Label label21;
        internal Label label22;
        internal TextBox Txt_MPasswd_1;
        internal TextBox Txt_Account_1;
        internal TextBox Txt_SendMail_SvrAddr_1;
        internal TextBox Txt_RecvMail_SvrAddr_1;
        internal TextBox Txt_MailAddress_1;
        internal TextBox Txt_Name_1;
        internal Label label23;
        internal Label label24;
        internal Label label25;
        internal Label label26;
        internal ComboBox Cmb_AccountKbn_1;
        internal Label label27;
        internal Label label28;
        internal Label label29;
        internal Label label30;
        internal Label label31;
        internal Label label32;
        private TabPage tab_mail_2;
        internal CheckBox chk_receive_poring_2;
        internal Label label88;
        internal Label label89;
        internal TextBox txt_receive_poring_2;
        internal Label lbl_imap_tyuuigaki_2;
        internal Label lbl_imap_account_2;
        internal TextBox txt_imap_account_2;
        internal Label label92;
        internal ComboBox cmb_ninsyo_houshiki_2;
        internal CheckBox Chk_SendMail_SSL_2;
        internal CheckBox Chk_RecvMail_SSL_2;
        internal CheckBox Chk_SMTP_2;
        internal TextBox Txt_SendMail_SvrPort_2;
        internal TextBox Txt_RecvMail_SvrPort_2;
        internal Label label95;
        internal Label label97;
        internal TextBox Txt_MPasswd_2;
        internal TextBox Txt_Account_2;
        internal TextBox Txt_SendMail_SvrAddr_2;
        internal TextBox Txt_RecvMail_SvrAddr_2;
        internal TextBox Txt_MailAddress_2;
        internal TextBox Txt_Name_2;
        internal Label label99;
        internal Label label101;
        internal Label label102;
        internal Label label103;
        internal ComboBox Cmb_AccountKbn_2;
        internal Label label104;
        internal Label label105;
        internal Label label106;
        internal Label label107;
        internal Label label108;
        internal Label label109;
        private TabPage tab_mail_3;
        internal CheckBox chk_receive_poring_3;
        internal Label label110;
        internal Label label111;
        internal TextBox txt_receive_poring_3;
        internal Label lbl_imap_tyuuigaki_3;
        internal Label lbl_imap_account_3;
        internal TextBox txt_imap_account_3;
        internal Label label114;
        internal ComboBox cmb_ninsyo_houshiki_3;
        internal CheckBox Chk_SendMail_SSL_3;
        internal CheckBox Chk_RecvMail_SSL_3;
        internal CheckBox Chk_SMTP_3;
        internal TextBox Txt_SendMail_SvrPort_3;
        internal TextBox Txt_RecvMail_SvrPort_3;
        internal Label label115;
        internal Label label116;
        internal TextBox Txt_MPasswd_3;
        internal TextBox Txt_Account_3;
        internal TextBox Txt_SendMail_SvrAddr_3;
        internal TextBox Txt_RecvMail_SvrAddr_3;
        internal TextBox Txt_MailAddress_3;
        internal TextBox Txt_Name_3;
        internal Label label117;
        internal Label label118;
        internal Label label119;
        internal Label label120;
        internal ComboBox Cmb_AccountKbn_3;
        internal Label label121;
        internal Label label122;
        internal Label label123;
        internal Label label124;
        internal Label label125;
        internal Label label126;
        private Panel pan_mainte;
        private Button btn_tyakureki_convert;
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// This container starts as null here, so any code that disposes it must check for null
        /// first.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The constructor's only step is InitializeComponent. Every control field above stays null
        /// until it is assigned, and Settei_Load dereferences timer1 and lst_selector without
        /// checking.
        /// </summary>
        public Settei()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Settei_Load(object sender, EventArgs e)
        {
            // A single try block covers every step, so an exception from any step skips all later
            // ones, including starting timer1. The catch does not rethrow, so the exception goes
            // no further than this handler.
            try
            {
                // Cursor.Current only lasts until the application next processes messages, and
                // each exit path below puts it back to Default.
                Cursor.Current = Cursors.WaitCursor;

                // 体験版モードの場合、タイトルを変更
                if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.TM != "LD+FAX+CL")
                {
                    // Any TM value other than the exact string compared above, including null,
                    // selects the trial-mode title. C# string inequality is ordinal and
                    // case-sensitive, so a value differing only in letter case also counts as
                    // trial mode.
                    this.Text = "ひかりFAX電話CTIクライアント" + "　設定（体験版モード）";
                }
                else
                {
                    this.Text = "ひかりFAX電話CTIクライアント" + "　設定";
                }

                // This is the first of three bool-returning steps. A later step runs only if every
                // earlier one returned true, and a false result ends loading without showing any
                // message here.
                if (!set_cmb_jikyoku_tel())
                {
                    // A plain return skips the reset at the end of the method, because there is no
                    // finally block. Each early exit therefore resets the cursor itself, and
                    // removing any of these lines would leave the wait cursor showing.
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // 接続設定画面の初期データセットを設定する
                if (!init_Form())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // ユーザー設定反映
                if (!input_setting_for_db())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // ステータスバーの設定
                timer1.Interval = 1000;
                timer1.Start();

                // Setting SelectedItem with a string selects the entry that equals it. This
                // changes SelectedIndex and so raises SelectedIndexChanged for any handler
                // attached to the list box.
                this.lst_selector.SelectedItem = "接続設定";
                // Activate brings the settings window to the front and gives it focus once setup
                // has finished.
                this.Activate();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, not its type or stack. Execution then falls
                // through to the cursor reset below.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            // This line runs after a full success or after the catch, but not after the early
            // returns above, which reset the cursor themselves.
            Cursor.Current = Cursors.Default;
        }
    }
}
