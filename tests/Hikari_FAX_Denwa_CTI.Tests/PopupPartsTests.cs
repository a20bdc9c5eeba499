// ポップアップの部品: CTIサーバーへのソケット画面 (PopSocket) とミニポップアップ (PopMini)
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Popup_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    /// <summary>
    /// Both tests set PopMain settings before creating the forms, so the forms read these values
    /// when they are shown.
    /// </summary>
    public class PopupPartsTests
    {
        /// <summary>
        /// Commands and replies on the socket are Shift-JIS encoded.
        /// </summary>
        static readonly Encoding Sjis = Encoding.GetEncoding("shift-jis");

        [Fact]
        public void PopSocket_connects_to_the_set_server_sends_the_folder_command_and_collects_the_json_reply()
        {
            // Port 0 makes the OS pick a free port, which is then read back for listen_port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var st = Ui.Settings(typeof(PopMain));
            st["ip_addr"] = "127.0.0.1";
            st["listen_port"] = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            string sent = null, json = null;
            bool connected = false;
            System.Collections.Generic.List<string> seen = null;
            Ui.OnUi(() =>
            {
                using (var pm = new PopMain())
                {
                    var ps = new PopSocket();
                    seen = Ui.Answer(() =>
                    {
                        ps.Show(pm);
                        // A disabled butStart after Show is taken to mean the connection was made.
                        connected = !ps.butStart.Enabled;
                        // Accepts the single connection that PopSocket opened.
                        using (TcpClient server = listener.AcceptTcpClient())
                        {
                            NetworkStream ns = server.GetStream();
                            ps.textBoxWrite.Text = "[CHK_CTI_FOLDER]";
                            ps.SendStringData();
                            var buf = new byte[100];
                            // Takes whatever bytes the first read returns as the command that was
                            // sent.
                            sent = Sjis.GetString(buf, 0, ns.Read(buf, 0, buf.Length));

                            //応答は2回に分けて書く
                            byte[] part1 = Sjis.GetBytes("[JSON_DATA_START]{\"データ\":[{\"id\":1,");
                            byte[] part2 = Sjis.GetBytes("\"path\":\"x\"}]}[JSON_DATA_END]");
                            ns.Write(part1, 0, part1.Length);
                            System.Threading.Thread.Sleep(200);
                            ns.Write(part2, 0, part2.Length);
                            // Pumps the message loop up to 100 times, 50 ms apart (about 5 s),
                            // until the reply ends with "}]}".
                            for (int i = 0; i < 100 && !ps.receive_jsondata.EndsWith("}]}"); i++)
                            {
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(50);
                            }
                            json = ps.receive_jsondata;
                            ps.Close();
                        }
                        // Lets the close finish processing before leaving.
                        for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    });
                }
            });
            listener.Stop();

            Assert.True(connected);
            Assert.Equal("[CHK_CTI_FOLDER]", sent);
            // The start and end markers are removed, and the two written parts are joined into one
            // JSON string.
            Assert.Equal("{\"データ\":[{\"id\":1,\"path\":\"x\"}]}", json);
            // The whole exchange must finish without any message being shown.
            Assert.Empty(seen);
        }

        [Fact]
        public void PopMini_shows_the_calls_customer_and_lines_in_the_set_colours_and_place_and_closes_on_syousai()
        {
            var st = Ui.Settings(typeof(PopMain));
            // Colours are stored as ARGB integers written as strings.
            st["popupMini_back_argb"] = Color.Orange.ToArgb().ToString();
            st["popupMini_box_argb"] = Color.LightGreen.ToArgb().ToString();
            st["disp_poji_mini"] = "2";   //右下
            st["Caller_ID"] = "0312345678";
            st["Caller_Url"] = "sip:0312345678@127.0.0.1";
            st["Receiver_ID"] = "0501234567";
            st["Receiver_Url"] = "sip:0501234567@127.0.0.1";
            Ui.OnUi(() =>
            {
                using (var pm = new PopMain())
                {
                    pm.txt_id.Text = "7";
                    pm.txt_corp_name.Text = "株式会社テスト";
                    pm.txt_name.Text = "山田太郎";
                    // Shown with pm as owner; the id, company and name fields are copied from it.
                    var f = new PopMini();
                    f.Show(pm);

                    Assert.Equal("7", ((TextBox)Ui.Field(f, "txt_id")).Text);
                    Assert.Equal("株式会社テスト", ((TextBox)Ui.Field(f, "txt_corp_name")).Text);
                    Assert.Equal("山田太郎", ((TextBox)Ui.Field(f, "txt_name")).Text);
                    Assert.Equal("着信: \"0312345678\" sip:0312345678@127.0.0.1     自局: \"0501234567\" sip:0501234567@127.0.0.1",
                                 ((ToolStripStatusLabel)Ui.Field(f, "tssl_tyakushin")).Text);
                    Assert.Equal(Color.Orange.ToArgb(), f.BackColor.ToArgb());
                    Assert.Equal(Color.LightGreen.ToArgb(), ((TextBox)Ui.Field(f, "txt_name")).BackColor.ToArgb());
                    Rectangle wa = Screen.PrimaryScreen.WorkingArea;
                    // Bottom-right means working-area size minus form size; for example, a
                    // 1024-wide area and a 300-wide form give X 724.
                    Assert.Equal(new Point(wa.Width - f.Width, wa.Height - f.Height), f.Location);

                    ((Button)Ui.Field(f, "btn_syousai")).PerformClick();
                    // Clicking btn_syousai closes the mini popup, and closing it disposes the
                    // form.
                    Assert.True(f.IsDisposed);
                }
            });
        }
    }
}
