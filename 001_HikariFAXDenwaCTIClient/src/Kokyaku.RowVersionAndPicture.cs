/*
 * Loads a customer picked in the grid into the Kokyaku form and keeps that customer's logo,
 * handwriting bitmaps, JPEG attachments and PDF attachments as files under the user's Documents
 * folder. It also compares row-version numbers between the local SQL Server Compact database
 * (App_Data) and the CTI server. A grid click drives the flow: it resets the screen, reads the
 * customer and its history tables, shows the stored files through load_picture, and records
 * old_rowver. When syncing is enabled, the click also uses latest_check_for_koyaku_db to decide
 * whether edit buttons or the sync button appear.
 * copy_rowversion_from_server_to_local_for_koyaku_db writes the server's rowver into the local
 * rownum column, which is the value latest_check_for_koyaku_db reads back for comparison.
 * save_picture and delete_picture use the same four folders and the same txt_id-based file names
 * that load_picture reads, and most methods report errors in a message box and return false or -1
 * instead of throwing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using Newtonsoft.Json;
using System.Data.SqlServerCe;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku : Form
    {
        /// <summary>
        /// Loads the clicked customer in a fixed sequence: screen reset, customer record, files,
        /// three history tables, then del_list reset and old_rowver capture. old_rowver is -1 when
        /// get_rowver_for_koyaku_db finds no local row. Each step returns false on failure, and the
        /// handler then restores the cursor and stops, so the later steps are skipped for that
        /// click.
        /// </summary>
        private void dgv_tel_ichiran_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header-row clicks report RowIndex -1 and fall through without any work.
                if (e.RowIndex >= 0)
                {
                    // The wait cursor is put back to Default on every exit path below, including
                    // the catch block.
                    Cursor.Current = Cursors.WaitCursor;

                    //画面初期化
                    if (!Init_Gamen(1))
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // The ID is read as text from the 顧客ID column and passed unchanged to every
                    // lookup below; a null cell value throws here and ends in the catch.
                    string id = dgv_tel_ichiran.Rows[e.RowIndex].Cells["顧客ID"].Value.ToString();

                    //顧客情報テーブルを参照
                    if (!select_kokyaku_from_DB(id))
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //画像読込
                    if (!load_picture())
                    {
                        // load_picture builds all of its paths from the form's file-name text
                        // boxes, so it shows whatever the preceding steps left in them; a false
                        // return means one of its file operations threw.
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //対応履歴テーブルを参照
                    if (!select_taiou_rireki_from_DB(id))
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //電子メール履歴テーブルを参照
                    if (!select_taiou_rireki_mail_from_DB(id))
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //FAX履歴テーブルを参照
                    if (!select_taiou_rireki_fax_from_DB(id))
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //顧客ID削除リスト初期化
                    del_list = new ArrayList();

                    //現在のrowverを保持
                    old_rowver = get_rowver_for_koyaku_db(id);


                    //顧客情報を同期する場合
                    if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        //サーバ再接続とセキュリティチェック
                        if (!reconnect_and_sequrity_check(sender, e))
                        {
                            // Reached only when the cmb_douki_kokyaku setting is exactly "同期する";
                            // with any other value this handler leaves the button visibility
                            // unchanged. A failed reconnect stops here, after old_rowver has
                            // already been stored.
                            Cursor.Current = Cursors.Default;
                            return;
                        }


                        //最新かチェック
                        if (latest_check_for_koyaku_db(id) && latest_check_for_koyaku_local_db(id))
                        {
                            // Both checks must pass, and && skips the local check when the server
                            // check already failed. latest_check_for_koyaku_db is true only when
                            // the server row still carries the version stored locally. In that
                            // case the message label and sync button are hidden and every new,
                            // delete, input, handwriting, JPEG and PDF button is shown.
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
                        }
                        else
                        {
                            // Any failed check lands here, including a server query that threw or
                            // was never made because cti.proxy was null. The message label and
                            // sync button are shown and all editing buttons are hidden.
                            lbl_message.Visible = true;
                            btn_douki.Visible = true;
                            btn_new.Visible = false;
                            btn_delete.Visible = false;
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
                    }

                    // Normal completion; the buttons keep whatever state the branch above set.
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including a connection that fails to open
                // inside a helper, ends here with a message box.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //顧客テーブル.rowverを取得
        private long get_rowver_for_koyaku_db(string id)
        {
            // Returns the local m_kokyaku rowver for the ID as a long, or -1 when there is no
            // matching row or the query throws after opening.
            long dt = -1;

            // Open sits outside the try, so a failure to open propagates to the caller; once open,
            // the finally block always closes the connection.
            SqlCeConnection cons = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cons.Open();
            try
            {
                // CONVERT to bigint makes the column arrive as Int64, which is what lets the
                // (long) unboxing below succeed.
                string sql = "SELECT CONVERT(bigint, rowver) as rver FROM m_kokyaku WHERE id = " + sql_atai(id, 2);
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, cons))
                {
                    adapter.Fill(ds);
                }
                // With no matching row the -1 default is returned unchanged.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dt = (long)ds.Tables[0].Rows[0]["rver"];
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                cons.Close();
            }

            return dt;
        }

        //顧客テーブルデータ最新チェック
        private bool latest_check_for_koyaku_db(string id)
        {
            // True only when the server still has this customer with a rowver equal to the number
            // kept in the local rownum column. The result is false when there is no local row,
            // when cti.proxy is null, when the server returns no row, or on any exception.
            bool dt = false;

            SqlCeConnection cons = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cons.Open();
            try
            {
                //顧客テーブルからrowverを取得
                string sql = "SELECT CONVERT(bigint, rownum) as rnum FROM m_kokyaku WHERE id = " + sql_atai(id, 2);
                DataSet ds_local = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, cons))
                {
                    adapter.Fill(ds_local);
                }
                // Without a local row the server is never contacted and false is returned.
                if (ds_local.Tables[0].Rows.Count > 0)
                {
                    //サーバと比較
                    sql = "SELECT * FROM m_kokyaku" + "\r\n";
                    sql += "WHERE id = " + sql_atai(id, 2) + "\r\n";
                    // Example: if the local rownum converts to 12345, the server query asks for id
                    // plus CONVERT(bigint, rowver) = 12345. If the server row has since moved to
                    // 12346, no row comes back and the result stays false.
                    sql += " AND CONVERT(bigint, rowver) = " + ds_local.Tables[0].Rows[0]["rnum"].ToString() + "\r\n";
                    CtiServerDB cti = new CtiServerDB();
                    // When cti.proxy is null no query is sent and dt stays false.
                    if (cti.proxy != null)
                    {
                        DataTable result;
                        try
                        {
                            // cti.close runs in the finally block even if the query throws; the
                            // exception then reaches the outer catch and the result becomes false.
                            result = cti.query(sql);
                        }
                        finally
                        {
                            cti.close();
                        }
                        // Any returned row counts as a match, since the WHERE clause already
                        // carries both the id and the version.
                        if (result.Rows.Count > 0)
                        {
                            dt = true;
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // Errors are shown and reported as "not latest" rather than rethrown.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dt = false;
            }
            finally
            {
                cons.Close();
            }

            return dt;
        }

        //顧客テーブルのデータをサーバと同期して更新
        private bool copy_rowversion_from_server_to_local_for_koyaku_db(string id)
        {
            // Copies the server's current rowver for the ID into the local rownum column inside a
            // local transaction. It returns true only after a commit; with a null cti.proxy or no
            // server row nothing is written and false is returned.
            bool result = false;

            SqlCeConnection cons = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cons.Open();
            // Open and BeginTransaction are outside the try, so their failures propagate to the
            // caller instead of reaching the Rollback below.
            SqlCeTransaction tran = cons.BeginTransaction();
            SqlCeCommand cmd = cons.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                //顧客テーブルからrowverを取得
                string sql = "SELECT CONVERT(bigint, rowver) as rver FROM m_kokyaku WHERE id = " + sql_atai(id, 2);
                CtiServerDB cti = new CtiServerDB();
                if (cti.proxy != null)
                {
                    DataTable ds_server;
                    try
                    {
                        // The server query runs first, and cti.close runs even if it throws; the
                        // exception then reaches the catch and rolls the local transaction back.
                        ds_server = cti.query(sql);
                    }
                    finally
                    {
                        cti.close();
                    }
                    if (ds_server.Rows.Count > 0)
                    {
                        //サーバのデータをローカルDBにコピー
                        cmd.CommandText = "UPDATE m_kokyaku SET" + "\r\n";
                        // The server value is stored as varbinary(8). Example: server rowver 12345
                        // is stored in rownum as 8 bytes, and latest_check_for_koyaku_db's
                        // CONVERT(bigint, rownum) reads it back as 12345 to compare with the
                        // server again.
                        cmd.CommandText += "rownum = CONVERT(varbinary(8), " + sql_atai(ds_server.Rows[0]["rver"].ToString(), 2) + ")" + "\r\n";
                        cmd.CommandText += "WHERE id = " + sql_atai(id, 2) + "\r\n";

                        cmd.ExecuteNonQuery();
                        // Commit happens only on the path where the UPDATE ran.
                        tran.Commit();
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception after the transaction began undoes the local UPDATE before the
                // message box is shown.
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                cons.Close();
            }

            return result;
        }

        //JSONテキストをDataTableへ変換する
        public DataTable JSON_to_DataTable(string text)
        {
            // Deserializes JSON into a DataSet with Json.NET and returns its table named "データ".
            // Any exception, including a null DataSet from JSON text such as "null", yields a new
            // empty table with that name instead.
            DataTable data = null;
            try
            {
                DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(text);
                // DataTableCollection returns null for a missing name, so JSON without a "データ"
                // table makes this method return null rather than an empty table.
                data = dataSet.Tables["データ"];
            }
            catch
            {
                // The catch swallows every exception, so callers cannot tell bad JSON from an
                // empty result.
                data = new DataTable("データ");
            }

            return data;
        }

        //ローカルフォルダに保存してある画像を表示
        private bool load_picture()
        {
            // Shows the customer's logo, three handwriting images, three JPEG attachments and
            // thumbnails of three PDFs from fixed folders under Documents. It also sets the path
            // fields that save_picture later compares against. It returns false only when an
            // exception occurs.
            try
            {
                //会社框のロゴ画像
                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Each folder path is Documents plus a fixed subfolder; the base path is reused
                // for all four sections below.
                string savepath = filepath + "\\Hikari FAX Denwa CTI Client\\picture\\";
                if (!string.IsNullOrEmpty(txt_filename.Text))
                {
                    //ファイル名のみの場合は表示
                    if (Path.GetFileName(txt_filename.Text) == txt_filename.Text)
                    {
                        // The logo is shown only when the text box holds a bare file name that
                        // exists in the picture folder. Example: "123.jpg" loads Documents\Hikari
                        // FAX Denwa CTI Client\picture\123.jpg.
                        if (File.Exists(savepath + Path.GetFileName(txt_filename.Text)))
                        {
                            // Image is cleared so the file loaded through ImageLocation replaces
                            // the default resource image.
                            pic_image.Image = null;
                            pic_image.ImageLocation = savepath + Path.GetFileName(txt_filename.Text);
                        }
                        else
                        {
                            // A stored name whose file is missing falls back to the l_070 resource
                            // image.
                            pic_image.Image = Properties.Resources.l_070;
                            pic_image.ImageLocation = "";
                        }
                    }
                    else
                    {
                        // A value with a directory part, such as C:\x\123.jpg, is not loaded here
                        // and shows the l_070 resource image.
                        pic_image.Image = Properties.Resources.l_070;
                        pic_image.ImageLocation = "";
                    }
                }
                else
                {
                    pic_image.Image = Properties.Resources.l_070;
                    pic_image.ImageLocation = "";
                }


                //手書き画面１～３
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                // For handwriting, JPEG and PDF slots, an empty name clears the picture box. A
                // name whose file is missing leaves the box and the path fields exactly as they
                // were.
                if (!string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_tegaki_file_name_1.Text)))
                    {
                        pic_tegaki_1.ImageLocation = savepath + Path.GetFileName(txt_tegaki_file_name_1.Text);
                        // tegaki_gazou_path_1 is set to the stored file's own path. When the name
                        // follows save_picture's <id>_1.bmp pattern, the next save sees source
                        // equal to target and skips the copy.
                        tegaki_gazou_path_1 = savepath + Path.GetFileName(txt_tegaki_file_name_1.Text);
                        s_tegaki_gazou_path_1 = savepath + Path.GetFileName(txt_tegaki_file_name_1.Text);
                    }
                }
                else
                {
                    // Only the empty-name case clears the box, which leaves no image from a
                    // previous customer in this slot.
                    pic_tegaki_1.Image = null;
                    pic_tegaki_1.ImageLocation = "";
                }
                if (!string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_tegaki_file_name_2.Text)))
                    {
                        pic_tegaki_2.ImageLocation = savepath + Path.GetFileName(txt_tegaki_file_name_2.Text);
                        tegaki_gazou_path_2 = savepath + Path.GetFileName(txt_tegaki_file_name_2.Text);
                        s_tegaki_gazou_path_2 = savepath + Path.GetFileName(txt_tegaki_file_name_2.Text);
                    }
                }
                else
                {
                    pic_tegaki_2.Image = null;
                    pic_tegaki_2.ImageLocation = "";
                }
                if (!string.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_tegaki_file_name_3.Text)))
                    {
                        pic_tegaki_3.ImageLocation = savepath + Path.GetFileName(txt_tegaki_file_name_3.Text);
                        tegaki_gazou_path_3 = savepath + Path.GetFileName(txt_tegaki_file_name_3.Text);
                        s_tegaki_gazou_path_3 = savepath + Path.GetFileName(txt_tegaki_file_name_3.Text);
                    }
                }
                else
                {
                    pic_tegaki_3.Image = null;
                    pic_tegaki_3.ImageLocation = "";
                }


                //送信添付JPEG１～３
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\gazoutemp\\";
                // JPEG attachments follow the same rule as the handwriting slots, using the
                // gazoutemp folder and the gazou_path_N fields.
                if (!string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_file_name_1.Text)))
                    {
                        pic_temp_1.ImageLocation = savepath + Path.GetFileName(txt_file_name_1.Text);
                        gazou_path_1 = savepath + Path.GetFileName(txt_file_name_1.Text);
                        s_gazou_path_1 = savepath + Path.GetFileName(txt_file_name_1.Text);
                    }
                }
                else
                {
                    pic_temp_1.Image = null;
                    pic_temp_1.ImageLocation = "";
                }
                if (!string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_file_name_2.Text)))
                    {
                        pic_temp_2.ImageLocation = savepath + Path.GetFileName(txt_file_name_2.Text);
                        gazou_path_2 = savepath + Path.GetFileName(txt_file_name_2.Text);
                        s_gazou_path_2 = savepath + Path.GetFileName(txt_file_name_2.Text);
                    }
                }
                else
                {
                    pic_temp_2.Image = null;
                    pic_temp_2.ImageLocation = "";
                }
                if (!string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_file_name_3.Text)))
                    {
                        pic_temp_3.ImageLocation = savepath + Path.GetFileName(txt_file_name_3.Text);
                        gazou_path_3 = savepath + Path.GetFileName(txt_file_name_3.Text);
                        s_gazou_path_3 = savepath + Path.GetFileName(txt_file_name_3.Text);
                    }
                }
                else
                {
                    pic_temp_3.Image = null;
                    pic_temp_3.ImageLocation = "";
                }


                //送信添付PDF１～３
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\pdf\\";
                if (!string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_pdf_file_name_1.Text)))
                    {
                        //１ページ目をサムネイル生成
                        string org_dir = System.Environment.CurrentDirectory;
                        // The thumbnail is built in the application-data folder, not next to the
                        // stored PDF, so the stored file is never written to.
                        string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                        path += "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                        // The process-wide current directory is switched so Ghostscript can be
                        // given bare file names; the finally block restores it even if the copy or
                        // thumbnail call throws.
                        System.Environment.CurrentDirectory = path;
                        try
                        {
                            // Overwrite is true, so each load replaces the previous
                            // pdf_master_1.pdf and slot 1 always shows the latest customer's PDF.
                            File.Copy(savepath + Path.GetFileName(txt_pdf_file_name_1.Text), path + "pdf_master_1.pdf", true);
                            // Renders page 1 of the copied PDF to pdf_master_1.jpg, which the
                            // picture box then loads by full path.
                            GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_1.pdf", "pdf_master_1.jpg", 1, 100, 100, 0, 0);
                            pic_pdf_1.ImageLocation = path + "pdf_master_1.jpg";
                        }
                        finally
                        {
                            System.Environment.CurrentDirectory = org_dir;
                        }
                        // pdf_path_1 is set to the stored PDF's path, so save_picture skips
                        // recopying it when the name is already <id>_1.pdf.
                        pdf_path_1 = savepath + Path.GetFileName(txt_pdf_file_name_1.Text);
                        s_pdf_path_1 = savepath + Path.GetFileName(txt_pdf_file_name_1.Text);
                    }
                }
                else
                {
                    pic_pdf_1.Image = null;
                    pic_pdf_1.ImageLocation = "";
                }
                // Slots 2 and 3 repeat slot 1 with their own pdf_master_N file names, so the three
                // thumbnails never overwrite each other.
                if (!string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_pdf_file_name_2.Text)))
                    {
                        //１ページ目をサムネイル生成
                        string org_dir = System.Environment.CurrentDirectory;
                        string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                        path += "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                        System.Environment.CurrentDirectory = path;
                        try
                        {
                            File.Copy(savepath + Path.GetFileName(txt_pdf_file_name_2.Text), path + "pdf_master_2.pdf", true);
                            GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_2.pdf", "pdf_master_2.jpg", 1, 100, 100, 0, 0);
                            pic_pdf_2.ImageLocation = path + "pdf_master_2.jpg";
                        }
                        finally
                        {
                            System.Environment.CurrentDirectory = org_dir;
                        }
                        pdf_path_2 = savepath + Path.GetFileName(txt_pdf_file_name_2.Text);
                        s_pdf_path_2 = savepath + Path.GetFileName(txt_pdf_file_name_2.Text);
                    }
                }
                else
                {
                    pic_pdf_2.Image = null;
                    pic_pdf_2.ImageLocation = "";
                }
                if (!string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    if (File.Exists(savepath + Path.GetFileName(txt_pdf_file_name_3.Text)))
                    {
                        //１ページ目をサムネイル生成
                        string org_dir = System.Environment.CurrentDirectory;
                        string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                        path += "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                        System.Environment.CurrentDirectory = path;
                        try
                        {
                            File.Copy(savepath + Path.GetFileName(txt_pdf_file_name_3.Text), path + "pdf_master_3.pdf", true);
                            GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_3.pdf", "pdf_master_3.jpg", 1, 100, 100, 0, 0);
                            pic_pdf_3.ImageLocation = path + "pdf_master_3.jpg";
                        }
                        finally
                        {
                            System.Environment.CurrentDirectory = org_dir;
                        }
                        pdf_path_3 = savepath + Path.GetFileName(txt_pdf_file_name_3.Text);
                        s_pdf_path_3 = savepath + Path.GetFileName(txt_pdf_file_name_3.Text);
                    }
                }
                else
                {
                    pic_pdf_3.Image = null;
                    pic_pdf_3.ImageLocation = "";
                }


                // Reaching this point means every slot was handled; a missing file is not treated
                // as an error.
                return true;
            }
            catch (Exception ex)
            {
                // Any I/O or thumbnail exception returns false, and the cell-click handler then
                // stops loading the customer.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        //画像ファイルのローカル保存
        private bool save_picture()
        {
            // Copies newly chosen files into the four Documents folders under names derived from
            // txt_id, updates the name text boxes, and deletes files queued in the del_* fields.
            // Steps run in order, and an exception stops the remaining steps while keeping the
            // copies already made.
            try
            {
                //会社框のロゴ画像
                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string savepath = filepath + "\\Hikari FAX Denwa CTI Client\\picture\\";
                // An empty logo name deletes any stored logo for this ID, since the else branch
                // removes every <id>.* file in the picture folder.
                if (!string.IsNullOrEmpty(txt_filename.Text))
                {
                    //ファイル名のみの場合は登録しない
                    if (Path.GetFileName(txt_filename.Text) != txt_filename.Text)
                    {
                        // Only a value with a directory part, meaning a file picked from
                        // elsewhere, is copied. Example: txt_id "123" and C:\img\logo.png are
                        // copied to picture\123.png. A bare name such as "123.png" is already
                        // stored and is skipped.
                        if (txt_filename.Text != savepath + txt_id.Text + Path.GetExtension(txt_filename.Text))
                        {
                            // Overwrite is true, so a new logo with the same extension replaces
                            // the old one.
                            File.Copy(txt_filename.Text, savepath + txt_id.Text + Path.GetExtension(txt_filename.Text), true);
                        }
                    }
                }
                else
                {
                    //既存画像が残っている場合削除
                    string[] existFiles = Directory.GetFiles(savepath, txt_id.Text + ".*");
                    // The pattern <id>.* matches only the logo itself, not the <id>_N files kept
                    // in the other folders.
                    foreach (string existFileName in existFiles)
                    {
                        File.Delete(existFileName);
                    }
                }


                //送信添付JPEGをローカルフォルダに保存
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\gazoutemp\\";
                if (!string.IsNullOrEmpty(gazou_path_1))
                {
                    // A source path already equal to the target, as set by load_picture, needs no
                    // copy. Example: id 123 with C:\a\b.jpg becomes gazoutemp\123_1.jpg and the
                    // text box then shows "123_1.jpg".
                    if (gazou_path_1 != savepath + txt_id.Text + "_1" + Path.GetExtension(gazou_path_1))
                    {
                        File.Copy(gazou_path_1, savepath + txt_id.Text + "_1" + Path.GetExtension(gazou_path_1), true);
                        txt_file_name_1.Text = txt_id.Text + "_1" + Path.GetExtension(gazou_path_1);
                        // Clearing the field after copying keeps a repeated save from copying the
                        // same file again.
                        gazou_path_1 = "";
                    }
                }
                if (!string.IsNullOrEmpty(gazou_path_2))
                {
                    if (gazou_path_2 != savepath + txt_id.Text + "_2" + Path.GetExtension(gazou_path_2))
                    {
                        File.Copy(gazou_path_2, savepath + txt_id.Text + "_2" + Path.GetExtension(gazou_path_2), true);
                        txt_file_name_2.Text = txt_id.Text + "_2" + Path.GetExtension(gazou_path_2);
                        gazou_path_2 = "";
                    }
                }
                if (!string.IsNullOrEmpty(gazou_path_3))
                {
                    if (gazou_path_3 != savepath + txt_id.Text + "_3" + Path.GetExtension(gazou_path_3))
                    {
                        File.Copy(gazou_path_3, savepath + txt_id.Text + "_3" + Path.GetExtension(gazou_path_3), true);
                        txt_file_name_3.Text = txt_id.Text + "_3" + Path.GetExtension(gazou_path_3);
                        gazou_path_3 = "";
                    }
                }
                // Queued deletions use only the file-name part, so they always act inside this
                // folder. File.Delete does not throw when the file is already gone.
                if (!string.IsNullOrEmpty(del_gazou_path_1))
                {
                    File.Delete(savepath + Path.GetFileName(del_gazou_path_1));
                    del_gazou_path_1 = "";
                }
                if (!string.IsNullOrEmpty(del_gazou_path_2))
                {
                    File.Delete(savepath + Path.GetFileName(del_gazou_path_2));
                    del_gazou_path_2 = "";
                }
                if (!string.IsNullOrEmpty(del_gazou_path_3))
                {
                    File.Delete(savepath + Path.GetFileName(del_gazou_path_3));
                    del_gazou_path_3 = "";
                }


                //手書き画像データをローカルフォルダに保存
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                if (!string.IsNullOrEmpty(tegaki_gazou_path_1))
                {
                    // Handwriting images are always stored as <id>_N.bmp, whatever the source
                    // extension.
                    if (tegaki_gazou_path_1 != savepath + txt_id.Text + "_1.bmp")
                    {
                        File.Copy(tegaki_gazou_path_1, savepath + txt_id.Text + "_1.bmp", true);
                        txt_tegaki_file_name_1.Text = txt_id.Text + "_1.bmp";
                        tegaki_gazou_path_1 = "";
                    }
                }
                if (!string.IsNullOrEmpty(tegaki_gazou_path_2))
                {
                    if (tegaki_gazou_path_2 != savepath + txt_id.Text + "_2.bmp")
                    {
                        File.Copy(tegaki_gazou_path_2, savepath + txt_id.Text + "_2.bmp", true);
                        txt_tegaki_file_name_2.Text = txt_id.Text + "_2.bmp";
                        tegaki_gazou_path_2 = "";
                    }
                }
                if (!string.IsNullOrEmpty(tegaki_gazou_path_3))
                {
                    if (tegaki_gazou_path_3 != savepath + txt_id.Text + "_3.bmp")
                    {
                        File.Copy(tegaki_gazou_path_3, savepath + txt_id.Text + "_3.bmp", true);
                        txt_tegaki_file_name_3.Text = txt_id.Text + "_3.bmp";
                        tegaki_gazou_path_3 = "";
                    }
                }
                if (!string.IsNullOrEmpty(del_tegaki_gazou_path_1))
                {
                    File.Delete(savepath + Path.GetFileName(del_tegaki_gazou_path_1));
                    del_tegaki_gazou_path_1 = "";
                }
                if (!string.IsNullOrEmpty(del_tegaki_gazou_path_2))
                {
                    File.Delete(savepath + Path.GetFileName(del_tegaki_gazou_path_2));
                    del_tegaki_gazou_path_2 = "";
                }
                if (!string.IsNullOrEmpty(del_tegaki_gazou_path_3))
                {
                    File.Delete(savepath + Path.GetFileName(del_tegaki_gazou_path_3));
                    del_tegaki_gazou_path_3 = "";
                }


                //送信添付PDFをローカルフォルダに保存
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\pdf\\";
                if (!string.IsNullOrEmpty(pdf_path_1))
                {
                    // PDFs are always stored as <id>_N.pdf, and the text box takes that name after
                    // the copy.
                    if (pdf_path_1 != savepath + txt_id.Text + "_1.pdf")
                    {
                        File.Copy(pdf_path_1, savepath + txt_id.Text + "_1.pdf", true);
                        txt_pdf_file_name_1.Text = txt_id.Text + "_1.pdf";
                        pdf_path_1 = "";
                    }
                }
                if (!string.IsNullOrEmpty(pdf_path_2))
                {
                    if (pdf_path_2 != savepath + txt_id.Text + "_2.pdf")
                    {
                        File.Copy(pdf_path_2, savepath + txt_id.Text + "_2.pdf", true);
                        txt_pdf_file_name_2.Text = txt_id.Text + "_2.pdf";
                        pdf_path_2 = "";
                    }
                }
                if (!string.IsNullOrEmpty(pdf_path_3))
                {
                    if (pdf_path_3 != savepath + txt_id.Text + "_3.pdf")
                    {
                        File.Copy(pdf_path_3, savepath + txt_id.Text + "_3.pdf", true);
                        txt_pdf_file_name_3.Text = txt_id.Text + "_3.pdf";
                        pdf_path_3 = "";
                    }
                }
                if (!string.IsNullOrEmpty(del_pdf_path_1))
                {
                    File.Delete(savepath + Path.GetFileName(del_pdf_path_1));
                    del_pdf_path_1 = "";
                }
                if (!string.IsNullOrEmpty(del_pdf_path_2))
                {
                    File.Delete(savepath + Path.GetFileName(del_pdf_path_2));
                    del_pdf_path_2 = "";
                }
                if (!string.IsNullOrEmpty(del_pdf_path_3))
                {
                    File.Delete(savepath + Path.GetFileName(del_pdf_path_3));
                    del_pdf_path_3 = "";
                }

                // True means every queued copy and delete has run and the related path fields are
                // now empty.
                return true;
            }
            catch (Exception ex)
            {
                // On failure the path fields not yet processed keep their values, so a later save
                // retries them.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        //画像ファイルのローカル削除
        private bool delete_picture()
        {
            // Removes every stored file for the ID in txt_id across the four Documents folders and
            // resets the logo box to the l_070 resource image. The other picture boxes and the
            // path fields are left untouched, and any exception returns false.
            try
            {
                //会社框のロゴ画像
                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string savepath = filepath + "\\Hikari FAX Denwa CTI Client\\picture\\";
                //既存画像が残っている場合削除
                string[] existFiles = Directory.GetFiles(savepath, txt_id.Text + ".*");
                // Directory.GetFiles throws when the picture folder does not exist, which ends in
                // the catch with false.
                foreach (string existFileName in existFiles)
                {
                    File.Delete(existFileName);
                }
                // Only the logo box is reset here; handwriting, JPEG and PDF boxes keep showing
                // their images.
                pic_image.Image = Properties.Resources.l_070;
                pic_image.ImageLocation = "";


                //送信添付JPEG
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\gazoutemp\\";
                // JPEG attachments are matched by <id>_N.* because their stored extension follows
                // the source file.
                string[] existFiles2 = Directory.GetFiles(savepath, txt_id.Text + "_1.*");
                foreach (string existFileName in existFiles2)
                {
                    File.Delete(existFileName);
                }
                string[] existFiles3 = Directory.GetFiles(savepath, txt_id.Text + "_2.*");
                foreach (string existFileName in existFiles3)
                {
                    File.Delete(existFileName);
                }
                string[] existFiles4 = Directory.GetFiles(savepath, txt_id.Text + "_3.*");
                foreach (string existFileName in existFiles4)
                {
                    File.Delete(existFileName);
                }


                //手書き画像データ
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                // Handwriting and PDF files have fixed extensions, so they are checked and deleted
                // by exact name instead of by pattern.
                if (File.Exists(savepath + txt_id.Text + "_1.bmp"))
                {
                    File.Delete(savepath + txt_id.Text + "_1.bmp");
                }
                if (File.Exists(savepath + txt_id.Text + "_2.bmp"))
                {
                    File.Delete(savepath + txt_id.Text + "_2.bmp");
                }
                if (File.Exists(savepath + txt_id.Text + "_3.bmp"))
                {
                    File.Delete(savepath + txt_id.Text + "_3.bmp");
                }


                //送信添付PDF
                savepath = filepath + "\\Hikari FAX Denwa CTI Client\\pdf\\";
                // The generated pdf_master_N thumbnails in the application-data folder are not
                // touched by this method.
                if (File.Exists(savepath + txt_id.Text + "_1.pdf"))
                {
                    File.Delete(savepath + txt_id.Text + "_1.pdf");
                }
                if (File.Exists(savepath + txt_id.Text + "_2.pdf"))
                {
                    File.Delete(savepath + txt_id.Text + "_2.pdf");
                }
                if (File.Exists(savepath + txt_id.Text + "_3.pdf"))
                {
                    File.Delete(savepath + txt_id.Text + "_3.pdf");
                }

                // Reaching this point means all four folders were cleared for this ID.
                return true;
            }
            catch (Exception ex)
            {
                // A failure partway leaves later folders' files in place and returns false.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
