/*
 * Fills three combo boxes with the distinct non-null values of one m_kokyaku column each, read
 * from the local SQL Server Compact database, and runs the attachment area of the popup form. Each
 * of three image slots has an insert handler that copies a picked file into the application data
 * folder under a fixed name, a delete handler that clears the slot and records the removed name, a
 * download handler that re-encodes the shown picture, and a picture click that opens a viewer
 * form. One handwritten-memo slot copies a blank bitmap template and edits it in Paint. A slot's
 * state lives in its file-name text box, its picture box and its path fields, and the handlers
 * update all three together. Each attachment handler catches its own exceptions and shows them
 * through Logs_MessageBox.
 */
using Hikari_FAX_Denwa_CTI_Popup_Client.Properties;
using System;
using System.Data.SqlServerCe;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {
        /// <summary>
        /// 役職のセット
        /// </summary>
        /// <returns></returns>
        bool set_cmb_yakusyoku()
        {
            // Starts as false, so any failure before the last row has been read makes the method
            // return false.
            bool ret = false;

            // The connection string comes from the App_Data setting. The connection is opened
            // through the command below and closed in the finally block.
            SqlCeConnection sqlCon = new SqlCeConnection(Settings.Default.App_Data);
            SqlCeCommand sqlCmd = null;
            SqlCeDataReader sqlReader = null;

            try
            {
                // Clearing first means a repeat call replaces the list instead of appending
                // duplicates. If the query then fails, the box stays empty or only partly filled.
                cmb_yakusyoku.Items.Clear();

                // GROUP BY collapses repeated position values to one entry, ORDER BY sorts them,
                // and NULL rows are skipped. An empty table or an all-NULL column gives an empty
                // list and still returns true.
                sqlCmd = new SqlCeCommand("SELECT yakusyoku FROM m_kokyaku WHERE yakusyoku IS NOT NULL GROUP BY yakusyoku ORDER BY yakusyoku", sqlCon);
                
                sqlCmd.Connection.Open();

                sqlReader = sqlCmd.ExecuteReader();

                // Each row contributes its single selected column as a string item.
                while (sqlReader.Read())
                {
                    if (sqlReader[0].ToString() != null)
                    {
                        cmb_yakusyoku.Items.Add(sqlReader[0].ToString());
                    }
                }

                // Reached only after every row has been added, so true means the combo holds the
                // complete list.
                ret = true;
                
            }
            catch (Exception ex)
            {
                // Any exception, such as an unreachable database file or a missing table, is shown
                // to the user and swallowed. The caller sees only the false result.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The reader is closed before the connection, and both are released whether the
                // query succeeded or threw.
                if (sqlReader != null)
                {
                    sqlReader.Close();
                    sqlReader.Dispose();
                }

                if (sqlCon != null)
                {
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }

            return ret;
        }

        /// <summary>
        /// 連絡先のセット
        /// </summary>
        /// <returns></returns>
        bool set_cmb_renrakusaki()
        {
            bool ret = false;

            SqlCeConnection sqlCon = new SqlCeConnection(Settings.Default.App_Data);
            SqlCeCommand sqlCmd = null;
            SqlCeDataReader sqlReader = null;

            try
            {
                cmb_renrakusaki.Items.Clear();

                // Same shape as the position query, here over the renrakusaki column: duplicates
                // appear once, NULLs are dropped and the values come back sorted.
                sqlCmd = new SqlCeCommand("SELECT renrakusaki FROM m_kokyaku WHERE renrakusaki IS NOT NULL GROUP BY renrakusaki ORDER BY renrakusaki", sqlCon);

                sqlCmd.Connection.Open();

                sqlReader = sqlCmd.ExecuteReader();

                while (sqlReader.Read())
                {
                    if (sqlReader[0].ToString() != null)
                    {
                        cmb_renrakusaki.Items.Add(sqlReader[0].ToString());
                    }
                }

                // True only once all contact values have been added to the combo.
                ret = true;

            }
            catch (Exception ex)
            {
                // Errors are reported here, and the method returns false with the combo possibly
                // partly filled.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The reader and connection are released on both the success path and the error
                // path.
                if (sqlReader != null)
                {
                    sqlReader.Close();
                    sqlReader.Dispose();
                }

                if (sqlCon != null)
                {
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }

            return ret;
        }

        /// <summary>
        /// 連絡方法のセット
        /// </summary>
        /// <returns></returns>
        bool set_cmb_renraku_houhou()
        {
            bool ret = false;

            SqlCeConnection sqlCon = new SqlCeConnection(Settings.Default.App_Data);
            SqlCeCommand sqlCmd = null;
            SqlCeDataReader sqlReader = null;

            try
            {
                cmb_renraku_houhou.Items.Clear();

                // Same pattern over the renraku_houhou column, giving a sorted list of distinct
                // non-null contact methods.
                sqlCmd = new SqlCeCommand("SELECT renraku_houhou FROM m_kokyaku WHERE renraku_houhou IS NOT NULL GROUP BY renraku_houhou ORDER BY renraku_houhou", sqlCon);

                sqlCmd.Connection.Open();

                sqlReader = sqlCmd.ExecuteReader();

                while (sqlReader.Read())
                {
                    if (sqlReader[0].ToString() != null)
                    {
                        cmb_renraku_houhou.Items.Add(sqlReader[0].ToString());
                    }
                }

                // Marks success only after the reader has been fully consumed.
                ret = true;

            }
            catch (Exception ex)
            {
                // Failures surface as a message box plus a false return value; nothing is
                // rethrown.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Cleanup mirrors the other two combo loaders.
                if (sqlReader != null)
                {
                    sqlReader.Close();
                    sqlReader.Dispose();
                }

                if (sqlCon != null)
                {
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }

            return ret;
        }

        private void PopMain_Shown(object sender, EventArgs e)
        {
            // Shown fires after the first display. DoEvents processes queued window messages so
            // the form finishes drawing before focus moves to the close button.
            Application.DoEvents();
            btn_close.Focus();
        }

        private void dgv_ichiran_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Set on every cell entry, so typing into any grid cell starts in hiragana input.
            dgv_ichiran.ImeMode = ImeMode.Hiragana;
        }

        private void btn_temp_insert_1_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is asked only when the slot already shows a picture. Choosing
                // Cancel leaves the existing attachment untouched.
                if (pic_temp_1.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                OpenFileDialog dialog = new OpenFileDialog();

                dialog.FileName = "";

                // The first filter entry shows common image extensions. The second lets any file
                // through, and such a file is still copied as is.
                dialog.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";

                dialog.Title = "画像ファイルを指定してください。";
                //存在しないパスが指定されたとき警告を表示
                dialog.CheckPathExists = true;
                //ダイアログが閉じるとき、現在のディレクトリを開い時の状態に戻す
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The target is the application's subfolder under the roaming application-data
                    // directory. If that folder does not exist, File.Copy throws and the catch
                    // below reports it.
                    string mydocumentsfolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                    // The name is fixed per slot but keeps the picked extension. For example,
                    // picking D:\scan\Card.PNG for slot 1 gives temp_master_1.PNG in that folder.
                    string gazoupath = mydocumentsfolder + "temp_master_1" + Path.GetExtension(dialog.FileName);

                    // Overwrite is true, so picking another file with the same extension silently
                    // replaces the earlier copy.
                    File.Copy(dialog.FileName, gazoupath, true);

                    dialog.Dispose();

                    // The text box holds only the bare file name. The delete, download and
                    // picture-click handlers test it for emptiness, and the picture click resolves
                    // it back to a full path.
                    txt_file_name_1.Text = Path.GetFileName(gazoupath);

                    // Both path fields receive the full path of the copy, not the user's original
                    // file.
                    gazou_path_1 = gazoupath;

                    // 更新用画像
                    s_gazou_path_1 = gazoupath;

                    // The picture loads from the copy, so later changes to the original file do
                    // not show here.
                    pic_temp_1.ImageLocation = gazoupath;
                }
                else
                {
                    dialog.Dispose();

                    // On cancel, the cursor is reset and the slot keeps whatever it showed before.
                    Cursor.Current = Cursors.Default;

                    return;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_temp_delete_1_Click(object sender, EventArgs e)
        {
            try
            {
                // The slot counts as empty by its file-name text box, not by the picture box.
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像を削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // Clearing both Image and ImageLocation blanks the box. The copied file in the
                // data folder is not removed by this handler.
                pic_temp_1.Image = null;

                pic_temp_1.ImageLocation = "";

                // The name is captured before the text box is cleared below. Reversing that order
                // would record an empty name.
                del_gazou_path_1 = txt_file_name_1.Text;

                // 更新用画像
                s_del_gazou_path_1 = txt_file_name_1.Text;

                txt_file_name_1.Text = "";

                // Empty strings, not null, mark the slot's paths as cleared.
                gazou_path_1 = "";

                // 更新用画像
                s_gazou_path_1 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_temp_download_1_Click(object sender, EventArgs e)
        {
            try
            {
                // The same empty-name test as delete guards against saving from an empty slot.
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像をダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                SaveFileDialog dialog = new SaveFileDialog();

                dialog.FileName = "";

                // The filter offers one extension per format. A user can still type .jpg or .tif,
                // which the switch also accepts.
                dialog.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";

                dialog.Title = "画像ファイル名と保存先を指定してください。";
                //存在しないパスが指定されたとき警告を表示
                dialog.CheckPathExists = true;
                //ダイアログが閉じるとき、現在のディレクトリを開い時の状態に戻す
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string FilePath = dialog.FileName;

                    dialog.Dispose();

                    // The extension is uppercased so that mixed-case names such as photo.Png match
                    // the cases.
                    string strExt = Path.GetExtension(dialog.FileName);

                    // The bitmap held by the picture box is re-encoded in the chosen format rather
                    // than byte-copied. A PNG attachment saved as x.jpeg therefore becomes JPEG
                    // data.
                    switch (strExt.ToUpper())
                    {
                        case ".BMP":

                            pic_temp_1.Image.Save(dialog.FileName, ImageFormat.Bmp);

                            break;

                        case ".GIF":

                            pic_temp_1.Image.Save(dialog.FileName, ImageFormat.Gif);

                            break;

                        case ".JPG":
                        case ".JPEG":

                            pic_temp_1.Image.Save(dialog.FileName, ImageFormat.Jpeg);

                            break;

                        case ".PNG":

                            pic_temp_1.Image.Save(dialog.FileName, ImageFormat.Png);

                            break;

                        case ".TIF":
                        case ".TIFF":

                            pic_temp_1.Image.Save(dialog.FileName, ImageFormat.Tiff);

                            break;

                    }

                    // Confirms the save after the switch has run.
                    Logs_MessageBox.Show("画像をダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    dialog.Dispose();

                    // Cancelling the save dialog restores the default cursor and writes nothing.
                    Cursor.Current = Cursors.Default;

                    return;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_temp_insert_2_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as slot 1, with the second picture box, text box and path fields.
                if (pic_temp_2.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                OpenFileDialog dialog = new OpenFileDialog();

                dialog.FileName = "";

                dialog.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";

                dialog.Title = "画像ファイルを指定してください。";
                //存在しないパスが指定されたとき警告を表示
                dialog.CheckPathExists = true;
                //ダイアログが閉じるとき、現在のディレクトリを開い時の状態に戻す
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string mydocumentsfolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                    // For example, C:\docs\map.jpg picked for slot 2 becomes temp_master_2.jpg in
                    // the data folder.
                    string gazoupath = mydocumentsfolder + "temp_master_2" + Path.GetExtension(dialog.FileName);

                    // A copy with the same extension from an earlier insert into this slot is
                    // overwritten without a prompt.
                    File.Copy(dialog.FileName, gazoupath, true);

                    dialog.Dispose();

                    // Only the bare name goes into the text box, which the slot 2 picture click
                    // resolves back to a full path.
                    txt_file_name_2.Text = Path.GetFileName(gazoupath);

                    gazou_path_2 = gazoupath;

                    // 更新用画像
                    s_gazou_path_2 = gazoupath;

                    // Shows the copied file in the second picture box.
                    pic_temp_2.ImageLocation = gazoupath;
                }
                else
                {
                    dialog.Dispose();

                    Cursor.Current = Cursors.Default;

                    return;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_temp_delete_2_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty text box means slot 2 has no attachment, so nothing is cleared.
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像を削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                pic_temp_2.Image = null;

                pic_temp_2.ImageLocation = "";

                // Records the old bare name before the text box is blanked.
                del_gazou_path_2 = txt_file_name_2.Text;

                // 更新用画像
                s_del_gazou_path_2 = txt_file_name_2.Text;

                txt_file_name_2.Text = "";

                // Empty strings mark slot 2's paths as cleared.
                gazou_path_2 = "";

                // 更新用画像
                s_gazou_path_2 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_temp_download_2_Click(object sender, EventArgs e)
        {
            try
            {
                // Refuses to save when slot 2 has no registered file name.
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像をダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                SaveFileDialog dialog = new SaveFileDialog();

                dialog.FileName = "";

                dialog.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";

                dialog.Title = "画像ファイル名と保存先を指定してください。";
                //存在しないパスが指定されたとき警告を表示
                dialog.CheckPathExists = true;
                //ダイアログが閉じるとき、現在のディレクトリを開い時の状態に戻す
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string FilePath = dialog.FileName;

                    dialog.Dispose();

                    string strExt = Path.GetExtension(dialog.FileName);

                    // Same extension dispatch as slot 1: .JPG and .JPEG both map to JPEG, and .TIF
                    // and .TIFF both map to TIFF.
                    switch (strExt.ToUpper())
                    {
                        case ".BMP":

                            pic_temp_2.Image.Save(dialog.FileName, ImageFormat.Bmp);

                            break;

                        case ".GIF":

                            pic_temp_2.Image.Save(dialog.FileName, ImageFormat.Gif);

                            break;

                        case ".JPG":
                        case ".JPEG":

                            pic_temp_2.Image.Save(dialog.FileName, ImageFormat.Jpeg);

                            break;

                        case ".PNG":

                            pic_temp_2.Image.Save(dialog.FileName, ImageFormat.Png);

                            break;

                        case ".TIF":
                        case ".TIFF":

                            pic_temp_2.Image.Save(dialog.FileName, ImageFormat.Tiff);

                            break;

                    }

                    // Shown once the save for slot 2 has completed.
                    Logs_MessageBox.Show("画像をダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    dialog.Dispose();

                    Cursor.Current = Cursors.Default;

                    return;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_temp_insert_3_Click(object sender, EventArgs e)
        {
            try
            {
                // Slot 3 follows the same insert flow as slots 1 and 2.
                if (pic_temp_3.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                OpenFileDialog dialog = new OpenFileDialog();

                dialog.FileName = "";

                dialog.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";

                dialog.Title = "画像ファイルを指定してください。";
                //存在しないパスが指定されたとき警告を表示
                dialog.CheckPathExists = true;
                //ダイアログが閉じるとき、現在のディレクトリを開い時の状態に戻す
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string mydocumentsfolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                    // The fixed name temp_master_3 plus the picked extension keeps slot 3's copy
                    // apart from the other slots.
                    string gazoupath = mydocumentsfolder + "temp_master_3" + Path.GetExtension(dialog.FileName);

                    // Overwrite is true, so re-inserting a file with the same extension replaces
                    // the earlier copy.
                    File.Copy(dialog.FileName, gazoupath, true);

                    dialog.Dispose();

                    txt_file_name_3.Text = Path.GetFileName(gazoupath);

                    gazou_path_3 = gazoupath;

                    // 更新用画像
                    s_gazou_path_3 = gazoupath;

                    // Shows the copied file in the third picture box.
                    pic_temp_3.ImageLocation = gazoupath;
                }
                else
                {
                    dialog.Dispose();

                    Cursor.Current = Cursors.Default;

                    return;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_temp_delete_3_Click(object sender, EventArgs e)
        {
            try
            {
                // Slot 3 is treated as empty when its text box is empty.
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像を削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                pic_temp_3.Image = null;

                pic_temp_3.ImageLocation = "";

                // The bare name is stored in both delete fields before the text box is cleared.
                del_gazou_path_3 = txt_file_name_3.Text;

                // 更新用画像
                s_del_gazou_path_3 = txt_file_name_3.Text;

                txt_file_name_3.Text = "";

                gazou_path_3 = "";

                // 更新用画像
                s_gazou_path_3 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_temp_download_3_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard as the other download handlers.
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像をダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                SaveFileDialog dialog = new SaveFileDialog();

                dialog.FileName = "";

                dialog.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";

                dialog.Title = "画像ファイル名と保存先を指定してください。";
                //存在しないパスが指定されたとき警告を表示
                dialog.CheckPathExists = true;
                //ダイアログが閉じるとき、現在のディレクトリを開い時の状態に戻す
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string FilePath = dialog.FileName;

                    dialog.Dispose();

                    string strExt = Path.GetExtension(dialog.FileName);

                    // The uppercased extension selects the encoder for the third slot's image.
                    switch (strExt.ToUpper())
                    {
                        case ".BMP":

                            pic_temp_3.Image.Save(dialog.FileName, ImageFormat.Bmp);

                            break;

                        case ".GIF":

                            pic_temp_3.Image.Save(dialog.FileName, ImageFormat.Gif);

                            break;

                        case ".JPG":
                        case ".JPEG":

                            pic_temp_3.Image.Save(dialog.FileName, ImageFormat.Jpeg);

                            break;

                        case ".PNG":

                            pic_temp_3.Image.Save(dialog.FileName, ImageFormat.Png);

                            break;

                        case ".TIF":
                        case ".TIFF":

                            pic_temp_3.Image.Save(dialog.FileName, ImageFormat.Tiff);

                            break;

                    }

                    Logs_MessageBox.Show("画像をダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    dialog.Dispose();

                    Cursor.Current = Cursors.Default;

                    return;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_tegaki_insert_1_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks before replacing an existing handwritten memo.
                if (pic_tegaki_1.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                string mydocumentsfolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                // The memo is always a bitmap with one fixed name, so there is a single memo file
                // for this slot.
                string gazoupath = mydocumentsfolder + "tegaki_master_1.bmp";

                // The template path is relative, so it resolves against the process's current
                // working directory. Overwrite means every insert starts from a fresh blank copy
                // and discards an earlier memo in that file.
                File.Copy("tegaki_master.bmp", gazoupath, true);


                System.Diagnostics.Process p = new System.Diagnostics.Process();

                // ペイントを開いて、指定した画像を開く
                p.StartInfo.FileName = "MSPAINT.EXE";

                // Quoting keeps a path that contains spaces together as one argument to Paint.
                p.StartInfo.Arguments = "\"" + gazoupath + "\"";

                // ペイントの起動時のウィンドウモードを最大化にする
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;

                // ペイントが終了するまで待機
                p.Start();

                // WaitForExit blocks the UI thread until Paint closes. The form does not respond
                // meanwhile, and the file is read back only after the user has quit Paint.
                p.WaitForExit();

                p.Dispose();


                // The bare name is what pic_tegaki_1_Click resolves back to a full path.
                txt_tegaki_file_name_1.Text = Path.GetFileName(gazoupath);

                tegaki_gazou_path_1 = gazoupath;

                // 更新用画像
                s_tegaki_gazou_path_1 = gazoupath;

                // Loading after Paint exits shows the memo as the user saved it.
                pic_tegaki_1.ImageLocation = gazoupath;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pic_temp_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Starts as the text box value. It is used unchanged when the text holds more than
                // a bare file name.
                string gazoupath = txt_file_name_1.Text;

                // 編集途中の場合用
                string mydocumentsfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                // A copy in the gazoutemp folder under Documents is checked first. It is labelled
                // as the in-progress editing case.
                string folderpath = mydocumentsfolder + @"\Hikari FAX Denwa CTI Client\gazoutemp\";

                if (!string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    // GetFileName equals the whole text only when there is no directory part. For
                    // example, temp_master_1.png passes, while C:\a\temp_master_1.png is passed on
                    // as is.
                    if (Path.GetFileName(txt_file_name_1.Text) == txt_file_name_1.Text)
                    {
                        // 編集途中の場合
                        if (File.Exists(folderpath + Path.GetFileName(txt_file_name_1.Text)))
                        {
                            // A copy in gazoutemp takes precedence over the one in the application
                            // data folder.
                            gazoupath = folderpath + Path.GetFileName(txt_file_name_1.Text);
                        }
                        // 通常の場合
                        else
                        {
                            string mydocumentsfolder_2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                            // Otherwise the path points at the file the insert handler copied into
                            // the application data folder.
                            gazoupath = mydocumentsfolder_2 + Path.GetFileName(txt_file_name_1.Text);
                        }
                    }
                }

                // temp_form receives the resolved path and is shown modally with this form as
                // owner.
                temp_form temp_form = new temp_form(gazoupath);

                temp_form.ShowDialog(this);

                // A form shown with ShowDialog is not disposed when it closes, so it is closed and
                // disposed explicitly once the dialog returns.
                temp_form.Close();

                temp_form.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pic_temp_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Same resolution as slot 1, applied to the second file name.
                string gazoupath = txt_file_name_2.Text;

                // 編集途中の場合用
                string mydocumentsfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                string folderpath = mydocumentsfolder + @"\Hikari FAX Denwa CTI Client\gazoutemp\";

                if (!string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    // Only a bare file name is redirected into gazoutemp or the application data
                    // folder.
                    if (Path.GetFileName(txt_file_name_2.Text) == txt_file_name_2.Text)
                    {
                        // 編集途中の場合
                        if (File.Exists(folderpath + Path.GetFileName(txt_file_name_2.Text)))
                        {
                            gazoupath = folderpath + Path.GetFileName(txt_file_name_2.Text);
                        }
                        // 通常の場合
                        else
                        {
                            string mydocumentsfolder_2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                            gazoupath = mydocumentsfolder_2 + Path.GetFileName(txt_file_name_2.Text);
                        }
                    }
                }

                // Opens the resolved slot 2 file in the viewer form.
                temp_form temp_form = new temp_form(gazoupath);

                temp_form.ShowDialog(this);

                temp_form.Close();

                temp_form.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pic_temp_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Same resolution for slot 3: a bare name is looked up in gazoutemp first, then in
                // the application data folder.
                string gazoupath = txt_file_name_3.Text;

                // 編集途中の場合用
                string mydocumentsfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                string folderpath = mydocumentsfolder + @"\Hikari FAX Denwa CTI Client\gazoutemp\";

                if (!string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    if (Path.GetFileName(txt_file_name_3.Text) == txt_file_name_3.Text)
                    {
                        // 編集途中の場合
                        if (File.Exists(folderpath + Path.GetFileName(txt_file_name_3.Text)))
                        {
                            gazoupath = folderpath + Path.GetFileName(txt_file_name_3.Text);
                        }
                        // 通常の場合
                        else
                        {
                            string mydocumentsfolder_2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                            gazoupath = mydocumentsfolder_2 + Path.GetFileName(txt_file_name_3.Text);
                        }
                    }
                }

                // Opens the resolved slot 3 file in the viewer form.
                temp_form temp_form = new temp_form(gazoupath);

                temp_form.ShowDialog(this);

                temp_form.Close();

                temp_form.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pic_tegaki_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string gazoupath = txt_tegaki_file_name_1.Text;


                // 編集途中の場合用
                string mydocumentsfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                // Memos in progress are looked for in the tegaki folder under Documents, not in
                // gazoutemp.
                string folderpath = mydocumentsfolder + @"\Hikari FAX Denwa CTI Client\tegaki\";

                if (!string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    // As with the image slots, a name that includes a directory is used without
                    // redirection.
                    if (Path.GetFileName(txt_tegaki_file_name_1.Text) == txt_tegaki_file_name_1.Text)
                    {
                        // 編集途中の場合
                        if (File.Exists(folderpath + Path.GetFileName(txt_tegaki_file_name_1.Text)))
                        {
                            gazoupath = folderpath + Path.GetFileName(txt_tegaki_file_name_1.Text);
                        }
                        // 通常の場合
                        else
                        {
                            string mydocumentsfolder_2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                            gazoupath = mydocumentsfolder_2 + Path.GetFileName(txt_tegaki_file_name_1.Text);
                        }
                    }
                }


                // Paint opens whichever copy was resolved above: the in-progress one or the one in
                // the application data folder.
                System.Diagnostics.Process p = new System.Diagnostics.Process();

                // ペイントを開いて、指定した画像を開く
                p.StartInfo.FileName = "MSPAINT.EXE";

                p.StartInfo.Arguments = "\"" + gazoupath + "\"";

                // ペイントの起動時のウィンドウモードを最大化にする
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;

                // ペイントが終了するまで待機
                p.Start();

                // Blocks until Paint exits, so the reload below sees the saved edits.
                p.WaitForExit();

                p.Dispose();

                // Only the picture is refreshed. The file name and path fields are left as they
                // were, because the memo was edited in place.
                pic_tegaki_1.ImageLocation = gazoupath;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
