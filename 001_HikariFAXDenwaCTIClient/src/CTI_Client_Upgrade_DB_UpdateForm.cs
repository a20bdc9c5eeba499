/*
 * Asks the user to confirm, then, inside one SQL Server Compact transaction, reads the id and
 * taiou_bi of every row in taiou_rireki and writes each id onto the tyakushin_rireki rows whose
 * taiou_bi matches. A progress bar advances once per row. Load sets a placeholder range. Shown
 * picks the prompt wording from the owner form's Name, runs update_taiou_rireki_db on OK, and
 * reports a false result. It closes the form whether or not the conversion ran. sql_param turns
 * blank strings into DBNull so they bind as SQL NULL.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    /// <summary>
    /// 着信履歴データのコンバート処理用
    /// </summary>
    public partial class CTI_Client_Upgrade_DB_UpdateForm : Form
    {
        public CTI_Client_Upgrade_DB_UpdateForm()
        {
            InitializeComponent();
        }

        private void CTI_Client_Upgrade_DB_UpdateForm_Load(object sender, EventArgs e)
        {
            // This is only a placeholder range. update_taiou_rireki_db replaces Maximum with the
            // real row count before it moves the bar.
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 10;
            progressBar1.Value = 0;
        }

        //受付送受信履歴変換（主キーが日付3ミリ秒までのため）
        private bool update_taiou_rireki_db()
        {
            bool kekka = false;
            // The connection string comes from the App_Data setting. Open sits outside the try, so
            // a failure to open throws to the Shown handler instead of giving a false result.
            SqlCeConnection cn_s = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            cn_s.Open();

            //■ DB上のトランザクションをスタートさせる
            SqlCeTransaction ct = cn_s.BeginTransaction();
            //■ DataAdapter、SqlCeCommand オブジェクトに上記トランザクションをセットしておく
            SqlCeCommand cm = cn_s.CreateCommand();
            // Every UPDATE in the loop runs through this one command on this transaction, so all
            // rows are committed together or rolled back together.
            cm.Transaction = ct;//コマンドにロールバックモードを指定

            try
            {
                //■　既存の着信履歴テーブル取得
                string sql = "SELECT\r\n" +
                     "id,\r\n" +
                     "taiou_bi\r\n" +
                     "FROM taiou_rireki\r\n";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(sql, cn_s))
                {
                    // Fill loads the whole id/taiou_bi result into ds.Tables[0] before any update
                    // starts, so the loop works from a fixed snapshot.
                    ad.Fill(ds);
                    ad.Dispose();
                }

                //文字列で主キーbiが格納されていたためINT型の新しいIDに変換して保存
                progressBar1.Maximum = ds.Tables[0].Rows.Count;
                // One UPDATE is sent per source row. With 3 rows in taiou_rireki, three
                // parameterised updates run, each matched on that row's taiou_bi.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++) {
                    sql = "UPDATE tyakushin_rireki SET\r\n" +

                    "id = @id\r\n" +
                    "WHERE taiou_bi = @taiou_bi\r\n";

                    cm.CommandText = sql;
                    // The same command object is reused on each pass. Clearing first stops @id and
                    // @taiou_bi from piling up as duplicate parameters.
                    cm.Parameters.Clear();
                    // Both cell values go through ToString, so a DBNull cell becomes "" and
                    // sql_param binds it as DBNull.Value.
                    cm.Parameters.AddWithValue("@id", sql_param(ds.Tables[0].Rows[i]["id"].ToString()));
                    cm.Parameters.AddWithValue("@taiou_bi", sql_param(ds.Tables[0].Rows[i]["taiou_bi"].ToString()));

                    cm.ExecuteNonQuery();

                    progressBar1.Value = i;
                    // Update forces an immediate repaint, because the loop runs on the UI thread
                    // and no paint messages are handled while it works.
                    progressBar1.Update();
                }

                ct.Commit();

                kekka = true;
            }
            catch (Exception e)
            {
                // Rollback undoes every update already done in this run. For example, a failure on
                // row 50 leaves rows 1 to 49 unchanged in the database.
                ct.Rollback();

                Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                kekka = false;
            }
            finally
            {
                //■ コネクションを強制的に閉じる
                cn_s.Close();
            }

            return kekka;
        }

        /// <summary>
        /// SQLパラメータ値展開（未入力はnull）
        /// </summary>
        private object sql_param(string atai)
        {
            // A value counts as empty when it is null, "" or only white space, since TrimEnd with
            // a null array trims white space. So "  " gives DBNull.Value, while " 12" is returned
            // unchanged.
            if (String.IsNullOrEmpty(atai) || atai.TrimEnd((char[])null).Length == 0)
            {
                return DBNull.Value;
            }
            return atai;
        }

        /// <summary>
        /// SQL値展開
        /// </summary>
        private string sql_atai(object atai, int mode)
        {
            string kekka = "";

            //■ 未入力だった場合
            if (atai == null || String.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd((char[])null).Length == 0)
            {
                return "null";
            }
            //■ 入力値の展開
            switch (mode)
            {
                case 1:
                    kekka = "'" + atai.ToString() + "'";
                    break;

                //■ 数値
                case 2:
                    kekka = atai.ToString();
                    break;

                //■　文字列
                case 3:
                    kekka = "'" + atai.ToString() + "'";
                    break;
                //■ 日付用
                case 4:
                    DateTime atai_dt = DateTime.Parse(atai.ToString());
                    kekka = "'" + atai_dt.ToShortDateString().ToString() + "'";

                    break;
                default:
                    kekka = "'" + atai.ToString() + "'";
                    break;
            }

            return kekka;
        }

        private void CTI_Client_Upgrade_DB_UpdateForm_Shown(object sender, EventArgs e)
        {
            string maesyori = "";
            string title = "";

            // An owner whose Name is "Settei" gets a plain confirmation. Any other owner gets the
            // automatic-update wording, which adds that cancelling can be redone later from the
            // maintenance menu.
            if (this.Owner.Name == "Settei")
            {
                maesyori = "着信履歴データのコンバート処理を行います。\r\n" +
                    "件数が多い場合は、処理に数分程度かかる場合があります。" +
                    "\r\n\r\n" +
                    "実行してもよろしいですか？";
                title = "確認";
            }
            else
            {
                maesyori = "着信履歴データのコンバート処理が必要です。\r\n" +
                    "件数が多い場合は、処理に数分程度かかる場合があります。" +
                    "\r\n\r\n" +
                    "実行してもよろしいですか？" +
                    "\r\n\r\n" +
                    "※キャンセルしても後で「設定－メンテナンス」から再実行できます。\r\n" +
                    "※実行しないと着信履歴表示の過去の履歴が表示されません。";
                title = "自動アップデート処理　確認";
            }

            // Cancel skips the conversion entirely. On failure, update_taiou_rireki_db has already
            // shown the exception text before this general failure notice appears.
            if (Logs_MessageBox.Show(maesyori, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!update_taiou_rireki_db())
                {
                    Logs_MessageBox.Show("着信履歴データのコンバート処理に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The form closes on both the OK and Cancel paths, so it never stays open after the
            // prompt.
            this.Close();
        }
    }
}
