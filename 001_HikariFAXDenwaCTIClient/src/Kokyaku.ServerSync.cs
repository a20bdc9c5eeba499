/*
 * Pulls customer data from the CTI server into the local SQL Server Compact database and the
 * user's Documents folder, or opens the connection dialog for a full sync. The sync button handler
 * picks the mode from a Yes/No/Cancel dialog. Yes opens the WCF_Connect dialog. No copies the rows
 * for the id in txt_id through the One_CopyData_* methods, then replaces the matching picture,
 * tegaki, gazoutemp, pdf and fax files by streaming each one through DownloadFileTo. Each copy
 * method opens its own local connection and transaction, fetches server rows with a fresh
 * CtiServerDB, deletes the local rows, inserts the fetched ones, and commits, or rolls back on an
 * exception. The fax history copy returns relative fax file paths through a ref array so the
 * handler knows which files to download, and the last three methods check the client against the
 * local m_client_access table and refresh that table and the access flag from the server.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku
    {
        /// <summary>
        /// Runs when the sync button is clicked. The steps run in a fixed order: the limit check,
        /// then the confirmation dialog, then reconnect_and_sequrity_check, then the server work.
        /// The first three can return before any server or local data is touched. Any exception
        /// thrown in the body ends in the single catch at the bottom and is shown as a message.
        /// </summary>
        private void btn_douki_Click(object sender, EventArgs e)
        {
            try
            {
                // Blocks the sync only when both conditions hold: TM differs from the literal
                // "LD+FAX+CL", and NK parses to a negative number. int.Parse throws on a
                // non-numeric NK, and the outer catch reports that.
                if (Properties.Settings.Default.TM != "LD+FAX+CL" && int.Parse(Properties.Settings.Default.NK) < 0)
                {
                    // 体験版モードでは機能しない
                    Logs_MessageBox.Show("体験版モードでの起動制限回数に達しましたので、\r\nこの機能はご利用頂けません。",
                                    "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The answer selects the mode: Yes syncs all data, No syncs only the displayed
                // record, and Cancel stops. The answer is kept in result and tested again further
                // down, after the connection checks have passed.
                DialogResult result = Logs_MessageBox.Show("CTIサーバーと全てのデータの同期処理を行いますか？\r\n\r\n"
                                  + "　　全てのデータを同期する　　⇒　「はい」\r\n"
                                  + "　表示中の１件のみ同期する　⇒　「いいえ」",
                                  "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel returns before reconnect_and_sequrity_check runs, so a cancelled dialog
                // never reaches the server connection code.
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                // The sync continues only when this check returns true. On false the handler stops
                // without showing a message of its own.
                if (reconnect_and_sequrity_check(sender, e) == false)
                {
                    return;
                }

                // Server work runs only while the owner form's butStart button is disabled;
                // otherwise the else branch reports a failed connection. The owner is cast to
                // CTI_Client, so this form must be shown with a CTI_Client owner, or the cast
                // throws into the outer catch.
                if (((CTI_Client)Owner).butStart.Enabled == false)
                {
                    // OK is accepted alongside Yes. Both lead to the connection dialog rather than
                    // to any table or file copy in this method.
                    if (result == DialogResult.Yes || result == DialogResult.OK)
                    {
                        // The WCF_Connect dialog is shown modally only when fwcf holds no
                        // instance. After the dialog returns, the instance is closed and disposed,
                        // and the field is reset to null so a later click can open a new one.
                        if (((CTI_Client)Owner).fwcf == null)
                        {
                            ((CTI_Client)Owner).fwcf = new Hikari_FAX_Denwa_CTI_Popup_Client.WCF_Connect();
                            ((CTI_Client)Owner).fwcf.ShowDialog(Owner);
                            ((CTI_Client)Owner).fwcf.Close();
                            ((CTI_Client)Owner).fwcf.Dispose();
                            ((CTI_Client)Owner).fwcf = null;
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        // The wait cursor stays on through the table and file copies. Each early
                        // return below resets it to Default first, and the normal path resets it
                        // after server_douki_callback.
                        Cursor.Current = Cursors.WaitCursor;

                        // 顧客情報を同期する設定の場合のみ処理する
                        if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                        {
                            // 対象データをサーバーから現在の顧客DBにコピーします。

                            // 顧客DB編集用現在のDBについて対象１件分の情報をクリアして、サーバーから取得した対象情報を格納します。
                            if (One_CopyData_kokyaku_from_Server_to_CurrentDB() == false)
                            {
                                // The copy method has already rolled back its own transaction and
                                // shown the error. Returning here skips the history, status, fax
                                // and file stages.
                                Cursor.Current = Cursors.Default;
                                return;
                            }

                            // お問い合わせ履歴情報編集用現在のDBについて対象１件分の情報をクリアして、サーバーから取得した対象情報を格納します。
                            if (One_CopyData_taiou_rireki_from_Server_to_CurrentDB() == false)
                            {
                                // Each copy commits its own transaction, so at this point the
                                // m_kokyaku rows for this id are already committed. Only the
                                // taiou_rireki step was undone.
                                Cursor.Current = Cursors.Default;
                                return;
                            }

                            // 自社ステータス情報編集用現在のDBについて対象１件分の情報をクリアして、サーバーから取得した対象情報を格納します。
                            if (One_CopyData_status_from_Server_to_CurrentDB() == false)
                            {
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                        }

                        // Stays null unless the fax history copy finds rows for this id. It then
                        // holds one relative path per row, such as \Inbox\123.tiff, and those
                        // paths drive the fax file downloads below.
                        string[] fax_id_syori = null;

                        // Fax history follows its own setting, independent of the customer setting
                        // above, so either stage can run without the other.
                        if (Properties.Settings.Default.cmb_douki_fax == "同期する")
                        {
                            // FAX送受信履歴情報編集用現在のDBについて対象１件分の情報をクリアして、サーバーから取得した対象情報を格納します。
                            if (One_CopyData_faxRireki_from_Server_to_CurrentDB(ref fax_id_syori) == false)
                            {
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                        }

                        // 保存データ＆ＦＡＸデータ同期処理

                        // Webサービスを生成
                        var db = new CtiServerDB();
                        // A fresh CtiServerDB is created for the file transfer. When its proxy is
                        // null the whole file stage is skipped without a message, but
                        // server_douki_callback still runs afterwards.
                        if (db.proxy != null)
                        {
                            // システム設定情報を取得
                            var item = db.proxy.GetItem();

                            // item.MyDocument is the root folder on the server side, and the local
                            // root is the current user's Documents folder. The server tree is
                            // named "Hikari FAX Denwa CTI" and the local tree "Hikari FAX Denwa
                            // CTI Client", with the same subfolder names under each.
                            string folder_from_path = item.MyDocument;
                            string folder_to_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                            // 保存データについて（指定顧客ＩＤに紐づくデータが存在したら削除して作り直す）
                            if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                            {
                                // The mask matches every file whose name starts with the customer
                                // id. For id 12 it matches 12.jpg and also 123.jpg. The same mask
                                // is sent to the server list call and to Directory.GetFiles.
                                string mask_str = txt_id.Text + "*.*";

                                // リモートファイルリストを取得
                                string[] server_file_list_picture = db.proxy.get_fileList(folder_from_path + @"\Hikari FAX Denwa CTI\picture", mask_str);
                                // The four server lists are fetched before any local file is
                                // deleted, so a failing remote call leaves the local files
                                // untouched.
                                string[] server_file_list_tegaki = db.proxy.get_fileList(folder_from_path + @"\Hikari FAX Denwa CTI\tegaki", mask_str);
                                string[] server_file_list_gazoutemp = db.proxy.get_fileList(folder_from_path + @"\Hikari FAX Denwa CTI\gazoutemp", mask_str);
                                string[] server_file_list_pdf = db.proxy.get_fileList(folder_from_path + @"\Hikari FAX Denwa CTI\pdf", mask_str);

                                // ローカルファイルリストを取得
                                string[] local_file_list_picture = Directory.GetFiles(folder_to_path + @"\Hikari FAX Denwa CTI Client\picture", mask_str);
                                // Directory.GetFiles throws DirectoryNotFoundException when a
                                // local folder is missing, and the outer catch reports it. These
                                // folders are not created here.
                                string[] local_file_list_tegaki = Directory.GetFiles(folder_to_path + @"\Hikari FAX Denwa CTI Client\tegaki", mask_str);
                                string[] local_file_list_gazoutemp = Directory.GetFiles(folder_to_path + @"\Hikari FAX Denwa CTI Client\gazoutemp", mask_str);
                                string[] local_file_list_pdf = Directory.GetFiles(folder_to_path + @"\Hikari FAX Denwa CTI Client\pdf", mask_str);

                                // Downloaded files are saved into these folders under the server's
                                // own file name, taken with Path.GetFileName. For example, a
                                // server file ...\picture\12a.png becomes ...\Hikari FAX Denwa CTI
                                // Client\picture\12a.png.
                                string local_file_list_picture_save_folder = folder_to_path + @"\Hikari FAX Denwa CTI Client\picture";
                                string local_file_list_tegaki_save_folder = folder_to_path + @"\Hikari FAX Denwa CTI Client\tegaki";
                                string local_file_list_gazoutemp_save_folder = folder_to_path + @"\Hikari FAX Denwa CTI Client\gazoutemp";
                                string local_file_list_pdf_save_folder = folder_to_path + @"\Hikari FAX Denwa CTI Client\pdf";

                                // ローカルのファイルを削除
                                foreach (string from_filepath in local_file_list_picture)
                                {
                                    // fromファイルを削除
                                    // 同名ファイルが存在していたら削除する。
                                    File.Delete(from_filepath);
                                }

                                // In each of the four folders, local matches are deleted first and
                                // then every server match is downloaded. After this stage the
                                // local set for this id mirrors the server list, and a file that
                                // is absent on the server stays deleted locally.
                                foreach (string from_filepath in server_file_list_picture)
                                {
                                    // GetStream returns the remote file content. The using block
                                    // disposes it after DownloadFileTo returns, because
                                    // DownloadFileTo reads the stream but does not close it.
                                    Stream filestream = db.proxy.GetStream(from_filepath);

                                    // streamをファイルに書き出します。
                                    using (filestream)
                                    {
                                        // The target is opened with FileMode.OpenOrCreate. The
                                        // local copy with that name was deleted just above, so a
                                        // new file is created.
                                        DownloadFileTo(filestream, local_file_list_picture_save_folder + @"\" + Path.GetFileName(from_filepath));
                                    }
                                }

                                // The tegaki folder follows the same delete-then-download order as
                                // picture.
                                foreach (string from_filepath in local_file_list_tegaki)
                                {
                                    // fromファイルを削除
                                    // 同名ファイルが存在していたら削除する。
                                    File.Delete(from_filepath);
                                }

                                // Each remote tegaki file is streamed into the local tegaki folder
                                // under its server file name.
                                foreach (string from_filepath in server_file_list_tegaki)
                                {
                                    Stream filestream = db.proxy.GetStream(from_filepath);

                                    // streamをファイルに書き出します。
                                    using (filestream)
                                    {
                                        DownloadFileTo(filestream, local_file_list_tegaki_save_folder + @"\" + Path.GetFileName(from_filepath));
                                    }
                                }

                                // The gazoutemp folder follows the same order: local matches are
                                // removed before the server copies are written.
                                foreach (string from_filepath in local_file_list_gazoutemp)
                                {
                                    // fromファイルを削除
                                    // 同名ファイルが存在していたら削除する。
                                    File.Delete(from_filepath);
                                }

                                foreach (string from_filepath in server_file_list_gazoutemp)
                                {
                                    Stream filestream = db.proxy.GetStream(from_filepath);

                                    // streamをファイルに書き出します。
                                    using (filestream)
                                    {
                                        DownloadFileTo(filestream, local_file_list_gazoutemp_save_folder + @"\" + Path.GetFileName(from_filepath));
                                    }
                                }

                                // The pdf folder is handled last, with the same
                                // delete-then-download order.
                                foreach (string from_filepath in local_file_list_pdf)
                                {
                                    // fromファイルを削除
                                    // 同名ファイルが存在していたら削除する。
                                    File.Delete(from_filepath);
                                }

                                foreach (string from_filepath in server_file_list_pdf)
                                {
                                    Stream filestream = db.proxy.GetStream(from_filepath);

                                    // streamをファイルに書き出します。
                                    using (filestream)
                                    {
                                        DownloadFileTo(filestream, local_file_list_pdf_save_folder + @"\" + Path.GetFileName(from_filepath));
                                    }
                                }
                            }

                            // ＦＡＸデータについて（指定顧客ＩＤに紐づくデータが存在したら削除して作り直す）
                            if (Properties.Settings.Default.cmb_douki_fax == "同期する")
                            {
                                // Unlike the other folders, fax paths are built by plain
                                // concatenation, because fax_id already starts with a backslash
                                // and its subfolder. For \Inbox\123.tiff the local file is
                                // ...\Hikari FAX Denwa CTI Client\fax\Inbox\123.tiff and the
                                // server file is ...\Hikari FAX Denwa CTI\fax\Inbox\123.tiff.
                                string local_file_list_fax_save_folder = folder_to_path + @"\Hikari FAX Denwa CTI Client\fax";

                                // Null means the fax setting was off or the history copy found no
                                // rows for this id, so no fax file is touched.
                                if (fax_id_syori != null)
                                {
                                    foreach (string fax_id in fax_id_syori)
                                    {
                                        // Only the files named by the synced history rows are
                                        // replaced; other files in the Inbox and SentItems folders
                                        // are left alone. File.Delete does not throw when the file
                                        // does not exist, so a first-time download also works.
                                        File.Delete(local_file_list_fax_save_folder + fax_id);
                                        Stream filestream = db.proxy.GetStream(folder_from_path + @"\Hikari FAX Denwa CTI\fax" + fax_id);
                                        using (filestream)
                                        {
                                            // The stream is written into the subfolder path, so
                                            // the Inbox or SentItems folder must already exist
                                            // locally, or FileStream throws into the outer catch.
                                            DownloadFileTo(filestream, local_file_list_fax_save_folder + fax_id);
                                        }
                                    }
                                }
                            }

                            db.close();
                        }
                    }

                    // 表示の更新
                    server_douki_callback();

                    // カーソルをデフォルトに戻します
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // Reached when butStart is enabled. Nothing is copied, and the display is not
                    // refreshed.
                    Logs_MessageBox.Show("CTIサーバーへ接続できなかったため、データ同期処理は失敗しました。", "エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Single catch for the whole handler. Setting parse errors, file system errors and
                // proxy errors all end here as a plain message box.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //ファイルをストリームとしてダウンロードするメソッド
        //引数： stream -- ファイルデータ
        //       fileName -- 保存するファイル名（Full指定）
        public static void DownloadFileTo(Stream stm, string fileName)
        {
            //出力先ファイルをオープンする
            using (FileStream fs = new FileStream(fileName,
                FileMode.OpenOrCreate, FileAccess.Write))
            {
                int len;
                //1KBずつ、ファイルから読み込んで、ダウンロード
                //先のファイルに書き込む
                byte[] bs = new byte[1024];
                // Copies until Read returns 0, which means the end of the stream. A single Read
                // may return fewer than 1024 bytes, so only len bytes are written each pass. The
                // input stream is read from its current position, and the output FileStream is
                // disposed by the using block even when a Read throws.
                while ((len = stm.Read(bs, 0, bs.Length)) > 0)
                {
                    fs.Write(bs, 0, len);
                }
            }
        }

        /// <summary>
        /// Replaces the local m_kokyaku rows for the id in txt_id with the server's rows, inside
        /// one local transaction. It returns true after commit, including when the proxy is null
        /// and nothing changed. It returns false only after an exception, once the transaction has
        /// been rolled back and the message shown.
        /// </summary>
        private bool One_CopyData_kokyaku_from_Server_to_CurrentDB()
        {
            var ret = false;

            // 接続文字列を作成してコネクションを開く
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Open and BeginTransaction run before the try, so a failure there propagates to the
            // caller's catch instead of producing a false return.
            cn.Open();
            // トランザクションを開始する
            SqlCeTransaction trans = cn.BeginTransaction();

            // コマンドを作成して、トランザクションをプロパティに設定する
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = trans;

            try
            {
                //
                // サーバからデータを取得する
                //
                string sql = "SELECT * FROM m_kokyaku WHERE id = " + sql_atai(txt_id.Text, 2);

                // The server fetch uses its own CtiServerDB instance, which is closed right after
                // the query and before any local write.
                var db = new CtiServerDB();
                if (db.proxy != null)
                {
                    DataTable dtb_tmp = db.query(sql);
                    db.close();

                    //
                    // ローカルのデータを削除する
                    //
                    cmd.CommandText = "DELETE FROM m_kokyaku WHERE id = " + sql_atai(txt_id.Text, 2);
                    // The delete runs even when the server returns no rows, so a customer removed
                    // on the server is also removed locally. The delete and all inserts share
                    // trans.
                    cmd.ExecuteNonQuery();

                    //
                    // ローカルへデータを追加する
                    //
                    if (dtb_tmp.Rows.Count > 0)
                    {
                        // パラメータを定義します。
                        // varbinary型の列に保存する場合の例です。
                        SqlCeParameter param = null;
                        // The parameter is created once and reused. Each loop pass rebuilds
                        // CommandText and reassigns only the value, so the same @rownum slot
                        // carries each row's server rowver bytes into the local rownum column.
                        param = new SqlCeParameter("@rownum", System.Data.SqlDbType.VarBinary, 8);                 // ローカルのＤＢでＴＳが自動更新される

                        // コマンドにパラメータを登録します。
                        cmd.Parameters.Add(param);

                        // DBから取得したデータの分だけ繰り返し
                        for (int i = 0; i < dtb_tmp.Rows.Count; i++)
                        {
                            // インサート文作成
                            cmd.CommandText = @"INSERT m_kokyaku (
id,
name,
name_kana,
s_date,
sex,
corp_name,
corp_name_kana,
busyo,
yakusyoku,
renrakusaki,
renraku_houhou,
biko,
yubin_no,
jyusho1,
jyusho2,
tel1,
tel2,
tel3,
fax,
mobile,
ip_tel,
email,
email2,
url,
pict_file,
tegakimemo1,
tegakimemo2,
tegakimemo3,
gazoutemp1,
gazoutemp2,
gazoutemp3,
pdf1,
pdf2,
pdf3,
rownum
) VALUES (" + sql_atai(dtb_tmp.Rows[i]["id"].ToString(), 2) + @",
" + sql_atai(dtb_tmp.Rows[i]["name"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["name_kana"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["s_date"].ToString(), 3) + @",
" + sql_atai(dtb_tmp.Rows[i]["sex"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["corp_name"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["corp_name_kana"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["busyo"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["yakusyoku"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["renrakusaki"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["renraku_houhou"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["biko"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["yubin_no"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["jyusho1"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["jyusho2"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["tel1"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["tel2"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["tel3"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["fax"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["mobile"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["ip_tel"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["email"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["email2"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["url"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["pict_file"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["tegakimemo1"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["tegakimemo2"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["tegakimemo3"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["gazoutemp1"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["gazoutemp2"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["gazoutemp3"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["pdf1"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["pdf2"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["pdf3"].ToString(), 1) + @",
@rownum
)
";

                            // パラメータの値を設定します。
                            cmd.Parameters["@rownum"].Value = dtb_tmp.Rows[i]["rowver"];

                            // Every insert runs inside trans, so a failing row rolls back the
                            // delete and all earlier inserts from this call.
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // コミットする
                trans.Commit();

                ret = true;
            }
            catch (Exception ex)
            {
                // ロールバックする
                trans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Follows the same flow as the m_kokyaku copy, applied to taiou_rireki: all local rows
        /// with this id are deleted, then every server row for it is inserted, with rowver carried
        /// into rownum.
        /// </summary>
        private bool One_CopyData_taiou_rireki_from_Server_to_CurrentDB()
        {
            var ret = false;

            // 接続文字列を作成してコネクションを開く
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            // トランザクションを開始する
            SqlCeTransaction trans = cn.BeginTransaction();

            // コマンドを作成して、トランザクションをプロパティに設定する
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = trans;

            try
            {
                //
                // サーバからデータを取得する
                //
                string sql = "SELECT * FROM taiou_rireki WHERE id = " + sql_atai(txt_id.Text, 2);

                var db = new CtiServerDB();
                if (db.proxy != null)
                {
                    DataTable dtb_tmp = db.query(sql);
                    db.close();

                    //
                    // ローカルのデータを削除する
                    //
                    cmd.CommandText = "DELETE FROM taiou_rireki WHERE id = " + sql_atai(txt_id.Text, 2);
                    // All history rows for the id are removed before reinsertion, so local-only
                    // entries for this id do not survive the sync.
                    cmd.ExecuteNonQuery();

                    //
                    // ローカルへデータを追加する
                    //
                    if (dtb_tmp.Rows.Count > 0)
                    {
                        // パラメータを定義します。
                        // varbinary型の列に保存する場合の例です。
                        SqlCeParameter param = null;
                        // As in the customer copy, one @rownum parameter is registered before the
                        // loop, and each row only updates its value.
                        param = new SqlCeParameter("@rownum", System.Data.SqlDbType.VarBinary, 8);                 // ローカルのＤＢでＴＳが自動更新される

                        // コマンドにパラメータを登録します。
                        cmd.Parameters.Add(param);

                        // DBから取得したデータの分だけ繰り返し
                        for (int i = 0; i < dtb_tmp.Rows.Count; i++)
                        {
                            // インサート文作成
                            cmd.CommandText = @"INSERT taiou_rireki (
id,
taiou_bi,
kenmei,
naiyou,
status,
rownum
) VALUES (" + sql_atai(dtb_tmp.Rows[i]["id"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["taiou_bi"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["kenmei"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["naiyou"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["status"].ToString(), 1) + @",
@rownum
)
";

                            // パラメータの値を設定します。
                            cmd.Parameters["@rownum"].Value = dtb_tmp.Rows[i]["rowver"];

                            // One insert runs per server row. An exception rolls back this table
                            // only; the m_kokyaku copy committed earlier stays.
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // コミットする
                trans.Commit();

                ret = true;
            }
            catch (Exception ex)
            {
                // ロールバックする
                trans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Unlike the per-customer copies, this one ignores txt_id and replaces the whole m_status
        /// table, so a single-record sync also refreshes every status row.
        /// </summary>
        private bool One_CopyData_status_from_Server_to_CurrentDB()
        {
            var ret = false;

            // 接続文字列を作成してコネクションを開く
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            // トランザクションを開始する
            SqlCeTransaction trans = cn.BeginTransaction();

            // コマンドを作成して、トランザクションをプロパティに設定する
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = trans;

            try
            {
                //
                // サーバからデータを取得する
                //
                string sql = "SELECT * FROM m_status";

                var db = new CtiServerDB();
                if (db.proxy != null)
                {
                    // The query is unfiltered, so the result holds every status row on the server.
                    DataTable dtb_tmp = db.query(sql);
                    db.close();

                    //
                    // ローカルのデータを削除する
                    //
                    cmd.CommandText = "DELETE FROM m_status";
                    // If the server returns no rows, the local m_status table is left empty after
                    // the commit.
                    cmd.ExecuteNonQuery();

                    //
                    // ローカルへデータを追加する
                    //
                    if (dtb_tmp.Rows.Count > 0)
                    {
                        // DBから取得したデータの分だけ繰り返し
                        for (int i = 0; i < dtb_tmp.Rows.Count; i++)
                        {
                            // インサート文作成
                            cmd.CommandText = @"INSERT m_status (
id,
status
) VALUES (" + sql_atai(dtb_tmp.Rows[i]["id"].ToString(), 2) + @",
" + sql_atai(dtb_tmp.Rows[i]["status"].ToString(), 1) + @"
)
";

                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // コミットする
                trans.Commit();

                ret = true;
            }
            catch (Exception ex)
            {
                // ロールバックする
                trans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Replaces the local fax_rireki rows for the id and fills fax_ids with one relative file
        /// path per server row, in row order. When the proxy is null or no rows come back, fax_ids
        /// is not assigned and keeps the value the caller passed, which is null in the sync
        /// handler.
        /// </summary>
        private bool One_CopyData_faxRireki_from_Server_to_CurrentDB(ref string[] fax_ids)
        {
            var ret = false;

            // 接続文字列を作成してコネクションを開く
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            // トランザクションを開始する
            SqlCeTransaction trans = cn.BeginTransaction();

            // コマンドを作成して、トランザクションをプロパティに設定する
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = trans;

            try
            {
                //
                // サーバからデータを取得する
                //
                string sql = "SELECT * FROM fax_rireki WHERE id = " + sql_atai(txt_id.Text, 2);

                var db = new CtiServerDB();
                if (db.proxy != null)
                {
                    DataTable dtb_tmp = db.query(sql);
                    // The proxy is closed before the local delete, so the local steps below run
                    // with no server connection open.
                    db.close();

                    //
                    // ローカルのデータを削除する
                    //
                    cmd.CommandText = "DELETE FROM fax_rireki WHERE id = " + sql_atai(txt_id.Text, 2);
                    // The local delete runs regardless of the server row count, just as in the
                    // customer copy.
                    cmd.ExecuteNonQuery();

                    //
                    // ローカルへデータを追加する
                    //
                    if (dtb_tmp.Rows.Count > 0)
                    {
                        // The array is sized to the row count, so index i always matches row i.
                        fax_ids = new string[dtb_tmp.Rows.Count];
                        fax_ids.Initialize();

                        // DBから取得したデータの分だけ繰り返し
                        for (int i = 0; i < dtb_tmp.Rows.Count; i++)
                        {
                            // A kbn of "1" maps to the Inbox folder, and any other value,
                            // including empty, maps to SentItems. For fax_id 123 with kbn 1 the
                            // entry is \Inbox\123.tiff, and with kbn 2 it is \SentItems\123.tiff.
                            if (dtb_tmp.Rows[i]["kbn"].ToString() == "1")
                            {
                                fax_ids.SetValue(@"\Inbox\" + dtb_tmp.Rows[i]["fax_id"].ToString() + ".tiff", i);
                            }
                            else
                            {
                                fax_ids.SetValue(@"\SentItems\" + dtb_tmp.Rows[i]["fax_id"].ToString() + ".tiff", i);
                            }

                            // インサート文作成
                            cmd.CommandText = @"INSERT fax_rireki (
id,
fax_bi,
kbn,
kenmei,
fax_id,
SX_FAX_No,
RX_FAX_No,
Pages,
Size,
DeviceName,
TransmissionStart,
TransmissionEnd
) VALUES (
" + sql_atai(dtb_tmp.Rows[i]["id"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["fax_bi"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["kbn"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["kenmei"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["fax_id"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["SX_FAX_No"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["RX_FAX_No"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["Pages"].ToString(), 2) + @",
" + sql_atai(dtb_tmp.Rows[i]["Size"].ToString(), 2) + @",
" + sql_atai(dtb_tmp.Rows[i]["DeviceName"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["TransmissionStart"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["TransmissionEnd"].ToString(), 1) + @"
)
";

                            // The path for row i is stored before its insert runs. If an insert
                            // throws, this method returns false and the caller returns before it
                            // reads the partly filled array.
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // コミットする
                trans.Commit();

                ret = true;
            }
            catch (Exception ex)
            {
                // ロールバックする
                trans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }
            }

            return ret;
        }

        // 指定ＩＰアドレス、指定ＭＡＣアドレスの組み合わせに該当する鍵文字が認証セキュリティー設定にあるかをチェックする。
        // 指定ＩＰアドレス＝ * かつ、指定ＭＡＣアドレス＝ * の設定もクライアントアクセス制限無しの対象として一致させる。
        private bool Check_AccessSeigen_from_DB(string ip_addr, string mac_addr, ref string passwd)
        {
            var ret = false;

            // Queries only the local database; no server call is made. The connection opens before
            // the try, so a failure to open reaches the caller.
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            try
            {
                // Only rows with id '01' are considered, and each of ip_addr and mac_addr may
                // match either exactly or through '*'. When several rows qualify, the first row
                // returned supplies passwd.
                string sql = @"SELECT * FROM m_client_access
WHERE id = '01'
 AND (ip_addr  = '*' OR ip_addr  = " + sql_atai(ip_addr, 1) + @")
 AND (mac_addr = '*' OR mac_addr = " + sql_atai(mac_addr, 1) + @")
ORDER BY id ASC
";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                    // Fill puts the result into ds.Tables[0], which the row check below reads.
                    da.Fill(ds);
                    da.Dispose();
                }
                cn.Close();

                // When nothing matches, passwd keeps whatever value the caller passed and false is
                // returned. False is also returned after an exception, once the message has been
                // shown.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    passwd = ds.Tables[0].Rows[0]["passwd"].ToString();

                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                cn.Close();
            }

            return ret;
        }

        // 同期処理通知　コールバック
        private bool CopyData_ca_from_ServerDB_to_CurrentDB()
        {
            // Mirrors the server m_client_access table into the local one within a single
            // transaction. It returns true after commit. It returns false when the proxy is null,
            // or after an exception, which rolls back and shows the message.
            var ret = false;

            // 接続文字列を作成してコネクションを開く
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            // トランザクションを開始する
            SqlCeTransaction trans = cn.BeginTransaction();

            // コマンドを作成して、トランザクションをプロパティに設定する
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = trans;

            try
            {
                //
                // サーバからデータを取得する
                //
                string sql = "SELECT * FROM m_client_access";

                var db = new CtiServerDB();
                if (db.proxy != null)
                {
                    // The full server table is read, so every id's rows are copied, not only the
                    // id '01' rows that Check_AccessSeigen_from_DB looks at.
                    DataTable dtb_tmp = db.query(sql);
                    db.close();

                    //
                    // ローカルへデータを追加する
                    //
                    if (dtb_tmp.Rows.Count > 0)
                    {
                        //
                        // ローカルのデータを削除する
                        //
                        cmd.CommandText = "DELETE FROM m_client_access";
                        // Here the delete sits inside the row-count branches, so it runs only
                        // after the server query has succeeded. Both branches delete, and the
                        // non-empty branch then inserts each row, including passwd.
                        cmd.ExecuteNonQuery();

                        // DBから取得したデータの分だけ繰り返し
                        for (int i = 0; i < dtb_tmp.Rows.Count; i++)
                        {
                            // インサート文作成
                            cmd.CommandText = @"INSERT m_client_access (
id,
ip_addr,
mac_addr,
passwd
) VALUES (" + sql_atai(dtb_tmp.Rows[i]["id"].ToString(), 2) + @",
" + sql_atai(dtb_tmp.Rows[i]["ip_addr"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["mac_addr"].ToString(), 1) + @",
" + sql_atai(dtb_tmp.Rows[i]["passwd"].ToString(), 1) + @"
)
";

                            // Rows are inserted with plain string values, and the transaction is
                            // committed once all of them have run.
                            cmd.ExecuteNonQuery();
                        }

                        // コミットする
                        trans.Commit();

                        ret = true;
                    }
                    else if (dtb_tmp.Rows.Count == 0)
                    {
                        //
                        // ローカルのデータを削除する
                        //
                        cmd.CommandText = "DELETE FROM m_client_access";
                        // An empty server table clears the local one, so
                        // Check_AccessSeigen_from_DB then finds no row for any client and returns
                        // false.
                        cmd.ExecuteNonQuery();

                        // コミットする
                        trans.Commit();

                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // ロールバックする
                trans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }
            }

            return ret;
        }

        // 同期処理通知　コールバック from server to Client
        private bool CopyData_caFlag_from_ServerDB_to_CurrentDB()
        {
            // Copies the server's client_access_flag into both the user setting chk_access_seigen
            // and the local setting row with id '01', in one transaction. Only the first server
            // row is read. It returns false when the proxy is null or after an exception.
            var ret = false;

            // 接続文字列を作成してコネクションを開く
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            // トランザクションを開始する
            SqlCeTransaction trans = cn.BeginTransaction();

            // コマンドを作成して、トランザクションをプロパティに設定する
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = trans;

            try
            {
                //
                // サーバからデータを取得する
                //
                string sql = "SELECT client_access_flag FROM setting";

                var db = new CtiServerDB();
                if (db.proxy != null)
                {
                    DataTable dtb_tmp = db.query(sql);
                    db.close();

                    //
                    // ローカルへデータを追加する 
                    //
                    if (dtb_tmp.Rows.Count > 0)
                    {
                        // The in-memory setting is assigned before the database write and is not
                        // part of trans.
                        Properties.Settings.Default.chk_access_seigen = dtb_tmp.Rows[0]["client_access_flag"].ToString();

                        //
                        // ローカルの状態を更新する
                        //
                        cmd.CommandText = @"UPDATE setting SET
client_access_flag = @client_access_flag
WHERE id = '01'
";
                        // The flag value is passed as a parameter. The WHERE clause targets only
                        // the row with id '01', so the statement changes nothing if that local row
                        // is missing, and the commit still succeeds.
                        cmd.Parameters.AddWithValue("@client_access_flag", dtb_tmp.Rows[0]["client_access_flag"].ToString());
                        cmd.ExecuteNonQuery();

                        // コミットする
                        trans.Commit();

                        ret = true;
                    }
                    else if (dtb_tmp.Rows.Count == 0)
                    {
                        // When the server has no setting row, both the user setting and the stored
                        // flag are set to an empty string.
                        Properties.Settings.Default.chk_access_seigen = "";

                        //
                        // ローカルの状態を更新する
                        //
                        cmd.CommandText = @"UPDATE setting SET
client_access_flag = ''
WHERE id = '01'
";
                        // The empty-flag update targets the same id '01' row as the branch above
                        // and is committed in the same way.
                        cmd.ExecuteNonQuery();

                        // コミットする
                        trans.Commit();

                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // ロールバックする
                trans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }
            }

            return ret;
        }
    }
}
