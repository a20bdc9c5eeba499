/*
 * Runs the call-arrival popup for an incoming caller ID, and stops its sound when another process
 * reports that the call has disconnected. PopMain_Load reads settings and customer data into the
 * form's controls through a fixed chain of bool-returning steps, and any false result ends the
 * chain. It then triggers the configured notifications: toast, speech or WAV loop, mail, LINE,
 * external program, browser or mini window. After that it loads pictures and history and may block
 * on a modal BlackForm. disp_toast_mess depends on tyakushin_nichiji and the customer fields that
 * PopMain_Load has already filled. WndProc shares the audio and sz fields so that a WM_COPYDATA
 * message beginning with "DISCONNECTED" can silence a loop or speech started during loading.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Data;
using System.Data.SqlServerCe;
using System.Net.Mail;
using System.Text;
using System.Data.Common;
using System.Speech;
using System.Speech.Synthesis;
using System.Web;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using MimeKit;
using MailKit.Net.Imap;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.ServiceModel.Security;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    /// <summary>
    /// 电话弹出 平台
    /// </summary>
    public partial class PopMain : Form
    {
        /// <summary>
        /// PopMain_Load replaces this with a new empty list on every load, after the three history
        /// queries succeed.
        /// </summary>
        ArrayList del_list = new ArrayList();
        /// <summary>
        /// Created and shown with this form as owner only when still null, so repeated loads reuse
        /// the same PopSocket.
        /// </summary>
        public PopSocket fps;
        public WCF_Connect fwcf;
        private string pKenmei;
        private string pHonbun;
        private string pSendMode;
        /// <summary>
        /// Title template for the toast balloon; disp_toast_mess substitutes {{...}} placeholders
        /// into it unless Toast_tuuchi is "1".
        /// </summary>
        private string tKenmei;
        /// <summary>
        /// Body template for the toast balloon, filled with the same placeholder set as tKenmei.
        /// </summary>
        private string tHonbun;
        /// <summary>
        /// Balloon display time in seconds; disp_toast_mess multiplies it by 1000 for
        /// ShowBalloonTip, so 5 gives 5000 ms.
        /// </summary>
        private int tByou;

        /// <summary>
        /// WinowsAPIの共有メモリ(WM_COPYDATA)で，別プロセスから受け取るデータ形式
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Not read by WndProc; only the byte count and data pointer are used.
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// Byte length of the block at lpData; the text is decoded only when this is greater
            /// than zero.
            /// </summary>
            public int cbData;
            /// <summary>
            /// メモリに書き込むデータ
            /// </summary>
            public IntPtr lpData;
        }

        /// <summary>
        /// 別プロセスからのメモリ書き込みを検出するためのID番号
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// 接受断线通知时停止声音
        /// </summary>
        /// <param name="m">参数</param>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();

                    // The sender's block is copied into managed memory immediately, because the
                    // pointer in LParam is valid only while this message is being handled.
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));

                    if (st.cbData > 0)
                    {
                        byte[] data = new byte[st.cbData];
                        Marshal.Copy(st.lpData, data, 0, st.cbData);
                        // Decoded as ASCII, so any non-ASCII bytes turn into '?'; a prefix check
                        // is enough because only the leading keyword matters.
                        string result = Encoding.ASCII.GetString(data);

                        if (result.StartsWith("DISCONNECTED"))
                        {
                            // Stops the background WAV loop that PopMain_Load starts when
                            // tyakushin_dousa is "2", and cancels any pending asynchronous speech
                            // queued on sz.
                            audio.Stop();
                            sz.SpeakAsyncCancelAll();
                        }
                    }
                    // A nonzero result tells the sending process that the WM_COPYDATA message was
                    // processed.
                    m.Result = (IntPtr)1;
                }
                // Every message, including WM_COPYDATA, still goes to the base handler, so normal
                // window behaviour is kept.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than rethrown, so a bad message cannot
                // escape from the window procedure.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public PopMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 全局变量宣言
        /// </summary>
        //接受ＤＢ更新通知计数用
        int t_count = 0;

        /// <summary>
        /// 弹出窗口消失时间 计数用
        /// </summary>
        int d_timer = 0;

        /// <summary>
        /// 产生声音用
        /// </summary>
        Microsoft.VisualBasic.Devices.Audio audio = new Microsoft.VisualBasic.Devices.Audio();

        /// <summary>
        /// 语音合成
        /// </summary>
        SpeechSynthesizer sz = new SpeechSynthesizer();

        /// <summary>
        /// 着信日期格式转换用
        /// </summary>
        string tyakushin_nichiji = "";

        /// <summary>
        /// 添付フォルダの文件（照片）路径
        /// </summary>
        string gazou_path_1 = "";

        string gazou_path_2 = "";

        string gazou_path_3 = "";

        /// <summary>
        /// 添付フォルダの文件（照片）路径
        /// DB更新时用
        /// </summary>
        string del_gazou_path_1 = "";

        string del_gazou_path_2 = "";

        string del_gazou_path_3 = "";

        /// <summary>
        /// 添付フォルダの文件（手书き照片）路径
        /// </summary>
        string tegaki_gazou_path_1 = "";

        string tegaki_gazou_path_2 = "";

        string tegaki_gazou_path_3 = "";

        /// <summary>
        /// 添付フォルダの文件（手书き照片）路径
        /// DB更新时用
        /// </summary>
        string del_tegaki_gazou_path_1 = "";

        string del_tegaki_gazou_path_2 = "";

        string del_tegaki_gazou_path_3 = "";

        /// <summary>
        /// 添付フォルダの文件（PDF）的路径
        /// </summary>
        string pdf_path_1 = "";

        string pdf_path_2 = "";

        string pdf_path_3 = "";

        /// <summary>
        /// 添付フォルダの文件（PDF）路径
        /// DB更新时用
        /// </summary>
        string del_pdf_path_1 = "";

        string del_pdf_path_2 = "";

        string del_pdf_path_3 = "";

        /// <summary>
        /// フォルダの文件（照片）路径
        /// 検索用
        /// </summary>
        string s_gazou_path_1 = "";

        string s_gazou_path_2 = "";

        string s_gazou_path_3 = "";

        /// <summary>
        /// フォルダの文件（照片）路径
        /// DB更新时用
        /// </summary>
        string s_del_gazou_path_1 = "";

        string s_del_gazou_path_2 = "";

        string s_del_gazou_path_3 = "";

        /// <summary>
        /// フォルダの文件（手书き照片）路径
        /// 検索用
        /// </summary>
        string s_tegaki_gazou_path_1 = "";

        string s_tegaki_gazou_path_2 = "";

        string s_tegaki_gazou_path_3 = "";

        /// <summary>
        /// フォルダの文件（手书き照片）路径
        /// DB更新时用
        /// </summary>
        string s_del_tegaki_gazou_path_1 = "";

        string s_del_tegaki_gazou_path_2 = "";

        string s_del_tegaki_gazou_path_3 = "";

        /// <summary>
        /// フォルダの文件（PDF）的路径
        /// 検索用
        /// </summary>
        string s_pdf_path_1 = "";

        string s_pdf_path_2 = "";

        string s_pdf_path_3 = "";

        /// <summary>
        /// フォルダの文件（PDF）路径
        /// DB更新时用
        /// </summary>
        string s_del_pdf_path_1 = "";

        string s_del_pdf_path_2 = "";

        string s_del_pdf_path_3 = "";

        /// <summary>
        /// 最后更新时间
        /// </summary>
        long old_rowver = -1;
        //フォーム閉じる用
        public BlackForm bform = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Closes only this popup form; any BlackForm or PopMini is handled separately.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Steps run in a fixed order because later steps read controls filled by earlier ones:
        /// settings, then screen init, then combo lists, then the customer record, then
        /// notifications, then pictures and history. Each step returns false to stop the rest of
        /// the load.
        /// </summary>
        private void PopMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset to default on most early returns and in the catch
                // block.
                Cursor.Current = Cursors.WaitCursor;

                //着信日時 形式変換
                if (!string.IsNullOrEmpty(Properties.Settings.Default.tyakushin_nichiji))
                {
                    tyakushin_nichiji = Properties.Settings.Default.tyakushin_nichiji;
                }
                else
                {
                    // Falls back to the current time in "yyyy/MM/dd HH:mm:ss" form, which
                    // DateTime.TryParse in disp_toast_mess can read back.
                    tyakushin_nichiji = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                }

                // Registered before any early return, so the session-ending handler is attached
                // even when reading settings fails.
                Microsoft.Win32.SystemEvents.SessionEnding
                    += new Microsoft.Win32.SessionEndingEventHandler(SystemEvents_SessionEnding);

                //DBから設定取得
                if (!read_setting_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (fps == null)
                {
                    fps = new PopSocket();
                    fps.Show(this);
                }

                //画面位置
                set_form_position(Properties.Settings.Default.disp_posi_normal);

                //弹出窗口消失时间
                d_timer = 0;
                // A missing or non-numeric disp_timer leaves d_timer at 0.
                int.TryParse(Properties.Settings.Default.disp_timer, out d_timer);

                //最前面に表示
                if (Properties.Settings.Default.top_most == "ON")
                {
                    // Only the exact text "ON" makes the form topmost; any other value, including
                    // "on", turns it off.
                    this.TopMost = true;
                }
                else
                {
                    this.TopMost = false;
                }

                //フォームイニット
                if (!Init_Gamen())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //最大ＩＤ取得
                if (!select_id_max_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //部署
                if (!set_cmb_busyo())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //役職
                if (!set_cmb_yakusyoku())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //連絡先
                if (!set_cmb_renrakusaki())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //連絡方法
                if (!set_cmb_renraku_houhou())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // An empty id means no customer matched the caller ID; the code at the end of the
                // load depends on that empty string.
                string id = get_id_from_tel_no(Properties.Settings.Default.Caller_ID);
                //最終更新時間更新
                old_rowver = get_rowver_for_koyaku_db(id);

                //同期ボタン
                if (!string.IsNullOrEmpty(id))
                {
                    // The sync check runs only for a known customer and only when the setting
                    // equals this exact text; otherwise button visibility stays as Init_Gamen left
                    // it.
                    if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        //同期チェック
                        if (latest_check_for_koyaku_db(id)
                            && latest_check_for_koyaku_local_db(id))
                        {
                            lbl_message.Visible = false;
                            btn_douki.Visible = false;
                            btn_input.Visible = true;
                            btn_tegaki_insert_1.Visible = true;
                            btn_tegaki_insert_2.Visible = true;
                            btn_tegaki_insert_3.Visible = true;
                            btn_tegaki_delete_1.Visible = true;
                            btn_tegaki_delete_2.Visible = true;
                            btn_tegaki_delete_3.Visible = true;
                            btn_temp_insert_1.Visible = true;
                            btn_temp_insert_2.Visible = true;
                            btn_temp_insert_3.Visible = true;
                            btn_temp_delete_1.Visible = true;
                            btn_temp_delete_2.Visible = true;
                            btn_temp_delete_3.Visible = true;
                            btn_pdf_insert_1.Visible = true;
                            btn_pdf_insert_2.Visible = true;
                            btn_pdf_insert_3.Visible = true;
                            btn_pdf_delete_1.Visible = true;
                            btn_pdf_delete_2.Visible = true;
                            btn_pdf_delete_3.Visible = true;
                        }
                        else
                        {
                            lbl_message.Visible = true;
                            btn_douki.Visible = true;
                            btn_input.Visible = false;
                            btn_tegaki_insert_1.Visible = false;
                            btn_tegaki_insert_2.Visible = false;
                            btn_tegaki_insert_3.Visible = false;
                            btn_tegaki_delete_1.Visible = false;
                            btn_tegaki_delete_2.Visible = false;
                            btn_tegaki_delete_3.Visible = false;
                            btn_temp_insert_1.Visible = false;
                            btn_temp_insert_2.Visible = false;
                            btn_temp_insert_3.Visible = false;
                            btn_temp_delete_1.Visible = false;
                            btn_temp_delete_2.Visible = false;
                            btn_temp_delete_3.Visible = false;
                            btn_pdf_insert_1.Visible = false;
                            btn_pdf_insert_2.Visible = false;
                            btn_pdf_insert_3.Visible = false;
                            btn_pdf_delete_1.Visible = false;
                            btn_pdf_delete_2.Visible = false;
                            btn_pdf_delete_3.Visible = false;
                        }
                    }
                }

                // お客様DBから内容を設定する
                if (!select_kokyaku_from_DB(id))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                //タイマー スタート
                timer1.Interval = 1000;
                // Ticks once every 1000 ms from this point on.
                timer1.Start();

                // Notifications are skipped when chk_no_disp_on_fax is "1" and the caller ID
                // equals the customer's fax number with hyphens and spaces removed. For example,
                // txt_fax "01-2345 6789" becomes "0123456789" and is compared with Caller_ID.
                if (!((Properties.Settings.Default.chk_no_disp_on_fax == "1")
                    && (Properties.Settings.Default.Caller_ID == txt_fax.Text.Replace("-", "").Replace(" ", "").Trim())))
                {
                    //代替動作の実行！
                    //トーストメッセージ
                    if (Properties.Settings.Default.popup_disp == "4")
                    {
                        // A false result ends the load here, so the sound, mail, pictures and
                        // history steps are skipped.
                        if (!disp_toast_mess())
                        {
                            return;
                        }
                    }

                    if (Properties.Settings.Default.tyakushin_dousa == "1")
                    {
                        // ss collects the spoken text repeated a set number of times, and sss
                        // holds one copy of it.
                        string ss = "";
                        string sss = "";

                        // A caller counts as known only when both the customer ID and the company
                        // kana are present; the contact kana is optional.
                        if (!string.IsNullOrEmpty(txt_id.Text) && !string.IsNullOrEmpty(txt_corp_kana.Text))
                        {
                            if (!string.IsNullOrEmpty(txt_name_kana.Text))
                            {
                                sss = txt_corp_kana.Text + "の、" + txt_name_kana.Text + Properties.Settings.Default.tou_mess;
                            }
                            else
                            {
                                sss = txt_corp_kana.Text + Properties.Settings.Default.tou_mess;
                            }

                            int tou_saisei_kaisu = 0;
                            // The repeat count comes from settings, and non-numeric text gives 0.
                            // For example, a count of "2" with sss "AB" gives ss "ABAB", while 0
                            // leaves ss empty.
                            int.TryParse(Properties.Settings.Default.tou_saisei_kaisu, out tou_saisei_kaisu);

                            for (int i = 0; i < tou_saisei_kaisu; i++)
                            {
                                ss = ss + sss;
                            }

                        }
                        else
                        {
                            // For an unknown caller, the raw caller ID is placed between the two
                            // configured message parts.
                            sss = Properties.Settings.Default.mitou_mess1
                            + Properties.Settings.Default.Caller_ID
                            + Properties.Settings.Default.mitou_mess2;

                            int mitou_saisei_kaisu = 0;
                            int.TryParse(Properties.Settings.Default.mitou_saisei_kaisu, out mitou_saisei_kaisu);

                            for (int i = 0; i < mitou_saisei_kaisu; i++)
                            {
                                ss = ss + sss;
                            }
                        }

                        //效果音
                        if (!speech_voice(ss))
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    else if (Properties.Settings.Default.tyakushin_dousa == "2")
                    {
                        // BackgroundLoop repeats until audio.Stop is called, which WndProc does
                        // when a DISCONNECTED message arrives.
                        audio.Play(Properties.Settings.Default.wav_file, Microsoft.VisualBasic.AudioPlayMode.BackgroundLoop);
                    }
                    else
                    {
                    }

                    //件名本文編集
                    //メール送信処理
                    if (!send_tyakushin_mail())
                    {
                        return;
                    }

                    //LINE送信処理
                    if (!send_tyakushin_line())
                    {
                        return;
                    }

                    //外部プログラム起動！
                    if (!open_program())
                    {
                    }

                    //ブラウザ起動!
                    if (!open_browser())
                    {
                    }

                    //ミニ画面表示!
                    if (Properties.Settings.Default.popup_disp == "2")
                    {
                        // ShowDialog blocks PopMain_Load until the mini window closes, so pictures
                        // and history load only after that.
                        PopMini f4 = new PopMini();
                        //透明度指定
                        f4.Opacity = (Properties.Settings.Default.trb_toumeido / 100.0);
                        // Opacity is the slider value divided by 100.0, so 80 gives 0.8; the
                        // floating-point divisor keeps integer division from reducing the value to
                        // 0.
                        f4.ShowDialog(this);
                    }
                }

                //画像ロード
                if (!load_picture())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //対応履歴取得
                if (!select_taiou_rireki_from_DB(id, true))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //対応履歴（メール）
                if (!select_taiou_rireki_mail_from_DB(id))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //対応履歴（ＦＡＸ）
                if (!select_taiou_rireki_fax_from_DB(id))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //削除用ファイルリスト作成
                del_list = new System.Collections.ArrayList();

                // For an unknown caller, the number is prefilled into one phone box chosen by
                // prefix. 010 through 090 except 050 go to txt_mobile, 050 goes to txt_ip_tel, and
                // everything else goes to txt_tel1. For example, "0501234567" goes to the IP phone
                // box.
                if (id == "")
                {
                    string inforom_str1 = Properties.Settings.Default.Caller_ID;
                    if (inforom_str1.StartsWith("090")
                        || inforom_str1.StartsWith("080")
                        || inforom_str1.StartsWith("070")
                        || inforom_str1.StartsWith("060")
                        || inforom_str1.StartsWith("040")
                        || inforom_str1.StartsWith("030")
                        || inforom_str1.StartsWith("020")
                        || inforom_str1.StartsWith("010"))
                    {
                        txt_mobile.Text = Properties.Settings.Default.Caller_ID;
                    }
                    else if (inforom_str1.StartsWith("050"))
                    {
                        txt_ip_tel.Text = Properties.Settings.Default.Caller_ID;
                    }
                    else
                    {
                        txt_tel1.Text = Properties.Settings.Default.Caller_ID;
                    }
                }

                //着信発着信情報
                tssl_tyakushin.Text = "着信: \"" + Properties.Settings.Default.Caller_ID + "\" " + Properties.Settings.Default.Caller_Url
                + "     自局: \"" + Properties.Settings.Default.Receiver_ID + "\" " + Properties.Settings.Default.Receiver_Url;

                //対応一覧
                if (!update_taiou_ichiran())
                {
                    return;
                }
                
                //着信中案内
                if (!update_tyakushin_ichiran())
                {
                    return;
                }

                // The cursor is reset before the modal BlackForm opens, so the wait cursor is not
                // left showing while that dialog is open.
                Cursor.Current = Cursors.Default;

                //黒フォームをShowDialogで表示する
                if (
                    ((Properties.Settings.Default.chk_no_disp_on_fax=="1")
                    &&(Properties.Settings.Default.Caller_ID==txt_fax.Text.Replace("-","").Replace(" ","").Trim()))
                    ||

                    (Properties.Settings.Default.popup_disp == "3")
                    ||
                    (Properties.Settings.Default.popup_disp == "4")
                    )
                {
                    // Shown modally when the fax suppression rule matches or popup_disp is "3" or
                    // "4", so PopMain_Load does not return until BlackForm closes.
                    bform = new BlackForm();
                    bform.ShowDialog(this);
                }

            }
            catch (Exception ex)
            {
                // Any unexpected exception ends the load with a message box, leaving the controls
                // filled only up to the failing step.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// トーストメッセージ表示
        /// </summary>
        /// <returns></returns>
        private bool disp_toast_mess()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //件名本文編集
                DateTime dt;

                // Parsing uses the current culture, so the stored arrival text must be in a form
                // that culture accepts.
                if (DateTime.TryParse(tyakushin_nichiji
                    , out dt))
                {

                    string tID = txt_id.Text;
                    string tName = txt_corp_name.Text;
                    string tTanto = txt_name.Text;

                    string tLine_receiverTel = "";
                    string tLine_toHyouki = "";

                    //SQLocalDBを開く
                    SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
                    cn.Open();

                    try
                    {
                        //着信 電話番号 変換
                        string getHyoukiSQL = "SELECT" + "\r\n"
                            + "daihyou_tel as 表示電話番号," + "\r\n"
                            + "youto as 種別" + "\r\n"
                            + "FROM m_gaisen" + "\r\n"
                            + "WHERE gaisen_tel = "
                            + sql_atai(Properties.Settings.Default.Receiver_ID.Trim(), 1) + "\r\n";
                        DataSet GHds = new DataSet();

                        using (SqlCeDataAdapter GHda = new SqlCeDataAdapter(getHyoukiSQL, cn))
                        {
                            GHda.Fill(GHds);
                            GHda.Dispose(); //リソースを解放する
                        }

                        // Only the first matching row is used. With no match, the raw Receiver_ID
                        // is shown and the type becomes 未登録.
                        if (GHds.Tables[0].Rows.Count > 0)
                        {
                            tLine_receiverTel = GHds.Tables[0].Rows[0]["表示電話番号"].ToString();
                            tLine_toHyouki = GHds.Tables[0].Rows[0]["種別"].ToString();
                        }
                        else
                        {
                            tLine_receiverTel = Properties.Settings.Default.Receiver_ID.Trim();
                            tLine_toHyouki = "未登録";
                        }

                    }
                    catch (Exception ex)
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cn.Close();
                        Cursor.Current = Cursors.Default;
                        // The finally block still runs before this false result reaches the
                        // caller.
                        return false;
                    }
                    finally
                    {
                        cn.Close();
                        Cursor.Current = Cursors.Default;
                    }

                    // If either the ID or the company name is empty, all three values, including
                    // the contact name, are replaced with 未登録.
                    if (string.IsNullOrEmpty(txt_id.Text) || string.IsNullOrEmpty(txt_corp_name.Text))
                    {
                        tID = "未登録";
                        tName = "未登録";
                        tTanto = "未登録";
                    }

                    //URLリンク作成
                    string url_str_6 = "";

                    // Each enabled site out of five adds two lines: "▽" plus the site name, then
                    // its URL with %caller_id% replaced by the caller ID. With none enabled, the
                    // text stays empty.
                    if (Properties.Settings.Default.chk_web_1 == "1")
                    {
                        url_str_6 += "▽" + Properties.Settings.Default.site_1 + "\r\n";
                        url_str_6 += Properties.Settings.Default.url_str_1.Replace("%caller_id%", Properties.Settings.Default.Caller_ID) + "\r\n";
                    }
                    if (Properties.Settings.Default.chk_web_2 == "1")
                    {
                        url_str_6 += "▽" + Properties.Settings.Default.site_2 + "\r\n";
                        url_str_6 += Properties.Settings.Default.url_str_2.Replace("%caller_id%", Properties.Settings.Default.Caller_ID) + "\r\n";
                    }
                    if (Properties.Settings.Default.chk_web_3 == "1")
                    {
                        url_str_6 += "▽" + Properties.Settings.Default.site_3 + "\r\n";
                        url_str_6 += Properties.Settings.Default.url_str_3.Replace("%caller_id%", Properties.Settings.Default.Caller_ID) + "\r\n";
                    }
                    if (Properties.Settings.Default.chk_web_4 == "1")
                    {
                        url_str_6 += "▽" + Properties.Settings.Default.site_4 + "\r\n";
                        url_str_6 += Properties.Settings.Default.url_str_4.Replace("%caller_id%", Properties.Settings.Default.Caller_ID) + "\r\n";
                    }
                    if (Properties.Settings.Default.chk_web_5 == "1")
                    {
                        url_str_6 += "▽" + Properties.Settings.Default.site_5 + "\r\n";
                        url_str_6 += Properties.Settings.Default.url_str_5.Replace("%caller_id%", Properties.Settings.Default.Caller_ID) + "\r\n";
                    }

                    string kenmei = "";
                    string honbun = "";

                    // With Toast_tuuchi set to "1", a fixed four-line body is used and the
                    // templates are ignored; otherwise tKenmei and tHonbun are filled from the
                    // form's fields.
                    if (Properties.Settings.Default.Toast_tuuchi == "1")
                    {
                        kenmei = Properties.Settings.Default.Toast_Title;
                        honbun = dt.ToString("yyyy年MM月dd日 HH時mm分ss秒")
                        + "\r\n 電話番号：" + Properties.Settings.Default.Caller_ID
                        + "\r\n 会社名  ：" + tName
                        + "\r\n 担当者名：" + tTanto;
                    }
                    else
                    {
                        // Each placeholder is replaced everywhere it occurs, and placeholders not
                        // in this list stay as literal text. A null template throws here, which
                        // the outer catch turns into a false result.
                        kenmei = tKenmei;
                        kenmei = kenmei.Replace("{{着信日時}}", dt.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        kenmei = kenmei.Replace("{{電話番号}}", Properties.Settings.Default.Caller_ID);
                        kenmei = kenmei.Replace("{{顧客ID}}", tID);
                        kenmei = kenmei.Replace("{{会社名}}", tName);
                        kenmei = kenmei.Replace("{{担当者名}}", tTanto);
                        kenmei = kenmei.Replace("{{自局番号}}", tLine_receiverTel);
                        kenmei = kenmei.Replace("{{種別}}", tLine_toHyouki);
                        // In the title only hyphens are removed from the mobile number, while the
                        // body also removes spaces.
                        kenmei = kenmei.Replace("{{携帯電話}}", txt_mobile.Text.Replace("-", "").Trim());
                        kenmei = kenmei.Replace("{{電子メール1}}", txt_email_1.Text);
                        kenmei = kenmei.Replace("{{電子メール2}}", txt_email_2.Text);
                        kenmei = kenmei.Replace("{{ＵＲＬ}}", txt_url.Text);
                        kenmei = kenmei.Replace("{{部署}}", cmb_busyo.Text);
                        kenmei = kenmei.Replace("{{役職}}", cmb_yakusyoku.Text);
                        kenmei = kenmei.Replace("{{電話番号検索サイトのリンク}}", url_str_6);
                        kenmei = kenmei.Replace("{{会社名ふりがな}}", txt_corp_kana.Text);
                        kenmei = kenmei.Replace("{{電話1}}", txt_tel1.Text.Replace("-", "").Replace(" ", "").Trim());
                        kenmei = kenmei.Replace("{{電話2}}", txt_tel2.Text.Replace("-", "").Replace(" ", "").Trim());
                        kenmei = kenmei.Replace("{{電話3}}", txt_tel3.Text.Replace("-", "").Replace(" ", "").Trim());
                        kenmei = kenmei.Replace("{{FAX}}", txt_fax.Text.Replace("-", "").Replace(" ", "").Trim());
                        kenmei = kenmei.Replace("{{IP電話}}", txt_ip_tel.Text.Replace("-", "").Replace(" ", "").Trim());
                        kenmei = kenmei.Replace("{{担当者ふりがな}}", txt_name_kana.Text);
                        kenmei = kenmei.Replace("{{生年月日}}", txt_s_date.Text);
                        kenmei = kenmei.Replace("{{性別}}", cmb_sex.Text);
                        // Underscores are removed from the postal code text before it is inserted.
                        kenmei = kenmei.Replace("{{郵便番号}}", txt_yubin.Text.Replace("_", "").Trim());
                        kenmei = kenmei.Replace("{{住所１}}", txt_jyusho1.Text);
                        kenmei = kenmei.Replace("{{住所２}}", txt_jyusho2.Text);
                        kenmei = kenmei.Replace("{{連絡先}}", cmb_renrakusaki.Text);
                        kenmei = kenmei.Replace("{{連絡方法}}", cmb_renraku_houhou.Text);
                        kenmei = kenmei.Replace("{{メモ}}", txt_biko.Text);

                        //本文
                        honbun = tHonbun;
                        honbun = honbun.Replace("{{着信日時}}", dt.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        honbun = honbun.Replace("{{電話番号}}", Properties.Settings.Default.Caller_ID);
                        honbun = honbun.Replace("{{顧客ID}}", tID);
                        honbun = honbun.Replace("{{会社名}}", tName);
                        honbun = honbun.Replace("{{担当者名}}", tTanto);
                        honbun = honbun.Replace("{{自局番号}}", tLine_receiverTel);
                        honbun = honbun.Replace("{{種別}}", tLine_toHyouki);
                        honbun = honbun.Replace("{{携帯電話}}", txt_mobile.Text.Replace("-", "").Replace(" ", "").Trim());
                        honbun = honbun.Replace("{{電子メール1}}", txt_email_1.Text);
                        honbun = honbun.Replace("{{電子メール2}}", txt_email_2.Text);
                        honbun = honbun.Replace("{{ＵＲＬ}}", txt_url.Text);
                        honbun = honbun.Replace("{{部署}}", cmb_busyo.Text);
                        honbun = honbun.Replace("{{役職}}", cmb_yakusyoku.Text);
                        honbun = honbun.Replace("{{電話番号検索サイトのリンク}}", url_str_6);
                        honbun = honbun.Replace("{{会社名ふりがな}}", txt_corp_kana.Text);
                        honbun = honbun.Replace("{{電話1}}", txt_tel1.Text.Replace("-", "").Replace(" ", "").Trim());
                        honbun = honbun.Replace("{{電話2}}", txt_tel2.Text.Replace("-", "").Replace(" ", "").Trim());
                        honbun = honbun.Replace("{{電話3}}", txt_tel3.Text.Replace("-", "").Replace(" ", "").Trim());
                        honbun = honbun.Replace("{{FAX}}", txt_fax.Text.Replace("-", "").Replace(" ", "").Trim());
                        honbun = honbun.Replace("{{IP電話}}", txt_ip_tel.Text.Replace("-", "").Replace(" ", "").Trim());
                        honbun = honbun.Replace("{{担当者ふりがな}}", txt_name_kana.Text);
                        honbun = honbun.Replace("{{生年月日}}", txt_s_date.Text);
                        honbun = honbun.Replace("{{性別}}", cmb_sex.Text);
                        honbun = honbun.Replace("{{郵便番号}}", txt_yubin.Text.Replace("_", "").Trim());
                        honbun = honbun.Replace("{{住所１}}", txt_jyusho1.Text);
                        honbun = honbun.Replace("{{住所２}}", txt_jyusho2.Text);
                        honbun = honbun.Replace("{{連絡先}}", cmb_renrakusaki.Text);
                        honbun = honbun.Replace("{{連絡方法}}", cmb_renraku_houhou.Text);
                        honbun = honbun.Replace("{{メモ}}", txt_biko.Text);
                    }

                    //通知
                    notifyIcon1.BalloonTipTitle = kenmei;
                    notifyIcon1.BalloonTipText = honbun;
                    notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                    notifyIcon1.Visible = true;
                    // tByou seconds are converted to milliseconds, so 0 passes a timeout of 0.
                    notifyIcon1.ShowBalloonTip(tByou * 1000);
                }

                Cursor.Current = Cursors.Default;
                // true is returned on both paths, whether the balloon was shown or the date could
                // not be parsed.
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
                return false;
            }
        }
    }
}
