// メール: 受信ポーリングとメール履歴表示・顧客のメールタブ、設定のアカウントチェック、着信通知メール、メールtoFAX
// stubs/mail/start で起動したローカルのメールサーバー (SMTP 2525, POP3 1110, IMAP 1143, ctitest/ctitest) を使う
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client;
using Hikari_FAX_Denwa_CTI_Popup_Client;
using MailKit;
using MailKit.Net.Imap;
using MimeKit;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    /// <summary>
    /// Each test here talks to the local mail server on fixed ports and shares the one ctitest
    /// inbox, so tests that read mail empty it first with Inbox(true). Two of these tests running
    /// at once would see each other's messages.
    /// </summary>
    public class MailTests
    {
        /// <summary>
        /// Account is the login name, and the same text is the password in Inbox and Poll. Address
        /// receives every delivered mail and is also the notification and mail-to-FAX target, so
        /// all mail in these tests lands in one mailbox.
        /// </summary>
        const string Account = "ctitest", Address = "ctitest@localhost";

        /// <summary>
        /// kbn is written to AccountKbn and port picks the matching local server: "1" runs against
        /// POP3 on 1110 and "2" against IMAP on 1143.
        /// </summary>
        [Theory]
        [InlineData("1", "1110")]
        [InlineData("2", "1143")]
        public void Polled_mails_of_a_customer_show_in_MailRireki_and_the_customer_tab_and_open_as_eml(string kbn, string port)
        {
            // Empties the shared inbox so leftover mail from other tests doesn't end up in this
            // poll.
            Inbox(true);
            //BCC で届いたメール: 宛先はグループ (undisclosed-recipients:;)
            Deliver("cust@example.com", "見積のお願い", "本文1", DateTimeOffset.Now.AddMinutes(-2), true);
            // The second mail has the later Date, and both lists are expected newest first, so
            // 注文します comes before 見積のお願い.
            Deliver("cust@example.com", "注文します", "本文2", DateTimeOffset.Now.AddMinutes(-1));
            // Both messages must be in the inbox before polling; Wait fails unless exactly two
            // arrived.
            Wait(2);

            string db = Ui.FreshDatabase();
            // The customer's email equals the sender address, which is what ties the polled mail
            // to 山田商事 in the history grid and to customer 1's mail tab.
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name, name, email) VALUES (1, '山田商事', '山田太郎', 'cust@example.com')");
            // SSL "0" gives a plain connection; seen is expected to be empty, so this poll must
            // finish without showing any message.
            List<string> seen = Poll(db, kbn, port, "0");
            // This is the same save folder that Poll creates; the received .eml files are read
            // from its INBOX subfolder.
            string mail = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Hikari FAX Denwa CTI Client", "mail");

            string[] subjects = null, tab = null;
            Ui.OnUi(() =>
            {
                using (var f = new MailRireki())
                {
                    f.Show();
                    ((RadioButton)Ui.Field(f, "rbtn_top100")).PerformClick();
                    // The grid is read only after rbtn_top100 has been clicked.
                    var dgv = (DataGridView)Ui.Field(f, "dgv_ichiran_1");
                    // Each row becomes "subject|company", so one comparison checks both the
                    // subject and the matched customer.
                    subjects = dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["件名"].Value + "|" + r.Cells["会社名"].Value).ToArray();
                }
                using (var k = new Kokyaku())
                {
                    // Loads the mail tab for customer id "1", the row inserted above.
                    Ui.Call(k, "select_taiou_rireki_mail_from_DB", "1");
                    tab = ((DataGridView)Ui.Field(k, "dgv_ichiran_mail_1")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["件名"].Value.ToString()).ToArray();
                }
            });
            Assert.Empty(seen);
            Assert.Equal(new[] { "注文します|山田商事", "見積のお願い|山田商事" }, subjects);
            Assert.Equal(new[] { "注文します", "見積のお願い" }, tab);
            //メール起動で開く .eml (Mono の Process.Start は文書を開けないので、保存された内容を見る)
            string uid = (string)Ui.Sql(db, "SELECT uid FROM mail_rireki WHERE kenmei = '注文します'");
            // The saved file is named after the uid stored in mail_rireki; for example, uid 5
            // would be INBOX/5.eml. Reloading it with MimeKit and comparing the body checks that
            // the whole message was stored.
            Assert.Equal("本文2", MimeMessage.Load(Path.Combine(mail, "INBOX", uid + ".eml")).TextBody.Trim());
        }

        [Fact]
        public void Polling_with_SSL_set_does_not_log_in_to_a_server_that_has_no_TLS()
        {
            Inbox(true);
            Deliver("cust@example.com", "注文します", "本文", DateTimeOffset.Now);
            Wait(1);
            string db = Ui.FreshDatabase();
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name, name, email) VALUES (1, '山田商事', '山田太郎', 'cust@example.com')");
            // SSL "1" against the POP3 port, which the test name says has no TLS, so this poll is
            // expected to fail.
            List<string> seen = Poll(db, "1", "1110", "1");
            // The failed login must leave no mail_rireki rows at all.
            Assert.Equal(0, Convert.ToInt32(Ui.Sql(db, "SELECT COUNT(*) FROM mail_rireki")));
            // Exactly one message is expected, and it must be an error (prefixed "エラー|").
            Assert.StartsWith("エラー|", Assert.Single(seen));
        }

        //設定画面で入れる受信メールアカウント (ssl: 受信メールサーバーの SSL) で、クライアントの次のタイマーが受信する。出たメッセージを返す
        static List<string> Poll(string db, string kbn, string port, string ssl)
        {
            // The settings are written before the CTI_Client is created, so the form reads these
            // values.
            var st = Ui.Settings(typeof(CTI_Client));
            st["App_Data"] = db;
            st["AccountKbn"] = kbn; st["RecvSvr_Addr"] = "127.0.0.1"; st["RecvSvr_Port"] = port; st["RecvSvr_SSL"] = ssl;
            //IMAPアカウント名は空: ログオン情報のアカウント名でログインする
            st["AccountNM"] = Account; st["IMAP4_AccountNM"] = ""; st["MPasswd"] = "ctitest"; st["Mail"] = Address;
            // Polling is enabled only for this call and turned off again before returning.
            st["Recv_Poring_Flag"] = "ON";
            //プログラムの起動 (Program.Main) が作る保存フォルダ
            string mail = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Hikari FAX Denwa CTI Client", "mail");
            // Creates every folder-name variant. Calling this again is harmless, because
            // CreateDirectory does nothing for a folder that already exists.
            foreach (string d in new[] { "INBOX", "INBOX.Sent", "INBOX.Sent Items", "INBOX_Sent", "INBOX_Sent Items", "Sent", "Sent Items" })
                Directory.CreateDirectory(Path.Combine(mail, d));
            List<string> seen = null;
            Ui.OnUi(() =>
            {
                using (var a = new CTI_Client())
                {
                    //エラーは表示中のフォームの Invoke で出る
                    a.Handle.ToString();
                    //次のタイマーで受信する
                    typeof(CTI_Client).GetField("counter_mail", BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).SetValue(a, -1);
                    // Invokes the elapsed handler directly, with a null sender and null event
                    // args, instead of waiting for a real timer to fire.
                    seen = Ui.Answer(() => Ui.Call(a, "Timer_mail_Elapsed", null, null));
                }
            });
            // Switches polling back off so later tests that create a CTI_Client don't start
            // receiving mail.
            st["Recv_Poring_Flag"] = "OFF";
            return seen;
        }

        [Fact]
        public void Settei_refuses_a_wrong_password_with_its_message_and_accepts_the_right_one()
        {
            // Holds one result per inp_mail_check_1 call, in call order.
            var results = new List<bool>();
            List<string> seen = null;
            Ui.OnUi(() =>
            {
                using (var f = new Settei())
                {
                    ((ComboBox)Ui.Field(f, "Cmb_AccountKbn_1")).Text = "ＩＭＡＰ";
                    ((TextBox)Ui.Field(f, "Txt_RecvMail_SvrAddr_1")).Text = "127.0.0.1";
                    ((TextBox)Ui.Field(f, "Txt_RecvMail_SvrPort_1")).Text = "1143";
                    ((TextBox)Ui.Field(f, "Txt_Account_1")).Text = Account;
                    ((TextBox)Ui.Field(f, "Txt_MPasswd_1")).Text = "wrong";
                    // The first check is made with the wrong password.
                    seen = Ui.Answer(() => results.Add((bool)Ui.Call(f, "inp_mail_check_1")));
                    ((TextBox)Ui.Field(f, "Txt_MPasswd_1")).Text = "ctitest";
                    // Messages from the second check are appended to the first, so the total count
                    // shows which check produced which message.
                    seen.AddRange(Ui.Answer(() => results.Add((bool)Ui.Call(f, "inp_mail_check_1"))));
                }
            });
            Assert.Equal(new[] { false, true }, results);
            // Only one message is expected overall: the wrong password gives this error and the
            // correct password gives none.
            Assert.Equal(new[] { "エラー|メールアカウント設定に誤りがあります。\r\n設定が正しいか確認してください。" }, seen);
        }

        [Fact]
        public void Call_with_mail_notification_sends_the_saved_template_with_its_fields_filled()
        {
            // Empties the inbox so that Wait(1)[0] is the notification mail.
            Inbox(true);
            string db = Ui.FreshDatabase();
            Ui.Settings(typeof(CTI_Client))["App_Data"] = db;
            //メール文書カスタマイズで件名と本文を保存する
            Ui.OnUi(() =>
            {
                using (var m = new message_customize())
                {
                    m.Show();
                    ((TextBox)Ui.Field(m, "Txt_Kenmei")).Text = "着信 {{電話番号}} {{会社名}}";
                    ((TextBox)Ui.Field(m, "Txt_Honbun")).Text = "{{担当者名}} 様から {{着信日時}}";
                    ((RadioButton)Ui.Field(m, "Rbtn_Text_mail")).Checked = true;
                    // Saves the subject and body templates; their {{...}} fields are filled in
                    // when a call comes in.
                    Ui.Answer(((Button)Ui.Field(m, "btn_touroku")).PerformClick);
                }
            });
            // tel1 equals the number passed to the popup below, which is how the company and
            // person fields get their values.
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name, name, tel1) VALUES (7, '株式会社テスト', '山田太郎', '0312345678')");
            // Sends through SMTP on 2525 with auth. Notification slot 1 is enabled for incoming
            // calls only (着信のみ) and addressed to the test account with iso-2022-jp encoding.
            Ui.Sql(db, "UPDATE setting SET SendSvr_Addr = '127.0.0.1', SendSvr_Port = '2525', SendSvr_SSL = '0', SMTP_Auth = '1', AccountNM = 'ctitest', MPasswd = 'ctitest', Mail = 'ctitest@localhost', USER_NM = 'CTI', "
                + "chk_mail_tsuuchi_houhou = '0', Tsuuchi1 = '1', Syurui1 = '着信のみ', Tsuuchi_Maddr_1 = 'ctitest@localhost', MojiCode1 = 'iso-2022-jp' WHERE id = '01'");

            //着信: ポップアップを起動する (設定はデータベースの setting から読まれる)
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The text after "Data Source=" is the file path. It is copied under the name the
            // popup looks for in DataDirectory.
            File.Copy(db.Substring("Data Source=".Length), Path.Combine(dir, "hd_fax_cti.sdf"));
            // Points the popup at the copy; the value is reset to null once the popup has closed.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            Thread ui;
            PopMain pop = Ui.StartPopup("0312345678", out ui);
            Assert.NotNull(pop);
            // Gives the popup two seconds to send the mail before it is closed.
            Thread.Sleep(2000);
            // Close must run on the popup's own UI thread, hence the Invoke.
            pop.Invoke((Action)pop.Close);
            // Waits up to 30 seconds for the popup thread to end.
            Assert.True(ui.Join(30000), "ポップアップが閉じない");
            AppDomain.CurrentDomain.SetData("DataDirectory", null);
            MimeMessage got = Wait(1)[0];
            // The template 着信 {{電話番号}} {{会社名}} becomes 着信 0312345678 株式会社テスト.
            Assert.Equal("着信 0312345678 株式会社テスト", got.Subject);
            Assert.Equal("山田太郎 様から 2024年01月31日 09時15分00秒", got.TextBody.Trim());
        }

        [Fact]
        public void Fax_send_mails_the_document_to_the_mail_to_fax_address()
        {
            Inbox(true);
            string db = Ui.FreshDatabase();
            var st = Ui.Settings(typeof(CTI_Client));
            st["App_Data"] = db;
            // Sends to port 2525 without SMTP authentication.
            st["SendSvr_Addr"] = "127.0.0.1"; st["SendSvr_Port"] = "2525"; st["SendSvr_SSL"] = "0"; st["SMTP_Auth"] = "0";
            // m2f_Mail is the test address, so the FAX request mail arrives in the inbox that Wait
            // reads.
            st["Mail"] = Address; st["USER_NM"] = "CTI"; st["m2f_Mail"] = Address;
            string doc = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            // Only the attachment's file name is checked, so a minimal PDF header is enough
            // content.
            File.WriteAllText(doc, "%PDF-1.4 test");
            List<string> seen = null;
            Ui.OnUi(() =>
            {
                using (var f = new m2f_FAX_Send())
                {
                    // Messages raised while the form is shown are kept, and those from the send
                    // are appended after them.
                    seen = Ui.Answer(f.Show);
                    ((TextBox)Ui.Field(f, "txt_jyushinsya_fax_no")).Text = "0311112222";
                    ((TextBox)Ui.Field(f, "txt_soushin_fax")).Text = "0333334444";
                    ((TextBox)Ui.Field(f, "txt_bunsyo_fname")).Text = doc;
                    seen.AddRange(Ui.Answer(((Button)Ui.Field(f, "btn_send_fax")).PerformClick));
                }
            });
            Assert.Contains("確認|FAX送信しました。", seen);
            MimeMessage got = Wait(1)[0];
            // There must be exactly one MimePart attachment, and its name must be the document's
            // file name.
            Assert.Equal(Path.GetFileName(doc), got.Attachments.OfType<MimePart>().Single().FileName);
            // The recipient FAX number must appear somewhere in the subject or the body.
            Assert.Contains("0311112222", got.Subject + got.TextBody);
        }

        static void Deliver(string from, string subject, string body, DateTimeOffset date, bool bcc = false)
        {
            var m = new MimeMessage();
            m.From.Add(MailboxAddress.Parse(from));
            // With bcc, the To header holds only an empty group, so the real recipient appears
            // solely in the SMTP envelope below.
            m.To.Add(bcc ? (InternetAddress)new GroupAddress("undisclosed-recipients") : MailboxAddress.Parse(Address));
            m.Subject = subject;
            m.Date = date;
            m.Body = new TextPart("plain") { Text = body };
            using (var c = new MailKit.Net.Smtp.SmtpClient())
            {
                c.Connect("127.0.0.1", 2525, MailKit.Security.SecureSocketOptions.None);
                // The envelope recipient is always Address, whatever the To header says.
                c.Send(m, m.From.Mailboxes.First(), new[] { MailboxAddress.Parse(Address) });
                c.Disconnect(true);
            }
        }

        //テストアカウントの受信箱 (clear で空にする)
        static List<MimeMessage> Inbox(bool clear = false)
        {
            using (var c = new ImapClient())
            {
                c.Connect("127.0.0.1", 1143, MailKit.Security.SecureSocketOptions.None);
                c.Authenticate(Account, "ctitest");
                c.Inbox.Open(MailKit.FolderAccess.ReadWrite);
                // All messages are fetched before deletion, so a clearing call still returns what
                // was in the inbox.
                var all = Enumerable.Range(0, c.Inbox.Count).Select(i => c.Inbox.GetMessage(i)).ToList();
                if (clear && c.Inbox.Count > 0)
                {
                    // Marks every message deleted and expunges them; this is skipped for an empty
                    // inbox.
                    c.Inbox.AddFlags(Enumerable.Range(0, c.Inbox.Count).ToList(), MessageFlags.Deleted, true);
                    c.Inbox.Expunge();
                }
                c.Disconnect(true);
                return all;
            }
        }

        //配送を待つ
        static List<MimeMessage> Wait(int count)
        {
            List<MimeMessage> got = Inbox();
            // Rechecks up to 50 times, 200 ms apart (about 10 s), until at least count messages
            // are present.
            for (int i = 0; i < 50 && got.Count < count; i++)
            {
                Thread.Sleep(200);
                got = Inbox();
            }
            // Then requires exactly count messages, so extra mail fails the test as well.
            Assert.Equal(count, got.Count);
            return got;
        }
    }
}
