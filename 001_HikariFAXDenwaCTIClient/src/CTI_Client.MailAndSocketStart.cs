/*
 * Polls a mailbox on a timer and, for each message whose sender or recipient matches a customer in
 * the local SQL Server Compact database, inserts or updates a mail_rireki row and saves the
 * message as an .eml file. It also starts the TCP link to the call server, as listener or as
 * client. Timer_mail_Elapsed drives the mail side: it throttles ticks with counter_mail and prunes
 * the history, wiping history and saved files when no rows belong to the configured address, then
 * fetches over POP3 or IMAP. Every message goes through Hozon_to_DB_mail_rireki, which resolves
 * the customer id and chooses insert or update. Each database helper opens its own connection,
 * shows failures in a message box on the form's thread and reports them by return value. On the
 * socket side StartSock picks ServerStart or ClientStart, and each starts a worker thread that
 * reads and shows incoming data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Net;
using System.IO;
using System.Drawing;

using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit;
using MailKit.Search;
using MimeKit;
using MailKit.Security;
using System.Data.SqlServerCe;
using log4net;
using System.Timers;
using System.Media;
using System.Data;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class CTI_Client : Form
    {
        #region メール処理

        // メール受信
        private void Timer_mail_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Set by the mail-protocol handlers below; when true, the finally block switches
            // polling off, so later ticks stop at the Recv_Poring_Flag check until it is turned
            // back on.
            bool pop_imap_flg = false;

            try
            {
                // Serializes ticks: a tick that fires while another is still fetching waits here
                // instead of running a second session against the same database and folders.
                lock (thisLock_mail)
                {
                    // MyExitException is the early-exit signal for the whole method; its catch is
                    // empty, so every throw of it ends the tick silently and leaves pop_imap_flg
                    // false.
                    if (thread_mail_abort)
                    {
                        throw new MyExitException();
                    }


                    #region "受信ポーリング"

                    // A negative counter_mail makes each tick poll while it counts up to zero;
                    // e.g. -2 polls on two ticks (counter -1, then 0), and from zero on the else
                    // branch throttles.
                    if (counter_mail < 0)
                    {
                        counter_mail++;
                    }
                    else
                    {
                        int kankaku;
                        // Recv_Poring counts in units of 60 ticks; with 5 the counter must pass
                        // 300, so after a reset 300 ticks end early and the 301st resets it to 0
                        // and polls.
                        if (int.TryParse(Properties.Settings.Default.Recv_Poring, out kankaku))
                        {
                            counter_mail++;
                            if (counter_mail > 60 * kankaku)
                            {
                                counter_mail = 0;
                            }
                            else
                            {
                                throw new MyExitException();
                            }
                        }
                        else
                        {
                            // A non-numeric setting falls back to 15 * 60 = 900, so one tick in
                            // 901 polls.
                            counter_mail++;
                            if (counter_mail > 15 * 60)
                            {
                                counter_mail = 0;
                            }
                            else
                            {
                                throw new MyExitException();
                            }
                        }
                    }

                    #endregion

                    // Runs on every poll before anything else and deletes history rows whose uid
                    // length belongs to the other account type, so switching between POP3 and IMAP
                    // does not leave rows of the other kind.
                    if (!delete_mail_rireki_db_AccountKbn(Properties.Settings.Default.AccountKbn))
                    {
                        throw new MyExitException();
                    }

                    // Counts history rows tied to the configured address (mail received at it,
                    // mail sent from it); -1 means the query failed, and the tick ends.
                    int kekka = exist_account_check_mail_rireki_for_DB(Properties.Settings.Default.Mail);
                    if (kekka < 0)
                    {
                        throw new MyExitException();
                    }
                    else if (kekka == 0)
                    {
                        // Zero rows, whether the history is empty or the address changed, clears
                        // the whole mail_rireki table (an empty id means no WHERE clause) and then
                        // the saved .eml files of every local mailbox folder.
                        if (!delete_mail_rireki_db(""))
                        {
                            throw new MyExitException();
                        }

                        /**ファイル削除
                            受信Boxと送信Boxのファイル削除 **/
                        string appdate = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                        // Each folder must already exist, since Directory.GetFiles throws for a
                        // missing one and the tick then ends in the generic handler with an error
                        // box.
                        string disp_folder = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX\\";
                        string[] filePaths1 = Directory.GetFiles(disp_folder);
                        foreach (string filePath in filePaths1)
                        {
                            File.Delete(filePath);
                        }
                        string disp_folder2 = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX.Sent\\";
                        string[] filePaths2 = Directory.GetFiles(disp_folder2);
                        foreach (string filePath in filePaths2)
                        {
                            File.Delete(filePath);
                        }
                        string disp_folder3 = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX.Sent Items\\";
                        string[] filePaths3 = Directory.GetFiles(disp_folder3);
                        foreach (string filePath in filePaths3)
                        {
                            File.Delete(filePath);
                        }
                        string disp_folder4 = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX_Sent\\";
                        string[] filePaths4 = Directory.GetFiles(disp_folder4);
                        foreach (string filePath in filePaths4)
                        {
                            File.Delete(filePath);
                        }
                        string disp_folder5 = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX_Sent Items\\";
                        string[] filePaths5 = Directory.GetFiles(disp_folder5);
                        foreach (string filePath in filePaths5)
                        {
                            File.Delete(filePath);
                        }

                        string disp_folder6 = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\Sent\\";
                        string[] filePaths6 = Directory.GetFiles(disp_folder6);
                        foreach (string filePath in filePaths6)
                        {
                            File.Delete(filePath);
                        }
                        string disp_folder7 = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\Sent Items\\";
                        string[] filePaths7 = Directory.GetFiles(disp_folder7);
                        foreach (string filePath in filePaths7)
                        {
                            File.Delete(filePath);
                        }
                    }

                    // The pruning and wipe above run even when polling is switched off; only
                    // fetching depends on this flag.
                    if (Properties.Settings.Default.Recv_Poring_Flag != "ON")
                    {
                        throw new MyExitException();
                    }



                    // With RecvSvr_SSL set to 1 the connection uses TLS from the first byte
                    // (SslOnConnect); any other value connects without TLS.
                    SecureSocketOptions SSL_flg = SecureSocketOptions.None;
                    if (Properties.Settings.Default.RecvSvr_SSL == "1")
                    {
                        SSL_flg = SecureSocketOptions.SslOnConnect;
                    }

                    // pop3・imap4受信処理
                    if (Properties.Settings.Default.AccountKbn == "1")
                    {
                        // pop3受信処理
                        using (Pop3Client client = new Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                // int.Parse throws on a non-numeric port; that FormatException
                                // reaches the generic handler and does not switch polling off.
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr, int.Parse(Properties.Settings.Default.RecvSvr_Port), SSL_flg);
                                // Removing XOAUTH2 keeps Authenticate from choosing the OAuth2
                                // mechanism, which expects a token rather than the stored
                                // password.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                client.Authenticate(Properties.Settings.Default.AccountNM, Properties.Settings.Default.MPasswd);

                                string appdate = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                                string disp_folder = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX\\";
                                // POP3 has no folders, so every message on the server counts as
                                // received (kbn 1) and is recorded under INBOX with its Message-Id
                                // as uid; all messages are downloaded again on every poll.
                                for (int i = 0; i < client.Count; i++)
                                {
                                    MimeMessage message = client.GetMessage(i);

                                    string sxm = "";
                                    if (message.From.Count > 0 && message.From[0] is MailboxAddress)
                                    {
                                        sxm = ((MailboxAddress)message.From[0]).Address;
                                    }
                                    string rxm = "";
                                    if (message.To.Count > 0 && message.To[0] is MailboxAddress)
                                    {
                                        rxm = ((MailboxAddress)message.To[0]).Address;
                                    }

                                    // Only the first From and first To address are used; an empty
                                    // list gives an empty string, which matches no customer on the
                                    // side that is looked up.
                                    int kekka1 = Hozon_to_DB_mail_rireki(sxm, rxm, message.MessageId,
                                        message.Date.LocalDateTime, "1", message.Subject, "INBOX");
                                    // -1 means a database step failed and has already shown its
                                    // error, so the tick stops at once; 0 means no known customer,
                                    // so nothing is saved.
                                    if (kekka1 == -1)
                                    {
                                        throw new MyExitException();
                                    }
                                    else if (kekka1 == 1)
                                    {
                                        // The file name is the Message-Id; GetFullPath resolves
                                        // any separators or '..' in it, so the next check sees
                                        // where the file would really land.
                                        string eml_path = Path.GetFullPath(disp_folder + message.MessageId + ".eml");
                                        // Writes only when the resolved file sits directly in
                                        // INBOX, so a Message-Id that leads elsewhere is recorded
                                        // in the database but not saved; unlike the IMAP path, no
                                        // check for an existing file is made.
                                        if (is_file_in_folder(disp_folder, eml_path))
                                        {
                                            message.WriteTo(eml_path);
                                        }
                                    }

                                    // Checked after each message, so a set thread_mail_abort ends
                                    // the session between messages; the using block still disposes
                                    // the client.
                                    if (thread_mail_abort)
                                    {
                                        throw new MyExitException();
                                    }
                                }

                                // Disconnect(true) sends QUIT before the using block disposes the
                                // client; when an exception leaves early, the client is only
                                // disposed.
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        // imap4受信処理

                        using (ImapClient client = new ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr, int.Parse(Properties.Settings.Default.RecvSvr_Port), SSL_flg);
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                // IMAP logs in with IMAP4_AccountNM, or with the AccountNM
                                // setting that POP3 uses when it is empty.
                                client.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM) ? Properties.Settings.Default.AccountNM : Properties.Settings.Default.IMAP4_AccountNM, Properties.Settings.Default.MPasswd);

                                // Inboxの受信処理
                                save_mail_imap(client.Inbox, "1");

                                // Sent・Sent itemsの送信処理
                                var personal = client.GetFolder(client.PersonalNamespaces[0]);
                                // Only direct children of the first personal namespace are
                                // scanned, and only those whose Name exactly equals one of the
                                // listed strings are saved as sent mail (kbn 2), each into the
                                // local folder of the same name.
                                foreach (var folder in personal.GetSubfolders(false))
                                {
                                    switch (folder.Name)
                                    {
                                        case "INBOX.Sent":
                                        case "INBOX.Sent Items":
                                        case "INBOX/Sent":
                                        case "INBOX/Sent Items":
                                        case "Sent":
                                        case "Sent Items":
                                            save_mail_imap(folder, "2");
                                            break;
                                    }
                                }

                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MyExitException)
            {

            }
            catch (SqlCeException ce)
            {
                // Invoke runs on the form's thread and blocks until done, because this handler
                // runs on the timer's thread; database errors are reported but leave polling on.
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ce.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ce.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (CommandException ex)
            {
                // Protocol-level failures from the mail server set pop_imap_flg, so besides this
                // report the finally block turns polling off and warns about the account settings.
                pop_imap_flg = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (FolderNotFoundException fe)
            {
                pop_imap_flg = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + fe.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(fe.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (FolderNotOpenException fo)
            {
                pop_imap_flg = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + fo.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(fo.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MessageNotFoundException mn)
            {
                pop_imap_flg = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + mn.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(mn.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (ProtocolException)
            {

            }
            catch (ServiceNotAuthenticatedException sna)
            {
                pop_imap_flg = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + sna.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(sna.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (ServiceNotConnectedException snc)
            {
                pop_imap_flg = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + snc.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(snc.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (AuthenticationException ae)
            {
                pop_imap_flg = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ae.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ae.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (Exception ex)
            {
                // Messages that contain these fragments of localized socket errors (connection
                // failures, unknown host) are ignored silently, so a network outage does not raise
                // a box on every poll.
                if (ex.Message.IndexOf("転送接続") >= 0 || ex.Message.IndexOf("そのようなホストは不明です") >= 0 || ex.Message.IndexOf("接続済みの呼び出し先が") >= 0)
                {
                }
                else
                {
                    // The inner try drops any failure of Invoke itself, such as when the form is
                    // already closed, so nothing escapes the timer callback.
                    try
                    {
                        this.Invoke(new Action(() =>
                        {
                            WriteLog("エラー：" + ex.Message);
                        }));
                        this.Invoke(new Action(() =>
                        {
                            Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    catch
                    {

                    }
                }
            }
            finally
            {
                // The finally block runs on every path, including the silent MyExitException, but
                // acts only when a protocol handler set the flag.
                if (pop_imap_flg)
                {
                    // Saving the setting keeps polling off across restarts, and the next tick
                    // exits at the Recv_Poring_Flag check.
                    Properties.Settings.Default.Recv_Poring_Flag = "OFF";
                    Properties.Settings.Default.Save();

                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show("メール受信処理中にエラーが発生しました。\r\n念のためメールアカウント設定に誤りがないか確認してください。\r\n\r\n※[受信ポーリング開始]は、強制的にOFFに設定されました。", "設定ミス", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                }
            }
        }

        /******************************************************************/
        /*ファイルパスが指定フォルダ直下にあるかどうかチェック*/
        /******************************************************************/
        private static bool is_file_in_folder(string folder, string full_path)
        {
            // Trimming trailing separators on both sides lets a folder given with or without a
            // final backslash compare equal; the comparison ignores case, as Windows paths do.
            string base_dir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // full_path is not normalized here, so callers pass it through Path.GetFullPath first,
            // as the POP3 loop does.
            string file_dir = Path.GetDirectoryName(full_path);
            // Example: folder C:\x\INBOX\ gives base C:\x\INBOX; the path C:\x\INBOX\a.eml has
            // directory C:\x\INBOX and passes, while C:\x\a.eml has C:\x and fails.
            // GetDirectoryName returns null for a root path, which counts as outside.
            return file_dir != null && string.Equals(file_dir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), base_dir, StringComparison.OrdinalIgnoreCase);
        }

        /******************************************************************/
        /*メールアドレスから、お客様データベースのIDを取る*/
        /******************************************************************/
        private string get_id_from_mail_addr(string mail_addr)
        {
            // Returns the id of the first customer whose email or email2 equals the address, or an
            // empty string when none matches or the query fails, so to the caller a failure looks
            // like an unknown address.
            string ret = "";

            // Open is outside the try, so a connection failure propagates to the caller instead of
            // showing a box here.
            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();
            try
            {
                string squl;
                DataSet ds;

                // Both email columns are checked, so a customer can be matched by either address.
                squl = "SELECT * FROM m_kokyaku WHERE\r\n" +
                       "email = " + this.sql_atai(mail_addr, 1) + " OR\r\n" +
                       "email2 = " + this.sql_atai(mail_addr, 1) + "\r\n";
                ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(squl, conn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // When several customers match, the first row returned wins; no ORDER BY fixes
                // which one that is.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ret = ds.Tables[0].Rows[0]["id"].ToString();
                }
            }
            catch (Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }
        /******************************************************************/
        /*メール履歴db保存*/
        /******************************************************************/
        private int Hozon_to_DB_mail_rireki(string sxm, string rxm, string uid,
                                            DateTime mail_date, string kbn, string kenmei, string mail_box)
        {
            int ret;
            try
            {
                // The date string, to the second, is stored as mail_bi; together with the customer
                // id it forms the key for existence checks and updates.
                string datestr = mail_date.ToString("yyyy/MM/dd HH:mm:ss");

                //メールアドレスから、お客様データベースのIDを取る
                string id = "";
                // kbn 1 (received) looks up the customer by sender and any other value (sent) by
                // recipient; e.g. a sent mail to a customer's address finds that customer through
                // rxm.
                if (kbn == "1")
                {
                    id = get_id_from_mail_addr(sxm);        //sxmが選択可能な発信者のメールアドレスであったときは受信
                }
                else
                {
                    id = get_id_from_mail_addr(rxm);        //rxmが選択可能な発信者のメールアドレスであったときは送信
                }

                // Return code 0 means no customer matched, so callers neither store the mail nor
                // save a file.
                if (String.IsNullOrEmpty(id))
                {
                    ret = 0;
                }
                else
                {
                    //履歴テーブルに、すでにメールの履歴が入っているかどうかチェック
                    int existence = exist_check_mail_rireki_for_DB(id, datestr);
                    // -1 passes on a failed existence check; Cursor.Current is reset to the
                    // default cursor on each failure return.
                    if (existence < 0)
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                    else if (existence == 0)
                    {
                        //履歴テーブルに、メールの履歴を入れる
                        if (!insert_mail_rireki_db(id, sxm, rxm, uid, datestr, kbn, kenmei, mail_box))
                        {
                            Cursor.Current = Cursors.Default;
                            return -1;
                        }
                    }
                    else
                    {
                        //履歴テーブルに、メールの履歴を更新
                        if (!update_mail_rireki_db(id, sxm, rxm, uid, datestr, kbn, kenmei, mail_box))
                        {
                            Cursor.Current = Cursors.Default;
                            return -1;
                        }
                    }

                    // 1 tells the caller that the mail belongs to a known customer and is now in
                    // mail_rireki, which is the cue to save the .eml file.
                    ret = 1;
                }
            }
            catch (Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                // Exceptions that the helpers do not handle, e.g. from opening a connection, are
                // shown here and turned into -1.
                ret = -1;
            }

            return ret;
        }
        /******************************************************************/
        /*メール履歴テーブルにすでにメールの履歴が入っているかどうかチェック*/
        /******************************************************************/
        private int exist_check_mail_rireki_for_DB(string id, string mail_bi)
        {
            // The result is the number of rows with this id and date (0 or more), or -1 when the
            // query fails.
            int ret = -1;

            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();
            try
            {
                string squl;
                DataSet ds;

                squl = "SELECT id FROM mail_rireki WHERE id = " + this.sql_atai(id, 1) + " AND mail_bi = " + this.sql_atai(mail_bi, 1);
                ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(squl, conn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // The row count is the result, so callers test below zero for an error, zero for a
                // new mail and above zero for an existing one.
                ret = ds.Tables[0].Rows.Count;
            }
            catch (Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                ret = -1;
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }
        /******************************************************************/
        /*メール履歴テーブルにメールの履歴を入れる*/
        /******************************************************************/
        private bool insert_mail_rireki_db(string id, string sxm, string rxm, string uid,
                                            string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool ret = false;

            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();
            // The single INSERT runs in its own transaction, so a failure rolls it back; false
            // makes the caller stop with -1.
            SqlCeTransaction tran = conn.BeginTransaction();
            SqlCeCommand cmd = conn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                // The order of the VALUES list must match the column list above it.
                cmd.CommandText = "INSERT mail_rireki (\r\n" +
                                  "id,\r\n" +
                                  "mail_bi,\r\n" +
                                  "kbn,\r\n" +
                                  "kenmei,\r\n" +
                                  "uid,\r\n" +
                                  "SX_MailAddr,\r\n" +
                                  "RX_MailAddr,\r\n" +
                                  "mail_box\r\n" +
                                  ") VALUES (\r\n" +
                                  this.sql_atai(id, 1) + ",\r\n" +
                                  this.sql_atai(mail_bi, 1) + ",\r\n" +
                                  this.sql_atai(kbn, 1) + ",\r\n" +
                                  this.sql_atai(kenmei, 1) + ",\r\n" +
                                  this.sql_atai(uid, 1) + ",\r\n" +
                                  this.sql_atai(sxm, 1) + ",\r\n" +
                                  this.sql_atai(rxm, 1) + ",\r\n" +
                                  this.sql_atai(mail_box, 1) + "\r\n" +
                                  ")\r\n";

                cmd.ExecuteNonQuery();

                tran.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                // The rollback comes before the error box, so the connection closes with no
                // pending change.
                tran.Rollback();

                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                ret = false;
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }
        /******************************************************************/
        /*メール履歴テーブルにメールの履歴を更新*/
        /******************************************************************/
        private bool update_mail_rireki_db(string id, string sxm, string rxm, string uid,
                                            string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool ret = false;

            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();
            SqlCeTransaction tran = conn.BeginTransaction();
            SqlCeCommand cmd = conn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                // id and mail_bi appear only in the WHERE clause, so the row keeps its key while
                // the sender, recipient, subject, uid, kbn and folder are overwritten by the
                // latest message that shares it.
                cmd.CommandText = "UPDATE mail_rireki SET\r\n" +
                                  "kbn = " + this.sql_atai(kbn, 1) + ",\r\n" +
                                  "kenmei = " + this.sql_atai(kenmei, 1) + ",\r\n" +
                                  "uid = " + this.sql_atai(uid, 1) + ",\r\n" +
                                  "SX_MailAddr = " + this.sql_atai(sxm, 1) + ",\r\n" +
                                  "RX_MailAddr = " + this.sql_atai(rxm, 1) + ",\r\n" +
                                  "mail_box = " + this.sql_atai(mail_box, 1) + "\r\n" +
                                  "WHERE id = " + this.sql_atai(id, 1) + " AND mail_bi = " + this.sql_atai(mail_bi, 1);

                cmd.ExecuteNonQuery();

                tran.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                tran.Rollback();

                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                ret = false;
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }
        /******************************************************************/
        /*メール履歴テーブルからの削除 アカウント区分指定*/
        /******************************************************************/
        private bool delete_mail_rireki_db_AccountKbn(string kbn)
        {
            bool ret = false;

            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();
            SqlCeTransaction tran = conn.BeginTransaction();
            SqlCeCommand cmd = conn.CreateCommand();
            cmd.Transaction = tran;
            string squl = "";
            try
            {
                squl = "DELETE FROM mail_rireki\r\n";
                // The uid length separates the account types, since POP3 stores Message-Id strings
                // and IMAP stores numeric UIDs. POP3 mode deletes rows whose uid is under 20
                // characters, and IMAP mode deletes rows with 20 or more. For example, an IMAP uid
                // 1234 (length 4) is removed after switching to POP3.
                if (kbn == "1") //POP3
                {
                    squl += "WHERE LEN(uid) < 20";
                }
                else    //IMAP4
                {
                    squl += "WHERE LEN(uid) >= 20";
                }

                cmd.CommandText = squl;
                cmd.ExecuteNonQuery();

                tran.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                tran.Rollback();

                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                ret = false;
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }
        /******************************************************************/
        /*メール履歴テーブルからの削除*/
        /******************************************************************/
        private bool delete_mail_rireki_db(string id)
        {
            bool ret = false;

            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();
            SqlCeTransaction tran = conn.BeginTransaction();
            SqlCeCommand cmd = conn.CreateCommand();
            cmd.Transaction = tran;
            string squl = "";
            try
            {
                squl = "DELETE FROM mail_rireki\r\n";
                // An empty or null id leaves the statement without a WHERE clause and deletes
                // every row; Timer_mail_Elapsed relies on this for its full wipe.
                if (!string.IsNullOrEmpty(id))
                {
                    squl += "WHERE id = " + this.sql_atai(id, 2);
                }

                cmd.CommandText = squl;
                cmd.ExecuteNonQuery();

                tran.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                tran.Rollback();

                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                ret = false;
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }
        /******************************************************************/
        /*メール履歴テーブルにすでにメールの履歴が入っているかどうかチェック*/
        /******************************************************************/
        private int exist_account_check_mail_rireki_for_DB(string maddr)
        {
            int ret = -1;

            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();
            try
            {
                string squl;
                DataSet ds;

                // Received rows (kbn 1) count when the address is their recipient, and sent rows
                // (kbn 2) when it is their sender, so the count covers rows belonging to that
                // mailbox.
                squl = "SELECT id FROM mail_rireki WHERE\r\n" +
                       "(kbn = 1 AND RX_MailAddr = " + this.sql_atai(maddr, 1) + ") OR\r\n" +
                       "(kbn = 2 AND SX_MailAddr = " + this.sql_atai(maddr, 1) + ")\r\n";
                ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(squl, conn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // A count of zero is what triggers the full wipe in Timer_mail_Elapsed, and -1
                // ends the tick.
                ret = ds.Tables[0].Rows.Count;
            }
            catch (Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                ret = -1;
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }
        /******************************************************************/
        /*メール保存 受信 send_recv SR：1:Recv(下線無し) 2:Sent（下線付）*/
        /******************************************************************/
        private void save_mail_imap(IMailFolder folder, string mtype)
        {
            string appdate = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string hozon_fol = appdate + "\\Hikari FAX Denwa CTI Client\\mail\\";

            //メール受信
            folder.Open(FolderAccess.ReadOnly);
            // The folder is opened read-only, so nothing is changed on the server; every message
            // in the folder is fetched again on every poll.
            var uids = folder.Search(SearchQuery.All);
            foreach (var uid in uids)
            {
                MimeMessage message = folder.GetMessage(uid);
                DateTime mail_date = message.Date.DateTime;

                // Messages with no To address, e.g. sent only to Bcc, are skipped before any
                // lookup.
                if (message.To.Count < 1)
                {
                    continue;
                }

                string sxm = "";
                if (message.From.Count > 0 && message.From[0] is MailboxAddress)
                {
                    sxm = ((MailboxAddress)message.From[0]).Address;
                }
                string rxm = "";
                if (message.To.Count > 0 && message.To[0] is MailboxAddress)
                {
                    rxm = ((MailboxAddress)message.To[0]).Address;
                }

                // The IMAP UID string is stored as uid, and the folder name as mail_box.
                int kekka = Hozon_to_DB_mail_rireki(sxm, rxm, uid.ToString(), message.Date.LocalDateTime, mtype, message.Subject, folder.Name);
                if (kekka == -1)
                {
                    // A failed database step ends only this folder; the caller goes on with the
                    // next folder.
                    return;
                }
                else if (kekka == 1)
                {
                    // Files are named by folder and UID and written only once, so a later poll of
                    // the same message finds the file and skips it. The folder name is used as a
                    // directory as it stands, so that directory must exist under mail\.
                    if (!File.Exists(hozon_fol + folder.Name + "\\" + uid.ToString() + ".eml"))
                    {
                        message.WriteTo(hozon_fol + folder.Name + "\\" + uid.ToString() + ".eml");
                    }
                }

                // The exception passes through to Timer_mail_Elapsed, whose catch ends the tick
                // quietly while the using block disposes the client.
                if (thread_mail_abort)
                {
                    throw new MyExitException();
                }
            }
        }
        #endregion



        #region メール・ソケット共通イベント

        // 開始ボタン
        public void butStart_Click(object sender, EventArgs e)
        {
            // The || short-circuits, so NK is parsed only when TM differs; a non-numeric NK then
            // throws out of this handler, and a negative one leaves the link unstarted.
            if (Properties.Settings.Default.TM == "LD+FAX+CL" || int.Parse(Properties.Settings.Default.NK) >= 0)
            {
                StartSock();
            }
        }

        #endregion



        #region ソケット処理

        //ソケット起動
        public void StartSock()
        {
            bool isSuccess = false;  //接続成否を格納
   
            //サーバとして動作している場合
            if (radioServer.Checked == true)
            {
                isSuccess = ServerStart();  //サーバ接続開始処理を実行
                if (isSuccess) picIndicator.BackColor = Color.Green;  //サーバとして動作していると緑色（失敗時は ServerStart が紺色にする）
            }
            else  //クライアントとして動作している場合
            {
                isSuccess = ClientStart();  //クライアント接続開始処理を実行
            }

            //接続に成功した場合
            if (isSuccess == true)
            {
                // The buttons change only on success, so after a failed start the Start button
                // stays enabled for another try.
                butStart.Enabled = false;  //接続ボタンを無効化
                butStop.Enabled = true;    //切断ボタンを有効化
            }
        }
        #region サーバー

        //サーバとして動作する関数
        private bool ServerStart()
        {
            try
            {
                //Listen開始
                if (listener == null) listener = new TcpListener(IPAddress.Any, Int32.Parse(textBoxPortNo.Text));
                // The listener is created only while it is null, with the port then in
                // textBoxPortNo; later starts reuse it, so that text box is read only when the
                // listener is created.
                listener.Start();
                WriteLog("サーバを開始しました。");

                // Accepting and reading run on threadServer, so the blocking AcceptTcpClient does
                // not freeze the form.
                threadServer = new Thread(new ThreadStart(ServerListen));
                threadServer.Start();

                return true;  //処理に成功したと呼出元に知らせる
            }
            catch (Exception e)
            {
                // Stopping the listener on failure releases the port, so a later start can call
                // Start again.
                disp_ExceptionError(e);
                //Listen中止
                if (listener != null) listener.Stop();

                picIndicator.BackColor = Color.Navy;  //スレッド終了時は紺色
                return false; //処理に失敗したと呼出元に知らせる
            }
        }

        //クライアントの接続待ち＆受信を行うメソッド
        private void ServerListen()
        {
            //クライアントの接続を待つ
            server = listener.AcceptTcpClient();
            // Only one client is accepted per run of this thread; log writes go through
            // BeginInvoke because this code runs on threadServer.
            textBoxLog.BeginInvoke(new dlgWriteText(WriteLog), "クライアントが接続しました。");
            picIndicator.BeginInvoke(new Action(() => { picIndicator.BackColor = Color.LightGreen; }));  //受信開始時は黄緑色にする

            //ネットワークストリームを取得する
            NetworkStream nsr = server.GetStream();

            //受け取ったデータを入れる配列
            byte[] rbytes = new byte[1000];

            // XWriteText is bound to WriteReadText once, outside the loop, and reused for every
            // chunk.
            dlgWriteText XWriteText;
            XWriteText = WriteReadText;
            // One decoder keeps a double-byte character split between reads until its second byte arrives.
            Decoder sjisDecoder = ecSjis.GetDecoder();

            while (true)
            {
                try
                {
                    //データを受信する
                    int rsize = nsr.Read(rbytes, 0, rbytes.Length);

                    // Read blocks until data arrives and returns 0 only when the peer has closed
                    // the connection, which the else branch handles.
                    if (rsize != 0)
                    {
                        //受信したデータを文字列に変換
                        byte[] bytes = new byte[rsize];
                        // Only the rsize bytes actually read are copied, e.g. 37 bytes out of the
                        // 1000-byte buffer, so stale bytes from an earlier read are not decoded.
                        for (int i = 0; i < rsize; i++) bytes[i] = rbytes[i];
                        // The chunks follow TCP reads rather than any message boundary.
                        char[] pincode = new char[ecSjis.GetMaxCharCount(rsize)];
                        string data;
                        data = new string(pincode, 0, sjisDecoder.GetChars(bytes, 0, rsize, pincode, 0));

                        //受信したデータを表示
                        textBoxWrite.Invoke(XWriteText, data);
                    }
                    else
                    {
                        //接続が切られた
                        textBoxLog.BeginInvoke(new dlgWriteText(WriteLog), "クライアントが切断されました。");
                        // RestartServer is queued to run on the form's thread, and this thread
                        // ends right after queueing it.
                        this.BeginInvoke(new dlgMydelegate(RestartServer));  //サーバを再起動する

                        return;  //クライアントの受信待ち処理はおわり
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // When the thread is aborted it ends quietly, with no error box and no
                    // restart.
                    return;
                }
                catch (Exception e)
                {
                    // Any other read error is shown, StartSock is queued on the form's thread to
                    // start the link again in the selected mode, and this thread ends.
                    disp_ExceptionError(e);
                    nsr.Close();
                    //サーバ切り替え
                    butStart.BeginInvoke(new dlgMydelegate(StartSock));
                    return;
                }
            }
        }

        #endregion

        #region クライアント

        //クライアントとして動作する関数
        private bool ClientStart()
        {
            try
            {
                //サーバに接続要求
                client = new TcpClient(textBoxIp.Text, Int32.Parse(textBoxPortNo.Text));

                //クライアント受信用スレッドを開始
                threadClient = new Thread(new ThreadStart(ClientListen));
                // The TcpClient constructor connects synchronously, so the form waits until the
                // server answers or the connection fails; only then is ClientListen started on its
                // own thread.
                threadClient.Start();

                picIndicator.BackColor = Color.LightGreen;  //受信開始時は黄緑色にする
                WriteLog("CTIサーバーに接続しました。");
                return true;  //処理に成功したと呼出元に知らせる
            }
            catch (Exception e)
            {
                // A failed connect shows the error and returns false, so StartSock keeps the Start
                // button enabled.
                disp_ExceptionError(e);
                picIndicator.BackColor = Color.Navy;  //スレッド終了時は紺色
                return false;  //処理に失敗したと呼出元に知らせる
            }
        }

        #endregion

        #endregion 
    }
}
