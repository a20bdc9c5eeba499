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
    static class Ui
    {
        //プログラムの Properties.Settings.Default (A は Hikari_FAX_Denwa_CTI_Client、B は Hikari_FAX_Denwa_CTI_Popup_Client)
        public static ApplicationSettingsBase Settings(Type anyTypeOfProgram)
        {
            return (ApplicationSettingsBase)anyTypeOfProgram.Assembly.GetType(anyTypeOfProgram.Namespace + ".Properties.Settings")
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        //出力フォルダの hd_fax_cti.sdf の作業用コピーを作り、その接続文字列を返す
        public static string FreshDatabase()
        {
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
                using (var cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, cn)) return cmd.ExecuteScalar();
            }
        }

        //操作の間に開いたメッセージボックスの「キャプション|本文」を記録し、answer のボタン (既定は OK/はい) で閉じる
        public static List<string> Answer(Action act, DialogResult answer = DialogResult.OK)
        {
            var seen = new List<string>();
            var t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Name == "MessageBoxForm").ToArray())
                {
                    seen.Add(m.Text + "|" + Field(m, "msgbox_text"));
                    //はい/いいえ のボックスには、OK の代わりに「はい」で答える
                    m.DialogResult = answer == DialogResult.OK && (MessageBoxButtons)Field(m, "msgbox_buttons") == MessageBoxButtons.YesNo ? DialogResult.Yes : answer;
                    m.Close();
                }
            };
            t.Start();
            try { act(); } finally { t.Dispose(); }
            return seen;
        }

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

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
            ui = new Thread(() => main.Invoke(null, new object[] { new[] { "2024-01-31T09:15:00", caller, "sip:" + caller + "@127.0.0.1", "0501234567", "sip:0501234567@127.0.0.1" } }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Hikari_FAX_Denwa_CTI_Popup_Client.PopMain pop = null;
            for (int i = 0; i < 300 && pop == null; i++)
            {
                Thread.Sleep(100);
                pop = Application.OpenForms.OfType<Hikari_FAX_Denwa_CTI_Popup_Client.PopMain>().FirstOrDefault(f => f.IsHandleCreated && f.Visible);
            }
            return pop;
        }

        //STA スレッドで実行し、例外はテストのスレッドへ投げ直す
        public static void OnUi(Action act)
        {
            Exception error = null;
            var ui = new Thread(() => { try { act(); } catch (Exception ex) { error = ex; } });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error is TargetInvocationException ? error.InnerException : error).Throw();
        }
    }
}
