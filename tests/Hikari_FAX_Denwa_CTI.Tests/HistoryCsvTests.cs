// クライアントの 着信履歴表示 (TyakushinRireki) と データ インポート/エクスポート ウイザード (Wizrad_CSV)
using System;
using System.Configuration;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    /// <summary>
    /// Each test seeds a fresh database through NewDb, drives a form on the UI thread, then checks
    /// both the visible controls and what is left in the database once the form is gone.
    /// </summary>
    public class HistoryCsvTests
    {
        [Fact]
        public void Call_history_lists_calls_with_customer_counts_and_deletes_all()
        {
            // The 120 statements are joined into one string and split again on ';' by NewDb. Their
            // times run a minute apart from 2024/01/01 00:00 to 01:59. The unregistered call on
            // 2024/02/01 is therefore the newest of the 121 rows.
            string db = NewDb(
                "INSERT INTO m_kokyaku (id, name, corp_name) VALUES (1, '山田太郎', '山田商事')",
                //120件は顧客1、最新の1件は未登録の番号
                string.Concat(Enumerable.Range(0, 120).Select(i =>
                    $"INSERT INTO tyakushin_rireki (taiou_bi, tel_no, jikyoku_tel_no, youto, id) VALUES ('{new DateTime(2024, 1, 1).AddMinutes(i):yyyy/MM/dd HH:mm:ss}', '0311112222', '0500000000', '代表', 1);")),
                "INSERT INTO tyakushin_rireki (taiou_bi, tel_no, jikyoku_tel_no, youto, id) VALUES ('2024/02/01 09:00:00', '09099998888', '0500000000', '未登録', NULL)");
            string seen = null;
            Ui.OnUi(() =>
            {
                using (var f = new TyakushinRireki())
                {
                    f.Show();
                    var dgv = (DataGridView)Ui.Field(f, "dgv_ichiran");
                    var kensu = (ToolStripStatusLabel)Ui.Field(f, "tssl_hyouji_kensu");
                    ((RadioButton)Ui.Field(f, "rbtn_top100")).PerformClick();
                    // Top 100 shows 100 of the 121 rows, newest first.
                    Assert.Equal(100, dgv.RowCount);
                    Assert.Equal("表示件数: 100件", kensu.Text);
                    // Row 0 is the unregistered number, whose id is NULL, so it has no customer to
                    // join.
                    Assert.Equal("2024/02/01 09:00:00", dgv.Rows[0].Cells["着信日時"].Value);
                    // ToString is used here because this row has no customer; its company cell
                    // must read as empty text.
                    Assert.Equal("", dgv.Rows[0].Cells["会社名"].Value.ToString());
                    Assert.Equal("山田商事", dgv.Rows[1].Cells["会社名"].Value);
                    Assert.Equal("山田太郎", dgv.Rows[1].Cells["担当者名"].Value);
                    ((RadioButton)Ui.Field(f, "rbtn_all")).PerformClick();
                    // All rows gives 120 + 1 = 121.
                    Assert.Equal("表示件数: 121件", kensu.Text);

                    //全履歴削除: 確認と完了のメッセージに OK で答える
                    seen = string.Join("|", Ui.Answer(((Button)Ui.Field(f, "btn_del_rireki")).PerformClick).Select(m => m.Split('|')[1]));
                    Assert.Equal(0, dgv.RowCount);
                    Assert.Equal("表示件数: 0件", kensu.Text);
                }
            });
            // Each collected message keeps only the part after its first '|', so seen is the
            // question followed by the completion notice.
            Assert.Equal("すべての着信履歴を削除しますか？|削除しました。", seen);
            // NewDb returns a bare file path, so the prefix is added back for the query.
            Assert.Equal(0, Convert.ToInt32(Ui.Sql("Data Source=" + db, "SELECT COUNT(*) FROM tyakushin_rireki")));
        }

        [Fact]
        public void Csv_wizard_exports_imports_edits_and_refuses_a_wrong_header()
        {
            string db = NewDb(
                "INSERT INTO m_kokyaku (id, name, corp_name, tel1) VALUES (1, '山田太郎', '山田商事', '03-1111-2222')",
                "INSERT INTO m_kokyaku (id, name, corp_name, tel1) VALUES (2, '佐藤花子', '佐藤工業', '06-3333-4444')");
            // A GUID name keeps this CSV apart from other runs.
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            // The CSV is read and rewritten in Shift_JIS, so the Japanese values compare equal to
            // what the wizard produced.
            Encoding sjis = Encoding.GetEncoding("shift_jis");

            //エクスポート
            Wizard(true, csv, f => Assert.Equal("顧客データ 2 件をエクスポートしました。", ((TextBox)Ui.Field(f, "txt_syorijyokyou")).Text));
            // lines[0] is the header and lines[1] and lines[2] are customers 1 and 2. The assert
            // on lines[2] shows that ids and values are written inside double quotes.
            string[] lines = File.ReadAllLines(csv, sjis);
            Assert.StartsWith("id,name,name_kana,", lines[0]);
            Assert.Contains("\"佐藤工業\"", lines[2]);

            //編集したファイルのインポート: 2 を更新、3 を追加
            File.WriteAllText(csv, lines[0] + "\r\n" + lines[1] + "\r\n" + lines[2].Replace("佐藤工業", "佐藤工業株式会社") + "\r\n"
                + lines[2].Replace("\"2\"", "\"3\"").Replace("佐藤花子", "鈴木, \"\"一郎\"\"") + "\r\n", sjis);
            // The edited file keeps row 1, renames the company in row 2, and copies row 2 as id 3.
            // Rows 1 and 2 already exist, so both count as updates even though row 1 is unchanged;
            // id 3 is the single addition.
            Wizard(false, csv, f => Assert.Equal("顧客データをインポートしました。\r\n\r\n追加: 1 件\r\n更新: 2 件", ((TextBox)Ui.Field(f, "txt_syorijyokyou")).Text));
            Assert.Equal("佐藤工業株式会社", Ui.Sql("Data Source=" + db, "SELECT corp_name FROM m_kokyaku WHERE id = 2"));
            // The doubled quotes in the CSV field become single quotes, and the comma stays inside
            // the value.
            Assert.Equal("鈴木, \"一郎\"", Ui.Sql("Data Source=" + db, "SELECT name FROM m_kokyaku WHERE id = 3"));
            Assert.Equal(3, Convert.ToInt32(Ui.Sql("Data Source=" + db, "SELECT COUNT(*) FROM m_kokyaku")));

            //項目名の違うファイルは、ファイル指定の時点で断られる
            File.WriteAllText(csv, "id,name,company\r\n\"1\",\"x\",\"y\"\r\n", sjis);
            string seen = null;
            Ui.OnUi(() =>
            {
                using (var f = new Wizrad_CSV())
                {
                    f.Show();
                    ((RadioButton)Ui.Field(f, "rbtn_import")).Checked = true;
                    ((Button)Ui.Field(f, "btn_next")).PerformClick();
                    // Only the file path is set; seen gathers every message raised while the
                    // wizard checks the header.
                    seen = string.Join("|", Ui.Answer(() => ((TextBox)Ui.Field(f, "txt_file_path")).Text = csv));
                    // After the refusal the path box is empty and Next stays disabled.
                    Assert.Equal("", ((TextBox)Ui.Field(f, "txt_file_path")).Text);
                    Assert.False(((Button)Ui.Field(f, "btn_next")).Enabled);
                }
            });
            Assert.Contains("1行目の項目名が違います", seen);
            // Customer 2 keeps the name from the earlier import, so nothing was read from the
            // refused file.
            Assert.Equal("佐藤花子", Ui.Sql("Data Source=" + db, "SELECT name FROM m_kokyaku WHERE id = 2"));
            File.Delete(csv);
        }

        //ウイザードを 処理選択 → ファイル指定 → 実行 (確認に OK) と進める
        static void Wizard(bool export, string csv, Action<Wizrad_CSV> check)
        {
            Ui.OnUi(() =>
            {
                using (var f = new Wizrad_CSV())
                {
                    f.Show();
                    ((RadioButton)Ui.Field(f, export ? "rbtn_export" : "rbtn_import")).Checked = true;
                    var next = (Button)Ui.Field(f, "btn_next");
                    next.PerformClick();
                    ((TextBox)Ui.Field(f, "txt_file_path")).Text = csv;
                    // Next is enabled only once a path has been entered on the file page.
                    Assert.True(next.Enabled);
                    // The second Next runs the export or import, and its confirmation is answered.
                    // check then runs inside the using block, while the result box still exists.
                    Ui.Answer(next.PerformClick);
                    check(f);
                }
            });
        }

        //設定 App_Data を、空のDBのコピーに指定の行を入れたものに向ける
        static string NewDb(params string[] sql)
        {
            // cn is a full connection string that starts with "Data Source=".
            string cn = Ui.FreshDatabase();
            // Each argument is split on ';' so one string can hold many statements.
            // RemoveEmptyEntries drops the piece left after a trailing ';'.
            foreach (string s in sql.SelectMany(x => x.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))) Ui.Sql(cn, s);
            // The forms under test read App_Data from the client's settings, so they open this
            // database.
            Ui.Settings(typeof(CTI_Client))["App_Data"] = cn;
            // Strips the "Data Source=" prefix to return the database file path.
            return cn.Substring("Data Source=".Length);
        }
    }
}
