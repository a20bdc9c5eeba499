/*
 * Copies the settings held in Properties.Settings.Default into one row of a SQL Server Compact
 * table named setting, and runs the event handlers of the settings form. input_setting_for_db
 * opens a connection from the App_Data connection string and starts a transaction. It then builds
 * a single UPDATE statement, passing each setting through sql_atai to turn it into a SQL literal,
 * and commits it, or rolls back and shows the error. Because the UPDATE reads only from
 * Properties.Settings.Default, values typed into the form reach the table only after they have
 * been copied there. CheckIPAddress tests dotted IPv4 text, and the remaining handlers enable,
 * show or fill controls on the form.
 */
using System;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Settei : Form
    {
        public bool CheckIPAddress(string ip)
        {
            int ci = ip.Length - ip.Replace(".".ToString(), "").Length;
            if (ci != 3)
            {
                return false;
            }
            // With exactly three dots, Split always yields four parts, and a part may be empty.
            string[] bufip = ip.Split('.');

            foreach (var item in bufip)
            {
                try
                {
                    // The parse is only a validity test. Empty, non-numeric or out-of-int-range
                    // text throws, and the catch turns that into false.
                    int.Parse(item);
                }
                catch
                {
                    return false;
                }

                // Text that parses but lies outside one byte, such as "256" or "-1", is rejected
                // here.
                if (int.Parse(item) < 0 || int.Parse(item) > 255)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Writes every setting to the row whose id is '01' and returns true once the transaction
        /// commits. An exception during statement building or execution rolls back, shows the
        /// message and returns false. Open and BeginTransaction sit outside the try, so a failure
        /// there propagates to the caller instead of returning false. No row count is checked: if
        /// no row has id '01', nothing is written and the method still returns true.
        /// </summary>
        private bool input_setting_for_db()
        {
            bool bret_val = false;
            //設定情報保存
            using (SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                cn.Open();
                // The command is bound to this transaction so that the later Commit or Rollback
                // covers the UPDATE.
                SqlCeTransaction transaction = cn.BeginTransaction();
                SqlCeCommand cmd = cn.CreateCommand();
                cmd.Transaction = transaction;
                try
                {
                    // An empty poll interval is replaced with the text "NULL". Mode 2 of sql_atai
                    // cannot parse that as a number and writes an unquoted null, while a value
                    // such as "5" is written as 5.
                    string str_RecvPoring = "";
                    if (string.IsNullOrEmpty(Properties.Settings.Default.Recv_Poring))
                    {
                        str_RecvPoring = "NULL";
                    }
                    else
                    {
                        str_RecvPoring = Properties.Settings.Default.Recv_Poring;
                    }
                    string str_RecvPoringFlag = "";
                    // Only the exact text "ON" maps to "1". Any other value, including empty, maps
                    // to "0", and mode 1 quotes these as '1' or '0'.
                    if (Properties.Settings.Default.Recv_Poring_Flag == "ON")
                    {
                        str_RecvPoringFlag = "1";
                    }
                    else
                    {
                        str_RecvPoringFlag = "0";
                    }

                    // Same interval handling as the first account, for the second account.
                    string str_RecvPoring2 = "";
                    if (string.IsNullOrEmpty(Properties.Settings.Default.Recv_Poring2))
                    {
                        str_RecvPoring2 = "NULL";
                    }
                    else
                    {
                        str_RecvPoring2 = Properties.Settings.Default.Recv_Poring2;
                    }
                    // Same ON/else mapping for the second account's flag.
                    string str_RecvPoringFlag2 = "";
                    if (Properties.Settings.Default.Recv_Poring_Flag2 == "ON")
                    {
                        str_RecvPoringFlag2 = "1";
                    }
                    else
                    {
                        str_RecvPoringFlag2 = "0";
                    }

                    // Same interval handling for the third account.
                    string str_RecvPoring3 = "";
                    if (string.IsNullOrEmpty(Properties.Settings.Default.Recv_Poring3))
                    {
                        str_RecvPoring3 = "NULL";
                    }
                    else
                    {
                        str_RecvPoring3 = Properties.Settings.Default.Recv_Poring3;
                    }
                    // Same ON/else mapping for the third account's flag.
                    string str_RecvPoringFlag3 = "";
                    if (Properties.Settings.Default.Recv_Poring_Flag3 == "ON")
                    {
                        str_RecvPoringFlag3 = "1";
                    }
                    else
                    {
                        str_RecvPoringFlag3 = "0";
                    }
                    // Each column is assigned sql_atai(value, mode). Mode 1 writes quoted text
                    // with single quotes doubled. Mode 2 is used for trb_toumeido, the two
                    // saisei_kaisu counts and the three RecvPoring intervals, and writes bare
                    // numbers. Any null, empty or blank setting becomes an unquoted null. Every
                    // assignment ends with a comma except the last, Line_chk_tsuuchi_houhou. A
                    // column added anywhere else must keep its comma, or the statement fails and
                    // the transaction is rolled back.
                    cmd.CommandText =
"UPDATE setting SET " + "\r\n" +
"ip_addr = " + "" + sql_atai(Properties.Settings.Default.cti_svr_addr, 1) + "" + "," + "\r\n" +
"listen_port = " + "" + sql_atai(Properties.Settings.Default.listen_port, 1) + "" + "," + "\r\n" +
"top_most = " + "" + sql_atai(Properties.Settings.Default.top_most, 1) + "" + "," + "\r\n" +
"disp_timer = " + "" + sql_atai(Properties.Settings.Default.disp_timer, 1) + "" + "," + "\r\n" +
"txt_smart_connect_port = " + "" + sql_atai(Properties.Settings.Default.txt_smart_connect_port, 1) + "" + "," + "\r\n" +

"chk_auto_douki = " + "" + sql_atai(Properties.Settings.Default.chk_auto_douki, 1) + "" + "," + "\r\n" +
"cmb_douki_kokyaku = " + "" + sql_atai(Properties.Settings.Default.cmb_douki_kokyaku, 1) + "" + "," + "\r\n" +
"cmb_douki_tyakushin = " + "" + sql_atai(Properties.Settings.Default.cmb_douki_tyakushin, 1) + "" + "," + "\r\n" +
"cmb_douki_fax = " + "" + sql_atai(Properties.Settings.Default.cmb_douki_fax, 1) + "" + "," + "\r\n" +
"cmb_douki_m2f = " + "" + sql_atai(Properties.Settings.Default.cmb_douki_m2f, 1) + "" + "," + "\r\n" +
"cmb_douki_settei = " + "" + sql_atai(Properties.Settings.Default.cmb_douki_settei, 1) + "" + "," + "\r\n" +

"chk_popup = " + "" + sql_atai(Properties.Settings.Default.chk_popup, 1) + "" + "," + "\r\n" +
"chk_tyakushin = " + "" + sql_atai(Properties.Settings.Default.chk_tyakushin, 1) + "" + "," + "\r\n" +
"chk_telno_kensaku = " + "" + sql_atai(Properties.Settings.Default.chk_telno_kensaku, 1) + "" + "," + "\r\n" +
"chk_mail_account = " + "" + sql_atai(Properties.Settings.Default.chk_mail_account, 1) + "" + "," + "\r\n" +
"chk_tyakushin_mail = " + "" + sql_atai(Properties.Settings.Default.chk_tyakushin_mail, 1) + "" + "," + "\r\n" +
"chk_tyakushin_line = " + "" + sql_atai(Properties.Settings.Default.chk_tyakushin_line, 1) + "" + "," + "\r\n" +

"popup_disp = " + "" + sql_atai(Properties.Settings.Default.popup_disp, 1) + "" + "," + "\r\n" +
"disp_posi_normal = " + "" + sql_atai(Properties.Settings.Default.disp_posi_normal, 1) + "" + "," + "\r\n" +
"disp_poji_mini = " + "" + sql_atai(Properties.Settings.Default.disp_poji_mini, 1) + "" + "," + "\r\n" +
"popupMini_box_argb = " + "" + sql_atai(Properties.Settings.Default.popupMini_box_argb, 1) + "" + "," + "\r\n" +
"popupMini_back_argb = " + "" + sql_atai(Properties.Settings.Default.popupMini_back_argb, 1) + "" + "," + "\r\n" +
"trb_toumeido = " + "" + sql_atai(Properties.Settings.Default.trb_toumeido, 2) + "" + "," + "\r\n" +
"chk_no_disp_on_fax = " + "" + sql_atai(Properties.Settings.Default.chk_no_disp_on_fax, 1) + "" + "," + "\r\n" +

//通知設定
"Toast_Title = " + "" + sql_atai(Properties.Settings.Default.Toast_Title, 1) + "" + "," + "\r\n" +
"Toast_tuuchi = " + "" + sql_atai(Properties.Settings.Default.Toast_tuuchi, 1) + "" + "," + "\r\n" +
"tyakushin_dousa = " + "" + sql_atai(Properties.Settings.Default.tyakushin_dousa, 1) + "" + "," + "\r\n" +

"tou_mess = " + "" + sql_atai(Properties.Settings.Default.tou_mess, 1) + "" + "," + "\r\n" +
"mitou_mess1 = " + "" + sql_atai(Properties.Settings.Default.mitou_mess1, 1) + "" + "," + "\r\n" +
"mitou_mess2 = " + "" + sql_atai(Properties.Settings.Default.mitou_mess2, 1) + "" + "," + "\r\n" +
"wav_file = " + "" + sql_atai(Properties.Settings.Default.wav_file, 1) + "" + "," + "\r\n" +
"tou_saisei_kaisu = " + "" + sql_atai(Properties.Settings.Default.tou_saisei_kaisu, 2) + "" + "," + "\r\n" +
"mitou_saisei_kaisu = " + "" + sql_atai(Properties.Settings.Default.mitou_saisei_kaisu, 2) + "" + "," + "\r\n" +

"USER_NM = " + "" + sql_atai(Properties.Settings.Default.USER_NM, 1) + "" + "," + "\r\n" +
"Mail = " + "" + sql_atai(Properties.Settings.Default.Mail, 1) + "" + "," + "\r\n" +
"AccountKbn = " + "" + sql_atai(Properties.Settings.Default.AccountKbn, 1) + "" + "," + "\r\n" +
"RecvSvr_Addr = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_Addr, 1) + "" + "," + "\r\n" +
"RecvSvr_Port = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_Port, 1) + "" + "," + "\r\n" +
"SendSvr_Addr = " + "" + sql_atai(Properties.Settings.Default.SendSvr_Addr, 1) + "" + "," + "\r\n" +
"SendSvr_Port = " + "" + sql_atai(Properties.Settings.Default.SendSvr_Port, 1) + "" + "," + "\r\n" +
"RecvSvr_SSL = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_SSL, 1) + "" + "," + "\r\n" +
"SendSvr_SSL = " + "" + sql_atai(Properties.Settings.Default.SendSvr_SSL, 1) + "" + "," + "\r\n" +
"SMTP_Auth_Houshiki = " + "" + sql_atai(Properties.Settings.Default.SMTP_Auth_Houshiki, 1) + "" + "," + "\r\n" +
"AccountNM = " + "" + sql_atai(Properties.Settings.Default.AccountNM, 1) + "" + "," + "\r\n" +
"MPasswd = " + "" + sql_atai(Properties.Settings.Default.MPasswd, 1) + "" + "," + "\r\n" +
"SMTP_Auth = " + "" + sql_atai(Properties.Settings.Default.SMTP_Auth, 1) + "" + "," + "\r\n" +
"IMAP4_AccountNM = " + "" + sql_atai(Properties.Settings.Default.IMAP4_AccountNM, 1) + "" + "," + "\r\n" +
"RecvPoring = " + "" + sql_atai(str_RecvPoring, 2) + "" + "," + "\r\n" +
"RecvPoringFlag = " + "" + sql_atai(str_RecvPoringFlag, 1) + "" + "," + "\r\n" +

"USER_NM2 = " + "" + sql_atai(Properties.Settings.Default.USER_NM2, 1) + "" + "," + "\r\n" +
"Mail2 = " + "" + sql_atai(Properties.Settings.Default.Mail2, 1) + "" + "," + "\r\n" +
"AccountKbn2 = " + "" + sql_atai(Properties.Settings.Default.AccountKbn2, 1) + "" + "," + "\r\n" +
"RecvSvr_Addr2 = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_Addr2, 1) + "" + "," + "\r\n" +
"RecvSvr_Port2 = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_Port2, 1) + "" + "," + "\r\n" +
"SendSvr_Addr2 = " + "" + sql_atai(Properties.Settings.Default.SendSvr_Addr2, 1) + "" + "," + "\r\n" +
"SendSvr_Port2 = " + "" + sql_atai(Properties.Settings.Default.SendSvr_Port2, 1) + "" + "," + "\r\n" +
"RecvSvr_SSL2 = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_SSL2, 1) + "" + "," + "\r\n" +
"SendSvr_SSL2 = " + "" + sql_atai(Properties.Settings.Default.SendSvr_SSL2, 1) + "" + "," + "\r\n" +
"SMTP_Auth_Houshiki2 = " + "" + sql_atai(Properties.Settings.Default.SMTP_Auth_Houshiki2, 1) + "" + "," + "\r\n" +
"AccountNM2 = " + "" + sql_atai(Properties.Settings.Default.AccountNM2, 1) + "" + "," + "\r\n" +
"MPasswd2 = " + "" + sql_atai(Properties.Settings.Default.MPasswd2, 1) + "" + "," + "\r\n" +
"SMTP_Auth2 = " + "" + sql_atai(Properties.Settings.Default.SMTP_Auth2, 1) + "" + "," + "\r\n" +
"IMAP4_AccountNM2 = " + "" + sql_atai(Properties.Settings.Default.IMAP4_AccountNM2, 1) + "" + "," + "\r\n" +
"RecvPoring2 = " + "" + sql_atai(str_RecvPoring2, 2) + "" + "," + "\r\n" +
"RecvPoringFlag2 = " + "" + sql_atai(str_RecvPoringFlag2, 1) + "" + "," + "\r\n" +

"USER_NM3 = " + "" + sql_atai(Properties.Settings.Default.USER_NM3, 1) + "" + "," + "\r\n" +
"Mail3 = " + "" + sql_atai(Properties.Settings.Default.Mail3, 1) + "" + "," + "\r\n" +
"AccountKbn3 = " + "" + sql_atai(Properties.Settings.Default.AccountKbn3, 1) + "" + "," + "\r\n" +
"RecvSvr_Addr3 = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_Addr3, 1) + "" + "," + "\r\n" +
"RecvSvr_Port3 = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_Port3, 1) + "" + "," + "\r\n" +
"SendSvr_Addr3 = " + "" + sql_atai(Properties.Settings.Default.SendSvr_Addr3, 1) + "" + "," + "\r\n" +
"SendSvr_Port3 = " + "" + sql_atai(Properties.Settings.Default.SendSvr_Port3, 1) + "" + "," + "\r\n" +
"RecvSvr_SSL3 = " + "" + sql_atai(Properties.Settings.Default.RecvSvr_SSL3, 1) + "" + "," + "\r\n" +
"SendSvr_SSL3 = " + "" + sql_atai(Properties.Settings.Default.SendSvr_SSL3, 1) + "" + "," + "\r\n" +
"SMTP_Auth_Houshiki3 = " + "" + sql_atai(Properties.Settings.Default.SMTP_Auth_Houshiki3, 1) + "" + "," + "\r\n" +
"AccountNM3 = " + "" + sql_atai(Properties.Settings.Default.AccountNM3, 1) + "" + "," + "\r\n" +
"MPasswd3 = " + "" + sql_atai(Properties.Settings.Default.MPasswd3, 1) + "" + "," + "\r\n" +
"SMTP_Auth3 = " + "" + sql_atai(Properties.Settings.Default.SMTP_Auth3, 1) + "" + "," + "\r\n" +
"IMAP4_AccountNM3 = " + "" + sql_atai(Properties.Settings.Default.IMAP4_AccountNM3, 1) + "" + "," + "\r\n" +
"RecvPoring3 = " + "" + sql_atai(str_RecvPoring3, 2) + "" + "," + "\r\n" +
"RecvPoringFlag3 = " + "" + sql_atai(str_RecvPoringFlag3, 1) + "" + "," + "\r\n" +

"Tsuuchi1 = " + "" + sql_atai(Properties.Settings.Default.Tsuuchi1, 1) + "" + "," + "\r\n" +
"Tsuuchi2 = " + "" + sql_atai(Properties.Settings.Default.Tsuuchi2, 1) + "" + "," + "\r\n" +
"Tsuuchi3 = " + "" + sql_atai(Properties.Settings.Default.Tsuuchi3, 1) + "" + "," + "\r\n" +
"Tsuuchi_Maddr_1 = " + "" + sql_atai(Properties.Settings.Default.Tsuuchi_Maddr_1, 1) + "" + "," + "\r\n" +
"Tsuuchi_Maddr_2 = " + "" + sql_atai(Properties.Settings.Default.Tsuuchi_Maddr_2, 1) + "" + "," + "\r\n" +
"Tsuuchi_Maddr_3 = " + "" + sql_atai(Properties.Settings.Default.Tsuuchi_Maddr_3, 1) + "" + "," + "\r\n" +
"MojiCode1 = " + "" + sql_atai(Properties.Settings.Default.MojiCode1, 1) + "" + "," + "\r\n" +
"MojiCode2 = " + "" + sql_atai(Properties.Settings.Default.MojiCode2, 1) + "" + "," + "\r\n" +
"MojiCode3 = " + "" + sql_atai(Properties.Settings.Default.MojiCode3, 1) + "" + "," + "\r\n" +

"Syurui1 = " + "" + sql_atai(Properties.Settings.Default.Syurui1, 1) + "" + "," + "\r\n" +
"Syurui2 = " + "" + sql_atai(Properties.Settings.Default.Syurui2, 1) + "" + "," + "\r\n" +
"Syurui3 = " + "" + sql_atai(Properties.Settings.Default.Syurui3, 1) + "" + "," + "\r\n" +

"Mail_Title = " + "" + sql_atai(Properties.Settings.Default.Mail_Title, 1) + "" + "," + "\r\n" +
"Mail_Title_FAX = " + "" + sql_atai(Properties.Settings.Default.Mail_Title_FAX, 1) + "" + "," + "\r\n" +
"Oshirase = " + "" + sql_atai(Properties.Settings.Default.Oshirase, 1) + "" + "," + "\r\n" +
"Oshirase_FAX = " + "" + sql_atai(Properties.Settings.Default.Oshirase_FAX, 1) + "" + "," + "\r\n" +
"chk_fax_tenpu = " + "" + sql_atai(Properties.Settings.Default.chk_fax_tenpu, 1) + "" + "," + "\r\n" +
"chk_mail_tsuuchi_houhou = " + "" + sql_atai(Properties.Settings.Default.chk_mail_tsuuchi_houhou, 1) + "" + "," + "\r\n" +

//通知設定_WEB
"chk_web_1 = " + "" + sql_atai(Properties.Settings.Default.chk_web_1, 1) + "" + "," + "\r\n" +
"chk_web_2 = " + "" + sql_atai(Properties.Settings.Default.chk_web_2, 1) + "" + "," + "\r\n" +
"chk_web_3 = " + "" + sql_atai(Properties.Settings.Default.chk_web_3, 1) + "" + "," + "\r\n" +
"chk_web_4 = " + "" + sql_atai(Properties.Settings.Default.chk_web_4, 1) + "" + "," + "\r\n" +
"chk_web_5 = " + "" + sql_atai(Properties.Settings.Default.chk_web_5, 1) + "" + "," + "\r\n" +

"site_1 = " + "" + sql_atai(Properties.Settings.Default.site_1, 1) + "" + "," + "\r\n" +
"site_2 = " + "" + sql_atai(Properties.Settings.Default.site_2, 1) + "" + "," + "\r\n" +
"site_3 = " + "" + sql_atai(Properties.Settings.Default.site_3, 1) + "" + "," + "\r\n" +
"site_4 = " + "" + sql_atai(Properties.Settings.Default.site_4, 1) + "" + "," + "\r\n" +
"site_5 = " + "" + sql_atai(Properties.Settings.Default.site_5, 1) + "" + "," + "\r\n" +

"url_str_1 = " + "" + sql_atai(Properties.Settings.Default.url_str_1, 1) + "" + "," + "\r\n" +
"url_str_2 = " + "" + sql_atai(Properties.Settings.Default.url_str_2, 1) + "" + "," + "\r\n" +
"url_str_3 = " + "" + sql_atai(Properties.Settings.Default.url_str_3, 1) + "" + "," + "\r\n" +
"url_str_4 = " + "" + sql_atai(Properties.Settings.Default.url_str_4, 1) + "" + "," + "\r\n" +
"url_str_5 = " + "" + sql_atai(Properties.Settings.Default.url_str_5, 1) + "" + "," + "\r\n" +

//通知設定_プログラム
"chk_prog1 = " + "" + sql_atai(Properties.Settings.Default.chk_prog1, 1) + "" + "," + "\r\n" +
"chk_prog2 = " + "" + sql_atai(Properties.Settings.Default.chk_prog2, 1) + "" + "," + "\r\n" +
"chk_prog3 = " + "" + sql_atai(Properties.Settings.Default.chk_prog3, 1) + "" + "," + "\r\n" +
"chk_prog4 = " + "" + sql_atai(Properties.Settings.Default.chk_prog4, 1) + "" + "," + "\r\n" +
"chk_prog5 = " + "" + sql_atai(Properties.Settings.Default.chk_prog5, 1) + "" + "," + "\r\n" +

"cmb_prog_jikyoku1 = " + "" + sql_atai(Properties.Settings.Default.cmb_prog_jikyoku1, 1) + "" + "," + "\r\n" +
"cmb_prog_jikyoku2 = " + "" + sql_atai(Properties.Settings.Default.cmb_prog_jikyoku2, 1) + "" + "," + "\r\n" +
"cmb_prog_jikyoku3 = " + "" + sql_atai(Properties.Settings.Default.cmb_prog_jikyoku3, 1) + "" + "," + "\r\n" +
"cmb_prog_jikyoku4 = " + "" + sql_atai(Properties.Settings.Default.cmb_prog_jikyoku4, 1) + "" + "," + "\r\n" +
"cmb_prog_jikyoku5 = " + "" + sql_atai(Properties.Settings.Default.cmb_prog_jikyoku5, 1) + "" + "," + "\r\n" +

"txt_prog_path1 = " + "" + sql_atai(Properties.Settings.Default.txt_prog_path1, 1) + "" + "," + "\r\n" +
"txt_prog_path2 = " + "" + sql_atai(Properties.Settings.Default.txt_prog_path2, 1) + "" + "," + "\r\n" +
"txt_prog_path3 = " + "" + sql_atai(Properties.Settings.Default.txt_prog_path3, 1) + "" + "," + "\r\n" +
"txt_prog_path4 = " + "" + sql_atai(Properties.Settings.Default.txt_prog_path4, 1) + "" + "," + "\r\n" +
"txt_prog_path5 = " + "" + sql_atai(Properties.Settings.Default.txt_prog_path5, 1) + "" + "," + "\r\n" +

//通知設定_ブラウザ
"chk_brow1 = " + "" + sql_atai(Properties.Settings.Default.chk_brow1, 1) + "" + "," + "\r\n" +
"chk_brow2 = " + "" + sql_atai(Properties.Settings.Default.chk_brow2, 1) + "" + "," + "\r\n" +
"chk_brow3 = " + "" + sql_atai(Properties.Settings.Default.chk_brow3, 1) + "" + "," + "\r\n" +
"chk_brow4 = " + "" + sql_atai(Properties.Settings.Default.chk_brow4, 1) + "" + "," + "\r\n" +
"chk_brow5 = " + "" + sql_atai(Properties.Settings.Default.chk_brow5, 1) + "" + "," + "\r\n" +

"cmb_brow_jikyoku1 = " + "" + sql_atai(Properties.Settings.Default.cmb_brow_jikyoku1, 1) + "" + "," + "\r\n" +
"cmb_brow_jikyoku2 = " + "" + sql_atai(Properties.Settings.Default.cmb_brow_jikyoku2, 1) + "" + "," + "\r\n" +
"cmb_brow_jikyoku3 = " + "" + sql_atai(Properties.Settings.Default.cmb_brow_jikyoku3, 1) + "" + "," + "\r\n" +
"cmb_brow_jikyoku4 = " + "" + sql_atai(Properties.Settings.Default.cmb_brow_jikyoku4, 1) + "" + "," + "\r\n" +
"cmb_brow_jikyoku5 = " + "" + sql_atai(Properties.Settings.Default.cmb_brow_jikyoku5, 1) + "" + "," + "\r\n" +

"txt_brow_url1 = " + "" + sql_atai(Properties.Settings.Default.txt_brow_url1, 1) + "" + "," + "\r\n" +
"txt_brow_url2 = " + "" + sql_atai(Properties.Settings.Default.txt_brow_url2, 1) + "" + "," + "\r\n" +
"txt_brow_url3 = " + "" + sql_atai(Properties.Settings.Default.txt_brow_url3, 1) + "" + "," + "\r\n" +
"txt_brow_url4 = " + "" + sql_atai(Properties.Settings.Default.txt_brow_url4, 1) + "" + "," + "\r\n" +
"txt_brow_url5 = " + "" + sql_atai(Properties.Settings.Default.txt_brow_url5, 1) + "" + "," + "\r\n" +

"Line_Tsuuchi1 = " + "" + sql_atai(Properties.Settings.Default.Line_Tsuuchi1, 1) + "" + "," + "\r\n" +
"Line_Tsuuchi2 = " + "" + sql_atai(Properties.Settings.Default.Line_Tsuuchi2, 1) + "" + "," + "\r\n" +
"Line_Tsuuchi3 = " + "" + sql_atai(Properties.Settings.Default.Line_Tsuuchi3, 1) + "" + "," + "\r\n" +
"Line_AccessToken1 = " + "" + sql_atai(Properties.Settings.Default.Line_AccessToken1, 1) + "" + "," + "\r\n" +
"Line_AccessToken2 = " + "" + sql_atai(Properties.Settings.Default.Line_AccessToken2, 1) + "" + "," + "\r\n" +
"Line_AccessToken3 = " + "" + sql_atai(Properties.Settings.Default.Line_AccessToken3, 1) + "" + "," + "\r\n" +

"Line_Syurui1 = " + "" + sql_atai(Properties.Settings.Default.Line_Syurui1, 1) + "" + "," + "\r\n" +
"Line_Syurui2 = " + "" + sql_atai(Properties.Settings.Default.Line_Syurui2, 1) + "" + "," + "\r\n" +
"Line_Syurui3 = " + "" + sql_atai(Properties.Settings.Default.Line_Syurui3, 1) + "" + "," + "\r\n" +

"Line_Title = " + "" + sql_atai(Properties.Settings.Default.Line_Title, 1) + "" + "," + "\r\n" +
"Line_Title_FAX = " + "" + sql_atai(Properties.Settings.Default.Line_Title_FAX, 1) + "" + "," + "\r\n" +
"Line_Oshirase = " + "" + sql_atai(Properties.Settings.Default.Line_Oshirase, 1) + "" + "," + "\r\n" +
"Line_Oshirase_FAX = " + "" + sql_atai(Properties.Settings.Default.Line_Oshirase_FAX, 1) + "" + "," + "\r\n" +
"Line_chk_tsuuchi_houhou = " + "" + sql_atai(Properties.Settings.Default.Line_chk_tsuuchi_houhou, 1) + "" + "" + "\r\n" +
"WHERE id = '01'" + "\r\n";
                    // The statement runs once for all columns, so either every setting is written
                    // or, on an exception, none are.
                    cmd.ExecuteNonQuery();
                    // Commit comes before bret_val is set, so true is returned only after the
                    // changes are durable.
                    transaction.Commit();
                    bret_val = true;
                }
                catch (Exception ex)
                {
                    // Undoes the uncommitted UPDATE, then reports the exception text in a modal
                    // error box titled with the form's error caption.
                    transaction.Rollback();
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bret_val = false;
                }
                finally
                {
                    // Closes the connection on both success and failure, and the using block
                    // disposes it afterwards.
                    cn.Close();
                }
            }

            // True only when the commit succeeded. False when anything inside the try threw.
            return bret_val;
        }

        /// <summary>
        /// ラジオボタン設定(音声合成)が選択された場合に実行される処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_onsei_CheckedChanged(object sender, EventArgs e)
        {
            // Speech settings become editable and WAV settings are locked. Checked is not
            // inspected, so the panels are set this way whether the event was raised by checking
            // or by unchecking this button.
            pan_onsei.Enabled = true;
            pan_oto.Enabled = false;
        }

        /// <summary>
        /// ラジオボタン設定(WAV再生)が選択された場合に実行される処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_oto_CheckedChanged(object sender, EventArgs e)
        {
            // The opposite of the speech choice: only the WAV panel is editable. Like the other
            // radio handlers, it does not read Checked.
            pan_onsei.Enabled = false;
            pan_oto.Enabled = true;
        }

        /// <summary>
        /// ラジオボタン設定(鳴らさない)が選択された場合に実行される処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_none_CheckedChanged(object sender, EventArgs e)
        {
            // With no sound selected, both panels are disabled so neither set of options can be
            // edited.
            pan_onsei.Enabled = false;
            pan_oto.Enabled = false;
        }

        /// <summary>
        /// WAVファイル選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_wav_select_Click(object sender, EventArgs e)
        {
            // Any exception while building or showing the dialog is reported in an error box and
            // does not propagate.
            try
            {
                //ダイアログボックスの作成
                OpenFileDialog f = new OpenFileDialog();
                //はじめのファイル名を指定する
                //はじめに「ファイル名」で表示される文字列を指定する
                f.FileName = "";
                //[ファイルの種類]に表示される選択肢を指定する
                f.Filter = "WAVファイル(*.wav)|*.wav";
                //タイトルを設定する
                f.Title = "音声ファイルを指定してください。";
                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                f.RestoreDirectory = true;
                //存在するファイルを指定したかどうか
                f.CheckPathExists = true;
                //ダイアログを表示する

                //「開く」ボタンが押されたら、
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The text box changes only when the user confirms. Cancel leaves the previous
                    // path as it was.
                    string fpath = f.FileName;
                    txt_wav_fname.Text = fpath;
                }
                // Releases the dialog's resources once the path has been read.
                f.Dispose();
            }
            catch (Exception FLPostcodeInput_btnCommitclick_Error)
            {
                Logs_MessageBox.Show(FLPostcodeInput_btnCommitclick_Error.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 変数値をDB格納用に変換して返却する
        /// </summary>
        /// <param name="atai"></param>
        /// <returns></returns>
        private string sql_atai(Object atai, int mode)
        {
            // Builds the literal spliced into the UPDATE. A null argument, or one whose ToString
            // is empty or only whitespace, always yields unquoted null, whatever the mode.
            // Otherwise the mode decides the form. Modes 1 and 3 and any unknown mode quote the
            // text and double embedded quotes, so O'Brien becomes 'O''Brien'. Mode 2 emits the
            // text unquoted when it parses as a number. Mode 4 parses a date and emits it quoted
            // in short-date form.
            string ret_val = "";
            //文字列
            if (atai != null && string.IsNullOrEmpty(atai.ToString()) == false && atai.ToString().TrimEnd().Length > 0)
            {
                switch (mode)
                {
                    case 1:
                    case 3:
                        // Doubling each single quote keeps the value inside its string literal in
                        // SQL Server Compact syntax.
                        ret_val = "'" + atai.ToString().Replace("'", "''") + "'";
                        break;
                    case 2:
                        double num;
                        // Parsing uses the invariant culture with NumberStyles.Float, so "1.5" and
                        // "1e3" pass, but "1,5" and "abc" fail. On success the original text is
                        // emitted unchanged, not the parsed double.
                        if (double.TryParse(atai.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out num))
                        {
                            ret_val = atai.ToString();
                        }
                        else
                        {
                            // Text that is not a number is stored as SQL null rather than raising
                            // an error. This is how the "NULL" placeholder for an empty poll
                            // interval ends up as null.
                            ret_val = "null";
                        }
                        break;
                    case 4:
                        // DateTime.Parse throws on text it cannot read. Nothing catches that here,
                        // so it propagates to the caller. The short-date string follows the
                        // current culture.
                        DateTime hi1 = DateTime.Parse(atai.ToString());
                        ret_val = "'" + hi1.ToShortDateString().ToString() + "'";
                        break;
                    default:
                        ret_val = "'" + atai.ToString().Replace("'", "''") + "'";
                        break;
                }

                return ret_val;
            }
            else
            {
                // Blank input is written as an unquoted null, so the column is cleared rather than
                // set to an empty string.
                return "null";
            }
        }

        /// <summary>
        /// When the form first appears, puts the cursor in the server address box and shows the
        /// connection-settings page.
        /// </summary>
        private void Settei_Shown(object sender, EventArgs e)
        {
            txt_cti_svr_addr.Focus();

            //メニュー選択（主設定を表示する）
            select_gamen("接続設定");
            // Selects the same entry in the menu list so the list matches the page that
            // select_gamen has just shown.
            lst_selector.SelectedItem = "接続設定";
        }

        /// <summary>
        /// アカウント区分の選択に応じて、IMAPアカウント入力欄の表示・非表示を切り替える。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cmb_AccountKbn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 hides the IMAP account box and both of its labels, and any other index shows
            // them. The handler reads Cmb_AccountKbn_1 directly rather than the sender, so it only
            // ever changes the first account's controls, whichever combo box raised it.
            if (Cmb_AccountKbn_1.SelectedIndex == 0)
            {
                //指定しない
                txt_imap_account_1.Visible = false;
                lbl_imap_tyuuigaki_1.Visible = false;
                lbl_imap_account_1.Visible = false;
            }
            else
            {
                //指定する
                txt_imap_account_1.Visible = true;
                // The note label is shown together with the box and its caption, so the three
                // controls always share one visibility state.
                lbl_imap_tyuuigaki_1.Visible = true;
                lbl_imap_account_1.Visible = true;
            }
        }
    }
}
