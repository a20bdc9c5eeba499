/*
 * Starts the popup client by preparing user settings and then running the PopMain window. It first
 * migrates settings from an earlier install once, then picks the database connection string and
 * stores it in App_Data. Next it copies the launch arguments (arrival time, caller and receiver
 * values) into settings and saves them before the window opens. Any exception shows its message
 * and restarts the application; when the configuration system itself failed, the per-user config
 * file is deleted first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using log4net;
using System.Reflection;
using Hikari_FAX_Denwa_CTI_Popup_Client.Properties;
using System.IO;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // UI スレッドに同期コンテキストを置かない: Mono の HTTP クライアントは WCF 呼び出しの続きをそこへ送り、呼び出しを待つ UI スレッドと互いに待ち合う
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                log.Debug("ひかりFAX電話CTIポップアップが起動しました。");

                // Upgrade pulls values from a previous version's user config, and the flag keeps
                // this to the first run; the Save in either branch below persists the flag.
                if (Settings.Default.IsUpgrated == false)
                {
                    Settings.Default.Upgrade();
                    Settings.Default.IsUpgrated = true;
                }
                // データフォルダの場所を決める
                string appPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\hd_fax_cti.sdf";
                // Prefer an existing database file in the roaming AppData folder, otherwise fall
                // back to the built-in connection string; both branches save, so App_Data always
                // reflects this launch's choice.
                if (File.Exists(appPath))
                {
                    Settings.Default.App_Data = "Data Source=" + appPath;
                    Settings.Default.Save();
                }
                else
                {
                    Settings.Default.App_Data = Settings.Default.hd_ctiConnectionString;
                    Settings.Default.Save();
                }
                // 着信時に渡されるパラメーター
                // 着信時刻(YYMMDD_HHMMSS)
                // 発信者番号
                // 受信した電話番号
                if (args.Length == 1)
                {
                    // With one argument only the arrival time changes, and the caller and receiver
                    // fields keep their previously stored values.
                    Settings.Default.tyakushin_nichiji = args[0];
                }
                // The argument count selects the layout: 2 gives time and caller URL, 3 gives
                // time, caller ID and caller URL, 4 adds the receiver URL, and 5 adds the receiver
                // ID and URL; fields a layout lacks are cleared to empty.
                if (args.Length == 2)
                {
                    Settings.Default.tyakushin_nichiji = args[0];
                    Settings.Default.Caller_ID = "";
                    Settings.Default.Caller_Url = args[1];
                    Settings.Default.Receiver_ID = "";
                    Settings.Default.Receiver_Url = "";
                    Settings.Default.Save();
                }
                else if (args.Length == 3)
                {
                    Settings.Default.tyakushin_nichiji = args[0];
                    Settings.Default.Caller_ID = args[1];
                    Settings.Default.Caller_Url = args[2];
                    Settings.Default.Receiver_ID = "";
                    Settings.Default.Receiver_Url = "";
                    Settings.Default.Save();
                }
                else if (args.Length == 4)
                {
                    Settings.Default.tyakushin_nichiji = args[0];
                    Settings.Default.Caller_ID =args[1];
                    Settings.Default.Caller_Url = args[2];
                    // 短縮形番号かもしれない部分を取り除く（S製のみ）
                    // tel:+81XXXXXXXXXX;phone-context=+81 → +81XXXXXXXXXX
                    if (args[3].StartsWith("<tel:")==true && args[3].IndexOf(";phone-context") > 0)
                    {
                        // Example: "<tel:+81XXXXXXXXXX;phone-context=+81>" is cut at
                        // ";phone-context" to "<tel:+81XXXXXXXXXX", then "<tel:" is removed,
                        // leaving "+81XXXXXXXXXX"; if the pattern does not match, Receiver_ID
                        // is cleared to empty.
                        Settings.Default.Receiver_ID = args[3].Remove(args[3].IndexOf(";phone-context")).Replace("<tel:", ""); 
                    }
                    else
                    {
                        Settings.Default.Receiver_ID = "";
                    }
                    Settings.Default.Receiver_Url = args[3];
                    Settings.Default.Save();
                }
                else if (args.Length == 5)
                {
                    Settings.Default.tyakushin_nichiji = args[0];
                    Settings.Default.Caller_ID = args[1];
                    Settings.Default.Caller_Url = args[2];
                    Settings.Default.Receiver_ID = args[3];
                    Settings.Default.Receiver_Url = args[4];
                    Settings.Default.Save();
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Run blocks until PopMain closes, so the end log entry is written only after the
                // window is gone.
                Application.Run(new PopMain());
                log.Debug("ひかりFAX電話CTIポップアップが終了しました。");
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // 設定ファイルが壊れた場合はここで起動する
                if (ex.Message == "構成システムを初期化できませんでした。")
                {
                    // Deleting the broken config file, whose path the exception names, lets the restarted
                    // process start from default settings.
                    Logs_MessageBox.Show("何らかの原因で設定ファイルが壊れたようです。\r\n自動復旧のために再起動します。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    string configPath = null;
                    for (Exception e = ex; e != null && string.IsNullOrEmpty(configPath); e = e.InnerException)
                    {
                        ConfigurationErrorsException ce = e as ConfigurationErrorsException;
                        if (ce != null)
                        {
                            configPath = ce.Filename;
                        }
                    }
                    if (!string.IsNullOrEmpty(configPath) && File.Exists(configPath))
                    {
                        File.Delete(configPath);
                    }
                }
                // The restart happens for every caught exception, not only the broken-config case.
                Application.Restart();
            }
        }
    }
}
