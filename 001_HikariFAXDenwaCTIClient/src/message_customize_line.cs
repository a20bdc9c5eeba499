/*
 * Edits a subject and body template stored as the row with BUNSHO_ID '01' in the SQL Server
 * Compact table M_SOUSHIN_BUNSHO_LINE. On load the stored text is read into Txt_Kenmei and
 * Txt_Honbun. The many placeholder buttons insert {{...}} tokens at the caret of whichever of the
 * two boxes was last focused, which the Enter and Leave handlers track in active_text. The update
 * button asks for confirmation and checks that a subject is present. It then counts the '01' row
 * and either updates it or inserts it, each in its own connection and transaction, and closes the
 * form on success. Errors are shown through Logs_MessageBox and reach callers as a false or -1
 * return.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class message_customize_line
    {
        /// <summary>
        /// InitializeComponent builds the controls and wires the Load, Shown, Click, Enter and
        /// Leave handlers below, so it must run before the form is shown.
        /// </summary>
        public message_customize_line()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Target box for the placeholder buttons: 1 means Txt_Kenmei, 2 means Txt_Honbun and 0
        /// means neither, in which case those buttons do nothing. The Enter handlers set it and the
        /// Leave handlers clear it unless focus moved to a placeholder button.
        /// </summary>
        private int active_text = 0;

        // 初期処理
        private void Log_Sysytem_Load(System.Object sender, System.EventArgs e)
        {
            // The wait cursor covers the database read; the early return and the normal end both
            // put the default cursor back.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 初期処理
                if (!pFBol_Init())
                {
                    // pFBol_Init has already shown its error, so only the cursor is restored and
                    // the initial focus step is skipped.
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Gives the first focus to the subject box; Log_Sysytem_Shown runs later and moves
                // focus to the update button.
                this.ActiveControl = Txt_Kenmei;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        // 初期化
        private bool pFBol_Init()
        {
            // Stays false only if an exception is thrown in the block below. A failed row count
            // does not make it false, because that check shows its own error and returns -1, which
            // just skips loading.
            var returnValue = false;
            System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(Properties.Settings.Default.App_Data);

            try
            {
                // Both boxes are cleared first, so the form opens blank when no '01' row exists or
                // the count fails.
                this.Txt_Kenmei.Text = "";
                this.Txt_Honbun.Text = "";

                // Text is loaded only when the count is above zero; both 0 and the -1 error value
                // leave the boxes empty.
                if (pFBol_DB_DataExistCheck() > 0)
                {
                    // DBオープン
                    cn.Open();
                    DataSet ds = new DataSet();

                    // LINEメッセージ件名及び本文取得
                    string strSQL = null;
                    // This SELECT has no BUNSHO_ID filter; only the first row it returns is used
                    // below.
                    strSQL = "SELECT\r\n";
                    strSQL += "Kenmei,\r\n";
                    strSQL += "Honbun\r\n";
                    strSQL += "FROM M_SOUSHIN_BUNSHO_LINE\r\n";

                    // Fill leaves an already open connection open; it is closed after the read and
                    // again in finally.
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(strSQL, cn))
                    {
                        adapter.Fill(ds);
                        adapter.Dispose();
                    }

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // DBNull, which sql_param writes for blank text, becomes an empty string
                        // through ToString.
                        this.Txt_Kenmei.Text = ds.Tables[0].Rows[0]["Kenmei"].ToString();
                        this.Txt_Honbun.Text = ds.Tables[0].Rows[0]["Honbun"].ToString();
                    }

                    // DBクローズ
                    cn.Close();
                }

                returnValue = true;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Also releases the connection when an exception skipped the Close above; closing
                // an already closed ADO.NET connection does not throw.
                if (cn is object)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }

            return returnValue;
        }

        // 更新ボタン押下
        private void Btn_Input_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Cancel does nothing. On OK the check, the save and the close run in order, and a
                // failed step stops the sequence with the form still open and the typed text kept.
                if (Logs_MessageBox.Show("更新してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    // 入力精度チェック
                    if (!pFBol_InpCheck())
                    {
                        // The input check has already warned and put focus back on the subject.
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // データベース登録
                    if (!pFBol_DB_Touroku())
                    {
                        // The save methods show their own errors; the form stays open so the user
                        // can press update again.
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // 画面クローズ
                    this.Close();

                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        // データベース登録
        private bool pFBol_DB_Touroku()
        {
            // Row count from pFBol_DB_DataExistCheck: -1 when the query failed, otherwise the
            // number of '01' rows.
            var DataExistCount = default(int);

            try
            {
                // データ存在チェック
                DataExistCount = pFBol_DB_DataExistCheck();
                // A failed count has already been reported, so nothing is written and false goes
                // back to the click handler.
                if (DataExistCount < 0)
                {
                    return false;
                }

                // レコードあり→分
                if (DataExistCount > 0)
                {
                    // データベース更新処理
                    if (!pFBol_UpdateDB())
                    {
                        return false;
                    }
                }
                // レコード無し→分
                else
                {
                    // データベース登録処理
                    if (!pFBol_InsertDB())
                    {
                        return false;
                    }
                }

                // Reached only when the chosen UPDATE or INSERT method returned true.
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // 入力チェック
        private bool pFBol_InpCheck()
        {
            // Only the subject is required. An empty body is allowed and is stored as DBNull
            // through sql_param.
            try
            {
                // 件名未入力チェック
                if (string.IsNullOrEmpty(this.Txt_Kenmei.Text))
                {
                    Logs_MessageBox.Show("件名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Focus goes back to the subject box so the user can type it at once.
                    this.Txt_Kenmei.Focus();
                    return false;
                }

                // A subject made only of spaces is not empty to IsNullOrEmpty and reaches this
                // line; sql_param then stores it as DBNull.
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // データベースに登録
        private bool pFBol_InsertDB()
        {
            var returnValue = false;

            // The connection and transaction open before the try, so an exception from Open or
            // BeginTransaction is caught in pFBol_DB_Touroku, not in this method.
            System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            System.Data.SqlServerCe.SqlCeTransaction tran = cn.BeginTransaction();

            System.Data.SqlServerCe.SqlCeCommand cmd = cn.CreateCommand();
            // Enlisting the command ties the INSERT to tran, so the Commit and Rollback below
            // apply to it.
            cmd.Transaction = tran;

            try
            {

                // 登録SQL作成
                string strSQL = null;

                strSQL = "INSERT INTO M_SOUSHIN_BUNSHO_LINE (\r\n";
                strSQL += "BUNSHO_ID,\r\n";
                strSQL += "Kenmei,\r\n";
                strSQL += "Honbun,\r\n";
                strSQL += "Ins_Date,\r\n";
                strSQL += "Upd_Date\r\n";
                strSQL += ") VALUES (\r\n";
                // BUNSHO_ID is fixed at '01', the same key that pFBol_DB_DataExistCheck counts and
                // pFBol_UpdateDB targets, so an insert from here and a later update address the
                // same row.
                strSQL += "'01',\r\n";
                strSQL += "@Kenmei,\r\n";
                strSQL += "@Honbun,\r\n";
                // Both dates are spliced in as literal text from sql_atai mode 4, which keeps only
                // the date part, so the time of day from DateTime.Now is dropped.
                strSQL += sql_atai(DateTime.Now.ToString(), 4) + ",\r\n";
                strSQL += sql_atai(DateTime.Now.ToString(), 4) + "\r\n";
                strSQL += ")\r\n";

                cmd.CommandText = strSQL;
                // Subject and body go in as parameters; sql_param turns empty or space-only text
                // into DBNull.
                cmd.Parameters.AddWithValue("@Kenmei", sql_param(Txt_Kenmei.Text));
                cmd.Parameters.AddWithValue("@Honbun", sql_param(Txt_Honbun.Text));
                cmd.ExecuteNonQuery();

                tran.Commit();

                returnValue = true;

            }
            catch (Exception ex)
            {
                // Rollback discards the INSERT. The error is shown and false is returned, which
                // keeps the form open.
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cn is object)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }

            // True only after a successful commit.
            return returnValue;
        }

        // データベースを更新
        private bool pFBol_UpdateDB()
        {
            var returnValue = false;

            // Opened outside the try for the same reason as in pFBol_InsertDB: an exception from
            // Open or BeginTransaction is caught by the caller.
            System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            System.Data.SqlServerCe.SqlCeTransaction tran = cn.BeginTransaction();

            System.Data.SqlServerCe.SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {

                // 登録SQL作成
                string strSQL = null;

                // Only Kenmei, Honbun and Upd_Date change; Ins_Date keeps the value written when
                // the row was inserted.
                strSQL = "UPDATE M_SOUSHIN_BUNSHO_LINE SET\r\n";
                strSQL += "Kenmei = @Kenmei,\r\n";
                strSQL += "Honbun = @Honbun,\r\n";
                // Upd_Date gets the same date-only literal that the insert uses.
                strSQL += "Upd_Date = " + sql_atai(DateTime.Now.ToString(), 4) + "\r\n";
                // Same fixed key '01' that the existence check counted before this method was
                // chosen.
                strSQL += "WHERE BUNSHO_ID = '01'\r\n";

                cmd.CommandText = strSQL;
                cmd.Parameters.AddWithValue("@Kenmei", sql_param(Txt_Kenmei.Text));
                cmd.Parameters.AddWithValue("@Honbun", sql_param(Txt_Honbun.Text));
                cmd.ExecuteNonQuery();

                tran.Commit();

                returnValue = true;

            }
            catch (Exception ex)
            {
                // Rollback leaves the stored row as it was before the click; the error is shown
                // and false is returned.
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cn is object)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }

            return returnValue;
        }

        // データチェック
        private int pFBol_DB_DataExistCheck()
        {

            // -1 is the failure value. pFBol_DB_Touroku stops on it, and pFBol_Init treats it like
            // a missing row.
            int returnValue = -1;

            // DB接続
            System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(Properties.Settings.Default.App_Data);
            try
            {
                cn.Open();
                string strSQL = null;
                strSQL = "SELECT COUNT(*) FROM M_SOUSHIN_BUNSHO_LINE\r\n";
                strSQL += "WHERE BUNSHO_ID = '01'\r\n";

                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(strSQL, cn);

                // 件数として取得
                returnValue = (int)cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                // The error is shown here, so callers only test for -1.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cn is object)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }

            // -1 if Open, the command or the cast threw; otherwise the count.
            return returnValue;

        }

        // パラメータ値（空白のみはnull）
        private object sql_param(string atai)
        {
            // Returns DBNull for null, empty or whitespace-only text, and the text itself
            // otherwise. TrimEnd is used only for the test: "   " gives DBNull, while " abc " is
            // passed on with its spaces kept.
            if (string.IsNullOrEmpty(atai) || atai.TrimEnd().Length == 0)
            {
                return DBNull.Value;
            }

            return atai;
        }

        /// <summary>
        /// Builds a SQL literal as text for splicing straight into a statement. Null, empty or
        /// whitespace-only input gives the unquoted keyword null. Modes 1 and 3 and any unknown
        /// mode wrap the text in single quotes, mode 2 returns it bare, and mode 4 parses it as a
        /// date. Only mode 4 is used in this class.
        /// </summary>
        private string sql_atai(object atai, int mode) // 必須項目用の関数
        {
            var returnValue = "";

            if (atai == null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                // The null keyword is returned without quotes so the column gets SQL NULL rather
                // than the word.
                return "null";
            }
            else
            {
                switch (mode)
                {
                    case 1:
                        {
                            returnValue = "'" + atai.ToString() + "'";
                            break;
                        }
                    case 2:
                        {
                            returnValue = atai.ToString();
                            break;
                        }
                    case 3:
                        {
                            returnValue = "'" + atai.ToString() + "'";
                            break;
                        }
                    case 4:
                        {
                            // Mode 4 passes the value through DateTime.Parse and
                            // ToShortDateString, both in the current culture, and quotes the
                            // result, so only the date part reaches the SQL. A string that does
                            // not parse throws FormatException out of this method.
                            DateTime DT = DateTime.Parse(atai.ToString());
                            returnValue = "'" + DT.ToShortDateString().ToString() + "'";
                            break;
                        }

                    default:
                        {
                            returnValue = "'" + atai.ToString() + "'";
                            break;
                        }
                }

                return returnValue;
            }
        }

        // 画面表示時
        private void Log_Sysytem_Shown(System.Object sender, System.EventArgs e)
        {
            // Shown runs after Load, so this replaces the focus Load gave to the subject box. The
            // update button is not in the Leave handlers' lists, so active_text is 0 here and the
            // placeholder buttons do nothing until the user clicks into a box.
            this.btn_touroku.Focus();
        }

        private void Txt_Kenmei_Enter(object sender, EventArgs e)
        {
            // Makes the subject box the target of the placeholder buttons.
            this.active_text = 1;
        }
        /// <summary>
        /// Reads the name of the form's active control. When it is one of the listed placeholder
        /// buttons, active_text is kept so that button's Click handler still knows which box to
        /// write into.
        /// </summary>
        private void Txt_Kenmei_Leave(object sender, EventArgs e)
        {
            // フォーカス戻さないボタン除外
            switch (ActiveControl.Name)
            {
                case "btn_tyakushin_nichiji":
                case "btn_denwa_bangou":
                case "btn_kokyaku_ID":
                case "btn_kaisya_name":
                case "btn_tantousya_name":
                case "btn_jikyoku_bangou":
                case "btn_syubetsu":
                case "btn_email_1":
                case "btn_email_2":
                case "btn_keitai_tel":
                case "btn_kensaku":
                case "btn_url":
                case "btn_busho":
                case "btn_yakusyoku":
                case "btn_corp_furigana":
                case "btn_tantou_furigana":
                case "btn_s_date":
                case "btn_sex":
                case "btn_yubin":
                case "btn_jyusho_1":
                case "btn_jyusho_2":
                case "btn_tel_1":
                case "btn_tel_2":
                case "btn_tel_3":
                case "btn_fax":
                case "btn_ip_tel":
                case "btn_renrakusaki":
                case "btn_renraku_houhou":
                case "btn_memo":
                    return;
            }
            // Any other destination, such as the body box or the update button, clears the target.
            // When focus moves to the other box, its Enter handler then sets that box's index.
            this.active_text = 0;
        }
        private void Txt_Honbun_Enter(object sender, EventArgs e)
        {
            // Makes the body box the target of the placeholder buttons.
            this.active_text = 2;
        }
        /// <summary>
        /// Same button list as Txt_Kenmei_Leave. A new placeholder button needs adding to both
        /// lists, or clicking it clears the target before its Click handler runs.
        /// </summary>
        private void Txt_Honbun_Leave(object sender, EventArgs e)
        {
            // フォーカス戻さないボタン除外
            switch (ActiveControl.Name)
            {
                case "btn_tyakushin_nichiji":
                case "btn_denwa_bangou":
                case "btn_kokyaku_ID":
                case "btn_kaisya_name":
                case "btn_tantousya_name":
                case "btn_jikyoku_bangou":
                case "btn_syubetsu":
                case "btn_email_1":
                case "btn_email_2":
                case "btn_keitai_tel":
                case "btn_kensaku":
                case "btn_url":
                case "btn_busho":
                case "btn_yakusyoku":
                case "btn_corp_furigana":
                case "btn_tantou_furigana":
                case "btn_s_date":
                case "btn_sex":
                case "btn_yubin":
                case "btn_jyusho_1":
                case "btn_jyusho_2":
                case "btn_tel_1":
                case "btn_tel_2":
                case "btn_tel_3":
                case "btn_fax":
                case "btn_ip_tel":
                case "btn_renrakusaki":
                case "btn_renraku_houhou":
                case "btn_memo":
                    return;
            }
            this.active_text = 0;
        }

        /// <summary>
        /// All placeholder handlers follow this pattern. SelectedText replaces the selection with
        /// the token, or inserts it at the caret when nothing is selected. For example, a body of
        /// "着信: " with the caret at the end becomes "着信: {{着信日時}}". Focus then returns to the same
        /// box, so the next button still writes there. When active_text is 0, nothing is inserted.
        /// </summary>
        private void btn_tyakushin_nichiji_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{着信日時}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{着信日時}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Same pattern with the {{電話番号}} token.
        /// </summary>
        private void btn_denwa_bangou_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{電話番号}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{電話番号}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_kokyaku_ID_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{顧客ID}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{顧客ID}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_kaisya_name_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{会社名}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{会社名}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_tantousya_name_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{担当者名}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{担当者名}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_jikyoku_bangou_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{自局番号}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{自局番号}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_syubetsu_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{種別}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{種別}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Wired to btn_email_1 and inserts the {{電子メール1}} token.
        /// </summary>
        private void btn_email_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{電子メール1}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{電子メール1}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Wired to btn_email_2; it differs from btn_email_Click only in its token.
        /// </summary>
        private void btn_email_2_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{電子メール2}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{電子メール2}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_keitai_tel_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{携帯電話}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{携帯電話}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Wired to btn_kensaku; the token text is the same as the button's label.
        /// </summary>
        private void btn_kensaku_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{電話番号検索サイトのリンク}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{電話番号検索サイトのリンク}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Wired to btn_url and inserts a token written with full-width ＵＲＬ characters, so
        /// templates must use that exact spelling.
        /// </summary>
        private void btn_kensaku_2_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{ＵＲＬ}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{ＵＲＬ}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Wired to btn_busho and inserts the {{部署}} token.
        /// </summary>
        private void btn_kensaku_3_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{部署}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{部署}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Wired to btn_yakusyoku and inserts the {{役職}} token.
        /// </summary>
        private void btn_kensaku_4_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{役職}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{役職}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// The furigana buttons are wider in the designer but follow the same insertion pattern.
        /// </summary>
        private void btn_corp_furigana_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{会社名ふりがな}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{会社名ふりがな}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_tantou_furigana_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{担当者ふりがな}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{担当者ふりがな}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_s_date_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{生年月日}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{生年月日}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_sex_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{性別}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{性別}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_yubin_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{郵便番号}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{郵便番号}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_jyusho_1_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                // The token uses a full-width digit, matching the button label 住所１.
                Txt_Kenmei.SelectedText = "{{住所１}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{住所１}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_jyusho_2_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{住所２}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{住所２}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_tel_1_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                // The phone tokens use ASCII digits, unlike the address tokens above.
                Txt_Kenmei.SelectedText = "{{電話1}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{電話1}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_tel_2_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{電話2}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{電話2}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_tel_3_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{電話3}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{電話3}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_fax_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{FAX}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{FAX}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_ip_tel_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{IP電話}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{IP電話}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_renrakusaki_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{連絡先}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{連絡先}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_renraku_houhou_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{連絡方法}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{連絡方法}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Inserts {{メモ}}; like the other placeholder handlers, it does nothing unless a box is the
        /// current target.
        /// </summary>
        private void btn_memo_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{メモ}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{メモ}}";
                Txt_Honbun.Focus();
            }
        }
    }
}
