// 起動: クライアントの体験版カウント・DBアップグレード・トレイメニュー、ポップアップの起動引数
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client;
using Hikari_FAX_Denwa_CTI_Popup_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    public class StartupTests
    {
        //クライアントを起動 (Load) して、出たメッセージを返す
        static string[] StartClient(string nk, out string db, out string[] menu)
        {
            var st = Ui.Settings(typeof(CTI_Client));
            // Reset comes first so that settings written by other tests in this process do not
            // carry into this start.
            st.Reset();
            db = Ui.FreshDatabase();
            st["App_Data"] = db;
            st["NK"] = nk;
            st["cti_svr_addr"] = "";
            string[] items = null;
            string[] seen = null;
            Ui.OnUi(() =>
            {
                using (var a = new CTI_Client())
                {
                    seen = Ui.Answer(() => a.Show()).ToArray();
                    // The private menu field is read by reflection while the form is still open.
                    // Only ToolStripMenuItem entries are kept, so separators drop out of the list.
                    items = ((ContextMenuStrip)Ui.Field(a, "contextMenuStrip1")).Items.OfType<ToolStripMenuItem>().Select(i => i.Text).ToArray();
                    a.Close();
                }
            });
            menu = items;
            return seen;
        }

        [Fact]
        public void Client_start_counts_down_the_trial_keeps_the_database_version_and_offers_every_menu_item()
        {
            string db;
            string[] menu;
            // Starting with NK = "5", the start should report 4 runs left and write "4" back, so
            // each start takes one off the counter.
            string[] seen = StartClient("5", out db, out menu);

            Assert.Contains(seen, m => m.Contains("残り4回"));
            Assert.Equal("4", Ui.Settings(typeof(CTI_Client))["NK"]);
            Assert.Equal("FAX1.8-CL", Ui.Sql(db, "SELECT VERSION FROM M_DB_VER WHERE ID = '01'"));
            // Assert.Equal compares the arrays element by element, so the menu must hold exactly
            // these 17 items in this order.
            Assert.Equal(new[] { "顧客情報登録", "FAX送信（メールtoFAX）", "着信履歴表示", "FAX履歴表示", "メール履歴表示", "メールtoFAX履歴表示",
                                 "データ インポート/エクスポート ウイザード", "内部データベースメンテナンス ウイザード", "設定", "ポップアップを最前面に表示",
                                 "サーバーとの同期処理", "サーバーへ再接続", "ライセンス登録", "ライセンス購入", "オンラインヘルプ", "バージョン", "終了" },
                         menu);
        }

        [Fact]
        public void Client_start_past_the_trial_limit_says_so_and_stays_limited()
        {
            string db;
            string[] menu;
            // With NK = "0", one more decrement gives "-1", and the start reports the limit as
            // reached.
            string[] seen = StartClient("0", out db, out menu);

            Assert.Contains(seen, m => m.Contains("起動制限回数に達しました"));
            Assert.Equal("-1", Ui.Settings(typeof(CTI_Client))["NK"]);
        }

        [Fact]
        public void Popup_start_stores_the_call_arguments_and_shows_the_caller()
        {
            var st = Ui.Settings(typeof(PopMain));
            //Program は接続文字列 (|DataDirectory|\hd_fax_cti.sdf) を使うので、データフォルダを作業用コピーに向ける
            string db = Ui.FreshDatabase();
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            // FreshDatabase returns a connection string, so the "Data Source=" prefix is cut off
            // to get the file path before the file is moved.
            System.IO.File.Move(db.Substring("Data Source=".Length), System.IO.Path.Combine(dir, "hd_fax_cti.sdf"));
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            db = "Data Source=" + System.IO.Path.Combine(dir, "hd_fax_cti.sdf");
            // The tel1 of customer 7 equals the caller number passed to StartPopup, so the popup
            // should find this row and show it.
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name, name, tel1) VALUES (7, '株式会社テスト', '山田太郎', '0312345678')");
            //着信通知メールは通知先なしでも送信サーバーを読む: 設定画面で入れるサーバーを入れておく
            Ui.Sql(db, "UPDATE setting SET SendSvr_Addr = '127.0.0.1', SendSvr_Port = '25' WHERE id = '01'");

            Thread ui;
            // StartPopup passes the caller, the receiver "0501234567" and a fixed arrival time as
            // command-line arguments. The settings checks below compare against those values.
            PopMain pop = Ui.StartPopup("0312345678", out ui);
            Assert.NotNull(pop);
            string id = null, name = null;
            Thread.Sleep(2000);
            // Controls are read and the form is closed through Invoke, because the popup runs its
            // message loop on the thread that StartPopup created.
            pop.Invoke((Action)(() =>
            {
                id = ((TextBox)Ui.Field(pop, "txt_id")).Text;
                name = ((TextBox)Ui.Field(pop, "txt_corp_name")).Text;
                pop.Close();
            }));
            // Join waits up to 30 seconds for the popup thread to finish after the close.
            Assert.True(ui.Join(30000), "ポップアップが閉じない");
            // DataDirectory is cleared so that later tests in this process do not resolve
            // |DataDirectory| to this temporary folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", null);
            Assert.Equal("0312345678", st["Caller_ID"]);
            Assert.Equal("0501234567", st["Receiver_ID"]);
            Assert.Equal("2024-01-31T09:15:00", st["tyakushin_nichiji"]);
            Assert.Equal("7", id);
            Assert.Equal("株式会社テスト", name);
        }
    }
}
