/*
 * Keeps the tray form's local data and connection in step with the call server, and handles
 * shutdown, the client access-rights check, modal screens and the incoming-call popup.
 * cti_server_reconnect is the hub: it stops and restarts the connection, then treats
 * butStart.Enabled being false as "connected". While connected it copies the server's access and
 * line tables into the SQL Server Compact database and checks the password against
 * m_client_access. State is shared through Properties.Settings.Default and through form fields
 * (fs, fl, ft, fm, f, fpwd, fwcf) that hold a dialog only while it is open. The mail threads are
 * steered by abort flags, timers and counters that are reset to -1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;
using System.Timers;

using System.IO;
using System.Diagnostics;
using System.Net.Sockets;
using System.Data.SqlServerCe;
using System.Web;
using System.Security.Cryptography;

using GhostscriptSharp;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MailKit.Search;
using MimeKit;

using log4net;
using log4net.Config;

using Newtonsoft;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Net.Mail;
using MimeKit.Text;



namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class CTI_Client : Form
    {
        /*********************************************************************
            AES データ暗号
        *********************************************************************/
        private string Decrypt(string text)
        {
            // Turns Base64 text into AES-128 CBC ciphertext with PKCS7 padding, using the UTF-8
            // bytes of AesKey and AesIV as key and IV. The plaintext is read as UTF-16, so the
            // encrypting side must have encoded it the same way. Any failure returns an empty
            // string, so a caller cannot tell a failure from an empty plaintext.
            try
            {
                var aes = new AesCryptoServiceProvider();
                aes.BlockSize = 128;
                aes.KeySize = 128;
                // The IV must come to exactly 16 UTF-8 bytes, and the key must come to 16, 24 or
                // 32 bytes. Otherwise the setter throws and the method returns an empty string. A
                // character outside ASCII takes more than one byte.
                aes.IV = Encoding.UTF8.GetBytes(AesIV);
                aes.Key = Encoding.UTF8.GetBytes(AesKey);
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                // Text that is not valid Base64 throws a FormatException here, which ends in the
                // empty-string return.
                byte[] encrypted = Convert.FromBase64String(text);

                using (var decryptor = aes.CreateDecryptor())
                {
                    byte[] decrypted = decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);

                    // Encoding.Unicode is UTF-16LE, so a valid plaintext always has an even number
                    // of bytes, two per character.
                    return Encoding.Unicode.GetString(decrypted);
                }
            }
            catch
            { 
                return "";
            }
        }

        /*********************************************************************
           サーバーDBの「m_gaisen」にある情報をInner_DBの「m_gaisen」へコピーする
        *********************************************************************/
        private Boolean CopyData_gaisen_from_ServerDB_to_CurrentDB()
        {
            // Stays false when the server proxy is null. In that case the local table is not
            // touched and nothing is committed.
            Boolean sts = false;
            //CTIクライアントDB(SQL Server Compact Edition)に接続
            SqlCeConnection current_DB_connection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // The connection is opened outside the try, so an open failure is thrown to the caller
            // and is not shown in the error box.
            current_DB_connection.Open();

            //トランザクションの開始
            SqlCeTransaction transaction = current_DB_connection.BeginTransaction();

            // One command is reused for the delete and for every insert. It is bound to the
            // transaction, so the whole replace is committed or rolled back as one unit.
            SqlCeCommand current_DB_command = current_DB_connection.CreateCommand();
            current_DB_command.Transaction = transaction;
            try
            {
                string sql = "SELECT * FROM m_gaisen";

                CtiServerDB work_conn = new CtiServerDB();

                if (work_conn.proxy != null)
                {
                    // The whole server result is read into memory, and the server connection is
                    // closed before any local write begins.
                    DataTable dt_work = work_conn.query(sql);

                    work_conn.close();

                    // The local table is replaced, not merged. Example: the server has 3 rows and
                    // the local table has 5; after the commit the local table holds exactly those
                    // 3 rows.
                    if (dt_work.Rows.Count > 0)
                    {
                        current_DB_command.CommandText = "DELETE FROM m_gaisen";
                        current_DB_command.ExecuteNonQuery();

                        for (int i = 0; i < dt_work.Rows.Count; i++)
                        {
                            current_DB_command.CommandText = "INSERT m_gaisen (" + "\r\n" +
                                "id," + "\r\n" +
                                "gaisen_tel," + "\r\n" +
                                "daihyou_tel," + "\r\n" +
                                "youto" + "\r\n" +
                                ") VALUES (" +
                                "@id" + ",\r\n" +                     //id
                                "@gaisen_tel" + ",\r\n" +
                                "@daihyou_tel" + ",\r\n" +
                                "@youto" + "\r\n" +
                                       ")" + "\r\n";
                            // Parameters are cleared on each pass. Without this, AddWithValue
                            // would keep adding a second set of parameters with the same names.
                            current_DB_command.Parameters.Clear();
                            // id is passed with its own type, while the other columns go in as
                            // strings. sql_param turns blank values into NULL.
                            current_DB_command.Parameters.AddWithValue("@id", sql_param(dt_work.Rows[i]["id"]));
                            current_DB_command.Parameters.AddWithValue("@gaisen_tel", sql_param(dt_work.Rows[i]["gaisen_tel"].ToString()));
                            current_DB_command.Parameters.AddWithValue("@daihyou_tel", sql_param(dt_work.Rows[i]["daihyou_tel"].ToString()));
                            current_DB_command.Parameters.AddWithValue("@youto", sql_param(dt_work.Rows[i]["youto"].ToString()));
                            current_DB_command.ExecuteNonQuery();

                        }
                        current_DB_command.Parameters.Clear();
                        /*トランザクションのコミット*/
                        transaction.Commit();
                        sts = true;
                    }
                    else if (dt_work.Rows.Count == 0)
                    {
                        current_DB_command.CommandText = "DELETE FROM m_gaisen";
                        current_DB_command.ExecuteNonQuery();
                        /*トランザクションのコミット*/
                        transaction.Commit();
                        sts = true;
                    }
                }
            }
            catch (Exception ex)
            {
                /*トランザクションのロールバック*/
                transaction.Rollback();
                // On any error the rollback keeps the rows the local table had before the call,
                // and the method returns false.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (current_DB_connection != null)
                {
                    current_DB_connection.Close();
                }
            }

            return sts;
        }


        /*********************************************************************
            JSONテキストをDataTableへ取り込む JSON_to_DataTable
        *********************************************************************/
        public DataTable JSON_to_DataTable(string text)
        {
            // Json.NET maps each top-level property of the JSON object to a table. Only the one
            // named "データ" is returned. Example: {"データ":[{"a":1}]} gives one row with a column a.
            // If the text parses but has no such property, Tables["データ"] yields null. If parsing
            // fails, an empty table with that name is returned instead.
            DataTable Work_DataTable = null;
            try
            {
                //テキストをDataSetへ
                DataSet token = JsonConvert.DeserializeObject<DataSet>(text);
                Work_DataTable = token.Tables["データ"];
                
            }
            catch
            {
                Work_DataTable = new DataTable("データ");
            }
            return Work_DataTable;
        }


        /*********************************************************************
            Inner_DBの「setting」設定が無ければ取り込む Check_InnerDB_is_Cleared
        *********************************************************************/
        private Boolean Check_InnerDB_is_Cleared()
        {
            // Returns true only when the setting row with id '01' exists and every column listed
            // below is null or empty. The first non-empty column returns false at once. A missing
            // row returns false, and so does a query error, after the error box is shown.
            Boolean sts = false;
            //CTIクライアントDB(SQL Server Compact Edition)に接続
            SqlCeConnection current_DB_connection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            current_DB_connection.Open();

            try
            {
                // id is compared as the text '01', not as a number.
                string sql = "SELECT * FROM setting WHERE id = '01'";

                //DataSet列挙子の宣言
                DataSet ds = new DataSet();

                using (var da = new SqlCeDataAdapter(sql, current_DB_connection))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                //コネクションを閉じる
                current_DB_connection.Close();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is empty, so NULL counts the
                    // same as an empty value.
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ip_addr"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["listen_port"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["txt_smart_connect_port"].ToString()))
                    {
                        return false;
                    }


                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["chk_auto_douki"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["cmb_douki_kokyaku"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["cmb_douki_tyakushin"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["cmb_douki_fax"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["cmb_douki_settei"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["disp_timer"].ToString()))
                    {
                        return false;
                    }


                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["tou_mess"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["mitou_mess1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["mitou_mess2"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["USER_NM"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Mail"].ToString()))
                    {
                        return false;
                    }

                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["AccountKbn"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Tsuuchi1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MojiCode1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["chk_web_1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["site_1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["url_str_1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["chk_prog1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["cmb_prog_jikyoku1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["txt_prog_path1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["chk_brow1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["cmb_brow_jikyoku1"].ToString()))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["txt_brow_url1"].ToString()))
                    {
                        return false;
                    }
                    // Reached only when every listed column is blank.
                    sts = true;
                }
            }
            catch (Exception ex)
            {
                current_DB_connection.Close();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sts;
        }


        /*********************************************************************
            Inner_DBの「setting」設定を初期化する InnerDB_Clear
        *********************************************************************/
        private Boolean InnerDB_Clear()
        {
            // Overwrites the per-user database with the hd_fax_cti.sdf found through a relative
            // path. That path is resolved against the process's current directory. The copy
            // happens only when the per-user file already exists; otherwise the method returns
            // false and copies nothing.
            Boolean sts = false;

            try
            {
                // The per-user database lives under the roaming application-data folder.
                // InnerDB_Restore builds the same path.
                string dbpath = System.Environment.GetFolderPath(
                                Environment.SpecialFolder.ApplicationData) +
                                @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\hd_fax_cti.sdf";

                if (File.Exists(dbpath))
                {
                    File.Copy(@".\hd_fax_cti.sdf", dbpath, true);
                    sts = true;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return sts;
        }


        /*********************************************************************
            Inner_DBの「setting」設定を cti_client_backup*.sdf で復元する InnerDB_Restore
        *********************************************************************/
        private Boolean InnerDB_Restore(string restore_pash)
        {
            // Copies the chosen backup file over the per-user database. It returns true only after
            // a copy has happened.
            Boolean sts = false;

            try
            {
                // Only an empty string is rejected here. A null path passes this test, and
                // File.Copy then throws; the catch shows that error and the method returns false.
                if (restore_pash != "")
                {
                    string dbpath = System.Environment.GetFolderPath(
                                    Environment.SpecialFolder.ApplicationData) +
                                    @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\hd_fax_cti.sdf";

                    if (File.Exists(dbpath))
                    {
                        if (File.Exists(dbpath))
                        {
                            File.Copy(restore_pash, dbpath, true);
                            sts = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return sts;
        }


        /*********************************************************************
            ウィンドウを閉じる Main_FormClosing
        *********************************************************************/
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shutdown runs in this order: set the three mail-thread abort flags, wait, stop the
            // mail timers, then disconnect through butStop_Click. e.Cancel is never set, so the
            // form closes even if a step throws.
            try
            {
                Cursor.Current = Cursors.WaitCursor;


                //スレッドメール用のスレッドに中断を指示する。
                thread_mail_abort = true;
                thread_mail2_abort = true;
                thread_mail3_abort = true;

                // The code does not join the threads. It blocks the UI thread for a fixed 3000 ms,
                // and the timers are stopped only after that wait.
                logger.Debug("動作中の全てのスレッドを強制終了させる");


                //スレッドが終わるまでウェイトする
                System.Threading.Thread.Sleep(3000);

                logger.Debug("全スレッドが終了するまで3秒待つ");

                

                //スレッドメール用のタイマーを停止させる
                timer_mail.Stop();
                timer_mail2.Stop();
                timer_mail3.Stop();

                // Disconnecting goes through the same handler as the Stop button, with this
                // event's sender and arguments passed on.
                logger.Debug("スレッドタイマー（メール用）の停止");

                //ボタンクリック
                butStop_Click(sender, e);

                logger.Debug("Stopボタン押下");

                Cursor.Current = Cursors.Default;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }


        /*********************************************************************
            ウィンドウが閉じられた時に発生するイベント CTI_Client_FormClosed
        *********************************************************************/
        private void CTI_Client_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // ApplicationExit and SystemEvents.PowerModeChanged are static events that keep
                // references to their handlers. Detaching them stops the closed form from being
                // held and called later.
                Application.ApplicationExit -= OnApplicationExit;
                logger.Debug("イベントを解放する");

                SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
                logger.Debug("電源状態変更時のハンドラのイベントを解放する");

                // Hiding the icon before exit removes it from the notification area at once,
                // instead of leaving it there until the mouse passes over it.
                notifyIcon1.Visible = false;


            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /*********************************************************************
           アプリケーションが終了するときに notifyIcon1 を非表示にする
        *********************************************************************/
        private void OnApplicationExit(object sender, EventArgs e)
        {
            try
            {
                notifyIcon1.Visible = false;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /*********************************************************************
           ウィンドウを終了する 終了ToolStripMenuItem_Click
        *********************************************************************/
        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only OK closes the form. Close raises FormClosing and then FormClosed.
            try
            {
                //MessageBoxの表示
                DialogResult ret = Logs_MessageBox.Show(
                    "ひかりFAX電話CTIクライアントを終了してもよろしいですか？",
                    "確認",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question);

                //OKが選択されたとき
                if (ret == DialogResult.OK)
                {
                    //Formを閉じる
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /*********************************************************************
            CTIサーバーへ再接続する cti_server_reconnect
        *********************************************************************/
        public void cti_server_reconnect(object sender, EventArgs e)
        {

            // Reconnects when TM is "LD+FAX+CL", or when NK parses to zero or more. Because of
            // short-circuiting, NK is not parsed when TM matches. A non-numeric NK makes
            // Int32.Parse throw, and this method has no catch. Example: TM is something else and
            // NK is "-1", so nothing is restarted and the failure balloon below gives the
            // trial-ended reason.
            if (Properties.Settings.Default.TM == "LD+FAX+CL" || Int32.Parse(Properties.Settings.Default.NK) >= 0)
                {
                    // The old connection is always stopped first, so new settings take effect.
                    // Start runs only when both the server address and the listen port are set.
                    butStop_Click(sender, e);

                    if (!string.IsNullOrEmpty(Properties.Settings.Default.cti_svr_addr) && !string.IsNullOrEmpty(Properties.Settings.Default.listen_port))
                    {
                        butStart_Click(sender, e);
                    }

                    //スレッド（メール）を最初から動かすためにカウンターをリセット
                    counter_mail = -1;
                    counter_mail2 = -1;
                    counter_mail3 = -1;

                }


                // The access check runs only until sequrity_check becomes "OK". It is set in
                // memory here, and Save is not called in this method.
                if (Properties.Settings.Default.sequrity_check != "OK")
                    {
                        if (butStart.Enabled != true)
                        {
                            // Failed copies are only reported. The password check below still runs
                            // against whatever the local tables already hold.
                            if (CopyData_ca_from_ServerDB_to_CurrentDB() != true)
                            {
                                Logs_MessageBox.Show("CTIサーバーのクライアントアクセス制限情報の受信に失敗しました。\r\n\r\n設定を確認してください。", "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            if (CopyData_caFlag_from_ServerDB_to_CurrentDB() != true)
                            {
                                Logs_MessageBox.Show("CTIサーバーのクライアントアクセス制限フラグの受信に失敗しました。\r\n\r\n設定を確認してください。", "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }


                            if (Properties.Settings.Default.chk_access_seigen == "1")
                            {
                                Boolean access_seigen_check_ok = false;

                                string passwd_current = "";

                                //クライアントアクセス制限のチェック
                                if (Check_AccessSeigen_from_DB(this.ip_addr, this.mac_addr, ref passwd_current) == true)
                                {
                                    if (!string.IsNullOrEmpty(passwd_current))
                                    {
                                        // Allows up to three tries. Cancel (ok_flag false) stops
                                        // at once, and a wrong password shows an error and asks
                                        // again. Example: wrong, wrong, right gives OK on the
                                        // third try; three wrong gives NG. If fpwd is already set,
                                        // no prompt is shown and the result is NG.
                                        for (int aa = 0; aa < 3; aa++)
                                        {
                                            if (fpwd == null)
                                            {
                                                fpwd = new InputPasswd();
                                                fpwd.ShowDialog(this);
                                                // The entered text and flag are read before Dispose,
                                                // because the dialog's controls cannot be used
                                                // afterwards.
                                                string passwd = fpwd.txt_ca_passwd.Text;
                                                Boolean ok_flag = fpwd.ok_flag;
                                                fpwd.Close();
                                                fpwd.Dispose();
                                                fpwd = null;

                                                if (ok_flag == false)
                                                {
                                                    break;
                                                }

                                                // Plain string equality, so the comparison is
                                                // case-sensitive and exact.
                                                if (passwd == passwd_current)
                                                {
                                                    access_seigen_check_ok = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    Logs_MessageBox.Show("パスワードが間違っています。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        access_seigen_check_ok = true;
                                    }
                                }

                                //NGの場合は認可パスワードを聞いてくる
                                if (access_seigen_check_ok == true)
                                {
                                    Properties.Settings.Default.sequrity_check = "OK";

                                    WriteLog("CTIサーバーの認証チェックはＯＫです。");
                                }
                                else
                                {
                                    WriteLog("CTIサーバーの認証チェックはＮＧです。");

                                    // NG disconnects right away, and the balloon text below then
                                    // lists a mistyped password as one possible reason.
                                    butStop_Click(sender, e);
                                }

                            }
                        }
                    }


                    // The external line table is copied only while connected, and after the access
                    // check.
                    if (butStart.Enabled != true)
                    {
                        if (CopyData_gaisen_from_ServerDB_to_CurrentDB() != true)
                        {
                            Logs_MessageBox.Show("CTIサーバーの自局番号情報の受信に失敗しました。\r\n\r\n設定を確認してください。", "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }


                    // When connected, a short information balloon is shown for 1000 ms. When not
                    // connected, the reason is chosen in this order: trial ended (NK below zero,
                    // trial builds only), then missing address or port, then a general failure.
                    // That balloon is shown for 10000 ms.
                    if (butStart.Enabled != true)
                    {
                        if (Properties.Settings.Default.TM != "LD+FAX+CL")
                        {
                            this.notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTIクライアント（体験版）";
                        }
                        else
                        {
                            this.notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTIクライアント";
                        }
                        this.notifyIcon1.BalloonTipText = "CTIサーバーへ再接続しました。";
                        this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                        this.notifyIcon1.ShowBalloonTip(1000);
                    }
                    else
                    {
                        if (Properties.Settings.Default.TM != "LD+FAX+CL")
                        {
                            this.notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTIクライアント（体験版）";

                            if (Int32.Parse(Properties.Settings.Default.NK) < 0)
                            {
                                this.notifyIcon1.BalloonTipText = "CTIサーバーへの接続に失敗しました。\n（理由：体験版モード終了）";
                                this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(Properties.Settings.Default.cti_svr_addr) || string.IsNullOrEmpty(Properties.Settings.Default.listen_port))
                                {
                                    this.notifyIcon1.BalloonTipText = "初期設定が未だのようです。\n先に初期設定を行ってください。";
                                    this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                                }
                                else
                                {
                                    this.notifyIcon1.BalloonTipText = "CTIサーバーへの接続に失敗しました。\n（理由：サーバー停止 or 接続設定の誤り or クライアントアクセス制限パスワードの入力ミス）";
                                    this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                                }
                            }

                        }
                        else
                        {
                            this.notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTIクライアント";
                            if (string.IsNullOrEmpty(Properties.Settings.Default.cti_svr_addr) || string.IsNullOrEmpty(Properties.Settings.Default.listen_port))
                            {
                                this.notifyIcon1.BalloonTipText = "初期設定が未だのようです。\n先に初期設定を行ってください。";
                                this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                            }
                            else
                            {
                                this.notifyIcon1.BalloonTipText = "CTIサーバーへの接続に失敗しました。\n（理由：サーバー停止 or 接続設定の誤り or パスワードの誤り）";
                                this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                            }

                        }
                        this.notifyIcon1.ShowBalloonTip(10000);
                    }
            
        }



        /*********************************************************************
            クライアントアクセス制限をチェックする Check_AccessSeigen_from_DB
        *********************************************************************/
        private Boolean Check_AccessSeigen_from_DB(string ip_addr, string mac_addr, ref string passwd)
        {
            // In m_client_access, '*' in ip_addr or mac_addr matches any client. Rows are ordered
            // by id and the first one wins. Example: rows (1,'*','*',"p1") and (2, this
            // IP,'*',"p2") both match, so passwd becomes "p1". A blank address is sent as NULL,
            // which never equals a column value, so then only '*' rows match.
            Boolean sts = false;
            //CTIクライアントDB(SQL Server Compact Edition)に接続
            SqlCeConnection current_DB_connection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Opened outside the try, so an open failure is thrown to the caller.
            current_DB_connection.Open();
            try
            {
                string sql = "SELECT * FROM m_client_access" + "\r\n" +
                             "WHERE" + "\r\n" +
                             "     (ip_addr  = '*' OR ip_addr  = @ip_addr)" + "\r\n" +
                             " AND (mac_addr = '*' OR mac_addr = @mac_addr)" + "\r\n" +
                             "ORDER BY id ASC" + "\r\n";

                //DataSet列挙子の宣言
                DataSet ds = new DataSet();

                using (var da = new SqlCeDataAdapter(sql, current_DB_connection))
                {
                    da.SelectCommand.Parameters.AddWithValue("@ip_addr", sql_param(ip_addr));
                    da.SelectCommand.Parameters.AddWithValue("@mac_addr", sql_param(mac_addr));
                    da.Fill(ds);
                    da.Dispose();
                }

                //コネクションを閉じる
                current_DB_connection.Close();


                // passwd is written only on a match. When there is no match or an error occurs, it
                // keeps the caller's value and the method returns false.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    passwd = ds.Tables[0].Rows[0]["passwd"].ToString();

                    sts = true;
                }
            }
            catch (Exception ex)
            {
                current_DB_connection.Close();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return sts;
        }

        /*********************************************************************
            設定画面を開く disp_settei
        *********************************************************************/
        private void disp_settei(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = DialogResult.Cancel;

                // Saves line as "ON" while connected and "OFF" otherwise, before the settings
                // screen opens.
                Properties.Settings.Default.line = "OFF";

                if (butStart.Enabled != true)
                {
                    Properties.Settings.Default.line = "ON";
                }
                Properties.Settings.Default.Save();


                // If a settings dialog is already open, result stays Cancel and the method returns
                // without reconnecting.
                if (fs == null)
                {
                    fs = new Settei();
                    result = fs.ShowDialog(this);
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }

                // Any result other than OK leaves the current connection and data untouched.
                if (result != DialogResult.OK)
                {
                    return;
                }


                //最新の設定を取り込む為に1度切断後、再接続

                Cursor.Current = Cursors.WaitCursor;

                //一度Stop->Startする。
                cti_server_reconnect(sender, e);


                // Uses the same licence test as cti_server_reconnect. With automatic sync on, the
                // WCF_Connect dialog runs and the mail counters are reset. With it off, only the
                // external line table is copied again.
                if (Properties.Settings.Default.TM == "LD+FAX+CL" || Int32.Parse(Properties.Settings.Default.NK) >= 0)
                {
                    if (Properties.Settings.Default.chk_auto_douki == "1")
                    {
                        if (butStart.Enabled != true)
                        {
                            if (this.fwcf == null)
                            {
                                fwcf = new Hikari_FAX_Denwa_CTI_Popup_Client.WCF_Connect();

                                fwcf.ShowDialog(this);

                                fwcf.Close();
                                fwcf.Dispose();
                                fwcf = null;

                                //スレッドのカウンターをリセット（次からタイマー作動時に強制的に走らせる）
                                counter_mail = -1;
                                counter_mail2 = -1;
                                counter_mail3 = -1;
                            }
                        }
                        else
                        {
                            Logs_MessageBox.Show("CTIサーバーへ接続できなかったため、データ同期処理は失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        if (butStart.Enabled != true)
                        {
                            if (CopyData_gaisen_from_ServerDB_to_CurrentDB() != true)
                            {
                                Logs_MessageBox.Show("CTIサーバーの自局番号情報の受信に失敗しました。\r\n\r\n設定を確認してください。", "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /*********************************************************************
         
            設定ToolStripMenuItem_Click
        */
        private void 設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disp_settei(sender, e);
        }



        /*********************************************************************
         
            最前面に表示ToolStripMenuItem_Click
        */
        private void 最前面に表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Flips the menu check and saves top_most as "ON" or "OFF", then calls
                // input_setting_for_db.
                if (最前面に表示ToolStripMenuItem.Checked)
                {
                    最前面に表示ToolStripMenuItem.Checked = false;

                    Properties.Settings.Default.top_most = "OFF";
                    Properties.Settings.Default.Save();

                    if (input_setting_for_db() != true)
                    {
                    }

                }
                else
                {
                    最前面に表示ToolStripMenuItem.Checked = true;

                    Properties.Settings.Default.top_most = "ON";
                    Properties.Settings.Default.Save();

                    if (input_setting_for_db() != true)
                    {
                    }
                }


            }
            catch (Exception ex)
            {
                 Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /*********************************************************************
         
            sql_atai  sqlでの値の表示に変換する
        */
        private string sql_atai(object atai, int mode)
        {
            // Builds SQL literal text. A null value, an empty one or one with only spaces becomes
            // the unquoted word null. Mode 2 inserts the value as it is, mode 4 inserts a date,
            // and modes 1, 3 and any other are wrapped in single quotes. Examples: ("abc",1) gives
            // 'abc', (5,2) gives 5, ("  ",1) gives null.
            string atai_ret = "";

            if (atai == null || string.IsNullOrEmpty(atai.ToString()) == true || atai.ToString().TrimEnd().Length == 0)
            {
                return "null";
            }
            else
            {
                switch (mode)
                {
                    case 1:
                        atai_ret = "'" + atai.ToString() + "'";
                        break;

                    case 2:
                        atai_ret = atai.ToString();
                        break;

                    case 3:
                        atai_ret = "'" + atai.ToString() + "'";
                        break;

                    case 4:
                        // Text that cannot be parsed as a date throws a FormatException here,
                        // which is not caught in this method.
                        DateTime dt = DateTime.Parse(atai.ToString());
                        // Only the date part is kept, formatted by the current culture's short
                        // date pattern, so the text depends on the machine's regional settings.
                        atai_ret = "'" + dt.ToShortDateString().ToString() + "'";
                        break;
                    default:
                        atai_ret = "'" + atai.ToString() + "'";
                        break;
                }
                return atai_ret;
            }
        }


        /*********************************************************************
         
            sql_param  sqlのパラメーター値に変換する
        */
        private object sql_param(object atai)
        {
            // Returns DBNull for null, for empty text and for text with only spaces, so the column
            // is stored as NULL. Any other object comes back unchanged, with its type kept.
            // Examples: "  " gives DBNull and "03" stays "03". DBNull itself prints as empty and
            // stays DBNull.
            if (atai == null || atai.ToString().TrimEnd().Length == 0)
            {
                return DBNull.Value;
            }
            return atai;
        }


        /*********************************************************************
         
            ライセンス登録
        */
        private void ライセンス登録ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Each screen field is non-null only while its modal dialog is open, which stops a
                // second copy from opening.
                if (fl == null)
                {
                    fl = new License();

                    fl.ShowDialog(this);

                    fl.Close();
                    fl.Dispose();
                    fl = null;

                }

                // After the dialog, if TM is "LD+FAX+CL", the menu item is hidden and the
                // application closes and restarts. Closing runs the shutdown steps in the
                // FormClosing handler first.
                if (Properties.Settings.Default.TM != "LD+FAX+CL")
                {
                    ライセンス登録ToolStripMenuItem.Visible = true;
                }
                else
                {
                    ライセンス登録ToolStripMenuItem.Visible = false;
                    Logs_MessageBox.Show("製品内容を正しく反映するためにシステムを再起動します。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.Close();
                    Application.Restart();
                }
            }
            catch (Exception ex)
            {
                 Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /*********************************************************************
         
            着信履歴
        */
        private void 着信履歴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same open-once pattern as the licence screen; the field is cleared after the
                // dialog closes.
                if (ft == null)
                {
                    ft = new TyakushinRireki();

                    ft.ShowDialog(this);

                    ft.Close();
                    ft.Dispose();
                    ft = null;
                }

            }
            catch (Exception ex)
            {
                 Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /*********************************************************************
         
            メール送受信履歴
        */
        private void メール履歴表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (fm == null)
                {
                    fm = new MailRireki();

                    fm.ShowDialog(this);

                    fm.Close();
                    fm.Dispose();
                    fm = null;
                }

            }
            catch (Exception ex)
            {
                 Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /*********************************************************************
         
            顧客DB
        */
        private void 顧客情報登録ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (f == null)
                {
                    f = new Kokyaku();

                    f.ShowDialog(this);

                    f.Close();
                    f.Dispose();
                    f = null;

                }

            }
            catch (Exception ex)
            {
                 Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /*********************************************************************
         
            Popup画面を開く
        */
        private void disp_popup(string receive_text)
        {
            // Text without all three labels (日時, 着信, 自局) is ignored. Otherwise a separate popup
            // program is started with the values as arguments, and it runs on its own without
            // being waited for.
            if (receive_text.IndexOf("日時") < 0 || receive_text.IndexOf("着信") < 0 || receive_text.IndexOf("自局") < 0)
            {
                return;
            }

            try
            {
                //Command
                Process p = new Process();

                // Under a debugger the popup is taken from the sibling project's Debug build path;
                // otherwise it is found by file name alone.
                if (Debugger.IsAttached)
                {
                    p.StartInfo.FileName = @"..\..\..\Hikari_FAX_Denwa_CTI_Popup_Client\bin\Debug\Hikari_FAX_Denwa_CTI_Popup_Client.exe";
                }
                else
                {
                    p.StartInfo.FileName = "Hikari_FAX_Denwa_CTI_Popup_Client.exe";
                }

                // CRLFs become spaces, the three labels are removed, and every double space is
                // deleted. Example: "日時: X\r\n着信: Y\r\n自局: Z" becomes "X Y Z", which yields the
                // arguments X, Y and Z. A value that still contains a single space is split into
                // two arguments.
                string args_text = receive_text.Replace("\r\n", " ").Replace("日時: ", "").Replace("着信: ", "").Replace("自局: ", "").Replace("  ", "");

                string[] args_list = args_text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < args_list.Length; i++)
                {
                    // Each token is quoted, so a quote or trailing backslash inside it reaches the
                    // popup as one argument.
                    args_list[i] = quote_argument(args_list[i]);
                }

                p.StartInfo.Arguments = string.Join(" ", args_list);

                Boolean sts = p.Start();
                p.Dispose();

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /*********************************************************************
         
            quote_argument  コマンドライン引数として1つの値に囲む
        */
        private static string quote_argument(string arg)
        {
            // Quotes one argument so that the standard Windows command-line parser gives it back
            // unchanged. Backslashes are literal unless a quote follows them. Before an embedded
            // quote, n backslashes become 2n+1. Before the closing quote, they become 2n.
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg)
            {
                if (c == '\\')
                {
                    // Backslashes are counted instead of written at once, because how many to
                    // write depends on the next character.
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Example: a"b gives "a\"b". With no backslashes before it, one backslash
                    // escapes the quote.
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                sb.Append(c);
                backslashes = 0;
            }
            // Example: x\ gives "x\\". Doubling the trailing backslash stops it from escaping the
            // closing quote.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
