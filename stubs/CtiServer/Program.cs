// Stand-in for the CTI server: listens on 127.0.0.1 for the clients' sockets (TCP) and hosts the SmartConnectService_FAXLibrary WCF service; calls and FAX / mail-to-FAX records are sent on operator commands read from standard input.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference;
using Mono.Data.Sqlite;
using Newtonsoft.Json;

namespace CtiServer
{
    static class Program
    {
        // ドキュメントフォルダ（GetItem の MyDocument。「Hikari FAX Denwa CTI」フォルダを持つ）
        internal static string Root;
        // サーバー自身のDB（クライアントと同じスキーマ）
        internal static string ConnStr;
        static string dbPath;

        static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");
        // 接続中のクライアント
        static readonly List<NetworkStream> clients = new List<NetworkStream>();

        static void Main(string[] args)
        {
            int port = 9000;
            string docs = "server_docs";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--docs") docs = args[i + 1];
            }
            Root = Path.GetFullPath(docs);
            foreach (string d in new[] { "picture", "tegaki", "gazoutemp", "pdf", "fax/Inbox", "fax/SentItems", "m2f/INBOX", "m2f/fax", "db_backup" })
                Directory.CreateDirectory(Path.Combine(Root, "Hikari FAX Denwa CTI", d));

            // DB が無ければスキーマのスクリプトから作る
            dbPath = Path.Combine(Root, "hd_fax_cti.sdf");
            ConnStr = "Data Source=" + dbPath;
            if (!File.Exists(dbPath))
            {
                string tmp = dbPath + ".tmp";
                File.Delete(tmp);
                using (var cn = new SqliteConnection("Data Source=" + tmp))
                {
                    cn.Open();
                    new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hd_fax_cti.sql")), cn).ExecuteNonQuery();
                }
                File.Move(tmp, dbPath);
            }

            // WCF サービス（クライアントの CtiServerDB と同じバインディング）
            var bind = new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                TransferMode = TransferMode.Streamed,
                HostNameComparisonMode = HostNameComparisonMode.Exact,
            };
            var host = new ServiceHost(typeof(Service));
            host.AddServiceEndpoint(typeof(ISmartConnectService_FAXLibrary), bind, "http://127.0.0.1:55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
            host.Open();

            // TCP：何台でも受け付け、切られるまで保つ
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            Console.WriteLine("CTI server: TCP 127.0.0.1:" + port + ", WCF 127.0.0.1:55315, documents " + Root);

            // 操作コマンド（1行に1つ）。標準入力が FIFO なら、書き手が閉じても次の書き手を待つ
            while (true)
            {
                string line = Console.ReadLine();
                if (line == null) { Thread.Sleep(200); continue; }
                try { Command(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)); }
                catch (Exception ex) { Console.WriteLine("error: " + ex.Message); }
            }
        }

        static void Command(string[] a)
        {
            if (a.Length == 0) return;
            if (a[0] == "call" && a.Length >= 2)
            {
                // 着信：disp_popup が読む形（ラベル、": "、CRLF）
                string recv = a.Length >= 3 ? a[2] : FirstGaisen();
                Send(clients, "日時: " + DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "\r\n"
                    + "着信: " + a[1] + " sip:" + a[1] + "@127.0.0.1\r\n"
                    + "自局: " + recv + " sip:" + recv + "@127.0.0.1\r\n");
            }
            else if ((a[0] == "fax" || a[0] == "m2f") && a.Length >= 2)
            {
                // ファイルの行（JSON の配列）を "データ" 表として送る
                string tag = a[0].ToUpperInvariant();
                Send(clients, "[" + tag + "_JSON_DATA_START]" + Ascii("{\"データ\":" + File.ReadAllText(a[1]).Trim() + "}") + "[" + tag + "_JSON_DATA_END]");
            }
            else if (a[0] == "backup")
            {
                // 同期が取り込む db_backup\hd_fax_cti.sdf
                File.Copy(dbPath, Path.Combine(Root, "Hikari FAX Denwa CTI", "db_backup", "hd_fax_cti.sdf"), true);
                Console.WriteLine("backup done");
            }
            else
            {
                Console.WriteLine("commands: call <callerID> [<recvID>] | fax <rows.json> | m2f <rows.json> | backup");
            }
        }

        // 自局番号の省略時：サーバーの m_gaisen の最初の外線番号
        static string FirstGaisen()
        {
            using (var cn = new SqlCeConnection(ConnStr))
            {
                cn.Open();
                object v = new SqlCeCommand("SELECT gaisen_tel FROM m_gaisen ORDER BY id", cn).ExecuteScalar();
                if (v == null || v is DBNull) throw new InvalidOperationException("m_gaisen is empty: give <recvID>");
                return v.ToString();
            }
        }

        // 1つの接続：[CHK_CTI_FOLDER] に同じ接続で一覧を返す
        static void Serve(TcpClient c)
        {
            NetworkStream s = c.GetStream();
            lock (clients) clients.Add(s);
            Console.WriteLine("connected: " + c.Client.RemoteEndPoint);
            var buf = new byte[1000];
            try
            {
                int n;
                while ((n = s.Read(buf, 0, buf.Length)) > 0)
                {
                    string text = Sjis.GetString(buf, 0, n);
                    Console.WriteLine("received: " + text);
                    if (text.Contains("[CHK_CTI_FOLDER]"))
                        Send(new[] { s }, "[JSON_DATA_START]" + Ascii(JsonConvert.SerializeObject(Listing())) + "[JSON_DATA_END]");
                }
            }
            catch (IOException) { }
            lock (clients) clients.Remove(s);
            c.Close();
            Console.WriteLine("disconnected");
        }

        // Shift-JIS で、1メッセージを1回の書き込みで送る
        static void Send(IEnumerable<NetworkStream> to, string text)
        {
            byte[] b = Sjis.GetBytes(text);
            int n = 0;
            lock (clients)
                foreach (NetworkStream s in to)
                    try { s.Write(b, 0, b.Length); n++; } catch (IOException) { }
            Console.WriteLine("sent to " + n + " client(s)");
        }

        // JSON の ASCII 以外の文字を \uXXXX に（JSON では文字列の中にしか現れない）
        static string Ascii(string json)
        {
            var sb = new StringBuilder();
            foreach (char ch in json) sb.Append(ch < 128 ? ch.ToString() : "\\u" + ((int)ch).ToString("x4"));
            return sb.ToString();
        }

        // 「Hikari FAX Denwa CTI」以下の一覧（クライアントの get_File_Ichiran と同じ表。パスは \ 区切り）
        static DataSet Listing()
        {
            var dt = new DataTable("データ");
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("path", typeof(string));
            dt.Columns.Add("cre_date", typeof(DateTime));
            dt.Columns.Add("upd_date", typeof(DateTime));
            dt.Columns.Add("acc_date", typeof(DateTime));
            dt.Columns.Add("length", typeof(long));
            string top = Path.Combine(Root, "Hikari FAX Denwa CTI");
            foreach (FileInfo f in new DirectoryInfo(top).EnumerateFiles("*", SearchOption.AllDirectories))
            {
                string path = Root + "\\Hikari FAX Denwa CTI" + f.FullName.Substring(top.Length).Replace('/', '\\');
                if (path.Contains("\\mail\\") || path.Contains("\\mail2\\") || path.Contains("\\mail3\\")) continue;
                dt.Rows.Add(dt.Rows.Count, path, f.CreationTime, f.LastWriteTime, f.LastAccessTime, f.Length);
            }
            var ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }
    }
}
