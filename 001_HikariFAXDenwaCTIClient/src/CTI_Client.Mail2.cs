/*
 * Stores fax history rows and, on timer ticks, polls the second mail account. Messages from or to
 * known customers are recorded in the mail2_rireki table and saved as .eml files under the user's
 * Documents folder. Timer_mail2_Elapsed drives each run: it throttles by a tick counter, purges
 * rows of the other account kind, and wipes all history and saved files when no row matches the
 * configured address. It then fetches by POP3 or IMAP. Each message goes through
 * Hozon_to_DB_mail2_rireki, which looks up the customer id by address and then inserts or updates
 * the row keyed by id and date. Every database helper opens its own connection, runs one command
 * in a transaction, shows command failures on the form's thread and returns false or -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class CTI_Client : Form
    {
        #region FAX受信履歴テーブル入出力
        //Insert (データベースの登録処理は、これ：FAX履歴テーブル用)
        private bool insert_fax_rireki_db(string id, string fax_bi, string kbn, string kenmei, string fax_id, string sx_fax_no, string rx_fax_no, string pages, string size, string device_name, string tran_start, string tran_end)
        {
            // RetVal becomes true only after the commit succeeds, so a false result means nothing
            // was written.
            bool RetVal = false;
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                // Open, BeginTransaction and CreateCommand sit outside the try, so a failure there
                // propagates to the caller instead of returning false.
                sqlConnection.Open();
                SqlCeTransaction sqlTrn = sqlConnection.BeginTransaction();
                SqlCeCommand sqlCmd = sqlConnection.CreateCommand();
                sqlCmd.Transaction = sqlTrn;

                try
                {
                    // Pages and Size are spliced into the SQL text through sql_atai; every other
                    // column is bound by name with set_sql_param.
                    sqlCmd.CommandText =
                        "INSERT fax_rireki (\r\n" +
                        "id,\r\n" +
                        "fax_bi,\r\n" +
                        "kbn,\r\n" +
                        "kenmei,\r\n" +
                        "fax_id,\r\n" +
                        "SX_FAX_No,\r\n" +
                        "RX_FAX_No,\r\n" +
                        "Pages,\r\n" +
                        "Size,\r\n" +
                        "DeviceName,\r\n" +
                        "TransmissionStart,\r\n" +
                        "TransmissionEnd\r\n" +
                        ") VALUES (\r\n" +
                        "@id,\r\n" +
                        "@fax_bi,\r\n" +
                        "@kbn,\r\n" +
                        "@kenmei,\r\n" +
                        "@fax_id,\r\n" +
                        "@sx_fax_no,\r\n" +
                        "@rx_fax_no,\r\n" +
                        sql_atai(pages, 2) + ",\r\n" +
                        sql_atai(size, 2) + ",\r\n" +
                        "@device_name,\r\n" +
                        "@tran_start,\r\n" +
                        "@tran_end\r\n" +
                        ")\r\n";
                    // Each name must match an @ name in the command text; a null argument is
                    // stored as SQL NULL through set_sql_param.
                    set_sql_param(sqlCmd, "@id", id);
                    set_sql_param(sqlCmd, "@fax_bi", fax_bi);
                    set_sql_param(sqlCmd, "@kbn", kbn);
                    set_sql_param(sqlCmd, "@kenmei", kenmei);
                    set_sql_param(sqlCmd, "@fax_id", fax_id);
                    set_sql_param(sqlCmd, "@sx_fax_no", sx_fax_no);
                    set_sql_param(sqlCmd, "@rx_fax_no", rx_fax_no);
                    set_sql_param(sqlCmd, "@device_name", device_name);
                    set_sql_param(sqlCmd, "@tran_start", tran_start);
                    set_sql_param(sqlCmd, "@tran_end", tran_end);

                    //コマンド実行
                    sqlCmd.ExecuteNonQuery();

                    sqlTrn.Commit();

                    RetVal = true;
                }
                catch (Exception ex)
                {
                    // Rollback undoes the insert; Invoke marshals the message box onto the form's
                    // thread and waits until it is closed before returning false.
                    sqlTrn.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    RetVal = false;
                }
                finally
                {
                    // Both the success and failure paths close here; the using block then disposes
                    // the connection.
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }

        //Update (データベースの登録処理は、これ：FAX履歴テーブル用)
        private bool update_fax_rireki_db(string id, string fax_bi, string kbn, string kenmei, string fax_id, string sx_fax_no, string rx_fax_no, string pages, string size, string device_name, string tran_start, string tran_end)
        {
            bool RetVal = false;
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                sqlConnection.Open();
                SqlCeTransaction sqlTrn = sqlConnection.BeginTransaction();
                SqlCeCommand sqlCmd = sqlConnection.CreateCommand();
                sqlCmd.Transaction = sqlTrn;

                try
                {
                    // The row is found by the pair id and fax_bi, which this statement never
                    // changes; if no row matches, ExecuteNonQuery affects nothing and the method
                    // still returns true.
                    sqlCmd.CommandText =
                        "UPDATE fax_rireki SET\r\n" +
                        "kbn = @kbn,\r\n" +
                        "kenmei = @kenmei,\r\n" +
                        "fax_id = @fax_id,\r\n" +
                        "SX_FAX_No = @sx_fax_no,\r\n" +
                        "RX_FAX_No = @rx_fax_no,\r\n" +
                        "Pages = " + sql_atai(pages, 2) + ",\r\n" +
                        "Size = " + sql_atai(size, 2) + ",\r\n" +
                        "DeviceName = @device_name,\r\n" +
                        "TransmissionStart = @tran_start,\r\n" +
                        "TransmissionEnd = @tran_end\r\n" +
                        "WHERE id = @id AND fax_bi = @fax_bi";
                    set_sql_param(sqlCmd, "@kbn", kbn);
                    set_sql_param(sqlCmd, "@kenmei", kenmei);
                    set_sql_param(sqlCmd, "@fax_id", fax_id);
                    set_sql_param(sqlCmd, "@sx_fax_no", sx_fax_no);
                    set_sql_param(sqlCmd, "@rx_fax_no", rx_fax_no);
                    set_sql_param(sqlCmd, "@device_name", device_name);
                    set_sql_param(sqlCmd, "@tran_start", tran_start);
                    set_sql_param(sqlCmd, "@tran_end", tran_end);
                    set_sql_param(sqlCmd, "@id", id);
                    set_sql_param(sqlCmd, "@fax_bi", fax_bi);

                    //コマンド実行
                    sqlCmd.ExecuteNonQuery();

                    sqlTrn.Commit();

                    RetVal = true;
                }
                catch (Exception ex)
                {
                    sqlTrn.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    RetVal = false;
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }
        #endregion

        #region メール2受信履歴テーブル入出力
        //SQLパラメータの設定（文字列）
        private static void set_sql_param(SqlCeCommand cmd, string name, string value)
        {
            // Casting to object lets ?? fall back to DBNull.Value, so a null string is sent as SQL
            // NULL rather than failing to bind.
            cmd.Parameters.AddWithValue(name, (object)value ?? DBNull.Value);
        }

        /// <summary>
        /// Runs on each timer tick. The lock on thisLock_mail2 keeps ticks from running the body at
        /// the same time. MyExitException2 is thrown wherever the run should stop early, and it is
        /// caught below with no message.
        /// </summary>
        private void Timer_mail2_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Set only by the MailKit catch blocks; when true, the finally switches polling off
            // and warns the user.
            bool BlnMailException = false;
            try
            {
                lock (thisLock_mail2)
                {

                    // thread_mail2_abort is checked here and after every POP3 message, so a stop
                    // request ends the run at the next check.
                    if (thread_mail2_abort)
                    {
                        throw new MyExitException2();
                    }

                    // A negative counter only counts up toward zero, so starting at -n holds off
                    // the throttle check for n ticks.
                    if (counter_mail2 < 0)
                    {
                        counter_mail2++;
                    }
                    else
                    {
                        // Recv_Poring2 is parsed as a whole number and multiplied by 60. A fetch
                        // happens only on the tick where the counter passes that product, and the
                        // counter then restarts at 0. With a setting of 5 the counter must exceed
                        // 300, so the fetch runs on the 301st tick after a reset.
                        Int32 IntTime;
                        if (Int32.TryParse(Properties.Settings.Default.Recv_Poring2, out IntTime))
                        {
                            counter_mail2 = counter_mail2 + 1;

                            if (counter_mail2 > 60 * IntTime)
                            {
                                counter_mail2 = 0;
                            }
                            else
                            {
                                throw new MyExitException2();
                            }
                        }
                        else
                        {
                            // When the setting does not parse, a fixed limit of 900 is used, so
                            // the fetch runs on every 901st tick counted from a reset.
                            counter_mail2 = counter_mail2 + 1;

                            if (counter_mail2 > 900)
                            {
                                counter_mail2 = 0;
                            }
                            else
                            {
                                throw new MyExitException2();
                            }
                        }
                    }

                    //メール受信履歴テーブルのアカウント区分に応じて、削除
                    if (delete_mail2_rireki_db_AccountKbn(Properties.Settings.Default.AccountKbn2) == false)
                    {
                        // The purge of the other account kind's rows runs on every fetch; if it
                        // fails, this tick ends before the existence check or any mail traffic.
                        throw new MyExitException2();
                    }

                    //メール受信履歴テーブルの存在確認
                    Int32 IntRes = exist_account_check_mail2_rireki_for_DB(Properties.Settings.Default.Mail2);

                    // IntRes counts received rows addressed to Mail2 and sent rows from it, and -1
                    // means the query failed. Zero, which an empty table also gives, leads to
                    // deleting every history row and every file in the seven mail2 folders. The
                    // wipe therefore repeats on each fetch until a matching row is stored.
                    if (IntRes < 0)
                    {
                        throw new MyExitException2();
                    }
                    else if (IntRes == 0)
                    {
                        //メール受信履歴テーブルの削除：全削除
                        if (delete_mail2_rireki_db("") == false)
                        {
                            // An empty id makes delete_mail2_rireki_db drop its WHERE clause and
                            // delete every row in mail2_rireki.
                            throw new MyExitException2();
                        }

                        string appRoot, FolderPath;
                        // The folders sit under the user's Personal (Documents) folder;
                        // Directory.GetFiles throws if one is missing, and that ends the run in
                        // the general catch before the fetch.
                        appRoot = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                        //mail2フォルダの削除：全削除
                        FolderPath = string.Format(@"{0}\Hikari FAX Denwa CTI Client\mail2\INBOX\", appRoot);
                        // Only files directly inside each folder are deleted; subfolders and the
                        // folders themselves remain.
                        foreach (string path in System.IO.Directory.GetFiles(FolderPath))
                        {
                            System.IO.File.Delete(path);
                        }

                        FolderPath = string.Format(@"{0}\Hikari FAX Denwa CTI Client\mail2\INBOX.Sent\", appRoot);
                        foreach (string path in System.IO.Directory.GetFiles(FolderPath))
                        {
                            System.IO.File.Delete(path);
                        }

                        FolderPath = string.Format(@"{0}\Hikari FAX Denwa CTI Client\mail2\INBOX.Sent Items\", appRoot);
                        foreach (string path in System.IO.Directory.GetFiles(FolderPath))
                        {
                            System.IO.File.Delete(path);
                        }

                        FolderPath = string.Format(@"{0}\Hikari FAX Denwa CTI Client\mail2\INBOX_Sent\", appRoot);
                        foreach (string path in System.IO.Directory.GetFiles(FolderPath))
                        {
                            System.IO.File.Delete(path);
                        }

                        FolderPath = string.Format(@"{0}\Hikari FAX Denwa CTI Client\mail2\INBOX_Sent Items\", appRoot);
                        foreach (string path in System.IO.Directory.GetFiles(FolderPath))
                        {
                            System.IO.File.Delete(path);
                        }

                        FolderPath = string.Format(@"{0}\Hikari FAX Denwa CTI Client\mail2\Sent\", appRoot);
                        foreach (string path in System.IO.Directory.GetFiles(FolderPath))
                        {
                            System.IO.File.Delete(path);
                        }

                        FolderPath = string.Format(@"{0}\Hikari FAX Denwa CTI Client\mail2\Sent Items\", appRoot);
                        foreach (string path in System.IO.Directory.GetFiles(FolderPath))
                        {
                            System.IO.File.Delete(path);
                        }
                    }

                    // The purge and wipe above run even when polling is switched off; only the
                    // fetch below needs Recv_Poring_Flag2 to be ON.
                    if (Properties.Settings.Default.Recv_Poring_Flag2 != "ON")
                    {
                        throw new MyExitException2();
                    }

                    //以下、メール受信
                    MailKit.Security.SecureSocketOptions IBSecureSocketOptions = MailKit.Security.SecureSocketOptions.None;
                    // RecvSvr_SSL2 equal to 1 selects TLS from the first byte; any other value
                    // keeps SecureSocketOptions.None, which connects without any TLS.
                    if (Properties.Settings.Default.RecvSvr_SSL2 == "1")
                    {
                        IBSecureSocketOptions = MailKit.Security.SecureSocketOptions.SslOnConnect;
                    }

                    //〔POP3処理〕
                    if (Properties.Settings.Default.AccountKbn2 == "1")
                    {
                        //受信サーバー
                        using (var client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                // The port comes from Int32.Parse, so a non-numeric RecvSvr_Port2
                                // throws FormatException into the general catch, where it is shown
                                // but polling stays on.
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr2, Int32.Parse(Properties.Settings.Default.RecvSvr_Port2), IBSecureSocketOptions);
                                // Removing XOAUTH2 keeps MailKit from picking OAuth, so AccountNM2
                                // and MPasswd2 are sent through a password mechanism.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                client.Authenticate(Properties.Settings.Default.AccountNM2, Properties.Settings.Default.MPasswd2);

                                string appRoot = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                // Every POP3 message is filed under INBOX, both in the table and
                                // on disk.
                                string FolderPath = string.Format(@"{0}\Hikari FAX Denwa CTI Client\mail2\INBOX\", appRoot);

                                // Message indexes run from 0 to Count-1. This loop does not delete
                                // mail on the server, so each fetch reads the whole mailbox again.
                                // The insert-or-update by id and date keeps repeated reads from
                                // adding rows.
                                for (int i = 0; i < client.Count; i++)
                                {
                                    var message = client.GetMessage(i);

                                    string sxm = "";
                                    // Only the first From and To entries are used; when that entry
                                    // is a group address, the address is left empty.
                                    if (message.From.Count > 0 && message.From[0] is MimeKit.MailboxAddress)
                                    {
                                        sxm = ((MimeKit.MailboxAddress)message.From[0]).Address;
                                    }

                                    string rxm = "";
                                    if (message.To.Count > 0 && message.To[0] is MimeKit.MailboxAddress)
                                    {
                                        rxm = ((MimeKit.MailboxAddress)message.To[0]).Address;
                                    }

                                    //受信履歴テーブルへの登録
                                    Int32 Int_work = Hozon_to_DB_mail2_rireki(sxm, rxm, message.MessageId, message.Date.LocalDateTime, "1", message.Subject, "INBOX");

                                    // The call returns -1 on failure, 0 when the sender is not a
                                    // known customer and 1 when a row was inserted or updated.
                                    // POP3 mail is always recorded as kbn 1, received, in box
                                    // INBOX.
                                    if (Int_work == -1)
                                    {
                                        throw new MyExitException2();
                                    }
                                    else if (Int_work == 1)
                                    {
                                        //ローカル保存
                                        string FilePath = string.Format(@"{0}{1}.eml", FolderPath, message.MessageId);
                                        // The file name is the Message-Id taken from the message
                                        // itself; the containment check skips the write whenever
                                        // that name would resolve outside the INBOX folder.
                                        if (is_path_in_folder(FilePath, FolderPath))
                                        {
                                            message.WriteTo(FilePath);
                                        }
                                    }

                                    if (thread_mail2_abort)
                                    {
                                        throw new MyExitException2();
                                    }
                                }
                                // Disconnect runs only when the loop finishes; an exception skips
                                // it, and the using block still disposes the client.
                                client.Disconnect(true);
                            }//lock (client.SyncRoot)
                        }//using (var client = new MailKit.Net.Pop3.Pop3Client())
                    }
                    //〔IMAP4処理〕
                    else
                    {
                        //受信サーバー
                        using (var client = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr2, Int32.Parse(Properties.Settings.Default.RecvSvr_Port2), IBSecureSocketOptions);
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                // IMAP logs in with IMAP4_AccountNM2, or with AccountNM2 when it is
                                // empty, with the same password.
                                client.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM2) ? Properties.Settings.Default.AccountNM2 : Properties.Settings.Default.IMAP4_AccountNM2, Properties.Settings.Default.MPasswd2);

                                //INBOX→保存先フォルダは'INBOX'
                                save_mail2_imap(client.Inbox, "1");

                                //サブフォルダ（１階層分）
                                var personal = client.GetFolder(client.PersonalNamespaces[0]);
                                // Only direct children of the first personal namespace are looked
                                // at, and PersonalNamespaces[0] throws if the server reports none.
                                // A folder whose Name equals one of the six strings below is saved
                                // as sent mail, kbn 2, after the INBOX has been saved as kbn 1.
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
                                            save_mail2_imap(folder, "2");
                                            break;
                                    }
                                }//foreach (var folder in personal.GetSubfolders(false))

                                client.Disconnect(true);
                            }//lock (client.SyncRoot)
                        }//using (var client = new ImapClient())
                    }//if (Properties.Settings.Default.AccountKbn2 == "1")
                }//lock (thisLock_mail2)
            }
            catch (MyExitException2) { }
            catch (SqlCeException e2)
            {
                // Database errors are logged and shown but leave polling on; each Invoke waits for
                // the form's thread, so the timer thread stays here until the box is closed.
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + e2.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e2.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.CommandException ex)
            {
                // This block and the other MailKit blocks below set BlnMailException, so the
                // finally switches polling off after showing the error.
                BlnMailException = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotFoundException ex)
            {
                BlnMailException = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotOpenException ex)
            {
                BlnMailException = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.MessageNotFoundException ex)
            {
                BlnMailException = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ProtocolException) { }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            {
                // ProtocolException, caught just above, ends the run with no log or box and leaves
                // polling on; authentication-state errors here disable polling like the others.
                BlnMailException = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ServiceNotConnectedException ex)
            {
                BlnMailException = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.Security.AuthenticationException ex)
            {
                // Rejected credentials also switch polling off, so a wrong password produces one
                // error and one warning instead of one per fetch.
                BlnMailException = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (Exception e2)
            {
                //回線断の可能性が極めて高いため、
                //ログは残さない
                if (e2.Message.IndexOf("転送接続") >= 0 || e2.Message.IndexOf("そのようなホストは不明です") >= 0 || e2.Message.IndexOf("接続済みの呼び出し先が") >= 0)
                {
                    //ログは残さない。
                }
                else
                {
                    // Errors whose message contains one of the three texts above end the run
                    // silently. The match is on message text, so it depends on the language of the
                    // system's messages. The inner try swallows a failure of Invoke itself, such
                    // as when the form's handle no longer exists.
                    try
                    {
                        this.Invoke(new Action(() =>
                        {
                            WriteLog("エラー：" + e2.Message);
                        }));
                        this.Invoke(new Action(() =>
                        {
                            Logs_MessageBox.Show(e2.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    catch
                    {
                        //ログは残さない。
                    }
                }
            }
            finally
            {
                // The OFF flag is saved to the user settings, so it persists after restart; later
                // ticks still run the purge and wipe but stop at the ON check.
                if (BlnMailException)
                {
                    Properties.Settings.Default.Recv_Poring_Flag2 = "OFF";
                    Properties.Settings.Default.Save();

                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show("メール受信処理中にエラーが発生しました。\r\n念のためメールアカウント設定に誤りがないか確認してください。\r\n\r\n※[受信ポーリング開始]は、強制的にOFFに設定されました。", "設定ミス", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                }
            }
        }

        //メールアドレスからID番号を取得する。
        private string get_id_from_mail2_addr(string mail_addr)
        {
            // Returns the id of the first customer whose email or email2 equals the address, or an
            // empty result when none match or the query fails.
            string RetVal = "";
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                sqlConnection.Open();
                try
                {
                    String sql =
                    "SELECT * FROM m_kokyaku WHERE\r\n" +
                    "email = @mail_addr OR\r\n" +
                    "email2 = @mail_addr2\r\n";


                    DataSet ds = new DataSet();
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, sqlConnection))
                    {
                        // The address is bound under two names because each named parameter
                        // appears once in the SQL text.
                        set_sql_param(da.SelectCommand, "@mail_addr", mail_addr);
                        set_sql_param(da.SelectCommand, "@mail_addr2", mail_addr);
                        da.Fill(ds);
                        da.Dispose();
                    }

                    // The query has no ORDER BY, so when two customers share an address, which id
                    // comes first is left to the database engine.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        RetVal = ds.Tables[0].Rows[0]["id"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }

        //受信履歴テーブルへの登録処理
        private Int32 Hozon_to_DB_mail2_rireki(string sxm, string rxm, string uid, DateTime mail_date, string kbn, string kenmei, string mail_box)
        {
            string InID = "";

            try
            {
                // In a custom format, / and : are replaced by the current culture's date and time
                // separators. The resulting string is the mail_bi key, so the lookup and the
                // insert must build it the same way.
                string fax_date = mail_date.ToString("yyyy/MM/dd HH:mm:ss");

                //ID番号取得（送受信によって違う場合がある）
                if (kbn == "1")//kbn	送受信区分：'1' 受信 '2' 送信
                {
                    // kbn 1 looks up the sender and any other kbn the recipient, so the row is
                    // filed under the customer on the other side of the mail.
                    InID = get_id_from_mail2_addr(sxm);
                }
                else
                {
                    InID = get_id_from_mail2_addr(rxm);
                }

                //送受信メールアドレスがマスタに無かったら、「0」：登録しない
                if (string.IsNullOrEmpty(InID))
                {
                    // Returning 0 tells the caller to skip saving the file; no row is written for
                    // unknown addresses.
                    return 0;
                }

                //メール受信履歴テーブルの存在確認
                Int32 Int_work = exist_check_mail2_rireki_for_DB(InID, fax_date);

                // The key is id plus mail_bi to the second, so two mails with the same customer
                // and the same second share one row, and the later one overwrites the first
                // through the update.
                if (Int_work < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return -1;
                }
                else if (Int_work == 0)
                {
                    // Insert and update report failure as false, which becomes -1 and ends the
                    // whole fetch in the caller.
                    if (insert_mail2_rireki_db(InID, sxm, rxm, uid, fax_date, kbn, kenmei, mail_box) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }
                else
                {
                    if (update_mail2_rireki_db(InID, sxm, rxm, uid, fax_date, kbn, kenmei, mail_box) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }

                //正常処理：受信履歴テーブル内容に応じた
                return 1;
            }//try
            catch (Exception e)
            {
                // Exceptions outside the helpers, such as a date that cannot be converted, are
                // shown and reported as -1.
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                return -1;
            }
        }


        //同一：ID番号＆メール作成 の存在確認
        private Int32 exist_check_mail2_rireki_for_DB(string id, string mail_bi)
        {
            // Returns the number of rows with this id and mail_bi, or -1 when the query fails; the
            // caller treats any positive count as an existing row.
            int RetVal = -1;
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                sqlConnection.Open();

                try
                {
                    String sql = "SELECT id FROM mail2_rireki WHERE id = @id AND mail_bi = @mail_bi";

                    DataSet ds = new DataSet();
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, sqlConnection))
                    {
                        set_sql_param(da.SelectCommand, "@id", id);
                        set_sql_param(da.SelectCommand, "@mail_bi", mail_bi);
                        da.Fill(ds);
                        da.Dispose();
                    }

                    // Rows.Count is read from the first table the adapter filled, which holds the
                    // SELECT result.
                    RetVal = ds.Tables[0].Rows.Count;
                }
                catch (Exception e)
                {
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    RetVal = -1;
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }

        //Insert (データベースの登録処理は、これ：受信履歴テーブル用)
        private bool insert_mail2_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            // Stores one history row. POP3 passes the Message-Id as uid, and the length of uid is
            // what delete_mail2_rireki_db_AccountKbn later uses to choose which rows to drop.
            bool RetVal = false;
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                sqlConnection.Open();
                SqlCeTransaction sqlTrn = sqlConnection.BeginTransaction();
                SqlCeCommand sqlCmd = sqlConnection.CreateCommand();
                sqlCmd.Transaction = sqlTrn;

                try
                {
                    sqlCmd.CommandText =
                        "INSERT mail2_rireki (\r\n" +
                        "id,\r\n" +
                        "mail_bi,\r\n" +
                        "kbn,\r\n" +
                        "kenmei,\r\n" +
                        "uid,\r\n" +
                        "SX_mailAddr,\r\n" +
                        "RX_mailAddr,\r\n" +
                        "mail_box\r\n" +
                        ") VALUES (\r\n" +
                        "@id,\r\n" +
                        "@mail_bi,\r\n" +
                        "@kbn,\r\n" +
                        "@kenmei,\r\n" +
                        "@uid,\r\n" +
                        "@sxm,\r\n" +
                        "@rxm,\r\n" +
                        "@mail_box\r\n" +
                        ")\r\n";
                    set_sql_param(sqlCmd, "@id", id);
                    set_sql_param(sqlCmd, "@mail_bi", mail_bi);
                    set_sql_param(sqlCmd, "@kbn", kbn);
                    set_sql_param(sqlCmd, "@kenmei", kenmei);
                    set_sql_param(sqlCmd, "@uid", uid);
                    set_sql_param(sqlCmd, "@sxm", sxm);
                    set_sql_param(sqlCmd, "@rxm", rxm);
                    set_sql_param(sqlCmd, "@mail_box", mail_box);

                    //コマンド実行
                    sqlCmd.ExecuteNonQuery();

                    sqlTrn.Commit();

                    RetVal = true;
                }
                catch (Exception ex)
                {
                    // Rollback leaves the table unchanged, and false makes
                    // Hozon_to_DB_mail2_rireki return -1.
                    sqlTrn.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    RetVal = false;
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }

        //Update (データベースの登録処理は、これ：受信履歴テーブル用)
        private bool update_mail2_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool RetVal = false;
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                sqlConnection.Open();
                SqlCeTransaction sqlTrn = sqlConnection.BeginTransaction();
                SqlCeCommand sqlCmd = sqlConnection.CreateCommand();
                sqlCmd.Transaction = sqlTrn;

                try
                {
                    // The WHERE clause uses the same id and mail_bi pair as
                    // exist_check_mail2_rireki_for_DB; if nothing matches, no row changes and the
                    // method still returns true.
                    sqlCmd.CommandText =
                        "UPDATE mail2_rireki SET\r\n" +
                        "kbn = @kbn,\r\n" +
                        "kenmei = @kenmei,\r\n" +
                        "uid = @uid,\r\n" +
                        "SX_mailAddr = @sxm,\r\n" +
                        "RX_mailAddr = @rxm,\r\n" +
                        "mail_box = @mail_box\r\n" +
                        "WHERE id = @id AND mail_bi = @mail_bi";
                    set_sql_param(sqlCmd, "@kbn", kbn);
                    set_sql_param(sqlCmd, "@kenmei", kenmei);
                    set_sql_param(sqlCmd, "@uid", uid);
                    set_sql_param(sqlCmd, "@sxm", sxm);
                    set_sql_param(sqlCmd, "@rxm", rxm);
                    set_sql_param(sqlCmd, "@mail_box", mail_box);
                    set_sql_param(sqlCmd, "@id", id);
                    set_sql_param(sqlCmd, "@mail_bi", mail_bi);

                    //コマンド実行
                    sqlCmd.ExecuteNonQuery();

                    sqlTrn.Commit();

                    RetVal = true;
                }
                catch (Exception ex)
                {
                    sqlTrn.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    RetVal = false;
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }

        //メール受信履歴テーブルのアカウント区分に応じて、削除
        private bool delete_mail2_rireki_db_AccountKbn(string kbn)
        {
            // Runs on every fetch, not only when the account kind changes.
            bool RetVal = false;
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                sqlConnection.Open();
                SqlCeTransaction sqlTrn = sqlConnection.BeginTransaction();
                SqlCeCommand sqlCmd = sqlConnection.CreateCommand();
                sqlCmd.Transaction = sqlTrn;

                try
                {
                    string sql = "DELETE FROM mail2_rireki\r\n";
                    
                    // Rows are told apart only by uid length. With kbn 1, rows whose uid is
                    // shorter than 20 characters are deleted, so a 12-character uid is removed and
                    // a 24-character one kept. Any other kbn deletes uids of 20 or more
                    // characters.
                    if(kbn == "1")
                    {
                        sql += "WHERE LEN(uid) < 20";
                    }
                    else
                    {
                        sql += "WHERE LEN(uid) >= 20";
                    }

                    sqlCmd.CommandText = sql;

                    //コマンド実行
                    sqlCmd.ExecuteNonQuery();

                    // The delete commits as one statement, so either all selected rows go or, on
                    // failure, none do.
                    sqlTrn.Commit();

                    RetVal = true;
                }
                catch (Exception ex)
                {
                    sqlTrn.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    RetVal = false;
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }
        //メール受信履歴テーブルの削除
        private bool delete_mail2_rireki_db(string id)
        {
            bool RetVal = false;
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                sqlConnection.Open();
                SqlCeTransaction sqlTrn = sqlConnection.BeginTransaction();
                SqlCeCommand sqlCmd = sqlConnection.CreateCommand();
                sqlCmd.Transaction = sqlTrn;

                try
                {
                    string sql = "DELETE FROM mail2_rireki\r\n";

                    // An empty or null id drops the WHERE clause and deletes every row; otherwise
                    // only that customer's rows go, with the id spliced in through sql_atai.
                    if (string.IsNullOrEmpty(id) == false)
                    {
                        sql += "WHERE id = " + sql_atai(id, 2);
                    }

                    sqlCmd.CommandText = sql;

                    //コマンド実行
                    sqlCmd.ExecuteNonQuery();
                    sqlTrn.Commit();

                    RetVal = true;
                }
                catch (Exception ex)
                {
                    sqlTrn.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    RetVal = false;
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }

        //メールアドレスに該当する受信履歴の存在確認
        private Int32 exist_account_check_mail2_rireki_for_DB(string maddr)
        {
            int RetVal = -1;
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                sqlConnection.Open();

                try
                {
                    // Counts received rows, kbn 1, sent to maddr and sent rows, kbn 2, from maddr;
                    // the address is bound under two names because each is used once.
                    String sql =
                    "SELECT id FROM mail2_rireki WHERE\r\n" +
                    "(kbn = 1 AND RX_mailAddr = @maddr) OR\r\n" +
                    "(kbn = 2 AND SX_mailAddr = @maddr2)\r\n";

                    DataSet ds = new DataSet();
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, sqlConnection))
                    {
                        set_sql_param(da.SelectCommand, "@maddr", maddr);
                        set_sql_param(da.SelectCommand, "@maddr2", maddr);
                        da.Fill(ds);
                        da.Dispose();
                    }
                    
                    // Returns that count, or -1 when the query fails; the timer handler treats 0
                    // as the account having changed.
                    RetVal = ds.Tables[0].Rows.Count;
                }
                catch (Exception e)
                {
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    RetVal = -1;
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return RetVal;
        }
        #endregion
    }
}
