/*
 * Shows the m2f_rireki history table from the SQL Server Compact database in a read-only grid,
 * newest m2f_bi first. The radio buttons limit it to the latest 100, 300 or 500 rows, or all rows.
 * Each radio Click handler passes a TOP fragment to select_tyakusin_rireki_from_DB, which rebinds
 * the grid, sizes and hides columns, adds two button columns and updates the row-count label. A
 * one-minute timer re-runs whichever option is checked. The grid buttons open the .eml or .tiff
 * file named by the row's UID or FAXID under the user's Documents folder. The delete button
 * empties the table and both of those folders.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Web;
using System.Data;
using System.Media;
using System.ComponentModel;
using MimeKit;
using MimeKit.IO;
using MimeKit.Cryptography;
using MimeKit.Tnef;
using Hikari_FAX_Denwa_CTI_Client;

using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Security;
using MailKit;
using Path = System.IO.Path;

namespace Hikari_FAX_Denwa_CTI_Client
{
    /// <summary>
    /// メールtoFAX履歴表示画面
    /// </summary>
    public partial class m2f_Rireki : Form
    {
        public m2f_Rireki()
        {
            InitializeComponent();
        }

        //閉じる
        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 画面ロード時起動
        /// </summary>
        private void m2f_Rireki_Load(object sender, EventArgs e)
        {
            // Only the exact TM value "LD+FAX+CL" gives the normal title. Any other value,
            // including a different case, gets the trial-mode title.
            if (Properties.Settings.Default.TM != "LD+FAX+CL")
            {
                this.Text = "ひかりFAX電話CTIクライアント　メールtoFAX履歴表示（体験版モード）";
            }
            else
            {
                this.Text = "ひかりFAX電話CTIクライアント　メールtoFAX履歴表示";
            }

            //直近100件表示にする
            rbtn_top100.Checked = true;
        }
        /// <summary>
        /// 受信履歴検索
        /// </summary>
        private bool select_tyakusin_rireki_from_DB(string top_n)
        {
            // top_n is pasted straight after SELECT, so it must be "" or a "TOP n" fragment that
            // ends in a line break. For example, "TOP 100\r\n" gives "SELECT\r\nTOP
            // 100\r\nm2f_rireki.m2f_bi as 処理日時,...".
            bool kekka = false;
            // Open is outside the try, so a failure to connect throws to the calling handler
            // instead of returning false.
            SqlCeConnection cn_s = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            cn_s.Open();

            string sql = "";
            try
            {
                // The Japanese aliases become the grid's column names, and the lines below look
                // columns up by these exact names. If an alias is renamed without updating those
                // lookups, Columns[...] returns null and the property access throws, which the
                // catch shows as an error.
                sql = "SELECT\r\n" + top_n
                    + "m2f_rireki.m2f_bi as 処理日時,\r\n" +
                      "m2f_rireki.SX_MailAddr as 受付メールアドレス,\r\n" +
                      "m2f_rireki.RX_FAX_Name as 相手名前,\r\n" +
                      "m2f_rireki.RX_FAX_No as 相手FAX番号,\r\n" +
                      "m2f_rireki.fax_kenmei as 件名,\r\n" +
                      "m2f_rireki.fax_bi as 送信開始日時,\r\n" +
                      "m2f_rireki.status as 状態,\r\n" +
                      "m2f_rireki.uid as UID,\r\n" +
                      "m2f_rireki.fax_id as FAXID\r\n" +
                      "FROM m2f_rireki\r\n" +
                      "ORDER BY m2f_rireki.m2f_bi DESC\r\n";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(sql, cn_s))
                {
                    ad.Fill(ds);
                    ad.Dispose();
                }
                dgv_ichiran.ReadOnly = true;
                // With automatic column generation, binding the table creates one grid column per
                // selected alias, nine in all. The ORDER BY DESC puts the newest record in the
                // first row.
                dgv_ichiran.DataSource = ds.Tables[0];

                dgv_ichiran.RowHeadersWidth = 25;
                dgv_ichiran.Columns["処理日時"].Width = 120;
                dgv_ichiran.Columns["処理日時"].DefaultCellStyle.BackColor = Color.LightGreen;
                dgv_ichiran.Columns["受付メールアドレス"].Width = 140;
                dgv_ichiran.Columns["相手名前"].Width = 140;
                dgv_ichiran.Columns["相手FAX番号"].Width = 100;
                dgv_ichiran.Columns["件名"].Width = 120;
                dgv_ichiran.Columns["送信開始日時"].Width = 120;
                dgv_ichiran.Columns["状態"].Width = 85;
                dgv_ichiran.Columns["UID"].Width = 75;
                // UID and FAXID are hidden but kept in the grid, because the button-click handler
                // reads them by column name to build the file path.
                dgv_ichiran.Columns["UID"].Visible = false;
                dgv_ichiran.Columns["FAXID"].Width = 75;
                dgv_ichiran.Columns["FAXID"].Visible = false;

                // The bound select gives nine columns, and each button column is added only while
                // the total is below 11. The first load goes from 9 to 10 with the mail button and
                // 10 to 11 with the FAX button. A later refresh where both remain sees 11 and adds
                // neither.
                if (dgv_ichiran.Columns.Count < 11)
                {
                    DataGridViewButtonColumn dbcolumn = new DataGridViewButtonColumn();
                    dbcolumn.Name = "メール内容";
                    // The column is unbound, so UseColumnTextForButtonValue makes every cell show
                    // the column's Text as its button caption.
                    dbcolumn.UseColumnTextForButtonValue = true;
                    dbcolumn.Text = "メール起動";
                    dgv_ichiran.Columns.Add(dbcolumn);

                    dgv_ichiran.Columns["メール内容"].Width = 75;
                    // DisplayIndex only changes where the column appears on screen. Its Name stays
                    // the key that dgv_ichiran_CellContentClick matches on.
                    dgv_ichiran.Columns["メール内容"].DisplayIndex = 2;
                }
                if (dgv_ichiran.Columns.Count < 11)
                {
                    DataGridViewButtonColumn dbcolumn = new DataGridViewButtonColumn();
                    dbcolumn.Name = "FAX内容";
                    dbcolumn.UseColumnTextForButtonValue = true;
                    dbcolumn.Text = "FAX表示";
                    dgv_ichiran.Columns.Add(dbcolumn);

                    dgv_ichiran.Columns["FAX内容"].Width = 75;
                    dgv_ichiran.Columns["FAX内容"].DisplayIndex = 6;
                }

                //■ ステータスストリップの　件数更新
                tssl_hyouji_kensu.Text = "表示件数: " + dgv_ichiran.RowCount.ToString() + "件";

                //■ dgv　セルをクリア
                dgv_ichiran.CurrentCell = null;

                kekka = true;
            }
            catch (Exception e)
            {
                // Any error, including a mistyped column name above, is shown to the user and
                // returns false. The finally block still closes the connection.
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

        /// <summary>
        /// 直近100件を表示ボタン
        /// </summary>
        private void rbtn_top100_Click(object sender, EventArgs e)
        {
            // The query runs on the UI thread, so the wait cursor is set first to show the window
            // is busy.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //■ DB探索
            if (!select_tyakusin_rireki_from_DB("TOP 100\r\n"))
            {
                // A false result means select_tyakusin_rireki_from_DB has already shown its own
                // error message.
                return;
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// 直近300件を表示ボタン
        /// </summary>
        private void rbtn_top300_Click(object sender, EventArgs e)
        {
            // Same flow as the 100-row option. Only the TOP size in the fragment differs.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //■ DB探索
            if (!select_tyakusin_rireki_from_DB("TOP 300\r\n"))
            {
                return;
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// 直近500件を表示ボタン
        /// </summary>
        private void rbtn_top500_Click(object sender, EventArgs e)
        {
            // Same flow again, with a 500-row fragment.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //■ DB探索
            if (!select_tyakusin_rireki_from_DB("TOP 500\r\n"))
            {
                return;
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// 全件表示ボタン
        /// </summary>
        private void rbtn_all_Click(object sender, EventArgs e)
        {
            // An empty fragment leaves out TOP, so the query returns every row, still newest
            // first.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //■ DB探索
            if (!select_tyakusin_rireki_from_DB(""))
            {
                return;
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// メールtoFAX送受信履歴すべて削除
        /// </summary>
        private void btn_del_rireki_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Nothing is deleted unless the user answers OK. Cancel falls through and only
                // restores the cursor.
                if (Logs_MessageBox.Show("すべてのメールtoFAX履歴を削除しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //■ db削除
                    if (delete_tyakushin_rireki_db())
                    {
                        //直近100件表示にする
                        rbtn_top100.Checked = true;

                        //■ DB探索
                        if (!select_tyakusin_rireki_from_DB("TOP 100\r\n"))
                        {
                            // If the reload fails the handler returns here. The local .eml and
                            // .tiff files are then kept, and no success message is shown.
                            return;
                        }
                        //ローカルファイルも削除
                        //メール
                        string mydocu = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        // SpecialFolder.Personal is the user's Documents folder. These are the
                        // same INBOX and fax folders the grid buttons open files from, so clearing
                        // them matches the emptied table.
                        string m2f_mail_rireki_dir = mydocu + @"\Hikari FAX Denwa CTI Client\m2f\INBOX\";

                        // GetFiles lists only files at the top level, so subfolders are left in
                        // place. A missing folder throws, and the outer catch shows the error
                        // after the table rows have already been committed as deleted.
                        string[] filePaths1 = System.IO.Directory.GetFiles(m2f_mail_rireki_dir);
                        foreach (string filePath in filePaths1)
                        {
                            System.IO.File.Delete(filePath);
                        }

                        //FAX
                        string m2f_fax_rireki_dir = mydocu + @"\Hikari FAX Denwa CTI Client\m2f\fax\";
                        string[] filePaths2 = System.IO.Directory.GetFiles(m2f_fax_rireki_dir);
                        foreach (string filePath in filePaths2)
                        {
                            System.IO.File.Delete(filePath);
                        }

                        // This message is reached only after the table is emptied, the grid is
                        // reloaded and both folders are cleared.
                        Logs_MessageBox.Show("削除しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // ダイアログを表示する
                        Logs_MessageBox.Show("削除できませんでした。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                // Exceptions from the dialogs, the reload or the file removal end up here. The
                // cursor is reset so it does not stay as a wait cursor.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }

        //受信履歴削除
        private bool delete_tyakushin_rireki_db()
        {
            bool kekka = false;
            SqlCeConnection cn_s = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            // Open is outside the try, so a failure to connect throws to btn_del_rireki_Click,
            // whose catch shows it.
            cn_s.Open();

            string cs = cn_s.ConnectionString;

            string sql = "";

            //■ DB上のトランザクションをスタートさせる
            SqlCeTransaction ct = cn_s.BeginTransaction();
            //■ DataAdapter、SqlCeCommand オブジェクトに上記トランザクションをセットしておく
            SqlCeCommand cm = cn_s.CreateCommand();
            // The DELETE runs inside this transaction, so if it fails the rollback leaves the
            // table as it was.
            cm.Transaction = ct;//コマンドにロールバックモードを指定

            try
            {
                // There is no WHERE clause, so every row of m2f_rireki is removed.
                sql = "DELETE FROM m2f_rireki";
                cm.CommandText = sql;
                cm.ExecuteNonQuery();

                ct.Commit();

                kekka = true;
            }
            catch (Exception e)
            {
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
        /// メール、FAX診るボタンクリック
        /// </summary>
        private void dgv_ichiran_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The try covers every cell-content click. Errors from a missing cell or value are
            // shown as a message rather than thrown to the grid.
            try
            {
                // dataGridView1の取得
                DataGridView dgv = (DataGridView)sender;

                // ボタンの列かどうか？
                if (dgv.Columns[e.ColumnIndex].Name == "メール内容")
                {
                    // A DBNull cell's ToString is "", so rows without a UID do nothing when their
                    // button is clicked.
                    if (!string.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString()))
                    {
                        //■ メール受信履歴フォルダから該当UIDのメールを開く
                        string mydocu = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        string m2f_mail_rireki_dir = mydocu + @"\Hikari FAX Denwa CTI Client\m2f\INBOX\";

                        // The file name is the UID plus ".eml". For example, UID 1234 looks for
                        // "...\Hikari FAX Denwa CTI Client\m2f\INBOX\1234.eml".
                        if (File.Exists(m2f_mail_rireki_dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml")){

                            // Process.Start on a file path opens it with whatever program is
                            // associated with its extension.
                            System.Diagnostics.Process.Start(m2f_mail_rireki_dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                        }
                        else
                        {
                            Logs_MessageBox.Show("メッセージがローカルディスクにコピーされていません。\r\nCTIサーバーとの同期が必要です。\r\n\r\nメニューの「サーバーとの同期処理」を行ってください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else if (dgv.Columns[e.ColumnIndex].Name == "FAX内容")
                {
                    // A FAXID of exactly fifteen hyphens is treated the same as an empty one, so
                    // no file lookup happens for that row.
                    if (!string.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString()) && dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() != "---------------")
                    {
                        //■ メールtoFAX送信表示
                        string mydocu = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        string m2f_fax_rireki_dir = mydocu + @"\Hikari FAX Denwa CTI Client\m2f\fax\";

                        // This follows the mail pattern: FAXID plus ".tiff" in the m2f\fax folder.
                        // For example, FAXID 77 looks for "...\m2f\fax\77.tiff".
                        if (File.Exists(m2f_fax_rireki_dir + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff"))
                        {
                            System.Diagnostics.Process.Start(m2f_fax_rireki_dir + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                        }
                        else
                        {
                            Logs_MessageBox.Show("FAXデータがローカルディスクにコピーされていません。\r\nCTIサーバーとの同期が必要です。\r\n\r\nメニューの「サーバーとの同期処理」を行ってください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures such as a row index outside the grid, or an error when starting the
                // file, are reported here instead of ending the click.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The buttons are checked in this order, and the checked option's Click handler is
                // called directly. Each tick therefore reloads with the TOP size the user last
                // chose. If none is checked, the tick does nothing.
                if (rbtn_top100.Checked)
                {
                    rbtn_top100_Click(sender, e);
                }
                else if (rbtn_top300.Checked)
                {
                    rbtn_top300_Click(sender, e);
                }
                else if (rbtn_top500.Checked)
                {
                    rbtn_top500_Click(sender, e);
                }
                else if (rbtn_all.Checked)
                {
                    rbtn_all_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                // Each Click handler already catches query errors inside
                // select_tyakusin_rireki_from_DB. This catch is a fallback so an exception never
                // escapes the timer event.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
