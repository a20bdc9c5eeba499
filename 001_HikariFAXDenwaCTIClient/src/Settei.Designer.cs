namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class Settei
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settei));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl_online = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btn_input = new System.Windows.Forms.Button();
            this.lst_selector = new System.Windows.Forms.ListBox();
            this.pan_setsuzoku = new System.Windows.Forms.Panel();
            this.btn_trace_log = new System.Windows.Forms.Button();
            this.txt_kadou_jyoutai = new System.Windows.Forms.TextBox();
            this.txt_smart_connect_port = new System.Windows.Forms.TextBox();
            this.txt_cti_svr_addr = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txt_disp_timer = new System.Windows.Forms.TextBox();
            this.txt_listen_port = new System.Windows.Forms.TextBox();
            this.btn_data_log = new System.Windows.Forms.Button();
            this.label59 = new System.Windows.Forms.Label();
            this.btn_system_log = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk_tyakushin_line = new System.Windows.Forms.CheckBox();
            this.cmb_douki_m2f = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cmb_douki_fax = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chk_telno_kensaku = new System.Windows.Forms.CheckBox();
            this.chk_tyakushin_mail = new System.Windows.Forms.CheckBox();
            this.chk_mail_account = new System.Windows.Forms.CheckBox();
            this.chk_tyakushin = new System.Windows.Forms.CheckBox();
            this.chk_popup = new System.Windows.Forms.CheckBox();
            this.cmb_douki_settei = new System.Windows.Forms.ComboBox();
            this.cmb_douki_tyakushin = new System.Windows.Forms.ComboBox();
            this.cmb_douki_kokyaku = new System.Windows.Forms.ComboBox();
            this.chk_auto_douki = new System.Windows.Forms.CheckBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pan_tyakushin_tsuchi = new System.Windows.Forms.Panel();
            this.pan_onsei = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txt_mitou_saisei_kaisu = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_tou_saisei_kaisu = new System.Windows.Forms.TextBox();
            this.txt_mitou_mongon2 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txt_mitou_mongon1 = new System.Windows.Forms.TextBox();
            this.txt_tou_mongon1 = new System.Windows.Forms.TextBox();
            this.pan_oto = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.btn_wav_select = new System.Windows.Forms.Button();
            this.txt_wav_fname = new System.Windows.Forms.TextBox();
            this.rbtn_none = new System.Windows.Forms.RadioButton();
            this.rbtn_oto = new System.Windows.Forms.RadioButton();
            this.rbtn_onsei = new System.Windows.Forms.RadioButton();
            this.pan_mail_account = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab_mail_1 = new System.Windows.Forms.TabPage();
            this.chk_receive_poring_1 = new System.Windows.Forms.CheckBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txt_receive_poring_1 = new System.Windows.Forms.TextBox();
            this.lbl_imap_tyuuigaki_1 = new System.Windows.Forms.Label();
            this.lbl_imap_account_1 = new System.Windows.Forms.Label();
            this.txt_imap_account_1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmb_ninsyo_houshiki_1 = new System.Windows.Forms.ComboBox();
            this.Chk_SendMail_SSL_1 = new System.Windows.Forms.CheckBox();
            this.Chk_RecvMail_SSL_1 = new System.Windows.Forms.CheckBox();
            this.Chk_SMTP_1 = new System.Windows.Forms.CheckBox();
            this.Txt_SendMail_SvrPort_1 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrPort_1 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.Txt_MPasswd_1 = new System.Windows.Forms.TextBox();
            this.Txt_Account_1 = new System.Windows.Forms.TextBox();
            this.Txt_SendMail_SvrAddr_1 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrAddr_1 = new System.Windows.Forms.TextBox();
            this.Txt_MailAddress_1 = new System.Windows.Forms.TextBox();
            this.Txt_Name_1 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.Cmb_AccountKbn_1 = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.tab_mail_2 = new System.Windows.Forms.TabPage();
            this.chk_receive_poring_2 = new System.Windows.Forms.CheckBox();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.txt_receive_poring_2 = new System.Windows.Forms.TextBox();
            this.lbl_imap_tyuuigaki_2 = new System.Windows.Forms.Label();
            this.lbl_imap_account_2 = new System.Windows.Forms.Label();
            this.txt_imap_account_2 = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.cmb_ninsyo_houshiki_2 = new System.Windows.Forms.ComboBox();
            this.Chk_SendMail_SSL_2 = new System.Windows.Forms.CheckBox();
            this.Chk_RecvMail_SSL_2 = new System.Windows.Forms.CheckBox();
            this.Chk_SMTP_2 = new System.Windows.Forms.CheckBox();
            this.Txt_SendMail_SvrPort_2 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrPort_2 = new System.Windows.Forms.TextBox();
            this.label95 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.Txt_MPasswd_2 = new System.Windows.Forms.TextBox();
            this.Txt_Account_2 = new System.Windows.Forms.TextBox();
            this.Txt_SendMail_SvrAddr_2 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrAddr_2 = new System.Windows.Forms.TextBox();
            this.Txt_MailAddress_2 = new System.Windows.Forms.TextBox();
            this.Txt_Name_2 = new System.Windows.Forms.TextBox();
            this.label99 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.Cmb_AccountKbn_2 = new System.Windows.Forms.ComboBox();
            this.label104 = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.tab_mail_3 = new System.Windows.Forms.TabPage();
            this.chk_receive_poring_3 = new System.Windows.Forms.CheckBox();
            this.label110 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.txt_receive_poring_3 = new System.Windows.Forms.TextBox();
            this.lbl_imap_tyuuigaki_3 = new System.Windows.Forms.Label();
            this.lbl_imap_account_3 = new System.Windows.Forms.Label();
            this.txt_imap_account_3 = new System.Windows.Forms.TextBox();
            this.label114 = new System.Windows.Forms.Label();
            this.cmb_ninsyo_houshiki_3 = new System.Windows.Forms.ComboBox();
            this.Chk_SendMail_SSL_3 = new System.Windows.Forms.CheckBox();
            this.Chk_RecvMail_SSL_3 = new System.Windows.Forms.CheckBox();
            this.Chk_SMTP_3 = new System.Windows.Forms.CheckBox();
            this.Txt_SendMail_SvrPort_3 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrPort_3 = new System.Windows.Forms.TextBox();
            this.label115 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.Txt_MPasswd_3 = new System.Windows.Forms.TextBox();
            this.Txt_Account_3 = new System.Windows.Forms.TextBox();
            this.Txt_SendMail_SvrAddr_3 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrAddr_3 = new System.Windows.Forms.TextBox();
            this.Txt_MailAddress_3 = new System.Windows.Forms.TextBox();
            this.Txt_Name_3 = new System.Windows.Forms.TextBox();
            this.label117 = new System.Windows.Forms.Label();
            this.label118 = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.label120 = new System.Windows.Forms.Label();
            this.Cmb_AccountKbn_3 = new System.Windows.Forms.ComboBox();
            this.label121 = new System.Windows.Forms.Label();
            this.label122 = new System.Windows.Forms.Label();
            this.label123 = new System.Windows.Forms.Label();
            this.label124 = new System.Windows.Forms.Label();
            this.label125 = new System.Windows.Forms.Label();
            this.label126 = new System.Windows.Forms.Label();
            this.pan_popup = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.trb_toumeido = new System.Windows.Forms.TrackBar();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_toast_customize = new System.Windows.Forms.Button();
            this.rbtn_toast_customize = new System.Windows.Forms.RadioButton();
            this.rbtn_toast_kitei = new System.Windows.Forms.RadioButton();
            this.txt_toast_title = new System.Windows.Forms.TextBox();
            this.rbtn_toast = new System.Windows.Forms.RadioButton();
            this.chk_no_disp_on_fax = new System.Windows.Forms.CheckBox();
            this.rbtn_normal_size = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_size = new System.Windows.Forms.RadioButton();
            this.rbtn_no_disp = new System.Windows.Forms.RadioButton();
            this.grp_mini_color = new System.Windows.Forms.GroupBox();
            this.btn_foreColor = new System.Windows.Forms.Button();
            this.btn_sampleColor = new System.Windows.Forms.Button();
            this.txt_foreColor = new System.Windows.Forms.TextBox();
            this.txt_backColor = new System.Windows.Forms.TextBox();
            this.btn_backColor = new System.Windows.Forms.Button();
            this.grp_disp_posi2 = new System.Windows.Forms.GroupBox();
            this.rbtn_mini_CB = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_LB = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_LT = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_RT = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_RB = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_CT = new System.Windows.Forms.RadioButton();
            this.grp_disp_posi1 = new System.Windows.Forms.GroupBox();
            this.rbtn_normal_LB = new System.Windows.Forms.RadioButton();
            this.rbtn_normal_LT = new System.Windows.Forms.RadioButton();
            this.rbtn_normal_RT = new System.Windows.Forms.RadioButton();
            this.rbtn_normal_RB = new System.Windows.Forms.RadioButton();
            this.rbtn_normal_C = new System.Windows.Forms.RadioButton();
            this.pan_tel_kensaku = new System.Windows.Forms.Panel();
            this.txt_site_5 = new System.Windows.Forms.TextBox();
            this.txt_site_4 = new System.Windows.Forms.TextBox();
            this.txt_site_3 = new System.Windows.Forms.TextBox();
            this.txt_site_2 = new System.Windows.Forms.TextBox();
            this.txt_site_1 = new System.Windows.Forms.TextBox();
            this.chk_web_5 = new System.Windows.Forms.CheckBox();
            this.chk_web_4 = new System.Windows.Forms.CheckBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txt_url_5 = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.txt_url_4 = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.chk_web_3 = new System.Windows.Forms.CheckBox();
            this.chk_web_2 = new System.Windows.Forms.CheckBox();
            this.chk_web_1 = new System.Windows.Forms.CheckBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txt_url_3 = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.txt_url_2 = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.txt_url_1 = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.pan_mail_fax_tsuuchi = new System.Windows.Forms.Panel();
            this.label127 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.Cmb_Syurui_3 = new System.Windows.Forms.ComboBox();
            this.Cmb_Syurui_2 = new System.Windows.Forms.ComboBox();
            this.Cmb_Syurui_1 = new System.Windows.Forms.ComboBox();
            this.lbl_tyakushin_2 = new System.Windows.Forms.Label();
            this.lbl_tyakushin_1 = new System.Windows.Forms.Label();
            this.btn_customize = new System.Windows.Forms.Button();
            this.rbtn_customize = new System.Windows.Forms.RadioButton();
            this.rbtn_kitei = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtn_tsuuchi_all = new System.Windows.Forms.RadioButton();
            this.rbtn_tsuuchi_kokyaku = new System.Windows.Forms.RadioButton();
            this.txt_mail_title = new System.Windows.Forms.TextBox();
            this.lbl_mail_title = new System.Windows.Forms.Label();
            this.chk_mail_3 = new System.Windows.Forms.CheckBox();
            this.chk_mail_2 = new System.Windows.Forms.CheckBox();
            this.chk_mail_1 = new System.Windows.Forms.CheckBox();
            this.label80 = new System.Windows.Forms.Label();
            this.Cmb_MojiCode_3 = new System.Windows.Forms.ComboBox();
            this.label81 = new System.Windows.Forms.Label();
            this.Txt_tsuuchisakiMailAddr_3 = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.Cmb_MojiCode_2 = new System.Windows.Forms.ComboBox();
            this.label83 = new System.Windows.Forms.Label();
            this.Txt_tsuuchisakiMailAddr_2 = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.Cmb_MojiCode_1 = new System.Windows.Forms.ComboBox();
            this.Lbl_MojiCode = new System.Windows.Forms.Label();
            this.Txt_tsuuchisakiMailAddr_1 = new System.Windows.Forms.TextBox();
            this.Lbl_TensousakiMailAddr = new System.Windows.Forms.Label();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.pan_program = new System.Windows.Forms.Panel();
            this.btn_prog5 = new System.Windows.Forms.Button();
            this.btn_prog4 = new System.Windows.Forms.Button();
            this.btn_prog3 = new System.Windows.Forms.Button();
            this.btn_prog2 = new System.Windows.Forms.Button();
            this.btn_prog1 = new System.Windows.Forms.Button();
            this.cmb_prog_jikyoku5 = new System.Windows.Forms.ComboBox();
            this.cmb_prog_jikyoku4 = new System.Windows.Forms.ComboBox();
            this.cmb_prog_jikyoku3 = new System.Windows.Forms.ComboBox();
            this.cmb_prog_jikyoku2 = new System.Windows.Forms.ComboBox();
            this.cmb_prog_jikyoku1 = new System.Windows.Forms.ComboBox();
            this.txt_prog_path5 = new System.Windows.Forms.TextBox();
            this.txt_prog_path4 = new System.Windows.Forms.TextBox();
            this.txt_prog_path3 = new System.Windows.Forms.TextBox();
            this.txt_prog_path2 = new System.Windows.Forms.TextBox();
            this.txt_prog_path1 = new System.Windows.Forms.TextBox();
            this.chk_prog5 = new System.Windows.Forms.CheckBox();
            this.chk_prog4 = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.chk_prog3 = new System.Windows.Forms.CheckBox();
            this.chk_prog2 = new System.Windows.Forms.CheckBox();
            this.chk_prog1 = new System.Windows.Forms.CheckBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.pan_browser = new System.Windows.Forms.Panel();
            this.label63 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.cmb_brow_jikyoku5 = new System.Windows.Forms.ComboBox();
            this.cmb_brow_jikyoku4 = new System.Windows.Forms.ComboBox();
            this.cmb_brow_jikyoku3 = new System.Windows.Forms.ComboBox();
            this.cmb_brow_jikyoku2 = new System.Windows.Forms.ComboBox();
            this.cmb_brow_jikyoku1 = new System.Windows.Forms.ComboBox();
            this.txt_brow_url5 = new System.Windows.Forms.TextBox();
            this.txt_brow_url4 = new System.Windows.Forms.TextBox();
            this.txt_brow_url3 = new System.Windows.Forms.TextBox();
            this.txt_brow_url2 = new System.Windows.Forms.TextBox();
            this.txt_brow_url1 = new System.Windows.Forms.TextBox();
            this.chk_brow5 = new System.Windows.Forms.CheckBox();
            this.chk_brow4 = new System.Windows.Forms.CheckBox();
            this.label64 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.chk_brow3 = new System.Windows.Forms.CheckBox();
            this.chk_brow2 = new System.Windows.Forms.CheckBox();
            this.chk_brow1 = new System.Windows.Forms.CheckBox();
            this.label68 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.pan_line_fax_tsuuchi = new System.Windows.Forms.Panel();
            this.label36 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.cmb_line_syurui_3 = new System.Windows.Forms.ComboBox();
            this.cmb_line_syurui_2 = new System.Windows.Forms.ComboBox();
            this.cmb_line_syurui_1 = new System.Windows.Forms.ComboBox();
            this.lbl_line_tyakushin_2 = new System.Windows.Forms.Label();
            this.lbl_line_tyakushin_1 = new System.Windows.Forms.Label();
            this.btn_line_customize = new System.Windows.Forms.Button();
            this.rbtn_line_customize = new System.Windows.Forms.RadioButton();
            this.rbtn_line_kitei = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rbtn_line_tsuuchi_all = new System.Windows.Forms.RadioButton();
            this.rbtn_line_tsuuchi_kokyaku = new System.Windows.Forms.RadioButton();
            this.txt_line_title = new System.Windows.Forms.TextBox();
            this.lbl_line_title = new System.Windows.Forms.Label();
            this.chk_line_3 = new System.Windows.Forms.CheckBox();
            this.chk_line_2 = new System.Windows.Forms.CheckBox();
            this.chk_line_1 = new System.Windows.Forms.CheckBox();
            this.label94 = new System.Windows.Forms.Label();
            this.txt_line_access_token_3 = new System.Windows.Forms.TextBox();
            this.label96 = new System.Windows.Forms.Label();
            this.txt_line_access_token_2 = new System.Windows.Forms.TextBox();
            this.label98 = new System.Windows.Forms.Label();
            this.txt_line_access_token_1 = new System.Windows.Forms.TextBox();
            this.label100 = new System.Windows.Forms.Label();
            this.pan_mainte = new System.Windows.Forms.Panel();
            this.btn_tyakureki_convert = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1.SuspendLayout();
            this.pan_setsuzoku.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pan_tyakushin_tsuchi.SuspendLayout();
            this.pan_onsei.SuspendLayout();
            this.pan_oto.SuspendLayout();
            this.pan_mail_account.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_mail_1.SuspendLayout();
            this.tab_mail_2.SuspendLayout();
            this.tab_mail_3.SuspendLayout();
            this.pan_popup.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trb_toumeido)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grp_mini_color.SuspendLayout();
            this.grp_disp_posi2.SuspendLayout();
            this.grp_disp_posi1.SuspendLayout();
            this.pan_tel_kensaku.SuspendLayout();
            this.pan_mail_fax_tsuuchi.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pan_program.SuspendLayout();
            this.pan_browser.SuspendLayout();
            this.pan_line_fax_tsuuchi.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.pan_mainte.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssl_online});
            this.statusStrip1.Location = new System.Drawing.Point(0, 439);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(750, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssl_online
            // 
            this.tssl_online.Image = global::Hikari_FAX_Denwa_CTI_Client.Properties.Resources.tel11_5b;
            this.tssl_online.Name = "tssl_online";
            this.tssl_online.Size = new System.Drawing.Size(16, 17);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btn_input
            // 
            this.btn_input.Location = new System.Drawing.Point(582, 412);
            this.btn_input.Name = "btn_input";
            this.btn_input.Size = new System.Drawing.Size(75, 23);
            this.btn_input.TabIndex = 0;
            this.btn_input.Text = "OK";
            this.btn_input.UseVisualStyleBackColor = true;
            this.btn_input.Click += new System.EventHandler(this.btn_input_Click);
            // 
            // lst_selector
            // 
            this.lst_selector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lst_selector.FormattingEnabled = true;
            this.lst_selector.ItemHeight = 30;
            this.lst_selector.Items.AddRange(new object[] {
            "接続設定",
            "ポップアップ表示方法",
            "メールアカウント設定",
            "着信時の通知方法",
            "着信時メール通知",
            "着信時LINE通知",
            "電話番号検索サイト",
            "着信時プログラム起動",
            "着信時ブラウザ起動",
            "メンテナンス"});
            this.lst_selector.Location = new System.Drawing.Point(12, 12);
            this.lst_selector.Name = "lst_selector";
            this.lst_selector.Size = new System.Drawing.Size(199, 394);
            this.lst_selector.TabIndex = 5;
            this.lst_selector.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lst_selector_DrawItem);
            this.lst_selector.SelectedIndexChanged += new System.EventHandler(this.lst_selector_SelectedIndexChanged);
            // 
            // pan_setsuzoku
            // 
            this.pan_setsuzoku.BackColor = System.Drawing.SystemColors.Window;
            this.pan_setsuzoku.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_setsuzoku.Controls.Add(this.btn_trace_log);
            this.pan_setsuzoku.Controls.Add(this.txt_kadou_jyoutai);
            this.pan_setsuzoku.Controls.Add(this.txt_smart_connect_port);
            this.pan_setsuzoku.Controls.Add(this.txt_cti_svr_addr);
            this.pan_setsuzoku.Controls.Add(this.label39);
            this.pan_setsuzoku.Controls.Add(this.txt_disp_timer);
            this.pan_setsuzoku.Controls.Add(this.txt_listen_port);
            this.pan_setsuzoku.Controls.Add(this.btn_data_log);
            this.pan_setsuzoku.Controls.Add(this.label59);
            this.pan_setsuzoku.Controls.Add(this.btn_system_log);
            this.pan_setsuzoku.Controls.Add(this.label6);
            this.pan_setsuzoku.Controls.Add(this.label1);
            this.pan_setsuzoku.Controls.Add(this.label2);
            this.pan_setsuzoku.Controls.Add(this.label5);
            this.pan_setsuzoku.Controls.Add(this.groupBox2);
            this.pan_setsuzoku.Location = new System.Drawing.Point(217, 12);
            this.pan_setsuzoku.Name = "pan_setsuzoku";
            this.pan_setsuzoku.Size = new System.Drawing.Size(521, 394);
            this.pan_setsuzoku.TabIndex = 38;
            // 
            // btn_trace_log
            // 
            this.btn_trace_log.Location = new System.Drawing.Point(119, 350);
            this.btn_trace_log.Name = "btn_trace_log";
            this.btn_trace_log.Size = new System.Drawing.Size(81, 23);
            this.btn_trace_log.TabIndex = 18;
            this.btn_trace_log.Text = "トレースログ";
            this.btn_trace_log.UseVisualStyleBackColor = true;
            this.btn_trace_log.Click += new System.EventHandler(this.btn_trace_log_Click);
            // 
            // txt_kadou_jyoutai
            // 
            this.txt_kadou_jyoutai.BackColor = System.Drawing.SystemColors.Window;
            this.txt_kadou_jyoutai.Location = new System.Drawing.Point(32, 135);
            this.txt_kadou_jyoutai.MaxLength = 30;
            this.txt_kadou_jyoutai.Name = "txt_kadou_jyoutai";
            this.txt_kadou_jyoutai.ReadOnly = true;
            this.txt_kadou_jyoutai.Size = new System.Drawing.Size(53, 19);
            this.txt_kadou_jyoutai.TabIndex = 5;
            this.txt_kadou_jyoutai.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_smart_connect_port
            // 
            this.txt_smart_connect_port.Location = new System.Drawing.Point(32, 237);
            this.txt_smart_connect_port.Name = "txt_smart_connect_port";
            this.txt_smart_connect_port.ReadOnly = true;
            this.txt_smart_connect_port.Size = new System.Drawing.Size(84, 19);
            this.txt_smart_connect_port.TabIndex = 10;
            this.txt_smart_connect_port.Text = "55315 （固定）";
            this.txt_smart_connect_port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_cti_svr_addr
            // 
            this.txt_cti_svr_addr.Location = new System.Drawing.Point(32, 33);
            this.txt_cti_svr_addr.MaxLength = 30;
            this.txt_cti_svr_addr.Name = "txt_cti_svr_addr";
            this.txt_cti_svr_addr.Size = new System.Drawing.Size(100, 19);
            this.txt_cti_svr_addr.TabIndex = 1;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(17, 222);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(133, 12);
            this.label39.TabIndex = 9;
            this.label39.Text = "スマートコネクト通信ポート：";
            // 
            // txt_disp_timer
            // 
            this.txt_disp_timer.Location = new System.Drawing.Point(32, 186);
            this.txt_disp_timer.MaxLength = 5;
            this.txt_disp_timer.Name = "txt_disp_timer";
            this.txt_disp_timer.Size = new System.Drawing.Size(53, 19);
            this.txt_disp_timer.TabIndex = 7;
            // 
            // txt_listen_port
            // 
            this.txt_listen_port.Location = new System.Drawing.Point(32, 84);
            this.txt_listen_port.MaxLength = 10;
            this.txt_listen_port.Name = "txt_listen_port";
            this.txt_listen_port.Size = new System.Drawing.Size(53, 19);
            this.txt_listen_port.TabIndex = 3;
            // 
            // btn_data_log
            // 
            this.btn_data_log.Location = new System.Drawing.Point(32, 326);
            this.btn_data_log.Name = "btn_data_log";
            this.btn_data_log.Size = new System.Drawing.Size(81, 23);
            this.btn_data_log.TabIndex = 12;
            this.btn_data_log.Text = "データログ";
            this.btn_data_log.UseVisualStyleBackColor = true;
            this.btn_data_log.Click += new System.EventHandler(this.btn_data_log_Click);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(17, 120);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(63, 12);
            this.label59.TabIndex = 4;
            this.label59.Text = "現在の状態";
            // 
            // btn_system_log
            // 
            this.btn_system_log.Location = new System.Drawing.Point(119, 326);
            this.btn_system_log.Name = "btn_system_log";
            this.btn_system_log.Size = new System.Drawing.Size(81, 23);
            this.btn_system_log.TabIndex = 13;
            this.btn_system_log.Text = "システムログ";
            this.btn_system_log.UseVisualStyleBackColor = true;
            this.btn_system_log.Click += new System.EventHandler(this.btn_system_log_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(91, 189);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "（0は、ずっと表示）";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "CTIサーバーのIPアドレス";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 171);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "ポップアップ表示　時間（秒）";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(175, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "CTIサーバーのListenするポート番号";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chk_tyakushin_line);
            this.groupBox2.Controls.Add(this.cmb_douki_m2f);
            this.groupBox2.Controls.Add(this.label35);
            this.groupBox2.Controls.Add(this.cmb_douki_fax);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.chk_telno_kensaku);
            this.groupBox2.Controls.Add(this.chk_tyakushin_mail);
            this.groupBox2.Controls.Add(this.chk_mail_account);
            this.groupBox2.Controls.Add(this.chk_tyakushin);
            this.groupBox2.Controls.Add(this.chk_popup);
            this.groupBox2.Controls.Add(this.cmb_douki_settei);
            this.groupBox2.Controls.Add(this.cmb_douki_tyakushin);
            this.groupBox2.Controls.Add(this.cmb_douki_kokyaku);
            this.groupBox2.Controls.Add(this.chk_auto_douki);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(250, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(250, 355);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "データ同期設定";
            // 
            // chk_tyakushin_line
            // 
            this.chk_tyakushin_line.AutoSize = true;
            this.chk_tyakushin_line.Location = new System.Drawing.Point(96, 311);
            this.chk_tyakushin_line.Name = "chk_tyakushin_line";
            this.chk_tyakushin_line.Size = new System.Drawing.Size(108, 16);
            this.chk_tyakushin_line.TabIndex = 16;
            this.chk_tyakushin_line.Text = "着信時LINE通知";
            this.chk_tyakushin_line.UseVisualStyleBackColor = true;
            // 
            // cmb_douki_m2f
            // 
            this.cmb_douki_m2f.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_douki_m2f.FormattingEnabled = true;
            this.cmb_douki_m2f.Items.AddRange(new object[] {
            "同期する",
            "同期しない"});
            this.cmb_douki_m2f.Location = new System.Drawing.Point(88, 159);
            this.cmb_douki_m2f.Name = "cmb_douki_m2f";
            this.cmb_douki_m2f.Size = new System.Drawing.Size(134, 20);
            this.cmb_douki_m2f.TabIndex = 9;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(27, 162);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(51, 12);
            this.label35.TabIndex = 8;
            this.label35.Text = "M2F履歴";
            // 
            // cmb_douki_fax
            // 
            this.cmb_douki_fax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_douki_fax.FormattingEnabled = true;
            this.cmb_douki_fax.Items.AddRange(new object[] {
            "同期する",
            "同期しない"});
            this.cmb_douki_fax.Location = new System.Drawing.Point(88, 133);
            this.cmb_douki_fax.Name = "cmb_douki_fax";
            this.cmb_douki_fax.Size = new System.Drawing.Size(134, 20);
            this.cmb_douki_fax.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 136);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "FAX履歴";
            // 
            // chk_telno_kensaku
            // 
            this.chk_telno_kensaku.AutoSize = true;
            this.chk_telno_kensaku.Location = new System.Drawing.Point(96, 332);
            this.chk_telno_kensaku.Name = "chk_telno_kensaku";
            this.chk_telno_kensaku.Size = new System.Drawing.Size(123, 16);
            this.chk_telno_kensaku.TabIndex = 17;
            this.chk_telno_kensaku.Text = "電話番号検索サイト";
            this.chk_telno_kensaku.UseVisualStyleBackColor = true;
            // 
            // chk_tyakushin_mail
            // 
            this.chk_tyakushin_mail.AutoSize = true;
            this.chk_tyakushin_mail.Location = new System.Drawing.Point(96, 290);
            this.chk_tyakushin_mail.Name = "chk_tyakushin_mail";
            this.chk_tyakushin_mail.Size = new System.Drawing.Size(112, 16);
            this.chk_tyakushin_mail.TabIndex = 15;
            this.chk_tyakushin_mail.Text = "着信時メール通知";
            this.chk_tyakushin_mail.UseVisualStyleBackColor = true;
            // 
            // chk_mail_account
            // 
            this.chk_mail_account.AutoSize = true;
            this.chk_mail_account.Location = new System.Drawing.Point(96, 269);
            this.chk_mail_account.Name = "chk_mail_account";
            this.chk_mail_account.Size = new System.Drawing.Size(120, 16);
            this.chk_mail_account.TabIndex = 14;
            this.chk_mail_account.Text = "メールアカウント設定";
            this.chk_mail_account.UseVisualStyleBackColor = true;
            // 
            // chk_tyakushin
            // 
            this.chk_tyakushin.AutoSize = true;
            this.chk_tyakushin.Location = new System.Drawing.Point(96, 248);
            this.chk_tyakushin.Name = "chk_tyakushin";
            this.chk_tyakushin.Size = new System.Drawing.Size(118, 16);
            this.chk_tyakushin.TabIndex = 13;
            this.chk_tyakushin.Text = "着信時の通知方法";
            this.chk_tyakushin.UseVisualStyleBackColor = true;
            // 
            // chk_popup
            // 
            this.chk_popup.AutoSize = true;
            this.chk_popup.Location = new System.Drawing.Point(96, 227);
            this.chk_popup.Name = "chk_popup";
            this.chk_popup.Size = new System.Drawing.Size(123, 16);
            this.chk_popup.TabIndex = 12;
            this.chk_popup.Text = "ポップアップ表示方法";
            this.chk_popup.UseVisualStyleBackColor = true;
            // 
            // cmb_douki_settei
            // 
            this.cmb_douki_settei.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_douki_settei.FormattingEnabled = true;
            this.cmb_douki_settei.Items.AddRange(new object[] {
            "次の項目は同期する",
            "同期しない"});
            this.cmb_douki_settei.Location = new System.Drawing.Point(88, 196);
            this.cmb_douki_settei.Name = "cmb_douki_settei";
            this.cmb_douki_settei.Size = new System.Drawing.Size(134, 20);
            this.cmb_douki_settei.TabIndex = 11;
            this.cmb_douki_settei.SelectedIndexChanged += new System.EventHandler(this.cmb_douki_settei_SelectedIndexChanged);
            // 
            // cmb_douki_tyakushin
            // 
            this.cmb_douki_tyakushin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_douki_tyakushin.FormattingEnabled = true;
            this.cmb_douki_tyakushin.Items.AddRange(new object[] {
            "同期する",
            "同期しない"});
            this.cmb_douki_tyakushin.Location = new System.Drawing.Point(88, 107);
            this.cmb_douki_tyakushin.Name = "cmb_douki_tyakushin";
            this.cmb_douki_tyakushin.Size = new System.Drawing.Size(134, 20);
            this.cmb_douki_tyakushin.TabIndex = 5;
            // 
            // cmb_douki_kokyaku
            // 
            this.cmb_douki_kokyaku.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_douki_kokyaku.FormattingEnabled = true;
            this.cmb_douki_kokyaku.Items.AddRange(new object[] {
            "同期する",
            "同期しない"});
            this.cmb_douki_kokyaku.Location = new System.Drawing.Point(88, 81);
            this.cmb_douki_kokyaku.Name = "cmb_douki_kokyaku";
            this.cmb_douki_kokyaku.Size = new System.Drawing.Size(134, 20);
            this.cmb_douki_kokyaku.TabIndex = 3;
            // 
            // chk_auto_douki
            // 
            this.chk_auto_douki.AutoSize = true;
            this.chk_auto_douki.Location = new System.Drawing.Point(17, 28);
            this.chk_auto_douki.Name = "chk_auto_douki";
            this.chk_auto_douki.Size = new System.Drawing.Size(212, 16);
            this.chk_auto_douki.TabIndex = 0;
            this.chk_auto_douki.Text = "CTIサーバーへ接続時に自動同期する。";
            this.chk_auto_douki.UseVisualStyleBackColor = true;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(16, 59);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(84, 12);
            this.label38.TabIndex = 1;
            this.label38.Text = "<同期する項目>";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(27, 200);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(29, 12);
            this.label18.TabIndex = 10;
            this.label18.Text = "設定";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "着信履歴";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "顧客情報";
            // 
            // pan_tyakushin_tsuchi
            // 
            this.pan_tyakushin_tsuchi.BackColor = System.Drawing.SystemColors.Window;
            this.pan_tyakushin_tsuchi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_tyakushin_tsuchi.Controls.Add(this.pan_onsei);
            this.pan_tyakushin_tsuchi.Controls.Add(this.pan_oto);
            this.pan_tyakushin_tsuchi.Controls.Add(this.rbtn_none);
            this.pan_tyakushin_tsuchi.Controls.Add(this.rbtn_oto);
            this.pan_tyakushin_tsuchi.Controls.Add(this.rbtn_onsei);
            this.pan_tyakushin_tsuchi.Location = new System.Drawing.Point(217, 12);
            this.pan_tyakushin_tsuchi.Name = "pan_tyakushin_tsuchi";
            this.pan_tyakushin_tsuchi.Size = new System.Drawing.Size(521, 394);
            this.pan_tyakushin_tsuchi.TabIndex = 41;
            // 
            // pan_onsei
            // 
            this.pan_onsei.Controls.Add(this.label15);
            this.pan_onsei.Controls.Add(this.label16);
            this.pan_onsei.Controls.Add(this.txt_mitou_saisei_kaisu);
            this.pan_onsei.Controls.Add(this.label14);
            this.pan_onsei.Controls.Add(this.label13);
            this.pan_onsei.Controls.Add(this.label12);
            this.pan_onsei.Controls.Add(this.label11);
            this.pan_onsei.Controls.Add(this.label9);
            this.pan_onsei.Controls.Add(this.txt_tou_saisei_kaisu);
            this.pan_onsei.Controls.Add(this.txt_mitou_mongon2);
            this.pan_onsei.Controls.Add(this.label8);
            this.pan_onsei.Controls.Add(this.label10);
            this.pan_onsei.Controls.Add(this.txt_mitou_mongon1);
            this.pan_onsei.Controls.Add(this.txt_tou_mongon1);
            this.pan_onsei.Enabled = false;
            this.pan_onsei.Location = new System.Drawing.Point(29, 37);
            this.pan_onsei.Name = "pan_onsei";
            this.pan_onsei.Size = new System.Drawing.Size(465, 126);
            this.pan_onsei.TabIndex = 6;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(330, 81);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 11;
            this.label15.Text = "再生回数";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(439, 81);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(17, 12);
            this.label16.TabIndex = 13;
            this.label16.Text = "回";
            // 
            // txt_mitou_saisei_kaisu
            // 
            this.txt_mitou_saisei_kaisu.Location = new System.Drawing.Point(389, 78);
            this.txt_mitou_saisei_kaisu.MaxLength = 2;
            this.txt_mitou_saisei_kaisu.Name = "txt_mitou_saisei_kaisu";
            this.txt_mitou_saisei_kaisu.Size = new System.Drawing.Size(44, 19);
            this.txt_mitou_saisei_kaisu.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(113, 35);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(91, 12);
            this.label14.TabIndex = 2;
            this.label14.Text = "（担当者ふりがな）";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 35);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(91, 12);
            this.label13.TabIndex = 1;
            this.label13.Text = "（会社名ふりがな）";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(183, 105);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 9;
            this.label12.Text = "（着信番号）";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(330, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 4;
            this.label11.Text = "再生回数";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(439, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 6;
            this.label9.Text = "回";
            // 
            // txt_tou_saisei_kaisu
            // 
            this.txt_tou_saisei_kaisu.Location = new System.Drawing.Point(389, 7);
            this.txt_tou_saisei_kaisu.MaxLength = 2;
            this.txt_tou_saisei_kaisu.Name = "txt_tou_saisei_kaisu";
            this.txt_tou_saisei_kaisu.Size = new System.Drawing.Size(44, 19);
            this.txt_tou_saisei_kaisu.TabIndex = 5;
            // 
            // txt_mitou_mongon2
            // 
            this.txt_mitou_mongon2.Location = new System.Drawing.Point(254, 102);
            this.txt_mitou_mongon2.MaxLength = 255;
            this.txt_mitou_mongon2.Name = "txt_mitou_mongon2";
            this.txt_mitou_mongon2.Size = new System.Drawing.Size(179, 19);
            this.txt_mitou_mongon2.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 74);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(123, 12);
            this.label8.TabIndex = 7;
            this.label8.Text = "【電話番号が未登録時】";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(134, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "【電話番号が登録済み時】";
            // 
            // txt_mitou_mongon1
            // 
            this.txt_mitou_mongon1.Location = new System.Drawing.Point(18, 102);
            this.txt_mitou_mongon1.MaxLength = 255;
            this.txt_mitou_mongon1.Name = "txt_mitou_mongon1";
            this.txt_mitou_mongon1.Size = new System.Drawing.Size(159, 19);
            this.txt_mitou_mongon1.TabIndex = 8;
            // 
            // txt_tou_mongon1
            // 
            this.txt_tou_mongon1.Location = new System.Drawing.Point(210, 32);
            this.txt_tou_mongon1.MaxLength = 255;
            this.txt_tou_mongon1.Name = "txt_tou_mongon1";
            this.txt_tou_mongon1.Size = new System.Drawing.Size(223, 19);
            this.txt_tou_mongon1.TabIndex = 3;
            // 
            // pan_oto
            // 
            this.pan_oto.Controls.Add(this.label19);
            this.pan_oto.Controls.Add(this.btn_wav_select);
            this.pan_oto.Controls.Add(this.txt_wav_fname);
            this.pan_oto.Location = new System.Drawing.Point(29, 243);
            this.pan_oto.Name = "pan_oto";
            this.pan_oto.Size = new System.Drawing.Size(392, 28);
            this.pan_oto.TabIndex = 9;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(7, 7);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(70, 12);
            this.label19.TabIndex = 0;
            this.label19.Text = "WAVファイル：";
            // 
            // btn_wav_select
            // 
            this.btn_wav_select.Location = new System.Drawing.Point(353, 2);
            this.btn_wav_select.Name = "btn_wav_select";
            this.btn_wav_select.Size = new System.Drawing.Size(30, 23);
            this.btn_wav_select.TabIndex = 2;
            this.btn_wav_select.Text = "…";
            this.btn_wav_select.UseVisualStyleBackColor = true;
            this.btn_wav_select.Click += new System.EventHandler(this.btn_wav_select_Click);
            // 
            // txt_wav_fname
            // 
            this.txt_wav_fname.Location = new System.Drawing.Point(84, 4);
            this.txt_wav_fname.MaxLength = 255;
            this.txt_wav_fname.Name = "txt_wav_fname";
            this.txt_wav_fname.ReadOnly = true;
            this.txt_wav_fname.Size = new System.Drawing.Size(263, 19);
            this.txt_wav_fname.TabIndex = 1;
            // 
            // rbtn_none
            // 
            this.rbtn_none.AutoSize = true;
            this.rbtn_none.Location = new System.Drawing.Point(16, 323);
            this.rbtn_none.Name = "rbtn_none";
            this.rbtn_none.Size = new System.Drawing.Size(73, 16);
            this.rbtn_none.TabIndex = 8;
            this.rbtn_none.TabStop = true;
            this.rbtn_none.Text = "何もしない";
            this.rbtn_none.UseVisualStyleBackColor = true;
            this.rbtn_none.Click += new System.EventHandler(this.rbtn_none_CheckedChanged);
            // 
            // rbtn_oto
            // 
            this.rbtn_oto.AutoSize = true;
            this.rbtn_oto.Location = new System.Drawing.Point(16, 221);
            this.rbtn_oto.Name = "rbtn_oto";
            this.rbtn_oto.Size = new System.Drawing.Size(84, 16);
            this.rbtn_oto.TabIndex = 7;
            this.rbtn_oto.TabStop = true;
            this.rbtn_oto.Text = "音で知らせる";
            this.rbtn_oto.UseVisualStyleBackColor = true;
            this.rbtn_oto.Click += new System.EventHandler(this.rbtn_oto_CheckedChanged);
            // 
            // rbtn_onsei
            // 
            this.rbtn_onsei.AutoSize = true;
            this.rbtn_onsei.Location = new System.Drawing.Point(16, 18);
            this.rbtn_onsei.Name = "rbtn_onsei";
            this.rbtn_onsei.Size = new System.Drawing.Size(96, 16);
            this.rbtn_onsei.TabIndex = 5;
            this.rbtn_onsei.TabStop = true;
            this.rbtn_onsei.Text = "音声で知らせる";
            this.rbtn_onsei.UseVisualStyleBackColor = true;
            this.rbtn_onsei.Click += new System.EventHandler(this.rbtn_onsei_CheckedChanged);
            // 
            // pan_mail_account
            // 
            this.pan_mail_account.BackColor = System.Drawing.SystemColors.Window;
            this.pan_mail_account.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_mail_account.Controls.Add(this.tabControl1);
            this.pan_mail_account.Location = new System.Drawing.Point(217, 12);
            this.pan_mail_account.Name = "pan_mail_account";
            this.pan_mail_account.Size = new System.Drawing.Size(521, 394);
            this.pan_mail_account.TabIndex = 42;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab_mail_1);
            this.tabControl1.Controls.Add(this.tab_mail_2);
            this.tabControl1.Controls.Add(this.tab_mail_3);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(517, 390);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 1;
            // 
            // tab_mail_1
            // 
            this.tab_mail_1.Controls.Add(this.chk_receive_poring_1);
            this.tab_mail_1.Controls.Add(this.label44);
            this.tab_mail_1.Controls.Add(this.label43);
            this.tab_mail_1.Controls.Add(this.txt_receive_poring_1);
            this.tab_mail_1.Controls.Add(this.lbl_imap_tyuuigaki_1);
            this.tab_mail_1.Controls.Add(this.lbl_imap_account_1);
            this.tab_mail_1.Controls.Add(this.txt_imap_account_1);
            this.tab_mail_1.Controls.Add(this.label20);
            this.tab_mail_1.Controls.Add(this.cmb_ninsyo_houshiki_1);
            this.tab_mail_1.Controls.Add(this.Chk_SendMail_SSL_1);
            this.tab_mail_1.Controls.Add(this.Chk_RecvMail_SSL_1);
            this.tab_mail_1.Controls.Add(this.Chk_SMTP_1);
            this.tab_mail_1.Controls.Add(this.Txt_SendMail_SvrPort_1);
            this.tab_mail_1.Controls.Add(this.Txt_RecvMail_SvrPort_1);
            this.tab_mail_1.Controls.Add(this.label21);
            this.tab_mail_1.Controls.Add(this.label22);
            this.tab_mail_1.Controls.Add(this.Txt_MPasswd_1);
            this.tab_mail_1.Controls.Add(this.Txt_Account_1);
            this.tab_mail_1.Controls.Add(this.Txt_SendMail_SvrAddr_1);
            this.tab_mail_1.Controls.Add(this.Txt_RecvMail_SvrAddr_1);
            this.tab_mail_1.Controls.Add(this.Txt_MailAddress_1);
            this.tab_mail_1.Controls.Add(this.Txt_Name_1);
            this.tab_mail_1.Controls.Add(this.label23);
            this.tab_mail_1.Controls.Add(this.label24);
            this.tab_mail_1.Controls.Add(this.label25);
            this.tab_mail_1.Controls.Add(this.label26);
            this.tab_mail_1.Controls.Add(this.Cmb_AccountKbn_1);
            this.tab_mail_1.Controls.Add(this.label27);
            this.tab_mail_1.Controls.Add(this.label28);
            this.tab_mail_1.Controls.Add(this.label29);
            this.tab_mail_1.Controls.Add(this.label30);
            this.tab_mail_1.Controls.Add(this.label31);
            this.tab_mail_1.Controls.Add(this.label32);
            this.tab_mail_1.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_1.Name = "tab_mail_1";
            this.tab_mail_1.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_1.Size = new System.Drawing.Size(509, 364);
            this.tab_mail_1.TabIndex = 0;
            this.tab_mail_1.Text = "メール１";
            this.tab_mail_1.UseVisualStyleBackColor = true;
            // 
            // chk_receive_poring_1
            // 
            this.chk_receive_poring_1.AutoSize = true;
            this.chk_receive_poring_1.Location = new System.Drawing.Point(137, 203);
            this.chk_receive_poring_1.Name = "chk_receive_poring_1";
            this.chk_receive_poring_1.Size = new System.Drawing.Size(117, 16);
            this.chk_receive_poring_1.TabIndex = 88;
            this.chk_receive_poring_1.Text = "受信ポーリング開始";
            this.chk_receive_poring_1.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(287, 205);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(98, 12);
            this.label44.TabIndex = 89;
            this.label44.Text = "受信ポーリング間隔";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(443, 205);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(17, 12);
            this.label43.TabIndex = 91;
            this.label43.Text = "分";
            // 
            // txt_receive_poring_1
            // 
            this.txt_receive_poring_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_receive_poring_1.Location = new System.Drawing.Point(391, 202);
            this.txt_receive_poring_1.MaxLength = 3;
            this.txt_receive_poring_1.Name = "txt_receive_poring_1";
            this.txt_receive_poring_1.Size = new System.Drawing.Size(48, 19);
            this.txt_receive_poring_1.TabIndex = 90;
            // 
            // lbl_imap_tyuuigaki_1
            // 
            this.lbl_imap_tyuuigaki_1.AutoSize = true;
            this.lbl_imap_tyuuigaki_1.ForeColor = System.Drawing.Color.Red;
            this.lbl_imap_tyuuigaki_1.Location = new System.Drawing.Point(155, 342);
            this.lbl_imap_tyuuigaki_1.Name = "lbl_imap_tyuuigaki_1";
            this.lbl_imap_tyuuigaki_1.Size = new System.Drawing.Size(270, 12);
            this.lbl_imap_tyuuigaki_1.TabIndex = 101;
            this.lbl_imap_tyuuigaki_1.Text = "※未入力時は、ログオン情報のアカウント名を使用します";
            // 
            // lbl_imap_account_1
            // 
            this.lbl_imap_account_1.AutoSize = true;
            this.lbl_imap_account_1.Location = new System.Drawing.Point(28, 323);
            this.lbl_imap_account_1.Name = "lbl_imap_account_1";
            this.lbl_imap_account_1.Size = new System.Drawing.Size(88, 12);
            this.lbl_imap_account_1.TabIndex = 99;
            this.lbl_imap_account_1.Text = "IMAPアカウント名";
            // 
            // txt_imap_account_1
            // 
            this.txt_imap_account_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_imap_account_1.Location = new System.Drawing.Point(137, 320);
            this.txt_imap_account_1.MaxLength = 40;
            this.txt_imap_account_1.Name = "txt_imap_account_1";
            this.txt_imap_account_1.Size = new System.Drawing.Size(264, 19);
            this.txt_imap_account_1.TabIndex = 100;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(221, 117);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 92;
            this.label20.Text = "認証方式";
            this.label20.Visible = false;
            // 
            // cmb_ninsyo_houshiki_1
            // 
            this.cmb_ninsyo_houshiki_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ninsyo_houshiki_1.FormattingEnabled = true;
            this.cmb_ninsyo_houshiki_1.Items.AddRange(new object[] {
            "AUTH CRAM-MD5",
            "AUTH LOGIN",
            "AUTH PLAIN",
            "POP Before SMTP"});
            this.cmb_ninsyo_houshiki_1.Location = new System.Drawing.Point(280, 114);
            this.cmb_ninsyo_houshiki_1.Name = "cmb_ninsyo_houshiki_1";
            this.cmb_ninsyo_houshiki_1.Size = new System.Drawing.Size(160, 20);
            this.cmb_ninsyo_houshiki_1.TabIndex = 93;
            this.cmb_ninsyo_houshiki_1.Visible = false;
            // 
            // Chk_SendMail_SSL_1
            // 
            this.Chk_SendMail_SSL_1.AutoSize = true;
            this.Chk_SendMail_SSL_1.Location = new System.Drawing.Point(451, 164);
            this.Chk_SendMail_SSL_1.Name = "Chk_SendMail_SSL_1";
            this.Chk_SendMail_SSL_1.Size = new System.Drawing.Size(44, 16);
            this.Chk_SendMail_SSL_1.TabIndex = 86;
            this.Chk_SendMail_SSL_1.Text = "SSL";
            this.Chk_SendMail_SSL_1.UseVisualStyleBackColor = true;
            // 
            // Chk_RecvMail_SSL_1
            // 
            this.Chk_RecvMail_SSL_1.AutoSize = true;
            this.Chk_RecvMail_SSL_1.Location = new System.Drawing.Point(451, 140);
            this.Chk_RecvMail_SSL_1.Name = "Chk_RecvMail_SSL_1";
            this.Chk_RecvMail_SSL_1.Size = new System.Drawing.Size(44, 16);
            this.Chk_RecvMail_SSL_1.TabIndex = 81;
            this.Chk_RecvMail_SSL_1.Text = "SSL";
            this.Chk_RecvMail_SSL_1.UseVisualStyleBackColor = true;
            // 
            // Chk_SMTP_1
            // 
            this.Chk_SMTP_1.AutoSize = true;
            this.Chk_SMTP_1.Location = new System.Drawing.Point(137, 187);
            this.Chk_SMTP_1.Name = "Chk_SMTP_1";
            this.Chk_SMTP_1.Size = new System.Drawing.Size(78, 16);
            this.Chk_SMTP_1.TabIndex = 87;
            this.Chk_SMTP_1.Text = "SMTP認証";
            this.Chk_SMTP_1.UseVisualStyleBackColor = true;
            // 
            // Txt_SendMail_SvrPort_1
            // 
            this.Txt_SendMail_SvrPort_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrPort_1.Location = new System.Drawing.Point(391, 162);
            this.Txt_SendMail_SvrPort_1.MaxLength = 10;
            this.Txt_SendMail_SvrPort_1.Name = "Txt_SendMail_SvrPort_1";
            this.Txt_SendMail_SvrPort_1.Size = new System.Drawing.Size(48, 19);
            this.Txt_SendMail_SvrPort_1.TabIndex = 85;
            // 
            // Txt_RecvMail_SvrPort_1
            // 
            this.Txt_RecvMail_SvrPort_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrPort_1.Location = new System.Drawing.Point(391, 138);
            this.Txt_RecvMail_SvrPort_1.MaxLength = 10;
            this.Txt_RecvMail_SvrPort_1.Name = "Txt_RecvMail_SvrPort_1";
            this.Txt_RecvMail_SvrPort_1.Size = new System.Drawing.Size(48, 19);
            this.Txt_RecvMail_SvrPort_1.TabIndex = 80;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(358, 165);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(33, 12);
            this.label21.TabIndex = 84;
            this.label21.Text = "ポート";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(358, 141);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(33, 12);
            this.label22.TabIndex = 79;
            this.label22.Text = "ポート";
            // 
            // Txt_MPasswd_1
            // 
            this.Txt_MPasswd_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MPasswd_1.Location = new System.Drawing.Point(137, 285);
            this.Txt_MPasswd_1.MaxLength = 20;
            this.Txt_MPasswd_1.Name = "Txt_MPasswd_1";
            this.Txt_MPasswd_1.PasswordChar = '*';
            this.Txt_MPasswd_1.Size = new System.Drawing.Size(264, 19);
            this.Txt_MPasswd_1.TabIndex = 98;
            // 
            // Txt_Account_1
            // 
            this.Txt_Account_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_Account_1.Location = new System.Drawing.Point(137, 261);
            this.Txt_Account_1.MaxLength = 40;
            this.Txt_Account_1.Name = "Txt_Account_1";
            this.Txt_Account_1.Size = new System.Drawing.Size(264, 19);
            this.Txt_Account_1.TabIndex = 96;
            // 
            // Txt_SendMail_SvrAddr_1
            // 
            this.Txt_SendMail_SvrAddr_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrAddr_1.Location = new System.Drawing.Point(137, 162);
            this.Txt_SendMail_SvrAddr_1.MaxLength = 60;
            this.Txt_SendMail_SvrAddr_1.Name = "Txt_SendMail_SvrAddr_1";
            this.Txt_SendMail_SvrAddr_1.Size = new System.Drawing.Size(215, 19);
            this.Txt_SendMail_SvrAddr_1.TabIndex = 83;
            // 
            // Txt_RecvMail_SvrAddr_1
            // 
            this.Txt_RecvMail_SvrAddr_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrAddr_1.Location = new System.Drawing.Point(137, 138);
            this.Txt_RecvMail_SvrAddr_1.MaxLength = 60;
            this.Txt_RecvMail_SvrAddr_1.Name = "Txt_RecvMail_SvrAddr_1";
            this.Txt_RecvMail_SvrAddr_1.Size = new System.Drawing.Size(215, 19);
            this.Txt_RecvMail_SvrAddr_1.TabIndex = 78;
            // 
            // Txt_MailAddress_1
            // 
            this.Txt_MailAddress_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MailAddress_1.Location = new System.Drawing.Point(137, 55);
            this.Txt_MailAddress_1.MaxLength = 60;
            this.Txt_MailAddress_1.Name = "Txt_MailAddress_1";
            this.Txt_MailAddress_1.Size = new System.Drawing.Size(262, 19);
            this.Txt_MailAddress_1.TabIndex = 73;
            // 
            // Txt_Name_1
            // 
            this.Txt_Name_1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Name_1.Location = new System.Drawing.Point(137, 32);
            this.Txt_Name_1.MaxLength = 40;
            this.Txt_Name_1.Name = "Txt_Name_1";
            this.Txt_Name_1.Size = new System.Drawing.Size(262, 19);
            this.Txt_Name_1.TabIndex = 71;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(28, 288);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(52, 12);
            this.label23.TabIndex = 97;
            this.label23.Text = "パスワード";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(28, 264);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(61, 12);
            this.label24.TabIndex = 95;
            this.label24.Text = "アカウント名";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(28, 165);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(97, 12);
            this.label25.TabIndex = 82;
            this.label25.Text = "送信メールサーバー";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(28, 141);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(97, 12);
            this.label26.TabIndex = 77;
            this.label26.Text = "受信メールサーバー";
            // 
            // Cmb_AccountKbn_1
            // 
            this.Cmb_AccountKbn_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_AccountKbn_1.FormattingEnabled = true;
            this.Cmb_AccountKbn_1.Items.AddRange(new object[] {
            "ＰＯＰ３",
            "ＩＭＡＰ"});
            this.Cmb_AccountKbn_1.Location = new System.Drawing.Point(137, 114);
            this.Cmb_AccountKbn_1.Name = "Cmb_AccountKbn_1";
            this.Cmb_AccountKbn_1.Size = new System.Drawing.Size(68, 20);
            this.Cmb_AccountKbn_1.TabIndex = 76;
            this.Cmb_AccountKbn_1.SelectedIndexChanged += new System.EventHandler(this.Cmb_AccountKbn_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(28, 117);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(83, 12);
            this.label27.TabIndex = 75;
            this.label27.Text = "アカウントの種類";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(28, 58);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(93, 12);
            this.label28.TabIndex = 72;
            this.label28.Text = "電子メールアドレス";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(28, 35);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(29, 12);
            this.label29.TabIndex = 70;
            this.label29.Text = "名前";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label30.Location = new System.Drawing.Point(14, 240);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(168, 12);
            this.label30.TabIndex = 94;
            this.label30.Text = "メールサーバーへのログオン情報";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label31.Location = new System.Drawing.Point(14, 96);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(75, 12);
            this.label31.TabIndex = 74;
            this.label31.Text = "サーバー情報";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label32.Location = new System.Drawing.Point(14, 15);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(64, 12);
            this.label32.TabIndex = 69;
            this.label32.Text = "ユーザ情報";
            // 
            // tab_mail_2
            // 
            this.tab_mail_2.Controls.Add(this.chk_receive_poring_2);
            this.tab_mail_2.Controls.Add(this.label88);
            this.tab_mail_2.Controls.Add(this.label89);
            this.tab_mail_2.Controls.Add(this.txt_receive_poring_2);
            this.tab_mail_2.Controls.Add(this.lbl_imap_tyuuigaki_2);
            this.tab_mail_2.Controls.Add(this.lbl_imap_account_2);
            this.tab_mail_2.Controls.Add(this.txt_imap_account_2);
            this.tab_mail_2.Controls.Add(this.label92);
            this.tab_mail_2.Controls.Add(this.cmb_ninsyo_houshiki_2);
            this.tab_mail_2.Controls.Add(this.Chk_SendMail_SSL_2);
            this.tab_mail_2.Controls.Add(this.Chk_RecvMail_SSL_2);
            this.tab_mail_2.Controls.Add(this.Chk_SMTP_2);
            this.tab_mail_2.Controls.Add(this.Txt_SendMail_SvrPort_2);
            this.tab_mail_2.Controls.Add(this.Txt_RecvMail_SvrPort_2);
            this.tab_mail_2.Controls.Add(this.label95);
            this.tab_mail_2.Controls.Add(this.label97);
            this.tab_mail_2.Controls.Add(this.Txt_MPasswd_2);
            this.tab_mail_2.Controls.Add(this.Txt_Account_2);
            this.tab_mail_2.Controls.Add(this.Txt_SendMail_SvrAddr_2);
            this.tab_mail_2.Controls.Add(this.Txt_RecvMail_SvrAddr_2);
            this.tab_mail_2.Controls.Add(this.Txt_MailAddress_2);
            this.tab_mail_2.Controls.Add(this.Txt_Name_2);
            this.tab_mail_2.Controls.Add(this.label99);
            this.tab_mail_2.Controls.Add(this.label101);
            this.tab_mail_2.Controls.Add(this.label102);
            this.tab_mail_2.Controls.Add(this.label103);
            this.tab_mail_2.Controls.Add(this.Cmb_AccountKbn_2);
            this.tab_mail_2.Controls.Add(this.label104);
            this.tab_mail_2.Controls.Add(this.label105);
            this.tab_mail_2.Controls.Add(this.label106);
            this.tab_mail_2.Controls.Add(this.label107);
            this.tab_mail_2.Controls.Add(this.label108);
            this.tab_mail_2.Controls.Add(this.label109);
            this.tab_mail_2.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_2.Name = "tab_mail_2";
            this.tab_mail_2.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_2.Size = new System.Drawing.Size(509, 364);
            this.tab_mail_2.TabIndex = 1;
            this.tab_mail_2.Text = "メール２";
            this.tab_mail_2.UseVisualStyleBackColor = true;
            // 
            // chk_receive_poring_2
            // 
            this.chk_receive_poring_2.AutoSize = true;
            this.chk_receive_poring_2.Location = new System.Drawing.Point(137, 203);
            this.chk_receive_poring_2.Name = "chk_receive_poring_2";
            this.chk_receive_poring_2.Size = new System.Drawing.Size(117, 16);
            this.chk_receive_poring_2.TabIndex = 88;
            this.chk_receive_poring_2.Text = "受信ポーリング開始";
            this.chk_receive_poring_2.UseVisualStyleBackColor = true;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(287, 205);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(98, 12);
            this.label88.TabIndex = 89;
            this.label88.Text = "受信ポーリング間隔";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(443, 205);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(17, 12);
            this.label89.TabIndex = 91;
            this.label89.Text = "分";
            // 
            // txt_receive_poring_2
            // 
            this.txt_receive_poring_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_receive_poring_2.Location = new System.Drawing.Point(391, 202);
            this.txt_receive_poring_2.MaxLength = 3;
            this.txt_receive_poring_2.Name = "txt_receive_poring_2";
            this.txt_receive_poring_2.Size = new System.Drawing.Size(48, 19);
            this.txt_receive_poring_2.TabIndex = 90;
            // 
            // lbl_imap_tyuuigaki_2
            // 
            this.lbl_imap_tyuuigaki_2.AutoSize = true;
            this.lbl_imap_tyuuigaki_2.ForeColor = System.Drawing.Color.Red;
            this.lbl_imap_tyuuigaki_2.Location = new System.Drawing.Point(155, 342);
            this.lbl_imap_tyuuigaki_2.Name = "lbl_imap_tyuuigaki_2";
            this.lbl_imap_tyuuigaki_2.Size = new System.Drawing.Size(270, 12);
            this.lbl_imap_tyuuigaki_2.TabIndex = 101;
            this.lbl_imap_tyuuigaki_2.Text = "※未入力時は、ログオン情報のアカウント名を使用します";
            // 
            // lbl_imap_account_2
            // 
            this.lbl_imap_account_2.AutoSize = true;
            this.lbl_imap_account_2.Location = new System.Drawing.Point(28, 323);
            this.lbl_imap_account_2.Name = "lbl_imap_account_2";
            this.lbl_imap_account_2.Size = new System.Drawing.Size(88, 12);
            this.lbl_imap_account_2.TabIndex = 99;
            this.lbl_imap_account_2.Text = "IMAPアカウント名";
            // 
            // txt_imap_account_2
            // 
            this.txt_imap_account_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_imap_account_2.Location = new System.Drawing.Point(137, 320);
            this.txt_imap_account_2.MaxLength = 40;
            this.txt_imap_account_2.Name = "txt_imap_account_2";
            this.txt_imap_account_2.Size = new System.Drawing.Size(264, 19);
            this.txt_imap_account_2.TabIndex = 100;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(221, 117);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(53, 12);
            this.label92.TabIndex = 92;
            this.label92.Text = "認証方式";
            this.label92.Visible = false;
            // 
            // cmb_ninsyo_houshiki_2
            // 
            this.cmb_ninsyo_houshiki_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ninsyo_houshiki_2.FormattingEnabled = true;
            this.cmb_ninsyo_houshiki_2.Items.AddRange(new object[] {
            "AUTH CRAM-MD5",
            "AUTH LOGIN",
            "AUTH PLAIN",
            "POP Before SMTP"});
            this.cmb_ninsyo_houshiki_2.Location = new System.Drawing.Point(280, 114);
            this.cmb_ninsyo_houshiki_2.Name = "cmb_ninsyo_houshiki_2";
            this.cmb_ninsyo_houshiki_2.Size = new System.Drawing.Size(160, 20);
            this.cmb_ninsyo_houshiki_2.TabIndex = 93;
            this.cmb_ninsyo_houshiki_2.Visible = false;
            // 
            // Chk_SendMail_SSL_2
            // 
            this.Chk_SendMail_SSL_2.AutoSize = true;
            this.Chk_SendMail_SSL_2.Location = new System.Drawing.Point(451, 164);
            this.Chk_SendMail_SSL_2.Name = "Chk_SendMail_SSL_2";
            this.Chk_SendMail_SSL_2.Size = new System.Drawing.Size(44, 16);
            this.Chk_SendMail_SSL_2.TabIndex = 86;
            this.Chk_SendMail_SSL_2.Text = "SSL";
            this.Chk_SendMail_SSL_2.UseVisualStyleBackColor = true;
            // 
            // Chk_RecvMail_SSL_2
            // 
            this.Chk_RecvMail_SSL_2.AutoSize = true;
            this.Chk_RecvMail_SSL_2.Location = new System.Drawing.Point(451, 140);
            this.Chk_RecvMail_SSL_2.Name = "Chk_RecvMail_SSL_2";
            this.Chk_RecvMail_SSL_2.Size = new System.Drawing.Size(44, 16);
            this.Chk_RecvMail_SSL_2.TabIndex = 81;
            this.Chk_RecvMail_SSL_2.Text = "SSL";
            this.Chk_RecvMail_SSL_2.UseVisualStyleBackColor = true;
            // 
            // Chk_SMTP_2
            // 
            this.Chk_SMTP_2.AutoSize = true;
            this.Chk_SMTP_2.Location = new System.Drawing.Point(137, 187);
            this.Chk_SMTP_2.Name = "Chk_SMTP_2";
            this.Chk_SMTP_2.Size = new System.Drawing.Size(78, 16);
            this.Chk_SMTP_2.TabIndex = 87;
            this.Chk_SMTP_2.Text = "SMTP認証";
            this.Chk_SMTP_2.UseVisualStyleBackColor = true;
            // 
            // Txt_SendMail_SvrPort_2
            // 
            this.Txt_SendMail_SvrPort_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrPort_2.Location = new System.Drawing.Point(391, 162);
            this.Txt_SendMail_SvrPort_2.MaxLength = 10;
            this.Txt_SendMail_SvrPort_2.Name = "Txt_SendMail_SvrPort_2";
            this.Txt_SendMail_SvrPort_2.Size = new System.Drawing.Size(48, 19);
            this.Txt_SendMail_SvrPort_2.TabIndex = 85;
            // 
            // Txt_RecvMail_SvrPort_2
            // 
            this.Txt_RecvMail_SvrPort_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrPort_2.Location = new System.Drawing.Point(391, 138);
            this.Txt_RecvMail_SvrPort_2.MaxLength = 10;
            this.Txt_RecvMail_SvrPort_2.Name = "Txt_RecvMail_SvrPort_2";
            this.Txt_RecvMail_SvrPort_2.Size = new System.Drawing.Size(48, 19);
            this.Txt_RecvMail_SvrPort_2.TabIndex = 80;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(358, 165);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(33, 12);
            this.label95.TabIndex = 84;
            this.label95.Text = "ポート";
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(358, 141);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(33, 12);
            this.label97.TabIndex = 79;
            this.label97.Text = "ポート";
            // 
            // Txt_MPasswd_2
            // 
            this.Txt_MPasswd_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MPasswd_2.Location = new System.Drawing.Point(137, 285);
            this.Txt_MPasswd_2.MaxLength = 20;
            this.Txt_MPasswd_2.Name = "Txt_MPasswd_2";
            this.Txt_MPasswd_2.PasswordChar = '*';
            this.Txt_MPasswd_2.Size = new System.Drawing.Size(264, 19);
            this.Txt_MPasswd_2.TabIndex = 98;
            // 
            // Txt_Account_2
            // 
            this.Txt_Account_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_Account_2.Location = new System.Drawing.Point(137, 261);
            this.Txt_Account_2.MaxLength = 40;
            this.Txt_Account_2.Name = "Txt_Account_2";
            this.Txt_Account_2.Size = new System.Drawing.Size(264, 19);
            this.Txt_Account_2.TabIndex = 96;
            // 
            // Txt_SendMail_SvrAddr_2
            // 
            this.Txt_SendMail_SvrAddr_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrAddr_2.Location = new System.Drawing.Point(137, 162);
            this.Txt_SendMail_SvrAddr_2.MaxLength = 60;
            this.Txt_SendMail_SvrAddr_2.Name = "Txt_SendMail_SvrAddr_2";
            this.Txt_SendMail_SvrAddr_2.Size = new System.Drawing.Size(215, 19);
            this.Txt_SendMail_SvrAddr_2.TabIndex = 83;
            // 
            // Txt_RecvMail_SvrAddr_2
            // 
            this.Txt_RecvMail_SvrAddr_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrAddr_2.Location = new System.Drawing.Point(137, 138);
            this.Txt_RecvMail_SvrAddr_2.MaxLength = 60;
            this.Txt_RecvMail_SvrAddr_2.Name = "Txt_RecvMail_SvrAddr_2";
            this.Txt_RecvMail_SvrAddr_2.Size = new System.Drawing.Size(215, 19);
            this.Txt_RecvMail_SvrAddr_2.TabIndex = 78;
            // 
            // Txt_MailAddress_2
            // 
            this.Txt_MailAddress_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MailAddress_2.Location = new System.Drawing.Point(137, 55);
            this.Txt_MailAddress_2.MaxLength = 60;
            this.Txt_MailAddress_2.Name = "Txt_MailAddress_2";
            this.Txt_MailAddress_2.Size = new System.Drawing.Size(262, 19);
            this.Txt_MailAddress_2.TabIndex = 73;
            // 
            // Txt_Name_2
            // 
            this.Txt_Name_2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Name_2.Location = new System.Drawing.Point(137, 32);
            this.Txt_Name_2.MaxLength = 40;
            this.Txt_Name_2.Name = "Txt_Name_2";
            this.Txt_Name_2.Size = new System.Drawing.Size(262, 19);
            this.Txt_Name_2.TabIndex = 71;
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(28, 288);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(52, 12);
            this.label99.TabIndex = 97;
            this.label99.Text = "パスワード";
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(28, 264);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(61, 12);
            this.label101.TabIndex = 95;
            this.label101.Text = "アカウント名";
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(28, 165);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(97, 12);
            this.label102.TabIndex = 82;
            this.label102.Text = "送信メールサーバー";
            // 
            // label103
            // 
            this.label103.AutoSize = true;
            this.label103.Location = new System.Drawing.Point(28, 141);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(97, 12);
            this.label103.TabIndex = 77;
            this.label103.Text = "受信メールサーバー";
            // 
            // Cmb_AccountKbn_2
            // 
            this.Cmb_AccountKbn_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_AccountKbn_2.FormattingEnabled = true;
            this.Cmb_AccountKbn_2.Items.AddRange(new object[] {
            "ＰＯＰ３",
            "ＩＭＡＰ"});
            this.Cmb_AccountKbn_2.Location = new System.Drawing.Point(137, 114);
            this.Cmb_AccountKbn_2.Name = "Cmb_AccountKbn_2";
            this.Cmb_AccountKbn_2.Size = new System.Drawing.Size(68, 20);
            this.Cmb_AccountKbn_2.TabIndex = 76;
            this.Cmb_AccountKbn_2.SelectedIndexChanged += new System.EventHandler(this.Cmb_AccountKbn2_SelectedIndexChanged);
            // 
            // label104
            // 
            this.label104.AutoSize = true;
            this.label104.Location = new System.Drawing.Point(28, 117);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(83, 12);
            this.label104.TabIndex = 75;
            this.label104.Text = "アカウントの種類";
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(28, 58);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(93, 12);
            this.label105.TabIndex = 72;
            this.label105.Text = "電子メールアドレス";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(28, 35);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(29, 12);
            this.label106.TabIndex = 70;
            this.label106.Text = "名前";
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label107.Location = new System.Drawing.Point(14, 240);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(168, 12);
            this.label107.TabIndex = 94;
            this.label107.Text = "メールサーバーへのログオン情報";
            // 
            // label108
            // 
            this.label108.AutoSize = true;
            this.label108.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label108.Location = new System.Drawing.Point(14, 96);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(75, 12);
            this.label108.TabIndex = 74;
            this.label108.Text = "サーバー情報";
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label109.Location = new System.Drawing.Point(14, 15);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(64, 12);
            this.label109.TabIndex = 69;
            this.label109.Text = "ユーザ情報";
            // 
            // tab_mail_3
            // 
            this.tab_mail_3.Controls.Add(this.chk_receive_poring_3);
            this.tab_mail_3.Controls.Add(this.label110);
            this.tab_mail_3.Controls.Add(this.label111);
            this.tab_mail_3.Controls.Add(this.txt_receive_poring_3);
            this.tab_mail_3.Controls.Add(this.lbl_imap_tyuuigaki_3);
            this.tab_mail_3.Controls.Add(this.lbl_imap_account_3);
            this.tab_mail_3.Controls.Add(this.txt_imap_account_3);
            this.tab_mail_3.Controls.Add(this.label114);
            this.tab_mail_3.Controls.Add(this.cmb_ninsyo_houshiki_3);
            this.tab_mail_3.Controls.Add(this.Chk_SendMail_SSL_3);
            this.tab_mail_3.Controls.Add(this.Chk_RecvMail_SSL_3);
            this.tab_mail_3.Controls.Add(this.Chk_SMTP_3);
            this.tab_mail_3.Controls.Add(this.Txt_SendMail_SvrPort_3);
            this.tab_mail_3.Controls.Add(this.Txt_RecvMail_SvrPort_3);
            this.tab_mail_3.Controls.Add(this.label115);
            this.tab_mail_3.Controls.Add(this.label116);
            this.tab_mail_3.Controls.Add(this.Txt_MPasswd_3);
            this.tab_mail_3.Controls.Add(this.Txt_Account_3);
            this.tab_mail_3.Controls.Add(this.Txt_SendMail_SvrAddr_3);
            this.tab_mail_3.Controls.Add(this.Txt_RecvMail_SvrAddr_3);
            this.tab_mail_3.Controls.Add(this.Txt_MailAddress_3);
            this.tab_mail_3.Controls.Add(this.Txt_Name_3);
            this.tab_mail_3.Controls.Add(this.label117);
            this.tab_mail_3.Controls.Add(this.label118);
            this.tab_mail_3.Controls.Add(this.label119);
            this.tab_mail_3.Controls.Add(this.label120);
            this.tab_mail_3.Controls.Add(this.Cmb_AccountKbn_3);
            this.tab_mail_3.Controls.Add(this.label121);
            this.tab_mail_3.Controls.Add(this.label122);
            this.tab_mail_3.Controls.Add(this.label123);
            this.tab_mail_3.Controls.Add(this.label124);
            this.tab_mail_3.Controls.Add(this.label125);
            this.tab_mail_3.Controls.Add(this.label126);
            this.tab_mail_3.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_3.Name = "tab_mail_3";
            this.tab_mail_3.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_3.Size = new System.Drawing.Size(509, 364);
            this.tab_mail_3.TabIndex = 2;
            this.tab_mail_3.Text = "メール３";
            this.tab_mail_3.UseVisualStyleBackColor = true;
            // 
            // chk_receive_poring_3
            // 
            this.chk_receive_poring_3.AutoSize = true;
            this.chk_receive_poring_3.Location = new System.Drawing.Point(137, 203);
            this.chk_receive_poring_3.Name = "chk_receive_poring_3";
            this.chk_receive_poring_3.Size = new System.Drawing.Size(117, 16);
            this.chk_receive_poring_3.TabIndex = 88;
            this.chk_receive_poring_3.Text = "受信ポーリング開始";
            this.chk_receive_poring_3.UseVisualStyleBackColor = true;
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(287, 205);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(98, 12);
            this.label110.TabIndex = 89;
            this.label110.Text = "受信ポーリング間隔";
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            this.label111.Location = new System.Drawing.Point(443, 205);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(17, 12);
            this.label111.TabIndex = 91;
            this.label111.Text = "分";
            // 
            // txt_receive_poring_3
            // 
            this.txt_receive_poring_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_receive_poring_3.Location = new System.Drawing.Point(391, 202);
            this.txt_receive_poring_3.MaxLength = 3;
            this.txt_receive_poring_3.Name = "txt_receive_poring_3";
            this.txt_receive_poring_3.Size = new System.Drawing.Size(48, 19);
            this.txt_receive_poring_3.TabIndex = 90;
            // 
            // lbl_imap_tyuuigaki_3
            // 
            this.lbl_imap_tyuuigaki_3.AutoSize = true;
            this.lbl_imap_tyuuigaki_3.ForeColor = System.Drawing.Color.Red;
            this.lbl_imap_tyuuigaki_3.Location = new System.Drawing.Point(155, 342);
            this.lbl_imap_tyuuigaki_3.Name = "lbl_imap_tyuuigaki_3";
            this.lbl_imap_tyuuigaki_3.Size = new System.Drawing.Size(270, 12);
            this.lbl_imap_tyuuigaki_3.TabIndex = 101;
            this.lbl_imap_tyuuigaki_3.Text = "※未入力時は、ログオン情報のアカウント名を使用します";
            // 
            // lbl_imap_account_3
            // 
            this.lbl_imap_account_3.AutoSize = true;
            this.lbl_imap_account_3.Location = new System.Drawing.Point(28, 323);
            this.lbl_imap_account_3.Name = "lbl_imap_account_3";
            this.lbl_imap_account_3.Size = new System.Drawing.Size(88, 12);
            this.lbl_imap_account_3.TabIndex = 99;
            this.lbl_imap_account_3.Text = "IMAPアカウント名";
            // 
            // txt_imap_account_3
            // 
            this.txt_imap_account_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_imap_account_3.Location = new System.Drawing.Point(137, 320);
            this.txt_imap_account_3.MaxLength = 40;
            this.txt_imap_account_3.Name = "txt_imap_account_3";
            this.txt_imap_account_3.Size = new System.Drawing.Size(264, 19);
            this.txt_imap_account_3.TabIndex = 100;
            // 
            // label114
            // 
            this.label114.AutoSize = true;
            this.label114.Location = new System.Drawing.Point(221, 117);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(53, 12);
            this.label114.TabIndex = 92;
            this.label114.Text = "認証方式";
            this.label114.Visible = false;
            // 
            // cmb_ninsyo_houshiki_3
            // 
            this.cmb_ninsyo_houshiki_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ninsyo_houshiki_3.FormattingEnabled = true;
            this.cmb_ninsyo_houshiki_3.Items.AddRange(new object[] {
            "AUTH CRAM-MD5",
            "AUTH LOGIN",
            "AUTH PLAIN",
            "POP Before SMTP"});
            this.cmb_ninsyo_houshiki_3.Location = new System.Drawing.Point(280, 114);
            this.cmb_ninsyo_houshiki_3.Name = "cmb_ninsyo_houshiki_3";
            this.cmb_ninsyo_houshiki_3.Size = new System.Drawing.Size(160, 20);
            this.cmb_ninsyo_houshiki_3.TabIndex = 93;
            this.cmb_ninsyo_houshiki_3.Visible = false;
            // 
            // Chk_SendMail_SSL_3
            // 
            this.Chk_SendMail_SSL_3.AutoSize = true;
            this.Chk_SendMail_SSL_3.Location = new System.Drawing.Point(451, 164);
            this.Chk_SendMail_SSL_3.Name = "Chk_SendMail_SSL_3";
            this.Chk_SendMail_SSL_3.Size = new System.Drawing.Size(44, 16);
            this.Chk_SendMail_SSL_3.TabIndex = 86;
            this.Chk_SendMail_SSL_3.Text = "SSL";
            this.Chk_SendMail_SSL_3.UseVisualStyleBackColor = true;
            // 
            // Chk_RecvMail_SSL_3
            // 
            this.Chk_RecvMail_SSL_3.AutoSize = true;
            this.Chk_RecvMail_SSL_3.Location = new System.Drawing.Point(451, 140);
            this.Chk_RecvMail_SSL_3.Name = "Chk_RecvMail_SSL_3";
            this.Chk_RecvMail_SSL_3.Size = new System.Drawing.Size(44, 16);
            this.Chk_RecvMail_SSL_3.TabIndex = 81;
            this.Chk_RecvMail_SSL_3.Text = "SSL";
            this.Chk_RecvMail_SSL_3.UseVisualStyleBackColor = true;
            // 
            // Chk_SMTP_3
            // 
            this.Chk_SMTP_3.AutoSize = true;
            this.Chk_SMTP_3.Location = new System.Drawing.Point(137, 187);
            this.Chk_SMTP_3.Name = "Chk_SMTP_3";
            this.Chk_SMTP_3.Size = new System.Drawing.Size(78, 16);
            this.Chk_SMTP_3.TabIndex = 87;
            this.Chk_SMTP_3.Text = "SMTP認証";
            this.Chk_SMTP_3.UseVisualStyleBackColor = true;
            // 
            // Txt_SendMail_SvrPort_3
            // 
            this.Txt_SendMail_SvrPort_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrPort_3.Location = new System.Drawing.Point(391, 162);
            this.Txt_SendMail_SvrPort_3.MaxLength = 10;
            this.Txt_SendMail_SvrPort_3.Name = "Txt_SendMail_SvrPort_3";
            this.Txt_SendMail_SvrPort_3.Size = new System.Drawing.Size(48, 19);
            this.Txt_SendMail_SvrPort_3.TabIndex = 85;
            // 
            // Txt_RecvMail_SvrPort_3
            // 
            this.Txt_RecvMail_SvrPort_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrPort_3.Location = new System.Drawing.Point(391, 138);
            this.Txt_RecvMail_SvrPort_3.MaxLength = 10;
            this.Txt_RecvMail_SvrPort_3.Name = "Txt_RecvMail_SvrPort_3";
            this.Txt_RecvMail_SvrPort_3.Size = new System.Drawing.Size(48, 19);
            this.Txt_RecvMail_SvrPort_3.TabIndex = 80;
            // 
            // label115
            // 
            this.label115.AutoSize = true;
            this.label115.Location = new System.Drawing.Point(358, 165);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(33, 12);
            this.label115.TabIndex = 84;
            this.label115.Text = "ポート";
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.Location = new System.Drawing.Point(358, 141);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(33, 12);
            this.label116.TabIndex = 79;
            this.label116.Text = "ポート";
            // 
            // Txt_MPasswd_3
            // 
            this.Txt_MPasswd_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MPasswd_3.Location = new System.Drawing.Point(137, 285);
            this.Txt_MPasswd_3.MaxLength = 20;
            this.Txt_MPasswd_3.Name = "Txt_MPasswd_3";
            this.Txt_MPasswd_3.PasswordChar = '*';
            this.Txt_MPasswd_3.Size = new System.Drawing.Size(264, 19);
            this.Txt_MPasswd_3.TabIndex = 98;
            // 
            // Txt_Account_3
            // 
            this.Txt_Account_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_Account_3.Location = new System.Drawing.Point(137, 261);
            this.Txt_Account_3.MaxLength = 40;
            this.Txt_Account_3.Name = "Txt_Account_3";
            this.Txt_Account_3.Size = new System.Drawing.Size(264, 19);
            this.Txt_Account_3.TabIndex = 96;
            // 
            // Txt_SendMail_SvrAddr_3
            // 
            this.Txt_SendMail_SvrAddr_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrAddr_3.Location = new System.Drawing.Point(137, 162);
            this.Txt_SendMail_SvrAddr_3.MaxLength = 60;
            this.Txt_SendMail_SvrAddr_3.Name = "Txt_SendMail_SvrAddr_3";
            this.Txt_SendMail_SvrAddr_3.Size = new System.Drawing.Size(215, 19);
            this.Txt_SendMail_SvrAddr_3.TabIndex = 83;
            // 
            // Txt_RecvMail_SvrAddr_3
            // 
            this.Txt_RecvMail_SvrAddr_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrAddr_3.Location = new System.Drawing.Point(137, 138);
            this.Txt_RecvMail_SvrAddr_3.MaxLength = 60;
            this.Txt_RecvMail_SvrAddr_3.Name = "Txt_RecvMail_SvrAddr_3";
            this.Txt_RecvMail_SvrAddr_3.Size = new System.Drawing.Size(215, 19);
            this.Txt_RecvMail_SvrAddr_3.TabIndex = 78;
            // 
            // Txt_MailAddress_3
            // 
            this.Txt_MailAddress_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MailAddress_3.Location = new System.Drawing.Point(137, 55);
            this.Txt_MailAddress_3.MaxLength = 60;
            this.Txt_MailAddress_3.Name = "Txt_MailAddress_3";
            this.Txt_MailAddress_3.Size = new System.Drawing.Size(262, 19);
            this.Txt_MailAddress_3.TabIndex = 73;
            // 
            // Txt_Name_3
            // 
            this.Txt_Name_3.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Name_3.Location = new System.Drawing.Point(137, 32);
            this.Txt_Name_3.MaxLength = 40;
            this.Txt_Name_3.Name = "Txt_Name_3";
            this.Txt_Name_3.Size = new System.Drawing.Size(262, 19);
            this.Txt_Name_3.TabIndex = 71;
            // 
            // label117
            // 
            this.label117.AutoSize = true;
            this.label117.Location = new System.Drawing.Point(28, 288);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(52, 12);
            this.label117.TabIndex = 97;
            this.label117.Text = "パスワード";
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(28, 264);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(61, 12);
            this.label118.TabIndex = 95;
            this.label118.Text = "アカウント名";
            // 
            // label119
            // 
            this.label119.AutoSize = true;
            this.label119.Location = new System.Drawing.Point(28, 165);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(97, 12);
            this.label119.TabIndex = 82;
            this.label119.Text = "送信メールサーバー";
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Location = new System.Drawing.Point(28, 141);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(97, 12);
            this.label120.TabIndex = 77;
            this.label120.Text = "受信メールサーバー";
            // 
            // Cmb_AccountKbn_3
            // 
            this.Cmb_AccountKbn_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_AccountKbn_3.FormattingEnabled = true;
            this.Cmb_AccountKbn_3.Items.AddRange(new object[] {
            "ＰＯＰ３",
            "ＩＭＡＰ"});
            this.Cmb_AccountKbn_3.Location = new System.Drawing.Point(137, 114);
            this.Cmb_AccountKbn_3.Name = "Cmb_AccountKbn_3";
            this.Cmb_AccountKbn_3.Size = new System.Drawing.Size(68, 20);
            this.Cmb_AccountKbn_3.TabIndex = 76;
            this.Cmb_AccountKbn_3.SelectedIndexChanged += new System.EventHandler(this.Cmb_AccountKbn3_SelectedIndexChanged);
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(28, 117);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(83, 12);
            this.label121.TabIndex = 75;
            this.label121.Text = "アカウントの種類";
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(28, 58);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(93, 12);
            this.label122.TabIndex = 72;
            this.label122.Text = "電子メールアドレス";
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(28, 35);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(29, 12);
            this.label123.TabIndex = 70;
            this.label123.Text = "名前";
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label124.Location = new System.Drawing.Point(14, 240);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(168, 12);
            this.label124.TabIndex = 94;
            this.label124.Text = "メールサーバーへのログオン情報";
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label125.Location = new System.Drawing.Point(14, 96);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(75, 12);
            this.label125.TabIndex = 74;
            this.label125.Text = "サーバー情報";
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label126.Location = new System.Drawing.Point(14, 15);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(64, 12);
            this.label126.TabIndex = 69;
            this.label126.Text = "ユーザ情報";
            // 
            // pan_popup
            // 
            this.pan_popup.BackColor = System.Drawing.SystemColors.Window;
            this.pan_popup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_popup.Controls.Add(this.groupBox4);
            this.pan_popup.Controls.Add(this.groupBox3);
            this.pan_popup.Controls.Add(this.grp_mini_color);
            this.pan_popup.Controls.Add(this.grp_disp_posi2);
            this.pan_popup.Controls.Add(this.grp_disp_posi1);
            this.pan_popup.Location = new System.Drawing.Point(217, 12);
            this.pan_popup.Name = "pan_popup";
            this.pan_popup.Size = new System.Drawing.Size(521, 394);
            this.pan_popup.TabIndex = 40;
            this.pan_popup.Visible = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.label47);
            this.groupBox4.Controls.Add(this.trb_toumeido);
            this.groupBox4.Location = new System.Drawing.Point(287, 173);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(213, 78);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ミニサイズ表示の透明度レベル";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(161, 57);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(17, 12);
            this.label46.TabIndex = 2;
            this.label46.Text = "10";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(39, 57);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(11, 12);
            this.label47.TabIndex = 1;
            this.label47.Text = "1";
            // 
            // trb_toumeido
            // 
            this.trb_toumeido.Location = new System.Drawing.Point(31, 22);
            this.trb_toumeido.Minimum = 1;
            this.trb_toumeido.Name = "trb_toumeido";
            this.trb_toumeido.Size = new System.Drawing.Size(151, 45);
            this.trb_toumeido.TabIndex = 0;
            this.trb_toumeido.Value = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Controls.Add(this.rbtn_toast);
            this.groupBox3.Controls.Add(this.chk_no_disp_on_fax);
            this.groupBox3.Controls.Add(this.rbtn_normal_size);
            this.groupBox3.Controls.Add(this.rbtn_mini_size);
            this.groupBox3.Controls.Add(this.rbtn_no_disp);
            this.groupBox3.Location = new System.Drawing.Point(17, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(250, 358);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "表示方法";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_toast_customize);
            this.panel1.Controls.Add(this.rbtn_toast_customize);
            this.panel1.Controls.Add(this.rbtn_toast_kitei);
            this.panel1.Controls.Add(this.txt_toast_title);
            this.panel1.Location = new System.Drawing.Point(17, 120);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227, 117);
            this.panel1.TabIndex = 3;
            // 
            // btn_toast_customize
            // 
            this.btn_toast_customize.Location = new System.Drawing.Point(42, 83);
            this.btn_toast_customize.Name = "btn_toast_customize";
            this.btn_toast_customize.Size = new System.Drawing.Size(174, 23);
            this.btn_toast_customize.TabIndex = 7;
            this.btn_toast_customize.Text = "通知の定義をカスタマイズする";
            this.btn_toast_customize.UseVisualStyleBackColor = true;
            this.btn_toast_customize.Click += new System.EventHandler(this.btn_toast_customize_Click);
            // 
            // rbtn_toast_customize
            // 
            this.rbtn_toast_customize.AutoSize = true;
            this.rbtn_toast_customize.Location = new System.Drawing.Point(18, 61);
            this.rbtn_toast_customize.Name = "rbtn_toast_customize";
            this.rbtn_toast_customize.Size = new System.Drawing.Size(201, 16);
            this.rbtn_toast_customize.TabIndex = 6;
            this.rbtn_toast_customize.TabStop = true;
            this.rbtn_toast_customize.Text = "カスタマイズしたメッセージを通知をする";
            this.rbtn_toast_customize.UseVisualStyleBackColor = true;
            this.rbtn_toast_customize.CheckedChanged += new System.EventHandler(this.rbtn_toast_customize_CheckedChanged);
            // 
            // rbtn_toast_kitei
            // 
            this.rbtn_toast_kitei.AutoSize = true;
            this.rbtn_toast_kitei.Location = new System.Drawing.Point(18, 3);
            this.rbtn_toast_kitei.Name = "rbtn_toast_kitei";
            this.rbtn_toast_kitei.Size = new System.Drawing.Size(154, 16);
            this.rbtn_toast_kitei.TabIndex = 4;
            this.rbtn_toast_kitei.TabStop = true;
            this.rbtn_toast_kitei.Text = "既定のメッセージを通知する";
            this.rbtn_toast_kitei.UseVisualStyleBackColor = true;
            this.rbtn_toast_kitei.CheckedChanged += new System.EventHandler(this.rbtn_toast_kitei_CheckedChanged);
            // 
            // txt_toast_title
            // 
            this.txt_toast_title.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_toast_title.Location = new System.Drawing.Point(42, 25);
            this.txt_toast_title.MaxLength = 255;
            this.txt_toast_title.Name = "txt_toast_title";
            this.txt_toast_title.Size = new System.Drawing.Size(174, 19);
            this.txt_toast_title.TabIndex = 5;
            // 
            // rbtn_toast
            // 
            this.rbtn_toast.AutoSize = true;
            this.rbtn_toast.Location = new System.Drawing.Point(17, 94);
            this.rbtn_toast.Name = "rbtn_toast";
            this.rbtn_toast.Size = new System.Drawing.Size(210, 16);
            this.rbtn_toast.TabIndex = 2;
            this.rbtn_toast.Text = "トースト通知（バルーン通知）で表示する";
            this.rbtn_toast.UseVisualStyleBackColor = true;
            this.rbtn_toast.CheckedChanged += new System.EventHandler(this.rbtn_toast_CheckedChanged);
            // 
            // chk_no_disp_on_fax
            // 
            this.chk_no_disp_on_fax.AutoSize = true;
            this.chk_no_disp_on_fax.BackColor = System.Drawing.Color.Transparent;
            this.chk_no_disp_on_fax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chk_no_disp_on_fax.Location = new System.Drawing.Point(17, 317);
            this.chk_no_disp_on_fax.Name = "chk_no_disp_on_fax";
            this.chk_no_disp_on_fax.Size = new System.Drawing.Size(131, 16);
            this.chk_no_disp_on_fax.TabIndex = 9;
            this.chk_no_disp_on_fax.Text = "FAXの時は表示しない";
            this.chk_no_disp_on_fax.UseVisualStyleBackColor = false;
            // 
            // rbtn_normal_size
            // 
            this.rbtn_normal_size.AutoSize = true;
            this.rbtn_normal_size.Location = new System.Drawing.Point(17, 20);
            this.rbtn_normal_size.Name = "rbtn_normal_size";
            this.rbtn_normal_size.Size = new System.Drawing.Size(213, 16);
            this.rbtn_normal_size.TabIndex = 0;
            this.rbtn_normal_size.Text = "通常サイズのポップアップ画面を表示する";
            this.rbtn_normal_size.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_size
            // 
            this.rbtn_mini_size.AutoSize = true;
            this.rbtn_mini_size.Location = new System.Drawing.Point(17, 57);
            this.rbtn_mini_size.Name = "rbtn_mini_size";
            this.rbtn_mini_size.Size = new System.Drawing.Size(205, 16);
            this.rbtn_mini_size.TabIndex = 1;
            this.rbtn_mini_size.Text = "ミニサイズのポップアップ画面を表示する";
            this.rbtn_mini_size.UseVisualStyleBackColor = true;
            // 
            // rbtn_no_disp
            // 
            this.rbtn_no_disp.AutoSize = true;
            this.rbtn_no_disp.Location = new System.Drawing.Point(17, 267);
            this.rbtn_no_disp.Name = "rbtn_no_disp";
            this.rbtn_no_disp.Size = new System.Drawing.Size(76, 16);
            this.rbtn_no_disp.TabIndex = 8;
            this.rbtn_no_disp.Text = "表示しない";
            this.rbtn_no_disp.UseVisualStyleBackColor = true;
            // 
            // grp_mini_color
            // 
            this.grp_mini_color.Controls.Add(this.btn_foreColor);
            this.grp_mini_color.Controls.Add(this.btn_sampleColor);
            this.grp_mini_color.Controls.Add(this.txt_foreColor);
            this.grp_mini_color.Controls.Add(this.txt_backColor);
            this.grp_mini_color.Controls.Add(this.btn_backColor);
            this.grp_mini_color.Location = new System.Drawing.Point(287, 257);
            this.grp_mini_color.Name = "grp_mini_color";
            this.grp_mini_color.Size = new System.Drawing.Size(213, 120);
            this.grp_mini_color.TabIndex = 9;
            this.grp_mini_color.TabStop = false;
            this.grp_mini_color.Text = "ミニサイズの表示色";
            // 
            // btn_foreColor
            // 
            this.btn_foreColor.Location = new System.Drawing.Point(15, 25);
            this.btn_foreColor.Name = "btn_foreColor";
            this.btn_foreColor.Size = new System.Drawing.Size(75, 23);
            this.btn_foreColor.TabIndex = 0;
            this.btn_foreColor.Text = "BOX色選択";
            this.btn_foreColor.UseVisualStyleBackColor = true;
            this.btn_foreColor.Click += new System.EventHandler(this.btn_foreColor_Click);
            // 
            // btn_sampleColor
            // 
            this.btn_sampleColor.Location = new System.Drawing.Point(124, 84);
            this.btn_sampleColor.Name = "btn_sampleColor";
            this.btn_sampleColor.Size = new System.Drawing.Size(75, 23);
            this.btn_sampleColor.TabIndex = 4;
            this.btn_sampleColor.Text = "サンプル表示";
            this.btn_sampleColor.UseVisualStyleBackColor = true;
            this.btn_sampleColor.Click += new System.EventHandler(this.btn_sampleColor_Click);
            // 
            // txt_foreColor
            // 
            this.txt_foreColor.BackColor = System.Drawing.Color.LemonChiffon;
            this.txt_foreColor.Location = new System.Drawing.Point(96, 27);
            this.txt_foreColor.Name = "txt_foreColor";
            this.txt_foreColor.ReadOnly = true;
            this.txt_foreColor.Size = new System.Drawing.Size(36, 19);
            this.txt_foreColor.TabIndex = 1;
            this.txt_foreColor.TabStop = false;
            // 
            // txt_backColor
            // 
            this.txt_backColor.BackColor = System.Drawing.Color.LightSkyBlue;
            this.txt_backColor.Location = new System.Drawing.Point(96, 56);
            this.txt_backColor.Name = "txt_backColor";
            this.txt_backColor.ReadOnly = true;
            this.txt_backColor.Size = new System.Drawing.Size(36, 19);
            this.txt_backColor.TabIndex = 3;
            this.txt_backColor.TabStop = false;
            // 
            // btn_backColor
            // 
            this.btn_backColor.Location = new System.Drawing.Point(15, 54);
            this.btn_backColor.Name = "btn_backColor";
            this.btn_backColor.Size = new System.Drawing.Size(75, 23);
            this.btn_backColor.TabIndex = 2;
            this.btn_backColor.Text = "背景色選択";
            this.btn_backColor.UseVisualStyleBackColor = true;
            this.btn_backColor.Click += new System.EventHandler(this.btn_backColor_Click);
            // 
            // grp_disp_posi2
            // 
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_CB);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_LB);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_LT);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_RT);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_RB);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_CT);
            this.grp_disp_posi2.Location = new System.Drawing.Point(287, 95);
            this.grp_disp_posi2.Name = "grp_disp_posi2";
            this.grp_disp_posi2.Size = new System.Drawing.Size(213, 72);
            this.grp_disp_posi2.TabIndex = 7;
            this.grp_disp_posi2.TabStop = false;
            this.grp_disp_posi2.Text = "ミニサイズの表示位置";
            // 
            // rbtn_mini_CB
            // 
            this.rbtn_mini_CB.AutoSize = true;
            this.rbtn_mini_CB.Location = new System.Drawing.Point(82, 42);
            this.rbtn_mini_CB.Name = "rbtn_mini_CB";
            this.rbtn_mini_CB.Size = new System.Drawing.Size(59, 16);
            this.rbtn_mini_CB.TabIndex = 7;
            this.rbtn_mini_CB.Text = "中央下";
            this.rbtn_mini_CB.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_LB
            // 
            this.rbtn_mini_LB.AutoSize = true;
            this.rbtn_mini_LB.Location = new System.Drawing.Point(17, 42);
            this.rbtn_mini_LB.Name = "rbtn_mini_LB";
            this.rbtn_mini_LB.Size = new System.Drawing.Size(47, 16);
            this.rbtn_mini_LB.TabIndex = 5;
            this.rbtn_mini_LB.Text = "左下";
            this.rbtn_mini_LB.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_LT
            // 
            this.rbtn_mini_LT.AutoSize = true;
            this.rbtn_mini_LT.Location = new System.Drawing.Point(17, 20);
            this.rbtn_mini_LT.Name = "rbtn_mini_LT";
            this.rbtn_mini_LT.Size = new System.Drawing.Size(47, 16);
            this.rbtn_mini_LT.TabIndex = 4;
            this.rbtn_mini_LT.Text = "左上";
            this.rbtn_mini_LT.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_RT
            // 
            this.rbtn_mini_RT.AutoSize = true;
            this.rbtn_mini_RT.Location = new System.Drawing.Point(152, 20);
            this.rbtn_mini_RT.Name = "rbtn_mini_RT";
            this.rbtn_mini_RT.Size = new System.Drawing.Size(47, 16);
            this.rbtn_mini_RT.TabIndex = 8;
            this.rbtn_mini_RT.Text = "右上";
            this.rbtn_mini_RT.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_RB
            // 
            this.rbtn_mini_RB.AutoSize = true;
            this.rbtn_mini_RB.Location = new System.Drawing.Point(152, 42);
            this.rbtn_mini_RB.Name = "rbtn_mini_RB";
            this.rbtn_mini_RB.Size = new System.Drawing.Size(47, 16);
            this.rbtn_mini_RB.TabIndex = 9;
            this.rbtn_mini_RB.Text = "右下";
            this.rbtn_mini_RB.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_CT
            // 
            this.rbtn_mini_CT.AutoSize = true;
            this.rbtn_mini_CT.Location = new System.Drawing.Point(82, 20);
            this.rbtn_mini_CT.Name = "rbtn_mini_CT";
            this.rbtn_mini_CT.Size = new System.Drawing.Size(59, 16);
            this.rbtn_mini_CT.TabIndex = 6;
            this.rbtn_mini_CT.Text = "中央上";
            this.rbtn_mini_CT.UseVisualStyleBackColor = true;
            // 
            // grp_disp_posi1
            // 
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_LB);
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_LT);
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_RT);
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_RB);
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_C);
            this.grp_disp_posi1.Location = new System.Drawing.Point(287, 19);
            this.grp_disp_posi1.Name = "grp_disp_posi1";
            this.grp_disp_posi1.Size = new System.Drawing.Size(213, 70);
            this.grp_disp_posi1.TabIndex = 6;
            this.grp_disp_posi1.TabStop = false;
            this.grp_disp_posi1.Text = "通常サイズの表示位置";
            // 
            // rbtn_normal_LB
            // 
            this.rbtn_normal_LB.AutoSize = true;
            this.rbtn_normal_LB.Location = new System.Drawing.Point(17, 42);
            this.rbtn_normal_LB.Name = "rbtn_normal_LB";
            this.rbtn_normal_LB.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_LB.TabIndex = 4;
            this.rbtn_normal_LB.Text = "左下";
            this.rbtn_normal_LB.UseVisualStyleBackColor = true;
            // 
            // rbtn_normal_LT
            // 
            this.rbtn_normal_LT.AutoSize = true;
            this.rbtn_normal_LT.Location = new System.Drawing.Point(17, 20);
            this.rbtn_normal_LT.Name = "rbtn_normal_LT";
            this.rbtn_normal_LT.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_LT.TabIndex = 3;
            this.rbtn_normal_LT.Text = "左上";
            this.rbtn_normal_LT.UseVisualStyleBackColor = true;
            // 
            // rbtn_normal_RT
            // 
            this.rbtn_normal_RT.AutoSize = true;
            this.rbtn_normal_RT.Location = new System.Drawing.Point(152, 20);
            this.rbtn_normal_RT.Name = "rbtn_normal_RT";
            this.rbtn_normal_RT.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_RT.TabIndex = 6;
            this.rbtn_normal_RT.Text = "右上";
            this.rbtn_normal_RT.UseVisualStyleBackColor = true;
            // 
            // rbtn_normal_RB
            // 
            this.rbtn_normal_RB.AutoSize = true;
            this.rbtn_normal_RB.Location = new System.Drawing.Point(152, 42);
            this.rbtn_normal_RB.Name = "rbtn_normal_RB";
            this.rbtn_normal_RB.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_RB.TabIndex = 7;
            this.rbtn_normal_RB.Text = "右下";
            this.rbtn_normal_RB.UseVisualStyleBackColor = true;
            // 
            // rbtn_normal_C
            // 
            this.rbtn_normal_C.AutoSize = true;
            this.rbtn_normal_C.Location = new System.Drawing.Point(82, 31);
            this.rbtn_normal_C.Name = "rbtn_normal_C";
            this.rbtn_normal_C.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_C.TabIndex = 5;
            this.rbtn_normal_C.Text = "中央";
            this.rbtn_normal_C.UseVisualStyleBackColor = true;
            // 
            // pan_tel_kensaku
            // 
            this.pan_tel_kensaku.BackColor = System.Drawing.SystemColors.Window;
            this.pan_tel_kensaku.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_tel_kensaku.Controls.Add(this.txt_site_5);
            this.pan_tel_kensaku.Controls.Add(this.txt_site_4);
            this.pan_tel_kensaku.Controls.Add(this.txt_site_3);
            this.pan_tel_kensaku.Controls.Add(this.txt_site_2);
            this.pan_tel_kensaku.Controls.Add(this.txt_site_1);
            this.pan_tel_kensaku.Controls.Add(this.chk_web_5);
            this.pan_tel_kensaku.Controls.Add(this.chk_web_4);
            this.pan_tel_kensaku.Controls.Add(this.label51);
            this.pan_tel_kensaku.Controls.Add(this.txt_url_5);
            this.pan_tel_kensaku.Controls.Add(this.label52);
            this.pan_tel_kensaku.Controls.Add(this.label53);
            this.pan_tel_kensaku.Controls.Add(this.txt_url_4);
            this.pan_tel_kensaku.Controls.Add(this.label54);
            this.pan_tel_kensaku.Controls.Add(this.chk_web_3);
            this.pan_tel_kensaku.Controls.Add(this.chk_web_2);
            this.pan_tel_kensaku.Controls.Add(this.chk_web_1);
            this.pan_tel_kensaku.Controls.Add(this.label48);
            this.pan_tel_kensaku.Controls.Add(this.txt_url_3);
            this.pan_tel_kensaku.Controls.Add(this.label49);
            this.pan_tel_kensaku.Controls.Add(this.label50);
            this.pan_tel_kensaku.Controls.Add(this.txt_url_2);
            this.pan_tel_kensaku.Controls.Add(this.label73);
            this.pan_tel_kensaku.Controls.Add(this.label74);
            this.pan_tel_kensaku.Controls.Add(this.txt_url_1);
            this.pan_tel_kensaku.Controls.Add(this.label75);
            this.pan_tel_kensaku.Location = new System.Drawing.Point(217, 12);
            this.pan_tel_kensaku.Name = "pan_tel_kensaku";
            this.pan_tel_kensaku.Size = new System.Drawing.Size(521, 394);
            this.pan_tel_kensaku.TabIndex = 44;
            // 
            // txt_site_5
            // 
            this.txt_site_5.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_site_5.Location = new System.Drawing.Point(124, 319);
            this.txt_site_5.MaxLength = 100;
            this.txt_site_5.Name = "txt_site_5";
            this.txt_site_5.Size = new System.Drawing.Size(300, 19);
            this.txt_site_5.TabIndex = 47;
            // 
            // txt_site_4
            // 
            this.txt_site_4.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_site_4.Location = new System.Drawing.Point(124, 246);
            this.txt_site_4.MaxLength = 100;
            this.txt_site_4.Name = "txt_site_4";
            this.txt_site_4.Size = new System.Drawing.Size(300, 19);
            this.txt_site_4.TabIndex = 42;
            // 
            // txt_site_3
            // 
            this.txt_site_3.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_site_3.Location = new System.Drawing.Point(124, 173);
            this.txt_site_3.MaxLength = 100;
            this.txt_site_3.Name = "txt_site_3";
            this.txt_site_3.Size = new System.Drawing.Size(300, 19);
            this.txt_site_3.TabIndex = 37;
            // 
            // txt_site_2
            // 
            this.txt_site_2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_site_2.Location = new System.Drawing.Point(124, 100);
            this.txt_site_2.MaxLength = 100;
            this.txt_site_2.Name = "txt_site_2";
            this.txt_site_2.Size = new System.Drawing.Size(300, 19);
            this.txt_site_2.TabIndex = 32;
            // 
            // txt_site_1
            // 
            this.txt_site_1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_site_1.Location = new System.Drawing.Point(124, 27);
            this.txt_site_1.MaxLength = 100;
            this.txt_site_1.Name = "txt_site_1";
            this.txt_site_1.Size = new System.Drawing.Size(300, 19);
            this.txt_site_1.TabIndex = 27;
            // 
            // chk_web_5
            // 
            this.chk_web_5.AutoSize = true;
            this.chk_web_5.Location = new System.Drawing.Point(21, 321);
            this.chk_web_5.Name = "chk_web_5";
            this.chk_web_5.Size = new System.Drawing.Size(15, 14);
            this.chk_web_5.TabIndex = 45;
            this.chk_web_5.UseVisualStyleBackColor = true;
            // 
            // chk_web_4
            // 
            this.chk_web_4.AutoSize = true;
            this.chk_web_4.Location = new System.Drawing.Point(21, 248);
            this.chk_web_4.Name = "chk_web_4";
            this.chk_web_4.Size = new System.Drawing.Size(15, 14);
            this.chk_web_4.TabIndex = 40;
            this.chk_web_4.UseVisualStyleBackColor = true;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label51.Location = new System.Drawing.Point(42, 322);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(50, 12);
            this.label51.TabIndex = 46;
            this.label51.Text = "サイト名5";
            // 
            // txt_url_5
            // 
            this.txt_url_5.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_url_5.Location = new System.Drawing.Point(124, 340);
            this.txt_url_5.MaxLength = 255;
            this.txt_url_5.Name = "txt_url_5";
            this.txt_url_5.Size = new System.Drawing.Size(348, 19);
            this.txt_url_5.TabIndex = 49;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(42, 343);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(69, 12);
            this.label52.TabIndex = 48;
            this.label52.Text = "URL文字列5";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label53.Location = new System.Drawing.Point(42, 249);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(50, 12);
            this.label53.TabIndex = 41;
            this.label53.Text = "サイト名4";
            // 
            // txt_url_4
            // 
            this.txt_url_4.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_url_4.Location = new System.Drawing.Point(124, 267);
            this.txt_url_4.MaxLength = 255;
            this.txt_url_4.Name = "txt_url_4";
            this.txt_url_4.Size = new System.Drawing.Size(348, 19);
            this.txt_url_4.TabIndex = 44;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(42, 270);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(69, 12);
            this.label54.TabIndex = 43;
            this.label54.Text = "URL文字列4";
            // 
            // chk_web_3
            // 
            this.chk_web_3.AutoSize = true;
            this.chk_web_3.Location = new System.Drawing.Point(21, 175);
            this.chk_web_3.Name = "chk_web_3";
            this.chk_web_3.Size = new System.Drawing.Size(15, 14);
            this.chk_web_3.TabIndex = 35;
            this.chk_web_3.UseVisualStyleBackColor = true;
            // 
            // chk_web_2
            // 
            this.chk_web_2.AutoSize = true;
            this.chk_web_2.Location = new System.Drawing.Point(21, 102);
            this.chk_web_2.Name = "chk_web_2";
            this.chk_web_2.Size = new System.Drawing.Size(15, 14);
            this.chk_web_2.TabIndex = 30;
            this.chk_web_2.UseVisualStyleBackColor = true;
            // 
            // chk_web_1
            // 
            this.chk_web_1.AutoSize = true;
            this.chk_web_1.Location = new System.Drawing.Point(21, 29);
            this.chk_web_1.Name = "chk_web_1";
            this.chk_web_1.Size = new System.Drawing.Size(15, 14);
            this.chk_web_1.TabIndex = 25;
            this.chk_web_1.UseVisualStyleBackColor = true;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label48.Location = new System.Drawing.Point(42, 176);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(50, 12);
            this.label48.TabIndex = 36;
            this.label48.Text = "サイト名3";
            // 
            // txt_url_3
            // 
            this.txt_url_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_url_3.Location = new System.Drawing.Point(124, 194);
            this.txt_url_3.MaxLength = 255;
            this.txt_url_3.Name = "txt_url_3";
            this.txt_url_3.Size = new System.Drawing.Size(348, 19);
            this.txt_url_3.TabIndex = 39;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(42, 197);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(69, 12);
            this.label49.TabIndex = 38;
            this.label49.Text = "URL文字列3";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label50.Location = new System.Drawing.Point(42, 103);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(50, 12);
            this.label50.TabIndex = 31;
            this.label50.Text = "サイト名2";
            // 
            // txt_url_2
            // 
            this.txt_url_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_url_2.Location = new System.Drawing.Point(124, 121);
            this.txt_url_2.MaxLength = 255;
            this.txt_url_2.Name = "txt_url_2";
            this.txt_url_2.Size = new System.Drawing.Size(348, 19);
            this.txt_url_2.TabIndex = 34;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(42, 124);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(69, 12);
            this.label73.TabIndex = 33;
            this.label73.Text = "URL文字列2";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label74.Location = new System.Drawing.Point(42, 30);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(50, 12);
            this.label74.TabIndex = 26;
            this.label74.Text = "サイト名1";
            // 
            // txt_url_1
            // 
            this.txt_url_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_url_1.Location = new System.Drawing.Point(124, 48);
            this.txt_url_1.MaxLength = 255;
            this.txt_url_1.Name = "txt_url_1";
            this.txt_url_1.Size = new System.Drawing.Size(348, 19);
            this.txt_url_1.TabIndex = 29;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(42, 51);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(69, 12);
            this.label75.TabIndex = 28;
            this.label75.Text = "URL文字列1";
            // 
            // pan_mail_fax_tsuuchi
            // 
            this.pan_mail_fax_tsuuchi.BackColor = System.Drawing.SystemColors.Window;
            this.pan_mail_fax_tsuuchi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label127);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label17);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label33);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label34);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_Syurui_3);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_Syurui_2);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_Syurui_1);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.lbl_tyakushin_2);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.lbl_tyakushin_1);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.btn_customize);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.rbtn_customize);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.rbtn_kitei);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.groupBox1);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.txt_mail_title);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.lbl_mail_title);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.chk_mail_3);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.chk_mail_2);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.chk_mail_1);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label80);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_MojiCode_3);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label81);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Txt_tsuuchisakiMailAddr_3);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label82);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_MojiCode_2);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label83);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Txt_tsuuchisakiMailAddr_2);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.label84);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_MojiCode_1);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Lbl_MojiCode);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Txt_tsuuchisakiMailAddr_1);
            this.pan_mail_fax_tsuuchi.Controls.Add(this.Lbl_TensousakiMailAddr);
            this.pan_mail_fax_tsuuchi.Location = new System.Drawing.Point(217, 12);
            this.pan_mail_fax_tsuuchi.Name = "pan_mail_fax_tsuuchi";
            this.pan_mail_fax_tsuuchi.Size = new System.Drawing.Size(521, 394);
            this.pan_mail_fax_tsuuchi.TabIndex = 45;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.ForeColor = System.Drawing.Color.Red;
            this.label127.Location = new System.Drawing.Point(254, 377);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(262, 12);
            this.label127.TabIndex = 36;
            this.label127.Text = "※通知はメール１のアカウントを使用して送信されます。";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label17.Location = new System.Drawing.Point(408, 112);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 12);
            this.label17.TabIndex = 19;
            this.label17.Text = "通知種類3";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label33.Location = new System.Drawing.Point(408, 66);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(59, 12);
            this.label33.TabIndex = 12;
            this.label33.Text = "通知種類2";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label34.Location = new System.Drawing.Point(408, 20);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(59, 12);
            this.label34.TabIndex = 5;
            this.label34.Text = "通知種類1";
            // 
            // Cmb_Syurui_3
            // 
            this.Cmb_Syurui_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Syurui_3.FormattingEnabled = true;
            this.Cmb_Syurui_3.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.Cmb_Syurui_3.Location = new System.Drawing.Point(416, 130);
            this.Cmb_Syurui_3.Name = "Cmb_Syurui_3";
            this.Cmb_Syurui_3.Size = new System.Drawing.Size(84, 20);
            this.Cmb_Syurui_3.TabIndex = 20;
            // 
            // Cmb_Syurui_2
            // 
            this.Cmb_Syurui_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Syurui_2.FormattingEnabled = true;
            this.Cmb_Syurui_2.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.Cmb_Syurui_2.Location = new System.Drawing.Point(416, 84);
            this.Cmb_Syurui_2.Name = "Cmb_Syurui_2";
            this.Cmb_Syurui_2.Size = new System.Drawing.Size(84, 20);
            this.Cmb_Syurui_2.TabIndex = 13;
            // 
            // Cmb_Syurui_1
            // 
            this.Cmb_Syurui_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Syurui_1.FormattingEnabled = true;
            this.Cmb_Syurui_1.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.Cmb_Syurui_1.Location = new System.Drawing.Point(416, 38);
            this.Cmb_Syurui_1.Name = "Cmb_Syurui_1";
            this.Cmb_Syurui_1.Size = new System.Drawing.Size(84, 20);
            this.Cmb_Syurui_1.TabIndex = 6;
            // 
            // lbl_tyakushin_2
            // 
            this.lbl_tyakushin_2.AutoSize = true;
            this.lbl_tyakushin_2.Location = new System.Drawing.Point(50, 325);
            this.lbl_tyakushin_2.Name = "lbl_tyakushin_2";
            this.lbl_tyakushin_2.Size = new System.Drawing.Size(41, 12);
            this.lbl_tyakushin_2.TabIndex = 27;
            this.lbl_tyakushin_2.Text = "（着信）";
            // 
            // lbl_tyakushin_1
            // 
            this.lbl_tyakushin_1.AutoSize = true;
            this.lbl_tyakushin_1.Location = new System.Drawing.Point(50, 245);
            this.lbl_tyakushin_1.Name = "lbl_tyakushin_1";
            this.lbl_tyakushin_1.Size = new System.Drawing.Size(41, 12);
            this.lbl_tyakushin_1.TabIndex = 24;
            this.lbl_tyakushin_1.Text = "（着信）";
            // 
            // btn_customize
            // 
            this.btn_customize.Location = new System.Drawing.Point(95, 320);
            this.btn_customize.Name = "btn_customize";
            this.btn_customize.Size = new System.Drawing.Size(222, 23);
            this.btn_customize.TabIndex = 28;
            this.btn_customize.Text = "メッセージの定義をカスタマイズする";
            this.btn_customize.UseVisualStyleBackColor = true;
            this.btn_customize.Click += new System.EventHandler(this.btn_customize_Click);
            // 
            // rbtn_customize
            // 
            this.rbtn_customize.AutoSize = true;
            this.rbtn_customize.Location = new System.Drawing.Point(32, 300);
            this.rbtn_customize.Name = "rbtn_customize";
            this.rbtn_customize.Size = new System.Drawing.Size(192, 16);
            this.rbtn_customize.TabIndex = 26;
            this.rbtn_customize.TabStop = true;
            this.rbtn_customize.Text = "カスタマイズしたメッセージを通知する";
            this.rbtn_customize.UseVisualStyleBackColor = true;
            this.rbtn_customize.Click += new System.EventHandler(this.rbtn_customize_Click);
            // 
            // rbtn_kitei
            // 
            this.rbtn_kitei.AutoSize = true;
            this.rbtn_kitei.Location = new System.Drawing.Point(32, 201);
            this.rbtn_kitei.Name = "rbtn_kitei";
            this.rbtn_kitei.Size = new System.Drawing.Size(154, 16);
            this.rbtn_kitei.TabIndex = 22;
            this.rbtn_kitei.TabStop = true;
            this.rbtn_kitei.Text = "既定のメッセージを通知する";
            this.rbtn_kitei.UseVisualStyleBackColor = true;
            this.rbtn_kitei.Click += new System.EventHandler(this.rbtn_kitei_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtn_tsuuchi_all);
            this.groupBox1.Controls.Add(this.rbtn_tsuuchi_kokyaku);
            this.groupBox1.Location = new System.Drawing.Point(330, 173);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 65);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "着信の通知";
            // 
            // rbtn_tsuuchi_all
            // 
            this.rbtn_tsuuchi_all.AutoSize = true;
            this.rbtn_tsuuchi_all.Location = new System.Drawing.Point(17, 18);
            this.rbtn_tsuuchi_all.Name = "rbtn_tsuuchi_all";
            this.rbtn_tsuuchi_all.Size = new System.Drawing.Size(91, 16);
            this.rbtn_tsuuchi_all.TabIndex = 0;
            this.rbtn_tsuuchi_all.TabStop = true;
            this.rbtn_tsuuchi_all.Text = "すべて知らせる";
            this.rbtn_tsuuchi_all.UseVisualStyleBackColor = true;
            // 
            // rbtn_tsuuchi_kokyaku
            // 
            this.rbtn_tsuuchi_kokyaku.AutoSize = true;
            this.rbtn_tsuuchi_kokyaku.Location = new System.Drawing.Point(17, 40);
            this.rbtn_tsuuchi_kokyaku.Name = "rbtn_tsuuchi_kokyaku";
            this.rbtn_tsuuchi_kokyaku.Size = new System.Drawing.Size(143, 16);
            this.rbtn_tsuuchi_kokyaku.TabIndex = 1;
            this.rbtn_tsuuchi_kokyaku.TabStop = true;
            this.rbtn_tsuuchi_kokyaku.Text = "顧客登録済のみ知らせる";
            this.rbtn_tsuuchi_kokyaku.UseVisualStyleBackColor = true;
            // 
            // txt_mail_title
            // 
            this.txt_mail_title.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_mail_title.Location = new System.Drawing.Point(95, 242);
            this.txt_mail_title.MaxLength = 255;
            this.txt_mail_title.Name = "txt_mail_title";
            this.txt_mail_title.Size = new System.Drawing.Size(222, 19);
            this.txt_mail_title.TabIndex = 25;
            // 
            // lbl_mail_title
            // 
            this.lbl_mail_title.AutoSize = true;
            this.lbl_mail_title.Location = new System.Drawing.Point(42, 222);
            this.lbl_mail_title.Name = "lbl_mail_title";
            this.lbl_mail_title.Size = new System.Drawing.Size(114, 12);
            this.lbl_mail_title.TabIndex = 23;
            this.lbl_mail_title.Text = "メールのタイトル（件名）";
            // 
            // chk_mail_3
            // 
            this.chk_mail_3.AutoSize = true;
            this.chk_mail_3.Location = new System.Drawing.Point(19, 112);
            this.chk_mail_3.Name = "chk_mail_3";
            this.chk_mail_3.Size = new System.Drawing.Size(130, 16);
            this.chk_mail_3.TabIndex = 14;
            this.chk_mail_3.Text = "通知先メールアドレス3";
            this.chk_mail_3.UseVisualStyleBackColor = true;
            // 
            // chk_mail_2
            // 
            this.chk_mail_2.AutoSize = true;
            this.chk_mail_2.Location = new System.Drawing.Point(19, 66);
            this.chk_mail_2.Name = "chk_mail_2";
            this.chk_mail_2.Size = new System.Drawing.Size(130, 16);
            this.chk_mail_2.TabIndex = 7;
            this.chk_mail_2.Text = "通知先メールアドレス2";
            this.chk_mail_2.UseVisualStyleBackColor = true;
            // 
            // chk_mail_1
            // 
            this.chk_mail_1.AutoSize = true;
            this.chk_mail_1.Location = new System.Drawing.Point(19, 20);
            this.chk_mail_1.Name = "chk_mail_1";
            this.chk_mail_1.Size = new System.Drawing.Size(130, 16);
            this.chk_mail_1.TabIndex = 0;
            this.chk_mail_1.Text = "通知先メールアドレス1";
            this.chk_mail_1.UseVisualStyleBackColor = true;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label80.Location = new System.Drawing.Point(17, 176);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(57, 12);
            this.label80.TabIndex = 21;
            this.label80.Text = "通知方法";
            // 
            // Cmb_MojiCode_3
            // 
            this.Cmb_MojiCode_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_MojiCode_3.FormattingEnabled = true;
            this.Cmb_MojiCode_3.Items.AddRange(new object[] {
            "utf-8",
            "shift_jis",
            "iso-2022-jp"});
            this.Cmb_MojiCode_3.Location = new System.Drawing.Point(316, 130);
            this.Cmb_MojiCode_3.Name = "Cmb_MojiCode_3";
            this.Cmb_MojiCode_3.Size = new System.Drawing.Size(84, 20);
            this.Cmb_MojiCode_3.TabIndex = 18;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label81.Location = new System.Drawing.Point(308, 112);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(62, 12);
            this.label81.TabIndex = 17;
            this.label81.Text = "文字コード3";
            // 
            // Txt_tsuuchisakiMailAddr_3
            // 
            this.Txt_tsuuchisakiMailAddr_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_tsuuchisakiMailAddr_3.Location = new System.Drawing.Point(56, 130);
            this.Txt_tsuuchisakiMailAddr_3.MaxLength = 60;
            this.Txt_tsuuchisakiMailAddr_3.Name = "Txt_tsuuchisakiMailAddr_3";
            this.Txt_tsuuchisakiMailAddr_3.Size = new System.Drawing.Size(239, 19);
            this.Txt_tsuuchisakiMailAddr_3.TabIndex = 16;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(36, 113);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(0, 12);
            this.label82.TabIndex = 15;
            // 
            // Cmb_MojiCode_2
            // 
            this.Cmb_MojiCode_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_MojiCode_2.FormattingEnabled = true;
            this.Cmb_MojiCode_2.Items.AddRange(new object[] {
            "utf-8",
            "shift_jis",
            "iso-2022-jp"});
            this.Cmb_MojiCode_2.Location = new System.Drawing.Point(316, 84);
            this.Cmb_MojiCode_2.Name = "Cmb_MojiCode_2";
            this.Cmb_MojiCode_2.Size = new System.Drawing.Size(84, 20);
            this.Cmb_MojiCode_2.TabIndex = 11;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label83.Location = new System.Drawing.Point(308, 66);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(62, 12);
            this.label83.TabIndex = 10;
            this.label83.Text = "文字コード2";
            // 
            // Txt_tsuuchisakiMailAddr_2
            // 
            this.Txt_tsuuchisakiMailAddr_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_tsuuchisakiMailAddr_2.Location = new System.Drawing.Point(56, 84);
            this.Txt_tsuuchisakiMailAddr_2.MaxLength = 60;
            this.Txt_tsuuchisakiMailAddr_2.Name = "Txt_tsuuchisakiMailAddr_2";
            this.Txt_tsuuchisakiMailAddr_2.Size = new System.Drawing.Size(239, 19);
            this.Txt_tsuuchisakiMailAddr_2.TabIndex = 9;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(36, 68);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(0, 12);
            this.label84.TabIndex = 8;
            // 
            // Cmb_MojiCode_1
            // 
            this.Cmb_MojiCode_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_MojiCode_1.FormattingEnabled = true;
            this.Cmb_MojiCode_1.Items.AddRange(new object[] {
            "utf-8",
            "shift_jis",
            "iso-2022-jp"});
            this.Cmb_MojiCode_1.Location = new System.Drawing.Point(316, 38);
            this.Cmb_MojiCode_1.Name = "Cmb_MojiCode_1";
            this.Cmb_MojiCode_1.Size = new System.Drawing.Size(84, 20);
            this.Cmb_MojiCode_1.TabIndex = 4;
            // 
            // Lbl_MojiCode
            // 
            this.Lbl_MojiCode.AutoSize = true;
            this.Lbl_MojiCode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lbl_MojiCode.Location = new System.Drawing.Point(308, 20);
            this.Lbl_MojiCode.Name = "Lbl_MojiCode";
            this.Lbl_MojiCode.Size = new System.Drawing.Size(62, 12);
            this.Lbl_MojiCode.TabIndex = 3;
            this.Lbl_MojiCode.Text = "文字コード1";
            // 
            // Txt_tsuuchisakiMailAddr_1
            // 
            this.Txt_tsuuchisakiMailAddr_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_tsuuchisakiMailAddr_1.Location = new System.Drawing.Point(56, 38);
            this.Txt_tsuuchisakiMailAddr_1.MaxLength = 60;
            this.Txt_tsuuchisakiMailAddr_1.Name = "Txt_tsuuchisakiMailAddr_1";
            this.Txt_tsuuchisakiMailAddr_1.Size = new System.Drawing.Size(239, 19);
            this.Txt_tsuuchisakiMailAddr_1.TabIndex = 2;
            // 
            // Lbl_TensousakiMailAddr
            // 
            this.Lbl_TensousakiMailAddr.AutoSize = true;
            this.Lbl_TensousakiMailAddr.Location = new System.Drawing.Point(36, 22);
            this.Lbl_TensousakiMailAddr.Name = "Lbl_TensousakiMailAddr";
            this.Lbl_TensousakiMailAddr.Size = new System.Drawing.Size(0, 12);
            this.Lbl_TensousakiMailAddr.TabIndex = 1;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(663, 412);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.Text = "キャンセル";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // pan_program
            // 
            this.pan_program.BackColor = System.Drawing.SystemColors.Window;
            this.pan_program.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_program.Controls.Add(this.btn_prog5);
            this.pan_program.Controls.Add(this.btn_prog4);
            this.pan_program.Controls.Add(this.btn_prog3);
            this.pan_program.Controls.Add(this.btn_prog2);
            this.pan_program.Controls.Add(this.btn_prog1);
            this.pan_program.Controls.Add(this.cmb_prog_jikyoku5);
            this.pan_program.Controls.Add(this.cmb_prog_jikyoku4);
            this.pan_program.Controls.Add(this.cmb_prog_jikyoku3);
            this.pan_program.Controls.Add(this.cmb_prog_jikyoku2);
            this.pan_program.Controls.Add(this.cmb_prog_jikyoku1);
            this.pan_program.Controls.Add(this.txt_prog_path5);
            this.pan_program.Controls.Add(this.txt_prog_path4);
            this.pan_program.Controls.Add(this.txt_prog_path3);
            this.pan_program.Controls.Add(this.txt_prog_path2);
            this.pan_program.Controls.Add(this.txt_prog_path1);
            this.pan_program.Controls.Add(this.chk_prog5);
            this.pan_program.Controls.Add(this.chk_prog4);
            this.pan_program.Controls.Add(this.label40);
            this.pan_program.Controls.Add(this.label41);
            this.pan_program.Controls.Add(this.label42);
            this.pan_program.Controls.Add(this.label55);
            this.pan_program.Controls.Add(this.chk_prog3);
            this.pan_program.Controls.Add(this.chk_prog2);
            this.pan_program.Controls.Add(this.chk_prog1);
            this.pan_program.Controls.Add(this.label56);
            this.pan_program.Controls.Add(this.label57);
            this.pan_program.Controls.Add(this.label58);
            this.pan_program.Controls.Add(this.label60);
            this.pan_program.Controls.Add(this.label61);
            this.pan_program.Controls.Add(this.label62);
            this.pan_program.Location = new System.Drawing.Point(217, 12);
            this.pan_program.Name = "pan_program";
            this.pan_program.Size = new System.Drawing.Size(521, 394);
            this.pan_program.TabIndex = 48;
            // 
            // btn_prog5
            // 
            this.btn_prog5.Location = new System.Drawing.Point(463, 340);
            this.btn_prog5.Name = "btn_prog5";
            this.btn_prog5.Size = new System.Drawing.Size(22, 19);
            this.btn_prog5.TabIndex = 59;
            this.btn_prog5.Text = "…";
            this.btn_prog5.UseVisualStyleBackColor = true;
            this.btn_prog5.Click += new System.EventHandler(this.btn_prog5_Click);
            // 
            // btn_prog4
            // 
            this.btn_prog4.Location = new System.Drawing.Point(463, 267);
            this.btn_prog4.Name = "btn_prog4";
            this.btn_prog4.Size = new System.Drawing.Size(22, 19);
            this.btn_prog4.TabIndex = 53;
            this.btn_prog4.Text = "…";
            this.btn_prog4.UseVisualStyleBackColor = true;
            this.btn_prog4.Click += new System.EventHandler(this.btn_prog4_Click);
            // 
            // btn_prog3
            // 
            this.btn_prog3.Location = new System.Drawing.Point(463, 194);
            this.btn_prog3.Name = "btn_prog3";
            this.btn_prog3.Size = new System.Drawing.Size(22, 19);
            this.btn_prog3.TabIndex = 47;
            this.btn_prog3.Text = "…";
            this.btn_prog3.UseVisualStyleBackColor = true;
            this.btn_prog3.Click += new System.EventHandler(this.btn_prog3_Click);
            // 
            // btn_prog2
            // 
            this.btn_prog2.Location = new System.Drawing.Point(463, 121);
            this.btn_prog2.Name = "btn_prog2";
            this.btn_prog2.Size = new System.Drawing.Size(22, 19);
            this.btn_prog2.TabIndex = 41;
            this.btn_prog2.Text = "…";
            this.btn_prog2.UseVisualStyleBackColor = true;
            this.btn_prog2.Click += new System.EventHandler(this.btn_prog2_Click);
            // 
            // btn_prog1
            // 
            this.btn_prog1.Location = new System.Drawing.Point(463, 48);
            this.btn_prog1.Name = "btn_prog1";
            this.btn_prog1.Size = new System.Drawing.Size(22, 19);
            this.btn_prog1.TabIndex = 35;
            this.btn_prog1.Text = "…";
            this.btn_prog1.UseVisualStyleBackColor = true;
            this.btn_prog1.Click += new System.EventHandler(this.btn_prog1_Click);
            // 
            // cmb_prog_jikyoku5
            // 
            this.cmb_prog_jikyoku5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_prog_jikyoku5.FormattingEnabled = true;
            this.cmb_prog_jikyoku5.Location = new System.Drawing.Point(131, 319);
            this.cmb_prog_jikyoku5.Name = "cmb_prog_jikyoku5";
            this.cmb_prog_jikyoku5.Size = new System.Drawing.Size(107, 20);
            this.cmb_prog_jikyoku5.TabIndex = 56;
            // 
            // cmb_prog_jikyoku4
            // 
            this.cmb_prog_jikyoku4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_prog_jikyoku4.FormattingEnabled = true;
            this.cmb_prog_jikyoku4.Location = new System.Drawing.Point(131, 246);
            this.cmb_prog_jikyoku4.Name = "cmb_prog_jikyoku4";
            this.cmb_prog_jikyoku4.Size = new System.Drawing.Size(107, 20);
            this.cmb_prog_jikyoku4.TabIndex = 50;
            // 
            // cmb_prog_jikyoku3
            // 
            this.cmb_prog_jikyoku3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_prog_jikyoku3.FormattingEnabled = true;
            this.cmb_prog_jikyoku3.Location = new System.Drawing.Point(131, 173);
            this.cmb_prog_jikyoku3.Name = "cmb_prog_jikyoku3";
            this.cmb_prog_jikyoku3.Size = new System.Drawing.Size(107, 20);
            this.cmb_prog_jikyoku3.TabIndex = 44;
            // 
            // cmb_prog_jikyoku2
            // 
            this.cmb_prog_jikyoku2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_prog_jikyoku2.FormattingEnabled = true;
            this.cmb_prog_jikyoku2.Location = new System.Drawing.Point(131, 100);
            this.cmb_prog_jikyoku2.Name = "cmb_prog_jikyoku2";
            this.cmb_prog_jikyoku2.Size = new System.Drawing.Size(107, 20);
            this.cmb_prog_jikyoku2.TabIndex = 38;
            // 
            // cmb_prog_jikyoku1
            // 
            this.cmb_prog_jikyoku1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_prog_jikyoku1.FormattingEnabled = true;
            this.cmb_prog_jikyoku1.Location = new System.Drawing.Point(131, 27);
            this.cmb_prog_jikyoku1.Name = "cmb_prog_jikyoku1";
            this.cmb_prog_jikyoku1.Size = new System.Drawing.Size(107, 20);
            this.cmb_prog_jikyoku1.TabIndex = 32;
            // 
            // txt_prog_path5
            // 
            this.txt_prog_path5.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_prog_path5.Location = new System.Drawing.Point(131, 340);
            this.txt_prog_path5.MaxLength = 255;
            this.txt_prog_path5.Name = "txt_prog_path5";
            this.txt_prog_path5.Size = new System.Drawing.Size(326, 19);
            this.txt_prog_path5.TabIndex = 58;
            // 
            // txt_prog_path4
            // 
            this.txt_prog_path4.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_prog_path4.Location = new System.Drawing.Point(131, 267);
            this.txt_prog_path4.MaxLength = 255;
            this.txt_prog_path4.Name = "txt_prog_path4";
            this.txt_prog_path4.Size = new System.Drawing.Size(326, 19);
            this.txt_prog_path4.TabIndex = 52;
            // 
            // txt_prog_path3
            // 
            this.txt_prog_path3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_prog_path3.Location = new System.Drawing.Point(131, 194);
            this.txt_prog_path3.MaxLength = 255;
            this.txt_prog_path3.Name = "txt_prog_path3";
            this.txt_prog_path3.Size = new System.Drawing.Size(326, 19);
            this.txt_prog_path3.TabIndex = 46;
            // 
            // txt_prog_path2
            // 
            this.txt_prog_path2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_prog_path2.Location = new System.Drawing.Point(131, 121);
            this.txt_prog_path2.MaxLength = 255;
            this.txt_prog_path2.Name = "txt_prog_path2";
            this.txt_prog_path2.Size = new System.Drawing.Size(326, 19);
            this.txt_prog_path2.TabIndex = 40;
            // 
            // txt_prog_path1
            // 
            this.txt_prog_path1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_prog_path1.Location = new System.Drawing.Point(131, 48);
            this.txt_prog_path1.MaxLength = 255;
            this.txt_prog_path1.Name = "txt_prog_path1";
            this.txt_prog_path1.Size = new System.Drawing.Size(326, 19);
            this.txt_prog_path1.TabIndex = 34;
            // 
            // chk_prog5
            // 
            this.chk_prog5.AutoSize = true;
            this.chk_prog5.Location = new System.Drawing.Point(21, 322);
            this.chk_prog5.Name = "chk_prog5";
            this.chk_prog5.Size = new System.Drawing.Size(15, 14);
            this.chk_prog5.TabIndex = 54;
            this.chk_prog5.UseVisualStyleBackColor = true;
            // 
            // chk_prog4
            // 
            this.chk_prog4.AutoSize = true;
            this.chk_prog4.Location = new System.Drawing.Point(21, 249);
            this.chk_prog4.Name = "chk_prog4";
            this.chk_prog4.Size = new System.Drawing.Size(15, 14);
            this.chk_prog4.TabIndex = 48;
            this.chk_prog4.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label40.Location = new System.Drawing.Point(42, 323);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(83, 12);
            this.label40.TabIndex = 55;
            this.label40.Text = "自局電話番号5";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(42, 343);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(80, 12);
            this.label41.TabIndex = 57;
            this.label41.Text = "起動プログラム5";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label42.Location = new System.Drawing.Point(42, 250);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(83, 12);
            this.label42.TabIndex = 49;
            this.label42.Text = "自局電話番号4";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(42, 270);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(80, 12);
            this.label55.TabIndex = 51;
            this.label55.Text = "起動プログラム4";
            // 
            // chk_prog3
            // 
            this.chk_prog3.AutoSize = true;
            this.chk_prog3.Location = new System.Drawing.Point(21, 176);
            this.chk_prog3.Name = "chk_prog3";
            this.chk_prog3.Size = new System.Drawing.Size(15, 14);
            this.chk_prog3.TabIndex = 42;
            this.chk_prog3.UseVisualStyleBackColor = true;
            // 
            // chk_prog2
            // 
            this.chk_prog2.AutoSize = true;
            this.chk_prog2.Location = new System.Drawing.Point(21, 103);
            this.chk_prog2.Name = "chk_prog2";
            this.chk_prog2.Size = new System.Drawing.Size(15, 14);
            this.chk_prog2.TabIndex = 36;
            this.chk_prog2.UseVisualStyleBackColor = true;
            // 
            // chk_prog1
            // 
            this.chk_prog1.AutoSize = true;
            this.chk_prog1.Location = new System.Drawing.Point(21, 30);
            this.chk_prog1.Name = "chk_prog1";
            this.chk_prog1.Size = new System.Drawing.Size(15, 14);
            this.chk_prog1.TabIndex = 30;
            this.chk_prog1.UseVisualStyleBackColor = true;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label56.Location = new System.Drawing.Point(42, 177);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(83, 12);
            this.label56.TabIndex = 43;
            this.label56.Text = "自局電話番号3";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(42, 197);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(80, 12);
            this.label57.TabIndex = 45;
            this.label57.Text = "起動プログラム3";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label58.Location = new System.Drawing.Point(42, 104);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(83, 12);
            this.label58.TabIndex = 37;
            this.label58.Text = "自局電話番号2";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(42, 124);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(80, 12);
            this.label60.TabIndex = 39;
            this.label60.Text = "起動プログラム2";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label61.Location = new System.Drawing.Point(42, 31);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(83, 12);
            this.label61.TabIndex = 31;
            this.label61.Text = "自局電話番号1";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(42, 51);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(80, 12);
            this.label62.TabIndex = 33;
            this.label62.Text = "起動プログラム1";
            // 
            // pan_browser
            // 
            this.pan_browser.BackColor = System.Drawing.SystemColors.Window;
            this.pan_browser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_browser.Controls.Add(this.label63);
            this.pan_browser.Controls.Add(this.label65);
            this.pan_browser.Controls.Add(this.label67);
            this.pan_browser.Controls.Add(this.label69);
            this.pan_browser.Controls.Add(this.label71);
            this.pan_browser.Controls.Add(this.cmb_brow_jikyoku5);
            this.pan_browser.Controls.Add(this.cmb_brow_jikyoku4);
            this.pan_browser.Controls.Add(this.cmb_brow_jikyoku3);
            this.pan_browser.Controls.Add(this.cmb_brow_jikyoku2);
            this.pan_browser.Controls.Add(this.cmb_brow_jikyoku1);
            this.pan_browser.Controls.Add(this.txt_brow_url5);
            this.pan_browser.Controls.Add(this.txt_brow_url4);
            this.pan_browser.Controls.Add(this.txt_brow_url3);
            this.pan_browser.Controls.Add(this.txt_brow_url2);
            this.pan_browser.Controls.Add(this.txt_brow_url1);
            this.pan_browser.Controls.Add(this.chk_brow5);
            this.pan_browser.Controls.Add(this.chk_brow4);
            this.pan_browser.Controls.Add(this.label64);
            this.pan_browser.Controls.Add(this.label66);
            this.pan_browser.Controls.Add(this.chk_brow3);
            this.pan_browser.Controls.Add(this.chk_brow2);
            this.pan_browser.Controls.Add(this.chk_brow1);
            this.pan_browser.Controls.Add(this.label68);
            this.pan_browser.Controls.Add(this.label70);
            this.pan_browser.Controls.Add(this.label72);
            this.pan_browser.Location = new System.Drawing.Point(217, 12);
            this.pan_browser.Name = "pan_browser";
            this.pan_browser.Size = new System.Drawing.Size(521, 394);
            this.pan_browser.TabIndex = 49;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label63.Location = new System.Drawing.Point(42, 323);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(83, 12);
            this.label63.TabIndex = 46;
            this.label63.Text = "自局電話番号5";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label65.Location = new System.Drawing.Point(42, 250);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(83, 12);
            this.label65.TabIndex = 41;
            this.label65.Text = "自局電話番号4";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label67.Location = new System.Drawing.Point(42, 177);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(83, 12);
            this.label67.TabIndex = 36;
            this.label67.Text = "自局電話番号3";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label69.Location = new System.Drawing.Point(42, 104);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(83, 12);
            this.label69.TabIndex = 31;
            this.label69.Text = "自局電話番号2";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label71.Location = new System.Drawing.Point(42, 31);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(83, 12);
            this.label71.TabIndex = 26;
            this.label71.Text = "自局電話番号1";
            // 
            // cmb_brow_jikyoku5
            // 
            this.cmb_brow_jikyoku5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_brow_jikyoku5.FormattingEnabled = true;
            this.cmb_brow_jikyoku5.Location = new System.Drawing.Point(131, 319);
            this.cmb_brow_jikyoku5.Name = "cmb_brow_jikyoku5";
            this.cmb_brow_jikyoku5.Size = new System.Drawing.Size(107, 20);
            this.cmb_brow_jikyoku5.TabIndex = 47;
            // 
            // cmb_brow_jikyoku4
            // 
            this.cmb_brow_jikyoku4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_brow_jikyoku4.FormattingEnabled = true;
            this.cmb_brow_jikyoku4.Location = new System.Drawing.Point(131, 246);
            this.cmb_brow_jikyoku4.Name = "cmb_brow_jikyoku4";
            this.cmb_brow_jikyoku4.Size = new System.Drawing.Size(107, 20);
            this.cmb_brow_jikyoku4.TabIndex = 42;
            // 
            // cmb_brow_jikyoku3
            // 
            this.cmb_brow_jikyoku3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_brow_jikyoku3.FormattingEnabled = true;
            this.cmb_brow_jikyoku3.Location = new System.Drawing.Point(131, 173);
            this.cmb_brow_jikyoku3.Name = "cmb_brow_jikyoku3";
            this.cmb_brow_jikyoku3.Size = new System.Drawing.Size(107, 20);
            this.cmb_brow_jikyoku3.TabIndex = 37;
            // 
            // cmb_brow_jikyoku2
            // 
            this.cmb_brow_jikyoku2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_brow_jikyoku2.FormattingEnabled = true;
            this.cmb_brow_jikyoku2.Location = new System.Drawing.Point(131, 100);
            this.cmb_brow_jikyoku2.Name = "cmb_brow_jikyoku2";
            this.cmb_brow_jikyoku2.Size = new System.Drawing.Size(107, 20);
            this.cmb_brow_jikyoku2.TabIndex = 32;
            // 
            // cmb_brow_jikyoku1
            // 
            this.cmb_brow_jikyoku1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_brow_jikyoku1.FormattingEnabled = true;
            this.cmb_brow_jikyoku1.Location = new System.Drawing.Point(131, 27);
            this.cmb_brow_jikyoku1.Name = "cmb_brow_jikyoku1";
            this.cmb_brow_jikyoku1.Size = new System.Drawing.Size(107, 20);
            this.cmb_brow_jikyoku1.TabIndex = 27;
            // 
            // txt_brow_url5
            // 
            this.txt_brow_url5.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_brow_url5.Location = new System.Drawing.Point(131, 340);
            this.txt_brow_url5.MaxLength = 255;
            this.txt_brow_url5.Name = "txt_brow_url5";
            this.txt_brow_url5.Size = new System.Drawing.Size(341, 19);
            this.txt_brow_url5.TabIndex = 49;
            // 
            // txt_brow_url4
            // 
            this.txt_brow_url4.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_brow_url4.Location = new System.Drawing.Point(131, 267);
            this.txt_brow_url4.MaxLength = 255;
            this.txt_brow_url4.Name = "txt_brow_url4";
            this.txt_brow_url4.Size = new System.Drawing.Size(341, 19);
            this.txt_brow_url4.TabIndex = 44;
            // 
            // txt_brow_url3
            // 
            this.txt_brow_url3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_brow_url3.Location = new System.Drawing.Point(131, 194);
            this.txt_brow_url3.MaxLength = 255;
            this.txt_brow_url3.Name = "txt_brow_url3";
            this.txt_brow_url3.Size = new System.Drawing.Size(341, 19);
            this.txt_brow_url3.TabIndex = 39;
            // 
            // txt_brow_url2
            // 
            this.txt_brow_url2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_brow_url2.Location = new System.Drawing.Point(131, 121);
            this.txt_brow_url2.MaxLength = 255;
            this.txt_brow_url2.Name = "txt_brow_url2";
            this.txt_brow_url2.Size = new System.Drawing.Size(341, 19);
            this.txt_brow_url2.TabIndex = 34;
            // 
            // txt_brow_url1
            // 
            this.txt_brow_url1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_brow_url1.Location = new System.Drawing.Point(131, 48);
            this.txt_brow_url1.MaxLength = 255;
            this.txt_brow_url1.Name = "txt_brow_url1";
            this.txt_brow_url1.Size = new System.Drawing.Size(341, 19);
            this.txt_brow_url1.TabIndex = 29;
            // 
            // chk_brow5
            // 
            this.chk_brow5.AutoSize = true;
            this.chk_brow5.Location = new System.Drawing.Point(21, 322);
            this.chk_brow5.Name = "chk_brow5";
            this.chk_brow5.Size = new System.Drawing.Size(15, 14);
            this.chk_brow5.TabIndex = 45;
            this.chk_brow5.UseVisualStyleBackColor = true;
            // 
            // chk_brow4
            // 
            this.chk_brow4.AutoSize = true;
            this.chk_brow4.Location = new System.Drawing.Point(21, 249);
            this.chk_brow4.Name = "chk_brow4";
            this.chk_brow4.Size = new System.Drawing.Size(15, 14);
            this.chk_brow4.TabIndex = 40;
            this.chk_brow4.UseVisualStyleBackColor = true;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(42, 343);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(69, 12);
            this.label64.TabIndex = 48;
            this.label64.Text = "URL文字列5";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(42, 270);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(69, 12);
            this.label66.TabIndex = 43;
            this.label66.Text = "URL文字列4";
            // 
            // chk_brow3
            // 
            this.chk_brow3.AutoSize = true;
            this.chk_brow3.Location = new System.Drawing.Point(21, 176);
            this.chk_brow3.Name = "chk_brow3";
            this.chk_brow3.Size = new System.Drawing.Size(15, 14);
            this.chk_brow3.TabIndex = 35;
            this.chk_brow3.UseVisualStyleBackColor = true;
            // 
            // chk_brow2
            // 
            this.chk_brow2.AutoSize = true;
            this.chk_brow2.Location = new System.Drawing.Point(21, 103);
            this.chk_brow2.Name = "chk_brow2";
            this.chk_brow2.Size = new System.Drawing.Size(15, 14);
            this.chk_brow2.TabIndex = 30;
            this.chk_brow2.UseVisualStyleBackColor = true;
            // 
            // chk_brow1
            // 
            this.chk_brow1.AutoSize = true;
            this.chk_brow1.Location = new System.Drawing.Point(21, 30);
            this.chk_brow1.Name = "chk_brow1";
            this.chk_brow1.Size = new System.Drawing.Size(15, 14);
            this.chk_brow1.TabIndex = 25;
            this.chk_brow1.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(42, 197);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(69, 12);
            this.label68.TabIndex = 38;
            this.label68.Text = "URL文字列3";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(42, 124);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(69, 12);
            this.label70.TabIndex = 33;
            this.label70.Text = "URL文字列2";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(42, 51);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(69, 12);
            this.label72.TabIndex = 28;
            this.label72.Text = "URL文字列1";
            // 
            // pan_line_fax_tsuuchi
            // 
            this.pan_line_fax_tsuuchi.BackColor = System.Drawing.SystemColors.Window;
            this.pan_line_fax_tsuuchi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_line_fax_tsuuchi.Controls.Add(this.label36);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label85);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label87);
            this.pan_line_fax_tsuuchi.Controls.Add(this.cmb_line_syurui_3);
            this.pan_line_fax_tsuuchi.Controls.Add(this.cmb_line_syurui_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.cmb_line_syurui_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.lbl_line_tyakushin_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.lbl_line_tyakushin_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.btn_line_customize);
            this.pan_line_fax_tsuuchi.Controls.Add(this.rbtn_line_customize);
            this.pan_line_fax_tsuuchi.Controls.Add(this.rbtn_line_kitei);
            this.pan_line_fax_tsuuchi.Controls.Add(this.groupBox7);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_title);
            this.pan_line_fax_tsuuchi.Controls.Add(this.lbl_line_title);
            this.pan_line_fax_tsuuchi.Controls.Add(this.chk_line_3);
            this.pan_line_fax_tsuuchi.Controls.Add(this.chk_line_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.chk_line_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label94);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_access_token_3);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label96);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_access_token_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label98);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_access_token_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label100);
            this.pan_line_fax_tsuuchi.Location = new System.Drawing.Point(217, 12);
            this.pan_line_fax_tsuuchi.Name = "pan_line_fax_tsuuchi";
            this.pan_line_fax_tsuuchi.Size = new System.Drawing.Size(521, 394);
            this.pan_line_fax_tsuuchi.TabIndex = 50;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label36.Location = new System.Drawing.Point(408, 112);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(59, 12);
            this.label36.TabIndex = 19;
            this.label36.Text = "通知種類3";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label85.Location = new System.Drawing.Point(408, 66);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(59, 12);
            this.label85.TabIndex = 12;
            this.label85.Text = "通知種類2";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label87.Location = new System.Drawing.Point(408, 20);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(59, 12);
            this.label87.TabIndex = 5;
            this.label87.Text = "通知種類1";
            // 
            // cmb_line_syurui_3
            // 
            this.cmb_line_syurui_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_line_syurui_3.FormattingEnabled = true;
            this.cmb_line_syurui_3.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.cmb_line_syurui_3.Location = new System.Drawing.Point(416, 130);
            this.cmb_line_syurui_3.Name = "cmb_line_syurui_3";
            this.cmb_line_syurui_3.Size = new System.Drawing.Size(84, 20);
            this.cmb_line_syurui_3.TabIndex = 20;
            // 
            // cmb_line_syurui_2
            // 
            this.cmb_line_syurui_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_line_syurui_2.FormattingEnabled = true;
            this.cmb_line_syurui_2.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.cmb_line_syurui_2.Location = new System.Drawing.Point(416, 84);
            this.cmb_line_syurui_2.Name = "cmb_line_syurui_2";
            this.cmb_line_syurui_2.Size = new System.Drawing.Size(84, 20);
            this.cmb_line_syurui_2.TabIndex = 13;
            // 
            // cmb_line_syurui_1
            // 
            this.cmb_line_syurui_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_line_syurui_1.FormattingEnabled = true;
            this.cmb_line_syurui_1.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.cmb_line_syurui_1.Location = new System.Drawing.Point(416, 38);
            this.cmb_line_syurui_1.Name = "cmb_line_syurui_1";
            this.cmb_line_syurui_1.Size = new System.Drawing.Size(84, 20);
            this.cmb_line_syurui_1.TabIndex = 6;
            // 
            // lbl_line_tyakushin_2
            // 
            this.lbl_line_tyakushin_2.AutoSize = true;
            this.lbl_line_tyakushin_2.Location = new System.Drawing.Point(50, 325);
            this.lbl_line_tyakushin_2.Name = "lbl_line_tyakushin_2";
            this.lbl_line_tyakushin_2.Size = new System.Drawing.Size(41, 12);
            this.lbl_line_tyakushin_2.TabIndex = 29;
            this.lbl_line_tyakushin_2.Text = "（着信）";
            // 
            // lbl_line_tyakushin_1
            // 
            this.lbl_line_tyakushin_1.AutoSize = true;
            this.lbl_line_tyakushin_1.Location = new System.Drawing.Point(50, 245);
            this.lbl_line_tyakushin_1.Name = "lbl_line_tyakushin_1";
            this.lbl_line_tyakushin_1.Size = new System.Drawing.Size(41, 12);
            this.lbl_line_tyakushin_1.TabIndex = 24;
            this.lbl_line_tyakushin_1.Text = "（着信）";
            // 
            // btn_line_customize
            // 
            this.btn_line_customize.Location = new System.Drawing.Point(95, 320);
            this.btn_line_customize.Name = "btn_line_customize";
            this.btn_line_customize.Size = new System.Drawing.Size(222, 23);
            this.btn_line_customize.TabIndex = 30;
            this.btn_line_customize.Text = "LINEメッセージの定義をカスタマイズする";
            this.btn_line_customize.UseVisualStyleBackColor = true;
            this.btn_line_customize.Click += new System.EventHandler(this.btn_line_customize_Click);
            // 
            // rbtn_line_customize
            // 
            this.rbtn_line_customize.AutoSize = true;
            this.rbtn_line_customize.Location = new System.Drawing.Point(32, 300);
            this.rbtn_line_customize.Name = "rbtn_line_customize";
            this.rbtn_line_customize.Size = new System.Drawing.Size(192, 16);
            this.rbtn_line_customize.TabIndex = 28;
            this.rbtn_line_customize.TabStop = true;
            this.rbtn_line_customize.Text = "カスタマイズしたメッセージを通知する";
            this.rbtn_line_customize.UseVisualStyleBackColor = true;
            this.rbtn_line_customize.CheckedChanged += new System.EventHandler(this.rbtn_line_customize_CheckedChanged);
            // 
            // rbtn_line_kitei
            // 
            this.rbtn_line_kitei.AutoSize = true;
            this.rbtn_line_kitei.Location = new System.Drawing.Point(32, 201);
            this.rbtn_line_kitei.Name = "rbtn_line_kitei";
            this.rbtn_line_kitei.Size = new System.Drawing.Size(154, 16);
            this.rbtn_line_kitei.TabIndex = 22;
            this.rbtn_line_kitei.TabStop = true;
            this.rbtn_line_kitei.Text = "既定のメッセージを通知する";
            this.rbtn_line_kitei.UseVisualStyleBackColor = true;
            this.rbtn_line_kitei.CheckedChanged += new System.EventHandler(this.rbtn_line_kitei_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rbtn_line_tsuuchi_all);
            this.groupBox7.Controls.Add(this.rbtn_line_tsuuchi_kokyaku);
            this.groupBox7.Location = new System.Drawing.Point(330, 173);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(170, 65);
            this.groupBox7.TabIndex = 33;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "着信の通知";
            // 
            // rbtn_line_tsuuchi_all
            // 
            this.rbtn_line_tsuuchi_all.AutoSize = true;
            this.rbtn_line_tsuuchi_all.Location = new System.Drawing.Point(17, 18);
            this.rbtn_line_tsuuchi_all.Name = "rbtn_line_tsuuchi_all";
            this.rbtn_line_tsuuchi_all.Size = new System.Drawing.Size(91, 16);
            this.rbtn_line_tsuuchi_all.TabIndex = 0;
            this.rbtn_line_tsuuchi_all.TabStop = true;
            this.rbtn_line_tsuuchi_all.Text = "すべて知らせる";
            this.rbtn_line_tsuuchi_all.UseVisualStyleBackColor = true;
            // 
            // rbtn_line_tsuuchi_kokyaku
            // 
            this.rbtn_line_tsuuchi_kokyaku.AutoSize = true;
            this.rbtn_line_tsuuchi_kokyaku.Location = new System.Drawing.Point(17, 40);
            this.rbtn_line_tsuuchi_kokyaku.Name = "rbtn_line_tsuuchi_kokyaku";
            this.rbtn_line_tsuuchi_kokyaku.Size = new System.Drawing.Size(143, 16);
            this.rbtn_line_tsuuchi_kokyaku.TabIndex = 1;
            this.rbtn_line_tsuuchi_kokyaku.TabStop = true;
            this.rbtn_line_tsuuchi_kokyaku.Text = "顧客登録済のみ知らせる";
            this.rbtn_line_tsuuchi_kokyaku.UseVisualStyleBackColor = true;
            // 
            // txt_line_title
            // 
            this.txt_line_title.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_line_title.Location = new System.Drawing.Point(95, 242);
            this.txt_line_title.MaxLength = 255;
            this.txt_line_title.Name = "txt_line_title";
            this.txt_line_title.Size = new System.Drawing.Size(222, 19);
            this.txt_line_title.TabIndex = 25;
            // 
            // lbl_line_title
            // 
            this.lbl_line_title.AutoSize = true;
            this.lbl_line_title.Location = new System.Drawing.Point(42, 222);
            this.lbl_line_title.Name = "lbl_line_title";
            this.lbl_line_title.Size = new System.Drawing.Size(76, 12);
            this.lbl_line_title.TabIndex = 23;
            this.lbl_line_title.Text = "タイトル（件名）";
            // 
            // chk_line_3
            // 
            this.chk_line_3.AutoSize = true;
            this.chk_line_3.Location = new System.Drawing.Point(19, 112);
            this.chk_line_3.Name = "chk_line_3";
            this.chk_line_3.Size = new System.Drawing.Size(161, 16);
            this.chk_line_3.TabIndex = 14;
            this.chk_line_3.Text = "通知先LINEアクセストークン3";
            this.chk_line_3.UseVisualStyleBackColor = true;
            // 
            // chk_line_2
            // 
            this.chk_line_2.AutoSize = true;
            this.chk_line_2.Location = new System.Drawing.Point(19, 66);
            this.chk_line_2.Name = "chk_line_2";
            this.chk_line_2.Size = new System.Drawing.Size(161, 16);
            this.chk_line_2.TabIndex = 7;
            this.chk_line_2.Text = "通知先LINEアクセストークン2";
            this.chk_line_2.UseVisualStyleBackColor = true;
            // 
            // chk_line_1
            // 
            this.chk_line_1.AutoSize = true;
            this.chk_line_1.Location = new System.Drawing.Point(19, 20);
            this.chk_line_1.Name = "chk_line_1";
            this.chk_line_1.Size = new System.Drawing.Size(161, 16);
            this.chk_line_1.TabIndex = 0;
            this.chk_line_1.Text = "通知先LINEアクセストークン1";
            this.chk_line_1.UseVisualStyleBackColor = true;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label94.Location = new System.Drawing.Point(17, 176);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(57, 12);
            this.label94.TabIndex = 21;
            this.label94.Text = "通知方法";
            // 
            // txt_line_access_token_3
            // 
            this.txt_line_access_token_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_line_access_token_3.Location = new System.Drawing.Point(56, 130);
            this.txt_line_access_token_3.MaxLength = 60;
            this.txt_line_access_token_3.Name = "txt_line_access_token_3";
            this.txt_line_access_token_3.Size = new System.Drawing.Size(344, 19);
            this.txt_line_access_token_3.TabIndex = 16;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(36, 112);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(0, 12);
            this.label96.TabIndex = 15;
            // 
            // txt_line_access_token_2
            // 
            this.txt_line_access_token_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_line_access_token_2.Location = new System.Drawing.Point(56, 84);
            this.txt_line_access_token_2.MaxLength = 60;
            this.txt_line_access_token_2.Name = "txt_line_access_token_2";
            this.txt_line_access_token_2.Size = new System.Drawing.Size(344, 19);
            this.txt_line_access_token_2.TabIndex = 9;
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(36, 68);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(0, 12);
            this.label98.TabIndex = 8;
            // 
            // txt_line_access_token_1
            // 
            this.txt_line_access_token_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_line_access_token_1.Location = new System.Drawing.Point(56, 38);
            this.txt_line_access_token_1.MaxLength = 60;
            this.txt_line_access_token_1.Name = "txt_line_access_token_1";
            this.txt_line_access_token_1.Size = new System.Drawing.Size(344, 19);
            this.txt_line_access_token_1.TabIndex = 2;
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(36, 22);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(0, 12);
            this.label100.TabIndex = 1;
            // 
            // pan_mainte
            // 
            this.pan_mainte.BackColor = System.Drawing.SystemColors.Window;
            this.pan_mainte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_mainte.Controls.Add(this.btn_tyakureki_convert);
            this.pan_mainte.Location = new System.Drawing.Point(217, 12);
            this.pan_mainte.Name = "pan_mainte";
            this.pan_mainte.Size = new System.Drawing.Size(521, 394);
            this.pan_mainte.TabIndex = 51;
            // 
            // btn_tyakureki_convert
            // 
            this.btn_tyakureki_convert.Location = new System.Drawing.Point(20, 20);
            this.btn_tyakureki_convert.Name = "btn_tyakureki_convert";
            this.btn_tyakureki_convert.Size = new System.Drawing.Size(356, 23);
            this.btn_tyakureki_convert.TabIndex = 0;
            this.btn_tyakureki_convert.Text = "旧着信履歴データ　⇒　新着信履歴データ　　　コンバート";
            this.btn_tyakureki_convert.UseVisualStyleBackColor = true;
            this.btn_tyakureki_convert.Click += new System.EventHandler(this.btn_tyakureki_convert_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // Settei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 461);
            this.Controls.Add(this.pan_mainte);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.lst_selector);
            this.Controls.Add(this.btn_input);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pan_browser);
            this.Controls.Add(this.pan_program);
            this.Controls.Add(this.pan_setsuzoku);
            this.Controls.Add(this.pan_tyakushin_tsuchi);
            this.Controls.Add(this.pan_mail_account);
            this.Controls.Add(this.pan_popup);
            this.Controls.Add(this.pan_tel_kensaku);
            this.Controls.Add(this.pan_line_fax_tsuuchi);
            this.Controls.Add(this.pan_mail_fax_tsuuchi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Settei";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひかりFAX電話CTIクライアント　設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settei_FormClosing);
            this.Load += new System.EventHandler(this.Settei_Load);
            this.Shown += new System.EventHandler(this.Settei_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pan_setsuzoku.ResumeLayout(false);
            this.pan_setsuzoku.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pan_tyakushin_tsuchi.ResumeLayout(false);
            this.pan_tyakushin_tsuchi.PerformLayout();
            this.pan_onsei.ResumeLayout(false);
            this.pan_onsei.PerformLayout();
            this.pan_oto.ResumeLayout(false);
            this.pan_oto.PerformLayout();
            this.pan_mail_account.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tab_mail_1.ResumeLayout(false);
            this.tab_mail_1.PerformLayout();
            this.tab_mail_2.ResumeLayout(false);
            this.tab_mail_2.PerformLayout();
            this.tab_mail_3.ResumeLayout(false);
            this.tab_mail_3.PerformLayout();
            this.pan_popup.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trb_toumeido)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grp_mini_color.ResumeLayout(false);
            this.grp_mini_color.PerformLayout();
            this.grp_disp_posi2.ResumeLayout(false);
            this.grp_disp_posi2.PerformLayout();
            this.grp_disp_posi1.ResumeLayout(false);
            this.grp_disp_posi1.PerformLayout();
            this.pan_tel_kensaku.ResumeLayout(false);
            this.pan_tel_kensaku.PerformLayout();
            this.pan_mail_fax_tsuuchi.ResumeLayout(false);
            this.pan_mail_fax_tsuuchi.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pan_program.ResumeLayout(false);
            this.pan_program.PerformLayout();
            this.pan_browser.ResumeLayout(false);
            this.pan_browser.PerformLayout();
            this.pan_line_fax_tsuuchi.ResumeLayout(false);
            this.pan_line_fax_tsuuchi.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.pan_mainte.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
