/*
 * Polls a third mail account on a timer, downloads its messages over POP3 or IMAP, links each one
 * to a customer record by address, and records it in the mail3_rireki table of a SQL Server CE
 * database. Messages that match a customer are also saved as .eml files under the user's Documents
 * folder. Timer_mail3_Elapsed drives the whole run: it throttles by a tick counter, purges history
 * rows of the other account type, and wipes history and saved files when no row belongs to the
 * configured address. It then connects and hands each message to Hozon_to_DB_mail3_rireki, inline
 * for POP3 and through save_mail3_imap for IMAP; that method looks the customer up with
 * get_id_from_mail3_addr and inserts or updates one row keyed by customer id and send time.
 * save_mail2_imap performs the same IMAP steps against the second account's table, folders and
 * abort flag.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using MailKit;
using MailKit.Security;
using Microsoft.VisualBasic.FileIO;
using MimeKit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Web;
using System.Windows.Forms;
// 1.10.0-----Start
using MailKit.Net.Pop3;
using MailKit.Net.Imap;
// 1.10.0-----End

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class CTI_Client : Form
    {
        /// <summary>
        /// メール２振り分け処理用 IMAP4形式
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="mtype"></param>
        private void save_mail2_imap(IMailFolder folder, string mtype)
        {
            // Counterpart of save_mail3_imap for the second account. It runs the same steps, but
            // rows go through Hozon_to_DB_mail2_rireki, files are written under the mail2 folder,
            // and the abort check reads thread_mail2_abort. Files land in a subfolder named after
            // the IMAP folder, and that subfolder must already exist for WriteTo to succeed.
            string myDoc = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail2\";

            // IMAP4 Folder Open
            folder.Open(MailKit.FolderAccess.ReadOnly);

            // Every message in the folder is fetched on every call. Only the database update and
            // the file-existence check below keep repeated polls from producing duplicate rows or
            // files.
            IList<UniqueId> all = folder.Search(MailKit.Search.SearchQuery.All);

            foreach (var uid in all)
            {
                var message = folder.GetMessage(uid);

                var date = message.Date;

                // A message with an empty To list is skipped before any lookup, so it gets no
                // history row and no file. This holds even in a sent folder, where the recipient
                // is what links the message to a customer.
                if (message.To.Count < 1)
                {
                    continue;
                }

                // 1.9.0-----Start
                // SX Set
                string sx_mail_addr = "";
                // Only the first From entry and the first To entry are read, and only when they
                // are single mailboxes. A group address in that position leaves the value empty.
                if (message.From.Count > 0 && message.From[0] is MailboxAddress)
                {
                    sx_mail_addr = ((MailboxAddress)message.From[0]).Address;
                }
                // 1.9.0-----End

                // RX Set
                string rx_mail_addr = "";
                if (message.To.Count > 0 && message.To[0] is MailboxAddress)
                {
                    rx_mail_addr = ((MailboxAddress)message.To[0]).Address;
                }

                // db insert
                int ret = Hozon_to_DB_mail2_rireki(sx_mail_addr, rx_mail_addr, uid.ToString(), date.LocalDateTime, mtype, message.Subject, folder.Name);
                // -1 means a database error that has already been shown to the user. The rest of
                // this folder is abandoned with a plain return rather than an exception.
                if (ret == -1)
                {
                    return;
                }

                // mail hozon
                if (ret == 1)
                {
                    // The file is named by the IMAP UID, so a message saved on an earlier poll is
                    // not written again. A result of 0 (no customer matched) saves no file at all.
                    if (!System.IO.File.Exists(basePath + folder.Name + @"\" + uid.ToString() + ".eml"))
                    {
                        message.WriteTo(basePath + folder.Name + @"\" + uid.ToString() + ".eml");
                    }
                }

                // 強制終了用
                if (thread_mail2_abort)
                {
                    // The abort flag is checked after each message, so an abort takes effect
                    // between messages rather than in the middle of a fetch. The exception
                    // propagates out to the caller.
                    throw new MyExitException2();
                }
            }
        }

        // ***** 1.7.0-----End

        private void Timer_mail3_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Set by the mail-protocol catch blocks below. The finally block reads it to switch
            // polling off after the error has been shown.
            bool Recv_Poring_Flag_bak = false;

            try
            {
                // The lock stops two elapsed events from polling at the same time; a second event
                // waits here until the first one finishes. Each early exit inside the lock throws
                // MyExitException3, and the first catch swallows that exception, so the lock is
                // released and nothing is reported.
                lock (thisLock_mail3)
                {
                    // 強制終了用
                    if (thread_mail3_abort)
                    {
                        throw new MyExitException3();
                    }

                    // タイマー間隔の2065年問題対策
                    if (counter_mail3 < 0)
                    {
                        // カウンタをマイナスにして、マイナスが+１づつなので、0に向かって処理を実行させない
                        counter_mail3++;
                    }
                    else
                    {
                        // This branch runs only when counter_mail3 is not negative. A negative
                        // value is just raised by one, and the poll below then runs on that event
                        // without any interval check. Here each event adds one, and the poll runs
                        // only when the count passes 60 times Recv_Poring3. Example: with
                        // Recv_Poring3 = 5 the limit is 300, so events 1 to 300 after a reset exit
                        // early, and the 301st resets the counter to 0 and polls.
                        if (int.TryParse(Properties.Settings.Default.Recv_Poring3, out int Recv_Poring) == true)
                        {
                            if (++counter_mail3 > (60 * Recv_Poring))
                            {
                                counter_mail3 = 0;
                            }
                            else
                            {
                                throw new MyExitException3();
                            }
                        }
                        else
                        {
                            // When Recv_Poring3 is not an integer, a fixed limit of 900 applies,
                            // so the poll runs on every 901st event.
                            if (++counter_mail3 > 900)
                            {
                                //両方 900秒 15分
                                counter_mail3 = 0;
                            }
                            else
                            {
                                throw new MyExitException3();
                            }
                        }
                    }

                    // for db　Delete
                    if (!delete_mail3_rireki_db_AccountKbn(Properties.Settings.Default.AccountKbn3))
                    {
                        // Removes history rows of the account type that is not being polled,
                        // before anything else happens. A failure ends the run quietly, because
                        // the helper has already shown the error.
                        throw new MyExitException3();
                    }

                    // for db
                    int ex_ac_ret = exist_account_check_mail3_rireki_for_DB(Properties.Settings.Default.Mail3);
                    // A negative count means the query failed and was already reported. Zero means
                    // no row is tied to the configured address, either as the receiver of an
                    // incoming row or as the sender of an outgoing row.
                    if (ex_ac_ret < 0)
                    {
                        throw new MyExitException3();
                    }

                    // With no row for the address, the whole history table is emptied and every
                    // saved .eml file in the seven mail3 folders is deleted, so history and files
                    // from a previous address are removed. An empty table also lands here, on
                    // every poll. Directory.GetFiles throws if one of these folders does not
                    // exist, which ends in the general catch with a message box.
                    if (ex_ac_ret == 0)
                    {
                        // for db　Delete
                        if (!delete_mail3_rireki_db(""))
                        {
                            throw new MyExitException3();
                        }

                        // all remove,all 2
                        string myDoc = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                        string basePath = "";

                        // mail hozon dir Delete
                        basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\INBOX\";
                        // Only files directly inside each folder are deleted; subfolders and the
                        // folders themselves are left in place.
                        foreach (String fileName in System.IO.Directory.GetFiles(basePath))
                        {
                            System.IO.File.Delete(fileName);
                        }

                        basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\INBOX.Sent\";
                        foreach (String fileName in System.IO.Directory.GetFiles(basePath))
                        {
                            System.IO.File.Delete(fileName);
                        }
                        basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\INBOX.Sent Items\";
                        foreach (String fileName in System.IO.Directory.GetFiles(basePath))
                        {
                            System.IO.File.Delete(fileName);
                        }
                        basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\INBOX_Sent\";
                        foreach (String fileName in System.IO.Directory.GetFiles(basePath))
                        {
                            System.IO.File.Delete(fileName);
                        }
                        basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\INBOX_Sent Items\";
                        foreach (String fileName in System.IO.Directory.GetFiles(basePath))
                        {
                            System.IO.File.Delete(fileName);
                        }

                        basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\Sent\";
                        foreach (String fileName in System.IO.Directory.GetFiles(basePath))
                        {
                            System.IO.File.Delete(fileName);
                        }
                        basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\Sent Items\";
                        foreach (String fileName in System.IO.Directory.GetFiles(basePath))
                        {
                            System.IO.File.Delete(fileName);
                        }
                    }

                    // The polling setting is checked only after the cleanup. While polling is OFF,
                    // history and files are therefore still cleared on schedule; only the server
                    // connection is skipped.
                    if (Properties.Settings.Default.Recv_Poring_Flag3 != "ON")
                    {
                        throw new MyExitException3();
                    }

                    // SSL
                    SecureSocketOptions selectedOptions = SecureSocketOptions.None;
                    // Only the value "1" selects SSL on connect. Any other value uses
                    // SecureSocketOptions.None, which connects without TLS.
                    if (Properties.Settings.Default.RecvSvr_SSL3 == "1")
                    {
                        selectedOptions = SecureSocketOptions.SslOnConnect;
                    }

                    // AccountKbn3 "1" selects POP3; any other value, including an empty one,
                    // selects IMAP.
                    if (Properties.Settings.Default.AccountKbn3 == "1")
                    {
                        // POP
                        using (MailKit.Net.Pop3.Pop3Client pop3 = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (pop3.SyncRoot)
                            {
                                // The port string is parsed with int.Parse. A non-numeric port
                                // throws FormatException, which reaches the general catch and does
                                // not switch polling off.
                                pop3.Connect(Properties.Settings.Default.RecvSvr_Addr3, int.Parse(Properties.Settings.Default.RecvSvr_Port3), selectedOptions);
                                // Note: since we don't have an OAuth2 token, disable
                                // the XOAUTH2 authentication mechanism.
                                pop3.AuthenticationMechanisms.Remove("XOAUTH2");
                                pop3.Authenticate(Properties.Settings.Default.AccountNM3, Properties.Settings.Default.MPasswd3);

                                // all
                                string myDoc = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                                string basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\INBOX\";

                                // POP3 indexes run from 0 to Count - 1. Each message is downloaded
                                // in full on every poll, and nothing here deletes messages from
                                // the server.
                                for (int i = 0; i < pop3.Count; i++)
                                {
                                    var message = pop3.GetMessage(i);

                                    // SX Set
                                    string sx_mail_addr = "";
                                    if (message.From.Count > 0 && message.From[0] is MailboxAddress)
                                    {
                                        sx_mail_addr = ((MailboxAddress)message.From[0]).Address;
                                    }

                                    // RX Set
                                    string rx_mail_addr = "";
                                    if (message.To.Count > 0 && message.To[0] is MailboxAddress)
                                    {
                                        rx_mail_addr = ((MailboxAddress)message.To[0]).Address;
                                    }

                                    // db insert
                                    int ret = Hozon_to_DB_mail3_rireki(sx_mail_addr, rx_mail_addr, message.MessageId, message.Date.LocalDateTime, "1", message.Subject, "INBOX");

                                    // On POP3 every message is recorded as received (kbn "1", box
                                    // INBOX), and the Message-Id goes into the uid column, whereas
                                    // IMAP stores the numeric UID there.
                                    // delete_mail3_rireki_db_AccountKbn tells the two kinds of row
                                    // apart only by a uid length of 20. A -1 here stops the whole
                                    // run, while on the IMAP path it only ends the current folder.
                                    if (ret == -1)
                                    {
                                        throw new MyExitException3();
                                    }

                                    // mail hozon
                                    if (ret == 1)
                                    {
                                        // The file is named after the Message-Id. It is written on
                                        // every poll in which the row was stored, with no
                                        // existence check as there is on the IMAP path.
                                        string emlPath = basePath + message.MessageId + ".eml";
                                        // IsInsideFolder resolves the combined path and skips the
                                        // write when separators or .. segments in the Message-Id
                                        // would place the file outside INBOX.
                                        if (IsInsideFolder(basePath, emlPath))
                                        {
                                            message.WriteTo(emlPath);
                                        }
                                    }

                                    // 強制終了用
                                    if (thread_mail3_abort)
                                    {
                                        // The abort is checked per message; the exception leaves
                                        // the using block, which disposes the client without a
                                        // clean disconnect.
                                        throw new MyExitException3();
                                    }
                                }
                                pop3.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        // IMAP4
                        using (MailKit.Net.Imap.ImapClient imap = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (imap.SyncRoot)
                            {
                                imap.Connect(Properties.Settings.Default.RecvSvr_Addr3, int.Parse(Properties.Settings.Default.RecvSvr_Port3), selectedOptions);
                                // Note: since we don't have an OAuth2 token, disable
                                // the XOAUTH2 authentication mechanism.
                                imap.AuthenticationMechanisms.Remove("XOAUTH2");
                                // The IMAP login uses IMAP4_AccountNM3 when it is set and falls
                                // back to AccountNM3 when it is null or empty. The password is the
                                // same in both cases.
                                imap.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM3) ? Properties.Settings.Default.AccountNM3 : Properties.Settings.Default.IMAP4_AccountNM3, Properties.Settings.Default.MPasswd3);

                                // 受信メール Save
                                save_mail3_imap(imap.Inbox, "1");

                                // Only the first personal namespace is read, and only its direct
                                // subfolders, since GetSubfolders is called with false. A server
                                // that reports no personal namespace throws here, which ends in
                                // the general catch.
                                IMailFolder personal = imap.GetFolder(imap.PersonalNamespaces[0]);


                                // ***** 1.7.0-----Start

                                foreach (IMailFolder folder in personal.GetSubfolders(false))
                                {
                                    string folder_name = folder.Name;
                                    // Only folders whose name matches one of the listed sent-box
                                    // names are saved, with kbn "2" so that the recipient is
                                    // matched to a customer; every other folder is ignored. A -1
                                    // from the database inside save_mail3_imap ends that folder
                                    // only, and this loop goes on to the next one.
                                    switch (folder_name)
                                    {
                                        // 送信箱 Save
                                        case "INBOX.Sent":
                                        case "INBOX.Sent Items":
                                        case "INBOX/Sent":
                                        case "INBOX/Sent Items":
                                        case "Sent":
                                        case "Sent Items":

                                            save_mail3_imap(folder, "2");
                                            break;

                                    }

                                }

                                // ***** 1.7.0-----End

                                imap.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MyExitException3)
            {
            }
            catch (SqlCeException ex)
            {
                // Database errors are logged and shown but leave polling on, so the next interval
                // tries again. Invoke runs the lambda on the UI thread and blocks this timer
                // thread until it returns.
                this.Invoke(new Action(() =>
                {
                    //エラーログ出力
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.CommandException ex)
            {
                // This block and the mail-server catches after it, except ProtocolException (which
                // is ignored silently), set the flag so that the finally block turns polling off
                // after the message.
                Recv_Poring_Flag_bak = true;

                this.Invoke(new Action(() =>
                {
                    //エラーログ出力
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotFoundException ex)
            {
                // A folder that cannot be found is treated like the other account errors, so
                // polling is disabled until the user turns it back on.
                Recv_Poring_Flag_bak = true;

                this.Invoke(new Action(() =>
                {
                    //エラーログ出力
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotOpenException ex)
            {
                // Raised when a folder is used without being opened. It ends the run the same way
                // as the other mail errors.
                Recv_Poring_Flag_bak = true;

                this.Invoke(new Action(() =>
                {
                    //エラーログ出力
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.MessageNotFoundException ex)
            {
                // A message that disappears between the search and the fetch also disables
                // polling, in the same way as a configuration error.
                Recv_Poring_Flag_bak = true;

                this.Invoke(new Action(() =>
                {
                    //エラーログ出力
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ProtocolException)
            {
            }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            {
                // Covers operations attempted before a successful login. It is shown and then
                // polling is disabled.
                Recv_Poring_Flag_bak = true;

                this.Invoke(new Action(() =>
                {
                    //エラーログ出力
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ServiceNotConnectedException ex)
            {
                // Covers operations attempted on a client that is not connected.
                Recv_Poring_Flag_bak = true;

                this.Invoke(new Action(() =>
                {
                    //エラーログ出力
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.Security.AuthenticationException ex)
            {
                // Rejected credentials disable polling, so a wrong password does not cause a new
                // login attempt and a new alert on every interval.
                Recv_Poring_Flag_bak = true;

                this.Invoke(new Action(() =>
                {
                    //エラーログ出力
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            catch (System.Exception ex)
            {
                // VSソース上でTry-Catch対象の処理をステップ実行している時で、別スレッドで
                // フォームを閉じると下記エラーがスローされるが、exe実行で問題はないので無視する
                // ⇒Invokeの前にifで判定して、発生しないようにした(Catch回避の一層安全策)
                // ⇒Invoke対象メソッドのエラーはtry~catchでCatchしてあるが、catchでもスローされて
                //    ハンドルされないとVSソース上でアラートが出てきてしまうので無視処理を残してある
                if (ex.Message.IndexOf("転送接続") >= 0 ||
                    ex.Message.IndexOf("そのようなホストは不明です") >= 0 ||
                    ex.Message.IndexOf("接続済みの呼び出し先が") >= 0)
                {

                    // Messages containing any of the three substrings end the run silently:
                    // nothing is logged, no alert is shown, and polling is not switched off. The
                    // finally block still runs, but the flag is false on this path.
                    return;
                }

                // The empty catch swallows a failure of Invoke itself, so nothing is rethrown from
                // the timer thread at this point.
                try
                {
                    this.Invoke(new Action(() =>
                    {
                        WriteLog("エラー：" + ex.Message);
                    }));
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                    }));
                }
                catch
                {

                }
            }

            finally
            {
                // Runs after every catch, including after the silent return above. Only the
                // flagged mail errors store OFF, and with OFF stored, later events skip the
                // connection at the polling check until the setting is turned back on.
                if (Recv_Poring_Flag_bak)
                {
                    //設定切替
                    Properties.Settings.Default.Recv_Poring_Flag3 = "OFF";
                    // Save writes the user settings to disk, so polling stays off after the
                    // application is restarted.
                    Properties.Settings.Default.Save();

                    //アラート表示
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show("メール受信処理中にエラーが発生しました。\r\n念のためメールアカウント設定に誤りがないか確認してください。\r\n\r\n※[受信ポーリング開始]は、強制的にOFFに設定されました。",
                            "設定ミス",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }));
                }
            }
        }

        private static bool IsInsideFolder(string baseFolder, string filePath)
        {
            // Both paths are normalised with Path.GetFullPath, which resolves . and .. segments,
            // and then compared as a case-insensitive prefix. The separator is appended so that a
            // sibling folder cannot pass the check. Example: base C:\m\INBOX becomes C:\m\INBOX\,
            // so C:\m\INBOX2\a.eml fails the test, and C:\m\INBOX\..\x.eml resolves to C:\m\x.eml
            // and fails as well.
            string root = Path.GetFullPath(baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// メール３振り分け処理用 メールアドレスとidひもづけ
        /// </summary>
        /// <param name="mail_addr"></param>
        /// <returns></returns>
        private string get_id_from_mail3_addr(string mail_addr)
        {
            // Returns the id of the first m_kokyaku row whose email or email2 column equals the
            // address. It returns an empty string when no row matches or when the query fails, in
            // which case a message box is shown first. The connection is opened before the try, so
            // an open failure is not handled here and propagates to Hozon_to_DB_mail3_rireki's
            // catch.
            string ret_id = "";

            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            try
            {
                string strSql = "SELECT * FROM m_kokyaku WHERE\r\nemail = " + sql_atai(mail_addr, 1) +
                    " OR\r\nemail2 = " + sql_atai(mail_addr, 1) + "\r\n";

                DataSet result = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(strSql, cn))
                {
                    adapter.Fill(result);
                }
                // When several customers share an address, the first row returned is used; the
                // query has no ORDER BY.
                if (result.Tables[0].Rows.Count > 0)
                {
                    ret_id = result.Tables[0].Rows[0]["id"].ToString();
                }

            }
            catch (System.Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));
            }
            finally
            {
                cn.Close();
            }
            return ret_id;
        }

        private int Hozon_to_DB_mail3_rireki(string sxm, string rxm, string uid, DateTime mail_date, string kbn, string kenmei, string mail_box)
        {
            // Returns 1 when the history row was inserted or updated, 0 when no customer matches
            // the relevant address, and -1 on any database failure. Callers save the .eml file
            // only when the result is 1.
            int ret = 0;
            try
            {
                // The send time, already converted to local time by the caller, is cut to whole
                // seconds and forms half of the row key. Example: two messages for the same
                // customer at 10:15:30.2 and 10:15:30.9 both format to …10:15:30, so the second
                // updates the first message's row instead of adding a new one.
                string time = mail_date.ToString("yyyy/MM/dd HH:mm:ss");
                string db_id = "";
                // kbn "1" (received) links the row to the sender's customer; any other value
                // (sent) links it to the recipient's customer.
                if (kbn == "1")
                {
                    db_id = get_id_from_mail3_addr(sxm);
                }
                else
                {
                    db_id = get_id_from_mail3_addr(rxm);
                }

                if (string.IsNullOrEmpty(db_id))
                {
                    return 0; //1.9.0
                }

                int ret2 = 0;
                // A count of 0 means insert, a positive count means update the existing row or
                // rows with the same id and time, and a negative count means the check failed and
                // was already reported.
                ret2 = exist_check_mail3_rireki_for_DB(db_id, time);
                if (ret2 < 0)
                {
                    //エラー
                    Cursor.Current = Cursors.Default;
                    return -1;
                }
                else if (ret2 == 0)
                {
                    // db insert
                    if (!insert_mail3_rireki_db(db_id, sxm, rxm, uid, time, kbn, kenmei, mail_box))
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }
                else
                {
                    // db update
                    if (!update_mail3_rireki_db(db_id, sxm, rxm, uid, time, kbn, kenmei, mail_box))
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }

                ret = 1;
            }
            catch (System.Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));

                ret = -1;
            }

            return ret;
        }

        #region for db

        /// <summary>
        /// Counts mail3_rireki rows with this customer id and formatted send time, returning -1
        /// after a message box when the query fails. As in the other helpers, the connection is
        /// opened outside the try, so an open failure propagates to the caller.
        /// </summary>
        private int exist_check_mail3_rireki_for_DB(string id, string mail_bi)
        {
            int ret = -1;

            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            try
            {
                string strSql = "SELECT id FROM mail3_rireki WHERE id = " + sql_atai(id, 1) + " AND mail_bi = " + sql_atai(mail_bi, 1);

                DataSet result = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(strSql, cn))
                {
                    adapter.Fill(result);
                }
                ret = result.Tables[0].Rows.Count;
            }
            catch (System.Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));

                ret = -1;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        /// <summary>
        /// Each insert runs in its own transaction on its own connection. On failure it rolls back,
        /// shows the message and returns false, which Hozon_to_DB_mail3_rireki turns into -1.
        /// </summary>
        private bool insert_mail3_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool bret = false;

            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            //トランザクション開始
            SqlCeTransaction tran = cn.BeginTransaction();

            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tran;

            try
            {
                // mail_bi holds the formatted time string, and uid holds the IMAP UID or the POP3
                // Message-Id. Every value is passed through sql_atai with mode 1.
                cm.CommandText = "INSERT mail3_rireki (\r\nid,\r\nmail_bi,\r\nkbn,\r\nkenmei,\r\nuid,\r\nSX_mailAddr,\r\nRX_mailAddr,\r\nmail_box\r\n) VALUES (\r\n" +
                        sql_atai(id, 1) + ",\r\n" +
                        sql_atai(mail_bi, 1) + ",\r\n" +
                        sql_atai(kbn, 1) + ",\r\n" +
                        sql_atai(kenmei, 1) + ",\r\n" +
                        sql_atai(uid, 1) + ",\r\n" +
                        sql_atai(sxm, 1) + ",\r\n" +
                        sql_atai(rxm, 1) + ",\r\n" +
                        sql_atai(mail_box, 1) + "\r\n)\r\n";

                cm.ExecuteNonQuery();

                //コミットする
                tran.Commit();

                bret = true;
            }
            catch (System.Exception ex)
            {
                tran.Rollback();

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));

                bret = false;
            }
            finally
            {
                cn.Close();
            }

            return bret;
        }
        /// <summary>
        /// Rewrites every column except the key. The row matched by customer id and send time takes
        /// the latest kbn, subject, uid, addresses and folder, so a later message for the same
        /// customer and second overwrites the earlier message's details.
        /// </summary>
        private bool update_mail3_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool bret = false;

            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            //トランザクション開始
            SqlCeTransaction tran = cn.BeginTransaction();

            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tran;

            try
            {
                cm.CommandText = "UPDATE mail3_rireki SET\r\n" +
                        "kbn = " + sql_atai(kbn, 1) + ",\r\n" +
                        "kenmei = " + sql_atai(kenmei, 1) + ",\r\n" +
                        "uid = " + sql_atai(uid, 1) + ",\r\n" +
                        "SX_mailAddr = " + sql_atai(sxm, 1) + ",\r\n" +
                        "RX_mailAddr = " + sql_atai(rxm, 1) + ",\r\n" +
                        "mail_box = " + sql_atai(mail_box, 1) + "\r\n" +
                        "WHERE id = " + sql_atai(id, 1) + " AND mail_bi = " + sql_atai(mail_bi, 1);

                cm.ExecuteNonQuery();

                //コミットする
                tran.Commit();

                bret = true;
            }
            catch (System.Exception ex)
            {
                tran.Rollback();

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));

                bret = false;
            }
            finally
            {
                cn.Close();
            }

            return bret;
        }
        /// <summary>
        /// Deletes the rows of the account type that is not being polled. For POP3 (kbn "1") the
        /// rows with a uid shorter than 20 characters are deleted; otherwise the rows with 20 or
        /// more are deleted. An IMAP UID, written as a decimal 32-bit number, has at most 10
        /// digits, so the length of the uid column is the only test this split uses.
        /// </summary>
        private bool delete_mail3_rireki_db_AccountKbn(string kbn)
        {
            bool ret = false;

            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            //トランザクション開始
            SqlCeTransaction tran = cn.BeginTransaction();

            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tran;

            try
            {
                string strSql = "DELETE FROM mail3_rireki\r\n";

                if (kbn == "1")
                {
                    strSql += "WHERE LEN(uid) < 20";
                }
                else
                {
                    strSql += "WHERE LEN(uid) >= 20";
                }


                cm.CommandText = strSql;

                cm.ExecuteNonQuery();

                //コミットする
                tran.Commit();

                ret = true;
            }
            catch (System.Exception ex)
            {
                tran.Rollback();

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));

                ret = false;
            }
            finally
            {
                cn.Close();
            }

            return ret;
        }

        /// <summary>
        /// Deletes every row when id is null or empty, and otherwise only that customer's rows. The
        /// timer passes an empty string here to clear the whole table.
        /// </summary>
        private bool delete_mail3_rireki_db(string id)
        {
            bool ret = false;

            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            //トランザクション開始
            SqlCeTransaction tran = cn.BeginTransaction();

            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tran;

            try
            {
                string strSql = "DELETE FROM mail3_rireki\r\n";

                if (string.IsNullOrEmpty(id) == false)
                {
                    strSql += "WHERE id = " + sql_atai(id, 2);
                }

                cm.CommandText = strSql;

                cm.ExecuteNonQuery();

                //コミットする
                tran.Commit();

                ret = true;
            }
            catch (System.Exception ex)
            {
                tran.Rollback();

                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));

                ret = false;
            }
            finally
            {
                cn.Close();
            }

            return ret;
        }

        /// <summary>
        /// Counts rows tied to the configured mailbox: received rows (kbn 1) whose receiver is that
        /// address, and sent rows (kbn 2) whose sender is that address. The timer treats 0 as the
        /// signal to wipe history and files, and -1 as a failure that has already been shown.
        /// </summary>
        private int exist_account_check_mail3_rireki_for_DB(string maddr)
        {
            int ret = -1;

            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            try
            {
                string strSql = "SELECT id FROM mail3_rireki WHERE\r\n" +
                    "(kbn = 1 AND RX_mailAddr = " + sql_atai(maddr, 1) + ") OR\r\n" +
                    "(kbn = 2 AND SX_mailAddr = " + sql_atai(maddr, 1) + ")\r\n";

                DataSet result = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(strSql, cn))
                {
                    adapter.Fill(result);
                }
                ret = result.Tables[0].Rows.Count;
            }
            catch (System.Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    //アラート表示
                    Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }));

                ret = -1;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        #endregion

        #region IMAP4 save


        // ***** 1.7.0-----Start

        /// <summary>
        /// メール３振り分け処理用 IMAP4形式
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="mtype"></param>
        private void save_mail3_imap(IMailFolder folder, string mtype)
        {
            // Records every message in one IMAP folder. mtype "1" is used for the inbox and "2"
            // for sent folders, and it decides whether the sender or the recipient is matched to a
            // customer. Files go under mail3\<folder name>\ and are named by UID; the timer's
            // cleanup empties these folders when the configured address has no history.
            string myDoc = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string basePath = myDoc + @"\Hikari FAX Denwa CTI Client\mail3\";

            // IMAP4 Folder Open
            folder.Open(MailKit.FolderAccess.ReadOnly);

            IList<UniqueId> all = folder.Search(MailKit.Search.SearchQuery.All);

            foreach (var uid in all)
            {
                var message = folder.GetMessage(uid);

                var date = message.Date;

                // Messages with no To address are skipped before any lookup, including those in
                // sent folders.
                if (message.To.Count < 1)
                {
                    continue;
                }

                // 1.9.0-----Start
                // SX Set
                string sx_mail_addr = "";
                if (message.From.Count > 0 && message.From[0] is MailboxAddress)
                {
                    sx_mail_addr = ((MailboxAddress)message.From[0]).Address;
                }
                // 1.9.0-----End

                // RX Set
                string rx_mail_addr = "";
                if (message.To.Count > 0 && message.To[0] is MailboxAddress)
                {
                    rx_mail_addr = ((MailboxAddress)message.To[0]).Address;
                }

                // db insert
                int ret = Hozon_to_DB_mail3_rireki(sx_mail_addr, rx_mail_addr, uid.ToString(), date.LocalDateTime, mtype, message.Subject, folder.Name);
                // -1 from the database ends this folder without an exception, and the timer's
                // folder loop then continues with the next matching folder.
                if (ret == -1)
                {
                    return;
                }

                // mail hozon
                if (ret == 1)
                {
                    // The existence check by UID leaves files saved on earlier polls untouched. A
                    // result of 0 saves nothing.
                    if (!System.IO.File.Exists(basePath + folder.Name + @"\" + uid.ToString() + ".eml"))
                    {
                        message.WriteTo(basePath + folder.Name + @"\" + uid.ToString() + ".eml");
                    }
                }

                // 強制終了用
                if (thread_mail3_abort)
                {
                    // The exception passes out through the timer's folder loop to its first catch,
                    // which ends the whole run quietly.
                    throw new MyExitException3();
                }
            }
        }

        // ***** 1.7.0-----End

        #endregion


    }
}
