/*
 * Keeps the popup form's attachments in step with the server and handles the PDF slots, the FAX
 * list links and the PDF download buttons. The insert and delete handlers change only local state:
 * they copy a chosen PDF into the application-data folder, show a thumbnail, and record the
 * pending work in s_pdf_path_N or s_del_pdf_path_N. save_picture_for_server later opens a WCF
 * channel and uploads each pending image, send file, handwriting image and PDF under a name built
 * from txt_id. It also deletes the pending removals and clears each pending field once its step
 * has gone through. The download handlers copy a local PDF to a place the user chooses, and the
 * list handler opens a received or sent FAX image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlServerCe;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Speech.Synthesis;
using System.ServiceModel;
using log4net;
using Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {
        #region 添付ファイルのサーバー保存
        /// <summary>添付ファイルのサーバー保存</summary>
        /// <returns>実行結果</returns>
        private bool save_picture_for_server()
        {
            // Declared outside the try so the catch block can abort a channel that was created
            // before the failure.
            ISmartConnectService_FAXLibraryChannel channel = null;
            try
            {
                // The server address comes from the ip_addr setting; the port and service path are
                // fixed in the URL.
                EndpointAddress ep = new EndpointAddress("http://" + Properties.Settings.Default.ip_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
                BasicHttpBinding bindig = new BasicHttpBinding();
                // 2147483647 is int.MaxValue, the largest allowed message size; with streamed
                // transfer, file contents are sent as a stream rather than buffered whole in
                // memory.
                bindig.MaxReceivedMessageSize = 2147483647;
                // "00:10:00" parses as ten minutes, the limit for sending each message, which
                // matters for large uploads.
                bindig.SendTimeout = TimeSpan.Parse("00:10:00");
                bindig.TransferMode = TransferMode.Streamed;
                channel = ChannelFactory<ISmartConnectService_FAXLibraryChannel>.CreateChannel(bindig, ep);
                // Destination paths are built from the server's MyDocument returned here, not from
                // the local Documents folder.
                ItemInfo item_local = channel.GetItem();
                string mydocument = item_local.MyDocument;
                string pic_path = mydocument + @"\Hikari FAX Denwa CTI\picture\";
                #region 画像
                // A non-empty txt_filename means an image is attached; an empty one means the
                // image was removed and the server copies must be deleted.
                if (!String.IsNullOrEmpty(txt_filename.Text))
                {
                    // Only a path with a directory part is uploaded; a bare file name is taken to
                    // be a file already stored under its server name.
                    if (System.IO.Path.GetFileName(txt_filename.Text) != txt_filename.Text)
                    {
                        // For id 12 and "C:\scan\a.png" the target is <MyDocument>\Hikari FAX
                        // Denwa CTI\picture\12.png; the upload is skipped when the text already
                        // equals that target.
                        if (txt_filename.Text != pic_path + txt_id.Text + System.IO.Path.GetExtension(txt_filename.Text))
                        {
                            // Each upload is a pair: SetString with the server-side destination,
                            // then SetStream with the file's bytes; the using block closes the
                            // local file once the stream has been sent.
                            channel.SetString(pic_path + txt_id.Text + System.IO.Path.GetExtension(txt_filename.Text));
                            using (System.IO.FileStream fs_file_copy = System.IO.File.OpenRead(txt_filename.Text)) { channel.SetStream(fs_file_copy); }
                        }
                    }
                }
                else
                {
                    // Removes every server file named id.* in the picture folder, e.g. both 12.png
                    // and 12.jpg, so no image is left for this id whatever its extension.
                    string[] files = channel.get_fileList(pic_path, txt_id.Text + ".*");
                    foreach (string filename in files)
                    {
                        channel.Del_File(filename);
                    }
                }
                #endregion

                #region 送信ファイル1-3
                // The three send files go to the gazoutemp folder under the server's MyDocument.
                string pic_path_2 = mydocument + @"\Hikari FAX Denwa CTI\gazoutemp\";
                // s_gazou_path_1 holds a local path waiting to be uploaded. For id 12 and
                // "C:\x\scan.tif", the file is stored as 12_1.tif, txt_file_name_1 shows 12_1.tif,
                // and the pending path is cleared so the next save skips it.
                if (!String.IsNullOrEmpty(s_gazou_path_1))
                {
                    if (s_gazou_path_1 != pic_path_2 + txt_id.Text + "_1" + System.IO.Path.GetExtension(s_gazou_path_1))
                    {
                        channel.SetString(pic_path_2 + txt_id.Text + "_1" + System.IO.Path.GetExtension(s_gazou_path_1));
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_gazou_path_1)) { channel.SetStream(fs_file); }
                        txt_file_name_1.Text = txt_id.Text + "_1" + System.IO.Path.GetExtension(s_gazou_path_1);
                        s_gazou_path_1 = "";
                    }
                }
                // Slot 2 follows the same steps with suffix _2 and keeps the source extension.
                if (!String.IsNullOrEmpty(s_gazou_path_2))
                {
                    if (s_gazou_path_2 != pic_path_2 + txt_id.Text + "_2" + System.IO.Path.GetExtension(s_gazou_path_2))
                    {
                        channel.SetString(pic_path_2 + txt_id.Text + "_2" + System.IO.Path.GetExtension(s_gazou_path_2));
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_gazou_path_2)) { channel.SetStream(fs_file); }
                        txt_file_name_2.Text = txt_id.Text + "_2" + System.IO.Path.GetExtension(s_gazou_path_2);
                        s_gazou_path_2 = "";
                    }
                }
                // Slot 3 follows the same steps with suffix _3; a path that already equals the
                // target is left pending and not sent.
                if (!String.IsNullOrEmpty(s_gazou_path_3))
                {
                    if (s_gazou_path_3 != pic_path_2 + txt_id.Text + "_3" + System.IO.Path.GetExtension(s_gazou_path_3))
                    {
                        channel.SetString(pic_path_2 + txt_id.Text + "_3" + System.IO.Path.GetExtension(s_gazou_path_3));
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_gazou_path_3)) { channel.SetStream(fs_file); }
                        txt_file_name_3.Text = txt_id.Text + "_3" + System.IO.Path.GetExtension(s_gazou_path_3);
                        s_gazou_path_3 = "";
                    }
                }
                // Deletions use only the file-name part, so a full local path and a bare name both
                // map into gazoutemp; each pending deletion is cleared right after its call.
                if (!String.IsNullOrEmpty(s_del_gazou_path_1)) { channel.Del_File(pic_path_2 + System.IO.Path.GetFileName(s_del_gazou_path_1)); s_del_gazou_path_1 = ""; }
                if (!String.IsNullOrEmpty(s_del_gazou_path_2)) { channel.Del_File(pic_path_2 + System.IO.Path.GetFileName(s_del_gazou_path_2)); s_del_gazou_path_2 = ""; }
                if (!String.IsNullOrEmpty(s_del_gazou_path_3)) { channel.Del_File(pic_path_2 + System.IO.Path.GetFileName(s_del_gazou_path_3)); s_del_gazou_path_3 = ""; }
                #endregion

                #region 手書きファイル1-3
                // Handwriting images always get a .bmp name whatever the source extension, e.g.
                // slot 2 for id 12 becomes 12_2.bmp in the tegaki folder.
                string pic_path_3 = mydocument + @"\Hikari FAX Denwa CTI\tegaki\";
                if (!String.IsNullOrEmpty(s_tegaki_gazou_path_1))
                {
                    if (s_tegaki_gazou_path_1 != pic_path_3 + txt_id.Text + "_1.bmp")
                    {
                        channel.SetString(pic_path_3 + txt_id.Text + "_1.bmp");
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_tegaki_gazou_path_1)) { channel.SetStream(fs_file); }
                        // After each upload the text box holds the server name and the pending
                        // path is emptied, just as in the send-file slots.
                        txt_tegaki_file_name_1.Text = txt_id.Text + "_1.bmp";
                        s_tegaki_gazou_path_1 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_tegaki_gazou_path_2))
                {
                    if (s_tegaki_gazou_path_2 != pic_path_3 + txt_id.Text + "_2.bmp")
                    {
                        channel.SetString(pic_path_3 + txt_id.Text + "_2.bmp");
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_tegaki_gazou_path_2)) { channel.SetStream(fs_file); }
                        txt_tegaki_file_name_2.Text = txt_id.Text + "_2.bmp";
                        s_tegaki_gazou_path_2 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_tegaki_gazou_path_3))
                {
                    if (s_tegaki_gazou_path_3 != pic_path_3 + txt_id.Text + "_3.bmp")
                    {
                        channel.SetString(pic_path_3 + txt_id.Text + "_3.bmp");
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_tegaki_gazou_path_3)) { channel.SetStream(fs_file); }
                        txt_tegaki_file_name_3.Text = txt_id.Text + "_3.bmp";
                        s_tegaki_gazou_path_3 = "";
                    }
                }
                // Pending handwriting deletions are sent by file name into the tegaki folder and
                // then cleared.
                if (!String.IsNullOrEmpty(s_del_tegaki_gazou_path_1)) { channel.Del_File(pic_path_3 + System.IO.Path.GetFileName(s_del_tegaki_gazou_path_1)); s_del_tegaki_gazou_path_1 = ""; }
                if (!String.IsNullOrEmpty(s_del_tegaki_gazou_path_2)) { channel.Del_File(pic_path_3 + System.IO.Path.GetFileName(s_del_tegaki_gazou_path_2)); s_del_tegaki_gazou_path_2 = ""; }
                if (!String.IsNullOrEmpty(s_del_tegaki_gazou_path_3)) { channel.Del_File(pic_path_3 + System.IO.Path.GetFileName(s_del_tegaki_gazou_path_3)); s_del_tegaki_gazou_path_3 = ""; }
                #endregion

                #region PDF1-3

                // In this section deletions run before uploads. Deleting slot 1's 12_1.pdf and
                // then inserting a new PDF removes the old server file first, and the new upload,
                // stored under the same name, is not deleted afterwards.
                string pic_path_pdf = mydocument + @"\Hikari FAX Denwa CTI\pdf\";
                if (!String.IsNullOrEmpty(s_del_pdf_path_1)) { channel.Del_File(pic_path_pdf + System.IO.Path.GetFileName(s_del_pdf_path_1)); s_del_pdf_path_1 = ""; }
                if (!String.IsNullOrEmpty(s_del_pdf_path_2)) { channel.Del_File(pic_path_pdf + System.IO.Path.GetFileName(s_del_pdf_path_2)); s_del_pdf_path_2 = ""; }
                if (!String.IsNullOrEmpty(s_del_pdf_path_3)) { channel.Del_File(pic_path_pdf + System.IO.Path.GetFileName(s_del_pdf_path_3)); s_del_pdf_path_3 = ""; }
                // The insert handler leaves s_pdf_path_1 = <application data>\pdf_master_1.pdf,
                // which differs from the target, so it is uploaded as 12_1.pdf for id 12, and the
                // text box then shows 12_1.pdf.
                if (!String.IsNullOrEmpty(s_pdf_path_1))
                {
                    if (s_pdf_path_1 != pic_path_pdf + txt_id.Text + "_1.pdf")
                    {
                        channel.SetString(pic_path_pdf + txt_id.Text + "_1.pdf");
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_pdf_path_1)) { channel.SetStream(fs_file); }
                        txt_pdf_file_name_1.Text = txt_id.Text + "_1.pdf";
                        s_pdf_path_1 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_pdf_path_2))
                {
                    if (s_pdf_path_2 != pic_path_pdf + txt_id.Text + "_2.pdf")
                    {
                        channel.SetString(pic_path_pdf + txt_id.Text + "_2.pdf");
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_pdf_path_2)) { channel.SetStream(fs_file); }
                        txt_pdf_file_name_2.Text = txt_id.Text + "_2.pdf";
                        s_pdf_path_2 = "";
                    }
                }
                if (!String.IsNullOrEmpty(s_pdf_path_3))
                {
                    if (s_pdf_path_3 != pic_path_pdf + txt_id.Text + "_3.pdf")
                    {
                        channel.SetString(pic_path_pdf + txt_id.Text + "_3.pdf");
                        using (System.IO.FileStream fs_file = System.IO.File.OpenRead(s_pdf_path_3)) { channel.SetStream(fs_file); }
                        txt_pdf_file_name_3.Text = txt_id.Text + "_3.pdf";
                        s_pdf_path_3 = "";
                    }
                }
                #endregion

                // The channel is closed only after every step has succeeded; true tells the caller
                // the server now matches the form.
                channel.Close();
                return true;
            }
            catch (Exception ex)
            {
                // A failed channel is aborted rather than closed. Items finished before the
                // failure already have their pending fields cleared, while later ones stay pending
                // and are tried again at the next save.
                if (channel != null) { channel.Abort(); }
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region 一覧のクリック
        /// <summary>
        /// Opens the TIFF image of the FAX row whose 本文 cell was clicked.
        /// </summary>
        private void dgv_ichiran_fax_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                // Clicks in any other column are ignored.
                if (dgv.Columns[e.ColumnIndex].Name != "本文") { return; }
                string mydocument = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string receiveDir_Path = mydocument + @"\Hikari FAX Denwa CTI Client\fax\Inbox\";
                string sendDir_Path = mydocument + @"\Hikari FAX Denwa CTI Client\fax\SentItems\";
                // A 区分 value of "受信" selects the Inbox folder, and any other value selects
                // SentItems; the file name is FAXID plus ".tiff". A null cell value throws and
                // ends up in the catch below.
                if (dgv.Rows[e.RowIndex].Cells["区分"].Value.ToString() == "受信")
                {
                    Process.Start(receiveDir_Path + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                }
                else
                {
                    Process.Start(sendDir_Path + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                }
            }
            catch (Exception ex) 
            {
                // Matches the Japanese system text for a missing file. When it matches, the user
                // is told the FAX has not been copied locally yet and to run server
                // synchronisation; any other error is shown as it is.
                if (ex.Message.IndexOf("指定されたファイルが見つかりません。") >= 0)
                {
                    Logs_MessageBox.Show("FAXデータがローカルディスクにコピーされていません。\r\nCTIサーバーとの同期が必要です。\r\n\r\nメニューの「サーバーとの同期処理」を行ってください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region PDF関連
        /// <summary>
        /// Attaches a PDF to slot 1. The chosen file is copied into the application-data folder as
        /// pdf_master_1 with its own extension, its first-page thumbnail is shown, and the copy is
        /// recorded in s_pdf_path_1 for the next server save.
        /// </summary>
        private void btn_pdf_insert_1_Click(object sender, EventArgs e)
        {
            try
            {
                // A confirmation is asked only when a thumbnail is loaded, so an empty slot skips
                // the prompt.
                if (this.pic_pdf_1.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    { return; }
                }
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.FileName = "";
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;
                // Cancelling disposes the dialog, resets the cursor and leaves the slot unchanged.
                if (ofd.ShowDialog() != DialogResult.OK) { ofd.Dispose(); System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return; }
                string mydocument = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                // The copy keeps the chosen extension: picking "C:\doc\a.pdf" gives
                // pdf_master_1.pdf, and a file picked through "all files" such as "b.xps" gives
                // pdf_master_1.xps.
                string filename = mydocument + "pdf_master_1" + System.IO.Path.GetExtension(ofd.FileName);
                System.IO.File.Copy(ofd.FileName, filename, true);
                ofd.Dispose();
                // Only the bare name is shown, so the open and download handlers resolve it
                // against the Documents PDF folder and then the application-data folder.
                txt_pdf_file_name_1.Text = System.IO.Path.GetFileName(filename);
                pdf_path_1 = filename;
                // The save method reads s_pdf_path_1 to decide what to upload.
                s_pdf_path_1 = filename;
                // The working directory is switched so the relative names below refer to the
                // application-data folder; the finally block restores it even if Ghostscript
                // throws.
                string current_path = System.Environment.CurrentDirectory;
                Environment.CurrentDirectory = mydocument;
                try
                {
                    // This second copy is always named pdf_master_1.pdf, so Ghostscript gets a
                    // fixed input name whatever extension the user picked.
                    System.IO.File.Copy(ofd.FileName, "pdf_master_1.pdf", true);
                    GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_1." + "pdf", "pdf_master_1." + "jpg", 1, 100, 100, 0, 0);
                    // ChangeExtension yields <application data>\pdf_master_1.jpg, the same file
                    // Ghostscript just wrote through its relative name.
                    pic_pdf_1.ImageLocation = System.IO.Path.ChangeExtension(filename, ".jpg");
                }
                finally { Environment.CurrentDirectory = current_path; }
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Marks slot 1's PDF for removal. Only form state changes here, and the server file is
        /// deleted at the next save_picture_for_server.
        /// </summary>
        private void btn_pdf_delete_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                { return; }
                pic_pdf_1.Image = null;
                pic_pdf_1.ImageLocation = "";
                // The current name, for example 12_1.pdf, is kept so the save deletes that file
                // name from the server PDF folder.
                del_pdf_path_1 = txt_pdf_file_name_1.Text;
                s_del_pdf_path_1 = txt_pdf_file_name_1.Text;
                txt_pdf_file_name_1.Text = "";
                // Clearing the pending upload also drops a PDF that was inserted but not yet
                // saved.
                pdf_path_1 = "";
                s_pdf_path_1 = "";
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Copies slot 1's PDF to a location the user picks.
        /// </summary>
        private void btn_pdf_download_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                { return; }
                // A text with a directory part is copied from exactly that path; the block below
                // rewrites only bare names.
                string filename = txt_pdf_file_name_1.Text;
                string mydocument = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string pdf_path = mydocument + @"\Hikari FAX Denwa CTI Client\PDF\";
                if (!String.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    if (System.IO.Path.GetFileName(txt_pdf_file_name_1.Text) == txt_pdf_file_name_1.Text)
                    {
                        // The Documents copy is preferred; the application-data path is used
                        // without an existence check, so a missing file makes File.Copy throw and
                        // the message is shown.
                        if (System.IO.File.Exists(pdf_path + System.IO.Path.GetFileName(txt_pdf_file_name_1.Text)))
                        { filename = pdf_path + System.IO.Path.GetFileName(txt_pdf_file_name_1.Text); }
                        else
                        {
                            string mydocument2 = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            filename = mydocument2 + System.IO.Path.GetFileName(txt_pdf_file_name_1.Text);
                        }
                    }
                }
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "";
                sfd.Filter = "PDF形式|*.pdf";
                sfd.Title = "PDFファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;
                // Cancelling disposes the dialog and resets the cursor without copying anything.
                if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK) { sfd.Dispose(); System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return; }
                sfd.Dispose();
                // An existing file at the chosen destination is overwritten.
                System.IO.File.Copy(filename, sfd.FileName, true);
                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion

        #region PDF関連
        /// <summary>
        /// Slot 2 version of the insert: the copy is named pdf_master_2 plus the chosen extension,
        /// and s_pdf_path_2 is what the save uploads as &lt;id&gt;_2.pdf.
        /// </summary>
        private void btn_pdf_insert_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.pic_pdf_2.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    { return; }
                }
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.FileName = "";
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() != DialogResult.OK) { ofd.Dispose(); System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return; }
                string mydocument = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                string filename = mydocument + "pdf_master_2" + System.IO.Path.GetExtension(ofd.FileName);
                System.IO.File.Copy(ofd.FileName, filename, true);
                ofd.Dispose();
                txt_pdf_file_name_2.Text = System.IO.Path.GetFileName(filename);
                pdf_path_2 = filename;
                s_pdf_path_2 = filename;
                string current_path = System.Environment.CurrentDirectory;
                Environment.CurrentDirectory = mydocument;
                try
                {
                    // Fixed relative input and output names, pdf_master_2.pdf and
                    // pdf_master_2.jpg, resolved in the application-data folder set above.
                    System.IO.File.Copy(ofd.FileName, "pdf_master_2.pdf", true);
                    GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_2." + "pdf", "pdf_master_2." + "jpg", 1, 100, 100, 0, 0);
                    pic_pdf_2.ImageLocation = System.IO.Path.ChangeExtension(filename, ".jpg");
                }
                finally { Environment.CurrentDirectory = current_path; }
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Slot 2 version of the delete: the name goes into s_del_pdf_path_2 for the save, and any
        /// pending slot 2 upload is dropped.
        /// </summary>
        private void btn_pdf_delete_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                { return; }
                pic_pdf_2.Image = null;
                pic_pdf_2.ImageLocation = "";
                del_pdf_path_2 = txt_pdf_file_name_2.Text;
                s_del_pdf_path_2 = txt_pdf_file_name_2.Text;
                txt_pdf_file_name_2.Text = "";
                pdf_path_2 = "";
                s_pdf_path_2 = "";
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Slot 2 version of the download, resolving a bare name such as 12_2.pdf against the
        /// Documents PDF folder first.
        /// </summary>
        private void btn_pdf_download_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                { return; }
                string filename = txt_pdf_file_name_2.Text;
                string mydocument = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string pdf_path = mydocument + @"\Hikari FAX Denwa CTI Client\PDF\";
                if (!String.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    if (System.IO.Path.GetFileName(txt_pdf_file_name_2.Text) == txt_pdf_file_name_2.Text)
                    {
                        if (System.IO.File.Exists(pdf_path + System.IO.Path.GetFileName(txt_pdf_file_name_2.Text)))
                        { filename = pdf_path + System.IO.Path.GetFileName(txt_pdf_file_name_2.Text); }
                        else
                        {
                            string mydocument2 = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            filename = mydocument2 + System.IO.Path.GetFileName(txt_pdf_file_name_2.Text);
                        }
                    }
                }
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "";
                sfd.Filter = "PDF形式|*.pdf";
                sfd.Title = "PDFファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;
                if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK) { sfd.Dispose(); System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return; }
                sfd.Dispose();
                System.IO.File.Copy(filename, sfd.FileName, true);
                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion

        #region PDF関連
        /// <summary>
        /// Slot 3 version of the insert: the file is copied to pdf_master_3, the thumbnail is shown
        /// from pdf_master_3.jpg, and the save uploads it as &lt;id&gt;_3.pdf.
        /// </summary>
        private void btn_pdf_insert_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.pic_pdf_3.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    { return; }
                }
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.FileName = "";
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() != DialogResult.OK) { ofd.Dispose(); System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return; }
                string mydocument = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                string filename = mydocument + "pdf_master_3" + System.IO.Path.GetExtension(ofd.FileName);
                System.IO.File.Copy(ofd.FileName, filename, true);
                ofd.Dispose();
                txt_pdf_file_name_3.Text = System.IO.Path.GetFileName(filename);
                pdf_path_3 = filename;
                s_pdf_path_3 = filename;
                // The directory is restored in finally, so a Ghostscript failure does not leave
                // later relative paths pointing at the application-data folder.
                string current_path = System.Environment.CurrentDirectory;
                Environment.CurrentDirectory = mydocument;
                try
                {
                    System.IO.File.Copy(ofd.FileName, "pdf_master_3.pdf", true);
                    GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_3." + "pdf", "pdf_master_3." + "jpg", 1, 100, 100, 0, 0);
                    pic_pdf_3.ImageLocation = System.IO.Path.ChangeExtension(filename, ".jpg");
                }
                finally { Environment.CurrentDirectory = current_path; }
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Slot 3 version of the delete; the server file is removed only when the form is next
        /// saved.
        /// </summary>
        private void btn_pdf_delete_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                { return; }
                pic_pdf_3.Image = null;
                pic_pdf_3.ImageLocation = "";
                del_pdf_path_3 = txt_pdf_file_name_3.Text;
                s_del_pdf_path_3 = txt_pdf_file_name_3.Text;
                txt_pdf_file_name_3.Text = "";
                pdf_path_3 = "";
                s_pdf_path_3 = "";
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Slot 3 version of the download; the source path is resolved the same way, and the
        /// destination is overwritten if it exists.
        /// </summary>
        private void btn_pdf_download_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                { return; }
                string filename = txt_pdf_file_name_3.Text;
                string mydocument = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string pdf_path = mydocument + @"\Hikari FAX Denwa CTI Client\PDF\";
                if (!String.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    if (System.IO.Path.GetFileName(txt_pdf_file_name_3.Text) == txt_pdf_file_name_3.Text)
                    {
                        if (System.IO.File.Exists(pdf_path + System.IO.Path.GetFileName(txt_pdf_file_name_3.Text)))
                        { filename = pdf_path + System.IO.Path.GetFileName(txt_pdf_file_name_3.Text); }
                        else
                        {
                            string mydocument2 = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            filename = mydocument2 + System.IO.Path.GetFileName(txt_pdf_file_name_3.Text);
                        }
                    }
                }
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "";
                sfd.Filter = "PDF形式|*.pdf";
                sfd.Title = "PDFファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;
                if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK) { sfd.Dispose(); System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return; }
                sfd.Dispose();
                System.IO.File.Copy(filename, sfd.FileName, true);
                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion

    }
}
