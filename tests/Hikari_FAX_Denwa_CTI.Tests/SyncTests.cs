// サーバーとの同期: CTIサーバーの代役 (CtiServer.exe) を一時ドキュメントフォルダと空きポートで起動し、起動時に接続したクライアントで同期・保存する
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    /// <summary>
    /// Each test gets its own temporary documents folder, a fresh client database and a CTI server
    /// process on a free port. xUnit creates a new instance for each test, so the constructor and
    /// Dispose run around every test.
    /// </summary>
    public class SyncTests : IDisposable
    {
        /// <summary>
        /// This is the server's documents folder. The server database is docs\hd_fax_cti.sdf, and
        /// its pictures sit under docs\Hikari FAX Denwa CTI\picture.
        /// </summary>
        readonly string docs = Path.Combine(Path.GetTempPath(), "svr_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// mine is the folder from LocalScreensTests.Folders whose picture subfolder holds the
        /// client's pictures. sdb connects to the server database, and db is the client's fresh
        /// copy.
        /// </summary>
        readonly string mine, sdb, db = Ui.FreshDatabase();
        readonly Process svr;

        public SyncTests()
        {
            // StartCtiServer also writes the server address and port into db's setting row and
            // into the client settings, so a CTI_Client shown later is aimed at this process.
            svr = Ui.StartCtiServer(docs, db);
            sdb = "Data Source=" + Path.Combine(docs, "hd_fax_cti.sdf");
            var st = Ui.Settings(typeof(CTI_Client));
            // These two values set the client's sync options for every test in this class. Dispose
            // clears cmb_douki_kokyaku again.
            st["chk_auto_douki"] = "";
            st["cmb_douki_kokyaku"] = "同期する";
            mine = LocalScreensTests.Folders();
        }

        public void Dispose()
        {
            // The server is killed here only if it is still running, for example when a test fails
            // before WithClient kills it. Calling Kill on a process that has exited would throw.
            if (!svr.HasExited) svr.Kill();
            //同期する設定を後のテストに残さない
            Ui.Settings(typeof(CTI_Client))["cmb_douki_kokyaku"] = "";
        }

        //クライアントを起動し (接続できれば起動時に接続)、act の後で代役を止め、切断を受けてから閉じる
        void WithClient(Action<CTI_Client> act)
        {
            Ui.OnUi(() =>
            {
                using (var a = new CTI_Client())
                {
                    // Answer closes any message box raised during Show, so the start cannot block
                    // on a dialog.
                    Ui.Answer(a.Show);
                    act(a);
                    svr.Kill();
                    // With the default 100 tenths, this pumps messages for at most 10 seconds
                    // while it waits for butStart to be enabled again.
                    Ui.WaitFor(() => a.butStart.Enabled);
                    a.Close();
                }
            });
        }

        /// <summary>
        /// Reads a private control field of a form by name and casts it.
        /// </summary>
        static T C<T>(Form f, string name) { return (T)Ui.Field(f, name); }

        [Fact]
        public void Tray_sync_brings_the_servers_customer_and_picture_and_drops_a_picture_the_server_lacks()
        {
            Ui.Sql(sdb, "INSERT INTO m_kokyaku (id, corp_name, tel1, email2, pict_file) VALUES (8, 'サーバー商事', '0311112222', 'taka2@example.jp', '8.png')");
            // 8.png exists only on the server, and 9.png below exists only on the client. The sync
            // is expected to copy the first and delete the second.
            File.WriteAllBytes(Path.Combine(docs, "Hikari FAX Denwa CTI", "picture", "8.png"), new byte[] { 1, 2, 3 });
            // The test reads server output lines until "backup done", so the backup has finished
            // before the client starts.
            svr.StandardInput.WriteLine("backup");
            while (svr.StandardOutput.ReadLine() != "backup done") { }
            File.WriteAllBytes(Path.Combine(mine, "picture", "9.png"), new byte[] { 9 });

            string[] seen = null;
            // Answer replies Yes to the single confirmation, because it turns OK into Yes for a
            // YesNo box.
            WithClient(a => seen = Ui.Answer(C<ToolStripMenuItem>(a, "サーバーとの同期処理ToolStripMenuItem").PerformClick).ToArray());

            Assert.Equal(new[] { "確認|CTIサーバーとの同期処理を行いますか？" }, seen);
            Assert.Equal("サーバー商事|taka2@example.jp", Ui.Sql(db, "SELECT corp_name || '|' || email2 FROM m_kokyaku WHERE id = 8"));
            //ポップアップの鮮度チェックが比べる行バージョン: サーバーの rowver
            Assert.Equal(Ui.Sql(sdb, "SELECT rowver FROM m_kokyaku WHERE id = 8"), Ui.Sql(db, "SELECT CONVERT(bigint, rownum) FROM m_kokyaku WHERE id = 8"));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(mine, "picture", "8.png")));
            Assert.False(File.Exists(Path.Combine(mine, "picture", "9.png")));
        }

        [Fact]
        public void Kokyaku_save_with_sync_on_puts_the_new_customer_in_the_servers_database()
        {
            // With customer 8 already on the server, the new record is expected to get id 9, as
            // asserted below.
            Ui.Sql(sdb, "INSERT INTO m_kokyaku (id, corp_name, tel1) VALUES (8, 'サーバー商事', '0311112222')");
            string id = null;
            string[] seen = null;
            WithClient(a =>
            {
                using (var k = new Kokyaku())
                {
                    k.Show(a);
                    seen = Ui.Answer(() =>
                    {
                        C<Button>(k, "btn_new").PerformClick();
                        id = C<TextBox>(k, "txt_id").Text;
                        C<TextBox>(k, "txt_corp_name").Text = "新規商事";
                        C<TextBox>(k, "txt_corp_kana").Text = "しんきしょうじ";
                        C<MaskedTextBox>(k, "txt_tel1").Text = "06   -3333-4444";
                        C<Button>(k, "btn_input").PerformClick();
                    }).ToArray();
                }
            });

            // Three boxes appear in order: clearing the screen for btn_new, confirming the save,
            // then the done message. Each one is answered OK or Yes.
            Assert.Equal(new[] { "確認|画面を消去してもよろしいですか？", "確認|このデータを登録しますか？", "確認|登録しました。" }, seen);
            Assert.Equal("9", id);
            Assert.Equal("新規商事", Ui.Sql(sdb, "SELECT corp_name FROM m_kokyaku WHERE id = 9"));
        }

        [Fact]
        public void Kokyaku_per_customer_sync_brings_the_servers_newer_row()
        {
            //クライアントは顧客8を行バージョンごと持ち、その後サーバーで他のクライアントが更新した
            Ui.Sql(sdb, "INSERT INTO m_kokyaku (id, corp_name, tel1) VALUES (8, '旧商事', '0311112222')");
            // The client row takes the server's current rowver as its rownum, so both sides start
            // at the same version. The server UPDATE that follows makes the client's copy stale.
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name, tel1, rownum) VALUES (8, '旧商事', '0311112222', CONVERT(varbinary(8), "
                + Ui.Sql(sdb, "SELECT rowver FROM m_kokyaku WHERE id = 8") + "))");
            Ui.Sql(sdb, "UPDATE m_kokyaku SET corp_name = '新商事', email2 = 'taka2@example.jp' WHERE id = 8");
            bool stale = false, fresh = true;
            string shown = null;
            string[] seen = null;
            WithClient(a =>
            {
                using (var k = new Kokyaku())
                {
                    k.Show(a);
                    // Calls the private grid click handler directly for row 0, column 1, which
                    // loads the first listed customer into the form.
                    Ui.Call(k, "dgv_tel_ichiran_CellClick", C<DataGridView>(k, "dgv_tel_ichiran"), new DataGridViewCellEventArgs(1, 0));
                    // A stale row shows btn_douki instead of btn_input. After the sync the two
                    // buttons should swap back, as checked by fresh.
                    stale = C<Button>(k, "btn_douki").Visible && !C<Button>(k, "btn_input").Visible;
                    //「表示中の１件のみ同期する」= いいえ
                    seen = Ui.Answer(C<Button>(k, "btn_douki").PerformClick, DialogResult.No).ToArray();
                    fresh = C<Button>(k, "btn_input").Visible && !C<Button>(k, "btn_douki").Visible;
                    shown = C<TextBox>(k, "txt_corp_name").Text;
                }
            });

            Assert.True(stale);
            // Only the one question box may appear, with no error or extra confirmation.
            Assert.Single(seen);
            Assert.True(fresh);
            Assert.Equal("新商事", shown);
            Assert.Equal("新商事|taka2@example.jp", Ui.Sql(db, "SELECT corp_name || '|' || email2 FROM m_kokyaku WHERE id = 8"));
        }

        [Fact]
        public void Popup_douki_for_the_caller_alone_brings_the_servers_newer_row()
        {
            //ポップアップの DB は顧客7を行バージョンごと持ち、その後サーバーで他のクライアントが更新した
            Ui.Sql(sdb, "INSERT INTO m_kokyaku (id, corp_name, corp_name_kana, name, tel1) VALUES (7, '株式会社テスト', 'かぶしきがいしゃてすと', '山田太郎', '" + PopupJobsTests.Known + "')");
            // The popup database gets this test's server port from the client settings that
            // StartCtiServer wrote, with customer sync switched on.
            string pdb = PopupJobsTests.Database("ip_addr = '127.0.0.1', listen_port = '" + Ui.Settings(typeof(CTI_Client))["listen_port"] + "', cmb_douki_kokyaku = '同期する'");
            Ui.Sql(pdb, "UPDATE m_kokyaku SET rownum = CONVERT(varbinary(8), " + Ui.Sql(sdb, "SELECT rowver FROM m_kokyaku WHERE id = 7") + ") WHERE id = 7");
            Ui.Sql(sdb, "UPDATE m_kokyaku SET corp_name = '新商事', email2 = 'taka2@example.jp' WHERE id = 7");
            string[] seen = null;
            string shown = null;
            PopupJobsTests.Popup(PopupJobsTests.Known, p =>
            {
                //ポップアップのソケット画面がサーバーにつながってから
                Ui.WaitFor(() => !((Hikari_FAX_Denwa_CTI_Popup_Client.PopSocket)Ui.Field(p, "fps")).butStart.Enabled);
                seen = Ui.Answer(C<Button>(p, "btn_douki").PerformClick, DialogResult.No).ToArray();
                shown = p.txt_corp_name.Text;
            });

            Assert.Single(seen);
            Assert.Equal("新商事", shown);
            Assert.Equal("新商事|taka2@example.jp", Ui.Sql(pdb, "SELECT corp_name || '|' || email2 FROM m_kokyaku WHERE id = 7"));
        }

        [Fact]
        public void With_client_access_restricted_on_the_server_the_start_asks_the_password_and_a_wrong_one_is_refused()
        {
            // Setting the flag to '1', with a row of '*' for IP and MAC and password pw, makes the
            // server ask this client for a password.
            Ui.Sql(sdb, "UPDATE setting SET client_access_flag = '1'");
            Ui.Sql(sdb, "INSERT INTO m_client_access (id, ip_addr, mac_addr, passwd) VALUES (1, '*', '*', 'pw')");
            //パスワード入力画面に、1回目は違うパスワード、2回目は正しいパスワードを入れる
            var typed = new System.Collections.Generic.Queue<string>(new[] { "xx", "pw" });
            // The timer is created here but started on the UI thread, so it ticks in that thread's
            // message loop while Show waits on the password form.
            var t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                // Only a visible InputPasswd owned by this thread is handled. Each tick types the
                // next queued password and clicks OK, the wrong one first.
                var f = Application.OpenForms.OfType<InputPasswd>().FirstOrDefault(x => x.Visible && !x.InvokeRequired);
                if (f == null || typed.Count == 0) return;
                f.txt_ca_passwd.Text = typed.Dequeue();
                C<Button>(f, "btn_ok").PerformClick();
            };
            string[] seen = null;
            bool connected = false;
            Ui.OnUi(() =>
            {
                t.Start();
                using (var a = new CTI_Client())
                {
                    seen = Ui.Answer(a.Show).ToArray();
                    connected = !a.butStart.Enabled;
                    a.Close();
                }
                t.Dispose();
            });

            // An empty queue shows that the password form was filled twice: once refused and once
            // accepted.
            Assert.Empty(typed);
            Assert.Contains("入力エラー|パスワードが間違っています。", seen);
            Assert.True(connected);
            // The accepted password is also stored in the client's own m_client_access table.
            Assert.Equal("pw", Ui.Sql(db, "SELECT passwd FROM m_client_access WHERE id = 1"));
        }

        [Fact]
        public void Past_the_trial_limit_the_tray_sync_refuses()
        {
            // A counter of "0" drops to "-1" at the start, as in StartupTests, and the sync is
            // then refused without the usual confirmation question.
            Ui.Settings(typeof(CTI_Client))["NK"] = "0";
            Ui.Sql(sdb, "INSERT INTO m_kokyaku (id, corp_name, tel1) VALUES (8, 'サーバー商事', '0311112222')");
            string[] seen = null;
            WithClient(a => seen = Ui.Answer(C<ToolStripMenuItem>(a, "サーバーとの同期処理ToolStripMenuItem").PerformClick).ToArray());

            Assert.Equal(new[] { "確認|体験版モードでの起動制限回数に達しましたので、\r\nこの機能はご利用頂けません。" }, seen);
            // ExecuteScalar gives null when no row matches, so customer 8 never reached the client
            // database.
            Assert.Null(Ui.Sql(db, "SELECT corp_name FROM m_kokyaku WHERE id = 8"));
        }
    }
}
