// テストの共通部品: UI スレッドでの実行、メッセージボックスの記録と応答、設定と作業用データベース
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    /// <summary>
    /// Helpers that drive the programs' forms from test code. OnUi runs work on an STA thread,
    /// Answer records and closes message boxes while an action runs, Field and Call reach private
    /// members by reflection, and the rest set up settings, databases and processes.
    /// </summary>
    static class Ui
    {
        //プログラムの Main と同じく、UI スレッドに同期コンテキストを置かない
        static Ui() { WindowsFormsSynchronizationContext.AutoInstall = false; }

        //プログラムの Properties.Settings.Default (A は Hikari_FAX_Denwa_CTI_Client、B は Hikari_FAX_Denwa_CTI_Popup_Client)
        public static ApplicationSettingsBase Settings(Type anyTypeOfProgram)
        {
            // Finds the Properties.Settings type in the given type's assembly and namespace, then
            // reads its static Default property.
            return (ApplicationSettingsBase)anyTypeOfProgram.Assembly.GetType(anyTypeOfProgram.Namespace + ".Properties.Settings")
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        //出力フォルダの hd_fax_cti.sdf の作業用コピーを作り、その接続文字列を返す
        public static string FreshDatabase()
        {
            // A new GUID in the file name gives each call its own file, so tests do not share a
            // database.
            string db = Path.Combine(Path.GetTempPath(), "db_" + Guid.NewGuid().ToString("N") + ".sdf");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hd_fax_cti.sdf"), db);
            return "Data Source=" + db;
        }

        //作業用データベースに SQL を直接実行する (テストデータの準備と確認用)
        public static object Sql(string connection, string sql)
        {
            using (var cn = new System.Data.SqlServerCe.SqlCeConnection(connection))
            {
                cn.Open();
                // ExecuteScalar returns the first column of the first row, or null when no row
                // comes back. This is why the tests join several columns with '|' into one value.
                using (var cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, cn)) return cmd.ExecuteScalar();
            }
        }

        //操作の間に開いたメッセージボックスの「キャプション|本文」を記録し、answer のボタン (既定は OK/はい) で閉じる
        public static List<string> Answer(Action act, DialogResult answer = DialogResult.OK)
        {
            var seen = new List<string>();
            // A WinForms Timer ticks on the thread that started it, and only while that thread
            // pumps messages. A modal message box inside act does pump, which lets the tick answer
            // it.
            var t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Message boxes are matched by the type name MessageBoxForm, and forms owned by
                // other threads are skipped. ToArray copies the list first because Close changes
                // OpenForms.
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Name == "MessageBoxForm" && !m.InvokeRequired).ToArray())
                {
                    seen.Add(m.Text + "|" + Field(m, "msgbox_text"));
                    //はい/いいえ のボックスには、OK の代わりに「はい」で答える
                    m.DialogResult = answer == DialogResult.OK && (MessageBoxButtons)Field(m, "msgbox_buttons") == MessageBoxButtons.YesNo ? DialogResult.Yes : answer;
                    m.Close();
                }
            };
            t.Start();
            // The timer is disposed even if act throws, so it cannot go on answering boxes from a
            // later step.
            try { act(); } finally { t.Dispose(); }
            return seen;
        }

        /// <summary>
        /// Walks up the base types, because GetField with NonPublic does not return private fields
        /// declared on a base class. It throws MissingFieldException when no type has the field.
        /// </summary>
        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Searches the type chain the same way as Field. An overloaded name makes GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        //ポップアップを着信の引数で起動し (Program.Main を STA スレッドで)、表示された PopMain を返す (出なければ null)
        public static Hikari_FAX_Denwa_CTI_Popup_Client.PopMain StartPopup(string caller, out Thread ui)
        {
            MethodInfo main = typeof(Hikari_FAX_Denwa_CTI_Popup_Client.PopMain).Assembly.EntryPoint;
            // The arguments for Main are the fixed arrival time, the caller number, the caller SIP
            // URI, the receiver number and the receiver SIP URI.
            ui = new Thread(() => main.Invoke(null, new object[] { new[] { "2024-01-31T09:15:00", caller, "sip:" + caller + "@127.0.0.1", "0501234567", "sip:0501234567@127.0.0.1" } }));
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive if the popup never closes.
            ui.IsBackground = true;
            ui.Start();
            Hikari_FAX_Denwa_CTI_Popup_Client.PopMain pop = null;
            // Polls every 100 ms, up to 300 times (30 seconds), for a visible PopMain whose handle
            // has been created.
            for (int i = 0; i < 300 && pop == null; i++)
            {
                Thread.Sleep(100);
                pop = Application.OpenForms.OfType<Hikari_FAX_Denwa_CTI_Popup_Client.PopMain>().FirstOrDefault(f => f.IsHandleCreated && f.Visible);
            }
            return pop;
        }

        //done になるまで (最長 tenths × 0.1 秒) 待つ。UI スレッドではその間もメッセージを処理する
        public static void WaitFor(Func<bool> done, int tenths = 100)
        {
            // done is checked before each wait, so a condition that is already true returns at
            // once. On timeout the method simply returns without failing; the default of 100
            // tenths is 10 seconds.
            for (int i = 0; i < tenths && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        //空いている TCP ポート
        public static int FreePort()
        {
            // Port 0 lets the OS pick a free port. The listener is stopped right away so that the
            // server process can bind the port.
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        //CTIサーバーの代役 (CtiServer.exe) を空きポートとドキュメントフォルダ docs で起動し、クライアント (Settings と作業用 DB db) の接続先をそこにする
        public static System.Diagnostics.Process StartCtiServer(string docs, string db)
        {
            int port = FreePort();
            // Runs the server under mono with stdin and stdout redirected, so tests can send
            // commands such as backup and read the replies.
            var svr = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CtiServer.exe") + "\" --port " + port + " --docs \"" + docs + "\"")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // Blocks until the server's first output line and treats a line beginning with "CTI
            // server:" as the ready signal.
            Xunit.Assert.StartsWith("CTI server:", svr.StandardOutput.ReadLine());
            //設定済みの DB (設定が空の DB は初期化されたものとして、起動時に設定を消される)
            Sql(db, "UPDATE setting SET ip_addr = '127.0.0.1', listen_port = '" + port + "' WHERE id = '01'");
            var st = Settings(typeof(Hikari_FAX_Denwa_CTI_Client.CTI_Client));
            // The client settings point at the working database, a trial counter of 5, and the
            // server's address and port.
            st["App_Data"] = db;
            st["NK"] = "5";
            st["cti_svr_addr"] = "127.0.0.1";
            st["listen_port"] = port.ToString();
            return svr;
        }

        //STA スレッドで実行し、例外はテストのスレッドへ投げ直す
        public static void OnUi(Action act)
        {
            Exception error = null;
            // The exception is caught on the UI thread, because an unhandled exception there would
            // end the whole process instead of failing the test.
            var ui = new Thread(() => { try { act(); } catch (Exception ex) { error = ex; } });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            // TargetInvocationException is unwrapped so that reflective calls such as Call report
            // the real error. ExceptionDispatchInfo keeps the original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error is TargetInvocationException ? error.InnerException : error).Throw();
        }
    }
}
