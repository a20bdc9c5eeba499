/*
 * Validates the whole settings form before it is accepted. inp_check walks the fields in a fixed
 * page order and stops at the first failure. Each failure shows a warning through Logs_MessageBox,
 * switches to the page named by a literal string via select_gamen, and keeps lst_selector on that
 * page. It also focuses the offending control and, for mail accounts, selects the account's tab.
 * Fields tied to an option are checked only while that option is on, while the connection settings
 * and all three mail accounts are always required.
 */
using System.Windows.Forms;
using System.IO.Ports;
using log4net;

using System.Security.Policy;
using System.Web;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using AutoUpdaterDotNET;
using System.Net.Sockets;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Settei : Form
    {
        /// <summary>
        /// Returns false at the first failing rule and true only after all rules pass. The order of
        /// the blocks decides which error the user sees when several fields are wrong. The page
        /// names passed to select_gamen and lst_selector must match the list items exactly.
        /// </summary>
        private bool inp_check()
        {
            // Connection page: the CTI server address is required, and it must then pass
            // CheckIPAddress.
            if (string.IsNullOrEmpty(txt_cti_svr_addr.Text))
            {
                Logs_MessageBox.Show("CTIサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // select_gamen shows the page directly, and assigning SelectedItem keeps the list
                // highlight in step. When that assignment changes the selection, its
                // SelectedIndexChanged handler calls select_gamen again with the same name.
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_cti_svr_addr.Focus();
                return false;
            }

            // The address format rule is whatever CheckIPAddress accepts; the empty case never
            // reaches it because of the check above.
            if (!CheckIPAddress(txt_cti_svr_addr.Text))
            {
                Logs_MessageBox.Show("CTIサーバーアドレスの入力に誤りがあります。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_cti_svr_addr.Focus();
                return false;
            }

            // The listen port goes through three steps in order: present, numeric, then at least
            // 1000.
            if (string.IsNullOrEmpty(txt_listen_port.Text))
            {
                Logs_MessageBox.Show("ポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_listen_port.Focus();
                return false;
            }

            // Only text that IsNumeric accepts goes on to int.Parse below, so a non-numeric entry
            // gets this message instead of the range one.
            if (!Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_listen_port.Text))
            {
                Logs_MessageBox.Show("ポート番号が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_listen_port.Focus();
                return false;
            }

            // int.Parse is reached only after the emptiness and IsNumeric checks. For example,
            // "999" is rejected here while "1000" passes.
            if (int.Parse(txt_listen_port.Text) < 1000)
            {
                Logs_MessageBox.Show("ポート番号には1000以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_listen_port.Focus();
                return false;
            }

            // The display timer must be present and numeric.
            if (string.IsNullOrEmpty(txt_disp_timer.Text))
            {
                Logs_MessageBox.Show("表示タイマーが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_disp_timer.Focus();
                return false;
            }

            // The timer text must pass IsNumeric, but its value is not parsed or range-checked in
            // this method.
            if (!Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_disp_timer.Text))
            {
                Logs_MessageBox.Show("表示タイマーが数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_disp_timer.Focus();
                return false;
            }

            // Voice notification fields are checked only while the voice option is selected; with
            // another option they may stay empty.
            if (rbtn_onsei.Checked)
            {
                // Registered-number case: a play count that is present and numeric, plus one
                // phrase.
                if (string.IsNullOrEmpty(txt_tou_saisei_kaisu.Text))
                {
                    Logs_MessageBox.Show("電話番号が登録済み時の再生回数が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_tou_saisei_kaisu.Focus();
                    return false;
                }

                // No minimum is applied to the play count here, only the numeric form.
                if (!Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_tou_saisei_kaisu.Text))
                {
                    Logs_MessageBox.Show("電話番号が登録済み時の再生回数が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_tou_saisei_kaisu.Focus();
                    return false;
                }

                // A registered caller needs a single phrase field, whereas the unregistered case
                // below requires two halves.
                if (string.IsNullOrEmpty(txt_tou_mongon1.Text))
                {
                    Logs_MessageBox.Show("電話番号が登録済み時の文言が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_tou_mongon1.Focus();
                    return false;
                }

                // The unregistered-number case has its own play count, checked the same way.
                if (string.IsNullOrEmpty(txt_mitou_saisei_kaisu.Text))
                {
                    Logs_MessageBox.Show("電話番号が未登録時の再生回数が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_mitou_saisei_kaisu.Focus();
                    return false;
                }

                if (!Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_mitou_saisei_kaisu.Text))
                {
                    Logs_MessageBox.Show("電話番号が未登録時の再生回数が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_mitou_saisei_kaisu.Focus();
                    return false;
                }

                // Both the first and the second half of the unregistered-number phrase are
                // required, each with its own message.
                if (string.IsNullOrEmpty(txt_mitou_mongon1.Text))
                {
                    Logs_MessageBox.Show("電話番号が未登録時の文言前半が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_mitou_mongon1.Focus();
                    return false;
                }

                // A separate message for the second half lets the user tell which half is missing.
                if (string.IsNullOrEmpty(txt_mitou_mongon2.Text))
                {
                    Logs_MessageBox.Show("電話番号が未登録時の文言後半が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_mitou_mongon2.Focus();
                    return false;
                }
            }

            // Sound-file notification needs only a non-empty WAV path; the file itself is not
            // opened here.
            if (rbtn_oto.Checked)
            {
                if (string.IsNullOrEmpty(txt_wav_fname.Text))
                {
                    Logs_MessageBox.Show("WAVファイルのパス名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_wav_fname.Focus();
                    return false;
                }
            }

            // Mail account 1: these checks run unconditionally, so every listed field of the first
            // account must be filled whatever notification options are chosen.
            if (string.IsNullOrEmpty(Txt_Name_1.Text))
            {
                Logs_MessageBox.Show("名前が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Name_1.Focus();
                // Account fields sit on tab pages, so besides switching the page, the matching
                // account tab is brought to the front.
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // The address is tested only for presence, not for mail-address format.
            if (string.IsNullOrEmpty(Txt_MailAddress_1.Text))
            {
                Logs_MessageBox.Show("電子メールアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MailAddress_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // Receiving server address, presence only.
            if (string.IsNullOrEmpty(Txt_RecvMail_SvrAddr_1.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrAddr_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // Server ports here are checked only for presence, unlike the CTI listen port, which
            // is also parsed and range-checked.
            if (string.IsNullOrEmpty(Txt_RecvMail_SvrPort_1.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrPort_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // The sending server address and port follow the receiving pair with the same
            // presence-only rule.
            if (string.IsNullOrEmpty(Txt_SendMail_SvrAddr_1.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrAddr_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrPort_1.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrPort_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // Polling interval: present, numeric, then at least 1.
            if (string.IsNullOrEmpty(txt_receive_poring_1.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // IsNumeric runs before TryParse, so a non-numeric entry gets the "not a number"
            // message instead of the minimum-value one.
            if (!Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_receive_poring_1.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // An out variable declared in an if condition stays in scope for the rest of the
            // method, so each account uses a new name (int1, int2, int3). If TryParse fails even
            // though IsNumeric passed, the minimum check is skipped and the field is accepted. For
            // "0" it succeeds and 0 < 1 is rejected; "5" passes.
            if (int.TryParse(txt_receive_poring_1.Text, out int int1))
            {
                if (int1 < 1)
                {
                    Logs_MessageBox.Show("受信ポーリング間隔は１以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールアカウント設定");
                    lst_selector.SelectedItem = "メールアカウント設定";
                    txt_receive_poring_1.Focus();
                    tabControl1.SelectedTab = tab_mail_1;
                    return false;
                }
            }

            // Account name and password close out account 1; only emptiness is tested.
            if (string.IsNullOrEmpty(Txt_Account_1.Text))
            {
                Logs_MessageBox.Show("アカウント名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Account_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // The password is tested only for presence, and the message names the field, never its
            // content.
            if (string.IsNullOrEmpty(Txt_MPasswd_1.Text))
            {
                Logs_MessageBox.Show("パスワードが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MPasswd_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // Mail account 2 repeats account 1's rules field for field, selecting tab_mail_2 on
            // failure; it is just as mandatory as account 1.
            if (string.IsNullOrEmpty(Txt_Name_2.Text))
            {
                Logs_MessageBox.Show("名前が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Name_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            // Account 2's address is tested for presence only, as for account 1.
            if (string.IsNullOrEmpty(Txt_MailAddress_2.Text))
            {
                Logs_MessageBox.Show("電子メールアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MailAddress_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_RecvMail_SvrAddr_2.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrAddr_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            // Port presence only, as for account 1.
            if (string.IsNullOrEmpty(Txt_RecvMail_SvrPort_2.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrPort_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrAddr_2.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrAddr_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrPort_2.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrPort_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            // Same three-step polling rule as account 1.
            if (string.IsNullOrEmpty(txt_receive_poring_2.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            if (!Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_receive_poring_2.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            // int2 is a separate name because int1 is still in scope here.
            if (int.TryParse(txt_receive_poring_2.Text, out int int2))
            {
                if (int2 < 1)
                {
                    Logs_MessageBox.Show("受信ポーリング間隔は１以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールアカウント設定");
                    lst_selector.SelectedItem = "メールアカウント設定";
                    txt_receive_poring_2.Focus();
                    tabControl1.SelectedTab = tab_mail_2;
                    return false;
                }
            }

            if (string.IsNullOrEmpty(Txt_Account_2.Text))
            {
                Logs_MessageBox.Show("アカウント名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Account_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            // Last field of account 2; a failure here still selects tab_mail_2.
            if (string.IsNullOrEmpty(Txt_MPasswd_2.Text))
            {
                Logs_MessageBox.Show("パスワードが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MPasswd_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            // Mail account 3 follows the same rules again with tab_mail_3, so all three accounts
            // must be complete for the form to pass.
            if (string.IsNullOrEmpty(Txt_Name_3.Text))
            {
                Logs_MessageBox.Show("名前が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Name_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_MailAddress_3.Text))
            {
                Logs_MessageBox.Show("電子メールアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MailAddress_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_RecvMail_SvrAddr_3.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrAddr_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_RecvMail_SvrPort_3.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrPort_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrAddr_3.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrAddr_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrPort_3.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrPort_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            // Account 3's polling interval goes through the same present, numeric and minimum
            // steps.
            if (string.IsNullOrEmpty(txt_receive_poring_3.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (!Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_receive_poring_3.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            // Minimum of 1 for account 3's interval, using its own out variable int3.
            if (int.TryParse(txt_receive_poring_3.Text, out int int3))
            {
                if (int3 < 1)
                {
                    Logs_MessageBox.Show("受信ポーリング間隔は１以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールアカウント設定");
                    lst_selector.SelectedItem = "メールアカウント設定";
                    txt_receive_poring_3.Focus();
                    tabControl1.SelectedTab = tab_mail_3;
                    return false;
                }
            }

            // Account 3 name, presence only.
            if (string.IsNullOrEmpty(Txt_Account_3.Text))
            {
                Logs_MessageBox.Show("アカウント名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Account_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            // After account 3's password, the checks leave the account tabs and no longer set
            // tabControl1.
            if (string.IsNullOrEmpty(Txt_MPasswd_3.Text))
            {
                Logs_MessageBox.Show("パスワードが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MPasswd_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            // Mail notification targets: each address is required only when its own check box is
            // on, and the three boxes are independent.
            if (chk_mail_1.Checked)
            {
                if (string.IsNullOrEmpty(Txt_tsuuchisakiMailAddr_1.Text))
                {
                    Logs_MessageBox.Show("通知先メールアドレス1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時メール通知");
                    lst_selector.SelectedItem = "着信時メール通知";
                    Txt_tsuuchisakiMailAddr_1.Focus();
                    return false;
                }
            }

            // Address 2 is checked independently of addresses 1 and 3.
            if (chk_mail_2.Checked)
            {
                if (string.IsNullOrEmpty(Txt_tsuuchisakiMailAddr_2.Text))
                {
                    Logs_MessageBox.Show("通知先メールアドレス2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時メール通知");
                    lst_selector.SelectedItem = "着信時メール通知";
                    Txt_tsuuchisakiMailAddr_2.Focus();
                    return false;
                }
            }

            if (chk_mail_3.Checked)
            {
                if (string.IsNullOrEmpty(Txt_tsuuchisakiMailAddr_3.Text))
                {
                    Logs_MessageBox.Show("通知先メールアドレス3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時メール通知");
                    lst_selector.SelectedItem = "着信時メール通知";
                    Txt_tsuuchisakiMailAddr_3.Focus();
                    return false;
                }
            }

            // Rules shared by all mail targets apply once if at least one target is on: a subject
            // line, and one of the two notification-scope radio buttons.
            if (chk_mail_1.Checked || chk_mail_2.Checked || chk_mail_3.Checked)
            {
                if (string.IsNullOrEmpty(txt_mail_title.Text))
                {
                    Logs_MessageBox.Show("メールのタイトル（件名）（着信）が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時メール通知");
                    lst_selector.SelectedItem = "着信時メール通知";
                    txt_mail_title.Focus();
                    return false;
                }

                // Either radio button satisfies this rule. It fails only when neither is selected,
                // and focus then goes to the first of them.
                if (!rbtn_tsuuchi_all.Checked && !rbtn_tsuuchi_kokyaku.Checked)
                {
                    Logs_MessageBox.Show("通知設定のお知らせが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時メール通知");
                    lst_selector.SelectedItem = "着信時メール通知";
                    rbtn_tsuuchi_all.Focus();
                    return false;
                }
            }

            // Phone number search sites 1 to 5: an enabled site needs both a display name and a
            // URL, with the name checked first.
            if (chk_web_1.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_1.Text))
                {
                    Logs_MessageBox.Show("サイト名1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_1.Focus();
                    return false;
                }

                // The URL is tested only for presence; its form is not examined.
                if (string.IsNullOrEmpty(txt_url_1.Text))
                {
                    Logs_MessageBox.Show("URL文字列1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_1.Focus();
                    return false;
                }
            }

            // Site 2 follows the same pair of rules as site 1.
            if (chk_web_2.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_2.Text))
                {
                    Logs_MessageBox.Show("サイト名2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_2.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_url_2.Text))
                {
                    Logs_MessageBox.Show("URL文字列2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_2.Focus();
                    return false;
                }
            }

            // Site 3 is checked the same way as sites 1 and 2.
            if (chk_web_3.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_3.Text))
                {
                    Logs_MessageBox.Show("サイト名3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_3.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_url_3.Text))
                {
                    Logs_MessageBox.Show("URL文字列3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_3.Focus();
                    return false;
                }
            }

            if (chk_web_4.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_4.Text))
                {
                    Logs_MessageBox.Show("サイト名4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_4.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_url_4.Text))
                {
                    Logs_MessageBox.Show("URL文字列4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_4.Focus();
                    return false;
                }
            }

            // Site 5 is the last search-site slot; disabled slots are skipped entirely.
            if (chk_web_5.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_5.Text))
                {
                    Logs_MessageBox.Show("サイト名5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_5.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_url_5.Text))
                {
                    Logs_MessageBox.Show("URL文字列5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_5.Focus();
                    return false;
                }
            }

            // 着信時プログラム起動
            if (chk_prog1.Checked)
            {
                // Program launch slots: an enabled slot needs the number in cmb_prog_jikyoku and a
                // program path. The number is read through Text, so a typed value counts as well
                // as a picked one.
                if (string.IsNullOrEmpty(cmb_prog_jikyoku1.Text))
                {
                    Logs_MessageBox.Show("自局電話番号1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    cmb_prog_jikyoku1.Focus();
                    return false;
                }

                // Only non-emptiness of the path is tested here; the .exe filter applies only when
                // the path is picked through assign_program.
                if (string.IsNullOrEmpty(txt_prog_path1.Text))
                {
                    Logs_MessageBox.Show("起動プログラム1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    txt_prog_path1.Focus();
                    return false;
                }
            }
            // Slots 2 to 5 repeat slot 1 with their own controls and numbered messages.
            if (chk_prog2.Checked)
            {
                if (string.IsNullOrEmpty(cmb_prog_jikyoku2.Text))
                {
                    Logs_MessageBox.Show("自局電話番号2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    cmb_prog_jikyoku2.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_prog_path2.Text))
                {
                    Logs_MessageBox.Show("起動プログラム2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    txt_prog_path2.Focus();
                    return false;
                }
            }
            if (chk_prog3.Checked)
            {
                if (string.IsNullOrEmpty(cmb_prog_jikyoku3.Text))
                {
                    Logs_MessageBox.Show("自局電話番号3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    cmb_prog_jikyoku3.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_prog_path3.Text))
                {
                    Logs_MessageBox.Show("起動プログラム3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    txt_prog_path3.Focus();
                    return false;
                }
            }
            if (chk_prog4.Checked)
            {
                if (string.IsNullOrEmpty(cmb_prog_jikyoku4.Text))
                {
                    Logs_MessageBox.Show("自局電話番号4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    cmb_prog_jikyoku4.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_prog_path4.Text))
                {
                    Logs_MessageBox.Show("起動プログラム4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    txt_prog_path4.Focus();
                    return false;
                }
            }
            // Slot 5 is the last program slot; the browser slots follow.
            if (chk_prog5.Checked)
            {
                if (string.IsNullOrEmpty(cmb_prog_jikyoku5.Text))
                {
                    Logs_MessageBox.Show("自局電話番号5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    cmb_prog_jikyoku5.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_prog_path5.Text))
                {
                    Logs_MessageBox.Show("起動プログラム5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時プログラム起動");
                    lst_selector.SelectedItem = "着信時プログラム起動";
                    txt_prog_path5.Focus();
                    return false;
                }
            }
            // 着信時ブラウザ起動
            if (chk_brow1.Checked)
            {
                // Browser launch slots follow the program slots' pattern, with a URL in place of a
                // program path.
                if (string.IsNullOrEmpty(cmb_brow_jikyoku1.Text))
                {
                    Logs_MessageBox.Show("自局電話番号1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    cmb_brow_jikyoku1.Focus();
                    return false;
                }

                // The URL only has to be non-empty; its format is not examined.
                if (string.IsNullOrEmpty(txt_brow_url1.Text))
                {
                    Logs_MessageBox.Show("URL文字列1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    txt_brow_url1.Focus();
                    return false;
                }
            }
            if (chk_brow2.Checked)
            {
                if (string.IsNullOrEmpty(cmb_brow_jikyoku2.Text))
                {
                    Logs_MessageBox.Show("自局電話番号2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    cmb_brow_jikyoku2.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_brow_url2.Text))
                {
                    Logs_MessageBox.Show("URL文字列2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    txt_brow_url2.Focus();
                    return false;
                }
            }
            if (chk_brow3.Checked)
            {
                if (string.IsNullOrEmpty(cmb_brow_jikyoku3.Text))
                {
                    Logs_MessageBox.Show("自局電話番号3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    cmb_brow_jikyoku3.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_brow_url3.Text))
                {
                    Logs_MessageBox.Show("URL文字列3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    txt_brow_url3.Focus();
                    return false;
                }
            }
            if (chk_brow4.Checked)
            {
                if (string.IsNullOrEmpty(cmb_brow_jikyoku4.Text))
                {
                    Logs_MessageBox.Show("自局電話番号4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    cmb_brow_jikyoku4.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_brow_url4.Text))
                {
                    Logs_MessageBox.Show("URL文字列4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    txt_brow_url4.Focus();
                    return false;
                }
            }
            // Browser slot 5 is the last one before the LINE rules.
            if (chk_brow5.Checked)
            {
                if (string.IsNullOrEmpty(cmb_brow_jikyoku5.Text))
                {
                    Logs_MessageBox.Show("自局電話番号5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    cmb_brow_jikyoku5.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_brow_url5.Text))
                {
                    Logs_MessageBox.Show("URL文字列5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時ブラウザ起動");
                    lst_selector.SelectedItem = "着信時ブラウザ起動";
                    txt_brow_url5.Focus();
                    return false;
                }
            }
            // LINE通知
            if (chk_line_1.Checked)
            {
                // LINE targets: each access token is required only when its own check box is on.
                if (string.IsNullOrEmpty(txt_line_access_token_1.Text))
                {
                    Logs_MessageBox.Show("通知先LINEアクセストークン1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_access_token_1.Focus();
                    return false;
                }
            }
            // Token 2 is checked independently of tokens 1 and 3.
            if (chk_line_2.Checked)
            {
                if (string.IsNullOrEmpty(txt_line_access_token_2.Text))
                {
                    Logs_MessageBox.Show("通知先LINEアクセストークン2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_access_token_2.Focus();
                    return false;
                }
            }
            if (chk_line_3.Checked)
            {
                if (string.IsNullOrEmpty(txt_line_access_token_3.Text))
                {
                    Logs_MessageBox.Show("通知先LINEアクセストークン3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_access_token_3.Focus();
                    return false;
                }
            }
            // With any LINE target on, the LINE title and one of the two LINE notification-scope
            // radio buttons are required, like the mail rules above.
            if (chk_line_1.Checked || chk_line_2.Checked || chk_line_3.Checked)
            {
                if (string.IsNullOrEmpty(txt_line_title.Text))
                {
                    Logs_MessageBox.Show("タイトル（件名）（着信）が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_title.Focus();
                    return false;
                }
                // The check fails only when neither LINE scope radio button is selected, and focus
                // goes to rbtn_line_tsuuchi_all.
                if (!rbtn_line_tsuuchi_all.Checked && !rbtn_line_tsuuchi_kokyaku.Checked)
                {
                    Logs_MessageBox.Show("着信のお知らせが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    rbtn_line_tsuuchi_all.Focus();
                    return false;
                }
            }
            // Reached only when no rule failed. This method writes no setting values; it only
            // moves focus, page and tab selection when a rule fails.
            return true;
        }
    }
}
