/*
 * Edits one stored notification message template: a subject, a body and a text-or-HTML send mode,
 * kept in the local SQL Server Compact table M_SOUSHIN_BUNSHO under BUNSHO_ID '01'. On Load,
 * pFBol_Init fills the controls from the table when pFBol_DB_DataExistCheck finds that row. On the
 * update button, Btn_Input_Click asks for confirmation, checks the subject, then lets
 * pFBol_DB_Touroku choose between insert and update from the same count, and closes the form only
 * on success. The field active_text records which text box was last in use, and the placeholder
 * buttons use it to insert a {{...}} token at that box's caret. The database helpers each open and
 * dispose their own connection and report failure by return value, with errors mostly caught and
 * shown through Logs_MessageBox.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class message_customize
    {
        /// <summary>
        /// Which text box receives placeholder tokens: 1 for the subject box, 2 for the body box, 0
        /// for neither, in which case every placeholder button does nothing. The Enter handlers set
        /// it, and the Leave handlers clear it unless focus moved to a placeholder button.
        /// </summary>
        int active_text = 0;

        public message_customize()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before Log_Sysytem_Shown. If pFBol_Init reports failure the form stays open showing
        /// whatever the controls hold; the wait cursor is reset on every path, including the early
        /// return.
        /// </summary>
        private void Log_Sysytem_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (pFBol_Init() == false)
                {
                    // カーソルを元に戻す
                    Cursor.Current = Cursors.Default;
                    return;
                }


                // Puts initial focus on the subject box, but Log_Sysytem_Shown later moves it to
                // the update button, so active_text is 0 until the user clicks into a box.
                this.ActiveControl = Txt_Kenmei;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // カーソルを元に戻す
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Returns false only when an exception is thrown while loading. If the existence check
        /// fails, it returns -1 and shows its own error, and this method still returns true with
        /// blank fields and TEXT mode selected.
        /// </summary>
        private bool pFBol_Init()
        {
            bool bolRetdat = false;


            SqlCeConnection Cnn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            try
            {

                // Defaults are set first, so a missing row leaves an empty subject and body with
                // TEXT mode selected.
                Txt_Kenmei.Text = "";
                Txt_Honbun.Text = "";
                Rbtn_Text_mail.Checked = true;
                Rbtn_Html_mail.Checked = false;



                // Reads only when the count of rows with BUNSHO_ID '01' is positive; 0 (no row
                // yet) and -1 (count failed) both keep the defaults.
                if (pFBol_DB_DataExistCheck() > 0)
                {
                    Cnn.Open();


                    DataSet ds = new DataSet();

                    String strWhere = null;
                    // The query has no WHERE clause, so it returns every row in the table, and
                    // only the first row is used below.
                    strWhere = "SELECT\r\n";
                    strWhere += "Kenmei,\r\n";
                    strWhere += "Honbun,\r\n";
                    strWhere += "Send_Mode\r\n";
                    strWhere += "FROM M_SOUSHIN_BUNSHO\r\n";

                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(strWhere, Cnn))
                    {

                        da.Fill(ds);
                        da.Dispose();

                    }

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Txt_Kenmei.Text = ds.Tables[0].Rows[0]["Kenmei"].ToString();
                        Txt_Honbun.Text = ds.Tables[0].Rows[0]["Honbun"].ToString();

                        // Send_Mode '1' selects HTML mail. Any other value, including a NULL
                        // column, which ToString turns into an empty string, selects TEXT mail.
                        // These codes match what pFBol_InsertDB and pFBol_UpdateDB write.
                        if (ds.Tables[0].Rows[0]["Send_Mode"].ToString() == "1")
                        {
                            Rbtn_Text_mail.Checked = false;
                            Rbtn_Html_mail.Checked = true;
                        }
                        else
                        {
                            Rbtn_Text_mail.Checked = true;
                            Rbtn_Html_mail.Checked = false;
                        }

                    }

                    Cnn.Close();
                }

                bolRetdat = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure alike; Close is repeated after the one inside the
                // try, and Dispose releases the connection.
                if (Cnn != null)
                {
                    Cnn.Close();
                    Cnn.Dispose();
                }
            }

            return bolRetdat;
        }

        /// <summary>
        /// Saves only after the user presses OK in the confirmation; Cancel does nothing.
        /// Validation runs before any database work, and the form closes only when the save
        /// succeeded, so a validation or database failure leaves the dialog open with the user's
        /// edits intact.
        /// </summary>
        private void Btn_Input_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (Logs_MessageBox.Show("更新してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                    // 入力チェック
                    if (pFBol_InpCheck() == false)
                    {
                        // カーソルを元に戻す
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // DB登録処理
                    if (pFBol_DB_Touroku() == false)
                    {
                        // カーソルを元に戻す
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    Close();
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // カーソルを元に戻す
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Chooses insert or update from the row count. -1 means the count query failed and its
        /// error was already shown, so nothing is written; a positive count updates the existing
        /// row; 0 inserts it. Example: on an empty table the first save sees 0 and inserts
        /// BUNSHO_ID '01', and each later save sees 1 and updates that row. Exceptions that escape
        /// the helpers, such as a failed Open in them, are caught here and shown.
        /// </summary>
        private bool pFBol_DB_Touroku()
        {
            int dbNodat;

            try
            {
                dbNodat = pFBol_DB_DataExistCheck();
                if (dbNodat < 0)
                {
                    return false;
                }
                else if (dbNodat > 0)
                {
                    // UPDATE
                    if (pFBol_UpdateDB() == false)
                    {
                        return false;
                    }
                }
                else
                {
                    // 新規登録
                    if (pFBol_InsertDB() == false)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The subject is the only required field, and the body may be empty. IsNullOrEmpty lets a
        /// whitespace-only subject through, and sql_param then stores it as NULL. On failure, focus
        /// returns to the subject box, whose Enter handler sets active_text back to 1.
        /// </summary>
        private bool pFBol_InpCheck()
        {
            try
            {
                if (string.IsNullOrEmpty(Txt_Kenmei.Text) == true)
                {
                    Logs_MessageBox.Show("件名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Txt_Kenmei.Focus();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        /// <summary>
        /// Writes the template as a new row with the fixed key '01' inside a transaction that is
        /// committed on success and rolled back on any exception. The connection is opened before
        /// the try block, so a failure to open propagates to pFBol_DB_Touroku rather than being
        /// handled here.
        /// </summary>
        private bool pFBol_InsertDB()
        {

            bool bolRetdat = false;
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();


            // トランザクションのセット
            SqlCeTransaction Trn = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = Trn;

            try
            {
                //***************************
                // INSERT文
                //***************************
                string sqlstr = null;
                sqlstr = "INSERT INTO M_SOUSHIN_BUNSHO (\r\n";
                sqlstr += "BUNSHO_ID,\r\n";
                sqlstr += "Kenmei,\r\n";
                sqlstr += "Honbun,\r\n";
                sqlstr += "Send_Mode,\r\n";
                sqlstr += "Ins_Date,\r\n";
                sqlstr += "Upd_Date\r\n";
                sqlstr += ") VALUES (\r\n";
                // The fixed key matches the one used by pFBol_UpdateDB and
                // pFBol_DB_DataExistCheck, so later saves find and rewrite this row.
                sqlstr += "'01',\r\n";
                sqlstr += "@Kenmei,\r\n";
                sqlstr += "@Honbun,\r\n";
                // Send_Mode is written as the literal '0' for TEXT and '1' for HTML, the codes
                // pFBol_Init reads back.
                if (Rbtn_Text_mail.Checked == true)
                {
                    sqlstr += "'0',\r\n";
                }
                else
                {
                    sqlstr += "'1',\r\n";
                }
                // Both timestamps come from sql_atai mode 4, which turns the current time into a
                // quoted short-date literal in the current culture, so only the date part appears
                // in the SQL text.
                sqlstr += sql_atai(DateTime.Now.ToString(), 4) + ",\r\n";
                sqlstr += sql_atai(DateTime.Now.ToString(), 4) + "\r\n";
                sqlstr += ")\r\n";

                cm.CommandText = sqlstr;
                // Subject and body go in as parameters. sql_param maps empty or whitespace-only
                // text to DBNull, so an empty body is stored as NULL rather than as an empty
                // string.
                cm.Parameters.AddWithValue("@Kenmei", sql_param(Txt_Kenmei.Text));
                cm.Parameters.AddWithValue("@Honbun", sql_param(Txt_Honbun.Text));
                cm.ExecuteNonQuery();

                // コミット
                Trn.Commit();

                bolRetdat = true;
            }
            catch (Exception ex)
            {
                // ロールバック
                Trn.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                    cn.Dispose();
                }

            }
            
            return bolRetdat;

        }

        /// <summary>
        /// Rewrites the subject, body, send mode and Upd_Date of the row with key '01', leaving
        /// Ins_Date as it was first written. It uses the same transaction, rollback and cleanup
        /// pattern as pFBol_InsertDB, including opening the connection outside the try.
        /// </summary>
        private bool pFBol_UpdateDB()
        {

            bool bolRetdat = false;
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();


            // トランザクションのセット
            SqlCeTransaction Trn = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = Trn;

            try
            {
                //***************************
                // UPDTAE文
                //***************************
                string sqlstr = null;

                sqlstr = "UPDATE M_SOUSHIN_BUNSHO SET\r\n";
                sqlstr += "Kenmei = @Kenmei,\r\n";
                sqlstr += "Honbun = @Honbun,\r\n";
                if (Rbtn_Text_mail.Checked == true)
                {
                    sqlstr += "Send_Mode = '0',\r\n";
                }
                else
                {
                    sqlstr += "Send_Mode = '1',\r\n";
                }
                // Only the update date changes here; sql_atai mode 4 yields a quoted short date
                // without the time.
                sqlstr += "Upd_Date = " + sql_atai(DateTime.Now.ToString(), 4) + "\r\n";
                sqlstr += "WHERE BUNSHO_ID = '01'\r\n";

                cm.CommandText = sqlstr;
                cm.Parameters.AddWithValue("@Kenmei", sql_param(Txt_Kenmei.Text));
                cm.Parameters.AddWithValue("@Honbun", sql_param(Txt_Honbun.Text));
                cm.ExecuteNonQuery();

                // コミット
                Trn.Commit();

                bolRetdat = true;
            }
            catch (Exception ex)
            {
                // ロールバック
                Trn.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                    cn.Dispose();
                }

            }
            return bolRetdat;

        }

        /// <summary>
        /// Returns how many rows have key '01', or -1 after showing the error if opening the
        /// connection or running the query threw. Callers treat -1, 0 and positive values as three
        /// distinct cases.
        /// </summary>
        private int pFBol_DB_DataExistCheck()
        {
            SqlCeConnection Cnn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            int dbNodat = -1;

            try
            {
                Cnn.Open();

                //***************************
                // SELECT文
                //***************************
                string sqlstr = null;
                sqlstr = "SELECT COUNT(*) FROM M_SOUSHIN_BUNSHO\r\n";
                sqlstr += "WHERE BUNSHO_ID = '01'\r\n";

                SqlCeCommand cmd = new SqlCeCommand(sqlstr, Cnn);

                // ExecuteScalar returns the single COUNT value, and Convert.ToInt32 turns the
                // boxed result into an int.
                dbNodat = Convert.ToInt32(cmd.ExecuteScalar());



            }

            catch (Exception ex)
            {

                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Cnn != null)
                {
                    Cnn.Close();
                    Cnn.Dispose();
                }

            }

            return dbNodat;
        }

        /// <summary>
        /// Maps text to a parameter value. Null, empty or whitespace-only input becomes DBNull;
        /// anything else is passed through unchanged, trailing spaces included. Example: "  "
        /// becomes DBNull, while "abc " stays "abc ".
        /// </summary>
        private object sql_param(string atai)
        {
            if (string.IsNullOrEmpty(atai) || atai.TrimEnd().Length == 0)
            {
                return DBNull.Value;
            }
            return atai;
        }

        /// <summary>
        /// Builds a SQL literal as text. A null, empty or whitespace-only value becomes the
        /// unquoted word null. Otherwise modes 1, 3 and any unlisted mode wrap the value in single
        /// quotes, mode 2 returns it bare, and mode 4 parses it as a date and quotes its short-date
        /// form. Only mode 4 is called in this class.
        /// </summary>
        private string sql_atai(object atai, int mode)
        {
            //---------------------------------------
            // VALUE情報を組み立て
            //---------------------------------------
            // mode
            // 1 => VALUEに'を付けて返信(文字型)
            // 2 => VALUEに'を付けずに返信(数値型)
            // 3 => VALUEに'を付けて返信
            // 4 => 日付
            //---------------------------------------

            string STR = "";
            if (atai == null || string.IsNullOrEmpty(atai.ToString()) == true || atai.ToString().TrimEnd().Length == 0)
            {
                return "null";

            }
            else
            {
                switch (mode)
                {
                    case 1:
                        STR = "'" + atai.ToString() + "'";
                        break;
                    case 2:
                        STR = atai.ToString();
                        break;
                    case 3:

                        STR = "'" + atai.ToString() + "'";

                        break;
                    case 4:
                        // DateTime.Parse uses the current culture, the same culture as the
                        // DateTime.Now.ToString() text the callers pass in; ToShortDateString then
                        // drops the time of day.
                        DateTime date = DateTime.Parse(atai.ToString());
                        STR = "'" + date.ToShortDateString().ToString() + "'";
                        break;

                    default:

                        STR = "'" + atai.ToString() + "'";
                        break;
                }

                return STR;
            }

        }

        /// <summary>
        /// Runs after Load, so this focus overrides the ActiveControl set in Log_Sysytem_Load.
        /// </summary>
        private void Log_Sysytem_Shown(object sender, EventArgs e)
        {
            this.btn_touroku.Focus();
        }


        /// <summary>
        /// Marks the subject box as the target for placeholder tokens.
        /// </summary>
        private void Txt_Kenmei_Enter(object sender, EventArgs e)
        {
            active_text = 1;
        }

        /// <summary>
        /// Keeps active_text when focus moves to a placeholder button, so that button's Click can
        /// still find the box the user was in; any other destination clears it to 0. The names must
        /// match the Name properties set in the designer. A new placeholder button needs its name
        /// added here and in Txt_Honbun_Leave, or its clicks will insert nothing.
        /// </summary>
        private void Txt_Kenmei_Leave(object sender, EventArgs e)
        {
            
            switch (this.ActiveControl.Name)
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
                    break;

                default:
                    // Focus went somewhere other than a placeholder button, such as a radio button
                    // or the update button, so no box is targeted any more.
                    active_text = 0;
                    break;
            }

        }

        /// <summary>
        /// Marks the body box as the target for placeholder tokens.
        /// </summary>
        private void Txt_Honbun_Enter(object sender, EventArgs e)
        {
            active_text = 2;
        }

        /// <summary>
        /// Applies the same rule as Txt_Kenmei_Leave when leaving the body box; the name list here
        /// must stay identical to that one.
        /// </summary>
        private void Txt_Honbun_Leave(object sender, EventArgs e)
        {

            switch (this.ActiveControl.Name)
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
                    break;

                default:
                    active_text = 0;
                    break;
            }

        }

        /// <summary>
        /// Pattern shared by every placeholder handler below. SelectedText replaces the current
        /// selection, or inserts at the caret when nothing is selected, in the box chosen by
        /// active_text. Focus then returns to that box so typing can continue, and its Enter
        /// handler marks it as the target again. With active_text 0 the click does nothing.
        /// Example: with the caret after "ABC" in the body and no selection, the body becomes
        /// "ABC{{着信日時}}".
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
        /// Wired to btn_email_1 in the designer; inserts the first e-mail token.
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
        /// Wired to btn_kensaku and inserts the token for the phone-number search site link, the
        /// longest token on the form.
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
        /// Wired to btn_url in the designer; inserts the {{ＵＲＬ}} token, which is written in
        /// full-width letters.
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
        /// Wired to btn_busho in the designer; inserts the {{部署}} token.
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
        /// Wired to btn_yakusyoku in the designer; inserts the {{役職}} token.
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

        /// <summary>
        /// This token uses a full-width digit, unlike the half-width digits in the 電話1 to 電話3
        /// tokens; the exact characters inserted here are what end up in the stored template.
        /// </summary>
        private void btn_jyusho_1_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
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

        /// <summary>
        /// The three phone handlers differ only in the digit of their token, which is half-width.
        /// </summary>
        private void btn_tel_1_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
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
        /// Last placeholder handler, wired to btn_memo; it follows the same target and refocus
        /// pattern as btn_tyakushin_nichiji_Click.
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
