/*
 * Shows the mail history of up to three mail accounts, one tab and one grid per account, read from
 * a local SQL Server Compact database, and opens a chosen mail as an .eml file. The radio buttons,
 * a tab change and a one-minute timer all go through select_tyakusin_rireki_from_DB with a
 * row-limit prefix. That method fills only the grid on the selected tab and updates the status-bar
 * count. The delete button empties the selected tab's history table and reloads the newest 100
 * rows. Clicking a grid's button column fetches that mail from the account's POP3 or IMAP server
 * unless a saved copy exists, writes it under the user's Documents folder and opens it through the
 * shell. No state is kept in fields: the selected tab or the clicked grid decides which table,
 * folder and settings are used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using Hikari_FAX_Denwa_CTI_Client.Properties;
using System.Diagnostics;
using log4net;
using MailKit.Net.Imap;
using System.Drawing;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class MailRireki : Form
    {
        #region フィールド
        #endregion

        #region コンストラクタ
        /// <summary>
        /// InitializeComponent builds every control and wires every handler, including timer1,
        /// which the designer creates enabled with a 60000 ms interval. The history refresh
        /// therefore starts ticking once the form is shown, whether or not a radio button has been
        /// clicked yet.
        /// </summary>
        public MailRireki()
        {
            InitializeComponent();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 閉じるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_close_Click(object sender, EventArgs e)
        {
            // timer1 belongs to the designer's components container, so it is released in Dispose
            // together with the form.
            Close();
        }

        /// <summary>
        /// メール履歴表示画面Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MailRireki_Load(object sender, EventArgs e)
        {
            // 体験版か製品版かで表示を分ける
            if (Settings.Default.TM != "LD+FAX+CL")
            {
                // The settings value TM is compared as an exact, case-sensitive string. Any other
                // value, null included, gets the trial-mode title.
                this.Text = "ひかりFAX電話CTIクライアント\u3000メール履歴表示（体験版モード）";
            }
            else
            {
                // This is the same title text the designer sets, so the full-version case leaves
                // the caption unchanged.
                this.Text = "ひかりFAX電話CTIクライアント\u3000メール履歴表示";
            }

            // 直近100件を表示する
            this.rbtn_top100.Checked = true;
        }

        /// <summary>
        /// メール受信履歴表示
        /// </summary>
        /// <param name="top_n"></param>
        /// <returns></returns>
        private bool select_tyakusin_rireki_from_DB(string top_n)
        {
            // Stays false unless the try block runs to its end. Callers use false to stop, because
            // by then the error has already been shown.
            bool ret_boolean = false;

            // A new connection is made from the App_Data connection string on every call. Open
            // sits outside the try, so a failure to open is not shown here but propagates to the
            // caller, while using still disposes the connection.
            using (SqlCeConnection sql_conn = new SqlCeConnection(Settings.Default.App_Data))
            {
                sql_conn.Open();

                // At most one of the three blocks runs, because each checks for a different
                // selected tab. If no tab matches, nothing is queried and the method still returns
                // true.
                try
                {                    
                    // メール１
                    if (tabControl1.SelectedTab == tab_mail_1)
                    {
                        // top_n is spliced in directly after SELECT. "TOP 100\r\n" gives
                        // "SELECT\r\nTOP 100\r\nmail_rireki.mail_bi ...", and "" selects every
                        // row. kbn '1' becomes 受信 and '2' becomes 送信; any other value yields NULL.
                        // The LEFT JOIN keeps mails with no matching customer, leaving the three
                        // customer columns null. Rows come newest first by mail_bi.
                        string select_sql_tyakusin_rireki = @"SELECT
" + top_n + @"mail_rireki.mail_bi as メール日時,
CASE mail_rireki.kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,
mail_rireki.kenmei as 件名,
mail_rireki.uid as UID,
mail_rireki.mail_box as MAILBOX,
m_kokyaku.id as 顧客ID,
m_kokyaku.corp_name as 会社名,
m_kokyaku.name as 担当者名
FROM mail_rireki
LEFT JOIN m_kokyaku ON mail_rireki.id = m_kokyaku.id
ORDER BY mail_rireki.mail_bi DESC
";

                        // Receives one DataTable from the query, read as Tables[0] below.
                        DataSet ds = new DataSet();

                        // The connection is already open, so Fill uses it and leaves it open for
                        // the finally block to close.
                        using (SqlCeDataAdapter sql_conn_adap = new SqlCeDataAdapter(select_sql_tyakusin_rireki, sql_conn))
                        {
                            sql_conn_adap.Fill(ds);
                            sql_conn_adap.Dispose();
                        }

                        this.dgv_ichiran_1.ReadOnly = true;
                        // Rebinding regenerates the auto-created data columns, but the manually
                        // added button column survives. After the first load the grid holds 8 data
                        // columns plus the button, and later reloads keep that count. The column
                        // names come from the SQL aliases, so renaming an alias makes the
                        // Columns[...] lookups below fail inside the try.
                        this.dgv_ichiran_1.DataSource = ds.Tables[0];
                        // AllowUserToAddRows is false, so RowCount (shown in the status label
                        // below) equals the fetched rows. For example, TOP 100 on a table of 42
                        // rows shows "表示件数: 42件".
                        this.dgv_ichiran_1.RowHeadersWidth = 25;

                        // 列幅を設定
                        this.dgv_ichiran_1.Columns["メール日時"].Width = 120;
                        this.dgv_ichiran_1.Columns["区分"].Width = 60;
                        this.dgv_ichiran_1.Columns["件名"].Width = 264;
                        // UID and MAILBOX are hidden but must stay in the grid: the click handler
                        // reads both from the row's cells by these names.
                        this.dgv_ichiran_1.Columns["UID"].Width = 75;
                        this.dgv_ichiran_1.Columns["UID"].Visible = false;
                        this.dgv_ichiran_1.Columns["MAILBOX"].Width = 75;
                        this.dgv_ichiran_1.Columns["MAILBOX"].Visible = false;
                        // The visible widths 120+60+264+80+120+80, plus 75 for the button column
                        // and 25 for row headers, total 824, which fits the 843-pixel grid.
                        this.dgv_ichiran_1.Columns["顧客ID"].Width = 80;
                        this.dgv_ichiran_1.Columns["会社名"].Width = 120;
                        this.dgv_ichiran_1.Columns["担当者名"].Width = 80;
                        // メール日時カラムだけセル色を変える
                        this.dgv_ichiran_1.Columns["メール日時"].DefaultCellStyle.BackColor = Color.LightGreen;

                        // ボタン列Addは１回だけ
                        if (this.dgv_ichiran_1.Columns.Count < 9)
                        {
                            // ボタン列追加
                            DataGridViewButtonColumn dgv_vb = new DataGridViewButtonColumn();
                            // dgv_ichiran_CellContentClick recognises the button column only by
                            // this name, so the two must match.
                            dgv_vb.Name = "本文";    // ボタン列名
                            // With this set, every cell shows the column's Text rather than a
                            // per-row value.
                            dgv_vb.UseColumnTextForButtonValue = true;
                            dgv_vb.Text = "メール起動";

                            // Adding the button makes 9 columns. The preceding count check then
                            // stays false on every reload, so the button column is added only once
                            // per grid.
                            this.dgv_ichiran_1.Columns.Add(dgv_vb);

                            this.dgv_ichiran_1.Columns["本文"].Width = 75;
                            // Hidden columns still take display positions. With メール日時, 区分, 件名 and
                            // the hidden UID at 0–3, index 4 shows the button right after 件名.
                            this.dgv_ichiran_1.Columns["本文"].DisplayIndex = 4;
                        }

                        // 「表示件数：100件」
                        this.tssl_hyouji_kensu.Text = "表示件数: " + this.dgv_ichiran_1.RowCount.ToString() + "件";

                        // 初期画面表示時の選択行の削除
                        this.dgv_ichiran_1.CurrentCell = null;

                    }

                    // メール２
                    if (tabControl1.SelectedTab == tab_mail_2)
                    {
                        // Same query shape as the first block, but against mail2_rireki. The
                        // aliases must match the first block, because the column setup below looks
                        // them up by the same names.
                        string select_sql_tyakusin_rireki = @"SELECT
" + top_n + @"mail2_rireki.mail_bi as メール日時,
CASE mail2_rireki.kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,
mail2_rireki.kenmei as 件名,
mail2_rireki.uid as UID,
mail2_rireki.mail_box as MAILBOX,
m_kokyaku.id as 顧客ID,
m_kokyaku.corp_name as 会社名,
m_kokyaku.name as 担当者名
FROM mail2_rireki
LEFT JOIN m_kokyaku ON mail2_rireki.id = m_kokyaku.id
ORDER BY mail2_rireki.mail_bi DESC
";

                        // Filled only while the second tab is selected. The other grids keep
                        // whatever they last showed until their own tab is reloaded.
                        DataSet ds = new DataSet();

                        // Reuses the already open connection, which the finally block closes.
                        using (SqlCeDataAdapter sql_conn_adap = new SqlCeDataAdapter(select_sql_tyakusin_rireki, sql_conn))
                        {
                            sql_conn_adap.Fill(ds);
                            sql_conn_adap.Dispose();
                        }

                        this.dgv_ichiran_2.ReadOnly = true;
                        // Binding regenerates the 8 data columns and keeps the button column added
                        // on the first load.
                        this.dgv_ichiran_2.DataSource = ds.Tables[0];
                        this.dgv_ichiran_2.RowHeadersWidth = 25;

                        // 列幅を設定
                        this.dgv_ichiran_2.Columns["メール日時"].Width = 120;
                        this.dgv_ichiran_2.Columns["区分"].Width = 60;
                        this.dgv_ichiran_2.Columns["件名"].Width = 264;
                        // These hidden cells are what dgv_ichiran_2_CellContentClick reads to find
                        // the mail on the second account.
                        this.dgv_ichiran_2.Columns["UID"].Width = 75;
                        this.dgv_ichiran_2.Columns["UID"].Visible = false;
                        this.dgv_ichiran_2.Columns["MAILBOX"].Width = 75;
                        this.dgv_ichiran_2.Columns["MAILBOX"].Visible = false;
                        this.dgv_ichiran_2.Columns["顧客ID"].Width = 80;
                        this.dgv_ichiran_2.Columns["会社名"].Width = 120;
                        // Widths match the first grid so that all three tabs look the same.
                        this.dgv_ichiran_2.Columns["担当者名"].Width = 80;
                        // メール日時カラムだけセル色を変える
                        this.dgv_ichiran_2.Columns["メール日時"].DefaultCellStyle.BackColor = Color.LightGreen;

                        // ボタン列Addは１回だけ
                        if (this.dgv_ichiran_2.Columns.Count < 9)
                        {
                            // ボタン列追加
                            DataGridViewButtonColumn dgv_vb = new DataGridViewButtonColumn();
                            dgv_vb.Name = "本文";    // ボタン列名
                            dgv_vb.UseColumnTextForButtonValue = true;
                            dgv_vb.Text = "メール起動";

                            // The 9-column guard above means this runs only on the grid's first
                            // load.
                            this.dgv_ichiran_2.Columns.Add(dgv_vb);

                            this.dgv_ichiran_2.Columns["本文"].Width = 75;
                            // Index 4 again places the button just after 件名, behind the hidden
                            // UID.
                            this.dgv_ichiran_2.Columns["本文"].DisplayIndex = 4;
                        }

                        // 「表示件数：100件」
                        this.tssl_hyouji_kensu.Text = "表示件数: " + this.dgv_ichiran_2.RowCount.ToString() + "件";

                        // 初期画面表示時の選択行の削除
                        this.dgv_ichiran_2.CurrentCell = null;
                    }

                    // メール３
                    if (tabControl1.SelectedTab == tab_mail_3)
                    {
                        // Third copy of the query, reading mail3_rireki with identical aliases and
                        // the same customer join.
                        string select_sql_tyakusin_rireki = @"SELECT
" + top_n + @"mail3_rireki.mail_bi as メール日時,
CASE mail3_rireki.kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,
mail3_rireki.kenmei as 件名,
mail3_rireki.uid as UID,
mail3_rireki.mail_box as MAILBOX,
m_kokyaku.id as 顧客ID,
m_kokyaku.corp_name as 会社名,
m_kokyaku.name as 担当者名
FROM mail3_rireki
LEFT JOIN m_kokyaku ON mail3_rireki.id = m_kokyaku.id
ORDER BY mail3_rireki.mail_bi DESC
";

                        // Holds the third table's result. The grid is bound only while the third
                        // tab is active.
                        DataSet ds = new DataSet();

                        // Runs on the shared open connection; an error here jumps to the catch and
                        // the grid keeps its previous data.
                        using (SqlCeDataAdapter sql_conn_adap = new SqlCeDataAdapter(select_sql_tyakusin_rireki, sql_conn))
                        {
                            sql_conn_adap.Fill(ds);
                            sql_conn_adap.Dispose();
                        }

                        this.dgv_ichiran_3.ReadOnly = true;
                        // Rebinding keeps the manually added button column and regenerates the
                        // data columns.
                        this.dgv_ichiran_3.DataSource = ds.Tables[0];
                        this.dgv_ichiran_3.RowHeadersWidth = 25;

                        // 列幅を設定
                        this.dgv_ichiran_3.Columns["メール日時"].Width = 120;
                        this.dgv_ichiran_3.Columns["区分"].Width = 60;
                        this.dgv_ichiran_3.Columns["件名"].Width = 264;
                        // UID and MAILBOX stay hidden but present for
                        // dgv_ichiran_3_CellContentClick.
                        this.dgv_ichiran_3.Columns["UID"].Width = 75;
                        this.dgv_ichiran_3.Columns["UID"].Visible = false;
                        this.dgv_ichiran_3.Columns["MAILBOX"].Width = 75;
                        this.dgv_ichiran_3.Columns["MAILBOX"].Visible = false;
                        this.dgv_ichiran_3.Columns["顧客ID"].Width = 80;
                        this.dgv_ichiran_3.Columns["会社名"].Width = 120;
                        this.dgv_ichiran_3.Columns["担当者名"].Width = 80;
                        // メール日時カラムだけセル色を変える
                        this.dgv_ichiran_3.Columns["メール日時"].DefaultCellStyle.BackColor = Color.LightGreen;

                        // ボタン列Addは１回だけ
                        if (this.dgv_ichiran_3.Columns.Count < 9)
                        {
                            // ボタン列追加
                            DataGridViewButtonColumn dgv_vb = new DataGridViewButtonColumn();
                            dgv_vb.Name = "本文";    // ボタン列名
                            dgv_vb.UseColumnTextForButtonValue = true;
                            dgv_vb.Text = "メール起動";

                            // Added once; every later reload sees 9 columns and skips this block.
                            this.dgv_ichiran_3.Columns.Add(dgv_vb);

                            this.dgv_ichiran_3.Columns["本文"].Width = 75;
                            // Same display position as on the other two grids.
                            this.dgv_ichiran_3.Columns["本文"].DisplayIndex = 4;
                        }

                        // 「表示件数：100件」
                        this.tssl_hyouji_kensu.Text = "表示件数: " + this.dgv_ichiran_3.RowCount.ToString() + "件";

                        // 初期画面表示時の選択行の削除
                        this.dgv_ichiran_3.CurrentCell = null;
                    }

                    // Also reached when no tab matched and nothing was loaded.
                    ret_boolean = true;
                }
                catch (Exception ex)
                {
                    // Any failure in the query, the binding or a column lookup by alias ends up
                    // here. The message is shown with Logs_MessageBox.
                    Logs_MessageBox.Show(ex.Message, "エラー",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);

                    ret_boolean = false;
                }
                finally
                {
                    // Closes the connection on both success and error. The using block then
                    // disposes it.
                    sql_conn.Close();
                }
            }

            // True means the selected grid, if any, now shows the new rows.
            return ret_boolean;
        }

        /// <summary>
        /// SQLに埋め込む値の整形
        /// </summary>
        /// <param name="atai"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        private string sql_atai(object atai, int mode)
        {
            // Used only by the date mode to hold the text before parsing.
            string kirokubi = "";
            string ret_atai = "";

            // Null, empty and whitespace-only values (TrimEnd to length 0) all become the bare SQL
            // keyword null, without quotes. For example, ("   ", 3) returns null, not '   '.
            if (atai == null || String.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                return "null";
            }
            else
            {
                // mode = 1 "", mode = 2 なにもつけない, mode = 3 '', mode = 4 日付yyyy/MM/dd
                switch (mode)
                {
                    // Mode 1 wraps the text in single quotes, the same as mode 3 and any unlisted
                    // mode.
                    case 1:
                        ret_atai = "'" + atai.ToString() + "'";
                        break;
                    case 2:
                        // Mode 2 inserts the text as it stands, for numbers. For example, (5, 2)
                        // returns 5.
                        ret_atai = atai.ToString();
                        break;
                    case 3:
                        // For example, ("abc", 3) returns 'abc'.
                        ret_atai = "'" + atai.ToString() + "'";
                        break;
                    case 4:
                        kirokubi = atai.ToString();
                        // DateTime.Parse uses the current culture. Text it cannot parse throws
                        // FormatException to the caller.
                        DateTime dtDate = DateTime.Parse(kirokubi);
                        // ToShortDateString drops the time of day and uses the current culture's
                        // short date pattern, which is yyyy/MM/dd under a Japanese culture.
                        string date = dtDate.ToShortDateString();
                        ret_atai = "'" + date.ToString() + "'";
                        break;
                    default:
                        // Any mode outside 1–4 falls back to single-quoted text.
                        ret_atai = "'" + atai.ToString() + "'";
                        break;
                }
            }

            return ret_atai;
        }

        /// <summary>
        /// 保存フォルダ内のメールファイルのパスを取得
        /// </summary>
        /// <param name="dir_path_doc"></param>
        /// <param name="file_name"></param>
        /// <returns></returns>
        private static string get_eml_file_path(string dir_path_doc, string file_name)
        {
            // Resolving the base first gives an absolute, normalised directory to compare against.
            string base_path = Path.GetFullPath(dir_path_doc);
            // GetFullPath collapses ".." segments. For a base of C:\base\INBOX\, the name "123"
            // resolves to C:\base\INBOX\123.eml, while "..\x" resolves to C:\base\x.eml.
            string full_path = Path.GetFullPath(Path.Combine(base_path, file_name + @".eml"));

            // GetDirectoryName returns no trailing separator, so the base is trimmed before
            // comparing. The comparison is ordinal and ignores case. C:\base\INBOX\123.eml passes;
            // C:\base\x.eml, or a name containing a separator that lands in a subfolder, fails.
            if (!string.Equals(Path.GetDirectoryName(full_path),
                               base_path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                               StringComparison.OrdinalIgnoreCase))
            {
                // The calling click handler catches this in its general catch and shows the
                // message, so nothing is read or opened.
                throw new ArgumentException("メールのファイル名が不正です。");
            }

            // Callers use this exact path both for the existence check and for writing and opening
            // the file.
            return full_path;
        }

        /// <summary>
        /// 直近100件を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_top100_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the synchronous query and the grid rebind.
            Cursor.Current = Cursors.WaitCursor;

            // The "\r\n" puts TOP 100 on its own line ahead of the first column. False means the
            // query method has already shown the error.
            if (!select_tyakusin_rireki_from_DB("TOP 100\r\n"))
            {
                return;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 直近300を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_top300_Click(object sender, EventArgs e)
        {
            // Same flow as the 100-row option, with a larger limit.
            Cursor.Current = Cursors.WaitCursor;

            // Produces "SELECT\r\nTOP 300\r\n..." against the table of the selected tab.
            if (!select_tyakusin_rireki_from_DB("TOP 300\r\n"))
            {
                return;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 直近500件を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_top500_Click(object sender, EventArgs e)
        {
            // Same flow again, with a limit of 500.
            Cursor.Current = Cursors.WaitCursor;

            // Loads at most the 500 newest mails of the selected tab.
            if (!select_tyakusin_rireki_from_DB("TOP 500\r\n"))
            {
                return;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 全件を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_all_Click(object sender, EventArgs e)
        {
            // Can take the longest of the four options, because nothing limits the row count.
            Cursor.Current = Cursors.WaitCursor;

            // An empty prefix leaves no TOP clause, so every row of the selected tab's table is
            // loaded.
            if (!select_tyakusin_rireki_from_DB(""))
            {
                return;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// メール履歴削除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_del_rireki_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown during the confirmation and the delete; reset at the end of either the try
                // or the catch.
                Cursor.Current = Cursors.WaitCursor;

                // Prefix naming the account in the prompt. It stays empty if no tab matches, and
                // the prompt then reads without it.
                string mail_no = "";

                if (tabControl1.SelectedTab == tab_mail_1)
                {
                    mail_no = "メール１の";
                }
                else if (tabControl1.SelectedTab == tab_mail_2)
                {
                    mail_no = "メール２の";
                }
                else if (tabControl1.SelectedTab == tab_mail_3)
                {
                    mail_no = "メール３の";
                }

                // Only OK goes on to delete. Cancel leaves the data untouched and just resets the
                // cursor.
                if (Logs_MessageBox.Show(mail_no + "すべてのメール履歴を削除しますか？",
                                        "確認",
                                        MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // メール履歴全削除
                    if (delete_tyakushin_rireki_db())
                    {
                        // Setting Checked does not raise Click, so the reload is run explicitly
                        // next. The timer and tab handlers then follow the 100-row option too.
                        this.rbtn_top100.Checked = true;    // 再度、直近100を表示する

                        // 直近100件 表示
                        if (!select_tyakusin_rireki_from_DB("TOP 100\r\n"))
                        {
                            // On reload failure the error has already been shown, so the success
                            // message is skipped.
                            return;
                        }

                        // 削除しました。
                        Logs_MessageBox.Show("削除しました。",
                                                "確認",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                    }
                    else
                    {
                        // 削除できませんでした。
                        Logs_MessageBox.Show("削除できませんでした。",
                                                "確認",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                    }
                }

                // Reached after both OK and Cancel.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Catches anything not handled inside the helpers, such as a failure to open the
                // database.
                Logs_MessageBox.Show(ex.Message, "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);

                // Resets the cursor on the error path as well.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 選択中タブのメール履歴を全削除
        /// </summary>
        /// <returns></returns>
        private bool delete_tyakushin_rireki_db()
        {
            // True only after the DELETE has been committed.
            bool ret_boolean = false;

            using (SqlCeConnection sql_conn = new SqlCeConnection(Settings.Default.App_Data))
            {
                sql_conn.Open();
                // The DELETE runs in a transaction, so a failure rolls back instead of leaving the
                // table half-emptied.
                SqlCeTransaction sql_conn_tran = sql_conn.BeginTransaction();
                // The command is bound to the transaction so that Commit and Rollback cover its
                // statement.
                SqlCeCommand sql_conn_comm = sql_conn.CreateCommand();
                sql_conn_comm.Transaction = sql_conn_tran;

                try
                {
                    // The tab-to-table mapping is the same one the query method uses, so the
                    // delete always hits the table the user was looking at.
                    if (tabControl1.SelectedTab == tab_mail_1)
                    {
                        sql_conn_comm.CommandText = "DELETE FROM mail_rireki";
                    }
                    else if (tabControl1.SelectedTab == tab_mail_2)
                    {
                        sql_conn_comm.CommandText = "DELETE FROM mail2_rireki";
                    }
                    else if (tabControl1.SelectedTab == tab_mail_3)
                    {
                        sql_conn_comm.CommandText = "DELETE FROM mail3_rireki";
                    }
                    else
                    {
                        // With no matching tab, nothing is run or committed. The early return
                        // still passes through finally and using, which close and dispose the
                        // connection.
                        sql_conn?.Close();
                        return false;
                    }

                    // Removes every row. The affected count is ignored, so an already empty table
                    // still counts as success.
                    sql_conn_comm.ExecuteNonQuery();
                    // Only after this do the deleted rows disappear for the reload that follows.
                    sql_conn_tran.Commit();

                    ret_boolean = true;
                }
                catch (Exception ex)
                {
                    // Undoes the DELETE before the error is shown. Errors that occur before the
                    // command runs are rolled back the same way.
                    sql_conn_tran.Rollback();

                    Logs_MessageBox.Show(ex.Message, "エラー",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);

                    ret_boolean = false;
                }
                finally
                {
                    // Runs on every path, the early return included.
                    sql_conn.Close();
                }
            }
            // The button handler reloads and reports success only when this is true.
            return ret_boolean;
        }

        /// <summary>
        /// メール本文　header列ボタンをクリックしたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_ichiran_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // メール本文　header列ボタンをクリックしたとき
            try
            {
                // Wired only to dgv_ichiran_1, so every setting below belongs to the first account
                // and the saved files live under the mail folder.
                DataGridView dgv = (DataGridView)sender;

                // Header clicks arrive with RowIndex −1 and have no UID to open.
                if (e.RowIndex < 0) return;

                // Content clicks in any other column are ignored.
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    // SSL setting "1" selects TLS from the moment of connection. Any other value
                    // connects with no SSL or TLS.
                    var socket_option_value = MailKit.Security.SecureSocketOptions.None;
                    // The setting is compared as the exact string "1".
                    if (Properties.Settings.Default.RecvSvr_SSL == "1")
                    {
                        socket_option_value = MailKit.Security.SecureSocketOptions.SslOnConnect;
                    }

                    // AccountKbn "1" selects POP3; any other value, empty included, takes the IMAP
                    // branch.
                    if(Properties.Settings.Default.AccountKbn == "1")
                    {
                        // POP3
                        using (var client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            // The client's SyncRoot is held for the whole connect, fetch and
                            // disconnect sequence.
                            lock (client.SyncRoot)
                            {
                                // int.Parse throws FormatException for a non-numeric port setting.
                                // The general catch below shows that message.
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr,
                                                int.Parse(Properties.Settings.Default.RecvSvr_Port),
                                                socket_option_value);
                                // With XOAUTH2 removed, MailKit picks from the remaining
                                // mechanisms, which take the plain account name and password
                                // below.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");  // XOAUTH2か認証するかどうか
                                // An authentication failure throws and is shown by the general
                                // catch. using then disposes the client without the disconnect
                                // below.
                                client.Authenticate(Properties.Settings.Default.AccountNM,
                                                    Properties.Settings.Default.MPasswd);

                                // Personal resolves to the user's Documents folder.
                                string cmn_doc_folder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                // POP3 mails of the first account are always saved under a fixed
                                // INBOX subfolder of the mail folder.
                                string dir_path_doc = cmn_doc_folder + @"\Hikari FAX Denwa CTI Client\mail\INBOX\";
                                // The UID cell text becomes the file name. get_eml_file_path
                                // rejects any value that would resolve outside the folder.
                                string eml_path = get_eml_file_path(dir_path_doc, dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString());

                                // 受信メールを保存するファイルを確認
                                if (!File.Exists(eml_path))
                                {
                                    Cursor.Current = Cursors.WaitCursor;

                                    // POP3 has no lookup by stored id here, so every message on
                                    // the server is downloaded in turn and its Message-ID compared
                                    // with the UID cell. With 50 messages on the server, all 50
                                    // are fetched, even after a match.
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        var message = client.GetMessage(i);

                                        if(message.MessageId == dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString())
                                        {
                                            // Writes the matching message to the checked path. A
                                            // later match with the same id writes the same file
                                            // again.
                                            message.WriteTo(eml_path);
                                        }
                                    }

                                    Cursor.Current = Cursors.Default;
                                }

                                // Hands the .eml file to the shell's default handler. If no
                                // message matched, no file exists, and the error goes to the
                                // general catch.
                                Process.Start(eml_path);
                                // Sends QUIT before using disposes the client. An exception
                                // earlier skips this, and disposal then closes the connection.
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        // IMAP4
                        using (var client = new ImapClient())
                        {
                            // Holds SyncRoot across the whole IMAP exchange, as the POP3 branch
                            // does.
                            lock (client.SyncRoot)
                            {
                                // Uses the same server, port and socket options as the POP3
                                // branch. Only the protocol differs.
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr,
                                                int.Parse(Properties.Settings.Default.RecvSvr_Port),
                                                socket_option_value);

                                // As with POP3, OAuth is left out so the password login below is
                                // used.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");  // XOAUTH2か認証するかどうか
                                // A non-empty IMAP4_AccountNM overrides AccountNM, so the IMAP
                                // login name can differ from the POP3 one.
                                client.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM) ? Properties.Settings.Default.AccountNM : Properties.Settings.Default.IMAP4_AccountNM,
                                                    Properties.Settings.Default.MPasswd);

                                // For IMAP the stored UID is the server's numeric UID within its
                                // mailbox, unlike the Message-ID used by POP3.
                                string strUID = dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString();
                                long uid;
                                // A UID that is not a whole number cannot be fetched, so the error
                                // is shown and the handler returns. using still disposes the
                                // client.
                                if (!long.TryParse(strUID, out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                                    return;
                                }

                                // A row with an empty MAILBOX opens nothing. The handler just
                                // disconnects.
                                if(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString() != "")
                                {
                                    string cmn_doc_folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    // "/" in the mailbox name becomes "_", so "INBOX/Sent" is
                                    // saved under mail\INBOX_Sent\, while "INBOX.Sent" keeps its
                                    // dot.
                                    string dir_path_doc = cmn_doc_folder + @"\Hikari FAX Denwa CTI Client\mail\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + @"\";

                                    // 受信メールを保存するファイルを確認
                                    if (!File.Exists(dir_path_doc + dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString() + @".eml"))
                                    {
                                        // The raw mailbox name chooses how the folder is opened on
                                        // the server.
                                        string strMailBox = dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString();

                                        // Names not listed here fetch nothing. The later
                                        // Process.Start then targets a file that may not exist.
                                        switch (strMailBox)
                                        {
                                            case "INBOX":
                                                // Read-only access is enough, because nothing on the
                                                // server is changed.
                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);
                                                // If the UID no longer exists in the folder, MailKit
                                                // throws MessageNotFoundException, which gets its
                                                // own warning below.
                                                var message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                //メールを保存
                                                message.WriteTo(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                                break;
                                            // These six spellings cover both "." and "/" hierarchy
                                            // separators, with or without a prefix of INBOX.
                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":
                                                // The first personal namespace is taken as the root
                                                // of the account's folders.
                                                var folder = client.GetFolder(client.PersonalNamespaces[0]);
                                                // The MAILBOX text is looked up by name as a
                                                // subfolder of that root.
                                                var sentFolder = folder.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sentFolder.Open(MailKit.FolderAccess.ReadOnly);

                                                // Fetches by UID from the sent folder. A missing UID
                                                // raises the same not-found exception as for INBOX.
                                                var message2 = sentFolder.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                //メールを保存
                                                message2.WriteTo(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                                break;
                                        }
                                    }
                                    // Opens the saved copy, or the file just written, with its
                                    // default handler.
                                    Process.Start(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                }
                                // Reached only when the UID parsed. An exception skips it and
                                // leaves cleanup to using.
                                client.Disconnect(true);
                            }
                        }
                    }

                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                // Shown when the stored UID is gone from the server and no local copy exists. The
                // text walks the user through deleting the history and restarting so that it is
                // rebuilt.
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n【対処方法】\r\n\u3000１．メール履歴表示画面を開きます。\r\n\u3000２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n\u3000３．ひかりFAX電話CTIを再起動してください。\r\n\u3000４．再起動後、メール履歴が再構築されます。", "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

            }
            catch (Exception ex)
            {
                // Covers connection, login, path check and Process.Start errors alike.
                Logs_MessageBox.Show(ex.Message, "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// メール本文　header列ボタンをクリックしたとき②
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_ichiran_2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // メール本文　header列ボタンをクリックしたとき
            try
            {
                // Wired only to dgv_ichiran_2. The flow mirrors the first handler, but every
                // setting carries the suffix 2 and files live under mail2.
                DataGridView dgv = (DataGridView)sender;

                // Header-row clicks carry no mail and are ignored.
                if (e.RowIndex < 0) return;

                // Only the button column named 本文 starts a fetch.
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    var socket_option_value = MailKit.Security.SecureSocketOptions.None;
                    // The second account's own SSL flag, where "1" means TLS on connect.
                    if (Properties.Settings.Default.RecvSvr_SSL2 == "1")
                    {
                        socket_option_value = MailKit.Security.SecureSocketOptions.SslOnConnect;
                    }

                    // The second account's protocol choice, where "1" means POP3 and anything else
                    // means IMAP.
                    if (Properties.Settings.Default.AccountKbn2 == "1")
                    {
                        // POP3
                        using (var client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                // Server address and port come from the second account's settings.
                                // A bad port throws FormatException.
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr2,
                                                int.Parse(Properties.Settings.Default.RecvSvr_Port2),
                                                socket_option_value);
                                // Leaves the password-based mechanisms for the second account's
                                // login.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");  // XOAUTH2か認証するかどうか
                                // Login with the second account's name and password.
                                client.Authenticate(Properties.Settings.Default.AccountNM2,
                                                    Properties.Settings.Default.MPasswd2);

                                string cmn_doc_folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                // A separate mail2 tree means equal UID values from different
                                // accounts map to different files.
                                string dir_path_doc = cmn_doc_folder + @"\Hikari FAX Denwa CTI Client\mail2\INBOX\";
                                // The same containment check applies to the second account's
                                // folder.
                                string eml_path = get_eml_file_path(dir_path_doc, dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString());

                                // 受信メールを保存するファイルを確認
                                if (!File.Exists(eml_path))
                                {
                                    Cursor.Current = Cursors.WaitCursor;

                                    // Downloads every message on the second account's server to
                                    // find the matching Message-ID.
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        var message = client.GetMessage(i);

                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString())
                                        {
                                            message.WriteTo(eml_path);
                                        }
                                    }

                                    Cursor.Current = Cursors.Default;
                                }

                                // Opens the file, or throws into the general catch if no message
                                // matched.
                                Process.Start(eml_path);
                                // Polite disconnect. It is skipped on error, when disposal closes
                                // the socket instead.
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        // IMAP4
                        using (var client = new ImapClient())
                        {
                            // Same locking pattern as the POP3 branch.
                            lock (client.SyncRoot)
                            {
                                // Uses the second account's address, port and socket options.
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr2,
                                                int.Parse(Properties.Settings.Default.RecvSvr_Port2),
                                                socket_option_value);

                                client.AuthenticationMechanisms.Remove("XOAUTH2");  // XOAUTH2か認証するかどうか
                                // IMAP4_AccountNM2 takes precedence over AccountNM2 when it is
                                // set.
                                client.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM2) ? Properties.Settings.Default.AccountNM2 : Properties.Settings.Default.IMAP4_AccountNM2,
                                                    Properties.Settings.Default.MPasswd2);

                                string strUID = dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString();
                                long uid;
                                // A non-numeric UID cannot be fetched from IMAP, so the handler
                                // shows an error and stops.
                                if (!long.TryParse(strUID, out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                                    return;
                                }

                                // An empty MAILBOX means there is nothing to fetch or open.
                                if (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString() != "")
                                {
                                    string cmn_doc_folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    // The second account's mailbox folders sit under mail2, with
                                    // "/" mapped to "_".
                                    string dir_path_doc = cmn_doc_folder + @"\Hikari FAX Denwa CTI Client\mail2\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + @"\";

                                    // 受信メールを保存するファイルを確認
                                    if (!File.Exists(dir_path_doc + dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString() + @".eml"))
                                    {
                                        string strMailBox = dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString();

                                        // Recognises INBOX and the six sent-folder spellings. Any
                                        // other name fetches nothing.
                                        switch (strMailBox)
                                        {
                                            case "INBOX":
                                                // Opened read-only, since nothing on the server is
                                                // modified.
                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);
                                                var message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                //メールを保存
                                                message.WriteTo(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                                break;
                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":
                                                // Sent folders are resolved under the first personal
                                                // namespace of the second account.
                                                var folder = client.GetFolder(client.PersonalNamespaces[0]);
                                                var sentFolder = folder.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sentFolder.Open(MailKit.FolderAccess.ReadOnly);

                                                // A UID missing on the server throws
                                                // MessageNotFoundException.
                                                var message2 = sentFolder.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                //メールを保存
                                                message2.WriteTo(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                                break;
                                        }
                                    }
                                    // Opens the .eml file for the second account's mail.
                                    Process.Start(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                }
                                // Disconnect before disposal on the normal path.
                                client.Disconnect(true);
                            }
                        }
                    }

                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                // Same guidance as for the first account: the mail exists neither on the server
                // nor on disk.
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n【対処方法】\r\n\u3000１．メール履歴表示画面を開きます。\r\n\u3000２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n\u3000３．ひかりFAX電話CTIを再起動してください。\r\n\u3000４．再起動後、メール履歴が再構築されます。", "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

            }
            catch (Exception ex)
            {
                // Any other failure for the second account is shown as-is.
                Logs_MessageBox.Show(ex.Message, "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// メール本文　header列ボタンをクリックしたとき③
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_ichiran_3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // メール本文　header列ボタンをクリックしたとき
            try
            {
                // Wired only to dgv_ichiran_3. The flow is identical to the others, using the
                // settings with suffix 3 and the mail3 folder tree.
                DataGridView dgv = (DataGridView)sender;

                // A RowIndex of −1 marks the header row.
                if (e.RowIndex < 0) return;

                // Only the button column triggers a download.
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    var socket_option_value = MailKit.Security.SecureSocketOptions.None;
                    // The third account's SSL flag.
                    if (Properties.Settings.Default.RecvSvr_SSL3 == "1")
                    {
                        socket_option_value = MailKit.Security.SecureSocketOptions.SslOnConnect;
                    }

                    // The third account's protocol choice, where "1" means POP3.
                    if (Properties.Settings.Default.AccountKbn3 == "1")
                    {
                        // POP3
                        using (var client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                // Port text from the settings must be numeric, or FormatException
                                // is shown.
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr3,
                                                int.Parse(Properties.Settings.Default.RecvSvr_Port3),
                                                socket_option_value);
                                // Password login only, as for the other accounts.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");  // XOAUTH2か認証するかどうか
                                client.Authenticate(Properties.Settings.Default.AccountNM3,
                                                    Properties.Settings.Default.MPasswd3);

                                string cmn_doc_folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                // The third account's POP3 files sit under mail3\INBOX.
                                string dir_path_doc = cmn_doc_folder + @"\Hikari FAX Denwa CTI Client\mail3\INBOX\";
                                // Rejects UID text that would escape the folder.
                                string eml_path = get_eml_file_path(dir_path_doc, dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString());

                                // 受信メールを保存するファイルを確認
                                if (!File.Exists(eml_path))
                                {
                                    Cursor.Current = Cursors.WaitCursor;

                                    // A linear scan over every message of the third account's
                                    // server.
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        var message = client.GetMessage(i);

                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString())
                                        {
                                            message.WriteTo(eml_path);
                                        }
                                    }

                                    Cursor.Current = Cursors.Default;
                                }

                                // Opens the matched or already saved mail.
                                Process.Start(eml_path);
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        // IMAP4
                        using (var client = new ImapClient())
                        {
                            // Lock held for the whole IMAP session.
                            lock (client.SyncRoot)
                            {
                                client.Connect(Properties.Settings.Default.RecvSvr_Addr3,
                                                int.Parse(Properties.Settings.Default.RecvSvr_Port3),
                                                socket_option_value);

                                client.AuthenticationMechanisms.Remove("XOAUTH2");  // XOAUTH2か認証するかどうか
                                // IMAP4_AccountNM3 is preferred when set, falling back to
                                // AccountNM3.
                                client.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM3) ? Properties.Settings.Default.AccountNM3 : Properties.Settings.Default.IMAP4_AccountNM3,
                                                    Properties.Settings.Default.MPasswd3);

                                string strUID = dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString();
                                long uid;
                                // A UID that is not a number is treated as an internal error.
                                if (!long.TryParse(strUID, out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                                    return;
                                }

                                // Nothing is opened for rows without a mailbox name.
                                if (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString() != "")
                                {
                                    string cmn_doc_folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    // The third account's IMAP folders go under mail3, with "/"
                                    // mapped to "_".
                                    string dir_path_doc = cmn_doc_folder + @"\Hikari FAX Denwa CTI Client\mail3\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + @"\";

                                    // 受信メールを保存するファイルを確認
                                    if (!File.Exists(dir_path_doc + dgv.Rows[e.RowIndex].Cells[@"UID"].Value.ToString() + @".eml"))
                                    {
                                        string strMailBox = dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString();

                                        // The mailbox name decides whether the Inbox or a sent
                                        // subfolder is opened.
                                        switch (strMailBox)
                                        {
                                            case "INBOX":
                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);
                                                var message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                //メールを保存
                                                message.WriteTo(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                                break;
                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":
                                                // Sent folders are looked up under the first
                                                // personal namespace.
                                                var folder = client.GetFolder(client.PersonalNamespaces[0]);
                                                var sentFolder = folder.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sentFolder.Open(MailKit.FolderAccess.ReadOnly);

                                                var message2 = sentFolder.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                //メールを保存
                                                message2.WriteTo(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                                break;
                                        }
                                    }
                                    // Starts the default .eml handler on the saved file.
                                    Process.Start(dir_path_doc + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + @".eml");
                                }
                                // Ends the IMAP session on the normal path.
                                client.Disconnect(true);
                            }
                        }
                    }

                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                // Same rebuild instructions as for the other accounts.
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n【対処方法】\r\n\u3000１．メール履歴表示画面を開きます。\r\n\u3000２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n\u3000３．ひかりFAX電話CTIを再起動してください。\r\n\u3000４．再起動後、メール履歴が再構築されます。", "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

            }
            catch (Exception ex)
            {
                // Shows any remaining failure for the third account.
                Logs_MessageBox.Show(ex.Message, "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 一覧を1分おきに更新して表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Every 60000 ms (one minute) the grid on the selected tab is reloaded using whichever
            // limit is checked. Each reload also clears the grid's current cell, so the selection
            // is dropped once a minute.
            try
            {
                // 直近100件を表示
                if (this.rbtn_top100.Checked)
                {
                    // The handler is called directly, not through a click, and gets the timer as
                    // sender, which it ignores.
                    rbtn_top100_Click(sender, e);
                }
                else if (this.rbtn_top300.Checked)
                {
                    rbtn_top300_Click(sender, e);
                }
                else if (this.rbtn_top500.Checked)
                {
                    rbtn_top500_Click(sender, e);
                }
                else if (this.rbtn_all.Checked)
                {
                    // If no radio button is checked, no branch runs and nothing reloads.
                    rbtn_all_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                // Catches errors the handlers let through, such as a failure to open the database.
                Logs_MessageBox.Show(ex.Message, "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 表示する履歴を切り替えた場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The query fills only the selected tab's grid, so each switch reloads the newly shown
            // grid with the current limit. The status label then shows that grid's count.
            try
            {
                // 直近100件を表示
                if (this.rbtn_top100.Checked)
                {
                    // With the 100-row option checked, the newly shown tab gets its newest 100
                    // mails.
                    rbtn_top100_Click(sender, e);
                }
                else if (this.rbtn_top300.Checked)
                {
                    rbtn_top300_Click(sender, e);
                }
                else if (this.rbtn_top500.Checked)
                {
                    rbtn_top500_Click(sender, e);
                }
                else if (this.rbtn_all.Checked)
                {
                    // With the all-rows option checked, every mail of the new tab is loaded.
                    rbtn_all_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                // Errors during the tab-switch reload are shown here, and the tab stays selected.
                Logs_MessageBox.Show(ex.Message, "エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
