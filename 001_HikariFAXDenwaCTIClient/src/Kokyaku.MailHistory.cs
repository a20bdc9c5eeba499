/*
 * Opens stored mail from three mail-history grids and guards access to the CTI server. When the
 * body cell of a grid row is clicked, the code picks POP3 or IMAP from settings and connects to
 * the server. It then writes the message to an .eml cache under the user's Documents folder if no
 * cached copy exists, and opens that file with its default program. The three grid handlers share
 * one flow, each reading its own numbered group of settings and its own cache root. The same
 * partial form also marks edited customer rows and collects deleted row keys. It also checks the
 * CTI server connection and client access restriction, prompting for a password up to three times
 * and recording success in the settings.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using log4net;
using System.ServiceModel;

namespace Hikari_FAX_Denwa_CTI_Client
{
    //顧客リストの操作
    public partial class Kokyaku : Form
    {
        #region dgv_ichiran_mail_CellContentClick

        //
        //機能：登録済みメールの本文クリック
        //引数：object sender：送信者、DataGridViewCellEventArgs e：イベント
        //戻値：なし
        //
        private void dgv_ichiran_mail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Everything below runs inside this try, so a failed connect, a failed login, a
            // non-numeric port setting or a failed file open ends as a message box. A message
            // missing on the server gets its own warning with recovery steps.
            try
            {
                DataGridView dgv = (DataGridView)sender;

                // Only clicks on the column named 本文 do any work; clicks on every other column
                // fall through with no server contact.
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    // Default is a plain connection. Only the exact setting value "1" switches to
                    // SslOnConnect, where TLS starts as soon as the socket opens rather than by
                    // upgrade; an empty or other value leaves the connection unencrypted.
                    MailKit.Security.SecureSocketOptions option = MailKit.Security.SecureSocketOptions.None;

                    if (Properties.Settings.Default.RecvSvr_SSL == "1")
                        option = MailKit.Security.SecureSocketOptions.SslOnConnect;

                    // AccountKbn "1" means POP3; any other value, including empty, takes the IMAP
                    // branch.
                    if (Properties.Settings.Default.AccountKbn == "1")
                    {
                        //POP
                        using (var client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            // The lock on the client's SyncRoot is held for the whole connect,
                            // fetch, open and disconnect sequence.
                            lock (client.SyncRoot)
                            {
                                // Int32.Parse throws FormatException when the port setting is
                                // empty or not a number; the general catch reports it.
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr, Int32.Parse(Properties.Settings.Default.RecvSvr_Port), option);
                                // The mechanism list is filled by Connect, so this removal must
                                // come after it. Without XOAUTH2 in the list, MailKit picks a
                                // password-based mechanism for the following Authenticate call.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                client.Authenticate(Properties.Settings.Default.AccountNM, Properties.Settings.Default.MPasswd);

                                //特殊フォルダー
                                string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                                // POP3 has a single mailbox, so POP mail is always cached under
                                // INBOX, for example Documents\Hikari FAX Denwa CTI
                                // Client\mail\INBOX\<UID>.eml. This method does not create the
                                // folder.
                                string save_path = myDocuments + @"\Hikari FAX Denwa CTI Client\mail\INBOX\";

                                // In the POP branch the UID cell holds a Message-ID, which serves
                                // both as the search key and as the file name. A cached file means
                                // the server is not read at all.
                                if (!System.IO.File.Exists(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml")) {
                                    Cursor.Current = Cursors.WaitCursor;

                                    // Every message on the server is downloaded in index order
                                    // 0..Count-1 and its Message-ID compared. There is no break,
                                    // so the time grows with mailbox size, and two messages
                                    // sharing a Message-ID both write the same file, the later one
                                    // winning.
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        // GetMessage(i) takes a zero-based index, not a UID.
                                        var message = client.GetMessage(i);

                                        // The comparison is an exact, case-sensitive string match
                                        // against the grid value.
                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            message.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                        }
                                    }

                                    // The cursor is restored only when the loop finishes without
                                    // throwing.
                                    Cursor.Current = Cursors.Default;
                                }

                                // If nothing matched, no file exists and Process.Start throws; the
                                // general catch shows that error. Otherwise the .eml opens in
                                // whatever program the shell associates with it.
                                System.Diagnostics.Process.Start(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");

                                // Disconnect(true) ends the session with QUIT before the using
                                // block disposes the client. It is skipped if Process.Start
                                // throws, and disposal then closes the connection.
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        //IMAP
                        using (var client = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr, Int32.Parse(Properties.Settings.Default.RecvSvr_Port), option);
                                // Same reason as in the POP branch: the list exists only after
                                // Connect, and removing XOAUTH2 forces password login.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                // The IMAP login name falls back to AccountNM when IMAP4_AccountNM
                                // is null or empty. The password setting is shared by both
                                // protocols.
                                client.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM) ? Properties.Settings.Default.AccountNM : Properties.Settings.Default.IMAP4_AccountNM, Properties.Settings.Default.MPasswd);

                                long uid;
                                // IMAP rows store the numeric UID. A non-numeric value shows an
                                // internal-error box and returns while still connected; the using
                                // block then disposes the client.
                                if (!Int64.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                // An empty MAILBOX cell means nothing is fetched or opened, and
                                // the method only disconnects.
                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    //特殊フォルダー
                                    string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                                    // Slashes become underscores, so "INBOX/Sent" is cached in a
                                    // single folder named INBOX_Sent instead of nested folders.
                                    // Dot names such as "INBOX.Sent" are kept as they are.
                                    string save_path = myDocuments + @"\Hikari FAX Denwa CTI Client\mail\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + @"\";

                                    if (!System.IO.File.Exists(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                    {
                                        // The raw server-side mailbox name, not the sanitised
                                        // folder name, chooses how the message is fetched.
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            case "INBOX":

                                                //Inboxを開く
                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);

                                                // The parsed long is turned back into a string for
                                                // UniqueId.Parse. A UID the folder no longer holds
                                                // raises MessageNotFoundException, which the first
                                                // catch below handles.
                                                MimeKit.MimeMessage message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;

                                            // These six names cover sent folders at the top level
                                            // and under INBOX, with either "." or "/" as the
                                            // hierarchy separator.
                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":

                                                //送信済みフォルダー常駐
                                                MailKit.IMailFolder parentFolder = client.GetFolder(client.PersonalNamespaces[0]);
                                                // The full stored name is looked up beneath the
                                                // folder of the first personal namespace. If the
                                                // server reports no personal namespace, the [0]
                                                // index throws and the general catch shows it.
                                                MailKit.IMailFolder sentFolder = parentFolder.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                // Read-only access lets the message be fetched
                                                // without changing its flags on the server.
                                                sentFolder.Open(MailKit.FolderAccess.ReadOnly);

                                                //最寄りの送信済みフォルダー
                                                MimeKit.MimeMessage message2 = sentFolder.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message2.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;
                                            // Any other mailbox name downloads nothing. The open
                                            // below then works only if an earlier run already
                                            // cached the file.
                                            default:
                                                break;
                                        }
                                    }

                                    System.Diagnostics.Process.Start(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                }

                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                // Raised by GetMessage in either IMAP case when the UID is absent from the opened
                // folder. A cached file never reaches this path.
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n" +
                                    "【対処方法】\r\n　１．メール履歴表示画面を開きます。\r\n　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n　３．ひかりFAX電話CTIを再起動してください。\r\n　４．再起動後、メール履歴が再構築されます。"
                    , "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Shows only the exception text; no detail beyond ex.Message is displayed.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region dgv_ichiran_mail2_CellContentClick

        //
        //機能：登録済みメールの本文クリック
        //引数：object sender：送信者、DataGridViewCellEventArgs e：イベント
        //戻値：なし
        //
        private void dgv_ichiran_mail2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same flow as the first grid handler, but every setting name ends in 2 and the cache
            // root is mail2. This keeps the second account's files apart even when UIDs coincide
            // with the first account's.
            try
            {
                DataGridView dgv = (DataGridView)sender;

                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    MailKit.Security.SecureSocketOptions option = MailKit.Security.SecureSocketOptions.None;

                    // Only "1" enables SslOnConnect for the second account; its choice does not
                    // depend on RecvSvr_SSL.
                    if (Properties.Settings.Default.RecvSvr_SSL2 == "1")
                        option = MailKit.Security.SecureSocketOptions.SslOnConnect;

                    // AccountKbn2 "1" selects POP3 for the second account; any other value selects
                    // IMAP.
                    if (Properties.Settings.Default.AccountKbn2 == "1")
                    {
                        //POP
                        using (var client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr2, Int32.Parse(Properties.Settings.Default.RecvSvr_Port2), option);
                                // Must follow Connect so that the populated list loses XOAUTH2 and
                                // a password mechanism is used.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                client.Authenticate(Properties.Settings.Default.AccountNM2, Properties.Settings.Default.MPasswd2);

                                //特殊フォルダー
                                string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                                // Second-account POP messages go to mail2\INBOX, keyed by
                                // Message-ID.
                                string save_path = myDocuments + @"\Hikari FAX Denwa CTI Client\mail2\INBOX\";

                                if (!System.IO.File.Exists(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                {
                                    Cursor.Current = Cursors.WaitCursor;

                                    // As in the first handler, each message on the server is
                                    // downloaded to find the matching Message-ID, with no early
                                    // exit.
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        var message = client.GetMessage(i);

                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            message.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                        }
                                    }

                                    Cursor.Current = Cursors.Default;
                                }

                                System.Diagnostics.Process.Start(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");

                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        //IMAP
                        using (var client = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr2, Int32.Parse(Properties.Settings.Default.RecvSvr_Port2), option);
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                // Falls back to AccountNM2 when IMAP4_AccountNM2 is null or empty.
                                client.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM2) ? Properties.Settings.Default.AccountNM2 : Properties.Settings.Default.IMAP4_AccountNM2, Properties.Settings.Default.MPasswd2);

                                long uid;
                                // A non-numeric UID cell stops here with the internal-error box,
                                // before any folder is opened.
                                if (!Int64.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    //特殊フォルダー
                                    string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                                    // The mailbox name with "/" replaced by "_" becomes the
                                    // subfolder under mail2.
                                    string save_path = myDocuments + @"\Hikari FAX Denwa CTI Client\mail2\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + @"\";

                                    if (!System.IO.File.Exists(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                    {
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            case "INBOX":

                                                //Inboxを開く
                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);

                                                MimeKit.MimeMessage message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;

                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":

                                                //送信済みフォルダー常駐
                                                MailKit.IMailFolder parentFolder = client.GetFolder(client.PersonalNamespaces[0]);
                                                // Resolved under the first personal namespace, as in
                                                // the first handler.
                                                MailKit.IMailFolder sentFolder = parentFolder.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sentFolder.Open(MailKit.FolderAccess.ReadOnly);

                                                //最寄りの送信済みフォルダー
                                                MimeKit.MimeMessage message2 = sentFolder.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message2.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;
                                            // Unlisted mailbox names fetch nothing, so only a
                                            // previously cached file can be opened.
                                            default:
                                                break;
                                        }
                                    }

                                    System.Diagnostics.Process.Start(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                }

                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                // Shown when the second account's server lacks the requested UID and no cached
                // copy existed.
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n" +
                                    "【対処方法】\r\n　１．メール履歴表示画面を開きます。\r\n　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n　３．ひかりFAX電話CTIを再起動してください。\r\n　４．再起動後、メール履歴が再構築されます。"
                    , "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region dgv_ichiran_mail3_CellContentClick

        //
        //機能：登録済みメールの本文クリック
        //引数：object sender：送信者、DataGridViewCellEventArgs e：イベント
        //戻値：なし
        //
        private void dgv_ichiran_mail3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Third copy of the flow, reading settings that end in 3 and caching under mail3.
            try
            {
                DataGridView dgv = (DataGridView)sender;

                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    MailKit.Security.SecureSocketOptions option = MailKit.Security.SecureSocketOptions.None;

                    // Only "1" in RecvSvr_SSL3 turns on implicit TLS for the third account.
                    if (Properties.Settings.Default.RecvSvr_SSL3 == "1")
                        option = MailKit.Security.SecureSocketOptions.SslOnConnect;

                    // AccountKbn3 "1" selects POP3; any other value selects IMAP.
                    if (Properties.Settings.Default.AccountKbn3 == "1")
                    {
                        //POP
                        using (var client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr3, Int32.Parse(Properties.Settings.Default.RecvSvr_Port3), option);
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                client.Authenticate(Properties.Settings.Default.AccountNM3, Properties.Settings.Default.MPasswd3);

                                //特殊フォルダー
                                string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                                // Third-account POP messages go to mail3\INBOX, keyed by
                                // Message-ID.
                                string save_path = myDocuments + @"\Hikari FAX Denwa CTI Client\mail3\INBOX\";

                                if (!System.IO.File.Exists(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                {
                                    Cursor.Current = Cursors.WaitCursor;

                                    // Every message is read until the index reaches Count, whether
                                    // or not a match has been found.
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        var message = client.GetMessage(i);

                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            message.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                        }
                                    }

                                    Cursor.Current = Cursors.Default;
                                }

                                System.Diagnostics.Process.Start(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");

                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        //IMAP
                        using (var client = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr3, Int32.Parse(Properties.Settings.Default.RecvSvr_Port3), option);
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                // Falls back to AccountNM3 when IMAP4_AccountNM3 is null or empty.
                                client.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM3) ? Properties.Settings.Default.AccountNM3 : Properties.Settings.Default.IMAP4_AccountNM3, Properties.Settings.Default.MPasswd3);

                                long uid;
                                // Non-numeric UID text aborts with the internal-error box.
                                if (!Int64.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    //特殊フォルダー
                                    string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                                    // For example, mailbox "INBOX/Sent Items" maps to
                                    // mail3\INBOX_Sent Items\.
                                    string save_path = myDocuments + @"\Hikari FAX Denwa CTI Client\mail3\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + @"\";

                                    if (!System.IO.File.Exists(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                    {
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            case "INBOX":

                                                //Inboxを開く
                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);

                                                MimeKit.MimeMessage message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;

                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":

                                                //送信済みフォルダー常駐
                                                MailKit.IMailFolder parentFolder = client.GetFolder(client.PersonalNamespaces[0]);
                                                // Resolved beneath the first personal namespace
                                                // folder, as in the other two handlers.
                                                MailKit.IMailFolder sentFolder = parentFolder.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sentFolder.Open(MailKit.FolderAccess.ReadOnly);

                                                //最寄りの送信済みフォルダー
                                                MimeKit.MimeMessage message2 = sentFolder.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message2.WriteTo(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;
                                            // No fetch for other names; the open succeeds only for
                                            // an already cached file.
                                            default:
                                                break;
                                        }
                                    }

                                    System.Diagnostics.Process.Start(save_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                }

                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                // Raised when the third account's folder has no message with this UID.
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n" +
                                    "【対処方法】\r\n　１．メール履歴表示画面を開きます。\r\n　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n　３．ひかりFAX電話CTIを再起動してください。\r\n　４．再起動後、メール履歴が再構築されます。"
                    , "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        //
        //機能：dgv_ichiranのCellValueChanged
        //引数：object sender：送信者、DataGridViewCellEventArgs e：イベント
        //戻値：なし
        //
        private void dgv_ichiran_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only edits in columns 1 to 3 of a real row count; the header row has index -1
                // and is excluded.
                if (!(1 <= e.ColumnIndex && e.ColumnIndex <= 3 && 0 <= e.RowIndex))
                {
                    return;
                }
                
                // Row indexes beyond the grid's row count are ignored.
                if (e.RowIndex > dgv_ichiran.Rows.Count)
                {
                    return;
                }

                // Column 4 is set to "1" as a changed marker. Writing it fires CellValueChanged
                // again with column 4, which the range test above returns from, so there is no
                // recursion.
                dgv_ichiran.Rows[e.RowIndex].Cells[4].Value = "1";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //
        //機能：dgv_ichiranのUserDeletingRow
        //引数：object sender：送信者、DataGridViewRowCancelEventArgs e：イベント
        //戻値：なし
        //
        private void dgv_ichiran_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The key in column 0 of the row the user is deleting is queued in del_list. The row
            // itself leaves the grid immediately, so this list is the only record of the deletion
            // here.
            del_list.Add(e.Row.Cells[0].Value.ToString());
        }

        //
        //機能：CTIサーバー接続／認証チェック
        //引数：object sender：送信元、EventArgs e：イベント
        //戻値：なし
        //
        private bool reconnect_and_sequrity_check(object sender, EventArgs e)
        {
            // Returns true when access may continue and false when the user declines, the check
            // fails, or an exception occurs.
            try
            {
                // An enabled start button is read as "not connected". When the client is already
                // connected, the method returns true at once and skips the access check below.
                if (((CTI_Client)Owner).butStart.Enabled)
                {
                    // Declining the reconnect prompt returns false at once.
                    if (Logs_MessageBox.Show("現在、CTIサーバーへ接続されていません。\r\nCTIサーバーへ接続を行いますか？", "確認",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        //CTIサーバー再接続                        
                        ((CTI_Client)Owner).cti_server_reconnect(sender, e);

                        // After the reconnect, the code below re-reads the start button. If it is
                        // still enabled, the reconnect did not take and control falls to the final
                        // return false.
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }

                // "OK" records a check that passed earlier, and the method returns true without
                // asking again. Any other value, including empty, runs the check.
                if (Properties.Settings.Default.sequrity_check != "OK")
                {
                    //CTIサーバーに接続されている
                    if (!((CTI_Client)Owner).butStart.Enabled)
                    {
                        //CTiサーバーのクライアント制限情報を保存
                        if (!CopyData_ca_from_ServerDB_to_CurrentDB())
                        {
                            Logs_MessageBox.Show("CTIサーバーのクライアントアクセス制限情報の受信に失敗しました。\r\n\r\n設定を確認してください。"
                                , "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        //CTiサーバーのクライアント制限情報を保存
                        if (!CopyData_caFlag_from_ServerDB_to_CurrentDB())
                        {
                            Logs_MessageBox.Show("CTIサーバーのクライアントアクセス制限フラグの受信に失敗しました。\r\n\r\n設定を確認してください。"
                                , "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // Restriction is enforced only when chk_access_seigen is "1"; any other
                        // value grants access.
                        if (Properties.Settings.Default.chk_access_seigen == "1")
                        {
                            //IPアドレスＯＫ？
                            string setteiPasswd = "";

                            // Check_AccessSeigen_from_DB decides from the owner's IP and MAC
                            // address and fills setteiPasswd by ref. An empty password means no
                            // prompt is needed.
                            if (Check_AccessSeigen_from_DB(((CTI_Client)Owner).ip_addr, ((CTI_Client)Owner).mac_addr, ref setteiPasswd))
                            {
                                bool skipPasswd = false;
                                if (!String.IsNullOrEmpty(setteiPasswd))
                                {
                                    //パスワードチェック
                                    for (int i = 0; i < 3; i++)
                                    {
                                        // The dialog is held in the fpwd field. If fpwd is already
                                        // set, every pass skips the prompt, skipPasswd stays
                                        // false, and the check fails.
                                        if (fpwd == null)
                                        {
                                            fpwd = new InputPasswd();
                                            fpwd.ShowDialog(this);

                                            // The entered text and OK flag are read before the
                                            // form is closed and disposed.
                                            string tmp_passwd = fpwd.txt_ca_passwd.Text;
                                            bool ok_flag = fpwd.ok_flag;

                                            fpwd.Close();
                                            fpwd.Dispose();
                                            // Clearing the field lets the next pass create a fresh
                                            // dialog.
                                            fpwd = null;

                                            // Cancelling the dialog stops retrying at once and
                                            // leads to the NG path.
                                            if (!ok_flag)
                                            {
                                                break;
                                            }

                                            if (tmp_passwd == setteiPasswd)
                                            {
                                                skipPasswd = true;
                                                break;
                                            }
                                            else
                                            {
                                                // A wrong entry uses up one of the three tries.
                                                // After the third mismatch the loop ends with
                                                // skipPasswd still false.
                                                Logs_MessageBox.Show("パスワードが間違っています。", "入力エラー",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    skipPasswd = true;
                                }

                                if (skipPasswd)
                                {
                                    // Success is stored only in the in-memory setting, which is
                                    // enough for later calls in this run to return true at the
                                    // first test. This method does not call Save.
                                    Properties.Settings.Default.sequrity_check = "OK";
                                    ((CTI_Client)Owner).WriteLog("CTIサーバーの認証チェックはＯＫです。");
                                    return true;
                                }
                            }

                            ((CTI_Client)Owner).WriteLog("CTIサーバーの認証チェックはＮＧです。");

                            ((CTI_Client)Owner).butStop_Click(sender, e);

                            // Reached when the address check fails, the password is refused three
                            // times, or the dialog is cancelled, after stopping the CTI
                            // connection.
                            return false;
                        }
                        else
                        {
                            // Restriction is off, so a connected client passes.
                            return true;
                        }
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after an exception, or when the reconnect left the start button enabled.
            return false;
        }
    }
}
