// Stand-in for the licence server that the client's ライセンス登録 dialog (License) sends a key to: it refuses every key.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

class LicenseServer
{
    // License.cs の LICENSE_SVR_ADDR / LICENSE_SVR_PORT
    static void Main()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 55330);
        listener.Start();
        Console.WriteLine("LicenseServer: 127.0.0.1:55330");
        while (true)
        {
            using (TcpClient tc = listener.AcceptTcpClient())
            {
                try
                {
                    // 1行のキーを受け取り、1行の判定（常に拒否）を返す
                    NetworkStream ns = tc.GetStream();
                    string key = new StreamReader(ns, Encoding.UTF8).ReadLine();
                    byte[] ans = Encoding.UTF8.GetBytes("ライセンスキー「" + key + "」は登録できません。\n");
                    ns.Write(ans, 0, ans.Length);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
