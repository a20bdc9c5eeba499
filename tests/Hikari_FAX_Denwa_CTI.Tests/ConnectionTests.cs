// CTIサーバーとの接続: 代役 (CtiServer.exe) を一時ドキュメントフォルダと空きポートで起動し、クライアントの起動時の接続から、FAX記録・接続停止と再接続・拒否・着信を見る
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    public class ConnectionTests : IDisposable
    {
        readonly string docs = Path.Combine(Path.GetTempPath(), "svr_" + Guid.NewGuid().ToString("N"));
        readonly string mine;
        readonly Process svr;
        readonly System.Collections.Concurrent.BlockingCollection<string> said = new System.Collections.Concurrent.BlockingCollection<string>();

        public ConnectionTests()
        {
            string db = Ui.FreshDatabase();
            // The pushed FAX records refer to customer 7 with tel1 0312345678, and the FAX list
            // expects that customer's company name.
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name, name, tel1) VALUES (7, '株式会社テスト', '山田太郎', '0312345678')");
            svr = Ui.StartCtiServer(docs, db);
            new Thread(() => { string line; while ((line = svr.StandardOutput.ReadLine()) != null) said.Add(line); }) { IsBackground = true }.Start();
            Ui.Settings(typeof(CTI_Client))["chk_auto_douki"] = "0";
            mine = LocalScreensTests.Folders();
        }

        public void Dispose()
        {
            if (!svr.HasExited) svr.Kill();
            svr.WaitForExit();
        }

        //代役の出力を、prefix で始まる行まで読む (10秒まで)
        string ServerSays(string prefix)
        {
            string line;
            // The 10-second limit applies to each wait for a line, not to the whole search. Lines
            // that do not start with prefix are taken and discarded, so a later call never sees
            // them.
            while (said.TryTake(out line, 10000))
                if (line.StartsWith(prefix)) return line;
            return null;
        }

        //クライアントを起動 (起動時に接続) し、act を実行して画面を閉じる。出たメッセージを返す
        static string[] WithClient(Action<CTI_Client> act)
        {
            string[] seen = null;
            Ui.OnUi(() =>
            {
                // act runs after Show, which per the comment above is when the client connects.
                var a = new CTI_Client();
                seen = Ui.Answer(() =>
                {
                    a.Show();
                    act(a);
                    a.Close();
                }).ToArray();
            });
            return seen;
        }

        [Fact]
        public void Fax_and_mail_to_fax_records_pushed_by_the_server_are_stored_with_their_files_and_listed()
        {
            string inbox = Path.Combine(docs, "Hikari FAX Denwa CTI", "fax", "Inbox", "F1.tiff");
            // The file is 2000 bytes, so the first copy can be told apart from the later 3-byte
            // replacement by length alone.
            File.WriteAllBytes(inbox, new byte[2000]);
            File.WriteAllBytes(Path.Combine(docs, "Hikari FAX Denwa CTI", "m2f", "INBOX", "U1.eml"), new byte[] { 4, 5 });
            File.WriteAllBytes(Path.Combine(docs, "Hikari FAX Denwa CTI", "m2f", "fax", "M1.tiff"), new byte[] { 6 });
            // kbn 1 is what the list later shows as 受信, and id 7 ties the record to the customer
            // inserted in the constructor.
            File.WriteAllText(Path.Combine(docs, "fax.json"), "[{\"id\":\"7\",\"fax_bi\":\"2024/01/31 09:15:00\",\"kbn\":\"1\",\"kenmei\":\"見積\",\"fax_id\":\"F1\",\"sx_fax_no\":\"0312345678\",\"rx_fax_no\":\"0501234567\",\"pages\":1,\"size\":3,\"DeviceName\":\"FAX1\",\"TransmissionStart\":\"2024/01/31 09:14:00\",\"TransmissionEnd\":\"2024/01/31 09:15:00\"}]");
            File.WriteAllText(Path.Combine(docs, "m2f.json"), "[{\"m2f_bi\":\"2024/02/01 10:00:00\",\"id\":\"7\",\"kbn\":\"1\",\"kenmei\":\"注文\",\"uid\":\"U1\",\"SX_MailAddr\":\"a@example.jp\",\"RX_MailAddr\":\"fax@example.jp\",\"mail_box\":\"INBOX\",\"fax_bi\":\"2024/02/01 10:01:00\",\"fax_kbn\":\"2\",\"fax_kenmei\":\"注文\",\"fax_id\":\"M1\",\"SX_FAX_No\":\"0501234567\",\"SX_FAX_Name\":\"自社\",\"RX_FAX_No\":\"0312345678\",\"RX_FAX_Name\":\"株式会社テスト\",\"doc_name\":\"注文書\",\"Pages\":1,\"Size\":1,\"priority\":\"1\",\"Device_ID\":1,\"TransmissionStart\":\"2024/02/01 10:00:30\",\"TransmissionEnd\":\"2024/02/01 10:01:00\",\"status\":\"0\",\"ext_status\":\"\",\"ext_status_code\":\"\"}]");
            string local = Path.Combine(mine, "fax", "Inbox", "F1.tiff");
            object faxRow = null, m2fRow = null;

            string[] seen = WithClient(a =>
            {
                svr.StandardInput.WriteLine("fax " + Path.Combine(docs, "fax.json"));
                Ui.WaitFor(() => File.Exists(local) && new FileInfo(local).Length == 2000);
                //同じ FAX の記録が短いファイルで来直すと、記録を更新してファイルを置き換える
                File.WriteAllBytes(inbox, new byte[] { 1, 2, 3 });
                // The same fax_id F1 is pushed again. Waiting for a length other than 2000 catches
                // the moment the copy is replaced.
                svr.StandardInput.WriteLine("fax " + Path.Combine(docs, "fax.json"));
                Ui.WaitFor(() => File.Exists(local) && new FileInfo(local).Length != 2000);
                svr.StandardInput.WriteLine("m2f " + Path.Combine(docs, "m2f.json"));
                Ui.WaitFor(() => File.Exists(Path.Combine(mine, "m2f", "fax", "M1.tiff")));

                using (var f = new FaxRireki())
                {
                    f.Show();
                    ((RadioButton)Ui.Field(f, "rbtn_top100")).PerformClick();
                    // Single also proves that the second push updated the F1 record instead of
                    // adding a second row.
                    var row = ((DataGridView)Ui.Field(f, "dgv_ichiran")).Rows.Cast<DataGridViewRow>().Single();
                    faxRow = string.Join(",", row.Cells["区分"].Value, row.Cells["件名"].Value, row.Cells["FAXID"].Value, row.Cells["会社名"].Value);
                }
                using (var f = new m2f_Rireki())
                {
                    f.Show();
                    ((RadioButton)Ui.Field(f, "rbtn_top100")).PerformClick();
                    var row = ((DataGridView)Ui.Field(f, "dgv_ichiran")).Rows.Cast<DataGridViewRow>().Single();
                    m2fRow = string.Join(",", row.Cells["UID"].Value, row.Cells["FAXID"].Value);
                }
            });

            // Error messages begin with エラー, as the refused-connection test checks. None may
            // appear here.
            Assert.DoesNotContain(seen, m => m.StartsWith("エラー"));
            Assert.Equal("受信,見積,F1,株式会社テスト", faxRow);
            Assert.Equal("U1,M1", m2fRow);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(local));
            Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(mine, "m2f", "INBOX", "U1.eml")));
        }

        [Fact]
        public void A_record_whose_double_byte_character_straddles_two_reads_is_stored_whole()
        {
            File.WriteAllBytes(Path.Combine(docs, "Hikari FAX Denwa CTI", "fax", "Inbox", "F2.tiff"), new byte[] { 1 });
            //Shift-JIS の生のまま送る CTI サーバー: 「積」の1バイト目で最初の1000バイトの読み取りが終わる
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            Ui.Settings(typeof(CTI_Client))["listen_port"] = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString();
            var sjis = System.Text.Encoding.GetEncoding("shift_jis");
            string head = "[FAX_JSON_DATA_START]{\"データ\":[{\"id\":\"7\",\"fax_bi\":\"2024/01/31 09:15:00\",\"kbn\":\"1\",\"fax_id\":\"F2\",\"pad\":\"";
            // The x padding makes head exactly 997 Shift-JIS bytes. 見 then takes bytes 997–998,
            // and the lead byte of 積 is byte 999, the last of the first 1000.
            head += new string('x', 997 - sjis.GetByteCount(head + "\",\"kenmei\":\"")) + "\",\"kenmei\":\"";
            byte[] b = sjis.GetBytes(head + "見積書\",\"sx_fax_no\":\"0312345678\",\"rx_fax_no\":\"0501234567\",\"pages\":1,\"size\":1,\"DeviceName\":\"FAX1\",\"TransmissionStart\":\"2024/01/31 09:14:00\",\"TransmissionEnd\":\"2024/01/31 09:15:00\"}]}[FAX_JSON_DATA_END]");
            object kenmei = null;

            WithClient(a =>
            {
                using (var c = listener.AcceptTcpClient())
                {
                    c.GetStream().Write(b, 0, 1000);
                    // The pause sends the first 1000 bytes on their own, so the client's first
                    // read can end in the middle of 積.
                    Thread.Sleep(300);
                    c.GetStream().Write(b, 1000, b.Length - 1000);
                    Ui.WaitFor(() => File.Exists(Path.Combine(mine, "fax", "Inbox", "F2.tiff")));
                }
                kenmei = Ui.Sql(Ui.Settings(typeof(CTI_Client))["App_Data"].ToString(), "SELECT kenmei FROM fax_rireki WHERE fax_id = 'F2'");
            });
            listener.Stop();

            // Getting 見積書 back whole shows that the lead byte was joined to its trail byte rather
            // than lost or garbled.
            Assert.Equal("見積書", kenmei);
        }

        [Fact]
        public void Stop_send_and_reconnect_work_without_error_boxes()
        {
            bool connected = false, stopped = false, reconnected = false;
            string sent = null, balloon = null;
            string[] seen = WithClient(a =>
            {
                // A disabled start button stands for a live connection. A prefix match on
                // connected cannot be satisfied by a disconnected line.
                connected = !a.butStart.Enabled && ServerSays("connected") != null;
                ((TextBox)Ui.Field(a, "textBoxWrite")).Text = "テスト送信";
                ((Button)Ui.Field(a, "butSend")).PerformClick();
                sent = ServerSays("received");

                ((Button)Ui.Field(a, "butStop")).PerformClick();
                var t = DateTime.Now;
                // Waits at least one second, polled through Ui.WaitFor, before the stopped state
                // is checked.
                Ui.WaitFor(() => DateTime.Now > t.AddSeconds(1));
                stopped = a.butStart.Enabled && ServerSays("disconnected") != null;

                ((ToolStripMenuItem)Ui.Field(a, "サーバーへ再接続ToolStripMenuItem")).PerformClick();
                reconnected = !a.butStart.Enabled && ServerSays("connected") != null;
                balloon = ((NotifyIcon)Ui.Field(a, "notifyIcon1")).BalloonTipText;
            });

            Assert.True(connected);
            Assert.Equal("received: テスト送信", sent);
            Assert.True(stopped);
            // The reconnect menu item asks for confirmation first, and that question shows up
            // among the messages.
            Assert.Contains("確認|CTIサーバーへ再接続を行いますか？", seen);
            Assert.True(reconnected);
            Assert.Equal("CTIサーバーへ再接続しました。", balloon);
            Assert.DoesNotContain(seen, m => m.StartsWith("エラー"));
        }

        [Fact]
        public void A_port_where_nothing_listens_gives_the_refused_message_and_balloon()
        {
            // Nothing listens on a free port, so the connection made at start-up is refused.
            Ui.Settings(typeof(CTI_Client))["listen_port"] = Ui.FreePort().ToString();
            string balloon = null;
            bool connected = true;
            string[] seen = WithClient(a =>
            {
                connected = !a.butStart.Enabled;
                balloon = ((NotifyIcon)Ui.Field(a, "notifyIcon1")).BalloonTipText;
            });

            Assert.False(connected);
            Assert.Contains("エラー|CTIサーバーから接続を拒否されました。", seen);
            Assert.StartsWith("CTIサーバーへの接続に失敗しました。", balloon);
        }

        [Fact]
        public void An_incoming_call_starts_the_popup_with_the_calls_arguments()
        {
            string cmdline = null;
            WithClient(a =>
            {
                // The two numbers in the call command must reappear in the popup's arguments in
                // the same order.
                svr.StandardInput.WriteLine("call 0312345678 0501234567");
                Process popup = null;
                // popup is assigned inside the predicate. It holds the first child whose command
                // line names the popup program, and stays null if none is found.
                Ui.WaitFor(() => (popup = Children().FirstOrDefault(p => CommandLine(p).Contains("Hikari_FAX_Denwa_CTI_Popup_Client.exe"))) != null);
                cmdline = popup == null ? null : CommandLine(popup);
                popup?.Kill();
            });

            Assert.NotNull(cmdline);
            // The arguments must be a timestamp in ISO style, then each number followed by its sip
            // URI, with nothing after.
            Assert.Matches(@"Hikari_FAX_Denwa_CTI_Popup_Client\.exe \d{4}-\d\d-\d\dT\d\d:\d\d:\d\d 0312345678 sip:0312345678@127\.0\.0\.1 0501234567 sip:0501234567@127\.0\.0\.1$", cmdline);
        }

        //このテストのプロセスの子プロセス
        static Process[] Children()
        {
            string me = Process.GetCurrentProcess().Id.ToString();
            return Process.GetProcesses().Where(p =>
            {
                // In /proc/<pid>/stat, the text after the closing parenthesis of the name begins
                // with the state and then the parent id. Field 1 is compared with this process's
                // id, so only direct children match. A process that is gone before its file is
                // read throws IOException and is skipped.
                try { return File.ReadAllText("/proc/" + p.Id + "/stat").Split(')')[1].Trim().Split(' ')[1] == me; }
                catch (IOException) { return false; }
            }).ToArray();
        }

        static string CommandLine(Process p)
        {
            // cmdline separates arguments with NUL bytes. Turning them into spaces and trimming
            // the final one gives one line for the regex to match, or an empty string if the
            // process is gone.
            try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Replace('\0', ' ').Trim(); }
            catch (IOException) { return ""; }
        }
    }
}
