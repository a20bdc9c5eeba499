/*
 * Shows the sent and received FAX history from a SQL Server Compact database in a read-only grid
 * and keeps it current. The four radio-button handlers all call select_tyakusin_rireki_from_DB
 * with a TOP clause, or none, which rebinds the grid and updates the row-count label. Whichever
 * radio button is checked is the only state that persists between refreshes, and timer1_Tick reads
 * it to rerun the same query every 60 seconds. A button column in the grid opens a FAX's TIFF file
 * from the Inbox or SentItems folder under My Documents. The delete button clears the table and
 * both folders.
 */
using Hikari_FAX_Denwa_CTI_Client.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class FaxRireki : Form
    {
        public FaxRireki()
        {
            InitializeComponent();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FaxRireki_Load(object sender, EventArgs e)
        {
            // The window title has two variants, chosen only by whether the TM setting equals this
            // exact string.
            if (Settings.Default.TM != "LD+FAX+CL")
            {
                this.Text = "ひかりFAX電話CTIクライアント　FAX履歴表示（体験版モード）";
            }
            else
            {
                this.Text = "ひかりFAX電話CTIクライアント　FAX履歴表示";
            }

            // FAX受信履歴取得
            rbtn_top100.Checked = true;
        }

        /// <summary>
        /// DBからFAX受信履歴取得
        /// </summary>
        /// <returns></returns>
        private bool select_tyakusin_rireki_from_DB(string top_n)
        {
            // FAX受信履歴取得
            bool bl_rslt = false;
            
            using (SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data))
            {
                cn.Open();
                
                try
                {
                    // top_n is pasted directly after SELECT, so callers pass either "TOP n" plus a
                    // newline or an empty string for every row. For example, "TOP 100\r\n" gives
                    // "SELECT TOP 100 fax_rireki.fax_bi ...". Because of ORDER BY fax_bi DESC, TOP
                    // picks the newest rows. A kbn other than '1' or '2' leaves 区分 and 相手FAX番号
                    // null. The LEFT JOIN keeps FAX rows that have no matching customer, with null
                    // customer columns.
                    string sql = @"SELECT
" + top_n + @"fax_rireki.fax_bi as FAX日時,
CASE fax_rireki.kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,
fax_rireki.kenmei as 件名,
fax_rireki.fax_id as FAXID,
SX_FAX_No as 送信者FAX番号,
RX_FAX_No as 受信者FAX番号,
CASE fax_rireki.kbn WHEN '1' THEN SX_FAX_No WHEN '2' THEN RX_FAX_No END as 相手FAX番号,
DeviceName as 通信デバイス名,
TransmissionStart as 通信開始日時,
TransmissionEnd as 通信終了日時,
Pages as ページ数,
Size as サイズ,
m_kokyaku.id as 顧客ID,
m_kokyaku.corp_name as 会社名,
m_kokyaku.name as 担当者名
FROM fax_rireki
LEFT JOIN m_kokyaku ON fax_rireki.id = m_kokyaku.id
ORDER BY fax_rireki.fax_bi DESC
";
                    // The column names set below must match the aliases in this query exactly, or
                    // the Columns[...] lookups fail and the error path is taken.
                    DataSet ds = new DataSet();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, cn))
                    {
                        adapter.Fill(ds);
                        adapter.Dispose();
                    }

                    this.dgv_ichiran.ReadOnly = true;
                    this.dgv_ichiran.DataSource = ds.Tables[0];
                    this.dgv_ichiran.RowHeadersWidth = 25;
                    this.dgv_ichiran.Columns["FAX日時"].Width = 120;
                    this.dgv_ichiran.Columns["区分"].Width = 60;
                    this.dgv_ichiran.Columns["件名"].Width = 264;
                    this.dgv_ichiran.Columns["FAXID"].Width = 75;
                    this.dgv_ichiran.Columns["FAXID"].Visible = false;
                    this.dgv_ichiran.Columns["送信者FAX番号"].Width = 120;
                    this.dgv_ichiran.Columns["送信者FAX番号"].Visible = false;
                    this.dgv_ichiran.Columns["受信者FAX番号"].Width = 120;
                    this.dgv_ichiran.Columns["受信者FAX番号"].Visible = false;
                    this.dgv_ichiran.Columns["相手FAX番号"].Width = 100;
                    this.dgv_ichiran.Columns["相手FAX番号"].Visible = true;
                    this.dgv_ichiran.Columns["通信デバイス名"].Width = 120;
                    this.dgv_ichiran.Columns["通信デバイス名"].Visible = false;
                    this.dgv_ichiran.Columns["通信開始日時"].Width = 120;
                    this.dgv_ichiran.Columns["通信開始日時"].Visible = false;
                    this.dgv_ichiran.Columns["通信終了日時"].Width = 120;
                    this.dgv_ichiran.Columns["通信終了日時"].Visible = false;
                    this.dgv_ichiran.Columns["ページ数"].Width = 80;
                    this.dgv_ichiran.Columns["サイズ"].Width = 80;
                    this.dgv_ichiran.Columns["サイズ"].Visible = false;
                    this.dgv_ichiran.Columns["顧客ID"].Width = 80;
                    this.dgv_ichiran.Columns["会社名"].Width = 120;
                    this.dgv_ichiran.Columns["担当者名"].Width = 80;
                    this.dgv_ichiran.Columns["FAX日時"].DefaultCellStyle.BackColor = Color.LightGreen;

                    // The query yields 15 columns. The unbound button column survives later
                    // DataSource changes, so after the first load the count is 16 and the button
                    // is not added again.
                    if (dgv_ichiran.Columns.Count < 16)
                    {
                        DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
                        btn.Name = "本文";
                        btn.UseColumnTextForButtonValue = true;
                        btn.Text = "FAX表示";
                        dgv_ichiran.Columns.Add(btn);
                        dgv_ichiran.Columns["本文"].Width = 75;
                        // A DisplayIndex of 4 only moves the button on screen; the column keeps
                        // its index at the end of the Columns collection.
                        dgv_ichiran.Columns["本文"].DisplayIndex = 4; // 5th -> index 4
                    }

                    // AllowUserToAddRows is false, so RowCount equals the number of data rows
                    // returned. For example, a TOP 100 query on 40 stored rows shows "表示件数: 40件".
                    tssl_hyouji_kensu.Text = "表示件数: " + this.dgv_ichiran.RowCount.ToString() + "件";
                    // Clearing CurrentCell leaves no row highlighted after each rebind.
                    this.dgv_ichiran.CurrentCell = null;

                    bl_rslt = true;
                }
                catch (Exception ex)
                {
                    // On any failure the method reports the error and returns false. The click
                    // handlers then return at once.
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

        /// <summary>
        /// Formats a value as an SQL literal. Null, empty, or all-whitespace input becomes the
        /// unquoted word null, in every mode.
        /// </summary>
        private string sql_atai(object atai, int mode)
        {
            string str_rslt = "";

            if (atai == null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                return "null";
            }
            else
            {
                switch (mode)
                {
                    case 1:
                        // Modes 1 and 3 and any unlisted mode wrap the text in single quotes
                        // unchanged. For example, ("abc", 1) gives 'abc'.
                        str_rslt = "'" + atai.ToString() + "'";
                        break;
                    case 2:
                        // Mode 2 emits the text bare, for numeric values. For example, ("42", 2)
                        // gives 42.
                        str_rslt = atai.ToString();
                        break;
                    case 3:
                        str_rslt = "'" + atai.ToString() + "'";
                        break;
                    case 4:
                        // Mode 4 requires text that DateTime.Parse accepts, or it throws. The
                        // output uses the current culture's short date format, wrapped in quotes.
                        DateTime date_tmp = DateTime.Parse(atai.ToString());
                        str_rslt = "'" + date_tmp.ToShortDateString().ToString() + "'";
                        break;
                    default:
                        str_rslt = "'" + atai.ToString() + "'";
                        break;
                }
                return str_rslt;
            }
        }

        private void rbtn_top100_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Each radio handler shows the wait cursor and reloads the grid with its own limit.
            // The all-rows handler passes an empty string, so no TOP clause is added.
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

                // Work runs only when the user confirms with OK. Cancel falls through to restore
                // the cursor.
                if (Logs_MessageBox.Show("すべてのFAX履歴を削除しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // DB削除
                    if (delete_tyakushin_rireki_db() == true)
                    {
                        // 受信履歴表示
                        rbtn_top100.Checked = true;

                        // The grid is reloaded before any files are touched. If the reload fails,
                        // the method returns and both folders are left as they are.
                        if (select_tyakusin_rireki_from_DB("TOP 100" + Environment.NewLine) == false)
                        {
                            return;                                                                                                            
                        }

                        // FAX受信フォルダ削除
                        string docPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                        string str_fax_uketori_folder = docPath + @"\Hikari FAX Denwa CTI Client\fax\Inbox\";
                        string str_fax_okuri_folder = docPath + @"\Hikari FAX Denwa CTI Client\fax\SentItems\";

                        // Only files directly inside each folder are deleted; subfolders are not.
                        // Directory.GetFiles throws if a folder does not exist, and the catch
                        // below then shows that error after the database rows are already gone.
                        string[] files = Directory.GetFiles(str_fax_uketori_folder);
                        foreach (string f in files)
                        {
                            File.Delete(f);
                        }

                        string[] files2 = Directory.GetFiles(str_fax_okuri_folder);
                        foreach (string f2 in files2)
                        {
                            File.Delete(f2);
                        }

                        Logs_MessageBox.Show("削除しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Reached when delete_tyakushin_rireki_db returned false; that method has
                        // already shown its own error.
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
        /// 受信・送信FAX履歴データ削除処理
        /// </summary>
        /// <returns></returns>
        private bool delete_tyakushin_rireki_db()
        {
            bool bl_rslt = false;

            using (SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data))
            {
                cn.Open();

                // The DELETE runs inside a transaction, so a failure rolls back and leaves every
                // row in place.
                SqlCeTransaction sqlTransaction = cn.BeginTransaction();
                SqlCeCommand sqlCom = cn.CreateCommand();
                sqlCom.Transaction = sqlTransaction;

                try
                {
                    sqlCom.CommandText = "DELETE FROM fax_rireki";
                    sqlCom.ExecuteNonQuery();
                    // The result becomes true only after Commit succeeds.
                    sqlTransaction.Commit();
                    bl_rslt = true;
                }
                catch (Exception ex)
                {
                    sqlTransaction.Rollback();
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bl_rslt = false;
                }
                finally
                {
                    // The command and transaction are disposed before the connection closes. The
                    // using block then disposes the connection itself.
                    sqlCom.Dispose();
                    sqlTransaction.Dispose();
                    cn.Close();
                }
            }
            return bl_rslt;
        }

        private void dgv_ichiran_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;

                // ボタンセルがクリックされた
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    string docPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    string str_fax_uketori_folder = docPath + @"\Hikari FAX Denwa CTI Client\fax\Inbox\";
                    string str_fax_okuri_folder = docPath + @"\Hikari FAX Denwa CTI Client\fax\SentItems\";
                    
                    // Received FAXes are read from Inbox; every other 区分 value, including a null
                    // one that converts to an empty string, is read from SentItems. The file name
                    // is the hidden FAXID column plus ".tiff". Process.Start opens it with the
                    // viewer associated with that extension.
                    if (dgv.Rows[e.RowIndex].Cells["区分"].Value.ToString() == "受信")
                    {
                        Process.Start(str_fax_uketori_folder + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                    }
                    else
                    {
                        Process.Start(str_fax_okuri_folder + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing file is recognized by matching the localized exception text, so it
                // depends on the Japanese OS message. When it matches, the user is told to run
                // server synchronization; any other error is shown as-is.
                if (ex.Message.IndexOf("指定されたファイルが見つかりません。") >= 0)
                {
                    Logs_MessageBox.Show("FAXデータがローカルディスクにコピーされていません。\r\nCTIサーバーとの同期が必要です。\r\n\r\nメニューの「サーバーとの同期処理」を行ってください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The designer enables this timer at a 60000 ms interval, so the grid is requeried once a
        /// minute. The handler for the checked option is called directly. If no option is checked,
        /// nothing is reloaded.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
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
