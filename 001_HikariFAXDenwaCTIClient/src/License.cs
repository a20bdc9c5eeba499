/*
 * Dialog that sends a typed license key to a fixed server over TCP and shows the server's one-line
 * reply. The load handler sets the window title from the TM setting. The register button checks
 * the input, does the exchange, and shows either the reply or the exception message in a message
 * box. No setting is written here.
 */
using Hikari_FAX_Denwa_CTI_Client.Properties;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class License : Form
    {
        // ライセンスサーバー（設定項目が無いため固定）
        private const string LICENSE_SVR_ADDR = "127.0.0.1";
        private const int LICENSE_SVR_PORT = 55330;

        public License()
        {
            InitializeComponent();
        }

        private void License_Load(object sender, EventArgs e)
        {
            // Any TM value other than this exact string gives the trial-mode title.
            if (Settings.Default.TM != "LD+FAX+CL")
            {
                this.Text = "ひかりFAX電話CTIクライアント　ライセンス登録（体験版モード）";
            }
            else
            {
                this.Text = "ひかりFAX電話CTIクライアント　ライセンス登録";
            }
        }

        private void btn_touroku_Click(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only input counts as empty, so no connection is attempted.
                if (txt_license_key.Text.Trim().Length == 0)
                {
                    // NG メッセージを表示する
                    Logs_MessageBox.Show(
                            "ライセンスキーが未入力です。",
                            "入力エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                    txt_license_key.Focus();
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // ライセンスサーバーへキーを送り、判定結果（1行）を受け取る
                string kekka;
                // A new connection is opened on each click, and the using block closes it after
                // one reply, even if the read throws.
                using (TcpClient tc = new TcpClient(LICENSE_SVR_ADDR, LICENSE_SVR_PORT))
                {
                    NetworkStream ns = tc.GetStream();
                    // The trailing newline sends the key as a single line, matching the line-based
                    // reply read below.
                    byte[] key = Encoding.UTF8.GetBytes(txt_license_key.Text.Trim() + "\n");
                    ns.Write(key, 0, key.Length);
                    // ReadLine returns null if the server closes without sending anything.
                    kekka = new StreamReader(ns, Encoding.UTF8).ReadLine();
                }

                Cursor.Current = Cursors.Default;

                // 判定結果を表示する（TM・NK は変更しない＝体験版モードのまま）
                Logs_MessageBox.Show(kekka, "ライセンス登録", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                // The wait cursor is reset here too, because an exception skips the reset above.
                Cursor.Current = Cursors.Default;
                // NG メッセージを表示する
                Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }
    }
}
