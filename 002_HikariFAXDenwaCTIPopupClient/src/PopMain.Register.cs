/*
 * Saves the customer record being edited on the PopMain form, together with its response history
 * rows, to the local SQL Server Compact database named by the App_Data setting. When the
 * cmb_douki_kokyaku setting equals "同期する", each step is repeated through a matching _for_server
 * call. btn_input_Click drives the sequence: it validates the form, decides between insert and
 * update from existence checks, writes the customer row, deletes and then upserts history rows,
 * copies the row version, refreshes the old_rowver field and saves the picture files. Each local
 * helper here opens its own connection and transaction, commits or rolls back on its own, and
 * reports failure by returning false or -1. Because of that, a later failure leaves earlier
 * committed steps in place. latest_check_for_koyaku_local_db compares the stored row version
 * against old_rowver, and btn_input_Click uses it to refuse updates when the record has moved on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Media;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Collections;
using System.Data.SqlServerCe;
using System.Data;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Net.Imap;
using MailKit.Search;
using System.ServiceModel;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic.ApplicationServices;
using System.Speech.Synthesis;
using GhostscriptSharp;
using System.Web;
using log4net;
using Newtonsoft.Json;
using Drawing = System.Drawing;


namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : System.Windows.Forms.Form
    {
        // 顧客情報SQLサーバー(ローカルSQLServerのみの場合は可変)
        private bool update_kokyaku_db()
        {
            // ret becomes true only after Commit succeeds, so any exception leaves the false
            // result.
            bool ret = false;
            // A fresh connection is made per call from the App_Data connection string. Open and
            // BeginTransaction run before the try, so a failure there is not caught here and
            // reaches the caller's own catch.
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            // The command is enlisted in this transaction so the single UPDATE commits or rolls
            // back as one unit.
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                // Maps the sex combo text to a stored code: "男性" gives "1", "女性" gives "2", and
                // any other text, including blank, gives an empty string.
                string sex = "";
                switch (cmb_sex.Text)
                {
                    case "男性":
                        sex = "1";
                        break;
                    case "女性":
                        sex = "2";
                        break;
                    default:
                        sex = "";
                        break;
                }

                // The stored picture name is built from the customer id plus the extension of the
                // chosen file. For example, id 123 with "C:\img\face.jpg" stores "123.jpg". An
                // empty filename box stores an empty string.
                string pict_file = "";
                if (string.IsNullOrEmpty(txt_filename.Text))
                {
                    pict_file = "";
                }
                else
                {
                    pict_file = txt_id.Text + Path.GetExtension(txt_filename.Text);
                }

                // Handwritten memo images are stored with a fixed .bmp extension whatever the
                // source name is. For example, id 123 gives "123_1.bmp", "123_2.bmp" and
                // "123_3.bmp" for the three slots.
                string picture1 = "";
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    picture1 = "";
                }
                else
                {
                    picture1 = txt_id.Text + "_1.bmp";
                }

                string picture2 = "";
                if (string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    picture2 = "";
                }
                else
                {
                    picture2 = txt_id.Text + "_2.bmp";
                }

                string picture3 = "";
                if (string.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    picture3 = "";
                }
                else
                {
                    picture3 = txt_id.Text + "_3.bmp";
                }

                // Attached images keep their source extension with a slot suffix. For example, id
                // 123 with "scan.png" in slot 2 stores "123_2.png".
                string gazoutemp1 = "";
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    gazoutemp1 = "";
                }
                else
                {
                    gazoutemp1 = txt_id.Text + "_1" + Path.GetExtension(txt_file_name_1.Text);
                }

                string gazoutemp2 = "";
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    gazoutemp2 = "";
                }
                else
                {
                    gazoutemp2 = txt_id.Text + "_2" + Path.GetExtension(txt_file_name_2.Text);
                }

                string gazoutemp3 = "";
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    gazoutemp3 = "";
                }
                else
                {
                    gazoutemp3 = txt_id.Text + "_3" + Path.GetExtension(txt_file_name_3.Text);
                }

                // PDF slots follow the same pattern as the attached images. For example, id 123
                // with "doc.pdf" in slot 3 stores "123_3.pdf".
                string pdf1 = "";
                if (string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    pdf1 = "";
                }
                else
                {
                    pdf1 = txt_id.Text + "_1" + Path.GetExtension(txt_pdf_file_name_1.Text);
                }

                string pdf2 = "";
                if (string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    pdf2 = "";
                }
                else
                {
                    pdf2 = txt_id.Text + "_2" + Path.GetExtension(txt_pdf_file_name_2.Text);
                }

                string pdf3 = "";
                if (string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    pdf3 = "";
                }
                else
                {
                    pdf3 = txt_id.Text + "_3" + Path.GetExtension(txt_pdf_file_name_3.Text);
                }

                // Every column is overwritten from the form, with the row matched only by id. The
                // birth date has its 年, 月 and 日 markers removed and is trimmed before sql_atai
                // mode 3. For example, "1980年05月07日" becomes "19800507", and the blank mask "    年
                // 月  日" becomes "". Spaces are removed from the postal code and all phone and fax
                // fields. The id goes through sql_atai with mode 2, and the other values use mode
                // 1.
                cmd.CommandText =
                    "UPDATE m_kokyaku SET" + "\r\n"
                    + "name = " + sql_atai(txt_name.Text, 1) + "," + "\r\n"
                    + "name_kana = " + sql_atai(txt_name_kana.Text, 1) + "," + "\r\n"
                    + "s_date = " + sql_atai(txt_s_date.Text.Replace("年", "").Replace("月", "").Replace("日", "").Trim(), 3) + "," + "\r\n"
                    + "sex = " + sql_atai(sex, 1) + "," + "\r\n"
                    + "corp_name = " + sql_atai(txt_corp_name.Text, 1) + "," + "\r\n"
                    + "corp_name_kana = " + sql_atai(txt_corp_kana.Text, 1) + "," + "\r\n"
                    + "busyo = " + sql_atai(cmb_busyo.Text, 1) + "," + "\r\n"
                    + "yakusyoku = " + sql_atai(cmb_yakusyoku.Text, 1) + "," + "\r\n"
                    + "renrakusaki = " + sql_atai(cmb_renrakusaki.Text, 1) + "," + "\r\n"
                    + "renraku_houhou = " + sql_atai(cmb_renraku_houhou.Text, 1) + "," + "\r\n"
                    + "biko = " + sql_atai(txt_biko.Text, 1) + "," + "\r\n"
                    + "yubin_no = " + sql_atai(txt_yubin.Text.Replace(" ", ""), 1) + "," + "\r\n"
                    + "jyusho1 = " + sql_atai(txt_jyusho1.Text, 1) + "," + "\r\n"
                    + "jyusho2 = " + sql_atai(txt_jyusho2.Text, 1) + "," + "\r\n"
                    + "tel1 = " + sql_atai(txt_tel1.Text.Replace(" ", ""), 1) + "," + "\r\n"
                    + "tel2 = " + sql_atai(txt_tel2.Text.Replace(" ", ""), 1) + "," + "\r\n"
                    + "tel3 = " + sql_atai(txt_tel3.Text.Replace(" ", ""), 1) + "," + "\r\n"
                    + "fax = " + sql_atai(txt_fax.Text.Replace(" ", ""), 1) + "," + "\r\n"
                    + "mobile = " + sql_atai(txt_mobile.Text.Replace(" ", ""), 1) + "," + "\r\n"
                    + "ip_tel = " + sql_atai(txt_ip_tel.Text.Replace(" ", ""), 1) + "," + "\r\n"
                    + "email = " + sql_atai(txt_email_1.Text, 1) + "," + "\r\n"
                    + "email2 = " + sql_atai(txt_email_2.Text, 1) + "," + "\r\n"
                    + "url = " + sql_atai(txt_url.Text, 1) + "," + "\r\n"
                    + "pict_file = " + sql_atai(pict_file, 1) + "," + "\r\n"
                    + "tegakimemo1 = " + sql_atai(picture1, 1) + "," + "\r\n"
                    + "tegakimemo2 = " + sql_atai(picture2, 1) + "," + "\r\n"
                    + "tegakimemo3 = " + sql_atai(picture3, 1) + "," + "\r\n"
                    + "gazoutemp1 = " + sql_atai(gazoutemp1, 1) + "," + "\r\n"
                    + "gazoutemp2 = " + sql_atai(gazoutemp2, 1) + "," + "\r\n"
                    + "gazoutemp3 = " + sql_atai(gazoutemp3, 1) + "," + "\r\n"
                    + "pdf1 = " + sql_atai(pdf1, 1) + "," + "\r\n"
                    + "pdf2 = " + sql_atai(pdf2, 1) + "," + "\r\n"
                    + "pdf3 = " + sql_atai(pdf3, 1) + "\r\n"
                    + "WHERE id = " + sql_atai(txt_id.Text, 2) + "\r\n"
                    ;

                // The affected row count is not inspected, so an id that matches no row still
                // commits and returns true.
                cmd.ExecuteNonQuery();
                tran.Commit();
                ret = true;
            }
            catch (System.Exception ex)
            {
                // Any exception from building or running the statement rolls back, reports
                // ex.Message through Logs_MessageBox and yields false so the caller stops.
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                // Close runs on both the success and the error path, so the connection is never
                // left open after this method returns.
                cn.Close();
            }
            return ret;
        }

        // 顧客情報SQLサーバー(ローカルSQLServerのみの場合は可変)
        private bool delete_kokyaku_db()
        {
            // Removes only the m_kokyaku row for the id in txt_id. Rows in taiou_rireki for that
            // customer are not touched here.
            bool ret = false;
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                cmd.CommandText =
                    "DELETE FROM m_kokyaku WHERE id = " + sql_atai(txt_id.Text, 2)
                    ;

                // As with the update, no check is made on how many rows were removed. A missing id
                // still commits and returns true.
                cmd.ExecuteNonQuery();
                tran.Commit();
                ret = true;
            }
            catch (System.Exception ex)
            {
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        // 顧客対応履歴SQLサーバー(ローカルSQLServerのみの場合は可変)
        private int exist_check_taiou_rireki_for_DB(string id, string taiou_bi)
        {
            // Returns the number of taiou_rireki rows matching both id and taiou_bi, or -1 when
            // the query fails. btn_input_Click treats 0 as insert, a positive count as update, and
            // a negative value as a reason to stop.
            int ret = -1;
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            try
            {

                string sqlstr =
                    "SELECT id FROM taiou_rireki WHERE id = " + sql_atai(id, 1) + " AND taiou_bi = " + sql_atai(taiou_bi, 1)
                    ;

                // The adapter fills a new DataSet, and Tables[0] holds the result of the single
                // SELECT.
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sqlstr, cn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }
                // Only the row count is used. The selected id values themselves are ignored.
                ret = ds.Tables[0].Rows.Count;
            }
            catch (System.Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // -1 marks an error so callers can tell it apart from a genuine count of zero.
                ret = -1;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        // 顧客対応履歴SQLサーバー(ローカルSQLServerのみの場合は可変)
        private bool insert_taiou_rireki_db(string id, string taiou_bi, string kenmei, string naiyou, string sts)
        {
            // Inserts one response history row keyed by customer id and response time, in its own
            // transaction.
            bool ret = false;
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                // Column order in the list must match the VALUES order. The id uses sql_atai mode
                // 2 and the four text values use mode 1.
                cmd.CommandText =
                    "INSERT taiou_rireki (" + "\r\n"
                    + "id," + "\r\n"
                    + "taiou_bi," + "\r\n"
                    + "kenmei," + "\r\n"
                    + "naiyou," + "\r\n"
                    + "status" + "\r\n"
                    + ") VALUES (" + "\r\n"
                    + sql_atai(id, 2) + "," + "\r\n" // ByVal id As String
                    + sql_atai(taiou_bi, 1) + "," + "\r\n" // ByVal taiou_bi As String
                    + sql_atai(kenmei, 1) + "," + "\r\n" //  ByVal kenmei As String
                    + sql_atai(naiyou, 1) + "," + "\r\n" // ByVal naiyou As String
                    + sql_atai(sts, 1) + "\r\n" // ByVal sts As String
                    + ")" + "\r\n"
                    ;

                // The affected row count is ignored, and success is decided only by whether an
                // exception occurred.
                cmd.ExecuteNonQuery();
                tran.Commit();
                ret = true;
            }
            catch (System.Exception ex)
            {
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        // 顧客対応履歴SQLサーバー(ローカルSQLServerのみの場合は可変)
        private bool update_taiou_rireki_db(string id, string taiou_bi, string kenmei, string naiyou, string sts)
        {
            // Rewrites the subject, content and status of one history row. id plus taiou_bi
            // identify the row, so the response time itself can never be changed through this
            // method.
            bool ret = false;
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                cmd.CommandText =
                    "UPDATE taiou_rireki SET" + "\r\n"
                    + "kenmei = " + sql_atai(kenmei, 1) + "," + "\r\n"
                    + "naiyou = " + sql_atai(naiyou, 1) + "," + "\r\n"
                    + "status = " + sql_atai(sts, 1) + "\r\n"
                    + "WHERE id = " + sql_atai(id, 2) + " AND taiou_bi = " + sql_atai(taiou_bi, 1)
                    ;

                // If no row matches the id and time pair, nothing changes and the method still
                // returns true.
                cmd.ExecuteNonQuery();
                tran.Commit();
                ret = true;
            }
            catch (System.Exception ex)
            {
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        // 顧客対応履歴SQLサーバー(ローカルSQLServerのみの場合は可変)
        private bool delete_taiou_rireki_db(string id, ArrayList dl = null)
        {
            // Without dl, deletes every history row of the customer. With dl, deletes only the
            // rows whose taiou_bi is listed. An empty list deletes nothing and still commits,
            // returning true.
            bool ret = false;
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                // A null dl selects the delete-all path, so callers that pass a null list clear
                // the customer's whole history.
                if (dl == null)
                {
                    cmd.CommandText =
                        "DELETE FROM taiou_rireki WHERE id = " + sql_atai(id, 2);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // All per-time deletes share one command and one transaction. A failure
                    // partway rolls back the deletes already run in this call. Any list element
                    // that is not a string throws on the foreach cast and is handled the same way.
                    foreach (string taiou_bi in dl)
                    {
                        cmd.CommandText =
                            "DELETE FROM taiou_rireki WHERE id = " + sql_atai(id, 2) + " AND taiou_bi = " + sql_atai(taiou_bi, 1);
                        cmd.ExecuteNonQuery();
                    }
                }

                // Commit happens once after all deletes, making the batch all-or-nothing for the
                // local database.
                tran.Commit();
                ret = true;
            }
            catch (System.Exception ex)
            {
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        /// <summary>
        /// Handles the input button. The order is: validate, check existence, confirm with the
        /// user, write the customer row, delete history, upsert changed history rows, copy the row
        /// version, refresh old_rowver, save pictures, then report. Each write is done locally
        /// first and then on the server in sync mode. The first failure returns at once, leaving
        /// earlier committed steps in place.
        /// </summary>
        private void btn_input_Click(object sender, EventArgs e)
        {
            try
            {
                // Every early return below resets the cursor to Default before leaving, so the
                // wait cursor does not stick.
                Cursor.Current = Cursors.WaitCursor;

                // 顧客データ更新前チェック
                if (string.IsNullOrEmpty(txt_id.Text.Trim()))
                {
                    // Each failed check follows the same pattern: warn, switch to tabPage1, focus
                    // the offending control, restore the cursor and return before any database
                    // work.
                    Logs_MessageBox.Show("顧客IDが未入力のため、更新できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tab_kokyaku.SelectedTab = tabPage1;
                    txt_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (!Validation.IsNumeric(txt_id.Text.Trim()))
                {
                    Logs_MessageBox.Show("顧客IDが数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tab_kokyaku.SelectedTab = tabPage1;
                    txt_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // long.Parse throws for an id beyond the long range, such as a 20-digit number.
                // The outer catch reports that as an error message.
                if (long.Parse(txt_id.Text.Trim()) < 0)
                {
                    Logs_MessageBox.Show("顧客IDにマイナス値は使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tab_kokyaku.SelectedTab = tabPage1;
                    txt_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (string.IsNullOrEmpty(txt_corp_name.Text.Trim()))
                {
                    Logs_MessageBox.Show("会社名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tab_kokyaku.SelectedTab = tabPage1;
                    txt_corp_name.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (string.IsNullOrEmpty(txt_corp_kana.Text.Trim()))
                {
                    Logs_MessageBox.Show("会社名ふりがなが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tab_kokyaku.SelectedTab = tabPage1;
                    txt_corp_kana.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Hyphens and spaces are stripped before the blank test, so a phone box holding
                // only mask separators such as " - - " counts as empty.
                if (string.IsNullOrEmpty(txt_tel1.Text.Replace("-", "").Replace(" ", "").Trim()))
                {
                    Logs_MessageBox.Show("電話1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tab_kokyaku.SelectedTab = tabPage1;
                    txt_tel1.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // The literal is the untouched birth-date mask, so only a completely blank mask
                // skips date validation. Anything else must parse, contain no spaces, and have a
                // year of 1753 or later. For example, "1700年01月01日" parses but fails the year
                // check.
                if (txt_s_date.Text != "    年  月  日")
                {
                    DateTime d;
                    if (!DateTime.TryParse(txt_s_date.Text, out d))
                    {
                        Logs_MessageBox.Show("生年月日の入力に誤りがあります。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tab_kokyaku.SelectedTab = tabPage1;
                        txt_s_date.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    else
                    {
                        // 日時が曖昧な書式の場合はエラーにする
                        if (txt_s_date.Text.IndexOf(" ") != -1)
                        {
                            Logs_MessageBox.Show("生年月日の入力に誤りがあります。（日付形式エラー）", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            tab_kokyaku.SelectedTab = tabPage1;
                            txt_s_date.Focus();
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        // 年が1753年未満の場合はエラーにする(SQL Server下限範囲)
                        if (d.Year < 1753)
                        {
                            Logs_MessageBox.Show("生年月日の入力に誤りがあります。（年範囲エラー）", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            tab_kokyaku.SelectedTab = tabPage1;
                            txt_s_date.Focus();
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }

                // サーバーとローカルの顧客情報を比較した結果の件数(新規登録:0、更新:1以上)
                int ret_cust = -1;
                // Sync mode is chosen by exact string equality with the setting value. Any other
                // value, including an empty one, runs the local-only path.
                if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                {
                    // サーバーとの排他制御処理(サーバーとローカルで顧客IDの存在チェック)
                    ret_cust = exist_check_kokyaku_for_DB_for_server(txt_id.Text);
                    // The server count and the local count for the same id must agree. For
                    // example, a server count of 0 with a local count of 1 means the record exists
                    // only locally, and the save is refused.
                    int ret_cust_local = exist_check_kokyaku_for_DB(txt_id.Text);
                    if (ret_cust != ret_cust_local)
                    {
                        Logs_MessageBox.Show("この顧客情報は既に削除されてしまった可能性があります。" + "\r\n" + "サーバーとの同期処理を行って最新の状態にして下さい。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // After the mismatch warning, the buttons are reset by both row-version
                        // checks. If both are current, editing stays enabled. Otherwise, input and
                        // attachment buttons are hidden and the sync button and message label are
                        // shown. The handler then returns without writing in either case.
                        if (latest_check_for_koyaku_db(txt_id.Text) && latest_check_for_koyaku_local_db(txt_id.Text))
                        {
                            // サーバーからローカルに持ってくるデータベースとサーバーのデータベースが最新状態（データベースが最新の場合のみ入力ボタンを表示）
                            lbl_message.Visible = false;
                            // Hiding btn_douki here while showing btn_input and the attachment
                            // buttons keeps the two groups mutually exclusive. The else branch
                            // flips every flag.
                            btn_douki.Visible = false;
                            btn_input.Visible = true;
                            btn_tegaki_insert_1.Visible = true;
                            btn_tegaki_insert_2.Visible = true;
                            btn_tegaki_insert_3.Visible = true;
                            btn_tegaki_delete_1.Visible = true;
                            btn_tegaki_delete_2.Visible = true;
                            btn_tegaki_delete_3.Visible = true;
                            btn_temp_insert_1.Visible = true;
                            btn_temp_insert_2.Visible = true;
                            btn_temp_insert_3.Visible = true;
                            btn_temp_delete_1.Visible = true;
                            btn_temp_delete_2.Visible = true;
                            btn_temp_delete_3.Visible = true;
                            btn_pdf_insert_1.Visible = true;
                            btn_pdf_insert_2.Visible = true;
                            btn_pdf_insert_3.Visible = true;
                            btn_pdf_delete_1.Visible = true;
                            btn_pdf_delete_2.Visible = true;
                            btn_pdf_delete_3.Visible = true;
                        }
                        else
                        {
                            // サーバーからローカルに持ってくるデータベースとサーバーのデータベースが古い状態（データベースが最新でない場合は入力ボタンを非表示にして、サーバーからローカルに持ってくるボタンを表示）
                            lbl_message.Visible = true;
                            btn_douki.Visible = true;
                            btn_input.Visible = false;
                            btn_tegaki_insert_1.Visible = false;
                            btn_tegaki_insert_2.Visible = false;
                            btn_tegaki_insert_3.Visible = false;
                            btn_tegaki_delete_1.Visible = false;
                            btn_tegaki_delete_2.Visible = false;
                            btn_tegaki_delete_3.Visible = false;
                            btn_temp_insert_1.Visible = false;
                            btn_temp_insert_2.Visible = false;
                            btn_temp_insert_3.Visible = false;
                            btn_temp_delete_1.Visible = false;
                            btn_temp_delete_2.Visible = false;
                            btn_temp_delete_3.Visible = false;
                            btn_pdf_insert_1.Visible = false;
                            btn_pdf_insert_2.Visible = false;
                            btn_pdf_insert_3.Visible = false;
                            btn_pdf_delete_1.Visible = false;
                            btn_pdf_delete_2.Visible = false;
                            btn_pdf_delete_3.Visible = false;
                        }

                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    // ローカル処理(ローカルチェック処理)
                    ret_cust = exist_check_kokyaku_for_DB(txt_id.Text);
                }

                // A result of 0 or below takes the new-registration prompt. An error result of -1
                // therefore still asks the user first, and is then stopped by the ret_cust < 0
                // check below without writing anything.
                if (ret_cust <= 0)
                {
                    // 新規登録します
                    if (Logs_MessageBox.Show("この顧客IDは未登録です。新規登録しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    // 更新します
                    if (Logs_MessageBox.Show("このデータを更新しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // For updates in sync mode, the row versions are checked again after
                    // confirmation. If either copy changed since old_rowver was recorded, editing
                    // is disabled and the user is told to sync before re-entering.
                    if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        if (!latest_check_for_koyaku_db(txt_id.Text) || !latest_check_for_koyaku_local_db(txt_id.Text))
                        {
                            lbl_message.Visible = true;
                            btn_douki.Visible = true;
                            btn_input.Visible = false;
                            btn_tegaki_insert_1.Visible = false;
                            btn_tegaki_insert_2.Visible = false;
                            btn_tegaki_insert_3.Visible = false;
                            btn_tegaki_delete_1.Visible = false;
                            btn_tegaki_delete_2.Visible = false;
                            btn_tegaki_delete_3.Visible = false;
                            btn_temp_insert_1.Visible = false;
                            btn_temp_insert_2.Visible = false;
                            btn_temp_insert_3.Visible = false;
                            btn_temp_delete_1.Visible = false;
                            btn_temp_delete_2.Visible = false;
                            btn_temp_delete_3.Visible = false;
                            btn_pdf_insert_1.Visible = false;
                            btn_pdf_insert_2.Visible = false;
                            btn_pdf_insert_3.Visible = false;
                            btn_pdf_delete_1.Visible = false;
                            btn_pdf_delete_2.Visible = false;
                            btn_pdf_delete_3.Visible = false;
                            Logs_MessageBox.Show("他のユーザーによって先に更新された可能性があります。" + "\r\n" + "もう一度、サーバーとの同期処理を行ってから、入力し直してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }

                // Stops the error case from existence checking, which would otherwise fall into
                // the update branch below.
                if (ret_cust < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // 顧客情報更新
                if (ret_cust == 0)
                {
                    // 新規登録
                    // ローカル処理
                    bool ret_cust1 = insert_kokyaku_db();
                    // The local write runs before the server write, and each has its own
                    // transaction. A server failure after a local success leaves the local insert
                    // committed.
                    if (!ret_cust1)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // サーバー処理
                    if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        bool ret_cust2 = insert_kokyaku_db_for_server();
                        if (!ret_cust2)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }
                else
                {
                    // 更新
                    // ローカル処理
                    bool ret_cust1 = update_kokyaku_db();
                    // The same local-then-server order applies to updates. The server copy is only
                    // attempted when the local update succeeded.
                    if (!ret_cust1)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // サーバー処理
                    if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        bool ret_cust2 = update_kokyaku_db_for_server();
                        if (!ret_cust2)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }

                // 顧客対応履歴「削除」処理
                // ローカル処理
                bool db_delete_taiou_rireki = delete_taiou_rireki_db(txt_id.Text, del_list);
                if (!db_delete_taiou_rireki)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // サーバー処理
                if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                {
                    bool db_delete_taiou_rireki_for_server = delete_taiou_rireki_db_for_server(txt_id.Text, del_list);
                    if (!db_delete_taiou_rireki_for_server)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }

                // 顧客対応履歴「更新」処理
                for (int i = 0; i < dgv_ichiran.RowCount; i++)
                {
                    // Only grid rows whose 変更フラグ cell reads "1" are written. Unchanged rows are
                    // left as they already are in the database.
                    if (dgv_ichiran.Rows[i].Cells["変更フラグ"].Value.ToString() == "1")
                    {
                        // 変更されている場合
                        string id = txt_id.Text;
                        // The response time is taken as the cell's string form and, together with
                        // the id, acts as the key for the existence check, insert and update.
                        string taiou_bi = dgv_ichiran.Rows[i].Cells["着信日時"].Value.ToString();

                        string kenmei = dgv_ichiran.Rows[i].Cells["件名"].Value.ToString();
                        string naiyou = dgv_ichiran.Rows[i].Cells["内容"].Value.ToString();
                        string sts = dgv_ichiran.Rows[i].Cells["ステータス"].Value.ToString();

                        // 顧客対応履歴の時間が存在しているかチェック
                        DateTime d;
                        // Rows whose time text does not parse as a date are skipped without any
                        // message.
                        if (DateTime.TryParse(taiou_bi, out d))
                        {
                            // ローカル処理データベースに対応結果の存在チェック
                            int ret = exist_check_taiou_rireki_for_DB(id, taiou_bi);
                            // A negative result means the existence query failed and has already
                            // been reported. Writes made earlier in this click stay committed.
                            if (ret < 0)
                            {
                                // エラー発生
                                Cursor.Current = Cursors.Default;
                                return;
                            }

                            // A count of 0 means the row is new and gets inserted. Any positive
                            // count routes to the update of kenmei, naiyou and status.
                            if (ret == 0)
                            {
				                // インサート
                                // ローカル処理
                                bool db_insert = insert_taiou_rireki_db(id, taiou_bi, kenmei, naiyou, sts);
                                if (!db_insert)
                                {
                                    Cursor.Current = Cursors.Default;
                                    return;
                                }

                                // サーバー処理
                                if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                                {
                                    bool db_insert_for_server = insert_taiou_rireki_db_for_server(id, taiou_bi, kenmei, naiyou, sts);
                                    if (!db_insert_for_server)
                                    {
                                        Cursor.Current = Cursors.Default;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // アプデ
                                // ローカル処理
                                bool db_update = update_taiou_rireki_db(id, taiou_bi, kenmei, naiyou, sts);
                                if (!db_update)
                                {
                                    Cursor.Current = Cursors.Default;
                                    return;
                                }

                                // サーバー処理
                                if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                                {
                                    bool db_update_for_server = update_taiou_rireki_db_for_server(id, taiou_bi, kenmei, naiyou, sts);
                                    if (!db_update_for_server)
                                    {
                                        Cursor.Current = Cursors.Default;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // サーバー処理
                // ローカルデータベースのロールバージョンを強制的にサーバーのロールバージョンにする
                bool ret_copy_rowversion = Properties.Settings.Default.cmb_douki_kokyaku != "同期する" || copy_rowversion_from_server_to_local_for_koyaku_db(txt_id.Text); //同期するときだけ (クライアントの顧客情報登録と同じ)
                // The || short-circuits. Outside sync mode the result is true without any call,
                // and in sync mode the server row version is copied to the local row and its
                // result decides whether to continue.
                if (!ret_copy_rowversion)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // サーバーとの排他制御処理(ロールバージョン値保存)
                old_rowver = get_rowver_for_koyaku_db(txt_id.Text);

                // ローカル処理
                // お客様画像と手書き画像の保存
                bool picture_result = save_picture();
                // old_rowver has just been refreshed from the written record, so later latest
                // checks compare against this save. Pictures are saved only after all database
                // work, and a failure here leaves the database changes in place.
                if (!picture_result)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // サーバー処理
                if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                {
                    bool picture_result_for_server = save_picture_for_server();
                    if (!picture_result_for_server)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }

                // The closing message depends on the ret_cust value from before the write. A value
                // of 0 reports registration, and a positive value reports an update.
                if (ret_cust <= 0)
                {
                    Logs_MessageBox.Show("登録しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("更新しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Catches anything not handled by the helpers, such as parse errors or failures to
                // open a connection, and restores the cursor.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        // 個別チェック用
        private bool latest_check_for_koyaku_local_db(string id)
        {
            // ロールバージョンが最新かどうかのチェック
            // false:最新でない
            // true:最新
            bool ret = false;
            // Returns true only when the local m_kokyaku row exists and its row version equals the
            // old_rowver field. For example, with old_rowver 1052, a stored value of 1052 gives
            // true and 1053 gives false.
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            try
            {
                // rowver is converted to bigint in SQL so that the value can be unboxed as a long
                // for the comparison with old_rowver.
                string sqlstr =
                    "SELECT CONVERT(bigint, rowver) as rver FROM m_kokyaku WHERE id = " + sql_atai(id, 2);

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sqlstr, cn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }
                // A missing row counts as not current, which is the same false result as a version
                // mismatch.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The unboxing cast requires an Int64 value. A DBNull or another type makes it
                    // throw, and the catch turns that into false with an error message.
                    if ((long)ds.Tables[0].Rows[0]["rver"] == this.old_rowver)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }

            }
            catch (System.Exception ex)
            {
                // Errors are reported and give false, so callers treat a failed check exactly like
                // an outdated record.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

    }
}
