/*
 * Shows the call history as a read-only grid: each radio-button handler calls
 * select_tyakusin_rireki_from_DB with a row limit (100, 300, 500 or none), and it loads the newest
 * calls joined to customer data from the local SQL Server Compact database into dgv_ichiran. On
 * load the form picks its title from the TM setting and checks the 100-row option. timer1_Tick
 * (every 60 s, per the designer's Interval) reruns the handler for whichever option is checked, so
 * new calls show up without user action. btn_del_rireki_Click confirms, deletes every history row
 * in one transaction through delete_tyakushin_rireki_db, then reloads the 100-row view.
 */
using Hikari_FAX_Denwa_CTI_Client.Properties;
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    /// <summary>
    /// 着信履歴表示画面
    /// </summary>
    public partial class TyakushinRireki : Form
    {
        public TyakushinRireki()
        {
            InitializeComponent();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TyakushinRireki_Load(object sender, EventArgs e)
        {
            // Any TM value other than this one literal gets the title with the trial-mode label.
            if (Settings.Default.TM != "LD+FAX+CL")
            {
                this.Text = "ひかりFAX電話CTIクライアント　着信履歴表示（体験版モード）";
            }
            else
            {
                this.Text = "ひかりFAX電話CTIクライアント　着信履歴表示";
            }

            // 着信履歴取得
            rbtn_top100.Checked = true;
        }

        /// <summary>
        /// DBから着信履歴取得（顧客IDで顧客マスタと結合）
        /// </summary>
        private bool select_tyakusin_rireki_from_DB(string top_n)
        {
            bool bl_rslt = false;

            using (SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data))
            {
                cn.Open();

                try
                {
                    // top_n is put straight after SELECT, so it must end with whitespace: "TOP
                    // 100" + NewLine gives "SELECT TOP 100 tyakushin_rireki.taiou_bi …", while ""
                    // gives every row. The LEFT JOIN keeps calls whose id matches no customer,
                    // with empty customer columns, and the DESC order makes TOP n the n newest
                    // calls.
                    string sql = @"SELECT
" + top_n + @"tyakushin_rireki.taiou_bi as 着信日時,
tyakushin_rireki.tel_no as 発信元電話番号,
tyakushin_rireki.jikyoku_tel_no as 自局電話番号,
tyakushin_rireki.youto as 種別,
m_kokyaku.id as 顧客ID,
m_kokyaku.corp_name as 会社名,
m_kokyaku.name as 担当者名
FROM tyakushin_rireki
LEFT JOIN m_kokyaku ON tyakushin_rireki.id = m_kokyaku.id
ORDER BY tyakushin_rireki.taiou_bi DESC
";
                    DataSet ds = new DataSet();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, cn))
                    {
                        // Fill builds the table's columns from the Japanese aliases in the SELECT,
                        // which are the names the Columns[...] lookups below rely on; renaming an
                        // alias makes those lookups fail and lands in the catch.
                        adapter.Fill(ds);
                        adapter.Dispose();
                    }

                    this.dgv_ichiran.ReadOnly = true;
                    this.dgv_ichiran.DataSource = ds.Tables[0];
                    this.dgv_ichiran.RowHeadersWidth = 25;
                    this.dgv_ichiran.Columns["着信日時"].Width = 140;
                    this.dgv_ichiran.Columns["発信元電話番号"].Width = 120;
                    this.dgv_ichiran.Columns["自局電話番号"].Width = 120;
                    this.dgv_ichiran.Columns["種別"].Width = 100;
                    this.dgv_ichiran.Columns["顧客ID"].Width = 80;
                    this.dgv_ichiran.Columns["会社名"].Width = 200;
                    this.dgv_ichiran.Columns["担当者名"].Width = 120;
                    this.dgv_ichiran.Columns["着信日時"].DefaultCellStyle.BackColor = Color.LightGreen;

                    // AllowUserToAddRows is false, so RowCount has no blank new-row line and
                    // equals the number of rows fetched.
                    tssl_hyouji_kensu.Text = "表示件数: " + this.dgv_ichiran.RowCount.ToString() + "件";
                    // Clearing the current cell leaves no row highlighted after each reload.
                    this.dgv_ichiran.CurrentCell = null;

                    bl_rslt = true;
                }
                catch (Exception ex)
                {
                    // Errors are shown here and reported as false; callers just return on false.
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bl_rslt = false;
                }
                finally
                {
                    cn.Close();
                }
            }
            return bl_rslt;
        }

        private void rbtn_top100_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The trailing NewLine keeps "TOP 100" apart from the first column name in the SQL
            // text.
            if (select_tyakusin_rireki_from_DB("TOP 100" + Environment.NewLine) == false)
            {
                return;
            }
            Cursor.Current = Cursors.Default;
        }

        private void rbtn_top300_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (select_tyakusin_rireki_from_DB("TOP 300" + Environment.NewLine) == false)
            {
                return;
            }
            Cursor.Current = Cursors.Default;
        }

        private void rbtn_top500_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (select_tyakusin_rireki_from_DB("TOP 500" + Environment.NewLine) == false)
            {
                return;
            }
            Cursor.Current = Cursors.Default;
        }

        private void rbtn_all_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // An empty prefix drops the TOP clause, so every history row is loaded.
            if (select_tyakusin_rireki_from_DB("") == false)
            {
                return;
            }
            Cursor.Current = Cursors.Default;
        }

        private void btn_del_rireki_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Nothing is deleted unless the user answers OK; Cancel only resets the cursor.
                if (Logs_MessageBox.Show("すべての着信履歴を削除しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // DB削除
                    if (delete_tyakushin_rireki_db() == true)
                    {
                        // 着信履歴表示
                        rbtn_top100.Checked = true;

                        // The grid is reloaded directly because setting Checked alone does not run
                        // the query, and the 100-row option is checked first so the next timer
                        // tick keeps the same view.
                        if (select_tyakusin_rireki_from_DB("TOP 100" + Environment.NewLine) == false)
                        {
                            return;
                        }

                        Logs_MessageBox.Show("削除しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Logs_MessageBox.Show("削除できませんでした。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 着信履歴データ削除処理
        /// </summary>
        private bool delete_tyakushin_rireki_db()
        {
            bool bl_rslt = false;

            using (SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data))
            {
                cn.Open();

                // Running the DELETE inside a transaction means a failure rolls back and leaves
                // the history as it was.
                SqlCeTransaction sqlTransaction = cn.BeginTransaction();
                SqlCeCommand sqlCom = cn.CreateCommand();
                sqlCom.Transaction = sqlTransaction;

                try
                {
                    // No WHERE clause: every row in tyakushin_rireki is removed, while customer
                    // rows in m_kokyaku stay.
                    sqlCom.CommandText = "DELETE FROM tyakushin_rireki";
                    sqlCom.ExecuteNonQuery();
                    sqlTransaction.Commit();
                    bl_rslt = true;
                }
                catch (Exception ex)
                {
                    // Rollback comes before the message box so the database is restored before the
                    // user sees the error.
                    sqlTransaction.Rollback();
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bl_rslt = false;
                }
                finally
                {
                    cn.Close();
                }
            }
            return bl_rslt;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Only the checked option's handler runs, with timer's sender and e passed
                // through; if no option is checked the tick does nothing.
                if (rbtn_top100.Checked == true)
                {
                    rbtn_top100_Click(sender, e);
                }
                else if (rbtn_top300.Checked == true)
                {
                    rbtn_top300_Click(sender, e);
                }
                else if (rbtn_top500.Checked == true)
                {
                    rbtn_top500_Click(sender, e);
                }
                else if (rbtn_all.Checked == true)
                {
                    rbtn_all_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
