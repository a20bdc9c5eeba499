/*
 * Runs a three-page wizard for moving customer records (m_kokyaku) to and from a Shift-JIS CSV
 * file. The panels pan_1, pan_2 and pan_3 share the same area, and the page counter picks which
 * one is visible: page 1 chooses export or import, page 2 chooses the file, and moving to page 3
 * runs the job. kokyaku_cols fixes one column order used for the header row, the SELECT list, the
 * export row index and the import field index, with id first. A file picked for import is checked
 * against that header at once, and the import then writes all rows in one transaction, updating
 * existing ids and inserting new ones.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client.Properties;
using Microsoft.VisualBasic.FileIO;

namespace Hikari_FAX_Denwa_CTI_Client
{
    /// <summary>
    /// 顧客データ インポート・エクスポート（CSVファイル）
    /// </summary>
    public partial class Wizrad_CSV : Form
    {
        #region メンバー
        /// <summary>現在のページ数</summary>
        int page = 1;
        /// <summary>CSVの項目（顧客情報登録画面が読む m_kokyaku の列）。1行目に項目名として書く</summary>
        static readonly string[] kokyaku_cols = {
            "id", "name", "name_kana", "s_date", "sex", "corp_name", "corp_name_kana",
            "busyo", "yakusyoku", "renrakusaki", "renraku_houhou", "biko",
            "yubin_no", "jyusho1", "jyusho2", "tel1", "tel2", "tel3", "fax", "mobile", "ip_tel",
            "email", "email2", "url", "pict_file",
            "tegakimemo1", "tegakimemo2", "tegakimemo3", "gazoutemp1", "gazoutemp2", "gazoutemp3",
            "pdf1", "pdf2", "pdf3" };
        /// <summary>CSVファイルの文字コード</summary>
        static readonly Encoding sjis = Encoding.GetEncoding("shift-jis");
        #endregion

        #region コンストラクタ
        public Wizrad_CSV()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        private void Wizrad_CSV_Load(object sender, EventArgs e)
        {
            // The designer puts all three panels at the same spot, so only visibility decides
            // which page shows.
            pan_1.Visible = true;
            pan_2.Visible = false;
            pan_3.Visible = false;

            btn_prev.Enabled = false;
            // Next stays disabled until one of the radio buttons is checked; their CheckedChanged
            // handlers enable it.
            btn_next.Enabled = false;

            btn_next.Focus();
        }

        /// <summary>
        /// 次へ　ボタンクリックイベント
        /// </summary>
        private void btn_next_Click(object sender, EventArgs e)
        {
            // The counter moves first and the branches read the new value.
            page++;
            if (page == 2)
            {
                //ラベルのテキスト設定
                if (rbtn_export.Checked)
                {
                    lbl_fname.Text = "エクスポート先のCSVファイル名を指定してください。";
                }
                else
                {
                    lbl_fname.Text = "インポートするCSVファイルを指定してください。";
                }
                //パネル表示・非表示制御
                pan_1.Visible = false;
                pan_2.Visible = true;
                pan_3.Visible = false;
                btn_prev.Enabled = true;
                // When the user comes back to page 2, a path chosen earlier is still there, so
                // Next can be enabled right away.
                btn_next.Enabled = (txt_file_path.Text != "");
            }
            else if (page == 3)
            {
                //パネル表示・非表示制御
                pan_1.Visible = false;
                pan_2.Visible = false;
                pan_3.Visible = true;
                btn_prev.Enabled = true;
                btn_next.Enabled = false;

                //メイン処理実行
                if (rbtn_export.Checked)
                {
                    // If the user cancels here, the wizard stays on page 3 with Back enabled, so
                    // they can return and choose again.
                    if (Logs_MessageBox.Show("顧客データをエクスポートしますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        csv_export();
                        btn_close.Text = "完了";
                        btn_prev.Enabled = false;
                    }
                }
                else
                {
                    if (Logs_MessageBox.Show("顧客データをインポートしますか？\r\n同じ顧客IDの顧客は上書きされます。", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        csv_import();
                        btn_close.Text = "完了";
                        btn_prev.Enabled = false;
                    }
                }
            }
            else
            {
                // Keeps the counter from going past 3 if this handler runs on the last page.
                page = 3;
            }
        }

        /// <summary>
        /// 戻る　ボタンクリックイベント
        /// </summary>
        private void btn_prev_Click(object sender, EventArgs e)
        {
            // Like Next, the counter is changed first and the branch reads the new value; going
            // below 1 is reset to 1 further down.
            page--;
            if (page == 1)
            {
                pan_1.Visible = true;
                pan_2.Visible = false;
                pan_3.Visible = false;
                btn_prev.Enabled = false;
                // Page 1 can only be reached after an option was checked, so Next is enabled.
                btn_next.Enabled = true;
            }
            else if (page == 2)
            {
                pan_1.Visible = false;
                pan_2.Visible = true;
                pan_3.Visible = false;
                btn_prev.Enabled = true;
                btn_next.Enabled = true;
            }
            else
            {
                page = 1;
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void rbtn_export_CheckedChanged(object sender, EventArgs e)
        {
            // Switching options raises CheckedChanged on both buttons; the path is cleared because
            // a file chosen for one direction does not suit the other, and the empty text makes
            // txt_file_path_TextChanged do nothing.
            btn_next.Enabled = true;
            txt_file_path.Text = "";
        }

        private void rbtn_import_CheckedChanged(object sender, EventArgs e)
        {
            btn_next.Enabled = true;
            txt_file_path.Text = "";
        }

        /// <summary>
        /// 参照　ボタンクリックイベント
        /// </summary>
        private void btn_sansyou_Click(object sender, EventArgs e)
        {
            try
            {
                FileDialog f;
                if (rbtn_export.Checked)
                {
                    // Export asks for a file to write (SaveFileDialog), and import asks for an
                    // existing file to read (OpenFileDialog).
                    f = new SaveFileDialog();
                    f.Title = "エクスポート先のCSVファイル名を指定してください。";
                }
                else
                {
                    f = new OpenFileDialog();
                    f.Title = "インポートするCSVファイルを指定してください。";
                }
                f.FileName = "";
                f.Filter = "CSVファイル(*.csv)|*.csv";
                f.CheckPathExists = true;
                f.RestoreDirectory = true;

                //OKを押し場合のみ設定
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text raises txt_file_path_TextChanged, which checks the header
                    // for an import file.
                    txt_file_path.Text = f.FileName;
                }
                f.Dispose();
            }
            catch (Exception msg)
            {
                Logs_MessageBox.Show(msg.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 処理ファイル名変更イベント（インポートの場合は1行目の項目名を確認）
        /// </summary>
        private void txt_file_path_TextChanged(object sender, EventArgs e)
        {
            if (txt_file_path.Text != "")
            {
                if (rbtn_import.Checked)
                {
                    if (!read_csv_header())
                    {
                        // Clearing the text raises this handler again, but an empty path does
                        // nothing, so there is no loop.
                        txt_file_path.Text = "";
                        btn_next.Enabled = false;
                        return;
                    }
                }
                btn_next.Enabled = true;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// CSVファイルの読込準備（Shift-JIS、カンマ区切り、ダブルクォート囲み）
        /// </summary>
        private TextFieldParser open_csv()
        {
            // The caller owns the returned parser and must dispose it; with quoted fields, commas
            // and doubled quotes inside a field are read as data.
            TextFieldParser parser = new TextFieldParser(txt_file_path.Text, sjis);
            parser.TextFieldType = FieldType.Delimited;
            parser.SetDelimiters(",");
            parser.HasFieldsEnclosedInQuotes = true;
            return parser;
        }

        /// <summary>
        /// インポートするCSVファイルの項目名確認
        /// </summary>
        private bool read_csv_header()
        {
            try
            {
                string[] header;
                using (TextFieldParser parser = open_csv())
                {
                    header = parser.ReadFields();
                }
                // The comparison is exact, case-sensitive and order-sensitive: a file with
                // "name,id,…" or one column extra is refused, and an empty file (ReadFields
                // returns null) is refused too.
                if (header == null || string.Join(",", header) != string.Join(",", kokyaku_cols))
                {
                    Logs_MessageBox.Show("このファイルは、ひかりFAX電話CTIクライアントの顧客データのCSVファイルではありません。\r\n（1行目の項目名が違います）", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception msg)
            {
                Logs_MessageBox.Show(msg.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// 顧客データのエクスポート
        /// </summary>
        private void csv_export()
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                DataSet ds = new DataSet();
                using (SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data))
                {
                    cn.Open();
                    // Listing kokyaku_cols in the SELECT makes row[i] below line up with
                    // kokyaku_cols[i] and with the header.
                    string sql = "SELECT " + string.Join(", ", kokyaku_cols) + " FROM m_kokyaku ORDER BY id";
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, cn))
                    {
                        adapter.Fill(ds);
                    }
                    cn.Close();
                }

                using (StreamWriter sw = new StreamWriter(txt_file_path.Text, false, sjis))
                {
                    // false in the StreamWriter overwrites any existing file, and the header
                    // written here is the exact line read_csv_header later expects.
                    sw.WriteLine(string.Join(",", kokyaku_cols));
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        string[] fields = new string[kokyaku_cols.Length];
                        for (int i = 0; i < kokyaku_cols.Length; i++)
                        {
                            // Every field is quoted and inner quotes doubled: a"b is written as
                            // "a""b". A null column becomes "" through DBNull's ToString, which
                            // the import turns back into null.
                            fields[i] = "\"" + row[i].ToString().Replace("\"", "\"\"") + "\"";
                        }
                        sw.WriteLine(string.Join(",", fields));
                    }
                }

                // Reached only when the query and the whole write succeeded; any exception
                // replaces this with the error text.
                txt_syorijyokyou.Text = "顧客データ " + ds.Tables[0].Rows.Count + " 件をエクスポートしました。";
            }
            catch (Exception msg)
            {
                txt_syorijyokyou.Text = msg.Message + "\r\n顧客データのエクスポートに失敗しました。";
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 顧客データのインポート（登録済みの顧客IDは更新、それ以外は追加）
        /// </summary>
        private void csv_import()
        {
            Cursor.Current = Cursors.WaitCursor;

            int ins_cnt = 0;
            int upd_cnt = 0;

            string set_list = "";
            string val_list = "";
            // Starts at 1 so id is left out of the SET list: "name = @name, name_kana =
            // @name_kana, …", with id used only in the WHERE clause.
            for (int i = 1; i < kokyaku_cols.Length; i++)
            {
                set_list += (i > 1 ? ", " : "") + kokyaku_cols[i] + " = @" + kokyaku_cols[i];
            }
            for (int i = 0; i < kokyaku_cols.Length; i++)
            {
                // Starts at 0 so the INSERT values include @id, in the same order as the column
                // list built from kokyaku_cols.
                val_list += (i > 0 ? ", " : "") + "@" + kokyaku_cols[i];
            }

            using (SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data))
            {
                cn.Open();
                // All rows go through one transaction, so one bad row undoes the whole import and
                // the shown counts apply only after Commit.
                SqlCeTransaction ct = cn.BeginTransaction();
                SqlCeCommand cm = cn.CreateCommand();
                cm.Transaction = ct;

                try
                {
                    using (TextFieldParser parser = open_csv())
                    {
                        //1行目（項目名）はファイル指定時に確認済み
                        parser.ReadFields();

                        while (!parser.EndOfData)
                        {
                            // Read before ReadFields so the message names the line where this
                            // record starts; a quoted field running over several lines moves
                            // LineNumber more than one.
                            long line_no = parser.LineNumber;
                            string[] fields = parser.ReadFields();
                            // A row with too few or too many fields aborts the import; the throw
                            // is caught below and everything is rolled back.
                            if (fields.Length != kokyaku_cols.Length)
                            {
                                throw new Exception(line_no + "行目の項目数が違います。");
                            }

                            // One command object is reused for every row, so the parameters from
                            // the previous row are cleared first.
                            cm.Parameters.Clear();
                            // int.Parse throws for an empty or non-numeric id, which rolls back
                            // the whole import like any other error.
                            cm.Parameters.AddWithValue("@id", int.Parse(fields[0]));
                            cm.CommandText = "SELECT COUNT(*) FROM m_kokyaku WHERE id = @id";
                            // The count runs inside the transaction, so an id repeated later in
                            // the file finds the row inserted earlier and is updated and counted
                            // as an update.
                            bool exists = Convert.ToInt32(cm.ExecuteScalar()) > 0;

                            for (int i = 1; i < kokyaku_cols.Length; i++)
                            {
                                // An empty field becomes DBNull, so blank CSV cells are stored as
                                // null; the other values are passed as strings.
                                cm.Parameters.AddWithValue("@" + kokyaku_cols[i], fields[i] == "" ? (object)DBNull.Value : fields[i]);
                            }

                            // The same parameter set, @id plus one per remaining column, serves
                            // both the UPDATE and the INSERT text chosen here.
                            if (exists)
                            {
                                cm.CommandText = "UPDATE m_kokyaku SET " + set_list + " WHERE id = @id";
                                upd_cnt++;
                            }
                            else
                            {
                                cm.CommandText = "INSERT INTO m_kokyaku (" + string.Join(", ", kokyaku_cols) + ") VALUES (" + val_list + ")";
                                ins_cnt++;
                            }
                            cm.ExecuteNonQuery();
                        }
                    }

                    // Only a commit makes the rows permanent; the counts show what was written in
                    // this run.
                    ct.Commit();
                    txt_syorijyokyou.Text = "顧客データをインポートしました。\r\n\r\n追加: " + ins_cnt + " 件\r\n更新: " + upd_cnt + " 件";
                }
                catch (Exception msg)
                {
                    // After the rollback the status text shows the error instead of counts, since
                    // nothing from the file was kept.
                    ct.Rollback();
                    txt_syorijyokyou.Text = msg.Message + "\r\n顧客データのインポートに失敗しました。";
                }
                finally
                {
                    cn.Close();
                }
            }

            Cursor.Current = Cursors.Default;
        }
        #endregion
    }
}
