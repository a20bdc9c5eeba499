/*
 * Edits the single toast notification template stored in the local SQL Server Compact table
 * M_SOUSHIN_BUNSHO_TOAST under BUNSHO_ID '01'. The template has a title, a body and a display time
 * in seconds. On load the form clears its three boxes and, when the count for '01' is above zero,
 * fills them from the first row the table returns. The update button asks for confirmation,
 * validates, counts again to choose between UPDATE and INSERT, and closes the form only after the
 * write commits. The field active_text remembers whether the title (1) or body (2) box was last
 * focused, so the placeholder buttons can insert their {{...}} tokens there even though clicking a
 * button takes focus away.
 */
using System;
using System.Data;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using System.Data.SqlServerCe;

using System.ServiceModel;
using System.Diagnostics.Eventing.Reader;
using System.Security.Policy;
using System.Security.AccessControl;
using System.Data.Common;
using AutoUpdaterDotNET;

using System.ComponentModel.Design;
using Microsoft.SqlServer.Server;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class message_customize_toast : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only builds the designer controls; reading the stored template waits for the Load event.
        /// </summary>
        public message_customize_toast()
        {
            InitializeComponent();
        }
        #region 【起動時の処理】
        // *****************************************************************
        // フォームロード
        // *****************************************************************
        private void Log_Sysytem_Load(object sender, EventArgs e)
        {
            // The wait cursor is set back to Default on the early-return path as well as at the
            // end of the method.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                //画面初期化
                if (!pFBol_Init()) { Cursor.Current = System.Windows.Forms.Cursors.Default; return; }

                // Reached only when pFBol_Init returned true. Log_Sysytem_Shown runs later and
                // moves focus to btn_touroku, so this assignment does not decide the final focus.
                ActiveControl = Txt_Kenmei;

            }
            catch (Exception ex)
            {
                // pFBol_Init handles its own errors, so this catch covers the rest of the method;
                // the form still opens after the message.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region 【プライベート処理】
        // *****************************************************************
        // フォーム初期化処理
        // *****************************************************************
        private bool pFBol_Init()
        {
            bool RetBol = false;
            // The connection is created up front so the finally block can dispose it, but it is
            // opened only when a row for '01' exists. When nothing is stored, no query runs here.
            var cnn = new SqlCeConnection(global::Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            try
            {

                // Clearing first means a failed or empty load leaves blank boxes.
                // pFBol_DB_DataExistCheck returns -1 after showing its own error, and -1 is not
                // above zero, so an unreadable database also ends with empty boxes while RetBol
                // still becomes true.
                Txt_Kenmei.Text = "";
                Txt_Honbun.Text = "";
                txt_byou.Text = "";
                //========================
                //新規か？更新かをデータ存在でチェック
                if (pFBol_DB_DataExistCheck() > 0)
                {
                    //======================
                    //データが存在するので更新
                    cnn.Open();
                    var ds = new DataSet();
                    var cmdText = default(string);

                    //ヘッダー部情報取得処理
                    cmdText = "SELECT\r\n";
                    // The SELECT reads the table without a BUNSHO_ID filter, and the code below
                    // copies only row 0 into the boxes.
                    cmdText += "Kenmei,\r\n";
                    cmdText += "Honbun,\r\n";
                    cmdText += "byou\r\n";
                    cmdText += "FROM M_SOUSHIN_BUNSHO_TOAST\r\n";

                    using (var ada = new SqlCeDataAdapter(cmdText, cnn))
                    {
                        ada.Fill(ds);
                        ada.Dispose();
                    }
                    //データを格納
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // ToString on a DBNull column gives an empty string, so a body that
                        // sql_param stored as NULL comes back as an empty box.
                        Txt_Kenmei.Text = ds.Tables[0].Rows[0]["Kenmei"].ToString();
                        Txt_Honbun.Text = ds.Tables[0].Rows[0]["Honbun"].ToString();
                        txt_byou.Text = ds.Tables[0].Rows[0]["byou"].ToString();
                    }
                    // The finally block closes the connection again; closing an already closed
                    // connection does nothing.
                    cnn.Close();

                }
                // True means the form is usable, not that a row was loaded.
                RetBol = true;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on both success and failure, so the connection is disposed even when the
                // SELECT throws.
                if (cnn != null)
                {
                    cnn.Close();
                    cnn.Dispose();
                }

            }
            return RetBol;
        }

        // *****************************************************************
        // 更新ボタン
        // *****************************************************************
        private void Btn_Input_Click(System.Object sender, System.EventArgs e)
        {
            // The confirmation comes before validation, so the user confirms even when an input
            // error follows.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (Logs_MessageBox.Show("更新してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {

                    //入力チェック
                    if (!pFBol_InpCheck())
                    {
                        // Each failing step has already shown its own message. The cursor is reset
                        // before returning, and the form stays open for correction.
                        Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return;
                    }

                    //入力データDBに格納
                    if (!pFBol_DB_Touroku()) { Cursor.Current = System.Windows.Forms.Cursors.Default; return; }

                    //画面終了
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Reached only for exceptions not handled inside the called steps; the form stays
                // open.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }


        //=======================================================
        //登録前チェック
        //===========================================================
        private bool pFBol_InpCheck()
        {
            try
            {
                // Checks run in this order: seconds empty, seconds numeric, title empty. The first
                // failure focuses its box and stops. The body is not required, and an empty body
                // is saved as NULL.
                if (string.IsNullOrEmpty(txt_byou.Text))
                {
                    Logs_MessageBox.Show("表示秒数が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_byou.Focus();
                    return false;
                }

                // The numeric test is what allows sql_atai mode 2 to place this text into the SQL
                // without quotes. The designer limits the box to 3 characters.
                if (!Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_byou.Text))
                {
                    Logs_MessageBox.Show("表示秒数が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_byou.Focus();
                    return false;
                }

                
                // string.IsNullOrEmpty lets a title made only of spaces pass. sql_param trims
                // before testing, so it then stores such a title as NULL.
                if (string.IsNullOrEmpty(Txt_Kenmei.Text))
                {
                    Logs_MessageBox.Show("タイトル名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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


        // *****************************************************************
        // 登録、更新処理
        // *****************************************************************
        private bool pFBol_DB_Touroku()
        {
            // lCnt holds the COUNT(*) for BUNSHO_ID '01', or -1 when the check failed.
            int lCnt;
            try
            {
                //新規か？更新かをデータ存在でチェック
                lCnt = pFBol_DB_DataExistCheck();
                // The count is taken at save time, so the choice reflects the table as it is now.
                // Example: 0 rows leads to an INSERT, 1 leads to an UPDATE, and -1 aborts after
                // the check's own error message.
                if (lCnt < 0)
                {
                    //エラー処理
                    return false;
                }
                else if (lCnt > 0)
                {
                    //======================
                    //データが存在するので更新
                    if (!pFBol_UpdateDB()) { return false; }
                }
                else
                {
                    //======================
                    //データが存在しないので新規で登録
                    if (!pFBol_InsertDB()) { return false; }
                }

                return true;

            }
            catch (System.Exception ex)
            {
                // Catches exceptions thrown before pFBol_InsertDB or pFBol_UpdateDB enter their
                // own try, such as a failed Open or BeginTransaction.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Adds the template row with the fixed key '01'. The INSERT and the Commit share one
        /// transaction on a connection of their own, and true is returned only after Commit.
        /// </summary>
        private bool pFBol_InsertDB()
        {
            bool RetBol = false;
            var cnn = new SqlCeConnection(global::Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            // Open and BeginTransaction sit outside the try, so an exception here is not rolled
            // back or shown in this method but propagates to pFBol_DB_Touroku.
            cnn.Open();

            SqlCeTransaction blTransaction = cnn.BeginTransaction();
            var cmd = cnn.CreateCommand();
            cmd.Transaction = blTransaction;

            try
            {
                //INSERT文作成
                var cmdText = default(string);
                
                // Title and body go in as parameters through sql_param; the seconds value and both
                // dates are written into the text by sql_atai.
                cmdText = "INSERT INTO M_SOUSHIN_BUNSHO_TOAST (\r\n";
                cmdText += "BUNSHO_ID,\r\n";
                cmdText += "Kenmei,\r\n";
                cmdText += "Honbun,\r\n";
                cmdText += "byou,\r\n";
                cmdText += "Ins_Date,\r\n";
                cmdText += "Upd_Date\r\n";
                cmdText += ") VALUES (\r\n";
                cmdText += "'01',\r\n";
                cmdText += sql_param(cmd, "@Kenmei", Txt_Kenmei.Text) + ",\r\n";
                cmdText += sql_param(cmd, "@Honbun", Txt_Honbun.Text) + ",\r\n";
                // Mode 2 writes the seconds text as it is, so "10" becomes 10 in the SQL. An empty
                // or blank value would become the literal null.
                cmdText += sql_atai(txt_byou.Text, 2) + ",\r\n";
                // Mode 4 parses the current time and keeps only ToShortDateString, so Ins_Date and
                // Upd_Date hold the date in the current culture's short format with no time of
                // day.
                cmdText += sql_atai(System.DateTime.Now.ToString(), 4) + ",\r\n";
                cmdText += sql_atai(System.DateTime.Now.ToString(), 4) + "\r\n";
                cmdText += ")\r\n";
                cmd.CommandText = cmdText;
                cmd.ExecuteNonQuery();

                blTransaction.Commit();

                RetBol = true;
            }
            catch (System.Exception ex)
            {
                // Rollback undoes the uncommitted INSERT. The error is then shown and false is
                // returned, so the form stays open.
                blTransaction.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cnn != null)
                {
                    cnn.Close();
                    cnn.Dispose();
                }
            }

            return RetBol;
        }

        /// <summary>
        /// Overwrites title, body, seconds and Upd_Date of the '01' row and leaves Ins_Date as
        /// first written. It uses the same connection, transaction and value-building steps as
        /// pFBol_InsertDB.
        /// </summary>
        private bool pFBol_UpdateDB()
        {
            bool RetBol = false;
            var cnn = new SqlCeConnection(global::Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            cnn.Open();

            SqlCeTransaction blTransaction = cnn.BeginTransaction();
            var cmd = cnn.CreateCommand();
            cmd.Transaction = blTransaction;

            try
            {
                //UPDATE文作成
                var cmdText = default(string);

                cmdText = "UPDATE M_SOUSHIN_BUNSHO_TOAST SET\r\n";
                cmdText += "Kenmei = " + sql_param(cmd, "@Kenmei", Txt_Kenmei.Text) + ",\r\n";
                cmdText += "Honbun = " + sql_param(cmd, "@Honbun", Txt_Honbun.Text) + ",\r\n";
                cmdText += "byou = " + sql_atai(txt_byou.Text, 2) + ",\r\n";
                cmdText += "Upd_Date = " + sql_atai(System.DateTime.Now.ToString(), 4) + "\r\n";

                // Targets the same key that pFBol_DB_DataExistCheck counts. pFBol_DB_Touroku calls
                // this only when that count was above zero.
                cmdText += "WHERE BUNSHO_ID = '01'\r\n";
                cmd.CommandText = cmdText;
                cmd.ExecuteNonQuery();

                blTransaction.Commit();

                RetBol = true;
            }
            catch (System.Exception ex)
            {
                // Rollback undoes the uncommitted UPDATE, so the stored row keeps its previous
                // values.
                blTransaction.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cnn != null)
                {
                    cnn.Close();
                    cnn.Dispose();
                }
            }

            return RetBol;
        }


        //===========================================
        //データが更新か、新規かチェック
        //=============================================
        private int pFBol_DB_DataExistCheck()
        {
            // -1 stays as the result when opening or the query fails, so callers can tell an error
            // apart from a count of 0.
            int RetInt = -1;
            var cnn = new SqlCeConnection(global::Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            try
            {
                cnn.Open();

                //データがあるかないかをチェック
                var cmdText = default(string);
                cmdText = "SELECT COUNT(*) FROM M_SOUSHIN_BUNSHO_TOAST\r\n";
                cmdText += "WHERE BUNSHO_ID = '01'\r\n";

                SqlCeCommand cmd = new SqlCeCommand(cmdText, cnn);
                // ExecuteScalar returns the single COUNT(*) value, which is cast to int here.
                RetInt = (int)cmd.ExecuteScalar();

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cnn != null)
                {
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            return RetInt;
        }
        

        //=======================================================
        //Update文、またはInsert文でValueにセットする値を作成
        //=======================================================
        private string sql_atai(object atai, int mode)
        {
            string W_Sql = "";

            //データがない場合(NULL値登録)
            if (atai is null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                // The unquoted word null is returned in every mode for null, empty or
                // whitespace-only input. For example, "  " becomes SQL NULL and never reaches the
                // mode switch.
                return "null";
            }

            // Modes 1 and 3 and any unlisted mode wrap the text in single quotes. This form calls
            // only modes 2 and 4.
            switch (mode)
            {
                case 1:
                    //文字列型はシングルクォーテーションで囲む
                    W_Sql = "'" + atai.ToString() + "'";
                    break;
                case 2:
                    //数値型の場合はそのまま
                    W_Sql = atai.ToString();
                    break;
                case 3:
                    //パーセントはシングルクォーテーションで囲む
                    W_Sql = "'" + atai.ToString() + "'";
                    break;
                case 4:
                    //日付型は、'yyyy/mm/dd'形式に
                    System.DateTime W_Date = System.DateTime.Parse(atai.ToString());
                    W_Sql = "'" + W_Date.ToShortDateString().ToString() + "'";
                    break;
                default:
                    //文字列型指定外はジングルクォーテーションで囲む
                    W_Sql = "'" + atai.ToString() + "'";
                    break;
            }

            return W_Sql;

        }

        //=======================================================
        //文字列の値をパラメータとして登録し、パラメータ名を返す
        //=======================================================
        private string sql_param(SqlCeCommand cmd, string name, object atai)
        {
            //データがない場合(NULL値登録)
            if (atai is null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                // Empty or whitespace-only text becomes DBNull, the same rule sql_atai uses. Other
                // text is bound exactly as given, without trimming.
                cmd.Parameters.AddWithValue(name, DBNull.Value);
            }
            else
            {
                cmd.Parameters.AddWithValue(name, atai.ToString());
            }
            // Returning the name lets callers put the placeholder, e.g. @Kenmei, straight into the
            // command text while the value travels in cmd.Parameters.
            return name;
        }

        #endregion

        #region 【テキストボックスへのタグ挿入処理】

        //========================================
        //入力欄にフォーカスした時の処理
        //========================================
        private void Log_Sysytem_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so focus ends on the update button even though Load made
            // Txt_Kenmei the active control.
            btn_touroku.Focus();
        }
        /// <summary>
        /// 0 means no insertion target, 1 means the title box and 2 means the body box. The Enter
        /// handlers set it, and the Leave handlers may clear it.
        /// </summary>
        int active_text = 0;
        private void Txt_Kenmei_Enter(object sender, EventArgs e)
        {
            // The title box becomes target 1 whenever it gains focus, including when a placeholder
            // handler refocuses it.
            active_text = 1;
        }
        private void Txt_Kenmei_Leave(object sender, EventArgs e)
        {
            
            // During Leave, ActiveControl already names the control receiving focus. If that is a
            // placeholder button, the target is kept so the button's Click can still write into
            // this box. Moving to any other control, such as txt_byou or btn_touroku, resets the
            // target to 0, and later button clicks then insert nothing.
            string activeControlName = ActiveControl.Name;
            switch (activeControlName)
            {
                //テキストボックスリーブするボタン
                case "btn_tyakushin_nichiji":
                // Every placeholder button is listed here and in Txt_Honbun_Leave. A new button
                // missing from either list would have its target cleared before its Click runs.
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
                    //何もしない
                    break;
                //それ以外のボタン
                default:
                    // Besides btn_touroku and txt_byou, this case is also taken when focus moves
                    // directly to the other text box; that box's Enter has already run and set
                    // active_text, so this reset to 0 then leaves no target.
                    active_text = 0;
                    break;
            }

        }
        private void Txt_Honbun_Enter(object sender, EventArgs e)
        {
            // The body box becomes target 2, so a button click after leaving it writes into
            // Txt_Honbun.
            active_text = 2;
        }
        private void Txt_Honbun_Leave(object sender, EventArgs e)
        {
            
            // Applies the same rule as Txt_Kenmei_Leave to the body box.
            string activeControlName = ActiveControl.Name;
            switch (activeControlName)
            {
                //テキストボックスリーブするボタン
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
                    //何もしない
                    break;
                //それ以外のボタン
                default:
                    active_text = 0;
                    break;
            }

        }

        /// <summary>
        /// Every placeholder handler follows this pattern. SelectedText replaces the current
        /// selection, or inserts at the caret when nothing is selected, in the box chosen by
        /// active_text, and Focus then returns the caret there. Example: with body text "着信 " and
        /// the caret at the end, this button gives "着信 {{着信日時}}". When active_text is 0, nothing
        /// happens.
        /// </summary>
        private void btn_tyakushin_nichiji_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{着信日時}}";
                // Refocusing raises Enter again, which sets active_text to the same value, so
                // repeated clicks keep adding tokens to the same box.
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
        /// Wired to btn_email_1 in the designer; btn_email_2 has its own handler below.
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
        /// Wired to btn_kensaku, the double-width button in the lower row.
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
        /// Wired to btn_url; it inserts the URL token, which is written with full-width letters.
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
        /// Wired to btn_busho; it inserts the 部署 token.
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
        /// Wired to btn_yakusyoku; it inserts the 役職 token.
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
        /// The address tokens use full-width digits (１, ２), while the phone and e-mail tokens use
        /// half-width ones. The stored text keeps exactly these characters.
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
        /// Last of the placeholder handlers. Each new token needs a designer button, a handler like
        /// this one, and an entry in both Leave switches.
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
        #endregion

    }
}
