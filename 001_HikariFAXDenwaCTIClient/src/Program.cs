/*
 * Starts the client. It gives another process of the same name about one second to exit and stops
 * if one remains. It then migrates user settings once, creates the data folder tree under the
 * user's Documents folder, and points the App_Data setting either at a database file found at an
 * older per-user location or at the default connection string. It runs the CTI_Client form. After
 * that form closes, it deletes files under the application-data folder except the database and
 * anything under Logs. Every exception is shown in a message box. When the message is the
 * configuration-initialization failure, the broken user config is renamed to .old and the
 * application restarts.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using System.Configuration;
using System.IO;
using System.Diagnostics;

namespace Hikari_FAX_Denwa_CTI_Client
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // UI スレッドに同期コンテキストを置かない: Mono の HTTP クライアントは WCF 呼び出しの続きをそこへ送り、呼び出しを待つ UI スレッドと互いに待ち合う
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                // The logger is named after the declaring type, Program, found through reflection.
                ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                log.Debug("ひかりFAX電話CTIクライアントが起動しました。");

                // exec stays false unless one of the five checks finds only this process running.
                bool exec = false;

                // 同一プロセスチェック
                for (int i = 0; i < 5; i++)
                {
                    // GetProcessesByName includes the current process, so a count above 1 means
                    // another instance exists. Five checks with a 200 ms sleep after each failure
                    // allow roughly one second for a closing instance to exit.
                    if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
                    {
                        // 他のプロセスが動いている場合は200ミリ秒待つ
                        System.Threading.Thread.Sleep(200);
                    }
                    else
                    {
                        exec = true;
                        break;
                    }
                }

                if (!exec)
                {
                    // Reached only when all five checks still saw another process.
                    Logs_MessageBox.Show("すでに起動しています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //アプリケーション設定ファイルを更新
                if (!Properties.Settings.Default.IsUpgrated)
                {
                    // Upgrade pulls values from the previous version's user settings. The flag
                    // keeps it from running again, and it reaches disk through the Save calls
                    // further down.
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.IsUpgrated = true;
                }

                //データディレクトリを取得
                string data_dir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                //フォルダが無い場合は作る
                try
                {
                    //写真保存ディレクトリ
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client");
                    // CreateDirectory also creates missing parents and does nothing when a folder
                    // already exists, so repeating these calls on every start is harmless.
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\picture");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\tegaki");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\gazoutemp");
                    //メール保存ディレクトリ（[保存先]-[メール]-[メールサーバ毎]-[BOX毎]）
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail");
                    // mail, mail2 and mail3 each get the same seven subfolders.
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX.Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX.Sent Items");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX_Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX_Sent Items");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail\\Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail\\Sent Items");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail2");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail2\\INBOX");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail2\\INBOX.Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail2\\INBOX.Sent Items");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail2\\INBOX_Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail2\\INBOX_Sent Items");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail2\\Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail2\\Sent Items");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail3");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail3\\INBOX");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail3\\INBOX.Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail3\\INBOX.Sent Items");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail3\\INBOX_Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail3\\INBOX_Sent Items");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail3\\Sent");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\mail3\\Sent Items");
                    //FAX添付ファイル保存場所
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\fax");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\fax\\Inbox");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\fax\\SentItems");
                    //バックアップ用フォルダを作る
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\db_backup");
                    //PDF添付ファイル保存場所（PDF用フォルダ）
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\pdf");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\m2f");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\m2f\\INBOX");
                    System.IO.Directory.CreateDirectory(data_dir + "\\Hikari FAX Denwa CTI Client\\m2f\\fax");
                }
                catch
                {
                    // If any folder cannot be created, start-up stops here, before the main form
                    // runs.
                    Logs_MessageBox.Show("データフォルダが作成できませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //データベースファイルが以前のバージョンの場所にあるか？
                string db_path_tmp1 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\hd_fax_cti.sdf";
                // App_Data is rewritten and saved on every start. It keeps the database file at
                // the older location when that file exists, and otherwise copies the default
                // connection string.
                if (System.IO.File.Exists(db_path_tmp1))
                {
                    //データソースを以前のままにする
                    Properties.Settings.Default.App_Data = "Data Source=" + db_path_tmp1;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    //データソースを新規のものにする
                    Properties.Settings.Default.App_Data = Properties.Settings.Default.hd_ctiConnectionString;
                    Properties.Settings.Default.Save();
                }

                // Both calls come before CTI_Client is constructed, because
                // SetCompatibleTextRenderingDefault throws once a window has been created.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //フォーム開始
                Application.Run(new Hikari_FAX_Denwa_CTI_Client.CTI_Client());

                //--------
                //終了時処理
                //--------
                //キャッシュ削除（アプリケーションデータディレクトリ）
                var files = System.IO.Directory.EnumerateFiles(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント", "*", System.IO.SearchOption.AllDirectories);
                // This runs only after the main form has closed and Application.Run has returned.
                // AllDirectories walks every subfolder.
                foreach (string file in files)
                {
                    //データベースとログフォルダだけ残す
                    if ((file.IndexOf("hd_fax_cti.sdf") < 0) && (file.Replace('/', '\\').IndexOf("\\Logs") < 0))
                    {
                        System.IO.File.Delete(file);
                    }
                }

                // This is logged only on a normal exit; the exception path does not reach it.
                log.Debug("ひかりFAX電話CTIクライアントが終了しました。");
            }
            catch (Exception ex)
            {
                //メッセージ表示
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                //構成システムを初期化できませんでした。の場合は自動復旧を試みる
                if (ex.Message == "構成システムを初期化できませんでした。")
                {
                    // Recovery depends on the exact Japanese message text, so only that localized
                    // configuration error leads here.
                    Logs_MessageBox.Show("何らかの原因で設定ファイルが壊れたようです。\r\n" +
                                        "自動復旧を試みますので、システムは一旦再起動します。\r\n\r\n" +
                                        "次回システム起動時に内部データベースより強制リストアを行います。",
                                        "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    //user.configはアプリケーション設定ファイル。バージョンによってパスが変わっているので、例外が発生したパス取得し
                    //以前のuser.configを上書きしても良いように別名に変更してから再起動する
                    //エラーを起こしているファイルのパスを取得
                    string configPath = null;
                    // The configuration error may be wrapped, so the loop walks InnerException and
                    // stops at the first ConfigurationErrorsException whose Filename is not empty.
                    for (Exception e = ex; e != null && string.IsNullOrEmpty(configPath); e = e.InnerException)
                    {
                        ConfigurationErrorsException ce = e as ConfigurationErrorsException;
                        if (ce != null)
                        {
                            configPath = ce.Filename;
                        }
                    }
                    // The broken file is renamed rather than deleted. An older .old copy is
                    // removed first because File.Move fails when the target exists.
                    if (!string.IsNullOrEmpty(configPath) && System.IO.File.Exists(configPath))
                    {
                        if (System.IO.File.Exists(configPath + ".old"))
                        {
                            System.IO.File.Delete(configPath + ".old");
                        }
                        // The restart that follows starts a new process while this one exits, and
                        // the single-instance check at start-up gives it that time.
                        System.IO.File.Move(configPath, configPath + ".old");
                    }

                    //再起動する
                    System.Windows.Forms.Application.Restart();
                }
            }
        }
    }
}
