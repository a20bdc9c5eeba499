/*
 * Saves and deletes a customer record on the Kokyaku form, together with its contact history rows,
 * mail history and pictures. The input handler first validates the fields. It then picks insert or
 * update from an existence count, writes the customer, removes the history rows queued in
 * del_list, writes each grid row marked as changed, and saves the pictures. The delete handler
 * removes the customer and all of its dependent data. When the setting cmb_douki_kokyaku equals
 * "同期する", each local write is followed by the matching server write, and the old_rowver field is
 * compared with the stored rowver so that a save stops if the record changed after it was loaded.
 * Every database helper opens its own connection and commits its own transaction, so a failure
 * part way stops the chain with the earlier steps already stored.
 */
using System;
using System.Drawing.Printing;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.ServiceModel;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using MimeKit;
using MailKit;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rewrites the subject, body and status of one history row, found by the pair of customer
        /// id and timestamp. It returns true once the transaction commits. On any exception it
        /// rolls back, shows the message and returns false, so callers only need to check the bool.
        /// </summary>
        private bool update_taiou_rireki_db(string id, string taiou_bi, string kenmei, string naiyou, string sts)
        {
            bool result_f = false;
            // Opening the connection and starting the transaction happen before the try block. An
            // exception there skips the rollback and the finally, and goes straight to the
            // caller's own catch.
            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tr = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tr;
            try
            {
                //--更新文作成
                cm.CommandText = "UPDATE taiou_rireki SET\r\n" +
                          "kenmei = @kenmei,\r\n" +
                          "naiyou = @naiyou,\r\n" +
                          "status = @status\r\n" +
                          "WHERE id = @id AND taiou_bi = @taiou_bi";
                // A null argument is sent as DBNull, so a null subject, body or status stores SQL
                // NULL instead of throwing while the parameter is added.
                cm.Parameters.AddWithValue("@kenmei", (object)kenmei ?? DBNull.Value);
                cm.Parameters.AddWithValue("@naiyou", (object)naiyou ?? DBNull.Value);
                cm.Parameters.AddWithValue("@status", (object)sts ?? DBNull.Value);
                cm.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
                cm.Parameters.AddWithValue("@taiou_bi", (object)taiou_bi ?? DBNull.Value);
                // The affected row count is not checked. If no row matches id and taiou_bi, the
                // method still commits and returns true.
                cm.ExecuteNonQuery();
                tr.Commit();
                result_f = true;
            }
            catch (Exception e)
            {
                // Rolling back before showing the message means no partial update stays behind
                // when ExecuteNonQuery throws.
                tr.Rollback();//ロールバック
                Logs_MessageBox.Show(e.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                result_f = false;
            }
            finally
            {
                // Closing in finally releases the database file on both the success path and the
                // failure path.
                cn.Close();
            }
            return result_f;
        }

        /// <summary>
        /// Deletes history rows for one customer in a single transaction. With dl null, every row
        /// for the id goes. With a list, only the rows whose taiou_bi matches an entry go. An empty
        /// list deletes nothing but still commits and returns true.
        /// </summary>
        private bool delete_taiou_rireki_db(string id, ArrayList dl = null)
        {
            bool result_f = false;
            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tr = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tr;
            try
            {
                //--削除文作成
                if (dl == null)
                {
                    // No date filter here, so for id "12" every taiou_rireki row with id 12 is
                    // removed.
                    cm.CommandText = "DELETE FROM taiou_rireki WHERE id = @id";
                    cm.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
                    cm.ExecuteNonQuery();
                }
                else
                {
                    // Each entry must be a string, because the foreach casts every element. For dl
                    // = {"2020/01/05 10:00", "2020/01/06 09:30"} two DELETE statements run, each
                    // matching id and one timestamp.
                    foreach (string d in dl)
                    {
                        cm.CommandText = "DELETE FROM taiou_rireki WHERE id = @id AND taiou_bi = @taiou_bi";
                        // The same command object is reused on every pass. Clearing first keeps
                        // @id and @taiou_bi from being added a second time on the next iteration.
                        cm.Parameters.Clear();
                        cm.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
                        cm.Parameters.AddWithValue("@taiou_bi", (object)d ?? DBNull.Value);
                        cm.ExecuteNonQuery();
                    }
                }
                // One commit covers all the per-date deletes, so if any statement throws, the
                // rollback in the catch undoes the earlier ones too.
                tr.Commit();
                result_f = true;
            }
            catch (Exception e)
            {
                tr.Rollback();//ロールバック
                Logs_MessageBox.Show(e.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                result_f = false;
            }
            finally
            {
                cn.Close();
            }
            return result_f;
        }

        /// <summary>
        /// Deletes mail history rows in one transaction and reports success as a bool, with the
        /// same rollback-and-message handling as the other helpers.
        /// </summary>
        private bool delete_mail_rireki_db(string id)
        {
            bool result_f = false;
            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tr = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tr;
            try
            {
                //--削除文作成
                string sql = "DELETE FROM mail_rireki\r\n";
                // With a null or empty id no WHERE clause is appended, so the statement deletes
                // every row in mail_rireki. With an id, only that customer's rows go.
                if (!string.IsNullOrEmpty(id))
                {
                    sql += "WHERE id = @id";
                    cm.Parameters.AddWithValue("@id", id);
                }
                cm.CommandText = sql;
                cm.ExecuteNonQuery();
                tr.Commit();
                result_f = true;
            }
            catch (Exception e)
            {
                tr.Rollback();//ロールバック
                Logs_MessageBox.Show(e.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                result_f = false;
            }
            finally
            {
                cn.Close();
            }
            return result_f;
        }

        /// <summary>
        /// Save handler for the customer form. Each failed check or helper resets the cursor and
        /// returns at once, so later steps run only when every earlier one returned true.
        /// Exceptions from any step end up in the outer catch.
        /// </summary>
        private void btn_input_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Checks run in a fixed order: id present, numeric, not negative, then company
                // name, kana, phone 1 and birth date. Each failure shows its own message, switches
                // to tabPage1, focuses the field and returns.
                if (string.IsNullOrEmpty(txt_id.Text.Trim()))
                {
                    Logs_MessageBox.Show("顧客IDが未入力のため、登録できません。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    tab_kokyaku.SelectedTab = this.tabPage1;
                    txt_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                else if (Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_id.Text.Trim()) == false)
                {
                    Logs_MessageBox.Show("顧客IDが数値ではありません。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    tab_kokyaku.SelectedTab = this.tabPage1;
                    txt_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                else
                {
                    // Parsing is reached only after IsNumeric accepts the text. If long.Parse
                    // still throws, the outer catch reports the exception message instead of a
                    // field-specific one.
                    if (long.Parse(txt_id.Text.Trim()) < 0)
                    {
                        Logs_MessageBox.Show("顧客IDにマイナス値は使用できません。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        tab_kokyaku.SelectedTab = this.tabPage1;
                        txt_id.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                if (string.IsNullOrEmpty(txt_corp_name.Text.Trim()))
                {
                    Logs_MessageBox.Show("会社名が未入力です。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    tab_kokyaku.SelectedTab = this.tabPage1;
                    txt_corp_name.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                if (string.IsNullOrEmpty(txt_corp_kana.Text.Trim()))
                {
                    Logs_MessageBox.Show("会社名ふりがなが未入力です。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    tab_kokyaku.SelectedTab = this.tabPage1;
                    txt_corp_kana.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // Hyphens and spaces are stripped before the emptiness test, so a phone field
                // holding only "- -" counts as not entered.
                if (string.IsNullOrEmpty(txt_tel1.Text.Replace("-", "").Replace(" ", "").Trim()))
                {
                    Logs_MessageBox.Show("電話1が未入力です。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    tab_kokyaku.SelectedTab = this.tabPage1;
                    txt_tel1.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // When the text equals this blank pattern, the birth date is treated as not
                // entered and all date checks are skipped, so the field is optional.
                if (txt_s_date.Text != "    年  月  日")
                {
                    DateTime onndate;
                    // A non-empty birth date must first parse as a DateTime under the current
                    // culture.
                    if (!DateTime.TryParse(txt_s_date.Text, out onndate))
                    {
                        Logs_MessageBox.Show("生年月日の入力に誤りがあります。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        tab_kokyaku.SelectedTab = this.tabPage1;
                        txt_s_date.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // Even after a successful parse, any remaining space is rejected. A partly
                    // filled value that still parses therefore fails with the format error.
                    if (txt_s_date.Text.IndexOf(" ") != -1)
                    {
                        Logs_MessageBox.Show("生年月日の入力に誤りがあります。（日付形式エラー）", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        tab_kokyaku.SelectedTab = this.tabPage1;
                        txt_s_date.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // Parsed dates with a year below 1753 are refused. For example, 1700-01-01
                    // parses but is rejected here.
                    if (onndate.Year < 1753)
                    {
                        Logs_MessageBox.Show("生年月日の入力に誤りがあります。（年範囲エラー）", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        tab_kokyaku.SelectedTab = this.tabPage1;
                        txt_s_date.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                // Starts at -1 so that a negative value can mean the existence check did not
                // produce a usable count. Later branches stop on it without writing.
                int db_cnt = -1;
                // In sync mode the server connection is checked first, then the server and local
                // counts for the id are compared before anything is written.
                if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                {
                    //接続確認&&セキュリティチェック
                    if (!this.reconnect_and_sequrity_check(sender, e))
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // 顧客ID重複確認サーバー
                    db_cnt = exist_check_kokyaku_for_DB_for_server(txt_id.Text);
                    // The server count and the local count must be equal. For example, server 0
                    // and local 1 means the record was removed on the server but is still held
                    // locally, so the save is refused.
                    int db_cnt2 = exist_check_kokyaku_for_DB(txt_id.Text);
                    if (db_cnt != db_cnt2)
                    {
                        Logs_MessageBox.Show("この顧客情報は既に削除されてしまった可能性があります。" +
                            "\r\nサーバーとの同期処理を行って最新の状態にして下さい。", "エラー", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        // Both rowver checks passing means neither copy changed since load. The
                        // edit buttons then stay usable. Otherwise the form is locked down to the
                        // sync button.
                        if (latest_check_for_koyaku_db(txt_id.Text) && latest_check_for_koyaku_local_db(txt_id.Text))  // サーバーを最新に
                        {
                            // All edit, insert and delete buttons for handwriting, template and
                            // PDF slots are shown, and the sync prompt and its button are hidden.
                            this.lbl_message.Visible = false;
                            this.btn_douki.Visible = false;
                            this.btn_new.Visible = true;
                            this.btn_delete.Visible = true;
                            this.btn_input.Visible = true;
                            this.btn_tegaki_insert_1.Visible = true;
                            this.btn_tegaki_insert_2.Visible = true;
                            this.btn_tegaki_insert_3.Visible = true;
                            this.btn_tegaki_delete_1.Visible = true;
                            this.btn_tegaki_delete_2.Visible = true;
                            this.btn_tegaki_delete_3.Visible = true;
                            this.btn_temp_insert_1.Visible = true;
                            this.btn_temp_insert_2.Visible = true;
                            this.btn_temp_insert_3.Visible = true;
                            this.btn_temp_delete_1.Visible = true;
                            this.btn_temp_delete_2.Visible = true;
                            this.btn_temp_delete_3.Visible = true;
                            this.btn_pdf_insert_1.Visible = true;
                            this.btn_pdf_insert_2.Visible = true;
                            this.btn_pdf_insert_3.Visible = true;
                            this.btn_pdf_delete_1.Visible = true;
                            this.btn_pdf_delete_2.Visible = true;
                            this.btn_pdf_delete_3.Visible = true;
                        }
                        else      // リモートサーバーは更新済み(サーバーが今回の編集前と違う)
                        {
                            // Reverse state: the message label and sync button appear and every
                            // editing button is hidden, so the user has to synchronise before
                            // editing again.
                            this.lbl_message.Visible = true;
                            this.btn_douki.Visible = true;
                            this.btn_new.Visible = false;
                            this.btn_delete.Visible = false;
                            this.btn_input.Visible = false;
                            this.btn_tegaki_insert_1.Visible = false;
                            this.btn_tegaki_insert_2.Visible = false;
                            this.btn_tegaki_insert_3.Visible = false;
                            this.btn_tegaki_delete_1.Visible = false;
                            this.btn_tegaki_delete_2.Visible = false;
                            this.btn_tegaki_delete_3.Visible = false;
                            this.btn_temp_insert_1.Visible = false;
                            this.btn_temp_insert_2.Visible = false;
                            this.btn_temp_insert_3.Visible = false;
                            this.btn_temp_delete_1.Visible = false;
                            this.btn_temp_delete_2.Visible = false;
                            this.btn_temp_delete_3.Visible = false;
                            this.btn_pdf_insert_1.Visible = false;
                            this.btn_pdf_insert_2.Visible = false;
                            this.btn_pdf_insert_3.Visible = false;
                            this.btn_pdf_delete_1.Visible = false;
                            this.btn_pdf_delete_2.Visible = false;
                            this.btn_pdf_delete_3.Visible = false;
                        }
                        Cursor.Current = Cursors.Default;
                        // Whichever button state was chosen, the mismatch path ends here without
                        // saving anything.
                        return;
                    }
                }
                else
                {
                    // 顧客ID重複確認ローカル
                    db_cnt = exist_check_kokyaku_for_DB(txt_id.Text);
                }
                // A count of 0 or less is treated as a new record and asks to register. A positive
                // count asks to update the existing customer. Cancel in either dialog stops with
                // nothing written.
                if (db_cnt <= 0)
                {
                    if (Logs_MessageBox.Show("このデータを登録しますか？", "確認", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    if (Logs_MessageBox.Show("この顧客IDは既に登録済みです。更新しますか？", "確認", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // 更新入力の場合、編集制御
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        // For an update in sync mode, both the server rowver and the local rowver
                        // must still equal old_rowver. Any difference hides the editing buttons
                        // and asks for a re-sync, because another save came in after this record
                        // was loaded.
                        if (!this.latest_check_for_koyaku_db(txt_id.Text) || !this.latest_check_for_koyaku_local_db(txt_id.Text))
                        {
                            this.lbl_message.Visible = true;
                            this.btn_douki.Visible = true;
                            this.btn_new.Visible = false;
                            this.btn_delete.Visible = false;
                            this.btn_input.Visible = false;
                            this.btn_tegaki_insert_1.Visible = false;
                            this.btn_tegaki_insert_2.Visible = false;
                            this.btn_tegaki_insert_3.Visible = false;
                            this.btn_tegaki_delete_1.Visible = false;
                            this.btn_tegaki_delete_2.Visible = false;
                            this.btn_tegaki_delete_3.Visible = false;
                            this.btn_temp_insert_1.Visible = false;
                            this.btn_temp_insert_2.Visible = false;
                            this.btn_temp_insert_3.Visible = false;
                            this.btn_temp_delete_1.Visible = false;
                            this.btn_temp_delete_2.Visible = false;
                            this.btn_temp_delete_3.Visible = false;
                            this.btn_pdf_insert_1.Visible = false;
                            this.btn_pdf_insert_2.Visible = false;
                            this.btn_pdf_insert_3.Visible = false;
                            this.btn_pdf_delete_1.Visible = false;
                            this.btn_pdf_delete_2.Visible = false;
                            this.btn_pdf_delete_3.Visible = false;

                            Logs_MessageBox.Show("他のユーザーによって先に更新された可能性があります。" +
                                "\r\nもう一度、サーバーとの同期処理を行ってから、入力し直してください。", "確認", System.Windows.Forms.MessageBoxButtons.OK, 
                                System.Windows.Forms.MessageBoxIcon.Warning);
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }
                // A negative count gets past the register confirmation but then ends the save
                // here, with no message and no write.
                if (db_cnt < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                else if (db_cnt == 0)
                {
                    // The local insert always runs before the server insert. If the server insert
                    // fails, the local customer row is already committed.
                    if (this.insert_kokyaku_db() == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        if (this.insert_kokyaku_db_for_server() == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }
                else
                {
                    // Same local-then-server order for updating an existing customer.
                    if (this.update_kokyaku_db() == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        if (this.update_kokyaku_db_for_server() == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }
                // The rows queued in del_list are removed before changed grid rows are written. If
                // del_list is null at this point, the helper removes every history row for this
                // customer id.
                if (this.delete_taiou_rireki_db(txt_id.Text, this.del_list) == false)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                {
                    if (this.delete_taiou_rireki_db_for_server(txt_id.Text, this.del_list) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                // Only grid rows whose 変更フラグ cell reads "1" are written. Unchanged rows cause no
                // database traffic.
                for (int i = 0; i < dgv_ichiran.RowCount; i++)
                {
                    if (dgv_ichiran.Rows[i].Cells["変更フラグ"].Value.ToString() == "1")
                    {
                        string gid = txt_id.Text;
                        string tyakusin_bi = dgv_ichiran.Rows[i].Cells["着信日時"].Value.ToString();
                        string kenmei = dgv_ichiran.Rows[i].Cells["件名"].Value.ToString();
                        string naiyou = dgv_ichiran.Rows[i].Cells["内容"].Value.ToString();
                        string sts = dgv_ichiran.Rows[i].Cells["ステータス"].Value.ToString();
                        DateTime dvalue;
                        // Rows whose 着信日時 text does not parse as a date are skipped silently
                        // rather than reported.
                        if (DateTime.TryParse(tyakusin_bi, out dvalue))
                        {
                            // Existence is checked per customer id and timestamp pair. A negative
                            // result stops the save, 0 inserts the row, and anything higher
                            // updates it, each followed by the server write in sync mode.
                            int db_cnt2 = exist_check_taiou_rireki_for_DB(gid, tyakusin_bi);
                            if (db_cnt2 < 0)
                            {
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                            else if (db_cnt2 == 0)
                            {
                                if (this.insert_taiou_rireki_db(gid, tyakusin_bi, kenmei, naiyou, sts) == false)
                                {
                                    Cursor.Current = Cursors.Default;
                                    return;
                                }
                                if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                                {
                                    if (this.insert_taiou_rireki_db_for_server(gid, tyakusin_bi, kenmei, naiyou, sts) == false)
                                    {
                                        Cursor.Current = Cursors.Default;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                if (this.update_taiou_rireki_db(gid, tyakusin_bi, kenmei, naiyou, sts) == false)
                                {
                                    Cursor.Current = Cursors.Default;
                                    return;
                                }
                                if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                                {
                                    if (this.update_taiou_rireki_db_for_server(gid, tyakusin_bi, kenmei, naiyou, sts) == false)
                                    {
                                        Cursor.Current = Cursors.Default;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // After all writes in sync mode, the server rowversion is copied into the local
                // row so that the local and server values match for the next rowver comparison.
                if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                {
                    // ローカルのrowversionを更新
                    if (this.copy_rowversion_from_server_to_local_for_koyaku_db(txt_id.Text) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                // Reloads the baseline used by the rowver checks. For example, if the save moved
                // rowver from 1520 to 1521, old_rowver becomes 1521 and the next save compares
                // against that.
                old_rowver = this.get_rowver_for_koyaku_db(txt_id.Text);
                // Pictures are saved only after the customer and history writes succeed, locally
                // first and then on the server in sync mode.
                if (this.save_picture() == false)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                {
                    if (this.save_picture_for_server() == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                // The phone name list and registered count are reloaded so that other parts of the
                // form reflect the saved record.
                if (this.select_tel_name_from_DB() == false)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                if (this.select_touroku_kensu_from_DB() == false)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // The same db_cnt that chose insert or update picks the final message, so a new
                // record reports registered and an existing one reports updated.
                if (db_cnt <= 0)
                {
                    Logs_MessageBox.Show("登録しました。", "確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("更新しました。", "確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Catches anything thrown outside the helpers' own handling, such as a failed
                // connection open or a null grid cell, shows its message and restores the cursor.
                Logs_MessageBox.Show(ex.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true only when the local m_kokyaku row for the id exists and its rowver equals
        /// old_rowver. A missing row, a different value or an exception all give false.
        /// </summary>
        private bool latest_check_for_koyaku_local_db(string id)
        {
            bool result_f = false;
            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            cn.Open();
            try
            {
                //--抽出文作成
                string mySQL = "SELECT CONVERT(bigint, rowver) as rver FROM m_kokyaku WHERE id = @id";
                //--検索
                DataSet mySDS = new DataSet();
                using (SqlCeDataAdapter SDA = new SqlCeDataAdapter(mySQL, cn))
                {
                    SDA.SelectCommand.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
                    SDA.Fill(mySDS);
                    SDA.Dispose();
                }
                // An id with no local row yields an empty table and false, which callers treat the
                // same as a changed record.
                if (mySDS.Tables[0].Rows.Count > 0)
                {
                    // The query converts rowver to bigint so that the boxed value can be unboxed
                    // as long. For example, a stored value of 1520 with old_rowver 1520 gives
                    // true, and 1521 gives false.
                    if ((long)mySDS.Tables[0].Rows[0]["rver"] == old_rowver)
                    {
                        result_f = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logs_MessageBox.Show(e.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                result_f = false;
            }
            finally
            {
                cn.Close();
            }
            return result_f;
        }

        /// <summary>
        /// Delete handler. It removes the customer, its history rows, mail history and pictures,
        /// locally and on the server in sync mode, then refreshes the form. Any failing step stops
        /// the rest.
        /// </summary>
        private void btn_delete_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The confirmation is asked before the id is validated, so a user who confirms can
                // still be stopped by an input error afterwards.
                if (Logs_MessageBox.Show("このデータを削除しますか？", "確認", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    if (string.IsNullOrEmpty(txt_id.Text.Trim()))
                    {
                        Logs_MessageBox.Show("顧客IDが未入力のため、削除できません。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        tab_kokyaku.SelectedTab = this.tabPage1;
                        txt_id.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    else if (Hikari_FAX_Denwa_CTI_Popup_Client.Validation.IsNumeric(txt_id.Text.Trim()) == false)
                    {
                        Logs_MessageBox.Show("顧客IDが数値ではありません。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        tab_kokyaku.SelectedTab = this.tabPage1;
                        txt_id.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    else
                    {
                        if (long.Parse(txt_id.Text.Trim()) < 0)
                        {
                            Logs_MessageBox.Show("顧客IDにマイナス値は使用できません。", "入力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            tab_kokyaku.SelectedTab = this.tabPage1;
                            txt_id.Focus();
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    int db_cnt = -1;
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        // サーバー接続確認
                        if (this.reconnect_and_sequrity_check(sender, e) == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        // 顧客ID重複確認サーバー
                        db_cnt = exist_check_kokyaku_for_DB_for_server(txt_id.Text);
                        int db_cnt2 = exist_check_kokyaku_for_DB(txt_id.Text);
                        // Same server-versus-local count comparison as in the save handler. On a
                        // mismatch, buttons are set from the rowver checks and the delete is
                        // abandoned.
                        if (db_cnt != db_cnt2)
                        {
                            Logs_MessageBox.Show("この顧客情報は既に削除されてしまった可能性があります。" +
                                "\r\nサーバーとの同期処理を行って最新の状態にして下さい。", "エラー", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Warning);
                            if (latest_check_for_koyaku_db(txt_id.Text) && latest_check_for_koyaku_local_db(txt_id.Text))  // サーバーを最新に
                            {
                                this.lbl_message.Visible = false;
                                this.btn_douki.Visible = false;
                                this.btn_new.Visible = true;
                                this.btn_delete.Visible = true;
                                this.btn_input.Visible = true;
                                this.btn_tegaki_insert_1.Visible = true;
                                this.btn_tegaki_insert_2.Visible = true;
                                this.btn_tegaki_insert_3.Visible = true;
                                this.btn_tegaki_delete_1.Visible = true;
                                this.btn_tegaki_delete_2.Visible = true;
                                this.btn_tegaki_delete_3.Visible = true;
                                this.btn_temp_insert_1.Visible = true;
                                this.btn_temp_insert_2.Visible = true;
                                this.btn_temp_insert_3.Visible = true;
                                this.btn_temp_delete_1.Visible = true;
                                this.btn_temp_delete_2.Visible = true;
                                this.btn_temp_delete_3.Visible = true;
                                this.btn_pdf_insert_1.Visible = true;
                                this.btn_pdf_insert_2.Visible = true;
                                this.btn_pdf_insert_3.Visible = true;
                                this.btn_pdf_delete_1.Visible = true;
                                this.btn_pdf_delete_2.Visible = true;
                                this.btn_pdf_delete_3.Visible = true;
                            }
                            else      // リモートサーバーは更新済み(サーバーが今回の編集前と違う)
                            {
                                this.lbl_message.Visible = true;
                                this.btn_douki.Visible = true;
                                this.btn_new.Visible = false;
                                this.btn_delete.Visible = false;
                                this.btn_input.Visible = false;
                                this.btn_tegaki_insert_1.Visible = false;
                                this.btn_tegaki_insert_2.Visible = false;
                                this.btn_tegaki_insert_3.Visible = false;
                                this.btn_tegaki_delete_1.Visible = false;
                                this.btn_tegaki_delete_2.Visible = false;
                                this.btn_tegaki_delete_3.Visible = false;
                                this.btn_temp_insert_1.Visible = false;
                                this.btn_temp_insert_2.Visible = false;
                                this.btn_temp_insert_3.Visible = false;
                                this.btn_temp_delete_1.Visible = false;
                                this.btn_temp_delete_2.Visible = false;
                                this.btn_temp_delete_3.Visible = false;
                                this.btn_pdf_insert_1.Visible = false;
                                this.btn_pdf_insert_2.Visible = false;
                                this.btn_pdf_insert_3.Visible = false;
                                this.btn_pdf_delete_1.Visible = false;
                                this.btn_pdf_delete_2.Visible = false;
                                this.btn_pdf_delete_3.Visible = false;
                            }
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    else
                    {
                        // 顧客ID重複確認ローカル
                        db_cnt = exist_check_kokyaku_for_DB(txt_id.Text);
                    }
                    // A negative count stops silently. A count of 0 means there is nothing to
                    // delete, which is reported and the id field is focused.
                    if (db_cnt < 0)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    else if (db_cnt == 0)
                    {
                        Logs_MessageBox.Show("顧客IDが存在しません。", "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        txt_id.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // The customer row is deleted first. If a later dependent delete fails, the
                    // customer is already gone locally and, in sync mode, on the server.
                    if (this.delete_kokyaku_db() == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        if (this.delete_kokyaku_db_for_server() == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    // Passing null removes every history row for this customer, not only the rows
                    // queued in del_list.
                    if (this.delete_taiou_rireki_db(txt_id.Text, null) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        if (this.delete_taiou_rireki_db_for_server(txt_id.Text, null) == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    // txt_id was already checked to be non-empty after trimming, so the id passed
                    // here is non-empty, the WHERE clause is applied and only this customer's mail
                    // rows are removed.
                    if (this.delete_mail_rireki_db(txt_id.Text) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        if (this.delete_mail_rireki_db_for_server(txt_id.Text) == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    // Pictures are removed last among the data deletes, locally and then on the
                    // server in sync mode.
                    if (this.delete_picture() == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        if (this.delete_picture_for_server() == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    // After the deletes, Init_Gamen(1) runs and the three history lists are
                    // reloaded with an empty string argument, followed by the phone name list and
                    // registered count.
                    if (this.Init_Gamen(1) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (this.select_taiou_rireki_from_DB("") == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (this.select_taiou_rireki_mail_from_DB("") == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (this.select_taiou_rireki_fax_from_DB("") == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (this.select_tel_name_from_DB() == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (this.select_touroku_kensu_from_DB() == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // Shown only when every delete and refresh step returned true.
                    Logs_MessageBox.Show("削除しました。", "確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Reports any exception not handled inside the helpers and restores the cursor,
                // matching the save handler.
                Logs_MessageBox.Show(ex.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
