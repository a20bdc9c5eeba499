/*
 * Keeps a customer's local record in step with the CTI server and loads or saves the files
 * attached to that record on the form. Local data lives in a SQL Server Compact database named by
 * the App_Data setting; server data is reached through CtiServerDB, and version numbers travel as
 * bigint so they can be compared and copied. select_kokyaku_from_DB fills the form's text boxes,
 * load_picture turns the stored file names into images under the Personal folder, and save_picture
 * copies newly chosen files into those folders under names built from txt_id and clears the
 * pending-path fields. Each routine reports failure through Logs_MessageBox and a false or
 * sentinel return.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    /// <summary>
    /// クライアントメインのフォームクラス
    /// </summary>
    public partial class PopMain : Form
    {
        #region 顧客マスタ関連

        /// <summary>
        /// ローカルの顧客マスタのrowverを取得する
        /// </summary>
        /// <param name="id">顧客ID</param>
        /// <returns>rowver</returns>
        private long get_rowver_for_koyaku_db(string id)
        {
            // Stays -1 when the local table has no row for this id or the query fails, so callers
            // can tell "no local version" apart from a real version.
            long rver = -1;

            SqlCeConnection connection;

            connection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Open runs before the try, so a failure to open the local database is thrown to the
            // caller instead of being shown in the message box.
            connection.Open();

            try
            {
                string query_string;
                // Reads the local rowver column, not rownum. The CONVERT to bigint makes the value
                // come back as a long, which is what the cast below expects.
                query_string = "SELECT CONVERT(bigint, rowver) as rver FROM m_kokyaku WHERE id = " + sql_atai(id, 2);

                DataSet dataset = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(query_string, connection))
                {
                    da.Fill(dataset);
                    da.Dispose();
                }

                if (dataset.Tables[0].Rows.Count > 0)
                {
                    // Only the first matching row is used. If the id matched more than one row,
                    // the rest would be ignored.
                    rver = (long)dataset.Tables[0].Rows[0]["rver"]; 
                }

            }

            catch (System.Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            finally
            {
                connection.Close();
            }

            return rver;
        }

        /// <summary>
        /// 顧客マスタが最新かどうか確認する
        /// </summary>
        /// <param name="id">顧客ID</param>
        /// <returns>最新かどうか</returns>
        private bool latest_check_for_koyaku_db(string id)
        {
            // Starts false, so every path that does not reach a matching server row reports "not
            // latest": no local row, no server proxy, no server match, or an exception.
            bool allow = false;

            SqlCeConnection connection;

            connection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            connection.Open();

            try
            {
                string query_string;
                // Reads the local rownum column, which
                // copy_rowversion_from_server_to_local_for_koyaku_db fills with the server's
                // version. Converting it to bigint turns it into a plain number that can be pasted
                // into the server query.
                query_string = "SELECT CONVERT(bigint, rownum) as rnum FROM m_kokyaku WHERE id = " + sql_atai(id, 2);

                DataSet dataset = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(query_string, connection))
                {
                    da.Fill(dataset);
                    da.Dispose();
                }

                if (dataset.Tables[0].Rows.Count > 0)
                {
                    string sql;

                    // Asks the server for the same id with a rowver equal to the stored local
                    // number. For example, stored rownum 5 against server rowver 5 returns the row
                    // and gives true. If the server row has since moved to 7, nothing matches and
                    // the result stays false.
                    sql = "SELECT * FROM m_kokyaku\r\n" +
                        "WHERE id = " + sql_atai(id, 2) + "\r\n" +
                        " AND CONVERT(bigint, rowver) = " +
                        dataset.Tables[0].Rows[0]["rnum"].ToString() + "\r\n";

                    CtiServerDB db = new CtiServerDB();

                    // When the proxy is null the server is not queried at all and the method falls
                    // through to false.
                    if (db.proxy != null)
                    {
                        DataTable rtable;
                        try
                        {
                            rtable = db.query(sql);
                        }
                        finally
                        {
                            // close runs in finally, so the server handle is released even when
                            // query throws; that exception then reaches the outer catch.
                            db.close();
                        }

                        if (rtable.Rows.Count > 0)
                        {
                            allow = true;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                allow = false;
            }

            finally
            {
                connection.Close();
            }
            return allow;
        }
    
        /// <summary>
        /// ローカルの顧客マスタのrowverを最新に更新する
        /// </summary>
        /// <param name="id">顧客ID</param>
        /// <returns></returns>
        private bool copy_rowversion_from_server_to_local_for_koyaku_db(string id)
        {
            // True only when the server row was found and the local update was committed.
            bool allow = false;

            SqlCeConnection connection;
            SqlCeTransaction transaction;
            SqlCeCommand cmd;

            connection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            connection.Open();
            // The transaction begins before the server is queried, and it is committed only when
            // the server returned a row. With no proxy or no row, it is neither committed nor
            // rolled back before the connection closes.
            transaction = connection.BeginTransaction();
            cmd = connection.CreateCommand();
            cmd.Transaction = transaction;

            try
            {
                string query_string;
                // Runs against the server, not the local file. It fetches the server's current
                // rowver for this id as a bigint so it can be written back locally.
                query_string = "SELECT CONVERT(bigint, rowver) as rver FROM m_kokyaku WHERE id = " + sql_atai(id, 2);

                CtiServerDB db = new CtiServerDB();

                if (db.proxy != null)
                {
                    DataTable rtable;
                    try
                    {
                        rtable = db.query(query_string);
                    }
                    finally
                    {
                        db.close();
                    }

                    if (rtable.Rows.Count > 0)
                    {
                        // Stores the server version in the local rownum column as varbinary(8).
                        // latest_check_for_koyaku_db later converts it back to bigint and compares
                        // it with the server's rowver.
                        cmd.CommandText = "UPDATE m_kokyaku SET\r\n" +
                        "rownum = CONVERT(varbinary(8), " + sql_atai(rtable.Rows[0]["rver"].ToString(), 2) + ")\r\n" +
                        "WHERE id = " + sql_atai(id, 2) + "\r\n";
                        cmd.ExecuteNonQuery();

                        transaction.Commit();
                        
                        allow = true;
                    }
                }

            }

            catch (Exception ex)
            {
                // Undoes the local UPDATE if it or the commit throws. Errors from the server query
                // land here as well, before any local change has been made.
                transaction.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            finally
            {
                connection.Close();
            }
            return allow;
        }

        /// <summary>
        /// JSON文字列をDataTableへ変換する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public DataTable JSON_to_DataTable(string text)
        {
            // Always returns either the table named "データ" from the parsed JSON, or an empty table
            // with that name.
            DataTable dtResult = null;
            try
            {
                DataSet dataset = JsonConvert.DeserializeObject<DataSet>(text);
                // The DataTableCollection name indexer returns null when no table has that name.
                // So valid JSON without a "データ" table yields null rather than the empty fallback.
                dtResult = dataset.Tables["データ"];
            }
            catch
            {
                // Reached for null or malformed text, and also when the parse yields a null
                // DataSet, because the Tables access then throws.
                dtResult = new DataTable("データ");
            }
            return dtResult;
        }




        #endregion

        #region Form関連

        /// <summary>
        /// 動作関連ファイルを読み込んで、フォームを初期化します。
        /// </summary>
        /// <returns>初期化の成否</returns>
        private bool load_picture()
        {
            try
            {
                // Every folder used below sits under the user's Personal folder, so paths built
                // here match the ones save_picture writes to.
                string unkyo = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                String apppath = unkyo + "\\Hikari FAX Denwa CTI Client\\picture\\";

                if (!string.IsNullOrEmpty(txt_filename.Text))
                {
                    // Treats the stored value as a bare file name only when GetFileName returns it
                    // unchanged. "123.jpg" passes, but "C:\x\123.jpg" goes to the default-image
                    // branch even if that file exists.
                    if (Path.GetFileName(txt_filename.Text) == txt_filename.Text)
                    {
                        if (File.Exists(apppath + Path.GetFileName(txt_filename.Text)))
                        {
                            // Image is cleared before ImageLocation is set, so the bundled default
                            // image is not left showing while the file loads.
                            pic_image.Image = null;
                            pic_image.ImageLocation = apppath + Path.GetFileName(txt_filename.Text);
                        }

                        else //フルパスでない場合であって、picturefolderにも無い場合は初期画像を設定する
                        {
                            pic_image.Image = Hikari_FAX_Denwa_CTI_Client.Properties.Resources.l_070;
                            pic_image.ImageLocation = "";
                        }
                    }

                    else //フルパスの場合は初期画像を設定する
                    {
                        pic_image.Image = Hikari_FAX_Denwa_CTI_Client.Properties.Resources.l_070;
                        pic_image.ImageLocation = "";
                    }
                }

                else //顔写真情報が空の場合は初期画像を設定する
                {
                    pic_image.Image = Hikari_FAX_Denwa_CTI_Client.Properties.Resources.l_070;
                    pic_image.ImageLocation = "";
                }

                string tegaki = unkyo + "\\Hikari FAX Denwa CTI Client\\tegaki\\";

                // In this block and the five like it, a name that is set but whose file is missing
                // leaves the picture box and the path fields untouched. Only an empty name clears
                // the box.
                if (!string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    if (File.Exists(tegaki + Path.GetFileName(txt_tegaki_file_name_1.Text)))
                    {
                        pic_tegaki_1.ImageLocation = tegaki + Path.GetFileName(txt_tegaki_file_name_1.Text);
                        // Both fields get the same full folder path. save_picture compares
                        // tegaki_gazou_path_1 with its target name, so with id "123" and a stored
                        // "123_1.bmp" the path already equals the target and no copy is made.
                        tegaki_gazou_path_1 = tegaki + Path.GetFileName(txt_tegaki_file_name_1.Text);
                        s_tegaki_gazou_path_1 = tegaki + Path.GetFileName(txt_tegaki_file_name_1.Text);
                    }
                }

                else
                {
                    pic_tegaki_1.Image = null;
                    pic_tegaki_1.ImageLocation = "";
                }

                if (!string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    if (File.Exists(tegaki + Path.GetFileName(txt_tegaki_file_name_2.Text)))
                    {
                        pic_tegaki_2.ImageLocation = tegaki + Path.GetFileName(txt_tegaki_file_name_2.Text);
                        tegaki_gazou_path_2 = tegaki + Path.GetFileName(txt_tegaki_file_name_2.Text);
                        s_tegaki_gazou_path_2 = tegaki + Path.GetFileName(txt_tegaki_file_name_2.Text);
                    }
                }

                else
                {
                    pic_tegaki_2.Image = null;
                    pic_tegaki_2.ImageLocation = "";
                }

                if (!string.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    if (File.Exists(tegaki + Path.GetFileName(txt_tegaki_file_name_3.Text)))
                    {
                        pic_tegaki_3.ImageLocation = tegaki + Path.GetFileName(txt_tegaki_file_name_3.Text);
                        tegaki_gazou_path_3 = tegaki + Path.GetFileName(txt_tegaki_file_name_3.Text);
                        s_tegaki_gazou_path_3 = tegaki + Path.GetFileName(txt_tegaki_file_name_3.Text);
                    }
                }

                else
                {
                    pic_tegaki_3.Image = null;
                    pic_tegaki_3.ImageLocation = "";
                }

                // The gazoutemp block keeps the stored extension. save_picture likewise names
                // these files as id plus "_n" plus the source extension, unlike the fixed .bmp and
                // .pdf names.
                string gazou = unkyo + "\\Hikari FAX Denwa CTI Client\\gazoutemp\\";

                if (!string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    if (File.Exists(gazou + Path.GetFileName(txt_file_name_1.Text)))
                    {
                        pic_temp_1.ImageLocation = gazou + Path.GetFileName(txt_file_name_1.Text);
                        gazou_path_1 = gazou + Path.GetFileName(txt_file_name_1.Text);
                        s_gazou_path_1 = gazou + Path.GetFileName(txt_file_name_1.Text);
                    }
                }

                else
                {
                    pic_temp_1.Image = null;
                    pic_temp_1.ImageLocation = "";
                }

                if (!string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    if (File.Exists(gazou + Path.GetFileName(txt_file_name_2.Text)))
                    {
                        pic_temp_2.ImageLocation = gazou + Path.GetFileName(txt_file_name_2.Text);
                        gazou_path_2 = gazou + Path.GetFileName(txt_file_name_2.Text);
                        s_gazou_path_2 = gazou + Path.GetFileName(txt_file_name_2.Text);
                    }
                }

                else
                {
                    pic_temp_2.Image = null;
                    pic_temp_2.ImageLocation = "";
                }

                if (!string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    if (File.Exists(gazou + Path.GetFileName(txt_file_name_3.Text)))
                    {
                        pic_temp_3.ImageLocation = gazou + Path.GetFileName(txt_file_name_3.Text);
                        gazou_path_3 = gazou + Path.GetFileName(txt_file_name_3.Text);
                        s_gazou_path_3 = gazou + Path.GetFileName(txt_file_name_3.Text);
                    }
                }

                else
                {
                    pic_temp_3.Image = null;
                    pic_temp_3.ImageLocation = "";
                }

                string pdf = unkyo + "\\Hikari FAX Denwa CTI Client\\pdf\\";

                if (!string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    if (File.Exists(pdf + Path.GetFileName(txt_pdf_file_name_1.Text)))
                    {
                        // The current directory is saved here because it is switched for the
                        // thumbnail step and must be put back afterwards.
                        string bef = Environment.CurrentDirectory;
                        // 作業フォルダを得る
                        string online = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                        // Ghostscript gets bare file names below, so the working folder must be
                        // the current directory for its input and output to resolve there.
                        Environment.CurrentDirectory = online;
                        try
                        {
                            // Each slot uses its own fixed names, pdf_master_1.pdf and .jpg, with
                            // overwrite on. Reloading a slot replaces its earlier copy and
                            // thumbnail, and the three slots never collide.
                            File.Copy(pdf + Path.GetFileName(txt_pdf_file_name_1.Text), online + "pdf_master_1.pdf", true);
                            // Renders page 1 of the copied PDF to a JPEG, which the picture box
                            // then shows as the preview.
                            GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_1.pdf", "pdf_master_1.jpg", 1, 100, 100, 0, 0);
                            pic_pdf_1.ImageLocation = online + "pdf_master_1.jpg";
                        }
                        finally
                        {
                            //カレントディレクトリを戻す
                            Environment.CurrentDirectory = bef;
                        }

                        // These paths are set only after the thumbnail step. If the copy or render
                        // throws, the outer catch makes the whole method return false, and later
                        // slots are not loaded.
                        pdf_path_1 = pdf + Path.GetFileName(txt_pdf_file_name_1.Text);
                        s_pdf_path_1 = pdf + Path.GetFileName(txt_pdf_file_name_1.Text);
                    }
                }

                else
                {
                    pic_pdf_1.Image = null;
                    pic_pdf_1.ImageLocation = "";
                }

                if (!string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    if (File.Exists(pdf + Path.GetFileName(txt_pdf_file_name_2.Text)))
                    {
                        string bef = Environment.CurrentDirectory;
                        // 作業フォルダを得る
                        string online = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                        Environment.CurrentDirectory = online;
                        try
                        {
                            File.Copy(pdf + Path.GetFileName(txt_pdf_file_name_2.Text), online + "pdf_master_2.pdf", true);
                            GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_2.pdf", "pdf_master_2.jpg", 1, 100, 100, 0, 0);
                            pic_pdf_2.ImageLocation = online + "pdf_master_2.jpg";
                        }
                        finally
                        {
                            //カレントディレクトリを戻す
                            Environment.CurrentDirectory = bef;
                        }

                        pdf_path_2 = pdf + Path.GetFileName(txt_pdf_file_name_2.Text);
                        s_pdf_path_2 = pdf + Path.GetFileName(txt_pdf_file_name_2.Text);
                    }
                }

                else
                {
                    pic_pdf_2.Image = null;
                    pic_pdf_2.ImageLocation = "";
                }

                if (!string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    if (File.Exists(pdf + Path.GetFileName(txt_pdf_file_name_3.Text)))
                    {
                        string bef = Environment.CurrentDirectory;
                        // 作業フォルダを得る
                        string online = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                        Environment.CurrentDirectory = online;
                        try
                        {
                            File.Copy(pdf + Path.GetFileName(txt_pdf_file_name_3.Text), online + "pdf_master_3.pdf", true);
                            GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_3.pdf", "pdf_master_3.jpg", 1, 100, 100, 0, 0);
                            pic_pdf_3.ImageLocation = online + "pdf_master_3.jpg";
                        }
                        finally
                        {
                            //カレントディレクトリを戻す
                            Environment.CurrentDirectory = bef;
                        }

                        pdf_path_3 = pdf + Path.GetFileName(txt_pdf_file_name_3.Text);
                        s_pdf_path_3 = pdf + Path.GetFileName(txt_pdf_file_name_3.Text);
                    }
                }

                else
                {
                    pic_pdf_3.Image = null;
                    pic_pdf_3.ImageLocation = "";
                }


                // Reaching this point means every slot was handled. Missing files do not count as
                // failure; only exceptions do.
                return true;
            }

            catch (System.Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// フォームの情報を初期化して、動作関連ファイルに保存します。
        /// </summary>
        /// <returns>保存の成否</returns>
        private bool save_picture()
        {
            try
            {
                // The save order is face photo, attached images, handwriting images, then PDFs. An
                // exception in one section stops all later sections.
                string unkyo = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                //      picture
                {
                    String apppath = unkyo + "\\Hikari FAX Denwa CTI Client\\picture\\";

                    // 新しい画像を指定していた場合

                    if (!string.IsNullOrEmpty(txt_filename.Text))
                    {
                        //フルパス
                        if (Path.GetFileName(txt_filename.Text) != txt_filename.Text)
                        {
                            // Only a full path is copied, and only when it is not already the
                            // target. With id "123" and "D:\a\face.png", the file is copied to the
                            // picture folder as "123.png". txt_filename itself is not rewritten
                            // here.
                            if (txt_filename.Text != apppath + txt_id.Text + System.IO.Path.GetExtension(txt_filename.Text))
                            {
                                System.IO.File.Copy(txt_filename.Text, apppath + txt_id.Text + System.IO.Path.GetExtension(txt_filename.Text), true);
                            }
                        }
                    }

                    // 画像指定が無い場合は、すべて削除する

                    else
                    {
                        // With no photo name, every file in the picture folder whose name is the
                        // id plus an extension is removed, for example "123.jpg" and "123.png".
                        // Names such as "123_1.jpg" do not match the pattern.
                        String[] files = Directory.GetFiles(apppath, txt_id.Text + ".*");

                        foreach (string file in files)
                        {
                            File.Delete(file);
                        }
                    }
                }

                //      gazou
                {
                    String apppath = unkyo + "\\Hikari FAX Denwa CTI Client\\gazoutemp\\";

                    // 新しい画像を登録

                    if (!string.IsNullOrEmpty(gazou_path_1))
                    {
                        // Copies only when the pending path differs from the target name. The text
                        // box then receives the bare target name and the pending path is cleared,
                        // so saving again does not copy again.
                        if (gazou_path_1 != apppath + txt_id.Text + "_1" + System.IO.Path.GetExtension(gazou_path_1))
                        {
                            System.IO.File.Copy(gazou_path_1, apppath + txt_id.Text + "_1" + System.IO.Path.GetExtension(gazou_path_1), true);

                            txt_file_name_1.Text = txt_id.Text + "_1" + System.IO.Path.GetExtension(gazou_path_1);
                            gazou_path_1 = "";
                        }
                    }


                    if (!string.IsNullOrEmpty(gazou_path_2))
                    {
                        if (gazou_path_2 != apppath + txt_id.Text + "_2" + System.IO.Path.GetExtension(gazou_path_2))
                        {
                            System.IO.File.Copy(gazou_path_2, apppath + txt_id.Text + "_2" + System.IO.Path.GetExtension(gazou_path_2), true);

                            txt_file_name_2.Text = txt_id.Text + "_2" + System.IO.Path.GetExtension(gazou_path_2);
                            gazou_path_2 = "";
                        }
                    }


                    if (!string.IsNullOrEmpty(gazou_path_3))
                    {
                        if (gazou_path_3 != apppath + txt_id.Text + "_3" + System.IO.Path.GetExtension(gazou_path_3))
                        {
                            System.IO.File.Copy(gazou_path_3, apppath + txt_id.Text + "_3" + System.IO.Path.GetExtension(gazou_path_3), true);

                            txt_file_name_3.Text = txt_id.Text + "_3" + System.IO.Path.GetExtension(gazou_path_3);
                            gazou_path_3 = "";
                        }
                    }

                    // 指定された画像をすべて削除する

                    if (!string.IsNullOrEmpty(del_gazou_path_1))
                    {
                        // GetFileName removes any directory from the pending delete, so the file
                        // is always removed from this folder. These deletes run after the copies
                        // above, so a pending delete that names a just-written target removes that
                        // file.
                        File.Delete(apppath + Path.GetFileName(del_gazou_path_1));
                        // The pending delete is cleared right after the delete. If File.Delete
                        // throws, it stays set and the catch below returns false.
                        del_gazou_path_1 = "";
                    }

                    if (!string.IsNullOrEmpty(del_gazou_path_2))
                    {
                        File.Delete(apppath + Path.GetFileName(del_gazou_path_2));
                        del_gazou_path_2 = "";
                    }

                    if (!string.IsNullOrEmpty(del_gazou_path_3))
                    {
                        File.Delete(apppath + Path.GetFileName(del_gazou_path_3));
                        del_gazou_path_3 = "";
                    }


                }

                //      tegaki
                {
                    String apppath = unkyo + "\\Hikari FAX Denwa CTI Client\\tegaki\\";

                    // 新しい画像を登録

                    if (!string.IsNullOrEmpty(tegaki_gazou_path_1))
                    {
                        // Handwriting images always get a fixed .bmp target name, whatever the
                        // source file's extension.
                        if (tegaki_gazou_path_1 != apppath + txt_id.Text + "_1.bmp")
                        {
                            System.IO.File.Copy(tegaki_gazou_path_1, apppath + txt_id.Text + "_1.bmp", true);

                            txt_tegaki_file_name_1.Text = txt_id.Text + "_1.bmp";
                            tegaki_gazou_path_1 = "";
                        }
                    }


                    if (!string.IsNullOrEmpty(tegaki_gazou_path_2))
                    {
                        if (tegaki_gazou_path_2 != apppath + txt_id.Text + "_2.bmp")
                        {
                            System.IO.File.Copy(tegaki_gazou_path_2, apppath + txt_id.Text + "_2.bmp", true);

                            txt_tegaki_file_name_2.Text = txt_id.Text + "_2.bmp";
                            tegaki_gazou_path_2 = "";
                        }
                    }


                    if (!string.IsNullOrEmpty(tegaki_gazou_path_3))
                    {
                        if (tegaki_gazou_path_3 != apppath + txt_id.Text + "_3.bmp")
                        {
                            System.IO.File.Copy(tegaki_gazou_path_3, apppath + txt_id.Text + "_3.bmp", true);

                            txt_tegaki_file_name_3.Text = txt_id.Text + "_3.bmp";
                            tegaki_gazou_path_3 = "";
                        }
                    }

                    // 指定された画像をすべて削除する

                    if (!string.IsNullOrEmpty(del_tegaki_gazou_path_1))
                    {
                        File.Delete(apppath + Path.GetFileName(del_tegaki_gazou_path_1));
                        del_tegaki_gazou_path_1 = "";
                    }

                    if (!string.IsNullOrEmpty(del_tegaki_gazou_path_2))
                    {
                        File.Delete(apppath + Path.GetFileName(del_tegaki_gazou_path_2));
                        del_tegaki_gazou_path_2 = "";
                    }

                    if (!string.IsNullOrEmpty(del_tegaki_gazou_path_3))
                    {
                        File.Delete(apppath + Path.GetFileName(del_tegaki_gazou_path_3));
                        del_tegaki_gazou_path_3 = "";
                    }
                }

                {
                    String apppath = unkyo + "\\Hikari FAX Denwa CTI Client\\pdf\\";

                    // 新しいPDFを登録

                    if (!string.IsNullOrEmpty(pdf_path_1))
                    {
                        // PDFs follow the same rule with a fixed .pdf target: copy when the path
                        // differs, store the bare name, and clear the pending path.
                        if (pdf_path_1 != apppath + txt_id.Text + "_1.pdf")
                        {
                            System.IO.File.Copy(pdf_path_1, apppath + txt_id.Text + "_1.pdf", true);

                            txt_pdf_file_name_1.Text = txt_id.Text + "_1.pdf";
                            pdf_path_1 = "";
                        }
                    }


                    if (!string.IsNullOrEmpty(pdf_path_2))
                    {
                        if (pdf_path_2 != apppath + txt_id.Text + "_2.pdf")
                        {
                            System.IO.File.Copy(pdf_path_2, apppath + txt_id.Text + "_2.pdf", true);

                            txt_pdf_file_name_2.Text = txt_id.Text + "_2.pdf";
                            pdf_path_2 = "";
                        }
                    }


                    if (!string.IsNullOrEmpty(pdf_path_3))
                    {
                        if (pdf_path_3 != apppath + txt_id.Text + "_3.pdf")
                        {
                            System.IO.File.Copy(pdf_path_3, apppath + txt_id.Text + "_3.pdf", true);

                            txt_pdf_file_name_3.Text = txt_id.Text + "_3.pdf";
                            pdf_path_3 = "";
                        }
                    }

                    // 指定されたPDFをすべて削除する

                    if (!string.IsNullOrEmpty(del_pdf_path_1))
                    {
                        File.Delete(apppath + Path.GetFileName(del_pdf_path_1));
                        del_pdf_path_1 = "";
                    }

                    if (!string.IsNullOrEmpty(del_pdf_path_2))
                    {
                        File.Delete(apppath + Path.GetFileName(del_pdf_path_2));
                        del_pdf_path_2 = "";
                    }

                    if (!string.IsNullOrEmpty(del_pdf_path_3))
                    {
                        File.Delete(apppath + Path.GetFileName(del_pdf_path_3));
                        del_pdf_path_3 = "";
                    }
                }

                // Success means every pending copy and delete ran. The text boxes now hold the
                // saved bare names for whatever is stored next.
                return true;
            }

            catch (System.Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// データベースの顧客情報を読み込んで、フォームを初期化します。
        /// </summary>
        /// <param name="id">顧客ID</param>
        /// <returns>処理の成否</returns>
        private bool select_kokyaku_from_DB(string id)
        {
            // Stays true even when no local row matches; the form fields are then left as they
            // were. Only an exception gives false.
            bool complete = false;

            SqlCeConnection connection;

            connection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            connection.Open();

            try
            {
                string query_string;
                // Reads from the local database only; the server is not consulted here.
                query_string = "SELECT * FROM m_kokyaku WHERE id = " + sql_atai(id, 2);

                DataSet dataset = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(query_string, connection))
                {
                    da.Fill(dataset);
                    da.Dispose();
                }

                if (dataset.Tables[0].Rows.Count > 0)
                {
                    txt_id.Text = dataset.Tables[0].Rows[0]["id"].ToString();
                    txt_name.Text = dataset.Tables[0].Rows[0]["name"].ToString();
                    txt_name_kana.Text = dataset.Tables[0].Rows[0]["name_kana"].ToString();
                    txt_s_date.Text = dataset.Tables[0].Rows[0]["s_date"].ToString();
                    // Stored code "1" or "2" picks the combo text; any other value, including an
                    // empty one, clears it.
                    switch (dataset.Tables[0].Rows[0]["sex"].ToString())
                    {
                        case "1":
                            cmb_sex.Text = "男性";
                            break;
                        case "2":
                            cmb_sex.Text = "女性";
                            break;
                        default:
                            cmb_sex.Text = "";
                            break;
                    }
                    txt_corp_name.Text = dataset.Tables[0].Rows[0]["corp_name"].ToString();
                    txt_corp_kana.Text = dataset.Tables[0].Rows[0]["corp_name_kana"].ToString();
                    cmb_busyo.Text = dataset.Tables[0].Rows[0]["busyo"].ToString();
                    cmb_yakusyoku.Text = dataset.Tables[0].Rows[0]["yakusyoku"].ToString();
                    cmb_renrakusaki.Text = dataset.Tables[0].Rows[0]["renrakusaki"].ToString();
                    cmb_renraku_houhou.Text = dataset.Tables[0].Rows[0]["renraku_houhou"].ToString();
                    txt_biko.Text = dataset.Tables[0].Rows[0]["biko"].ToString();
                    txt_yubin.Text = dataset.Tables[0].Rows[0]["yubin_no"].ToString();
                    txt_jyusho1.Text = dataset.Tables[0].Rows[0]["jyusho1"].ToString();
                    txt_jyusho2.Text = dataset.Tables[0].Rows[0]["jyusho2"].ToString();
                    // Telephone fields pass through henkan_tel. The first four use mode 1, while
                    // mobile and IP phone use mode 2.
                    txt_tel1.Text = henkan_tel(dataset.Tables[0].Rows[0]["tel1"].ToString(), 1);
                    txt_tel2.Text = henkan_tel(dataset.Tables[0].Rows[0]["tel2"].ToString(), 1);
                    txt_tel3.Text = henkan_tel(dataset.Tables[0].Rows[0]["tel3"].ToString(), 1);
                    txt_fax.Text = henkan_tel(dataset.Tables[0].Rows[0]["fax"].ToString(), 1);
                    txt_mobile.Text = henkan_tel(dataset.Tables[0].Rows[0]["mobile"].ToString(), 2);
                    txt_ip_tel.Text = henkan_tel(dataset.Tables[0].Rows[0]["ip_tel"].ToString(), 2);
                    txt_email_1.Text = dataset.Tables[0].Rows[0]["email"].ToString();
                    txt_email_2.Text = dataset.Tables[0].Rows[0]["email2"].ToString();
                    txt_url.Text = dataset.Tables[0].Rows[0]["url"].ToString();
                    // Only file names are copied into the text boxes here. load_picture must run
                    // afterwards to turn them into images and pending paths.
                    txt_filename.Text = dataset.Tables[0].Rows[0]["pict_file"].ToString();

                    txt_tegaki_file_name_1.Text = dataset.Tables[0].Rows[0]["tegakimemo1"].ToString();
                    txt_tegaki_file_name_2.Text = dataset.Tables[0].Rows[0]["tegakimemo2"].ToString();
                    txt_tegaki_file_name_3.Text = dataset.Tables[0].Rows[0]["tegakimemo3"].ToString();
                    txt_file_name_1.Text = dataset.Tables[0].Rows[0]["gazoutemp1"].ToString();
                    txt_file_name_2.Text = dataset.Tables[0].Rows[0]["gazoutemp2"].ToString();
                    txt_file_name_3.Text = dataset.Tables[0].Rows[0]["gazoutemp3"].ToString();
                    txt_pdf_file_name_1.Text = dataset.Tables[0].Rows[0]["pdf1"].ToString();
                    txt_pdf_file_name_2.Text = dataset.Tables[0].Rows[0]["pdf2"].ToString();
                    txt_pdf_file_name_3.Text = dataset.Tables[0].Rows[0]["pdf3"].ToString();
                }

                complete = true;

            }

            catch (System.Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                complete = false;
            }

            finally
            {
                connection.Close();
            }
            return complete;
        }

        /// <summary>
        /// 顔写真をクリックすると画像変更フォームが開きます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_image_Click(object sender, EventArgs e)
        {
            try
            {
                string read_filename;
                // Starts as the raw stored value. It is swapped for the full picture-folder path
                // only when the value is a bare name and that file exists, so the dialog always
                // gets something it can open.
                read_filename = txt_filename.Text;

                string unkyo = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string apppath = unkyo + "\\Hikari FAX Denwa CTI Client\\picture\\";

                if (!string.IsNullOrEmpty(txt_filename.Text))
                {
                    if (Path.GetFileName(txt_filename.Text) == txt_filename.Text)
                    {
                        if (File.Exists(apppath + Path.GetFileName(txt_filename.Text)))
                        {
                            read_filename = apppath + Path.GetFileName(txt_filename.Text);
                        }
                    }
                }

                // The dialog gets the customer id and the resolved path, and it is modal: the code
                // below runs only after it closes.
                var new_form = new Hikari_FAX_Denwa_CTI_Client.pict_form(txt_id.Text, read_filename);
                new_form.ShowDialog(this);
                new_form.Close();
                new_form.Dispose();

                if (!string.IsNullOrEmpty(txt_filename.Text))
                {
                    // txt_filename is read after the dialog closes. A bare name is checked against
                    // the current directory, not the picture folder, and a name that does not
                    // resolve leaves the current image unchanged.
                    if (File.Exists(txt_filename.Text))
                    {
                        pic_image.Image = null;
                        pic_image.ImageLocation = txt_filename.Text;
                    }
                }

                else
                {
                    // An empty name after the dialog falls back to the bundled default image, the
                    // same one load_picture uses.
                    pic_image.Image = Hikari_FAX_Denwa_CTI_Client.Properties.Resources.l_070;
                    pic_image.ImageLocation = "";
                }
                
            }

            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// 部署のコンボボックスにローカルの顧客情報に登録された部署欄の情報を追加します。
        /// </summary>
        /// <returns>処理の成否</returns>
        private bool set_cmb_busyo()
        {
            SqlCeConnection con;
            SqlCeCommand cmd;
            SqlCeDataReader sdr;
            // Stays false unless every distinct value has been read.
            bool complete = false;

            con = new SqlCeConnection(Properties.Settings.Default.App_Data);
            
			cmd = null;
			sdr = null;

            try  
            {
                // The list is cleared before the query, so a failure leaves it empty or only
                // partly filled instead of holding old entries.
                cmb_busyo.Items.Clear();
                // GROUP BY with ORDER BY yields each non-null department once, sorted, from the
                // local table only.
                cmd = new SqlCeCommand("SELECT busyo FROM m_kokyaku WHERE busyo IS NOT NULL GROUP BY busyo ORDER BY busyo", con);
                // The connection is opened through the command. Opening inside the try means a
                // failure here is shown in the message box and the finally still closes the
                // connection.
                cmd.Connection.Open();
                sdr = cmd.ExecuteReader();

                while (sdr.Read())  
                {
                    if (sdr[0].ToString() != null)
                    {
                        cmb_busyo.Items.Add(sdr[0].ToString());
                    }
                }

                complete = true;
            }

            catch (System.Exception ex)  
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            finally  
            {
                // The reader is closed before the connection. The null checks cover a failure that
                // happens before the reader was created.
                if(sdr != null) 
                { 
                    sdr.Close();
                    sdr.Dispose();
				}
                if(con != null)
                {
                    con.Close();
                    con.Dispose();
                }
            }

            return complete;
        }

        #endregion
    }
}
