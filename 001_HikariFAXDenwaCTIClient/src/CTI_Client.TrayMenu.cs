/*
 * Drives the main window's menu actions: syncing with the CTI server, reconnecting, the client
 * access check, and opening the history, fax-send and import dialogs. It also reacts to system
 * suspend and resume. The sync handler first reconnects if needed, then pulls the access table and
 * access flag from the server into the local SQL Server Compact database, then may ask for a
 * password, and only then opens the sync dialog. The enabled state of butStart stands for "not
 * connected", and every handler reads it before acting. Suspend and resume share the
 * thread_mail*_abort flags, the counter_mail* counters and the three mail timers with the polling
 * code.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using AutoUpdaterDotNET;
using System.Data.SqlServerCe;
using System.Net.Mail;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MimeKit;
using MailKit;
using MailKit.Search;
using GhostscriptSharp;

namespace Hikari_FAX_Denwa_CTI_Client
{
    using Microsoft.Win32;

    using Newtonsoft.Json;
    public partial class CTI_Client : Form
    {
        #region event

        /// <summary>
        /// Syncs with the CTI server. When the trial limit is reached or the user cancels, it
        /// returns before touching the connection. A failed access check calls butStop_Click and
        /// never opens the sync dialog.
        /// </summary>
        private void サーバーとの同期処理ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Trial gate: every TM value except "LD+FAX+CL" is limited once NK parses to a
            // negative number. For example, NK "-1" blocks and NK "0" allows. NK must parse as an
            // integer or int.Parse throws.
            if (Properties.Settings.Default.TM != "LD+FAX+CL" &&
                int.Parse(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.NK) < 0)
            {
                Logs_MessageBox.Show("体験版モードでの起動制限回数に達しましたので、\r\nこの機能はご利用頂けません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (Logs_MessageBox.Show("CTIサーバーとの同期処理を行いますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // An enabled Start button means no live connection, so a reconnect is offered first.
            // If the user declines, the whole sync is abandoned.
            if (butStart.Enabled)
            {
                if (Logs_MessageBox.Show("現在、CTIサーバーへ接続されていません。\r\nCTIサーバーへ接続を行いますか？",
                    "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK) return;
                Cursor.Current = Cursors.WaitCursor;
                cti_server_reconnect(sender, e);
                Cursor.Current = Cursors.Default;
            }

            // The access check runs only until sequrity_check has been set to "OK". After that,
            // later syncs skip straight to the dialog.
            if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.sequrity_check != "OK")
            {
                // butStart is read again because the reconnect above may have failed. With no
                // connection, both copies and the check are skipped, and the else branch at the
                // end reports the failure.
                if (!butStart.Enabled)
                {
                    // ｸﾗｲｱﾝﾄｱｸｾｽ制限のﾃｰﾌﾞﾙをｻｰﾊﾞｰとﾛｰｶﾙで上書きｺﾋﾟｰ
                    if (!CopyData_ca_from_ServerDB_to_CurrentDB())
                    {
                        // A failed copy is only reported. The check below still runs against
                        // whatever the local tables already hold.
                        Logs_MessageBox.Show("CTIサーバーのクライアントアクセス制限情報の受信に失敗しました。\r\n\r\n設定を確認してください。",
                            "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // ｸﾗｲｱﾝﾄｱｸｾｽ制限ﾌﾗｸﾞのﾃｰﾌﾞﾙをｻｰﾊﾞｰとﾛｰｶﾙで上書きｺﾋﾟｰ
                    if (!CopyData_caFlag_from_ServerDB_to_CurrentDB())
                    {
                        Logs_MessageBox.Show("CTIサーバーのクライアントアクセス制限フラグの受信に失敗しました。\r\n\r\n設定を確認してください。",
                            "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // 受信後、ｸﾗｲｱﾝﾄｱｸｾｽ制限のシェックを行う
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.chk_access_seigen == "1")
                    {
                        // Starts as false, so every path that does not set it ends in
                        // butStop_Click.
                        bool sequrity_ok_flag = false;
                        string m_passwd = "";
                        // A false result leaves sequrity_ok_flag false, which stops the client. A
                        // true result with an empty m_passwd passes without a prompt.
                        if (Check_AccessSeigen_from_DB(ip_addr, mac_addr, ref m_passwd))
                        {
                            if (string.IsNullOrEmpty(m_passwd))
                            {
                                sequrity_ok_flag = true;
                            }
                            else
                            {
                                // Allows at most three password attempts. For example, wrong,
                                // wrong, right passes on the third. Three wrong entries fall out
                                // of the loop still false.
                                for (int i = 0; i < 3; i++ )
                                {
                                    // The fpwd null check keeps a second password dialog from
                                    // opening over one that is still shown. The field is cleared
                                    // after each attempt so the next iteration can create a new
                                    // one.
                                    if (fpwd == null)
                                    {
                                        fpwd = new InputPasswd();
                                        fpwd.ShowDialog(this);
                                        string input_passwd = fpwd.txt_ca_passwd.Text;
                                        bool ok_flag = fpwd.ok_flag;
                                        fpwd.Close();
                                        fpwd.Dispose();
                                        fpwd = null;
                                        // ok_flag false means the dialog was dismissed rather than
                                        // confirmed. That ends the attempts at once and counts as
                                        // a failure.
                                        if (!ok_flag) break;
                                        if (input_passwd == m_passwd)
                                        {
                                            sequrity_ok_flag = true;
                                            break;
                                        }
                                        else
                                        {
                                            Logs_MessageBox.Show("パスワードが間違っています。",
                                                "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }
                            }
                        }

                        // Only the in-memory sequrity_check is set here. The following syncs read
                        // it to skip the check.
                        if (sequrity_ok_flag)
                        {
                            Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.sequrity_check = "OK";
                            WriteLog("CTIサーバーの認証チェックはＯＫです。");
                        }
                        else
                        {
                            WriteLog("CTIサーバーの認証チェックはＮＧです。");
                            // A failed check disconnects the client through the same handler as
                            // the Stop button and returns without syncing.
                            this.butStop_Click(sender, e);
                            return;
                        }
                    }
                }
            }

            if (!butStart.Enabled)
            {
                // The fwcf null check keeps a second sync dialog from opening. The field is reset
                // to null after the modal dialog closes.
                if (fwcf == null)
                {
                    fwcf = new Hikari_FAX_Denwa_CTI_Popup_Client.WCF_Connect();
                    fwcf.ShowDialog(this);
                    fwcf.Close();
                    fwcf.Dispose();
                    fwcf = null;

                    // 終了しているスレッドを同期処理後に再開
                    counter_mail = -1;
                    // These are the same counter values the resume path sets before restarting its
                    // timers, so the mail polling starts over after the sync.
                    counter_mail2 = -1;
                    counter_mail3 = -1;

                }
            }
            else
            {
                // This is reached when the client is still not connected after the optional
                // reconnect, including when a failed access check was never needed.
                Logs_MessageBox.Show("CTIサーバーへ接続できなかったため、データ同期処理は失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles system power events on the UI thread, blocking it for the sleeps below. Modes
        /// other than Suspend and Resume fall through the switch and do nothing. Any exception is
        /// shown in a message box, and the cursor is then restored.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            logger.Debug("電源状態変更時のハンドライベント処理開始");
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                switch (e.Mode)
                {
                    case PowerModes.Suspend:
                        // サスペンド時の処理
                        #region "サスペンド時の処理"
                        // 強制終了フラグを立ち上げる。
                        thread_mail_abort = true;
                        thread_mail2_abort = true;
                        thread_mail3_abort = true;
                        logger.Debug("動作中のスレッドを強制終了させる");
                        // スレッド終了まで少し待つ
                        System.Threading.Thread.Sleep(1000);
                        logger.Debug("全スレッドが終了するまで1秒待つ");
                        // スレッドタイマーを停止
                        timer_mail.Stop();
                        timer_mail2.Stop();
                        timer_mail3.Stop();
                        logger.Debug("スレッドタイマーの停止");
                        // STOP ボタン起動
                        this.butStop_Click(sender, e);
                        logger.Debug("Stopボタン押下");
                        WriteLog("サスペンドされました。");
                        #endregion
                        break;
                    // Resume runs in reverse order: it clears the abort flags and resets the
                    // counters before any timer ticks, then starts the timers, and only then
                    // reconnects.
                    case PowerModes.Resume:
                        // レジューム時の処理
                        #region "レジューム時の処理"
                        // 強制終了フラグをリセットする。
                        thread_mail_abort = false;
                        thread_mail2_abort = false;
                        thread_mail3_abort = false;
                        logger.Debug("スレッドの強制終了フラグをリセットする");
                        // ｶｳﾝﾀ系ﾌﾗｸﾞ再設定
                        counter_mail = -1;
                        counter_mail2 = -1;
                        counter_mail3 = -1;
                        logger.Debug("スレッドタイマー再設定");
                        // スレッドタイマーを開始
                        timer_mail = new System.Timers.Timer();
                        timer_mail.Interval = 1000;
                        timer_mail.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail_Elapsed);
                        timer_mail.Start();
                        timer_mail2 = new System.Timers.Timer();
                        timer_mail2.Interval = 1000;
                        timer_mail2.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail2_Elapsed);
                        timer_mail2.Start();
                        timer_mail3 = new System.Timers.Timer();
                        timer_mail3.Interval = 1000;
                        timer_mail3.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail3_Elapsed);
                        timer_mail3.Start();
                        logger.Debug("スレッドタイマーの設定＆スタート（メール用）");
                        //ネットワークが切れた状態だと時間帯によって時間がかかるので、待たないで再開すると、CTIサーバー接続で止まる場合がある。そのため3秒待ちを入れる。
                        System.Threading.Thread.Sleep(3000);
                        logger.Debug("通信が完全復帰するまで3秒待つ");
                        // START ボタン起動
                        this.butStart_Click(sender, e);
                        logger.Debug("Startボタンをクリック");
                        WriteLog("レジュームされました。");
                        #endregion
                        break;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
            logger.Debug("電源状態変更時のハンドライベント処理終了");
        }

        #region リンク
        #region ヘルプ
        /// <summary>
        /// Shows the version dialog modally over the main window.
        /// </summary>
        private void バージョンToolStripMenuItem_Click(object sender, EventArgs e)
        {
            version_info f = new version_info();
            f.ShowDialog(this);
            f.Dispose();
        }
        /// <summary>
        /// Opens the help page in the default browser through the shell.
        /// </summary>
        private void オンラインヘルプToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://help.example/wp/?page_id=12649");
        }
        #endregion

        /// <summary>
        /// Clicking the tray balloon opens the settings view through disp_settei.
        /// </summary>
        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            disp_settei(sender,e);
        }

        /// <summary>
        /// Reconnects only when the trial gate passes, the client is disconnected and the user
        /// confirms. The try block also catches a non-numeric NK and any reconnect error and shows
        /// them in a message box.
        /// </summary>
        private void サーバーへ再接続ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Properties.Settings.Default.TM != "LD+FAX+CL" &&
                    int.Parse(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.NK) < 0)
                {
                    Logs_MessageBox.Show("体験版モードでの起動制限回数に達しましたので、\r\nこの機能はご利用頂けません。",
                        "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A disabled Start button means the client is already connected, so nothing is
                // done.
                if (!butStart.Enabled)
                {
                    Logs_MessageBox.Show("既にCTIサーバーへ接続済みです。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (Logs_MessageBox.Show("CTIサーバーへ再接続を行いますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    cti_server_reconnect(sender, e);
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the CSV import wizard modally. The fie null check prevents a second instance, and
        /// the field is cleared once the dialog closes.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            try
            {
                if (fie == null)
                {
                    fie = new Wizrad_CSV();
                    fie.ShowDialog(this);
                    fie.Close();
                    fie.Dispose();
                    fie = null;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the database wizard modally. The result is read before the dialog is disposed.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            try
            {
                if (fdb == null)
                {
                    fdb = new Wizrad_DB();
                    DialogResult dr = fdb.ShowDialog(this);
                    fdb.Close();
                    fdb.Dispose();
                    fdb = null;
                    // A Yes result closes the main window and restarts the application so the
                    // database wizard's changes take effect.
                    if (dr == DialogResult.Yes)
                    {
                        Close();
                        Application.Restart();
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens the license purchase page in the default browser.
        /// </summary>
        private void ライセンス購入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vector.co.jp/soft/winnt/business/se516532.html");
        }


        /// <summary>
        /// Opens the fax history dialog modally. The field fx is cleared after it closes so the
        /// menu can open it again.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (fx == null)
                {
                    fx = new FaxRireki();
                    fx.ShowDialog(this);
                    fx.Close();
                    fx.Dispose();
                    fx = null;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces the local m_client_access table with the server's copy inside one local
        /// transaction. It returns true only after a commit. For example, 3 server rows give one
        /// DELETE and 3 INSERTs. If the second INSERT throws, the rollback restores the old local
        /// rows and the method returns false.
        /// </summary>
        private bool CopyData_ca_from_ServerDB_to_CurrentDB()
        {
            bool r = false;
            // The connection and transaction are opened before the try block, so an error in
            // opening the local database reaches the caller instead of the catch.
            SqlCeConnection con = new SqlCeConnection(Properties.Settings.Default.App_Data);
            con.Open();
            SqlCeTransaction tx = con.BeginTransaction();
            SqlCeCommand cmd = con.CreateCommand();
            cmd.Transaction = tx;
            
            try
            {
                string sql = "SELECT * FROM m_client_access";
                CtiServerDB db = new CtiServerDB();
                // With no server proxy the method returns false before any local change. The
                // finally block still closes the connection.
                if (db.proxy == null) return r;
                DataTable dt1;
                try { dt1 = db.query(sql); } finally { db.close(); }
                // Rows are deleted only after the server query has succeeded, so a failed query
                // leaves the local table as it was.
                if (dt1.Rows.Count > 0)
                {
                    // ﾛｰｶﾙのﾚｺｰﾄﾞは削除
                    cmd.CommandText = "DELETE FROM m_client_access";
                    cmd.ExecuteNonQuery();
                    // 対象ﾃｰﾌﾞﾙを上書き
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // Each value is passed through sql_atai. The mode 2 is used for id and
                        // mode 1 for the text columns.
                        cmd.CommandText =
                            "INSERT m_client_access (\r\n" +
                            "id,\r\n" +
                            "ip_addr,\r\n" +
                            "mac_addr,\r\n" +
                            "passwd\r\n" +
                            ") VALUES (" +
                            "" + sql_atai(dt1.Rows[i]["id"].ToString(), 2) + ",\r\n" +
                            "" + sql_atai(dt1.Rows[i]["ip_addr"].ToString(), 1) + ",\r\n" +
                            "" + sql_atai(dt1.Rows[i]["mac_addr"].ToString(), 1) + ",\r\n" +
                            "" + sql_atai(dt1.Rows[i]["passwd"].ToString(), 1) + "\r\n" +
                            ")\r\n";
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                    r = true;
                }
                else if (dt1.Rows.Count == 0)
                {
                    // ﾚｺｰﾄﾞなしの場合は削除したらｺﾐｯﾄしてあげる
                    cmd.CommandText = "DELETE FROM m_client_access";
                    cmd.ExecuteNonQuery();
                    tx.Commit();
                    r = true;
                }
            }
            catch (Exception ex)
            {
                // A rollback undoes the DELETE and any INSERTs already run in this transaction.
                // The error is shown and false is returned.
                tx.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (con != null) con.Close();
            }
            return r;
        }

        /// <summary>
        /// Copies the server's client access flag into both the in-memory setting and the local
        /// setting row with id '01'. When the server has no setting row, both are set to an empty
        /// string. An empty flag does not equal "1", so the access check is skipped.
        /// </summary>
        private bool CopyData_caFlag_from_ServerDB_to_CurrentDB()
        {
            bool r = false;
            SqlCeConnection con = new SqlCeConnection(Properties.Settings.Default.App_Data);
            con.Open();
            SqlCeTransaction tx = con.BeginTransaction();
            SqlCeCommand cmd = con.CreateCommand();
            cmd.Transaction = tx;

            try
            {
                string sql = "SELECT client_access_flag FROM setting";
                CtiServerDB db = new CtiServerDB();
                if (db.proxy == null) return r;
                DataTable dt1;
                try { dt1 = db.query(sql); } finally { db.close(); }
                // Only the first row of the server's setting table is used.
                if (dt1.Rows.Count > 0)
                {
                    // ﾛｰｶﾙ内容にｱｸｾｽ制限ﾌﾗｸﾞの上書き
                    Properties.Settings.Default.chk_access_seigen = dt1.Rows[0]["client_access_flag"].ToString();
                    // 対象ﾃｰﾌﾞﾙを上書き
                    cmd.CommandText =
                        "UPDATE setting SET\r\n" +
                        "client_access_flag = @client_access_flag\r\n" +
                        "WHERE id = '01'\r\n";
                    // If the local setting table has no row with id '01', the UPDATE changes
                    // nothing, yet the method still commits and returns true.
                    cmd.Parameters.AddWithValue("@client_access_flag", dt1.Rows[0]["client_access_flag"].ToString());
                    cmd.ExecuteNonQuery();
                    tx.Commit();
                    r = true;
                }
                else if (dt1.Rows.Count == 0)
                {
                    // ﾚｺｰﾄﾞなしの場合は削除したらｺﾐｯﾄしてあげる
                    Properties.Settings.Default.chk_access_seigen = "";
                    cmd.CommandText =
                        "UPDATE setting SET\r\n" +
                        "client_access_flag = ''\r\n" +
                        "WHERE id = '01'\r\n";
                    cmd.ExecuteNonQuery();
                    tx.Commit();
                    r = true;
                }
            }
            catch(Exception ex)
            {
                // The rollback undoes the local UPDATE. The in-memory setting was assigned just
                // before that UPDATE, so it keeps the value it was given.
                tx.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (con != null) con.Close();
            }
            return r;
        }

        /// <summary>
        /// Opens the mail-to-fax history dialog modally and clears fm2f after it closes.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                if (fm2f == null)
                {
                    fm2f = new m2f_Rireki();
                    fm2f.ShowDialog(this);
                    fm2f.Close();
                    fm2f.Dispose();
                    fm2f = null;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the fax send dialog modally and clears fm2ff after it closes.
        /// </summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            try
            {
                if (fm2ff == null)
                {
                    fm2ff = new m2f_FAX_Send();
                    fm2ff.ShowDialog(this);
                    fm2ff.Close();
                    fm2ff.Dispose();
                    fm2ff = null;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose(), not from
        /// the finalizer, and then lets the base form release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
