/*
 * Runs the client form's startup: the load handler spends one trial start, restores or upgrades
 * the local SQL Server Compact database as settings flags demand, can wipe and rebuild the local
 * data folder tree, connects to the CTI server, checks access by password, and then starts three
 * one-second mail timers, the update check and the data sync. Whether the connection worked is
 * read afterwards from butStart.Enabled being false, so each later step that needs the server
 * tests that button state. get_computer_info fills the shared pc_name, ip_addr, gw_addr and
 * mac_addr fields that both the encrypted update query and the access check read.
 * input_setting_for_db writes the current application settings back into the single settings row
 * of the local database.
 */
using System.Timers;
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using log4net;
using System.Text;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Net;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class CTI_Client : Form
    {
        //***** データベース接続情報 *****
        private bool input_setting_for_db()
        {
            // Copies the in-memory application settings into the settings table row with id '01'
            // in one transaction, and returns true only if the UPDATE ran and was committed. Open
            // and BeginTransaction come before the try, so an exception from either one reaches
            // the caller instead of producing false.
            bool ret = false;
            SqlCeConnection myConn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            myConn.Open();

            //トランザクション開始
            SqlCeTransaction tran = myConn.BeginTransaction();

            //コマンドオブジェクト生成
            SqlCeCommand myCommand = myConn.CreateCommand();
            myCommand.Transaction = tran;

            string sql = "";

            try
            {
                // The statement is built as one text with one column per line. sql_atai gets 2 for
                // the columns marked NUMERIC and 1 for all the others, and the last column has no
                // trailing comma because WHERE follows it.
                sql = "UPDATE setting SET" + "\r\n";
                sql += "ip_addr = " + sql_atai(Properties.Settings.Default.cti_svr_addr,   1) + ",\r\n";
                sql += "listen_port = " + sql_atai(Properties.Settings.Default.listen_port,   1) + ",\r\n";
                sql += "top_most = " + sql_atai(Properties.Settings.Default.top_most,   1) + ",\r\n";
                sql += "disp_timer = " + sql_atai(Properties.Settings.Default.disp_timer,   1) + ",\r\n";
                sql += "tyakushin_dousa = " + sql_atai(Properties.Settings.Default.tyakushin_dousa,   1) + ",\r\n";
                sql += "tou_mess = " + sql_atai(Properties.Settings.Default.tou_mess,   1) + ",\r\n";
                sql += "mitou_mess1 = " + sql_atai(Properties.Settings.Default.mitou_mess1,   1) + ",\r\n";
                sql += "mitou_mess2 = " + sql_atai(Properties.Settings.Default.mitou_mess2,   1) + ",\r\n";
                sql += "wav_file = " + sql_atai(Properties.Settings.Default.wav_file,   1) + ",\r\n";
                sql += "tou_saisei_kaisu = " + sql_atai(Properties.Settings.Default.tou_saisei_kaisu,   2) + ",\r\n";  //***NUMERIC型
                sql += "mitou_saisei_kaisu = " + sql_atai(Properties.Settings.Default.mitou_saisei_kaisu,   2) + ",\r\n";  //***NUMERIC型
                sql += "popup_disp = " + sql_atai(Properties.Settings.Default.popup_disp,   1) + ",\r\n";
                sql += "disp_posi_normal = " + sql_atai(Properties.Settings.Default.disp_posi_normal,   1) + ",\r\n";
                sql += "disp_poji_mini = " + sql_atai(Properties.Settings.Default.disp_poji_mini,   1) + ",\r\n";
                sql += "popupMini_box_argb = " + sql_atai(Properties.Settings.Default.popupMini_box_argb,   1) + ",\r\n";
                sql += "popupMini_back_argb = " + sql_atai(Properties.Settings.Default.popupMini_back_argb,   1) + ",\r\n";
                sql += "trb_toumeido = " + sql_atai(Properties.Settings.Default.trb_toumeido,   2) + ",\r\n";  //***NUMERIC型
                sql += "chk_no_disp_on_fax = " + sql_atai(Properties.Settings.Default.chk_no_disp_on_fax,   1) + ",\r\n";
                sql += "Toast_Title = " + sql_atai(Properties.Settings.Default.Toast_Title,   1) + ",\r\n";
                sql += "Toast_tuuchi = " + sql_atai(Properties.Settings.Default.Toast_tuuchi,   1) + "\r\n";
                // Only the row with id '01' is changed. If that row does not exist,
                // ExecuteNonQuery affects nothing, and the method still commits and returns true,
                // because its row count is not checked.
                sql += "WHERE id = '01'" + "\r\n";

                //コマンド実行
                myCommand.CommandText = sql;
                myCommand.ExecuteNonQuery();
                //コミット
                tran.Commit();
                ret = true;
            }
            catch (System.Exception Exec)
            {
                //ロールバック
                tran.Rollback();
                // The rollback above leaves the row as it was before the call, so no column is
                // half-written. The exception text is then shown and false is returned.
                Logs_MessageBox.Show(Exec.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                // Closing in finally releases the connection on both the success path and the
                // failure path.
                myConn.Close();
            }
            return ret;
        }

        public CTI_Client()
        {
            // The constructor only builds the designer controls; all startup work is done in
            // FomSoch_Load.
            InitializeComponent();


        }

        /// <summary>
        /// These are per-mailbox counters and stop flags for the three mail timers. The load
        /// handler clears the flags just before starting the timers and puts every counter back to
        /// its starting value of -1 after the sync dialog.
        /// </summary>
        private long counter_mail2 = -1;
        private bool thread_mail2_abort = false;
        private long counter_mail3 = -1;
        private bool thread_mail3_abort = false;
        private long counter_mail = -1;
        private bool thread_mail_abort = false;

        //送受信にTCPをつかう
        //受信スレッド用

        private System.Text.Encoding ecUni = System.Text.Encoding.GetEncoding("utf-16");
        private System.Text.Encoding ecSjis = System.Text.Encoding.GetEncoding("shift-jis");

        /// <summary>
        /// These TCP endpoints and their threads start as null and are not set anywhere in this
        /// startup code.
        /// </summary>
        System.Net.Sockets.TcpClient server = null;
        System.Net.Sockets.TcpListener listener = null;
        System.Threading.Thread threadServer = null;

        System.Net.Sockets.TcpClient client = null;
        System.Threading.Thread threadClient = null;

        // 2015年8月20日 ログ追記（戻した）
        private log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        // 2016年5月17日 試用期間の実装
        int nokori = 0;


        // 2017年11月12日 Json受信対応
        public string receive_jsondata = "";

        /// <summary>
        /// Runs the whole startup inside one try. Any exception that is not caught further in shows
        /// its message, resets the cursor and skips every later step, including the mail timers and
        /// the update check.
        /// </summary>
        private void FomSoch_Load(object sender, EventArgs e)
        {
            // 2016年5月17日 試用期間の実装

            try
            {
                // TM holds the license code. Any value other than the full-license string puts the
                // client in trial mode, shows both license menu items and spends one start from
                // the NK counter.
                if (Properties.Settings.Default.TM != "LD+FAX+CL")
                {
                    ライセンス登録ToolStripMenuItem.Visible = true;
                    ライセンス購入ToolStripMenuItem.Visible = true;

                    // NK is stored as text, and int.Parse throws on a non-numeric value, which
                    // ends up in the outer catch. Example: NK "3" becomes 2, is saved as "2", and
                    // the message reports 2 starts left; NK "0" becomes -1 and takes the limit
                    // branch.
                    nokori = int.Parse(Properties.Settings.Default.NK);
                    nokori--;

                    if (nokori < 0)
                    {
                        // Below zero the counter is pinned at "-1" instead of the decremented
                        // value, so repeated starts do not keep lowering it. For example, NK "-1"
                        // gives -2, but "-1" is saved. Later checks only test whether NK is below
                        // zero.
                        Properties.Settings.Default.NK = "-1";
                        Properties.Settings.Default.Save();

                        Logs_MessageBox.Show("体験版モードでの起動制限回数に達しました。\r\n以後は、一部機能に制限がかかります。\r\n\r\nライセンス登録されますと、機能制限が解除されます。", "製品チェック", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        Properties.Settings.Default.NK = nokori.ToString();
                        Properties.Settings.Default.Save();
                        Logs_MessageBox.Show("ライセンス登録されるまでは、体験版モードとなります。" + "\r\n　　　　　　（残り" + nokori.ToString() + "回　起動できます。）", "製品チェック", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    ライセンス登録ToolStripMenuItem.Visible = false;
                    ライセンス購入ToolStripMenuItem.Visible = false;
                }

                // 2016年7月25日 DBバックアップ強制リストア（２段構え）
                System.Configuration.Configuration Config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                // A ".old" copy of the per-user config file forces a restore even when the flag
                // was off. The flag is turned on and, if the database file exists, that file is
                // copied to a ".old" file whose path becomes the restore source.
                if (System.IO.File.Exists(Config.FilePath + ".old"))
                {
                    Properties.Settings.Default.InnorDB_Restore = "ON";
                    string sFile1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\hd_fax_cti.sdf";
                    if (System.IO.File.Exists(sFile1))
                    {
                        System.IO.File.Copy(sFile1, sFile1 + ".old", true);
                        Properties.Settings.Default.InnorDB_Restore_FPash = sFile1 + ".old";
                    }
                }
                if (Properties.Settings.Default.InnorDB_Restore == "ON")
                {
                    // InnerDB_Restore uses the path saved in the settings. On success, the
                    // database is upgraded and the settings are reloaded from it before the
                    // carried-over server address and port are applied.
                    if (InnerDB_Restore(Properties.Settings.Default.InnorDB_Restore_FPash))
                    {
                        // 202501 SQLite対応
                        if (!db_upgrade())
                        {
                            Logs_MessageBox.Show("内部データベースのアップグレード処理に失敗しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here skips the flag reset below, so InnorDB_Restore stays
                            // "ON" and the restore is tried again on the next start.
                            return;
                        }

                        if (!read_setting_from_DB())
                        {
                            Cursor.Current = Cursors.Default;
                            // This is the same early exit after the cursor is set back: the
                            // restore flag stays on and the rest of startup is skipped.
                            return;
                        }

                        // The IDBR_ values override the connection settings only when they are
                        // non-empty, so a blank carried-over value keeps the address or port just
                        // read from the database.
                        if (!String.IsNullOrEmpty(Properties.Settings.Default.IDBR_cti_svr_addr)) Properties.Settings.Default.cti_svr_addr = Properties.Settings.Default.IDBR_cti_svr_addr;
                        if (!String.IsNullOrEmpty(Properties.Settings.Default.IDBR_listen_port)) Properties.Settings.Default.listen_port = Properties.Settings.Default.IDBR_listen_port;
                        Properties.Settings.Default.Save();
                        Logs_MessageBox.Show("内部データベースがリストアされました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Logs_MessageBox.Show("内部データベースのリストアに失敗しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Whether the restore worked or not, the flag and source path are cleared and
                    // saved, so one request leads to one attempt.
                    Properties.Settings.Default.InnorDB_Restore = "OFF";
                    Properties.Settings.Default.InnorDB_Restore_FPash = "";
                    Properties.Settings.Default.Save();

                    // The config ".old" marker and the database ".old" copy are removed here.
                    // Without this, the marker check above would force another restore on every
                    // start.
                    if (System.IO.File.Exists(Config.FilePath + ".old"))
                    {
                        System.IO.File.Delete(Config.FilePath + ".old");

                        string sFile1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\hd_fax_cti.sdf";
                        if (System.IO.File.Exists(sFile1 + ".old"))
                        {
                            System.IO.File.Delete(sFile1 + ".old");
                        }
                    }
                }
                else
                {
                    // 202501 SQLite対応
                    if (!db_upgrade())
                    {
                        // Without a pending restore, the database is only upgraded. A failed
                        // upgrade ends startup here, before any connection is made.
                        Logs_MessageBox.Show("内部データベースのアップグレード処理に失敗しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // 2016年7月25日 DBバックアップ強制初期化（引継データをRETBで復活できるようにした）
                if (Properties.Settings.Default.InnorDB_Syokika == "ON")
                {
                    // A set InnorDB_Syokika flag clears the database. After that succeeds, the
                    // data folder under the user's documents folder is deleted as a whole and its
                    // fixed tree of mail, mail2, mail3, fax, m2f and other subfolders is created
                    // again empty.
                    if (InnerDB_Clear())
                    {
                        Logs_MessageBox.Show("内部データベースが初期化されました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                        try
                        {
                            //まとめて削除
                            System.IO.Directory.Delete(path + @"\Hikari FAX Denwa CTI Client", true);
                            // Directory.CreateDirectory also creates any missing parents, and the
                            // list creates parents before their children, so each folder exists
                            // once its call returns.
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\picture");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\tegaki");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\gazoutemp");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail\INBOX");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail\INBOX.Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail\INBOX.Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail\INBOX_Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail\INBOX_Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail\Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail\Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail2");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail2\INBOX");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail2\INBOX.Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail2\INBOX.Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail2\INBOX_Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail2\INBOX_Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail2\Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail2\Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail3");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail3\INBOX");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail3\INBOX.Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail3\INBOX.Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail3\INBOX_Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail3\INBOX_Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail3\Sent");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\mail3\Sent Items");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\fax");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\fax\Inbox");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\fax\SentItems");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\db_backup");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\pdf");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\m2f");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\m2f\INBOX");
                            System.IO.Directory.CreateDirectory(path + @"\Hikari FAX Denwa CTI Client\m2f\fax");
                        }
                        catch
                        {
                            // Any failure while deleting or recreating is reported once, and the
                            // folders after the failing call are not created.
                            Logs_MessageBox.Show("データフォルダの再作成に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        Logs_MessageBox.Show("内部データベースの初期化に失敗しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // The flag is switched off and saved whatever the outcome, so initialisation
                    // runs once per request.
                    Properties.Settings.Default.InnorDB_Syokika = "OFF";
                    Properties.Settings.Default.Save();
                }

                // 内部データベースが初期化されていたら、設定値は（旧データ復活機能のための引継情報のみ残して）初期化する
                if (Check_InnerDB_is_Cleared())
                {
                    // Reset returns every setting to its default. App_Data, TM, NK and IsUpgrated
                    // are copied out first and written back, so the connection string, license
                    // code, trial counter and upgrade state survive. Example: a trial at NK "2"
                    // stays at "2" instead of getting the default count back.
                    string old_App_Data = Properties.Settings.Default.App_Data;
                    string old_TM = Properties.Settings.Default.TM;
                    string old_NK = Properties.Settings.Default.NK;
                    bool old_IsUpgrated = Properties.Settings.Default.IsUpgrated;

                    Properties.Settings.Default.Reset();

                    Properties.Settings.Default.App_Data = old_App_Data;
                    Properties.Settings.Default.TM = old_TM;
                    Properties.Settings.Default.NK = old_NK;
                    Properties.Settings.Default.IsUpgrated = old_IsUpgrated;
                    Properties.Settings.Default.Save();
                }

                // 終了イベントハンドラ追加
                Application.ApplicationExit += new System.EventHandler(OnApplicationExit);

                // PowerModeChanged is a static system event, so this handler stays subscribed for
                // as long as the process runs.
                Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(this.SystemEvents_PowerModeChanged);

                Cursor.Current = Cursors.WaitCursor;


                textBoxIp.Text = Properties.Settings.Default.cti_svr_addr;
                textBoxPortNo.Text = Properties.Settings.Default.listen_port;
                // Only the exact text "ON" checks the always-on-top menu item; any other value
                // leaves it unchecked.
                if (Properties.Settings.Default.top_most == "ON")
                {
                    最前面に表示ToolStripMenuItem.Checked = true;
                }
                else
                {
                    最前面に表示ToolStripMenuItem.Checked = false;
                }

                //CTIサーバに自動接続する場合（IP、ポートの設定があり＆体験版モード制限なし）
                if (Properties.Settings.Default.TM != "LD+FAX+CL" && int.Parse(Properties.Settings.Default.NK) < 0)
                {
                    //体験版モードの起動回数を超えた場合は、CTIサーバに自動接続しない
                }
                else
                {
                    // Auto-connect is skipped for an expired trial and also when either the
                    // address or the port is empty. butStart_Click is called directly with the
                    // load handler's own arguments.
                    if (!String.IsNullOrEmpty(Properties.Settings.Default.cti_svr_addr)
                    && !String.IsNullOrEmpty(Properties.Settings.Default.listen_port))
                    {
                        butStart_Click(sender, e);
                    }
                }

                // ここから追加

                string sURLString = "";
                #region -- ここから追加（バージョンアップチェック） --

                try
                {
                    // get_computer_info returns false only when it threw. The four fields are then
                    // set to "error", so the query below still has a value in each position.
                    if (!get_computer_info())
                    {
                        pc_name = "error";
                        ip_addr = "error";
                        gw_addr = "error";
                        mac_addr = "error";
                    }

                    // The update query joins six comma-separated fields: the MAC, the OS version,
                    // 32 or 64, the product version, the TM code and an always-empty user field.
                    // The text therefore ends in a comma before it is AES-encrypted and
                    // Base64-encoded by Encrypt.
                    OperatingSystem osInfo = Environment.OSVersion;
                    string os_ver = osInfo.Version.ToString();
                    string os_bit = "32";
                    if (System.Environment.Is64BitOperatingSystem)
                    {
                        os_bit = "64";
                    }

                    string myver = Application.ProductVersion.ToString();
                    string tm = Properties.Settings.Default.TM;
                    string cliuser = "";

                    //*****************アップチェックで送信する情報*****************
                    // MACアドレス
                    // OS
                    // OSのBit
                    // 現在のバージョン
                    // TMコード
                    // ***** 暗号化、復号して、CTI側のサーバログ情報として記録する *****

                    string szOutText = Encrypt(mac_addr + "," + os_ver + "," + os_bit + "," + myver + "," + tm + "," + cliuser);
                    string szText2 = Decrypt(szOutText);
                    string[] data = szText2.Split(',');

                    // Encrypt returns an empty string on failure, which leaves just "?" as the
                    // query. An exception anywhere in this block leaves no query at all.
                    sURLString = "?" + szOutText;
                }
                catch
                {
                    sURLString = "";
                }
                #endregion


                // 2018年1月12日 起動時に、クライアントアクセス制限と、自動同期とデータ受信を自動で行う
                Properties.Settings.Default.sequrity_check = "";
                // The flag is cleared right before the test, so the access check runs again on
                // every start whenever the server connection succeeded.
                if (Properties.Settings.Default.sequrity_check != "OK")
                {
                    // The access list and its on/off flag are first copied from the server, and a
                    // failed copy is reported while the steps continue. The password check itself
                    // runs only when chk_access_seigen is "1"; otherwise sequrity_check stays
                    // empty and the connection is kept.
                    if (!butStart.Enabled)                              // CTIサーバ接続成功で「接続開始」ボタン無効になってるはず
                    {
                        // 2016年7月25日 クライアントアクセス制限情報もサーバから受け取る。クライアント同士の伝播もしてね
                        if (!CopyData_ca_from_ServerDB_to_CurrentDB())
                        {
                            Logs_MessageBox.Show("CTIサーバーのクライアントアクセス制限情報の受信に失敗しました。" + "\r\n\r\n" + "設定を確認してください。", "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // 2017年1月9日 クライアントアクセス制限フラグも、サーバから受け取る
                        if (!CopyData_caFlag_from_ServerDB_to_CurrentDB())
                        {
                            Logs_MessageBox.Show("CTIサーバーのクライアントアクセス制限フラグの受信に失敗しました。" + "\r\n\r\n" + "設定を確認してください。", "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // ***** クライアントへの認証チェック *****
                        if (Properties.Settings.Default.chk_access_seigen == "1")
                        {
                            // 自分がサーバから受け取ったクライアントアクセス制限情報が、自分のMACアドレスと一致しているかをチェックする。
                            bool inp_ok = false;
                            string passwd = "";
                            // Check_AccessSeigen_from_DB is given this PC's IP and MAC. A true
                            // result with an empty passwd admits the client, a true result with a
                            // password asks for it, and a false result leaves inp_ok false, so the
                            // connection is stopped.
                            if (Check_AccessSeigen_from_DB(ip_addr, mac_addr, ref passwd))
                            {
                                // 条件に一致した場合（passwdが空の場合は許可済み）
                                if (!String.IsNullOrEmpty(passwd))
                                {
                                    // Allows up to three tries. Cancel in the dialog (ok_flag
                                    // false) ends the loop at once, a match ends it with success,
                                    // and a wrong entry shows an error and asks again. The prompt
                                    // is shown only while fpwd is null; if fpwd already holds a
                                    // form, the tries pass without asking and the check fails.
                                    for (int i = 0; i < 3; i++)
                                    {
                                        if (fpwd == null)
                                        {
                                            fpwd = new InputPasswd();
                                            fpwd.ShowDialog(this);
                                            // The text and flag are read before the dialog is
                                            // disposed, and fpwd goes back to null so the next try
                                            // builds a fresh dialog.
                                            string passwd2 = fpwd.txt_ca_passwd.Text;
                                            bool flag = fpwd.ok_flag;
                                            fpwd.Close();
                                            fpwd.Dispose();
                                            fpwd = null;
                                            if (!flag)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                if (passwd2 == passwd)
                                                {
                                                    inp_ok = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    Logs_MessageBox.Show("パスワードが間違っています。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // 不可リストになかったか許可済みの場合
                                    inp_ok = true;
                                }
                            }
                            // ***** 認証チェックOKならやってよし *****
                            if (inp_ok)
                            {
                                // sequrity_check is set to "OK" in memory only; no Save follows it
                                // in this handler.
                                Properties.Settings.Default.sequrity_check = "OK";
                                WriteLog("CTIサーバーの認証チェックはＯＫです。");
                            }
                            else
                            {
                                WriteLog("CTIサーバーの認証チェックはＮＧです。");
                                // A failed check disconnects through butStop_Click before the
                                // balloon and sync steps below test the connection state.
                                butStop_Click(sender, e);
                            }

                        }
                    }
                }
                //成功していればウェルカムメッセージを出します
                if (!butStart.Enabled)
                {
                    // For a connected client, the title marks trial mode for any TM other than the
                    // full license, and the startup balloon is shown for 1000 ms.
                    if (Properties.Settings.Default.TM != "LD+FAX+CL")
                    {
                        notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTIクライアント（体験版）";
                    }
                    else
                    {
                        notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTIクライアント";
                    }
                    notifyIcon1.BalloonTipText = "システムが起動しました。";
                    notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                    notifyIcon1.ShowBalloonTip(1000);
                }
                else
                {
                    // For a client that is not connected, the balloon text gives a reason checked
                    // in this order: an expired trial (NK below zero), no server address yet
                    // (setup needed), or otherwise a failed connection. Full licenses skip the
                    // trial test.
                    if (Properties.Settings.Default.TM != "LD+FAX+CL")
                    {
                        notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTIクライアント（体験版）";

                        // NK was already pinned at "-1" when the trial ran out, so this test
                        // matches exactly the case where auto-connect was skipped above.
                        if (int.Parse(Properties.Settings.Default.NK) < 0)
                        {
                            notifyIcon1.BalloonTipText = "CTIサーバーへの接続に失敗しました。" + "\n" + "（理由：体験版モード終了）";
                            notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(Properties.Settings.Default.cti_svr_addr))
                            {
                                notifyIcon1.BalloonTipText = "システムが起動しました。" + "\n" + "初期設定を行ってください。";
                                notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                            }
                            else
                            {
                                notifyIcon1.BalloonTipText = "CTIサーバーへの接続に失敗しました。" + "\n" + "（理由：サーバー停止 or 接続設定の誤り or クライアントアクセス制限パスワードの入力ミス）";
                                notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                            }
                        }
                    }
                    else
                    {
                        notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTIクライアント";
                        if (String.IsNullOrEmpty(Properties.Settings.Default.cti_svr_addr))
                        {
                            notifyIcon1.BalloonTipText = "システムが起動しました。" + "\n" + "初期設定を行ってください。";
                            notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                        }
                        else
                        {
                            notifyIcon1.BalloonTipText = "CTIサーバーへの接続に失敗しました。" + "\n" + "（理由：サーバー停止 or 接続設定の誤り or クライアントアクセス制限パスワードの入力ミス）";
                            notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                        }
                    }
                    // The failure balloon is given 10 000 ms, ten times the success balloon, so
                    // the longer reason text has time to be read.
                    notifyIcon1.ShowBalloonTip(1000 * 10);
                }
                // The three System.Timers.Timer instances each tick every 1000 ms on thread-pool
                // threads, not the UI thread, with their own Elapsed handler. The matching stop
                // flags are cleared before any timer starts.
                thread_mail_abort = false;
                thread_mail2_abort = false;
                thread_mail3_abort = false;


                timer_mail = new System.Timers.Timer();
                timer_mail.Interval = 1000;
                timer_mail.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail_Elapsed);
                timer_mail.Start();

                timer_mail2 = new System.Timers.Timer();
                timer_mail2.Interval = 1000;                // 1秒
                timer_mail2.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail2_Elapsed);
                timer_mail2.Start();

                timer_mail3 = new System.Timers.Timer();
                timer_mail3.Interval = 1000;                // 1秒
                timer_mail3.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail3_Elapsed);
                timer_mail3.Start();



                Cursor.Current = Cursors.Default;

                // The update check is handed to AutoUpdater.NET with the encrypted query appended
                // to the feed address; an empty query leaves the plain address.
                AutoUpdaterDotNET.AutoUpdater.Start("http://update.example/update_sw/Hikari_FAX_Denwa_CTI_Client/autoupdate.xml" + sURLString);

                // 体験版データで自動更新エラーになってたので修正
                if (Properties.Settings.Default.TM != "LD+FAX+CL" && int.Parse(Properties.Settings.Default.NK) < 0)
                {
                    //体験版起動制限回数を超えた場合は、データ同期・戻ってこないので制限
                }
                else
                {
                    // Sync is skipped for an expired trial. With chk_auto_douki set to "1" and a
                    // live connection, the WCF_Connect dialog runs modally, and the three mail
                    // counters are then set back to -1.
                    if (Properties.Settings.Default.chk_auto_douki == "1")         // 自動更新チェックON
                    {
                        if (!butStart.Enabled)                              // CTIサーバ接続成功で「接続開始」ボタン無効になってるはず
                        {
                            //データ同期処理開始
                            if (fwcf == null)
                            {
                                // fwcf is created only while it is null and is released right
                                // after the modal dialog returns, so no second sync dialog is
                                // opened from here while one is showing.
                                fwcf = new Hikari_FAX_Denwa_CTI_Popup_Client.WCF_Connect();
                                fwcf.ShowDialog(this);
                                fwcf.Close();
                                fwcf.Dispose();
                                fwcf = null;

                                counter_mail = -1;
                                counter_mail2 = -1;
                                counter_mail3 = -1;
                            }
                        }
                        else
                        {
                            // Auto sync was requested but the connection failed, so only an error
                            // is shown and no data is fetched.
                            Logs_MessageBox.Show("CTIサーバーへ接続できなかったため、データ同期処理は失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else            // 自動データ同期なしはここにくる
                    {
                        //自局番号受信処理だけ開始
                        if (!butStart.Enabled)                              // CTIサーバ接続成功で「接続開始」ボタン無効になってるはず
                        {
                            // With auto sync off, only CopyData_gaisen_from_ServerDB_to_CurrentDB
                            // runs, and only when connected. A failure is reported but does not
                            // stop startup.
                            if (!CopyData_gaisen_from_ServerDB_to_CurrentDB())
                            {
                                Logs_MessageBox.Show("CTIサーバーの自局番号情報の受信に失敗しました。" + "\r\n\r\n" + "設定を確認してください。", "データ受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }

            }
            catch (System.Exception Exec)
            {
                // This is the outer catch for the whole load. Everything after the failing step,
                // such as the timers, the update check or the sync, does not run.
                Logs_MessageBox.Show(Exec.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Shared PC identity fields, filled by get_computer_info and read by the update query and
        /// the access check. "error" in all four marks a lookup that threw.
        /// </summary>
        public string pc_name = "";
        public string ip_addr = "";
        public string gw_addr = "";
        public string mac_addr = "";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Picks the first suitable network adapter and records its IP, gateway and MAC in the
        /// shared fields. It returns true even when no adapter qualifies, leaving those fields
        /// empty, and returns false only when an exception was shown.
        /// </summary>
        private bool get_computer_info()
        {
            bool functionReturnValue = false;

            bool getip_ok = false;
            pc_name = "";
            ip_addr = "";
            gw_addr = "";
            mac_addr = "";
            try
            {
                pc_name = System.Net.Dns.GetHostName();

                // Adapters are taken in the order the system lists them. Only adapters that are
                // up, are neither loopback nor tunnel, and whose name lacks "Npcap Loopback
                // Adapter" are considered.
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in adapters)
                {
                    if (adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        // Npcap Loopback Adapter　はやめとこ
                        if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                            adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                            adapter.Name.IndexOf("Npcap Loopback Adapter") < 0)
                        {
                            IPInterfaceProperties prop = adapter.GetIPProperties();

                            UnicastIPAddressInformationCollection uniColc = prop.UnicastAddresses;
                            foreach (UnicastIPAddressInformation uni in uniColc)
                            {
                                // ip_addr is overwritten by each unicast address in turn until an
                                // IPv4 address outside 169.254.x.x is found. If none is found, it
                                // keeps the last address tried, which may be IPv6 or link-local.
                                ip_addr = uni.Address.ToString();
                                if (uni.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork
                                    && ip_addr.StartsWith("169.254.") == false)
                                {
                                    getip_ok = true;
                                    break;
                                }
                            }

                            // Only the first gateway is kept. An adapter listing no gateway leaves
                            // gw_addr with whatever an earlier adapter set.
                            GatewayIPAddressInformationCollection gwColc = prop.GatewayAddresses;
                            foreach (GatewayIPAddressInformation gw in gwColc)
                            {
                                gw_addr = gw.Address.ToString();
                                break;
                            }

                            // PhysicalAddress.ToString gives hex digits without separators, for
                            // example "001122AABBCC".
                            PhysicalAddress mac = adapter.GetPhysicalAddress();
                            mac_addr = mac.ToString();

                            // The search stops at the first adapter with a usable IPv4 address.
                            // Otherwise the next qualifying adapter overwrites the fields, so the
                            // last one examined wins.
                            if (getip_ok) break;
                        }
                    }
                }

                functionReturnValue = true;
            }
            catch (System.Exception Exec)
            {
                Logs_MessageBox.Show(Exec.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Encrypts text with AES-128 in CBC mode with PKCS7 padding, using the UTF-8 bytes of
        /// AesIV and AesKey, and returns the result as Base64. Both byte lengths must be 16, or the
        /// assignment throws and the catch returns an empty string.
        /// </summary>
        private string Encrypt(string text)
        {
            try
            {
                System.Security.Cryptography.AesCryptoServiceProvider aes = new System.Security.Cryptography.AesCryptoServiceProvider();
                aes.BlockSize = 128;
                aes.KeySize = 128;

                aes.IV = System.Text.Encoding.UTF8.GetBytes(AesIV);
                aes.Key = System.Text.Encoding.UTF8.GetBytes(AesKey);
                aes.Mode = System.Security.Cryptography.CipherMode.CBC;
                aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                // Encoding.Unicode gives two bytes per character. Example: 20 characters become 40
                // bytes, which padding rounds up to 48, and Base64 turns that into 64 characters.
                byte[] src = System.Text.Encoding.Unicode.GetBytes(text);
                using (System.Security.Cryptography.ICryptoTransform encrypt = aes.CreateEncryptor())
                {
                    byte[] dest = encrypt.TransformFinalBlock(src, 0, src.Length);
                    //バイト配列の文字列への変換
                    return System.Convert.ToBase64String(dest);
                }
            }
            catch
            {
                // Any failure returns an empty string instead of throwing, so the caller's query
                // shrinks to a bare "?".
                return "";
            }
        }
    }

}
