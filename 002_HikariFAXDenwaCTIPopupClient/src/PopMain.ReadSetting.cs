/*
 * Loads the application's configuration from a local SQL Server Compact database into the user
 * settings store and into fields used elsewhere in PopMain. read_setting_from_DB opens one
 * connection and reads the setting row whose id is '01'. It copies each column into
 * Properties.Settings.Default, mostly as raw strings, with a few values turned into "ON"/"OFF" or
 * parsed as an int, and then saves. It then reads the first row of two template tables,
 * M_SOUSHIN_BUNSHO and M_SOUSHIN_BUNSHO_TOAST, into pKenmei/pHonbun/pSendMode and
 * tKenmei/tHonbun/tByou, and uses defaults when a table is empty. Errors after the connection
 * opens are shown in a message box and reported as false, and the connection is closed on both
 * paths.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Speech.Synthesis;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {
        /// <summary>
        /// アプリ管理データベース　設定情報読込
        /// </summary>
        private bool read_setting_from_DB()
        {
            // Stays false unless every step in the try block completes. Those steps are copying
            // the setting row, saving it and reading both template tables. A true return therefore
            // means the settings and all six template fields have been refreshed.
            bool result = false;

            // The connection string is itself a setting (App_Data), so that one value must already
            // be valid before this method can refresh any other setting. This single connection is
            // shared by all three queries below.
            SqlCeConnection conn_sqlCE = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            // Open sits outside the try block. If the open fails, for example because of a bad
            // connection string or an unreachable data file, no message box is shown and the
            // finally block is not entered. The exception then reaches the caller instead of
            // producing a false return.
            conn_sqlCE.Open();
            // From here on, any failure is caught below, reported, and the connection is closed in
            // finally.
            try
            {
                //SQL変数の宣言
                string mySQL;

                //パソコン情報取得
                mySQL = "SELECT * FROM setting WHERE id = '01'";

                // The setting query's result lands in Tables[0] of this DataSet. Only Rows[0] is
                // read below, so any further rows matching id '01' are ignored.
                DataSet myds = new DataSet();

                // The connection is already open, so Fill runs on it and leaves it open
                // afterwards. This lets the two template queries later in the method reuse the
                // same connection without reopening it.
                using (SqlCeDataAdapter da_sqlCE = new SqlCeDataAdapter(mySQL, conn_sqlCE))
                {
                    //SQLを実行し、dsに検索結果を取得
                    da_sqlCE.Fill(myds);
                    da_sqlCE.Dispose();
                }

                //C#変数へセット
                //パソコン情報
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.pc_name = myds.Tables[0].Rows[0]["pc_name"].ToString();
                // Each column is copied with ToString(). A NULL column (DBNull) therefore becomes
                // an empty string rather than null, and numeric-looking columns such as
                // listen_port stay as text for whatever reads them to parse. If the setting row
                // does not exist, Rows[0] throws before any setting is changed and control jumps
                // to the catch block.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.ip_addr = myds.Tables[0].Rows[0]["ip_addr"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.gw_addr = myds.Tables[0].Rows[0]["gw_addr"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.mac_addr = myds.Tables[0].Rows[0]["mac_addr"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.listen_port = myds.Tables[0].Rows[0]["listen_port"].ToString();
                // top_most is read into a local so it can be normalised to exactly two values.
                // Only the exact, case-sensitive text "ON" keeps it on. "on", " ON", an empty
                // string from NULL or any other text is stored as "OFF".
                string tpmost = myds.Tables[0].Rows[0]["top_most"].ToString();
                if (tpmost == "ON")
                {
                    // Written as the literal "ON", so later reads of the setting see only "ON" or
                    // "OFF", whatever spelling the database held.
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.top_most = "ON";
                }
                else
                {
                    // Every value other than the exact "ON" lands here, including an empty column.
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.top_most = "OFF";
                }
                // If any column named in this block is missing from the table, that assignment
                // throws. Settings assigned before it keep their new values in memory only,
                // because Save is never reached, and the method returns false.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.disp_timer = myds.Tables[0].Rows[0]["disp_timer"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.tou_mess = myds.Tables[0].Rows[0]["tou_mess"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.mitou_mess1 = myds.Tables[0].Rows[0]["mitou_mess1"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.mitou_mess2 = myds.Tables[0].Rows[0]["mitou_mess2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.wav_file = myds.Tables[0].Rows[0]["wav_file"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.tou_saisei_kaisu = myds.Tables[0].Rows[0]["tou_saisei_kaisu"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.mitou_saisei_kaisu = myds.Tables[0].Rows[0]["mitou_saisei_kaisu"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.tyakushin_dousa = myds.Tables[0].Rows[0]["tyakushin_dousa"].ToString();
                //メールアカウント－1
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.USER_NM = myds.Tables[0].Rows[0]["USER_NM"].ToString();
                // Account 1 values are copied verbatim. Ports, SSL choices and authentication
                // options remain strings, so nothing is validated at load time; a malformed value
                // only shows up in the code that later parses or uses it.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Mail = myds.Tables[0].Rows[0]["Mail"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.AccountKbn = myds.Tables[0].Rows[0]["AccountKbn"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_Addr = myds.Tables[0].Rows[0]["RecvSvr_Addr"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_Port = myds.Tables[0].Rows[0]["RecvSvr_Port"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_Addr = myds.Tables[0].Rows[0]["SendSvr_Addr"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_Port = myds.Tables[0].Rows[0]["SendSvr_Port"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_SSL = myds.Tables[0].Rows[0]["RecvSvr_SSL"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_SSL = myds.Tables[0].Rows[0]["SendSvr_SSL"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SMTP_Auth_Houshiki = myds.Tables[0].Rows[0]["SMTP_Auth_Houshiki"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.AccountNM = myds.Tables[0].Rows[0]["AccountNM"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.MPasswd = myds.Tables[0].Rows[0]["MPasswd"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SMTP_Auth = myds.Tables[0].Rows[0]["SMTP_Auth"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.IMAP4_AccountNM = myds.Tables[0].Rows[0]["IMAP4_AccountNM"].ToString();
                // The column is named RecvPoring while the setting is Recv_Poring, so the two
                // names differ. Renaming either side breaks this mapping, and the same naming
                // split repeats for accounts 2 and 3.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring = myds.Tables[0].Rows[0]["RecvPoring"].ToString();
                // The database marks the polling flag with "1", while the setting uses "ON"/"OFF".
                // For example, "1" gives "ON", and "0", "true" or an empty value from NULL all
                // give "OFF".
                if (myds.Tables[0].Rows[0]["RecvPoringFlag"].ToString() == "1")
                {
                    // Only the exact string "1" reaches this branch.
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring_Flag = "ON";
                }
                else
                {
                    // Any value other than "1", including an empty column, turns polling off for
                    // account 1.
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring_Flag = "OFF";
                }

                //メールアカウント－2
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.USER_NM2 = myds.Tables[0].Rows[0]["USER_NM2"].ToString();
                // Account 2 mirrors account 1 column for column with a 2 suffix. A new per-account
                // field needs a matching line in each of the three account blocks.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Mail2 = myds.Tables[0].Rows[0]["Mail2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.AccountKbn2 = myds.Tables[0].Rows[0]["AccountKbn2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_Addr2 = myds.Tables[0].Rows[0]["RecvSvr_Addr2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_Port2 = myds.Tables[0].Rows[0]["RecvSvr_Port2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_Addr2 = myds.Tables[0].Rows[0]["SendSvr_Addr2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_Port2 = myds.Tables[0].Rows[0]["SendSvr_Port2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_SSL2 = myds.Tables[0].Rows[0]["RecvSvr_SSL2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_SSL2 = myds.Tables[0].Rows[0]["SendSvr_SSL2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SMTP_Auth_Houshiki2 = myds.Tables[0].Rows[0]["SMTP_Auth_Houshiki2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.AccountNM2 = myds.Tables[0].Rows[0]["AccountNM2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.MPasswd2 = myds.Tables[0].Rows[0]["MPasswd2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SMTP_Auth2 = myds.Tables[0].Rows[0]["SMTP_Auth2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.IMAP4_AccountNM2 = myds.Tables[0].Rows[0]["IMAP4_AccountNM2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring2 = myds.Tables[0].Rows[0]["RecvPoring2"].ToString();
                // Same conversion as account 1: only "1" in RecvPoringFlag2 turns
                // Recv_Poring_Flag2 "ON", and anything else stores "OFF".
                if (myds.Tables[0].Rows[0]["RecvPoringFlag2"].ToString() == "1")
                {
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring_Flag2 = "ON";
                }
                else
                {
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring_Flag2 = "OFF";
                }

                //メールアカウント－3
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.USER_NM3 = myds.Tables[0].Rows[0]["USER_NM3"].ToString();
                // Account 3 follows the same pattern with a 3 suffix.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Mail3 = myds.Tables[0].Rows[0]["Mail3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.AccountKbn3 = myds.Tables[0].Rows[0]["AccountKbn3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_Addr3 = myds.Tables[0].Rows[0]["RecvSvr_Addr3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_Port3 = myds.Tables[0].Rows[0]["RecvSvr_Port3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_Addr3 = myds.Tables[0].Rows[0]["SendSvr_Addr3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_Port3 = myds.Tables[0].Rows[0]["SendSvr_Port3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.RecvSvr_SSL3 = myds.Tables[0].Rows[0]["RecvSvr_SSL3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SendSvr_SSL3 = myds.Tables[0].Rows[0]["SendSvr_SSL3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SMTP_Auth_Houshiki3 = myds.Tables[0].Rows[0]["SMTP_Auth_Houshiki3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.AccountNM3 = myds.Tables[0].Rows[0]["AccountNM3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.MPasswd3 = myds.Tables[0].Rows[0]["MPasswd3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.SMTP_Auth3 = myds.Tables[0].Rows[0]["SMTP_Auth3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.IMAP4_AccountNM3 = myds.Tables[0].Rows[0]["IMAP4_AccountNM3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring3 = myds.Tables[0].Rows[0]["RecvPoring3"].ToString();
                // Same "1" to "ON" rule for the third account's polling flag.
                if (myds.Tables[0].Rows[0]["RecvPoringFlag3"].ToString() == "1")
                {
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring_Flag3 = "ON";
                }
                else
                {
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Recv_Poring_Flag3 = "OFF";
                }

                //メール通知－通知１
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Tsuuchi1 = myds.Tables[0].Rows[0]["Tsuuchi1"].ToString();
                //メール通知－通知２
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Tsuuchi2 = myds.Tables[0].Rows[0]["Tsuuchi2"].ToString();
                //メール通知－通知３
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Tsuuchi3 = myds.Tables[0].Rows[0]["Tsuuchi3"].ToString();

                //通知メールアドレス－1
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Tsuuchi_Maddr_1 = myds.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString();
                //通知メールアドレス－2
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Tsuuchi_Maddr_2 = myds.Tables[0].Rows[0]["Tsuuchi_Maddr_2"].ToString();
                //通知メールアドレス－3
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Tsuuchi_Maddr_3 = myds.Tables[0].Rows[0]["Tsuuchi_Maddr_3"].ToString();

                //文字コード－1
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.MojiCode1 = myds.Tables[0].Rows[0]["MojiCode1"].ToString();
                //文字コード－2
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.MojiCode2 = myds.Tables[0].Rows[0]["MojiCode2"].ToString();
                //文字コード－3
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.MojiCode3 = myds.Tables[0].Rows[0]["MojiCode3"].ToString();

                //種類－1
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Syurui1 = myds.Tables[0].Rows[0]["Syurui1"].ToString();
                //種類－2
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Syurui2 = myds.Tables[0].Rows[0]["Syurui2"].ToString();
                //種類－3
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Syurui3 = myds.Tables[0].Rows[0]["Syurui3"].ToString();

                //メール送信－件名TEL
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Mail_Title = myds.Tables[0].Rows[0]["Mail_Title"].ToString();
                //メール送信－件名FAX
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Mail_Title_FAX = myds.Tables[0].Rows[0]["Mail_Title_FAX"].ToString();
                //メール送信－本文TEL
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Oshirase = myds.Tables[0].Rows[0]["Oshirase"].ToString();
                //メール送信－本文FAX
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Oshirase_FAX = myds.Tables[0].Rows[0]["Oshirase_FAX"].ToString();

                //メール通知方法（TELのみ、FAXのみ）
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_mail_tsuuchi_houhou = myds.Tables[0].Rows[0]["chk_mail_tsuuchi_houhou"].ToString();

                //fax着信時に送信ファイルを印刷する
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_fax_tenpu = myds.Tables[0].Rows[0]["chk_fax_tenpu"].ToString();

                //Web連携の登録１
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_web_1 = myds.Tables[0].Rows[0]["chk_web_1"].ToString();
                // The web-link checkboxes, site names and URLs are read as three parallel groups
                // numbered 1 to 5. Each number is copied separately, so adding a sixth entry means
                // a new column and a new line in every group.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_web_2 = myds.Tables[0].Rows[0]["chk_web_2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_web_3 = myds.Tables[0].Rows[0]["chk_web_3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_web_4 = myds.Tables[0].Rows[0]["chk_web_4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_web_5 = myds.Tables[0].Rows[0]["chk_web_5"].ToString();

                //連携するサイト名
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.site_1 = myds.Tables[0].Rows[0]["site_1"].ToString();
                // Site names 2 to 5, copied as plain text in the same numbering as chk_web_n.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.site_2 = myds.Tables[0].Rows[0]["site_2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.site_3 = myds.Tables[0].Rows[0]["site_3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.site_4 = myds.Tables[0].Rows[0]["site_4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.site_5 = myds.Tables[0].Rows[0]["site_5"].ToString();

                //連携するサイトURL
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.url_str_1 = myds.Tables[0].Rows[0]["url_str_1"].ToString();
                // URLs 2 to 5 are stored exactly as typed; no URL format is checked here.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.url_str_2 = myds.Tables[0].Rows[0]["url_str_2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.url_str_3 = myds.Tables[0].Rows[0]["url_str_3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.url_str_4 = myds.Tables[0].Rows[0]["url_str_4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.url_str_5 = myds.Tables[0].Rows[0]["url_str_5"].ToString();

                //着信時のポップアップ動作、ポップアップを通常表示しない
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.popup_disp = myds.Tables[0].Rows[0]["popup_disp"].ToString();

                //ポップアップの表示位置
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.disp_posi_normal = myds.Tables[0].Rows[0]["disp_posi_normal"].ToString();
                //ミニポップアップ表示位置
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.disp_poji_mini = myds.Tables[0].Rows[0]["disp_poji_mini"].ToString();

                //スーパーFAX着信時はポップアップ表示しない
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_no_disp_on_fax = myds.Tables[0].Rows[0]["chk_no_disp_on_fax"].ToString();

                //トースト通知タイトル
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Toast_Title = myds.Tables[0].Rows[0]["Toast_Title"].ToString();
                //トースト通知文面
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Toast_tuuchi = myds.Tables[0].Rows[0]["Toast_tuuchi"].ToString();

                //ミニポップアップ不透明度
                int data;
                // The opacity column is the only setting in this method parsed into an int.
                // Parsing protects the int-typed setting from NULL or non-numeric text, which
                // would otherwise leave it with no usable value.
                if (int.TryParse(myds.Tables[0].Rows[0]["trb_toumeido"].ToString(), out data))
                {
                    // Stored without a range check, so values such as 250 or -5 pass through
                    // unchanged to whatever applies the opacity.
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.trb_toumeido = data;
                }
                else
                {
                    // 100 is the fallback when parsing fails. For example, "80" loads as 80, while
                    // "80.5", "abc" or an empty string from NULL load as 100, because int.TryParse
                    // rejects decimals and blank text.
                    Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.trb_toumeido = 100;
                }


                //ミニポップアップ背景色
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.popupMini_box_argb = myds.Tables[0].Rows[0]["popupMini_box_argb"].ToString();
                //ミニポップアップ背景色（背面）
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.popupMini_back_argb = myds.Tables[0].Rows[0]["popupMini_back_argb"].ToString();

                //プログラム起動－チェック
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog1 = myds.Tables[0].Rows[0]["chk_prog1"].ToString();
                // Program-launch checkboxes 2 to 5. Each index pairs with cmb_prog_jikyoku and
                // txt_prog_path entries of the same number below.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog2 = myds.Tables[0].Rows[0]["chk_prog2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog3 = myds.Tables[0].Rows[0]["chk_prog3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog4 = myds.Tables[0].Rows[0]["chk_prog4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog5 = myds.Tables[0].Rows[0]["chk_prog5"].ToString();

                //プログラム起動－実行時刻
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku1 = myds.Tables[0].Rows[0]["cmb_prog_jikyoku1"].ToString();
                // Run times stay strings here, so any time format is interpreted by the code that
                // schedules the launch.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku2 = myds.Tables[0].Rows[0]["cmb_prog_jikyoku2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku3 = myds.Tables[0].Rows[0]["cmb_prog_jikyoku3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku4 = myds.Tables[0].Rows[0]["cmb_prog_jikyoku4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku5 = myds.Tables[0].Rows[0]["cmb_prog_jikyoku5"].ToString();

                //プログラムパス
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path1 = myds.Tables[0].Rows[0]["txt_prog_path1"].ToString();
                // Program paths are copied as text; this code does not check whether the files
                // exist.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path2 = myds.Tables[0].Rows[0]["txt_prog_path2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path3 = myds.Tables[0].Rows[0]["txt_prog_path3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path4 = myds.Tables[0].Rows[0]["txt_prog_path4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path5 = myds.Tables[0].Rows[0]["txt_prog_path5"].ToString();

                //ブラウザ起動－チェック
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow1 = myds.Tables[0].Rows[0]["chk_brow1"].ToString();
                // Browser-launch checkboxes 2 to 5, numbered in step with the browser time and URL
                // groups that follow.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow2 = myds.Tables[0].Rows[0]["chk_brow2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow3 = myds.Tables[0].Rows[0]["chk_brow3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow4 = myds.Tables[0].Rows[0]["chk_brow4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow5 = myds.Tables[0].Rows[0]["chk_brow5"].ToString();

                //ブラウザ起動－実行時刻
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku1 = myds.Tables[0].Rows[0]["cmb_brow_jikyoku1"].ToString();
                // Browser run times for entries 2 to 5, kept as strings like the program run
                // times.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku2 = myds.Tables[0].Rows[0]["cmb_brow_jikyoku2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku3 = myds.Tables[0].Rows[0]["cmb_brow_jikyoku3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku4 = myds.Tables[0].Rows[0]["cmb_brow_jikyoku4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku5 = myds.Tables[0].Rows[0]["cmb_brow_jikyoku5"].ToString();

                //ブラウザURL
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url1 = myds.Tables[0].Rows[0]["txt_brow_url1"].ToString();
                // Browser URLs 2 to 5 are copied verbatim, with no format check.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url2 = myds.Tables[0].Rows[0]["txt_brow_url2"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url3 = myds.Tables[0].Rows[0]["txt_brow_url3"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url4 = myds.Tables[0].Rows[0]["txt_brow_url4"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url5 = myds.Tables[0].Rows[0]["txt_brow_url5"].ToString();

                //自動同期－チェック
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_auto_douki = myds.Tables[0].Rows[0]["chk_auto_douki"].ToString();

                //自動同期－同期項目
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_douki_kokyaku = myds.Tables[0].Rows[0]["cmb_douki_kokyaku"].ToString();
                // The remaining sync item choices are copied as strings alongside
                // cmb_douki_kokyaku.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_douki_tyakushin = myds.Tables[0].Rows[0]["cmb_douki_tyakushin"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_douki_fax = myds.Tables[0].Rows[0]["cmb_douki_fax"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_douki_m2f = myds.Tables[0].Rows[0]["cmb_douki_m2f"].ToString();
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_douki_settei = myds.Tables[0].Rows[0]["cmb_douki_settei"].ToString();

                //詳細設定－着信ポップアップを表示しない
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_popup = myds.Tables[0].Rows[0]["chk_popup"].ToString();
                //詳細設定－着信ファイルをアプリデータフォルダに保存しない
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_tyakushin = myds.Tables[0].Rows[0]["chk_tyakushin"].ToString();
                //詳細設定－電話番号で顧客検索しない
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_telno_kensaku = myds.Tables[0].Rows[0]["chk_telno_kensaku"].ToString();
                //詳細設定－メール毎の個別アカウント設定を無効にする
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_mail_account = myds.Tables[0].Rows[0]["chk_mail_account"].ToString();

                //詳細設定－着信動作－届いたメール
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_tyakushin_mail = myds.Tables[0].Rows[0]["chk_tyakushin_mail"].ToString();
                //詳細設定－着信動作－LINEグループに届いたメッセージ
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_tyakushin_line = myds.Tables[0].Rows[0]["chk_tyakushin_line"].ToString();

                //LINE通知－LINE通知－1
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Tsuuchi1 = myds.Tables[0].Rows[0]["Line_Tsuuchi1"].ToString();
                //LINE通知－LINE通知－2
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Tsuuchi2 = myds.Tables[0].Rows[0]["Line_Tsuuchi2"].ToString();
                //LINE通知－LINE通知－3
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Tsuuchi3 = myds.Tables[0].Rows[0]["Line_Tsuuchi3"].ToString();

                //LINEアクセストークン－1
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_AccessToken1 = myds.Tables[0].Rows[0]["Line_AccessToken1"].ToString();
                //LINEアクセストークン－2
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_AccessToken2 = myds.Tables[0].Rows[0]["Line_AccessToken2"].ToString();
                //LINEアクセストークン－3
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_AccessToken3 = myds.Tables[0].Rows[0]["Line_AccessToken3"].ToString();

                //LINE種類－1
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Syurui1 = myds.Tables[0].Rows[0]["Line_Syurui1"].ToString();
                //LINE種類－2
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Syurui2 = myds.Tables[0].Rows[0]["Line_Syurui2"].ToString();
                //LINE種類－3
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Syurui3 = myds.Tables[0].Rows[0]["Line_Syurui3"].ToString();

                //LINE送信－メッセージ1行目TEL
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Title = myds.Tables[0].Rows[0]["Line_Title"].ToString();
                //LINE送信－メッセージ1行目FAX
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Title_FAX = myds.Tables[0].Rows[0]["Line_Title_FAX"].ToString();
                //LINE送信－メッセージ3行目以降TEL
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Oshirase = myds.Tables[0].Rows[0]["Line_Oshirase"].ToString();
                //LINE送信－メッセージ3行目以降FAX
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_Oshirase_FAX = myds.Tables[0].Rows[0]["Line_Oshirase_FAX"].ToString();

                //LINE通知方法（TELのみ、FAXのみ）
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Line_chk_tsuuchi_houhou = myds.Tables[0].Rows[0]["Line_chk_tsuuchi_houhou"].ToString();

                // Save persists everything assigned above in one step. It runs before the template
                // tables are read, so if one of those later reads fails, the refreshed settings
                // are already saved even though the method returns false.
                Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Save();

                //FAX送信文書が存在する場合は取得する
                DataSet M_Sousin_Set = new DataSet();
                // One query string variable is reused for both template tables below.
                string strSQL;

                strSQL = null;
                // The query has no WHERE clause, so every template row is loaded, but only the
                // first one is used. The trailing line break is just whitespace after the
                // statement.
                strSQL = "SELECT * FROM M_SOUSHIN_BUNSHO\r\n";

                // Reuses the open connection, as the setting query did. An empty or missing table
                // is handled differently: a missing table throws into the catch block, while an
                // empty table falls through to the defaults below.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, conn_sqlCE))
                {
                    //SQLを実行し、dsに検索結果を取得
                    da.Fill(M_Sousin_Set);
                    // The using block also disposes the adapter when it ends, so the adapter is
                    // not needed after Fill.
                    da.Dispose();
                }
                //該当結果をクラス変数に保存
                if (M_Sousin_Set.Tables[0].Rows.Count > 0)
                {
                    // 件名
                    pKenmei = M_Sousin_Set.Tables[0].Rows[0]["Kenmei"].ToString();
                    // 本文
                    pHonbun = M_Sousin_Set.Tables[0].Rows[0]["Honbun"].ToString();
                    // 送信方法
                    pSendMode = M_Sousin_Set.Tables[0].Rows[0]["Send_Mode"].ToString();

                }
                else
                {
                    // 件名
                    pKenmei = "";
                    // 本文
                    pHonbun = "";
                    // 送信方法
                    pSendMode = "2"; //FAX番号とMAILアドレスを登録する
                }
                //トースト通知文書が存在する場合は取得する
                DataSet M_Sousin_Set_Tsuuchi = new DataSet();

                // The same variable now holds the toast template query.
                strSQL = null;
                // As with M_SOUSHIN_BUNSHO, every row of M_SOUSHIN_BUNSHO_TOAST is fetched but
                // only Rows[0] is read.
                strSQL = "SELECT * FROM M_SOUSHIN_BUNSHO_TOAST\r\n";

                // Runs on the still-open shared connection. If this query fails, the FAX template
                // fields set above keep their new values, the saved settings stay saved, and the
                // method returns false.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, conn_sqlCE))
                {
                    //SQLを実行し、dsに検索結果を取得
                    da.Fill(M_Sousin_Set_Tsuuchi);
                    // Disposal here does not affect the connection, which finally closes.
                    da.Dispose();
                }
                //該当結果をクラス変数に保存
                if (M_Sousin_Set_Tsuuchi.Tables[0].Rows.Count > 0)
                {
                    // 件名
                    tKenmei = M_Sousin_Set_Tsuuchi.Tables[0].Rows[0]["Kenmei"].ToString();
                    // 本文
                    tHonbun = M_Sousin_Set_Tsuuchi.Tables[0].Rows[0]["Honbun"].ToString();
                    // 秒数
                    if(!int.TryParse(M_Sousin_Set_Tsuuchi.Tables[0].Rows[0]["byou"].ToString(), out tByou))
                    {
                        // int.TryParse sets tByou to 0 when it fails, so this reset is what
                        // supplies the 30-second default. For example, "15" gives 15, while an
                        // empty value from NULL or "abc" gives 30. An explicit "0" or a negative
                        // number parses successfully and is kept as is.
                        tByou = 30;
                    }

                }
                else
                {
                    // 件名
                    tKenmei = "";
                    // 本文
                    tHonbun = "";
                    // 秒数
                    tByou = 30; //あらかじめ３０に設定しておく
                }

                // Reached only after the settings save and both template reads. This assignment is
                // the method's only success signal to callers.
                result = true;

            }
            catch (Exception e2)
            {
                // Any exception thrown after the connection opened ends up here, such as a missing
                // setting row, an absent column or a failed template query. Its message is passed
                // to Logs_MessageBox.Show with the error caption and hand icon, and the exception
                // is not rethrown.
                Logs_MessageBox.Show(e2.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Callers see a failure only through this false value, because the exception
                // itself is swallowed.
                result = false;
            }
            finally
            {
                // Closes the shared connection on both the success path and the caught-failure
                // path. For that reason all three queries must run inside the try block before
                // this point.
                conn_sqlCE.Close();
            }

            // True only when every step above finished; false after any caught exception, with
            // some settings or template fields possibly already changed.
            return result;

        }
    }
}
