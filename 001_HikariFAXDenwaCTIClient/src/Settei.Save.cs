/*
 * Saves the settings dialog of the CTI client: after a confirmation prompt and validation, it
 * copies the form's controls into the application's user settings, saves them, and then writes
 * them to the database through input_setting_for_db. Each mail account with receive polling turned
 * on is test-checked first, and a failed check ends the handler before any setting is assigned.
 * Check boxes become string flags, mostly "1" or empty, and radio-button groups become numbered
 * codes with a fallback when no button is checked. The opacity trackbar value is stored multiplied
 * by ten, and the two mini-popup colors are stored as ARGB integers written in decimal text. When
 * the database write succeeds, the owning CTI_Client window gets the new server address and port,
 * and the dialog then closes with DialogResult.OK whether or not that write succeeded.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Net.Sockets;
using System.Web;
using System.Media;
using System.Security;
using log4net;
using MimeKit;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MailKit.Search;
using MailKit.Security;
using Microsoft.VisualBasic;
using System.ServiceModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using GhostscriptSharp;
using System.Net.Mail;
using System.Drawing.Printing;

namespace Hikari_FAX_Denwa_CTI_Client {
    public partial class Settei : Form {
        /// <summary>
        /// Handles the register button. Steps run in a fixed order: confirm, validate the form,
        /// test each polling-enabled mail account, assign all settings, save them locally, write
        /// them to the database, update the owner window, then close. Stopping at any step before
        /// the assignments leaves the stored settings untouched.
        /// </summary>
        private void btn_input_Click(object sender, System.EventArgs e) {
            // The whole flow runs inside this try, so any exception, including one from a mail
            // check or the database step, shows its message and resets the cursor instead of
            // closing the dialog.
            try {
                // Only OK continues. Cancel ends the handler with nothing changed and the dialog
                // still open.
                if (Logs_MessageBox.Show("設定を登録してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                    // When inp_check returns false, the handler does nothing more here and the
                    // dialog stays open for correction.
                    if (inp_check()) {
                        // The account checks run in the order 1, 2, 3, and each one is preceded by
                        // a warning that tells the user to clear the polling box to skip that
                        // check.
                        if (chk_receive_poring_1.Checked) {
                            Logs_MessageBox.Show(
                                "入力したメール１アカウント設定で" + "\r\n" +
                                "メールが正しく受信できるかチェックを行います。" + "\r\n" + "\r\n" +
                                "チェックが不要の場合は、受信ポーリング開始のチェックを外してください。",
                                "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A failed check for account 1 returns before the cursor changes and
                            // before any setting is assigned, so accounts 2 and 3 are not checked
                            // either.
                            if (!inp_mail_check_1()) return;
                        }
                        // Account 2 is checked only after account 1 passed or was skipped because
                        // its polling box was cleared.
                        if (chk_receive_poring_2.Checked) {
                            Logs_MessageBox.Show(
                                "入力したメール２アカウント設定で" + "\r\n" +
                                "メールが正しく受信できるかチェックを行います。" + "\r\n" + "\r\n" +
                                "チェックが不要の場合は、受信ポーリング開始のチェックを外してください。",
                                "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A failed check for account 2 stops the save in the same way as for
                            // account 1.
                            if (!inp_mail_check_2()) return;
                        }
                        // Account 3 is checked only when both earlier accounts passed or were
                        // skipped.
                        if (chk_receive_poring_3.Checked) {
                            Logs_MessageBox.Show(
                                "入力したメール３アカウント設定で" + "\r\n" +
                                "メールが正しく受信できるかチェックを行います。" + "\r\n" + "\r\n" +
                                "チェックが不要の場合は、受信ポーリング開始のチェックを外してください。",
                                "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A failed check for account 3 also returns with nothing assigned.
                            if (!inp_mail_check_3()) return;
                        }
                        // The wait cursor is set only after every check has passed. It is reset
                        // after the close sequence below, or in the catch block if something
                        // throws.
                        Cursor.Current = Cursors.WaitCursor;
                        // From here on, values are assigned to the in-memory settings object.
                        // Nothing reaches storage until Save is called further down. If an
                        // exception is thrown before that, the values assigned so far remain
                        // changed in memory for the running process, but they are not persisted.
                        Properties.Settings.Default.cti_svr_addr = txt_cti_svr_addr.Text;
                        // The port is stored as the raw text box string. It is not parsed into a
                        // number here, so its format depends on inp_check.
                        Properties.Settings.Default.listen_port = txt_listen_port.Text;
                        // The display timer is also kept as text, exactly as typed.
                        Properties.Settings.Default.disp_timer = txt_disp_timer.Text;
                        // This port setting keeps the control name as its key and stores the text
                        // unparsed.
                        Properties.Settings.Default.txt_smart_connect_port = txt_smart_connect_port.Text;
                        //システム設定（自動同期）
                        if (chk_auto_douki.Checked)
                        {
                            // Check boxes are encoded as "1" when checked and an empty string when
                            // not. Most flags below follow this rule, with a few exceptions that
                            // are noted where they occur.
                            Properties.Settings.Default.chk_auto_douki = "1";
                        }
                        else
                        {
                            Properties.Settings.Default.chk_auto_douki = "";
                        }
                        // The sync combos store their displayed Text, not a selected index. Code
                        // that reads them back must match the exact item wording.
                        Properties.Settings.Default.cmb_douki_kokyaku = cmb_douki_kokyaku.Text;
                        Properties.Settings.Default.cmb_douki_tyakushin = cmb_douki_tyakushin.Text;
                        Properties.Settings.Default.cmb_douki_fax = cmb_douki_fax.Text;
                        Properties.Settings.Default.cmb_douki_m2f = cmb_douki_m2f.Text;
                        Properties.Settings.Default.cmb_douki_settei = cmb_douki_settei.Text;
                        //ポップアップ
                        if (chk_popup.Checked) {
                            // The popup flag uses the same "1" or empty encoding.
                            Properties.Settings.Default.chk_popup = "1";
                        } else {
                            Properties.Settings.Default.chk_popup = "";
                        }
                        //着信
                        if (chk_tyakushin.Checked) {
                            // The incoming-call flag uses the same encoding.
                            Properties.Settings.Default.chk_tyakushin = "1";
                        } else {
                            Properties.Settings.Default.chk_tyakushin = "";
                        }
                        //電話番号自動検索
                        if (chk_telno_kensaku.Checked) {
                            // The flag for automatic phone-number lookup uses the same encoding.
                            Properties.Settings.Default.chk_telno_kensaku = "1";
                        } else {
                            Properties.Settings.Default.chk_telno_kensaku = "";
                        }
                        //FAX着信メール通知
                        if (chk_tyakushin_mail.Checked) {
                            // The flag for FAX arrival mail notice uses the same encoding.
                            Properties.Settings.Default.chk_tyakushin_mail = "1";
                        } else {
                            Properties.Settings.Default.chk_tyakushin_mail = "";
                        }
                        //FAX着信LINE通知
                        if (chk_tyakushin_line.Checked) {
                            // The flag for FAX arrival LINE notice uses the same encoding.
                            Properties.Settings.Default.chk_tyakushin_line = "1";
                        } else {
                            Properties.Settings.Default.chk_tyakushin_line = "";
                        }
                        //管理者用登録を許可
                        if (chk_mail_account.Checked) {
                            // The admin-registration flag is read from the check box named
                            // chk_mail_account, and it is saved under the setting with that same
                            // name.
                            Properties.Settings.Default.chk_mail_account = "1";
                        } else {
                            Properties.Settings.Default.chk_mail_account = "";
                        }
                        //メッセージ
                        Properties.Settings.Default.tou_mess = txt_tou_mongon1.Text;
                        // The replay counts are kept as text, so a count like "3" is stored as the
                        // string "3".
                        Properties.Settings.Default.tou_saisei_kaisu = txt_tou_saisei_kaisu.Text;
                        Properties.Settings.Default.mitou_mess1 = txt_mitou_mongon1.Text;
                        Properties.Settings.Default.mitou_mess2 = txt_mitou_mongon2.Text;
                        Properties.Settings.Default.mitou_saisei_kaisu = txt_mitou_saisei_kaisu.Text;
                        //音声
                        Properties.Settings.Default.wav_file = txt_wav_fname.Text;
                        //着信時の動作 
                        if (rbtn_onsei.Checked) {
                            // The action on an incoming call is coded 1, 2 or 3 by radio button.
                            // When no button is checked, it falls back to "1", so this setting is
                            // never left empty.
                            Properties.Settings.Default.tyakushin_dousa = "1";
                        } else if (rbtn_oto.Checked) {
                            Properties.Settings.Default.tyakushin_dousa = "2";
                        } else if (rbtn_none.Checked) {
                            Properties.Settings.Default.tyakushin_dousa = "3";
                        } else {
                            Properties.Settings.Default.tyakushin_dousa = "1";
                        }
                        //受信アカウント１
                        Properties.Settings.Default.IMAP4_AccountNM = txt_imap_account_1.Text;
                        // Account 1 uses the unsuffixed setting names. Accounts 2 and 3 repeat the
                        // same fields with the suffix 2 or 3.
                        Properties.Settings.Default.Recv_Poring = txt_receive_poring_1.Text;
                        if (chk_receive_poring_1.Checked) {
                            // The polling flag uses "ON" and "OFF", not the "1" or empty encoding
                            // used by the other check boxes.
                            Properties.Settings.Default.Recv_Poring_Flag = "ON";
                        } else {
                            Properties.Settings.Default.Recv_Poring_Flag = "OFF";
                        }
                        Properties.Settings.Default.USER_NM = Txt_Name_1.Text;
                        Properties.Settings.Default.Mail = Txt_MailAddress_1.Text;
                        // The account type is matched against the full-width strings "ＰＯＰ３" and
                        // "ＩＭＡＰ", giving "1" or "2". Any other text, including half-width "POP3",
                        // is stored as an empty string.
                        if (Cmb_AccountKbn_1.Text == "ＰＯＰ３") {
                            Properties.Settings.Default.AccountKbn = "1";
                        } else if (Cmb_AccountKbn_1.Text == "ＩＭＡＰ") {
                            Properties.Settings.Default.AccountKbn = "2";
                        } else {
                            Properties.Settings.Default.AccountKbn = "";
                        }
                        // Server addresses and ports are copied as text without trimming or
                        // parsing.
                        Properties.Settings.Default.RecvSvr_Addr = Txt_RecvMail_SvrAddr_1.Text;
                        Properties.Settings.Default.RecvSvr_Port = Txt_RecvMail_SvrPort_1.Text;
                        Properties.Settings.Default.SendSvr_Addr = Txt_SendMail_SvrAddr_1.Text;
                        Properties.Settings.Default.SendSvr_Port = Txt_SendMail_SvrPort_1.Text;
                        // The SSL and SMTP-auth check boxes use the "1" or empty encoding.
                        if (Chk_RecvMail_SSL_1.Checked) {
                            Properties.Settings.Default.RecvSvr_SSL = "1";
                        } else {
                            Properties.Settings.Default.RecvSvr_SSL = "";
                        }
                        if (Chk_SendMail_SSL_1.Checked) {
                            Properties.Settings.Default.SendSvr_SSL = "1";
                        } else {
                            Properties.Settings.Default.SendSvr_SSL = "";
                        }
                        if (Chk_SMTP_1.Checked) {
                            Properties.Settings.Default.SMTP_Auth = "1";
                        } else {
                            Properties.Settings.Default.SMTP_Auth = "";
                        }
                        // The authentication method is stored as the displayed combo text.
                        Properties.Settings.Default.SMTP_Auth_Houshiki = cmb_ninsyo_houshiki_1.Text;
                        Properties.Settings.Default.AccountNM = Txt_Account_1.Text;
                        // The password is copied exactly as it appears in the text box.
                        Properties.Settings.Default.MPasswd = Txt_MPasswd_1.Text;
                        //受信アカウント２
                        Properties.Settings.Default.IMAP4_AccountNM2 = txt_imap_account_2.Text;
                        // Account 2 mirrors account 1 field by field. Its polling flag again uses
                        // "ON" or "OFF".
                        Properties.Settings.Default.Recv_Poring2 = txt_receive_poring_2.Text;
                        if (chk_receive_poring_2.Checked) {
                            Properties.Settings.Default.Recv_Poring_Flag2 = "ON";
                        } else {
                            Properties.Settings.Default.Recv_Poring_Flag2 = "OFF";
                        }
                        Properties.Settings.Default.USER_NM2 = Txt_Name_2.Text;
                        Properties.Settings.Default.Mail2 = Txt_MailAddress_2.Text;
                        // The same full-width comparison applies to account 2's type. Unmatched
                        // text becomes an empty string.
                        if (Cmb_AccountKbn_2.Text == "ＰＯＰ３") {
                            Properties.Settings.Default.AccountKbn2 = "1";
                        } else if (Cmb_AccountKbn_2.Text == "ＩＭＡＰ") {
                            Properties.Settings.Default.AccountKbn2 = "2";
                        } else {
                            Properties.Settings.Default.AccountKbn2 = "";
                        }
                        Properties.Settings.Default.RecvSvr_Addr2 = Txt_RecvMail_SvrAddr_2.Text;
                        Properties.Settings.Default.RecvSvr_Port2 = Txt_RecvMail_SvrPort_2.Text;
                        Properties.Settings.Default.SendSvr_Addr2 = Txt_SendMail_SvrAddr_2.Text;
                        Properties.Settings.Default.SendSvr_Port2 = Txt_SendMail_SvrPort_2.Text;
                        if (Chk_RecvMail_SSL_2.Checked) {
                            Properties.Settings.Default.RecvSvr_SSL2 = "1";
                        } else {
                            Properties.Settings.Default.RecvSvr_SSL2 = "";
                        }
                        if (Chk_SendMail_SSL_2.Checked) {
                            Properties.Settings.Default.SendSvr_SSL2 = "1";
                        } else {
                            Properties.Settings.Default.SendSvr_SSL2 = "";
                        }
                        if (Chk_SMTP_2.Checked) {
                            Properties.Settings.Default.SMTP_Auth2 = "1";
                        } else {
                            Properties.Settings.Default.SMTP_Auth2 = "";
                        }
                        // Account 2's authentication method, account name and password are stored
                        // the same way as account 1's.
                        Properties.Settings.Default.SMTP_Auth_Houshiki2 = cmb_ninsyo_houshiki_2.Text;
                        Properties.Settings.Default.AccountNM2 = Txt_Account_2.Text;
                        Properties.Settings.Default.MPasswd2 = Txt_MPasswd_2.Text;
                        //受信アカウント３
                        Properties.Settings.Default.IMAP4_AccountNM3 = txt_imap_account_3.Text;
                        // Account 3 follows the identical pattern with the suffix 3.
                        Properties.Settings.Default.Recv_Poring3 = txt_receive_poring_3.Text;
                        if (chk_receive_poring_3.Checked) {
                            Properties.Settings.Default.Recv_Poring_Flag3 = "ON";
                        } else {
                            Properties.Settings.Default.Recv_Poring_Flag3 = "OFF";
                        }
                        Properties.Settings.Default.USER_NM3 = Txt_Name_3.Text;
                        Properties.Settings.Default.Mail3 = Txt_MailAddress_3.Text;
                        // The account 3 type is mapped to "1", "2" or an empty string, as for the
                        // other two accounts.
                        if (Cmb_AccountKbn_3.Text == "ＰＯＰ３") {
                            Properties.Settings.Default.AccountKbn3 = "1";
                        } else if (Cmb_AccountKbn_3.Text == "ＩＭＡＰ") {
                            Properties.Settings.Default.AccountKbn3 = "2";
                        } else {
                            Properties.Settings.Default.AccountKbn3 = "";
                        }
                        Properties.Settings.Default.RecvSvr_Addr3 = Txt_RecvMail_SvrAddr_3.Text;
                        Properties.Settings.Default.RecvSvr_Port3 = Txt_RecvMail_SvrPort_3.Text;
                        Properties.Settings.Default.SendSvr_Addr3 = Txt_SendMail_SvrAddr_3.Text;
                        Properties.Settings.Default.SendSvr_Port3 = Txt_SendMail_SvrPort_3.Text;
                        if (Chk_RecvMail_SSL_3.Checked) {
                            Properties.Settings.Default.RecvSvr_SSL3 = "1";
                        } else {
                            Properties.Settings.Default.RecvSvr_SSL3 = "";
                        }
                        if (Chk_SendMail_SSL_3.Checked) {
                            Properties.Settings.Default.SendSvr_SSL3 = "1";
                        } else {
                            Properties.Settings.Default.SendSvr_SSL3 = "";
                        }
                        if (Chk_SMTP_3.Checked) {
                            Properties.Settings.Default.SMTP_Auth3 = "1";
                        } else {
                            Properties.Settings.Default.SMTP_Auth3 = "";
                        }
                        // These are the last account 3 fields, stored as plain text like those of
                        // the other accounts.
                        Properties.Settings.Default.SMTP_Auth_Houshiki3 = cmb_ninsyo_houshiki_3.Text;
                        Properties.Settings.Default.AccountNM3 = Txt_Account_3.Text;
                        Properties.Settings.Default.MPasswd3 = Txt_MPasswd_3.Text;
                        //FAX通知先１
                        if (chk_mail_1.Checked) {
                            // The three FAX notify-target check boxes each store "1" or an empty
                            // string. Target n lines up with address n, character code n and
                            // document type n below.
                            Properties.Settings.Default.Tsuuchi1 = "1";
                        } else {
                            Properties.Settings.Default.Tsuuchi1 = "";
                        }
                        //FAX通知先２
                        if (chk_mail_2.Checked) {
                            Properties.Settings.Default.Tsuuchi2 = "1";
                        } else {
                            Properties.Settings.Default.Tsuuchi2 = "";
                        }
                        //FAX通知先３
                        if (chk_mail_3.Checked) {
                            Properties.Settings.Default.Tsuuchi3 = "1";
                        } else {
                            Properties.Settings.Default.Tsuuchi3 = "";
                        }
                        //通知先メールアドレス
                        Properties.Settings.Default.Tsuuchi_Maddr_1 = Txt_tsuuchisakiMailAddr_1.Text;
                        // The notify addresses are saved as typed. No address format is checked in
                        // this handler.
                        Properties.Settings.Default.Tsuuchi_Maddr_2 = Txt_tsuuchisakiMailAddr_2.Text;
                        Properties.Settings.Default.Tsuuchi_Maddr_3 = Txt_tsuuchisakiMailAddr_3.Text;
                        //文字コード
                        Properties.Settings.Default.MojiCode1 = Cmb_MojiCode_1.Text;
                        // Character code and document type for each target are stored as the
                        // combo's displayed text.
                        Properties.Settings.Default.MojiCode2 = Cmb_MojiCode_2.Text;
                        Properties.Settings.Default.MojiCode3 = Cmb_MojiCode_3.Text;
                        //文書種類
                        Properties.Settings.Default.Syurui1 = Cmb_Syurui_1.Text;
                        // The second and third document types follow the same text-based storage.
                        Properties.Settings.Default.Syurui2 = Cmb_Syurui_2.Text;
                        Properties.Settings.Default.Syurui3 = Cmb_Syurui_3.Text;
                        //メールタイトル
                        Properties.Settings.Default.Mail_Title = txt_mail_title.Text;
                        //通知方法　お知らせ
                        if (rbtn_tsuuchi_all.Checked && !rbtn_tsuuchi_kokyaku.Checked) {
                            // "1" is stored only when the all-targets button is on and the
                            // customer button is off, and "2" only for the reverse. Both on or
                            // both off stores an empty string.
                            Properties.Settings.Default.Oshirase = "1";
                        } else if (!rbtn_tsuuchi_all.Checked && rbtn_tsuuchi_kokyaku.Checked) {
                            Properties.Settings.Default.Oshirase = "2";
                        } else {
                            Properties.Settings.Default.Oshirase = "";
                        }
                        //通知方法　通知方法
                        if (rbtn_kitei.Checked) {
                            // The notify method is "1" for the standard button, "2" for the custom
                            // button, and an empty string when neither is checked.
                            Properties.Settings.Default.chk_mail_tsuuchi_houhou = "1";
                        } else if (rbtn_customize.Checked) {
                            Properties.Settings.Default.chk_mail_tsuuchi_houhou = "2";
                        } else {
                            Properties.Settings.Default.chk_mail_tsuuchi_houhou = "";
                        }
                        //Web通知
                        if (chk_web_1.Checked) {
                            // The five Web notice check boxes each store "1" or an empty string,
                            // matched by index to the site names and URLs below.
                            Properties.Settings.Default.chk_web_1 = "1";
                        } else {
                            Properties.Settings.Default.chk_web_1 = "";
                        }
                        if (chk_web_2.Checked) {
                            Properties.Settings.Default.chk_web_2 = "1";
                        } else {
                            Properties.Settings.Default.chk_web_2 = "";
                        }
                        if (chk_web_3.Checked) {
                            Properties.Settings.Default.chk_web_3 = "1";
                        } else {
                            Properties.Settings.Default.chk_web_3 = "";
                        }
                        if (chk_web_4.Checked) {
                            Properties.Settings.Default.chk_web_4 = "1";
                        } else {
                            Properties.Settings.Default.chk_web_4 = "";
                        }
                        if (chk_web_5.Checked) {
                            Properties.Settings.Default.chk_web_5 = "1";
                        } else {
                            Properties.Settings.Default.chk_web_5 = "";
                        }
                        //業務リンクサイト
                        Properties.Settings.Default.site_1 = (txt_site_1.Text);
                        // Site name n pairs with url_str_n. Both are copied as typed.
                        Properties.Settings.Default.site_2 = (txt_site_2.Text);
                        Properties.Settings.Default.site_3 = (txt_site_3.Text);
                        Properties.Settings.Default.site_4 = (txt_site_4.Text);
                        Properties.Settings.Default.site_5 = (txt_site_5.Text);
                        //URL
                        Properties.Settings.Default.url_str_1 = (txt_url_1.Text);
                        // URLs are stored without any validation or encoding.
                        Properties.Settings.Default.url_str_2 = (txt_url_2.Text);
                        Properties.Settings.Default.url_str_3 = (txt_url_3.Text);
                        Properties.Settings.Default.url_str_4 = (txt_url_4.Text);
                        Properties.Settings.Default.url_str_5 = (txt_url_5.Text);
                        //起動プログラムチェック
                        if (chk_prog1.Checked) {
                            // The five launch-program check boxes are paired by index with the
                            // timing combos and paths that follow.
                            Properties.Settings.Default.chk_prog1 = "1";
                        } else {
                            Properties.Settings.Default.chk_prog1 = "";
                        }
                        if (chk_prog2.Checked) {
                            Properties.Settings.Default.chk_prog2 = "1";
                        } else {
                            Properties.Settings.Default.chk_prog2 = "";
                        }
                        if (chk_prog3.Checked) {
                            Properties.Settings.Default.chk_prog3 = "1";
                        } else {
                            Properties.Settings.Default.chk_prog3 = "";
                        }
                        if (chk_prog4.Checked) {
                            Properties.Settings.Default.chk_prog4 = "1";
                        } else {
                            Properties.Settings.Default.chk_prog4 = "";
                        }
                        if (chk_prog5.Checked) {
                            Properties.Settings.Default.chk_prog5 = "1";
                        } else {
                            Properties.Settings.Default.chk_prog5 = "";
                        }
                        //起動プログラム起動次第
                        Properties.Settings.Default.cmb_prog_jikyoku1 = cmb_prog_jikyoku1.Text;
                        // Each launch timing is stored as its combo text.
                        Properties.Settings.Default.cmb_prog_jikyoku2 = cmb_prog_jikyoku2.Text;
                        Properties.Settings.Default.cmb_prog_jikyoku3 = cmb_prog_jikyoku3.Text;
                        Properties.Settings.Default.cmb_prog_jikyoku4 = cmb_prog_jikyoku4.Text;
                        Properties.Settings.Default.cmb_prog_jikyoku5 = cmb_prog_jikyoku5.Text;
                        //起動プログラムパス
                        Properties.Settings.Default.txt_prog_path1 = (txt_prog_path1.Text);
                        // Program paths are stored as typed, with no existence check here.
                        Properties.Settings.Default.txt_prog_path2 = (txt_prog_path2.Text);
                        Properties.Settings.Default.txt_prog_path3 = (txt_prog_path3.Text);
                        Properties.Settings.Default.txt_prog_path4 = (txt_prog_path4.Text);
                        Properties.Settings.Default.txt_prog_path5 = (txt_prog_path5.Text);
                        //起動ブラウザチェック
                        if (chk_brow1.Checked) {
                            // The five browser check boxes follow the same index pairing with the
                            // browser timing combos and URLs.
                            Properties.Settings.Default.chk_brow1 = "1";
                        } else {
                            Properties.Settings.Default.chk_brow1 = "";
                        }
                        if (chk_brow2.Checked) {
                            Properties.Settings.Default.chk_brow2 = "1";
                        } else {
                            Properties.Settings.Default.chk_brow2 = "";
                        }
                        if (chk_brow3.Checked) {
                            Properties.Settings.Default.chk_brow3 = "1";
                        } else {
                            Properties.Settings.Default.chk_brow3 = "";
                        }
                        if (chk_brow4.Checked) {
                            Properties.Settings.Default.chk_brow4 = "1";
                        } else {
                            Properties.Settings.Default.chk_brow4 = "";
                        }
                        if (chk_brow5.Checked) {
                            Properties.Settings.Default.chk_brow5 = "1";
                        } else {
                            Properties.Settings.Default.chk_brow5 = "";
                        }
                        //起動ブラウザ起動次第
                        Properties.Settings.Default.cmb_brow_jikyoku1 = cmb_brow_jikyoku1.Text;
                        // Browser launch timing is stored as combo text.
                        Properties.Settings.Default.cmb_brow_jikyoku2 = cmb_brow_jikyoku2.Text;
                        Properties.Settings.Default.cmb_brow_jikyoku3 = cmb_brow_jikyoku3.Text;
                        Properties.Settings.Default.cmb_brow_jikyoku4 = cmb_brow_jikyoku4.Text;
                        Properties.Settings.Default.cmb_brow_jikyoku5 = cmb_brow_jikyoku5.Text;
                        //起動ブラウザURL
                        Properties.Settings.Default.txt_brow_url1 = (txt_brow_url1.Text);
                        // Browser URLs are copied as typed.
                        Properties.Settings.Default.txt_brow_url2 = (txt_brow_url2.Text);
                        Properties.Settings.Default.txt_brow_url3 = (txt_brow_url3.Text);
                        Properties.Settings.Default.txt_brow_url4 = (txt_brow_url4.Text);
                        Properties.Settings.Default.txt_brow_url5 = (txt_brow_url5.Text);
                        //ポップアップ表示方法
                        if (rbtn_normal_size.Checked) {
                            // The popup style is coded 1 to 4 in the order normal, mini, none,
                            // toast. When no button is checked, it falls back to "1".
                            Properties.Settings.Default.popup_disp = "1";
                        } else if(rbtn_mini_size.Checked) {
                            Properties.Settings.Default.popup_disp = "2";
                        } else if(rbtn_no_disp.Checked) {
                            Properties.Settings.Default.popup_disp = "3";
                        } else if(rbtn_toast.Checked) {
                            Properties.Settings.Default.popup_disp = "4";
                        } else {
                            Properties.Settings.Default.popup_disp = "1";
                        }
                        //メモリモード時にトースト通知を行うかの設定
                        if (rbtn_toast_kitei.Checked) {
                            // Toast notice is "1" for the standard button and "2" otherwise, so
                            // unlike most flags here it is never empty.
                            Properties.Settings.Default.Toast_tuuchi = "1";
                        } else {
                            Properties.Settings.Default.Toast_tuuchi = "2";
                        }
                        //トースト通知のタイトル
                        Properties.Settings.Default.Toast_Title = (txt_toast_title.Text);
                        //メモリモード時ポップアップ表示をするかの設定
                        if (chk_no_disp_on_fax.Checked) {
                            // This flag for the popup in the FAX-related mode uses the "1" or
                            // empty encoding.
                            Properties.Settings.Default.chk_no_disp_on_fax = "1";
                        } else {
                            Properties.Settings.Default.chk_no_disp_on_fax = "";
                        }
                        //透明度
                        Properties.Settings.Default.trb_toumeido = (trb_toumeido.Value*10);
                        //通常サイズ表示位置
                        if (rbtn_normal_C.Checked) {
                            // The normal-size position codes are 0 for center, 1 for bottom-right,
                            // 2 for top-right, 3 for top-left and 4 for bottom-left, falling back
                            // to 0. These codes differ from the mini-size mapping that follows.
                            Properties.Settings.Default.disp_posi_normal = "0";   //中央
                        } else if(rbtn_normal_RB.Checked){
                            Properties.Settings.Default.disp_posi_normal = "1";   //右下
                        } else if(rbtn_normal_RT.Checked){
                            Properties.Settings.Default.disp_posi_normal = "2";   //右上
                        } else if (rbtn_normal_LT.Checked) {
                            Properties.Settings.Default.disp_posi_normal = "3";   //左上
                        }else if(rbtn_normal_LB.Checked){
                            Properties.Settings.Default.disp_posi_normal = "4";   //左下
                        }else {
                            Properties.Settings.Default.disp_posi_normal = "0";   //中央
                        }
                        //小サイズ表示位置
                        if (rbtn_mini_CT.Checked) {
                            // The mini-size codes are 0 for top-center, 1 for bottom-center, 2 for
                            // bottom-right, 3 for top-right, 4 for top-left and 5 for bottom-left,
                            // also falling back to 0. The same digit can mean different places in
                            // the two settings.
                            Properties.Settings.Default.disp_poji_mini = "0";      //中央上
                        } else if(rbtn_mini_CB.Checked){
                            Properties.Settings.Default.disp_poji_mini = "1";      //中央下
                        } else if(rbtn_mini_RB.Checked){
                            Properties.Settings.Default.disp_poji_mini = "2";      //右下
                        } else if (rbtn_mini_RT.Checked) {
                            Properties.Settings.Default.disp_poji_mini = "3";      //右上
                        } else if(rbtn_mini_LT.Checked){
                            Properties.Settings.Default.disp_poji_mini = "4";      //左上
                        }else if(rbtn_mini_LB.Checked){
                            Properties.Settings.Default.disp_poji_mini = "5";      //左下
                        }else {
                            Properties.Settings.Default.disp_poji_mini = "0";      //中央上
                        }
                        // 小サイズ  背景テキスト色
                        Properties.Settings.Default.popupMini_box_argb = txt_foreColor.BackColor.ToArgb().ToString();
                        // 小サイズ  背景色
                        Properties.Settings.Default.popupMini_back_argb = txt_backColor.BackColor.ToArgb().ToString();
                        //LINEトークチェック
                        if (chk_line_1.Checked) {
                            // The three LINE talk check boxes store "1" or an empty string, and
                            // each pairs by index with an access token and a document type.
                            Properties.Settings.Default.Line_Tsuuchi1 = "1";
                        } else {
                            Properties.Settings.Default.Line_Tsuuchi1 = "";
                        }
                        if (chk_line_2.Checked) {
                            Properties.Settings.Default.Line_Tsuuchi2 = "1";
                        } else {
                            Properties.Settings.Default.Line_Tsuuchi2 = "";
                        }
                        if (chk_line_3.Checked) {
                            Properties.Settings.Default.Line_Tsuuchi3 = "1";
                        } else {
                            Properties.Settings.Default.Line_Tsuuchi3 = "";
                        }
                        //LINEトークアクセストークン
                        Properties.Settings.Default.Line_AccessToken1 = (txt_line_access_token_1.Text);
                        // Access tokens are stored in plain text exactly as entered.
                        Properties.Settings.Default.Line_AccessToken2 = (txt_line_access_token_2.Text);
                        Properties.Settings.Default.Line_AccessToken3 = (txt_line_access_token_3.Text);
                        //通知する文書種類
                        Properties.Settings.Default.Line_Syurui1 = (cmb_line_syurui_1.Text);
                        // The LINE document types are stored as combo text.
                        Properties.Settings.Default.Line_Syurui2 = (cmb_line_syurui_2.Text);
                        Properties.Settings.Default.Line_Syurui3 = (cmb_line_syurui_3.Text);
                        //通知されるタイトル
                        Properties.Settings.Default.Line_Title = (txt_line_title.Text);
                        //通知方法　お知らせ
                        if (rbtn_line_tsuuchi_all.Checked && !rbtn_line_tsuuchi_kokyaku.Checked) {
                            // This uses the same two-button rule as the mail notice: "1" or "2"
                            // only when exactly the matching button is on, otherwise an empty
                            // string.
                            Properties.Settings.Default.Line_Oshirase = "1";
                        } else if (!rbtn_line_tsuuchi_all.Checked && rbtn_line_tsuuchi_kokyaku.Checked) {
                            Properties.Settings.Default.Line_Oshirase = "2";
                        } else {
                            Properties.Settings.Default.Line_Oshirase = "";
                        }
                        //通知方法　通知方法
                        if (rbtn_line_kitei.Checked) {
                            // The LINE notify method is "1" for standard, "2" for custom, or an
                            // empty string when neither is checked.
                            Properties.Settings.Default.Line_chk_tsuuchi_houhou = "1";
                        } else if (rbtn_line_customize.Checked) {
                            Properties.Settings.Default.Line_chk_tsuuchi_houhou = "2";
                        } else {
                            Properties.Settings.Default.Line_chk_tsuuchi_houhou = "";
                        }
                        
                        // This writes all the assigned values to the user settings store. It
                        // happens before the database step, so a later database failure still
                        // leaves the local settings saved.
                        Properties.Settings.Default.Save();
                        // The database write reports success with its boolean result. On true, the
                        // owner window's address and port boxes are refreshed from the values just
                        // saved. On false, only an error is shown.
                        if (input_setting_for_db()) {
                            // After this message, the owner is cast to CTI_Client. If the owner is
                            // null or of another type, the exception goes to the catch block: the
                            // dialog stays open even though both the local save and the database
                            // write have already finished.
                            Logs_MessageBox.Show("設定を登録しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            ((CTI_Client)Owner).textBoxIp.Text = Properties.Settings.Default.cti_svr_addr;
                            ((CTI_Client)Owner).textBoxPortNo.Text = Properties.Settings.Default.listen_port;
                        } else {
                            // A database failure does not undo the local Save above. The dialog
                            // still goes on to close with OK.
                            Logs_MessageBox.Show("設定の登録に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // The cursor is restored before closing, on both the success and failure
                        // paths.
                        Cursor.Current = Cursors.Default;
                        // The caller sees DialogResult.OK even when the database write failed.
                        // Only the earlier returns, Cancel and exceptions leave the dialog without
                        // this result.
                        this.DialogResult = DialogResult.OK;
                        // Close ends the dialog after the result has been set.
                        this.Close();
                    }
                }
            } catch (Exception ex) {
                // Only the exception message is shown. The dialog is not closed, so the user can
                // correct the input and try again.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // This resets the wait cursor, which may have been set before the exception
                // occurred.
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
