/*
 * Keeps a customer form in step with a remote server database and file store.
 * server_douki_callback reloads the customer list, reselects the customer that was selected
 * before, and refills the customer record and history grids. The other methods push form data
 * back: customer and history writes build SQL text through sql_atai and send it over a new
 * CtiServerDB for each statement, while save_picture_for_server uploads and deletes attachment
 * files over a WCF channel. The insert and update methods derive stored file names with the same
 * txt_id-plus-slot scheme that save_picture_for_server uses for server file names. Failures are
 * shown in a message box and reported as false, never rethrown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Drawing.Text;
using MailKit;
using MimeKit;
using System.ServiceModel;

using Hikari_FAX_Denwa_CTI_Client.Properties;
using System.ServiceModel.Channels;
using Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference;
using System.Runtime.Remoting.Channels;
using MailKit.Security;
using MailKit.Net.Imap;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku : Form
    {
        //----------------------------------------------------------------------
        // 同期処理 サーバー有
        //----------------------------------------------------------------------
        public void server_douki_callback()
        {
            // Reloads the customer list and the selected customer's details from the server,
            // keeping the previously selected customer selected. Each loading step returns bool,
            // and the first false stops the method. The edit buttons are therefore shown only
            // after every step succeeds. select_id stays null when nothing is selected, which
            // skips the reselection loop.
            string select_id = null;

            try
            {
                // The catch block and the final success path put the cursor back to
                // Cursors.Default.
                Cursor.Current = Cursors.WaitCursor;

                // Only the first selected row is remembered: the ID is read from SelectedRows[0]
                // even if several rows are selected.
                if (dgv_tel_ichiran.SelectedRows.Count > 0)
                {
                    int index = dgv_tel_ichiran.SelectedRows[0].Index;
                    if (index >= 0)
                    {
                        // The ID is kept as text before the list is reloaded, because row indices
                        // may differ afterwards. A null cell value makes ToString throw, which the
                        // catch below reports.
                        select_id = dgv_tel_ichiran.Rows[index].Cells["顧客ID"].Value.ToString();
                    }
                }

                // A false result ends the method here, before reselection, detail loading or any
                // button change.
                if (!select_tel_name_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Rows are matched by ID rather than by old index, so the same customer is
                // reselected even if rows were added or removed on the server. The loop does not
                // stop at its first match, so every row carrying that ID is selected. If the
                // customer no longer exists, this loop selects nothing.
                if (select_id != null)
                {
                    // 選択中だった顧客を再選択する
                    for (int i = 0; i < dgv_tel_ichiran.Rows.Count; ++i)
                    {
                        string id = dgv_tel_ichiran.Rows[i].Cells["顧客ID"].Value.ToString();
                        if (id == select_id)
                        {
                            dgv_tel_ichiran.Rows[i].Selected = true;
                        }
                    }
                }

                // Runs after reselection and before any history is loaded. A false result ends the
                // method with the cursor restored.
                if (!Init_Gamen(1))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // 対応情報取得
                if (!select_taiou_rireki_from_DB(""))
                {
                    // These three history loads run first with an empty ID. They run again below
                    // with the selected customer's ID, but only when a row is selected. If no row
                    // is selected, only the empty-ID loads happen.
                    return;
                }

                // メール履歴取得
                if (!select_taiou_rireki_mail_from_DB(""))
                {
                    return;
                }

                // FAX履歴取得
                if (!select_taiou_rireki_fax_from_DB(""))
                {
                    return;
                }

                // Runs whether or not a row is selected, before the per-customer loads.
                if (!select_touroku_kensu_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // The selection is read again after the reload and the reselection loop. The ID
                // here is the reselected customer's, or that of whatever row the grid has selected
                // if the old customer was not found.
                if (dgv_tel_ichiran.SelectedRows.Count > 0)
                {
                    int index = dgv_tel_ichiran.SelectedRows[0].Index;
                    if (index >= 0)
                    {
                        // old_rowver is fetched before the customer record is read. If the record
                        // changes between the two calls, the held version is the older one rather
                        // than one newer than the loaded fields.
                        string id = dgv_tel_ichiran.Rows[index].Cells["顧客ID"].Value.ToString();

                        // 行バージョン取得
                        old_rowver = get_rowver_for_koyaku_db(id);

                        if (!select_kokyaku_from_DB(id))
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        // The picture is loaded only after the customer record loads successfully.
                        // A failure in either step skips all history loads for this customer.
                        if (!load_picture())
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        if (!select_taiou_rireki_from_DB(id))
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        if (!select_taiou_rireki_mail_from_DB(id))
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        if (!select_taiou_rireki_fax_from_DB(id))
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        // del_list is replaced with an empty list only when every load for the
                        // selected customer succeeded. An earlier return leaves the previous list
                        // in place.
                        del_list = new ArrayList();

                    }
                }

                // Reached only when every step succeeded. The message and sync button are hidden,
                // and the new, delete and input buttons are shown. So are eighteen attachment
                // buttons: insert and delete for three handwriting, three template and three PDF
                // slots.
                lbl_message.Visible = false;
                btn_douki.Visible = false;
                btn_new.Visible = true;
                btn_delete.Visible = true;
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

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any exception, such as a null grid cell or a failed server call, is shown and
                // swallowed. The buttons keep whatever visibility they had before.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //----------------------------------------------------------------------
        // DB書込処理 (顧客情報) サーバー有
        //----------------------------------------------------------------------
        private bool insert_kokyaku_db_for_server()
        {
            // Inserts a new m_kokyaku row built entirely from the form controls. Returns true only
            // when a CtiServerDB proxy was obtained and exec_nonquery returned without throwing.
            bool flg = false;

            try
            {
                string sex = "";
                // Maps the combo text to a stored code: 男性 gives "1" and 女性 gives "2". Any other
                // text, including an empty box, gives an empty string.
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

                // File names are derived, not copied. An empty text box gives an empty column
                // value; otherwise the name is txt_id plus a slot suffix and the extension of
                // whatever the box holds. For example, txt_id 100 and a photo box holding
                // C:\img\face.png give fname 100.png.
                string fname = "";
                if (String.IsNullOrEmpty(txt_filename.Text))
                    fname = "";
                else
                    fname = txt_id.Text + Path.GetExtension(txt_filename.Text);

                // Handwriting names always end in _N.bmp whatever the box's extension, e.g.
                // 100_1.bmp. This matches the name save_picture_for_server uploads them under.
                string fname_1 = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                    fname_1 = "";
                else
                    fname_1 = txt_id.Text + "_1.bmp";

                string fname_2 = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                    fname_2 = "";
                else
                    fname_2 = txt_id.Text + "_2.bmp";

                string fname_3 = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                    fname_3 = "";
                else
                    fname_3 = txt_id.Text + "_3.bmp";

                // Template image names keep the box's own extension after the slot suffix: a box
                // holding scan.jpg with txt_id 100 gives 100_1.jpg.
                string fname_t1 = "";
                if (String.IsNullOrEmpty(txt_file_name_1.Text))
                    fname_t1 = "";
                else
                    fname_t1 = txt_id.Text + "_1" + Path.GetExtension(txt_file_name_1.Text);

                string fname_t2 = "";
                if (String.IsNullOrEmpty(txt_file_name_2.Text))
                    fname_t2 = "";
                else
                    fname_t2 = txt_id.Text + "_2" + Path.GetExtension(txt_file_name_2.Text);

                string fname_t3 = "";
                if (String.IsNullOrEmpty(txt_file_name_3.Text))
                    fname_t3 = "";
                else
                    fname_t3 = txt_id.Text + "_3" + Path.GetExtension(txt_file_name_3.Text);

                // PDF names take their extension from the box, while save_picture_for_server
                // always uploads PDFs as _N.pdf. The two agree when the box holds a .pdf name.
                string fname_p1 = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                    fname_p1 = "";
                else
                    fname_p1 = txt_id.Text + "_1" + Path.GetExtension(txt_pdf_file_name_1.Text);

                string fname_p2 = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                    fname_p2 = "";
                else
                    fname_p2 = txt_id.Text + "_2" + Path.GetExtension(txt_pdf_file_name_2.Text);

                string fname_p3 = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                    fname_p3 = "";
                else
                    fname_p3 = txt_id.Text + "_3" + Path.GetExtension(txt_pdf_file_name_3.Text);

                // Every value goes through sql_atai with a mode argument: mode 2 for the ID, mode
                // 3 for the cleaned date and mode 1 for all other columns. The 年, 月 and 日 markers
                // are stripped from the date and the result is trimmed. Ordinary spaces are
                // removed from the postal code and phone numbers, so 012 345 becomes 012345. The
                // column list and the VALUES list must stay in the same order.
                string strSQL = "INSERT m_kokyaku (\r\n" +
                                "id,\r\n" +
                                "name,\r\n" +
                                "name_kana,\r\n" +
                                "s_date,\r\n" +
                                "sex,\r\n" +
                                "corp_name,\r\n" +
                                "corp_name_kana,\r\n" +
                                "busyo,\r\n" +
                                "yakusyoku,\r\n" +
                                "renrakusaki,\r\n" +
                                "renraku_houhou,\r\n" +
                                "biko,\r\n" +
                                "yubin_no,\r\n" +
                                "jyusho1,\r\n" +
                                "jyusho2,\r\n" +
                                "tel1,\r\n" +
                                "tel2,\r\n" +
                                "tel3,\r\n" +
                                "fax,\r\n" +
                                "mobile,\r\n" +
                                "ip_tel,\r\n" +
                                "email,\r\n" +
                                "email2,\r\n" +
                                "url,\r\n" +
                                "pict_file,\r\n" +
                                "tegakimemo1,\r\n" +
                                "tegakimemo2,\r\n" +
                                "tegakimemo3,\r\n" +
                                "gazoutemp1,\r\n" +
                                "gazoutemp2,\r\n" +
                                "gazoutemp3,\r\n" +
                                "pdf1,\r\n" +
                                "pdf2,\r\n" +
                                "pdf3\r\n" +
                                ") VALUES (" +
                                sql_atai(txt_id.Text, 2) + ",\r\n" +
                                sql_atai(txt_name.Text, 1) + ",\r\n" +
                                sql_atai(txt_name_kana.Text, 1) + ",\r\n" +
                                sql_atai(txt_s_date.Text.Replace("年", "").Replace("月", "").Replace("日", "").Trim(), 3) + ",\r\n" +
                                sql_atai(sex, 1) + ",\r\n" +
                                sql_atai(txt_corp_name.Text, 1) + ",\r\n" +
                                sql_atai(txt_corp_kana.Text, 1) + ",\r\n" +
                                sql_atai(cmb_busyo.Text, 1) + ",\r\n" +
                                sql_atai(cmb_yakusyoku.Text, 1) + ",\r\n" +
                                sql_atai(cmb_renrakusaki.Text, 1) + ",\r\n" +
                                sql_atai(cmb_renraku_houhou.Text, 1) + ",\r\n" +
                                sql_atai(txt_biko.Text, 1) + ",\r\n" +
                                sql_atai(txt_yubin.Text.Replace(" ", ""), 1) + ",\r\n" +
                                sql_atai(txt_jyusho1.Text, 1) + ",\r\n" +
                                sql_atai(txt_jyusho2.Text, 1) + ",\r\n" +
                                sql_atai(txt_tel1.Text.Replace(" ", ""), 1) + ",\r\n" +
                                sql_atai(txt_tel2.Text.Replace(" ", ""), 1) + ",\r\n" +
                                sql_atai(txt_tel3.Text.Replace(" ", ""), 1) + ",\r\n" +
                                sql_atai(txt_fax.Text.Replace(" ", ""), 1) + ",\r\n" +
                                sql_atai(txt_mobile.Text.Replace(" ", ""), 1) + ",\r\n" +
                                sql_atai(txt_ip_tel.Text.Replace(" ", ""), 1) + ",\r\n" +
                                sql_atai(txt_email_1.Text, 1) + ",\r\n" +
                                sql_atai(txt_email_2.Text, 1) + ",\r\n" +
                                sql_atai(txt_url.Text, 1) + ",\r\n" +
                                sql_atai(fname, 1) + ",\r\n" +
                                sql_atai(fname_1, 1) + ",\r\n" +
                                sql_atai(fname_2, 1) + ",\r\n" +
                                sql_atai(fname_3, 1) + ",\r\n" +
                                sql_atai(fname_t1, 1) + ",\r\n" +
                                sql_atai(fname_t2, 1) + ",\r\n" +
                                sql_atai(fname_t3, 1) + ",\r\n" +
                                sql_atai(fname_p1, 1) + ",\r\n" +
                                sql_atai(fname_p2, 1) + ",\r\n" +
                                sql_atai(fname_p3, 1) + "\r\n" +
                                ")\r\n";

                // CTIサーバー通信開始
                CtiServerDB sdbs = new CtiServerDB();
                // A null proxy means no server connection. Nothing is sent, and the method returns
                // false without showing a message.
                if (sdbs.proxy != null)
                {
                    sdbs.exec_nonquery(strSQL);
                    sdbs.close();
                    flg = true;
                }
            }
            catch (Exception ex)
            {
                // Any error, including one raised while building the SQL from the form, is shown
                // and turned into a false return, so the caller sees no exception.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return flg;
        }

        //----------------------------------------------------------------------
        // DB更新処理 (顧客情報) サーバー有
        //----------------------------------------------------------------------
        private bool update_kokyaku_db_for_server()
        {
            // Rewrites every non-key column of the m_kokyaku row whose id equals txt_id. Values
            // are derived exactly as in insert_kokyaku_db_for_server, so a change to one method's
            // columns or file-name rules needs the same change in the other. The result is true
            // whenever the statement was sent, even if no row matched the id.
            bool flg = false;

            try
            {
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

                string fname = "";
                if (String.IsNullOrEmpty(txt_filename.Text))
                    fname = "";
                else
                    fname = txt_id.Text + Path.GetExtension(txt_filename.Text);

                string fname_1 = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                    fname_1 = "";
                else
                    fname_1 = txt_id.Text + "_1.bmp";

                string fname_2 = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                    fname_2 = "";
                else
                    fname_2 = txt_id.Text + "_2.bmp";

                string fname_3 = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                    fname_3 = "";
                else
                    fname_3 = txt_id.Text + "_3.bmp";

                string fname_t1 = "";
                if (String.IsNullOrEmpty(txt_file_name_1.Text))
                    fname_t1 = "";
                else
                    fname_t1 = txt_id.Text + "_1" + Path.GetExtension(txt_file_name_1.Text);

                string fname_t2 = "";
                if (String.IsNullOrEmpty(txt_file_name_2.Text))
                    fname_t2 = "";
                else
                    fname_t2 = txt_id.Text + "_2" + Path.GetExtension(txt_file_name_2.Text);

                string fname_t3 = "";
                if (String.IsNullOrEmpty(txt_file_name_3.Text))
                    fname_t3 = "";
                else
                    fname_t3 = txt_id.Text + "_3" + Path.GetExtension(txt_file_name_3.Text);

                string fname_p1 = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                    fname_p1 = "";
                else
                    fname_p1 = txt_id.Text + "_1" + Path.GetExtension(txt_pdf_file_name_1.Text);

                string fname_p2 = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                    fname_p2 = "";
                else
                    fname_p2 = txt_id.Text + "_2" + Path.GetExtension(txt_pdf_file_name_2.Text);

                string fname_p3 = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                    fname_p3 = "";
                else
                    fname_p3 = txt_id.Text + "_3" + Path.GetExtension(txt_pdf_file_name_3.Text);

                // Every column is set from the form, so a box left empty overwrites the stored
                // value with whatever sql_atai produces for an empty string. The id appears only
                // in WHERE and is never changed.
                string strSQL = "UPDATE m_kokyaku SET\r\n" +
                                "name = " + sql_atai(txt_name.Text, 1) + ",\r\n" +
                                "name_kana = " + sql_atai(txt_name_kana.Text, 1) + ",\r\n" +
                                "s_date = " + sql_atai(txt_s_date.Text.Replace("年", "").Replace("月", "").Replace("日", "").Trim(), 3) + ",\r\n" +
                                "sex = " + sql_atai(sex, 1) + ",\r\n" +
                                "corp_name = " + sql_atai(txt_corp_name.Text, 1) + ",\r\n" +
                                "corp_name_kana = " + sql_atai(txt_corp_kana.Text, 1) + ",\r\n" +
                                "busyo = " + sql_atai(cmb_busyo.Text, 1) + ",\r\n" +
                                "yakusyoku = " + sql_atai(cmb_yakusyoku.Text, 1) + ",\r\n" +
                                "renrakusaki = " + sql_atai(cmb_renrakusaki.Text, 1) + ",\r\n" +
                                "renraku_houhou = " + sql_atai(cmb_renraku_houhou.Text, 1) + ",\r\n" +
                                "biko = " + sql_atai(txt_biko.Text, 1) + ",\r\n" +
                                "yubin_no = " + sql_atai(txt_yubin.Text.Replace(" ", ""), 1) + ",\r\n" +
                                "jyusho1 = " + sql_atai(txt_jyusho1.Text, 1) + ",\r\n" +
                                "jyusho2 = " + sql_atai(txt_jyusho2.Text, 1) + ",\r\n" +
                                "tel1 = " + sql_atai(txt_tel1.Text.Replace(" ", ""), 1) + ",\r\n" +
                                "tel2 = " + sql_atai(txt_tel2.Text.Replace(" ", ""), 1) + ",\r\n" +
                                "tel3 = " + sql_atai(txt_tel3.Text.Replace(" ", ""), 1) + ",\r\n" +
                                "fax = " + sql_atai(txt_fax.Text.Replace(" ", ""), 1) + ",\r\n" +
                                "mobile = " + sql_atai(txt_mobile.Text.Replace(" ", ""), 1) + ",\r\n" +
                                "ip_tel = " + sql_atai(txt_ip_tel.Text.Replace(" ", ""), 1) + ",\r\n" +
                                "email = " + sql_atai(txt_email_1.Text, 1) + ",\r\n" +
                                "email2 = " + sql_atai(txt_email_2.Text, 1) + ",\r\n" +
                                "url = " + sql_atai(txt_url.Text, 1) + ",\r\n" +
                                "pict_file = " + sql_atai(fname, 1) + ",\r\n" +
                                "tegakimemo1 = " + sql_atai(fname_1, 1) + ",\r\n" +
                                "tegakimemo2 = " + sql_atai(fname_2, 1) + ",\r\n" +
                                "tegakimemo3 = " + sql_atai(fname_3, 1) + ",\r\n" +
                                "gazoutemp1 = " + sql_atai(fname_t1, 1) + ",\r\n" +
                                "gazoutemp2 = " + sql_atai(fname_t2, 1) + ",\r\n" +
                                "gazoutemp3 = " + sql_atai(fname_t3, 1) + ",\r\n" +
                                "pdf1 = " + sql_atai(fname_p1, 1) + ",\r\n" +
                                "pdf2 = " + sql_atai(fname_p2, 1) + ",\r\n" +
                                "pdf3 = " + sql_atai(fname_p3, 1) + "\r\n" +
                                "WHERE id = " + sql_atai(txt_id.Text, 2) + "\r\n";

                // CTIサーバー通信開始
                CtiServerDB sdbs = new CtiServerDB();
                // Same connection rule as the insert: with no proxy, nothing is sent and false is
                // returned.
                if (sdbs.proxy != null)
                {
                    int result = sdbs.exec_nonquery(strSQL);
                    sdbs.close();
                    flg = true;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return flg;
        }

        //----------------------------------------------------------------------
        // DB削除処理 (顧客情報) サーバー有
        //----------------------------------------------------------------------
        private bool delete_kokyaku_db_for_server()
        {
            // Deletes only the m_kokyaku row for txt_id. Rows in taiou_rireki and mail_rireki are
            // removed by the separate delete methods below, not here.
            bool flg = false;

            try
            {
                string strSQL = "DELETE FROM m_kokyaku WHERE id = " + sql_atai(txt_id.Text, 2);

                // CTIサーバー通信開始
                CtiServerDB sdbs = new CtiServerDB();
                if (sdbs.proxy != null)
                {
                    sdbs.exec_nonquery(strSQL);
                    sdbs.close();
                    flg = true;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return flg;
        }

        //----------------------------------------------------------------------
        // 対応履歴DB書込処理 サーバー有
        //----------------------------------------------------------------------
        private bool insert_taiou_rireki_db_for_server(string id, string taiou_bi, string kenmei, string naiyou, string sts)
        {
            // Inserts one history row from the caller's arguments rather than from form controls.
            // taiou_bi is formatted with mode 1 here and in the update and delete methods, where
            // it identifies the row, so the key is written and compared the same way throughout.
            bool flg = false;

            try
            {
                string strSQL = "INSERT taiou_rireki (\r\n" +
                                "id,\r\n" +
                                "taiou_bi,\r\n" +
                                "kenmei,\r\n" +
                                "naiyou,\r\n" +
                                "status\r\n" +
                                ") VALUES (\r\n" +
                                sql_atai(id, 2) + ",\r\n" +
                                sql_atai(taiou_bi, 1) + ",\r\n" +
                                sql_atai(kenmei, 1) + ",\r\n" +
                                sql_atai(naiyou, 1) + ",\r\n" +
                                sql_atai(sts, 1) + "\r\n" +
                                ")\r\n";

                // CTIサーバー通信開始
                CtiServerDB sdbs = new CtiServerDB();
                if (sdbs.proxy != null)
                {
                    sdbs.exec_nonquery(strSQL);
                    sdbs.close();
                    flg = true;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return flg;
        }

        //----------------------------------------------------------------------
        // 対応履歴DB更新処理 サーバー有
        //----------------------------------------------------------------------
        private bool update_taiou_rireki_db_for_server(string id, string taiou_bi, string kenmei, string naiyou, string sts)
        {
            // A history row is identified by the pair id and taiou_bi. Only kenmei, naiyou and
            // status change; the key columns cannot be edited through this method. As with the
            // customer update, zero matching rows still returns true.
            bool flg = false;

            try
            {
                string strSQL = "UPDATE taiou_rireki SET\r\n" +
                                "kenmei = " + sql_atai(kenmei, 1) + ",\r\n" +
                                "naiyou = " + sql_atai(naiyou, 1) + ",\r\n" +
                                "status = " + sql_atai(sts, 1) + "\r\n" +
                                "WHERE id = " + sql_atai(id, 2) +
                                " AND taiou_bi = " + sql_atai(taiou_bi, 1);

                // CTIサーバー通信開始
                CtiServerDB sdbs = new CtiServerDB();
                if (sdbs.proxy != null)
                {
                    sdbs.exec_nonquery(strSQL);
                    sdbs.close();
                    flg = true;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return flg;
        }

        //----------------------------------------------------------------------
        // 対応履歴DB削除処理 サーバー有
        //----------------------------------------------------------------------
        private bool delete_taiou_rireki_db_for_server(string id, ArrayList dl = null)
        {
            // Works in two modes. With dl null, one statement deletes every history row for the
            // id. With a list, each entry gets its own statement and CtiServerDB, deleting the row
            // whose taiou_bi equals that entry. An empty list deletes nothing and still returns
            // true.
            bool flg = false;

            try
            {      
                if (dl == null)
                {
                    string strSQL = "DELETE FROM taiou_rireki WHERE id = " + sql_atai(id, 2);

                    // CTIサーバー通信開始
                    CtiServerDB sdbs = new CtiServerDB();
                    if (sdbs.proxy != null)
                    {
                        sdbs.exec_nonquery(strSQL);
                        sdbs.close();
                    }
                }
                else
                {
                    // Each element must be a string; any other type throws InvalidCastException in
                    // the foreach cast. The catch turns that into a message and a false return,
                    // and entries processed before it stay deleted.
                    foreach (string s in dl)
                    {
                        string strSQL = "DELETE FROM taiou_rireki WHERE id = " + sql_atai(id, 2) + " AND taiou_bi = " + sql_atai(s, 1);

                        // CTIサーバー通信開始
                        CtiServerDB sdbs = new CtiServerDB();
                        if (sdbs.proxy != null)
                        {
                            sdbs.exec_nonquery(strSQL);
                            sdbs.close();
                        }
                    }
                }

                // Success here does not depend on getting a proxy. A missing connection skips the
                // delete but still returns true, and only an exception yields false.
                flg = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return flg;
        }

        //----------------------------------------------------------------------
        // メール履歴DB削除処理 サーバー有
        //----------------------------------------------------------------------
        private bool delete_mail_rireki_db_for_server(string id)
        {
            // With a null or empty id, no WHERE clause is appended, so the statement deletes every
            // row in mail_rireki. Pass a real id to limit it to one customer.
            bool flg = false;

            try
            {
                // The trailing line break separates the table name from the optional WHERE clause
                // appended next.
                string strSQL = "DELETE FROM mail_rireki\r\n";
                if (!String.IsNullOrEmpty(id))
                {
                    strSQL += "WHERE id = " + sql_atai(id, 2);
                }

                // CTIサーバー通信開始
                CtiServerDB sdbs = new CtiServerDB();
                if (sdbs.proxy != null)
                {
                    sdbs.exec_nonquery(strSQL);
                    sdbs.close();
                    flg = true;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return flg;
        }

        //----------------------------------------------------------------------
        // 画像ファイル処理 サーバー有
        //----------------------------------------------------------------------
        private bool save_picture_for_server()
        {
            // channel is declared outside the try so the catch can reach it. The method uploads
            // new or changed attachments, deletes removed ones on the server, and returns true
            // only if every step ran without an exception. Steps completed before a failure are
            // not undone.
            SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel channel = null;
            try
            {
                ItemInfo info;

                // Each call opens its own channel to the address taken from settings. Streamed
                // transfer, a maximum message size of int.MaxValue and a ten-minute send timeout
                // let large files travel as a stream instead of one buffered message.
                EndpointAddress endpoint_address = new EndpointAddress("http://" + Properties.Settings.Default.cti_svr_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
                BasicHttpBinding http_bind = new BasicHttpBinding();
                http_bind.MaxReceivedMessageSize = 2147483647;
                http_bind.SendTimeout = TimeSpan.Parse("00:10:00");
                http_bind.TransferMode = TransferMode.Streamed;

                channel = ChannelFactory<SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel>.CreateChannel(http_bind, endpoint_address);

                // サーバ側フォルダ情報取得
                info = channel.GetItem();

                // The server reports its own documents folder, and every target path below is
                // built from it with backslashes. These paths refer to the server's file system,
                // not the local one.
                string myDoc = info.MyDocument;
                string kokyaku_picture_path = myDoc + "\\Hikari FAX Denwa CTI\\picture\\";

                // 顧客写真
                if (!String.IsNullOrEmpty(txt_filename.Text))
                {
                    // A box holding only a file name, where Path.GetFileName returns the text
                    // unchanged, is treated as already stored and is not uploaded. Only text with
                    // a directory part can trigger an upload; for example, C:\img\face.png with
                    // txt_id 100 goes to the picture folder as 100.png.
                    if (Path.GetFileName(txt_filename.Text) != txt_filename.Text)
                    {
                        // A path already equal to the server target is skipped, so a stored photo
                        // is not uploaded onto itself.
                        if (txt_filename.Text != (kokyaku_picture_path + txt_id.Text + System.IO.Path.GetExtension(txt_filename.Text)))
                        {
                            // Each upload is a SetString call with the destination path followed
                            // by SetStream with the local file's contents. Every attachment in
                            // this method keeps that pair in that order.
                            channel.SetString(kokyaku_picture_path + txt_id.Text + System.IO.Path.GetExtension(txt_filename.Text));
                            // The local file stays open only for the SetStream call; the using
                            // block closes it even if the call throws.
                            using (FileStream fs = File.OpenRead(txt_filename.Text))
                            {
                                channel.SetStream(fs);
                            }
                        }
                    }
                }
                else
                {
                    // An empty photo box means the photo was removed. Every server file in the
                    // picture folder matching txt_id plus .* is listed and deleted, whatever its
                    // extension.
                    string[] list_del = channel.get_fileList(kokyaku_picture_path, txt_id.Text + ".*");
                    foreach (string lst in list_del)
                    {
                        channel.Del_File(lst);
                    }
                }

                // ガゾウテンプレート
                string gazoutemp_path = myDoc + "\\Hikari FAX Denwa CTI\\gazoutemp\\";
                // The s_gazou_path_N fields hold local paths chosen for the template slots. After
                // an upload, the slot's text box is rewritten to the server file name and the
                // field is cleared, so a second call does not upload the same file again. A path
                // already equal to the target is left set.
                if (!String.IsNullOrEmpty(s_gazou_path_1))
                {
                    if (s_gazou_path_1 != (gazoutemp_path + txt_id.Text + "_1" + System.IO.Path.GetExtension(s_gazou_path_1)))
                    {
                        channel.SetString(gazoutemp_path + txt_id.Text + "_1" + System.IO.Path.GetExtension(s_gazou_path_1));
                        using (FileStream fs = File.OpenRead(s_gazou_path_1))
                        {
                            channel.SetStream(fs);
                        }
                        txt_file_name_1.Text = txt_id.Text + "_1" + System.IO.Path.GetExtension(s_gazou_path_1);
                        s_gazou_path_1 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_gazou_path_2))
                {
                    if (s_gazou_path_2 != (gazoutemp_path + txt_id.Text + "_2" + System.IO.Path.GetExtension(s_gazou_path_2)))
                    {
                        channel.SetString(gazoutemp_path + txt_id.Text + "_2" + System.IO.Path.GetExtension(s_gazou_path_2));
                        using (FileStream fs = File.OpenRead(s_gazou_path_2))
                        {
                            channel.SetStream(fs);
                        }
                        txt_file_name_2.Text = txt_id.Text + "_2" + System.IO.Path.GetExtension(s_gazou_path_2);
                        s_gazou_path_2 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_gazou_path_3))
                {
                    if (s_gazou_path_3 != (gazoutemp_path + txt_id.Text + "_3" + System.IO.Path.GetExtension(s_gazou_path_3)))
                    {
                        channel.SetString(gazoutemp_path + txt_id.Text + "_3" + System.IO.Path.GetExtension(s_gazou_path_3));
                        using (FileStream fs = File.OpenRead(s_gazou_path_3))
                        {
                            channel.SetStream(fs);
                        }
                        txt_file_name_3.Text = txt_id.Text + "_3" + System.IO.Path.GetExtension(s_gazou_path_3);
                        s_gazou_path_3 = "";
                    }
                }
                // Each pending deletion keeps only the file name of the recorded path, deletes
                // that name from this section's server folder, then clears the field. In this
                // section deletions run after the uploads.
                if (!String.IsNullOrEmpty(s_del_gazou_path_1))
                {
                    channel.Del_File(gazoutemp_path + Path.GetFileName(s_del_gazou_path_1));
                    s_del_gazou_path_1 = "";
                }
                if (!String.IsNullOrEmpty(s_del_gazou_path_2))
                {
                    channel.Del_File(gazoutemp_path + Path.GetFileName(s_del_gazou_path_2));
                    s_del_gazou_path_2 = "";
                }
                if (!String.IsNullOrEmpty(s_del_gazou_path_3))
                {
                    channel.Del_File(gazoutemp_path + Path.GetFileName(s_del_gazou_path_3));
                    s_del_gazou_path_3 = "";
                }

                // テガキ
                string tegaki_path = myDoc + "\\Hikari FAX Denwa CTI\\tegaki\\";
                // Handwriting images are always stored as _N.bmp whatever the source file's
                // extension, e.g. 100_2.bmp for slot 2 of customer 100.
                if (!String.IsNullOrEmpty(s_tegaki_gazou_path_1))
                {
                    if (s_tegaki_gazou_path_1 != (tegaki_path + txt_id.Text + "_1.bmp"))
                    {
                        channel.SetString(tegaki_path + txt_id.Text + "_1.bmp");
                        using (FileStream fs = File.OpenRead(s_tegaki_gazou_path_1))
                        {
                            channel.SetStream(fs);
                        }
                        txt_tegaki_file_name_1.Text = txt_id.Text + "_1.bmp";
                        s_tegaki_gazou_path_1 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_tegaki_gazou_path_2))
                {
                    if (s_tegaki_gazou_path_2 != (tegaki_path + txt_id.Text + "_2.bmp"))
                    {
                        channel.SetString(tegaki_path + txt_id.Text + "_2.bmp");
                        using (FileStream fs = File.OpenRead(s_tegaki_gazou_path_2))
                        {
                            channel.SetStream(fs);
                        }
                        txt_tegaki_file_name_2.Text = txt_id.Text + "_2.bmp";
                        s_tegaki_gazou_path_2 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_tegaki_gazou_path_3))
                {
                    if (s_tegaki_gazou_path_3 != (tegaki_path + txt_id.Text + "_3.bmp"))
                    {
                        channel.SetString(tegaki_path + txt_id.Text + "_3.bmp");
                        using (FileStream fs = File.OpenRead(s_tegaki_gazou_path_3))
                        {
                            channel.SetStream(fs);
                        }
                        txt_tegaki_file_name_3.Text = txt_id.Text + "_3.bmp";
                        s_tegaki_gazou_path_3 = "";
                    }
                }
                // Same pending-delete rule as the template slots, applied to the handwriting
                // folder and again after its uploads.
                if (!String.IsNullOrEmpty(s_del_tegaki_gazou_path_1))
                {
                    channel.Del_File(tegaki_path + Path.GetFileName(s_del_tegaki_gazou_path_1));
                    s_del_tegaki_gazou_path_1 = "";
                }
                if (!String.IsNullOrEmpty(s_del_tegaki_gazou_path_2))
                {
                    channel.Del_File(tegaki_path + Path.GetFileName(s_del_tegaki_gazou_path_2));
                    s_del_tegaki_gazou_path_2 = "";
                }
                if (!String.IsNullOrEmpty(s_del_tegaki_gazou_path_3))
                {
                    channel.Del_File(tegaki_path + Path.GetFileName(s_del_tegaki_gazou_path_3));
                    s_del_tegaki_gazou_path_3 = "";
                }

                // PDF
                string pdf_path = myDoc + "\\Hikari FAX Denwa CTI\\pdf\\";
                // For PDFs, deletions run before uploads. When a slot's old and new files share a
                // name such as 100_1.pdf, the old one is removed first and the new upload remains.
                if (!String.IsNullOrEmpty(s_del_pdf_path_1))
                {
                    channel.Del_File(pdf_path + Path.GetFileName(s_del_pdf_path_1));
                    s_del_pdf_path_1 = "";
                }
                if (!String.IsNullOrEmpty(s_del_pdf_path_2))
                {
                    channel.Del_File(pdf_path + Path.GetFileName(s_del_pdf_path_2));
                    s_del_pdf_path_2 = "";
                }
                if (!String.IsNullOrEmpty(s_del_pdf_path_3))
                {
                    channel.Del_File(pdf_path + Path.GetFileName(s_del_pdf_path_3));
                    s_del_pdf_path_3 = "";
                }
                // PDF uploads always target _N.pdf, and the text box is rewritten to that name,
                // e.g. 100_3.pdf for slot 3.
                if (!String.IsNullOrEmpty(s_pdf_path_1))
                {
                    if (s_pdf_path_1 != (pdf_path + txt_id.Text + "_1.pdf"))
                    {
                        channel.SetString(pdf_path + txt_id.Text + "_1.pdf");
                        using (FileStream fs = File.OpenRead(s_pdf_path_1))
                        {
                            channel.SetStream(fs);
                        }
                        txt_pdf_file_name_1.Text = txt_id.Text + "_1.pdf";
                        s_pdf_path_1 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_pdf_path_2))
                {
                    if (s_pdf_path_2 != (pdf_path + txt_id.Text + "_2.pdf"))
                    {
                        channel.SetString(pdf_path + txt_id.Text + "_2.pdf");
                        using (FileStream fs = File.OpenRead(s_pdf_path_2))
                        {
                            channel.SetStream(fs);
                        }
                        txt_pdf_file_name_2.Text = txt_id.Text + "_2.pdf";
                        s_pdf_path_2 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_pdf_path_3))
                {
                    if (s_pdf_path_3 != (pdf_path + txt_id.Text + "_3.pdf"))
                    {
                        channel.SetString(pdf_path + txt_id.Text + "_3.pdf");
                        using (FileStream fs = File.OpenRead(s_pdf_path_3))
                        {
                            channel.SetStream(fs);
                        }
                        txt_pdf_file_name_3.Text = txt_id.Text + "_3.pdf";
                        s_pdf_path_3 = "";
                    }
                }

                // Close is reached only when every step succeeded. The catch uses Abort instead,
                // because a channel that failed mid-call may be faulted, and closing it could
                // throw again inside the handler.
                channel.Close();

                return true;

            }
            catch (Exception ex)
            {
                if (channel != null) channel.Abort();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The error is shown and false is returned. Slots uploaded or deleted before the
                // failure keep their cleared path fields and rewritten text boxes.
                return false;
            }
        }
    }
}
