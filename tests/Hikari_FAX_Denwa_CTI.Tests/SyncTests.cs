// クライアントの同期画面 (WCF_Connect): [CHK_CTI_FOLDER] を CTI_Client のソケットで送り、空のファイル一覧で閉じる
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    //同期画面が最初に呼ぶ GetItem だけを答える WCF サービス
    [DataContract(Name = "ItemInfo", Namespace = "http://schemas.datacontract.org/2004/07/SmartConnectService_FAX_Library")]
    public class SyncItemInfo { [DataMember] public string MyDocument; }

    [ServiceContract(Name = "ISmartConnectService_FAXLibrary")]
    public interface ISyncGetItem { [OperationContract] SyncItemInfo GetItem(); }

    public class SyncGetItem : ISyncGetItem
    {
        public SyncItemInfo GetItem() { return new SyncItemInfo { MyDocument = Path.GetTempPath() }; }
    }

    public class SyncTests
    {
        [Fact]
        public void Client_sync_sends_CHK_CTI_FOLDER_and_closes_on_empty_listing()
        {
            var host = new ServiceHost(typeof(SyncGetItem));
            host.AddServiceEndpoint(typeof(ISyncGetItem), new BasicHttpBinding { TransferMode = TransferMode.Streamed },
                "http://127.0.0.1:55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
            host.Open();
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;

            //A の設定: サーバーアドレスと、最後の設定読み直しに使うDBのコピー
            string db = Path.Combine(Path.GetTempPath(), "sync_" + Guid.NewGuid().ToString("N") + ".sdf");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hd_fax_cti.sdf"), db);
            var st = (ApplicationSettingsBase)typeof(CTI_Client).Assembly.GetType("Hikari_FAX_Denwa_CTI_Client.Properties.Settings")
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            st["cti_svr_addr"] = "127.0.0.1";
            st["App_Data"] = "Data Source=" + db;

            Exception error = null;
            var ui = new Thread(() =>
            {
                try
                {
                    var a = new CTI_Client();
                    var h = a.Handle;
                    a.textBoxIp.Text = "127.0.0.1";
                    a.textBoxPortNo.Text = port.ToString();
                    a.StartSock();
                    //WCF_Connect は両方の exe にあるので、fwcf の型から作る (メニューと同じく Owner は CTI_Client)
                    FieldInfo fwcf = typeof(CTI_Client).GetField("fwcf");
                    fwcf.SetValue(a, Activator.CreateInstance(fwcf.FieldType));
                    a.fwcf.ShowDialog(a);
                    a.fwcf = null;
                }
                catch (Exception ex) { error = ex; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();

            Encoding sjis = Encoding.GetEncoding("shift_jis");
            string received;
            using (TcpClient c = tcp.AcceptTcpClient())
            {
                c.ReceiveTimeout = 30000;
                NetworkStream s = c.GetStream();
                byte[] buf = new byte[1000];
                received = sjis.GetString(buf, 0, s.Read(buf, 0, buf.Length));
                byte[] reply = sjis.GetBytes("[JSON_DATA_START]{\"データ\":[]}[JSON_DATA_END]");
                s.Write(reply, 0, reply.Length);
                Assert.True(ui.Join(60000), "同期画面が閉じない");
            }
            tcp.Stop();
            host.Close();

            Assert.Null(error);
            Assert.Equal("[CHK_CTI_FOLDER]", received);
        }
    }
}
