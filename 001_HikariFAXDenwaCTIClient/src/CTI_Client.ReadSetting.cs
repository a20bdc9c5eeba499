/*
 * Loads the single configuration row with id '01' from the local SQL Server Compact database named
 * by the App_Data connection string, copies its columns into Properties.Settings.Default, then
 * persists them with Save. Almost every column is copied as text without change. A few are
 * translated on the way: top_most and the three RecvPoringFlag columns become ON or OFF,
 * client_access_flag becomes "1" or empty, and trb_toumeido is parsed to an integer with a default
 * of 100. The bool result tells the caller whether the settings were both loaded and saved, so
 * callers should check it before relying on fresh values.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class CTI_Client : Form
    {
        /// <summary>
        /// ローカルDB（クライアント用）からsetting情報を読み込む処理
        /// </summary>
        private bool read_setting_from_DB()
        {
            // Stays false unless every column has been copied and Save has returned. The catch
            // block also sets it to false, so the caller gets true only for a complete, persisted
            // load.
            bool is_read = false;
            // The connection string comes from the App_Data setting, so that setting must already
            // hold a usable value before this method runs. It is the one setting this method reads
            // rather than writes.
            using (var sql_conn_原紙DB = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                // Opening happens outside the try block. A missing or locked database file
                // therefore makes Open throw straight to the caller, instead of showing the error
                // dialog and returning false.
                sql_conn_原紙DB.Open();

                // Only the row whose id equals '01' is wanted. When several rows match, only
                // Rows[0] is used below, and without an ORDER BY the engine decides which row
                // comes first.
                string str_setting = "SELECT * FROM setting WHERE id = '01'";
                // Fill adds one table to this DataSet, which is why every read below goes through
                // Tables[0]. When no row matches, the table is empty, so the first Rows[0] access
                // throws IndexOutOfRangeException and control reaches the catch with nothing
                // assigned.
                DataSet ds_setting = new DataSet();
                try
                {
                    using (SqlCeDataAdapter sda_原紙DB_setting = new SqlCeDataAdapter(str_setting, sql_conn_原紙DB))
                    {
                        // Because the connection was opened above, Fill uses it as it is and
                        // leaves it open afterwards; the finally block closes it.
                        sda_原紙DB_setting.Fill(ds_setting);
                        sda_原紙DB_setting.Dispose();
                    }

                    // From here on, each setting is assigned as soon as its column is read. If a
                    // column name is missing, the indexer throws ArgumentException part way
                    // through, and the earlier settings stay changed in memory but are never
                    // saved. Database NULLs arrive as DBNull, whose ToString returns an empty
                    // string, so a NULL column becomes "" rather than failing.
                    Properties.Settings.Default.cti_svr_addr = ds_setting.Tables[0].Rows[0]["ip_addr"].ToString();
                    Properties.Settings.Default.listen_port = ds_setting.Tables[0].Rows[0]["listen_port"].ToString();
                    Properties.Settings.Default.txt_smart_connect_port = ds_setting.Tables[0].Rows[0]["txt_smart_connect_port"].ToString();
                    Properties.Settings.Default.pc_name = ds_setting.Tables[0].Rows[0]["pc_name"].ToString();
                    Properties.Settings.Default.gw_addr = ds_setting.Tables[0].Rows[0]["gw_addr"].ToString();
                    Properties.Settings.Default.mac_addr = ds_setting.Tables[0].Rows[0]["mac_addr"].ToString();

                    // The synchronisation options are stored exactly as the table holds them.
                    // Nothing checks that a combo value is one the form can show.
                    Properties.Settings.Default.chk_auto_douki = ds_setting.Tables[0].Rows[0]["chk_auto_douki"].ToString();
                    Properties.Settings.Default.cmb_douki_kokyaku = ds_setting.Tables[0].Rows[0]["cmb_douki_kokyaku"].ToString();
                    Properties.Settings.Default.cmb_douki_tyakushin = ds_setting.Tables[0].Rows[0]["cmb_douki_tyakushin"].ToString();
                    Properties.Settings.Default.cmb_douki_fax = ds_setting.Tables[0].Rows[0]["cmb_douki_fax"].ToString();
                    Properties.Settings.Default.cmb_douki_m2f = ds_setting.Tables[0].Rows[0]["cmb_douki_m2f"].ToString();
                    Properties.Settings.Default.cmb_douki_settei = ds_setting.Tables[0].Rows[0]["cmb_douki_settei"].ToString();

                    // The popup and notification check box values keep the table's own text.
                    // Unlike top_most below, they are not normalised, so whatever was written
                    // earlier comes back unchanged.
                    Properties.Settings.Default.chk_popup = ds_setting.Tables[0].Rows[0]["chk_popup"].ToString();
                    Properties.Settings.Default.chk_tyakushin = ds_setting.Tables[0].Rows[0]["chk_tyakushin"].ToString();
                    Properties.Settings.Default.chk_telno_kensaku = ds_setting.Tables[0].Rows[0]["chk_telno_kensaku"].ToString();
                    Properties.Settings.Default.chk_mail_account = ds_setting.Tables[0].Rows[0]["chk_mail_account"].ToString();
                    Properties.Settings.Default.chk_tyakushin_mail = ds_setting.Tables[0].Rows[0]["chk_tyakushin_mail"].ToString();
                    Properties.Settings.Default.chk_tyakushin_line = ds_setting.Tables[0].Rows[0]["chk_tyakushin_line"].ToString();

                    // top_most is the only display flag normalised here. The comparison is exact
                    // and case-sensitive: "ON" stays ON, while "on", "", NULL or any other text
                    // all become OFF.
                    string tmp_top_most = ds_setting.Tables[0].Rows[0]["top_most"].ToString();
                    if (tmp_top_most == "ON")
                    {
                        Properties.Settings.Default.top_most = "ON";
                    }
                    else
                    {
                        Properties.Settings.Default.top_most = "OFF";
                    }
                    // disp_timer and the two play-count columns stay strings. Nothing here checks
                    // that they hold numbers, so any parsing, and any parse failure, happens where
                    // they are used.
                    Properties.Settings.Default.disp_timer = ds_setting.Tables[0].Rows[0]["disp_timer"].ToString();
                    Properties.Settings.Default.tou_mess = ds_setting.Tables[0].Rows[0]["tou_mess"].ToString();
                    Properties.Settings.Default.mitou_mess1 = ds_setting.Tables[0].Rows[0]["mitou_mess1"].ToString();
                    Properties.Settings.Default.mitou_mess2 = ds_setting.Tables[0].Rows[0]["mitou_mess2"].ToString();
                    Properties.Settings.Default.wav_file = ds_setting.Tables[0].Rows[0]["wav_file"].ToString();
                    Properties.Settings.Default.tou_saisei_kaisu = ds_setting.Tables[0].Rows[0]["tou_saisei_kaisu"].ToString();
                    Properties.Settings.Default.mitou_saisei_kaisu = ds_setting.Tables[0].Rows[0]["mitou_saisei_kaisu"].ToString();

                    Properties.Settings.Default.tyakushin_dousa = ds_setting.Tables[0].Rows[0]["tyakushin_dousa"].ToString();

                    // The first mail account block copies the user, address, server, port, SSL and
                    // authentication columns, including MPasswd, as the table stores them.
                    Properties.Settings.Default.USER_NM = ds_setting.Tables[0].Rows[0]["USER_NM"].ToString();
                    Properties.Settings.Default.Mail = ds_setting.Tables[0].Rows[0]["Mail"].ToString();
                    Properties.Settings.Default.AccountKbn = ds_setting.Tables[0].Rows[0]["AccountKbn"].ToString();
                    Properties.Settings.Default.RecvSvr_Addr = ds_setting.Tables[0].Rows[0]["RecvSvr_Addr"].ToString();
                    Properties.Settings.Default.RecvSvr_Port = ds_setting.Tables[0].Rows[0]["RecvSvr_Port"].ToString();
                    Properties.Settings.Default.SendSvr_Addr = ds_setting.Tables[0].Rows[0]["SendSvr_Addr"].ToString();
                    Properties.Settings.Default.SendSvr_Port = ds_setting.Tables[0].Rows[0]["SendSvr_Port"].ToString();
                    Properties.Settings.Default.RecvSvr_SSL = ds_setting.Tables[0].Rows[0]["RecvSvr_SSL"].ToString();
                    Properties.Settings.Default.SendSvr_SSL = ds_setting.Tables[0].Rows[0]["SendSvr_SSL"].ToString();
                    Properties.Settings.Default.SMTP_Auth_Houshiki = ds_setting.Tables[0].Rows[0]["SMTP_Auth_Houshiki"].ToString();
                    Properties.Settings.Default.AccountNM = ds_setting.Tables[0].Rows[0]["AccountNM"].ToString();
                    Properties.Settings.Default.MPasswd = ds_setting.Tables[0].Rows[0]["MPasswd"].ToString();
                    Properties.Settings.Default.SMTP_Auth = ds_setting.Tables[0].Rows[0]["SMTP_Auth"].ToString();
                    Properties.Settings.Default.IMAP4_AccountNM = ds_setting.Tables[0].Rows[0]["IMAP4_AccountNM"].ToString();
                    // The column is named RecvPoring while the setting is Recv_Poring. Renaming
                    // either side means changing this line, because the two names are not derived
                    // from each other.
                    Properties.Settings.Default.Recv_Poring = ds_setting.Tables[0].Rows[0]["RecvPoring"].ToString();
                    // The table stores this flag as "1", while the setting holds ON or OFF. "1"
                    // gives ON; anything else, such as "0", "", NULL, or even "ON" itself, gives
                    // OFF.
                    if (ds_setting.Tables[0].Rows[0]["RecvPoringFlag"].ToString() == "1")
                    {
                        Properties.Settings.Default.Recv_Poring_Flag = "ON";
                    }
                    else
                    {
                        Properties.Settings.Default.Recv_Poring_Flag = "OFF";
                    }

                    // The second account repeats the first block column for column with the suffix
                    // 2. It keeps the same RecvPoring to Recv_Poring renaming and the same rule
                    // that only "1" gives ON. All three blocks must stay in step when a field is
                    // added.
                    Properties.Settings.Default.USER_NM2 = ds_setting.Tables[0].Rows[0]["USER_NM2"].ToString();
                    Properties.Settings.Default.Mail2 = ds_setting.Tables[0].Rows[0]["Mail2"].ToString();
                    Properties.Settings.Default.AccountKbn2 = ds_setting.Tables[0].Rows[0]["AccountKbn2"].ToString();
                    Properties.Settings.Default.RecvSvr_Addr2 = ds_setting.Tables[0].Rows[0]["RecvSvr_Addr2"].ToString();
                    Properties.Settings.Default.RecvSvr_Port2 = ds_setting.Tables[0].Rows[0]["RecvSvr_Port2"].ToString();
                    Properties.Settings.Default.SendSvr_Addr2 = ds_setting.Tables[0].Rows[0]["SendSvr_Addr2"].ToString();
                    Properties.Settings.Default.SendSvr_Port2 = ds_setting.Tables[0].Rows[0]["SendSvr_Port2"].ToString();
                    Properties.Settings.Default.RecvSvr_SSL2 = ds_setting.Tables[0].Rows[0]["RecvSvr_SSL2"].ToString();
                    Properties.Settings.Default.SendSvr_SSL2 = ds_setting.Tables[0].Rows[0]["SendSvr_SSL2"].ToString();
                    Properties.Settings.Default.SMTP_Auth_Houshiki2 = ds_setting.Tables[0].Rows[0]["SMTP_Auth_Houshiki2"].ToString();
                    Properties.Settings.Default.AccountNM2 = ds_setting.Tables[0].Rows[0]["AccountNM2"].ToString();
                    Properties.Settings.Default.MPasswd2 = ds_setting.Tables[0].Rows[0]["MPasswd2"].ToString();
                    Properties.Settings.Default.SMTP_Auth2 = ds_setting.Tables[0].Rows[0]["SMTP_Auth2"].ToString();
                    Properties.Settings.Default.IMAP4_AccountNM2 = ds_setting.Tables[0].Rows[0]["IMAP4_AccountNM2"].ToString();
                    Properties.Settings.Default.Recv_Poring2 = ds_setting.Tables[0].Rows[0]["RecvPoring2"].ToString();
                    if (ds_setting.Tables[0].Rows[0]["RecvPoringFlag2"].ToString() == "1")
                    {
                        Properties.Settings.Default.Recv_Poring_Flag2 = "ON";
                    }
                    else
                    {
                        Properties.Settings.Default.Recv_Poring_Flag2 = "OFF";
                    }

                    // The third account follows the same pattern with the suffix 3, so a table
                    // missing any of these columns fails here after the first two accounts were
                    // already assigned.
                    Properties.Settings.Default.USER_NM3 = ds_setting.Tables[0].Rows[0]["USER_NM3"].ToString();
                    Properties.Settings.Default.Mail3 = ds_setting.Tables[0].Rows[0]["Mail3"].ToString();
                    Properties.Settings.Default.AccountKbn3 = ds_setting.Tables[0].Rows[0]["AccountKbn3"].ToString();
                    Properties.Settings.Default.RecvSvr_Addr3 = ds_setting.Tables[0].Rows[0]["RecvSvr_Addr3"].ToString();
                    Properties.Settings.Default.RecvSvr_Port3 = ds_setting.Tables[0].Rows[0]["RecvSvr_Port3"].ToString();
                    Properties.Settings.Default.SendSvr_Addr3 = ds_setting.Tables[0].Rows[0]["SendSvr_Addr3"].ToString();
                    Properties.Settings.Default.SendSvr_Port3 = ds_setting.Tables[0].Rows[0]["SendSvr_Port3"].ToString();
                    Properties.Settings.Default.RecvSvr_SSL3 = ds_setting.Tables[0].Rows[0]["RecvSvr_SSL3"].ToString();
                    Properties.Settings.Default.SendSvr_SSL3 = ds_setting.Tables[0].Rows[0]["SendSvr_SSL3"].ToString();
                    Properties.Settings.Default.SMTP_Auth_Houshiki3 = ds_setting.Tables[0].Rows[0]["SMTP_Auth_Houshiki3"].ToString();
                    Properties.Settings.Default.AccountNM3 = ds_setting.Tables[0].Rows[0]["AccountNM3"].ToString();
                    Properties.Settings.Default.MPasswd3 = ds_setting.Tables[0].Rows[0]["MPasswd3"].ToString();
                    Properties.Settings.Default.SMTP_Auth3 = ds_setting.Tables[0].Rows[0]["SMTP_Auth3"].ToString();
                    Properties.Settings.Default.IMAP4_AccountNM3 = ds_setting.Tables[0].Rows[0]["IMAP4_AccountNM3"].ToString();
                    Properties.Settings.Default.Recv_Poring3 = ds_setting.Tables[0].Rows[0]["RecvPoring3"].ToString();
                    if (ds_setting.Tables[0].Rows[0]["RecvPoringFlag3"].ToString() == "1")
                    {
                        Properties.Settings.Default.Recv_Poring_Flag3 = "ON";
                    }
                    else
                    {
                        Properties.Settings.Default.Recv_Poring_Flag3 = "OFF";
                    }

                    // Tsuuchi, Tsuuchi_Maddr, MojiCode and Syurui each come in three numbered
                    // columns copied slot by slot. Slot n of one group therefore lines up with
                    // slot n of the others.
                    Properties.Settings.Default.Tsuuchi1 = ds_setting.Tables[0].Rows[0]["Tsuuchi1"].ToString();
                    Properties.Settings.Default.Tsuuchi2 = ds_setting.Tables[0].Rows[0]["Tsuuchi2"].ToString();
                    Properties.Settings.Default.Tsuuchi3 = ds_setting.Tables[0].Rows[0]["Tsuuchi3"].ToString();
                    Properties.Settings.Default.Tsuuchi_Maddr_1 = ds_setting.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString();
                    Properties.Settings.Default.Tsuuchi_Maddr_2 = ds_setting.Tables[0].Rows[0]["Tsuuchi_Maddr_2"].ToString();
                    Properties.Settings.Default.Tsuuchi_Maddr_3 = ds_setting.Tables[0].Rows[0]["Tsuuchi_Maddr_3"].ToString();
                    Properties.Settings.Default.MojiCode1 = ds_setting.Tables[0].Rows[0]["MojiCode1"].ToString();
                    Properties.Settings.Default.MojiCode2 = ds_setting.Tables[0].Rows[0]["MojiCode2"].ToString();
                    Properties.Settings.Default.MojiCode3 = ds_setting.Tables[0].Rows[0]["MojiCode3"].ToString();
                    Properties.Settings.Default.Syurui1 = ds_setting.Tables[0].Rows[0]["Syurui1"].ToString();
                    Properties.Settings.Default.Syurui2 = ds_setting.Tables[0].Rows[0]["Syurui2"].ToString();
                    Properties.Settings.Default.Syurui3 = ds_setting.Tables[0].Rows[0]["Syurui3"].ToString();
                    // The plain and _FAX variants of the title and message text are separate
                    // columns. Both must exist in the table even when one of them is empty.
                    Properties.Settings.Default.Mail_Title = ds_setting.Tables[0].Rows[0]["Mail_Title"].ToString();
                    Properties.Settings.Default.Mail_Title_FAX = ds_setting.Tables[0].Rows[0]["Mail_Title_FAX"].ToString();
                    Properties.Settings.Default.Oshirase = ds_setting.Tables[0].Rows[0]["Oshirase"].ToString();
                    Properties.Settings.Default.Oshirase_FAX = ds_setting.Tables[0].Rows[0]["Oshirase_FAX"].ToString();
                    Properties.Settings.Default.chk_mail_tsuuchi_houhou = ds_setting.Tables[0].Rows[0]["chk_mail_tsuuchi_houhou"].ToString();
                    Properties.Settings.Default.chk_fax_tenpu = ds_setting.Tables[0].Rows[0]["chk_fax_tenpu"].ToString();

                    // Web link settings come in five parallel slots: chk_web_n, site_n and
                    // url_str_n share the index n. A sixth slot would need a new column and a new
                    // setting for each of the three.
                    Properties.Settings.Default.chk_web_1 = ds_setting.Tables[0].Rows[0]["chk_web_1"].ToString();
                    Properties.Settings.Default.chk_web_2 = ds_setting.Tables[0].Rows[0]["chk_web_2"].ToString();
                    Properties.Settings.Default.chk_web_3 = ds_setting.Tables[0].Rows[0]["chk_web_3"].ToString();
                    Properties.Settings.Default.chk_web_4 = ds_setting.Tables[0].Rows[0]["chk_web_4"].ToString();
                    Properties.Settings.Default.chk_web_5 = ds_setting.Tables[0].Rows[0]["chk_web_5"].ToString();
                    Properties.Settings.Default.site_1 = ds_setting.Tables[0].Rows[0]["site_1"].ToString();
                    Properties.Settings.Default.site_2 = ds_setting.Tables[0].Rows[0]["site_2"].ToString();
                    Properties.Settings.Default.site_3 = ds_setting.Tables[0].Rows[0]["site_3"].ToString();
                    Properties.Settings.Default.site_4 = ds_setting.Tables[0].Rows[0]["site_4"].ToString();
                    Properties.Settings.Default.site_5 = ds_setting.Tables[0].Rows[0]["site_5"].ToString();
                    Properties.Settings.Default.url_str_1 = ds_setting.Tables[0].Rows[0]["url_str_1"].ToString();
                    Properties.Settings.Default.url_str_2 = ds_setting.Tables[0].Rows[0]["url_str_2"].ToString();
                    Properties.Settings.Default.url_str_3 = ds_setting.Tables[0].Rows[0]["url_str_3"].ToString();
                    Properties.Settings.Default.url_str_4 = ds_setting.Tables[0].Rows[0]["url_str_4"].ToString();
                    Properties.Settings.Default.url_str_5 = ds_setting.Tables[0].Rows[0]["url_str_5"].ToString();

                    // Popup layout values are copied as text. The setting disp_poji_mini is
                    // spelled the same as its column, so both names must change together.
                    Properties.Settings.Default.popup_disp = ds_setting.Tables[0].Rows[0]["popup_disp"].ToString();
                    Properties.Settings.Default.disp_posi_normal = ds_setting.Tables[0].Rows[0]["disp_posi_normal"].ToString();
                    Properties.Settings.Default.disp_poji_mini = ds_setting.Tables[0].Rows[0]["disp_poji_mini"].ToString();
                    Properties.Settings.Default.chk_no_disp_on_fax = ds_setting.Tables[0].Rows[0]["chk_no_disp_on_fax"].ToString();

                    Properties.Settings.Default.Toast_Title = ds_setting.Tables[0].Rows[0]["Toast_Title"].ToString();
                    Properties.Settings.Default.Toast_tuuchi = ds_setting.Tables[0].Rows[0]["Toast_tuuchi"].ToString();
                    // tmp_toumeido receives the parsed value. TryParse sets it to 0 on failure,
                    // but that 0 is never stored because the else branch writes 100 instead.
                    int tmp_toumeido = 0;
                    // For example, "80" stores 80, while "", a NULL (read as "") or "80%" fail to
                    // parse and store 100. TryParse also accepts surrounding spaces and a sign, so
                    // " -5 " becomes -5; no range check is made here.
                    if (Int32.TryParse(ds_setting.Tables[0].Rows[0]["trb_toumeido"].ToString(), out tmp_toumeido))
                    {
                        Properties.Settings.Default.trb_toumeido = tmp_toumeido;
                    }
                    else
                    {
                        Properties.Settings.Default.trb_toumeido = 100;
                    }
                    // The two ARGB colour values stay strings here. Turning them into colours, and
                    // handling malformed text, is left to whatever reads these settings.
                    Properties.Settings.Default.popupMini_box_argb = ds_setting.Tables[0].Rows[0]["popupMini_box_argb"].ToString();
                    Properties.Settings.Default.popupMini_back_argb = ds_setting.Tables[0].Rows[0]["popupMini_back_argb"].ToString();

                    // Program launch settings use five slots in which chk_progn, cmb_prog_jikyokun
                    // and txt_prog_pathn share the index n.
                    Properties.Settings.Default.chk_prog1 = ds_setting.Tables[0].Rows[0]["chk_prog1"].ToString();
                    Properties.Settings.Default.chk_prog2 = ds_setting.Tables[0].Rows[0]["chk_prog2"].ToString();
                    Properties.Settings.Default.chk_prog3 = ds_setting.Tables[0].Rows[0]["chk_prog3"].ToString();
                    Properties.Settings.Default.chk_prog4 = ds_setting.Tables[0].Rows[0]["chk_prog4"].ToString();
                    Properties.Settings.Default.chk_prog5 = ds_setting.Tables[0].Rows[0]["chk_prog5"].ToString();

                    Properties.Settings.Default.cmb_prog_jikyoku1 = ds_setting.Tables[0].Rows[0]["cmb_prog_jikyoku1"].ToString();
                    Properties.Settings.Default.cmb_prog_jikyoku2 = ds_setting.Tables[0].Rows[0]["cmb_prog_jikyoku2"].ToString();
                    Properties.Settings.Default.cmb_prog_jikyoku3 = ds_setting.Tables[0].Rows[0]["cmb_prog_jikyoku3"].ToString();
                    Properties.Settings.Default.cmb_prog_jikyoku4 = ds_setting.Tables[0].Rows[0]["cmb_prog_jikyoku4"].ToString();
                    Properties.Settings.Default.cmb_prog_jikyoku5 = ds_setting.Tables[0].Rows[0]["cmb_prog_jikyoku5"].ToString();
                    Properties.Settings.Default.txt_prog_path1 = ds_setting.Tables[0].Rows[0]["txt_prog_path1"].ToString();
                    Properties.Settings.Default.txt_prog_path2 = ds_setting.Tables[0].Rows[0]["txt_prog_path2"].ToString();
                    Properties.Settings.Default.txt_prog_path3 = ds_setting.Tables[0].Rows[0]["txt_prog_path3"].ToString();
                    Properties.Settings.Default.txt_prog_path4 = ds_setting.Tables[0].Rows[0]["txt_prog_path4"].ToString();
                    Properties.Settings.Default.txt_prog_path5 = ds_setting.Tables[0].Rows[0]["txt_prog_path5"].ToString();

                    // Browser settings follow the same five-slot layout, using chk_brown,
                    // cmb_brow_jikyokun and txt_brow_urln.
                    Properties.Settings.Default.chk_brow1 = ds_setting.Tables[0].Rows[0]["chk_brow1"].ToString();
                    Properties.Settings.Default.chk_brow2 = ds_setting.Tables[0].Rows[0]["chk_brow2"].ToString();
                    Properties.Settings.Default.chk_brow3 = ds_setting.Tables[0].Rows[0]["chk_brow3"].ToString();
                    Properties.Settings.Default.chk_brow4 = ds_setting.Tables[0].Rows[0]["chk_brow4"].ToString();
                    Properties.Settings.Default.chk_brow5 = ds_setting.Tables[0].Rows[0]["chk_brow5"].ToString();

                    Properties.Settings.Default.cmb_brow_jikyoku1 = ds_setting.Tables[0].Rows[0]["cmb_brow_jikyoku1"].ToString();
                    Properties.Settings.Default.cmb_brow_jikyoku2 = ds_setting.Tables[0].Rows[0]["cmb_brow_jikyoku2"].ToString();
                    Properties.Settings.Default.cmb_brow_jikyoku3 = ds_setting.Tables[0].Rows[0]["cmb_brow_jikyoku3"].ToString();
                    Properties.Settings.Default.cmb_brow_jikyoku4 = ds_setting.Tables[0].Rows[0]["cmb_brow_jikyoku4"].ToString();
                    Properties.Settings.Default.cmb_brow_jikyoku5 = ds_setting.Tables[0].Rows[0]["cmb_brow_jikyoku5"].ToString();
                    Properties.Settings.Default.txt_brow_url1 = ds_setting.Tables[0].Rows[0]["txt_brow_url1"].ToString();
                    Properties.Settings.Default.txt_brow_url2 = ds_setting.Tables[0].Rows[0]["txt_brow_url2"].ToString();
                    Properties.Settings.Default.txt_brow_url3 = ds_setting.Tables[0].Rows[0]["txt_brow_url3"].ToString();
                    Properties.Settings.Default.txt_brow_url4 = ds_setting.Tables[0].Rows[0]["txt_brow_url4"].ToString();
                    Properties.Settings.Default.txt_brow_url5 = ds_setting.Tables[0].Rows[0]["txt_brow_url5"].ToString();

                    // 配信時端末のみ受付を許可する
                    if (ds_setting.Tables[0].Rows[0]["client_access_flag"].ToString() == "1")
                    {
                        // Unlike the RecvPoringFlag columns, this flag becomes "1" or an empty
                        // string, not ON or OFF. Code reading chk_access_seigen must therefore
                        // test for "1".
                        Properties.Settings.Default.chk_access_seigen = "1";
                    }
                    else
                    {
                        // Any value other than exactly "1", including "0", "ON" or NULL, clears
                        // the setting to an empty string.
                        Properties.Settings.Default.chk_access_seigen = "";
                    }

                    //ＬＩＮＥ通知用追加データ
                    Properties.Settings.Default.Line_Tsuuchi1 = ds_setting.Tables[0].Rows[0]["Line_Tsuuchi1"].ToString();
                    // The Line_ columns mirror the mail notification groups above. They hold three
                    // numbered target, access-token and type slots, followed by separate plain and
                    // FAX title and message text.
                    Properties.Settings.Default.Line_Tsuuchi2 = ds_setting.Tables[0].Rows[0]["Line_Tsuuchi2"].ToString();
                    Properties.Settings.Default.Line_Tsuuchi3 = ds_setting.Tables[0].Rows[0]["Line_Tsuuchi3"].ToString();

                    Properties.Settings.Default.Line_AccessToken1 = ds_setting.Tables[0].Rows[0]["Line_AccessToken1"].ToString();
                    Properties.Settings.Default.Line_AccessToken2 = ds_setting.Tables[0].Rows[0]["Line_AccessToken2"].ToString();
                    Properties.Settings.Default.Line_AccessToken3 = ds_setting.Tables[0].Rows[0]["Line_AccessToken3"].ToString();
                    Properties.Settings.Default.Line_Syurui1 = ds_setting.Tables[0].Rows[0]["Line_Syurui1"].ToString();
                    Properties.Settings.Default.Line_Syurui2 = ds_setting.Tables[0].Rows[0]["Line_Syurui2"].ToString();
                    Properties.Settings.Default.Line_Syurui3 = ds_setting.Tables[0].Rows[0]["Line_Syurui3"].ToString();
                    Properties.Settings.Default.Line_Title = ds_setting.Tables[0].Rows[0]["Line_Title"].ToString();
                    Properties.Settings.Default.Line_Title_FAX = ds_setting.Tables[0].Rows[0]["Line_Title_FAX"].ToString();
                    Properties.Settings.Default.Line_Oshirase = ds_setting.Tables[0].Rows[0]["Line_Oshirase"].ToString();
                    Properties.Settings.Default.Line_Oshirase_FAX = ds_setting.Tables[0].Rows[0]["Line_Oshirase_FAX"].ToString();
                    // Because the Line_ columns are read last, a table without them fails only
                    // after every earlier setting has been assigned in memory, and Save is then
                    // skipped.
                    Properties.Settings.Default.Line_chk_tsuuchi_houhou = ds_setting.Tables[0].Rows[0]["Line_chk_tsuuchi_houhou"].ToString();

                    // 設定ファイルに書き出し
                    Properties.Settings.Default.Save();

                    // Reached only after Save returns, so true means the values are both in memory
                    // and written to the user settings file.
                    is_read = true;
                }
                catch (Exception ex)
                {
                    // Any failure inside the try block is shown through Logs_MessageBox.Show with
                    // its message, an error caption and an error icon. That includes no matching
                    // row, a missing column or an error from Save. The method then returns false
                    // instead of throwing.
                    Hikari_FAX_Denwa_CTI_Client.Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Resets the result explicitly. It can only still be false here, because true
                    // is assigned as the last step of the try block.
                    is_read = false;
                }
                finally
                {
                    // Runs on both success and failure, so the connection is closed before the
                    // method returns; the using block then disposes it.
                    sql_conn_原紙DB.Close();
                }
            }
            // Callers get false after any failure caught above. Exceptions from creating or
            // opening the connection never reach this line, because they occur outside the try.
            return is_read;
        }
    }
}
