// クライアントの バージョン / システムログ・データログ / ライセンス登録 画面
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    /// <summary>
    /// Each test drives one client form inside Ui.OnUi and looks up the form's controls by their
    /// field names through Ui.Field.
    /// </summary>
    public class ClientScreensTests
    {
        [Fact]
        public void Version_shows_the_program_version()
        {
            Ui.OnUi(() =>
            {
                using (var f = new version_info())
                {
                    f.Show();
                    // Contains rather than Equal, so the label may carry other text around the
                    // version string.
                    Assert.Contains(Application.ProductVersion, ((Label)Ui.Field(f, "lbl_version")).Text);
                    Assert.Equal("ひかりFAX電話CTIクライアント", ((Label)Ui.Field(f, "lbl_name")).Text);
                }
            });
        }

        [Fact]
        public void SystemLog_and_DataLog_list_their_kind_newest_first_show_clear_and_refresh()
        {
            //ログフォルダは ApplicationData (Mono では $XDG_CONFIG_HOME) の下: 一時フォルダに向ける
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // A new GUID-named folder for each run means the lists see exactly the six files
            // written below.
            string cfg = Path.Combine(Path.GetTempPath(), "logs_" + Guid.NewGuid().ToString("N"));
            string dir = Path.Combine(cfg, "EVNENIA.JP", "ひかりFAX電話CTIクライアント", "Logs");
            Directory.CreateDirectory(dir);
            Encoding sjis = Encoding.GetEncoding("shift_jis");
            // The Error files are written out of date order, so the newest-first lists checked
            // later cannot come from creation order. The Trace file belongs to neither screen's
            // list.
            foreach (string n in new[] { "Error_20200101", "Error_20200103", "Error_20200102", "Info_20200101", "Info_20200102", "Trace_20200101" })
                File.WriteAllText(Path.Combine(dir, n + ".log"), n + " のログ\r\n", sjis);
            // The variable is set only after the files exist and before any form is built. The
            // finally block restores the old value, and an old value of null removes the variable
            // again.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", cfg);
            try
            {
                Ui.OnUi(() =>
                {
                    using (var d = new Log_Data())
                    {
                        d.Show();
                        // The data log screen lists only the Info files, the later date first.
                        Assert.Equal(new[] { "Info_20200102.log", "Info_20200101.log" }, Names(d));
                    }
                    //使用中のファイル (log4net と同じく読み取りだけ共有) はクリアされない
                    using (new FileStream(Path.Combine(dir, "Error_20200103.log"), FileMode.Open, FileAccess.Write, FileShare.Read))
                    using (var s = new Log_Sysytem())
                    {
                        s.Show();
                        // The system log screen lists only the Error files, newest date first.
                        Assert.Equal(new[] { "Error_20200103.log", "Error_20200102.log", "Error_20200101.log" }, Names(s));
                        ((ListBox)Ui.Field(s, "lst_log_fname")).SelectedIndex = 1;
                        // Index 1 is the middle Error file. Its Shift-JIS text must come back
                        // readable in the viewer.
                        Assert.Contains("Error_20200102 のログ", ((TextBox)Ui.Field(s, "txt_log")).Text);

                        //クリア (確認ダイアログの後の処理) と リスト更新
                        typeof(Log_Trace).GetMethod("flie_list_delete", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(s, null);
                        // Both private methods are looked up on Log_Trace, the type Names accepts
                        // for both screens. The delete runs first, then the refresh reloads the
                        // list, where only the file held open above remains.
                        typeof(Log_Trace).GetMethod("btn_disp_update_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(s, new object[] { null, EventArgs.Empty });
                        Assert.Equal(new[] { "Error_20200103.log" }, Names(s));
                    }
                });
                // This is checked on disk after the stream is closed. The Info and Trace files
                // were deleted as well, and only the file that was open for writing survived.
                Assert.Equal(new[] { "Error_20200103.log" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                Directory.Delete(cfg, true);
            }
        }

        [Fact]
        public void License_refuses_and_leaves_TM_and_NK()
        {
            //ライセンスサーバーの代役 (既に動いていれば、その代役が答える)
            Process svr = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicenseServer.exe") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            svr.StandardOutput.ReadLine();
            var st = Ui.Settings(typeof(CTI_Client));
            // TM and NK are saved so the end of the test can show that neither refused
            // registration changed them.
            object tm = st["TM"], nk = st["NK"];
            string empty = null, typed = null;
            try
            {
                Ui.OnUi(() =>
                {
                    using (var f = new License())
                    {
                        f.Show();
                        var touroku = (Button)Ui.Field(f, "btn_touroku");
                        // Single requires each click to raise exactly one message. The first click
                        // is made with the key box empty.
                        empty = Ui.Answer(touroku.PerformClick).Single();
                        ((TextBox)Ui.Field(f, "txt_license_key")).Text = "ABCD-1234";
                        typed = Ui.Answer(touroku.PerformClick).Single();
                    }
                });
            }
            finally
            {
                if (!svr.HasExited) svr.Kill();
            }
            // Each message comes back as caption and text joined by a bar.
            Assert.Equal("入力エラー|ライセンスキーが未入力です。", empty);
            Assert.Equal("ライセンス登録|ライセンスキー「ABCD-1234」は登録できません。", typed);
            Assert.Equal(tm, st["TM"]);
            Assert.Equal(nk, st["NK"]);
        }

        static string[] Names(Log_Trace f)
        {
            // The items are turned into strings so they can be compared with plain file names.
            return ((ListBox)Ui.Field(f, "lst_log_fname")).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }



    }
}
