/*
 * Handles the customer form's attachment chores: deleting a record's image, handwriting and PDF
 * files on the CTI server over a WCF channel, opening a fax TIFF from the list grid, and managing
 * three parallel PDF slots. Each slot, numbered 1 to 3, has insert, delete, download and preview
 * handlers. These share the slot's file-name text box, its thumbnail picture box and its path
 * fields. Insert copies the chosen file into the per-user application data folder and fills those
 * fields; delete clears them and records the old name in the matching del fields; download and
 * preview turn the stored name back into a local path, then copy or open that file. Every handler
 * catches its own exceptions and shows them in a dialog rather than letting them escape to the
 * form.
 */
using System;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference;
using log4net;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku : Form
    {
        /// <summary>
        /// Deletes, on the CTI server, the stored files tied to the record in txt_id: picture
        /// files, the _1 to _3 temporary image files, the handwriting bitmaps and the PDFs. Returns
        /// true once every call has finished, and false after showing the error. Paths are built
        /// from the server's own document folder as reported by GetItem, not the local one. A
        /// failure partway leaves earlier deletions in place, and the local picture box is reset
        /// only after the picture-folder deletions succeed.
        /// </summary>
        private bool delete_picture_for_server()
        {
            // Declared outside the try so the catch can abort a channel that was already created.
            ISmartConnectService_FAXLibraryChannel servicechannel = null;
            try
            {
                // The host comes from user settings; the port and the service path are fixed.
                EndpointAddress address =
                    new EndpointAddress("http://" + Properties.Settings.Default.cti_svr_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
                BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                // Set to int.MaxValue (2147483647) so that large replies, such as long file lists,
                // are not rejected by the 65536-byte default limit.
                binding.MaxReceivedMessageSize = 2147483647;
                // Ten-minute send timeout, given in hh:mm:ss form.
                binding.SendTimeout = TimeSpan.Parse("00:10:00");
                binding.TransferMode = TransferMode.Streamed;


                // Builds a proxy directly from the binding and the address, without a configured
                // endpoint.
                servicechannel = ChannelFactory<ISmartConnectService_FAXLibraryChannel>.CreateChannel(binding, address);

                // Asks the server for its item info; only MyDocument is used, so every path below
                // is a server-side path.
                SmartConnectServiceReference.ItemInfo item = servicechannel.GetItem();

                string mydocument = item.MyDocument;

                string picturepath = mydocument + @"\Hikari FAX Denwa CTI\picture\";

                // For id 123 the pattern is 123.*; each entry the server returns is passed back
                // unchanged to Del_File.
                string[] s = servicechannel.get_fileList(picturepath, txt_id.Text + ".*");

                foreach (string word in s)
                {
                    servicechannel.Del_File(word);
                }

                // Shows the placeholder resource and clears ImageLocation, so the box no longer
                // points at the picture just deleted.
                pic_image.Image = Properties.Resources.l_070;
                pic_image.ImageLocation = "";

                string gazoutemppath = mydocument + @"\Hikari FAX Denwa CTI\gazoutemp\";

                // For id 123 the three patterns are 123_1.*, 123_2.* and 123_3.*, each listed and
                // then deleted in turn.
                string[] s1 = servicechannel.get_fileList(gazoutemppath, txt_id.Text + "_1.*");

                foreach (string word in s1)
                {
                    servicechannel.Del_File(word);
                }

                string[] s2 = servicechannel.get_fileList(gazoutemppath, txt_id.Text + "_2.*");

                foreach (string word in s2)
                {
                    servicechannel.Del_File(word);
                }

                string[] s3 = servicechannel.get_fileList(gazoutemppath, txt_id.Text + "_3.*");

                foreach (string word in s3)
                {
                    servicechannel.Del_File(word);
                }

                string tegakipath = mydocument + @"\Hikari FAX Denwa CTI\tegaki\";
                // Handwriting bitmaps and PDFs are deleted by exact name without listing first, so
                // only the .bmp and .pdf names with suffixes 1 to 3 are touched here.
                servicechannel.Del_File(tegakipath + txt_id.Text + "_1.bmp");
                servicechannel.Del_File(tegakipath + txt_id.Text + "_2.bmp");
                servicechannel.Del_File(tegakipath + txt_id.Text + "_3.bmp");

                string pdfpath = mydocument + @"\Hikari FAX Denwa CTI\pdf\";
                servicechannel.Del_File(pdfpath+txt_id.Text + "_1.pdf");
                servicechannel.Del_File(pdfpath+txt_id.Text + "_2.pdf");
                servicechannel.Del_File(pdfpath+txt_id.Text + "_3.pdf");

                // The channel is closed only on the success path; the catch aborts it instead.
                servicechannel.Close();

                return true;
            }
            catch (Exception ex)
            {
                if (servicechannel != null)
                {
                    // Abort is used rather than Close, because Close on a faulted channel throws
                    // again and that exception would escape the catch.
                    servicechannel.Abort();
                }
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Opens the fax image of the clicked row with the program registered for .tiff files.
        /// Clicks in any column other than 本文 are ignored.
        /// </summary>
        private void dgv_ichiran_fax_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;

                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    // This is the local Documents folder, not the server's; the catch treats a
                    // missing file here as a local copy that has not been synced yet.
                    string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    string savingFolderPathInbox = mydocument + @"\Hikari FAX Denwa CTI Client\fax\Inbox\";
                    string savingFolderPathSentItems = mydocument + @"\Hikari FAX Denwa CTI Client\fax\SentItems\";

                    // A row whose 区分 cell is 受信 opens from Inbox, and any other value opens from
                    // SentItems. For example, FAXID 42 marked 受信 opens ...\fax\Inbox\42.tiff. A
                    // null cell value throws here and is reported by the catch.
                    if (dgv.Rows[e.RowIndex].Cells["区分"].Value.ToString() == "受信")
                    {
                        System.Diagnostics.Process.Start(savingFolderPathInbox
                                                         + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString()
                                                         + ".tiff");
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(savingFolderPathSentItems
                                                         + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString()
                                                         + ".tiff");
                    }
                }
            }
            catch (Exception ex)
            {
                // The missing-file case is recognised by matching the exception's message text,
                // not its type. It gets a warning that tells the user to run the server sync from
                // the menu; every other error is shown as it is.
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

        /// <summary>
        /// Loads a PDF into slot 1. It copies the file into the application data folder as
        /// pdf_master_1 plus the original extension, stores that full path in pdf_path_1 and
        /// s_pdf_path_1, puts the bare file name in the text box, and renders a first-page
        /// thumbnail into pic_pdf_1.
        /// </summary>
        private void btn_pdf_insert_1_Click(object sender, EventArgs e)
        {

            try
            {
                // A thumbnail in the picture box marks the slot as filled, so the user must
                // confirm before it is replaced; Cancel leaves the slot untouched.
                if (pic_pdf_1.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {

                    }
                    else
                    {
                        return;
                    }

                }

                OpenFileDialog ofd = new OpenFileDialog();

                ofd.FileName = "";
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;

                // Cancelling the dialog disposes it and leaves every slot field unchanged.
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    ofd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                // The extension comes from the chosen file: report.PDF becomes pdf_master_1.PDF,
                // and with the all-files filter data.txt becomes pdf_master_1.txt.
                string pdfmasterpath = applicationdatapath + "pdf_master_1" + System.IO.Path.GetExtension(ofd.FileName);

                // The overwrite flag is what lets a new file replace an earlier one in the same
                // slot.
                File.Copy(ofd.FileName, pdfmasterpath, true);

                ofd.Dispose();

                // Only the file name goes into the text box; download and preview later rebuild a
                // full path from it.
                txt_pdf_file_name_1.Text = System.IO.Path.GetFileName(pdfmasterpath);

                this.pdf_path_1 = pdfmasterpath;
                this.s_pdf_path_1 = pdfmasterpath;

                // The current directory is process-wide state, so it is saved here and restored in
                // the finally block below.
                string env_cd = System.Environment.CurrentDirectory;
                System.Environment.CurrentDirectory = applicationdatapath;

                try
                {
                    // Relative names resolve against the app-data folder set just above. This
                    // second copy is therefore always named pdf_master_1.pdf, whatever the
                    // original extension, and Ghostscript reads it and writes pdf_master_1.jpg
                    // beside it.
                    File.Copy(ofd.FileName, @"pdf_master_1.pdf", true);
                    // Renders page 1 of that copy into the JPEG used as the slot thumbnail.
                    GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_1.pdf", @"pdf_master_1.jpg", 1, 100, 100, 0, 0);

                    // An absolute path is used because the current directory is put back right
                    // after this.
                    pic_pdf_1.ImageLocation = applicationdatapath + "pdf_master_1.jpg";
                }
                finally
                {
                    // Runs even when the copy or the render fails, so the rest of the program
                    // never sees the changed directory.
                    System.Environment.CurrentDirectory = env_cd;
                }

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Empties slot 1 after confirmation. It clears the thumbnail, the text box and both path
        /// fields, and moves the old file name into del_pdf_path_1 and s_del_pdf_path_1. This
        /// method removes no file from disk.
        /// </summary>
        private void btn_pdf_delete_1_Click(object sender, EventArgs e)
        {

            try
            {
                // An empty text box means the slot holds nothing, so there is nothing to delete.
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_1.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }


                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                }
                else
                {
                    return;
                }

                // Both Image and ImageLocation are cleared; with Image null, the insert handler no
                // longer asks before filling the slot.
                this.pic_pdf_1.Image = null;
                this.pic_pdf_1.ImageLocation = "";

                // The bare name, such as pdf_master_1.pdf, is recorded here, not a full path.
                this.del_pdf_path_1 = this.txt_pdf_file_name_1.Text;
                this.s_del_pdf_path_1 = this.txt_pdf_file_name_1.Text;

                this.txt_pdf_file_name_1.Text = "";
                this.pdf_path_1 = "";
                this.s_pdf_path_1 = "";


            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Copies the slot 1 PDF to a file chosen in a save dialog, overwriting any existing file
        /// there.
        /// </summary>
        private void btn_pdf_download_1_Click(object sender, EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_1.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }

                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                }
                else
                {
                    return;
                }



                // Starting value: the text box content as it is, which stays in use when that
                // content includes directory parts.
                string pdf_path = this.txt_pdf_file_name_1.Text;
                string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string pdf_download_path = mydocument + @"\Hikari FAX Denwa CTI Client\PDF\";


                if (!string.IsNullOrEmpty(this.txt_pdf_file_name_1.Text))
                {
                    // A bare name, one that GetFileName returns unchanged, is resolved locally.
                    // Documents\...\PDF\name wins if that file exists; otherwise the app-data
                    // folder where insert copied it is used. For example, pdf_master_1.pdf with no
                    // downloaded copy resolves to the app-data copy.
                    if
                    (
                        System.IO.Path.GetFileName
                        (
                            this.txt_pdf_file_name_1.Text
                        ) == this.txt_pdf_file_name_1.Text
                    )
                    {
                        if (System.IO.File.Exists(pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_1.Text)))
                        {

                            pdf_path = pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_1.Text);

                        }
                        else
                        {
                            string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            pdf_path = applicationdatapath + System.IO.Path.GetFileName(this.txt_pdf_file_name_1.Text);
                        }
                    }
                }


                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = "";
                sfd.Filter = "PDF形式|*.pdf";
                sfd.Title = "PDFファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;

                // Cancelling the dialog returns without copying anything.
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    sfd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                string pdffilename = sfd.FileName;


                sfd.Dispose();

                // If the resolved source does not exist, File.Copy throws and the catch shows the
                // error, so the success message is skipped.
                File.Copy(pdf_path, sfd.FileName, true);

                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Slot 2 insert, following the same steps as slot 1 but with pdf_master_2 names and the _2
        /// controls and fields.
        /// </summary>
        private void btn_pdf_insert_2_Click(object sender, EventArgs e)
        {

            try
            {
                // The same filled-slot check, here on pic_pdf_2.
                if (pic_pdf_2.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {

                    }
                    else
                    {
                        return;
                    }

                }

                OpenFileDialog ofd = new OpenFileDialog();

                ofd.FileName = "";
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    ofd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                // The same extension rule applies: a chosen plan.pdf becomes pdf_master_2.pdf in
                // the app-data folder.
                string pdfmasterpath = applicationdatapath + "pdf_master_2" + System.IO.Path.GetExtension(ofd.FileName);

                File.Copy(ofd.FileName, pdfmasterpath, true);

                ofd.Dispose();

                txt_pdf_file_name_2.Text = System.IO.Path.GetFileName(pdfmasterpath);

                this.pdf_path_2 = pdfmasterpath;

                this.s_pdf_path_2 = pdfmasterpath;

                // The process-wide current directory is swapped for the relative Ghostscript call
                // and restored in the finally block, even when rendering fails.
                string env_cd = System.Environment.CurrentDirectory;
                System.Environment.CurrentDirectory = applicationdatapath;

                try
                {
                    // Always named pdf_master_2.pdf, so the thumbnail input has a fixed name
                    // whatever extension was chosen.
                    File.Copy(ofd.FileName, @"pdf_master_2.pdf", true);
                    GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_2.pdf", @"pdf_master_2.jpg", 1, 100, 100, 0, 0);

                    pic_pdf_2.ImageLocation = applicationdatapath + "pdf_master_2.jpg";
                }
                finally
                {
                    System.Environment.CurrentDirectory = env_cd;
                }

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Slot 2 delete: the same confirmation and clearing as slot 1, recording the old name in
        /// del_pdf_path_2 and s_del_pdf_path_2.
        /// </summary>
        private void btn_pdf_delete_2_Click(object sender, EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_2.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }


                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                }
                else
                {
                    return;
                }

                this.pic_pdf_2.Image = null;
                this.pic_pdf_2.ImageLocation = "";

                // Only the bare name from the text box is recorded, and no file is deleted here.
                this.del_pdf_path_2 = this.txt_pdf_file_name_2.Text;

                this.s_del_pdf_path_2 = this.txt_pdf_file_name_2.Text;

                this.txt_pdf_file_name_2.Text = "";
                this.pdf_path_2 = "";
                this.s_pdf_path_2 = "";


            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Slot 2 download: the same name resolution and save-dialog copy as slot 1, driven by
        /// txt_pdf_file_name_2.
        /// </summary>
        private void btn_pdf_download_2_Click(object sender, EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_2.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }

                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                }
                else
                {
                    return;
                }



                string pdf_path = this.txt_pdf_file_name_2.Text;
                string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string pdf_download_path = mydocument + @"\Hikari FAX Denwa CTI Client\PDF\";


                if (!string.IsNullOrEmpty(this.txt_pdf_file_name_2.Text))
                {
                    // A name with no directory part is looked up in Documents\...\PDF first and in
                    // the app-data folder otherwise; any other value is used as it is.
                    if
                    (
                        System.IO.Path.GetFileName
                        (
                            this.txt_pdf_file_name_2.Text
                        ) == this.txt_pdf_file_name_2.Text
                    )
                    {
                        if (System.IO.File.Exists(pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_2.Text)))
                        {

                            pdf_path = pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_2.Text);

                        }
                        else
                        {
                            string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            pdf_path = applicationdatapath + System.IO.Path.GetFileName(this.txt_pdf_file_name_2.Text);
                        }
                    }
                }


                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = "";
                sfd.Filter = "PDF形式|*.pdf";
                sfd.Title = "PDFファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    sfd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                string pdffilename = sfd.FileName;


                sfd.Dispose();

                // Overwrites the destination; a missing source throws into the catch.
                File.Copy(pdf_path, sfd.FileName, true);

                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Slot 3 insert, following the same steps as slot 1 but with pdf_master_3 names and the _3
        /// controls and fields.
        /// </summary>
        private void btn_pdf_insert_3_Click(object sender, EventArgs e)
        {

            try
            {
                if (pic_pdf_3.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {

                    }
                    else
                    {
                        return;
                    }

                }

                OpenFileDialog ofd = new OpenFileDialog();

                ofd.FileName = "";
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    ofd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                // For example, a chosen scan.pdf is stored as pdf_master_3.pdf.
                string pdfmasterpath = applicationdatapath + "pdf_master_3" + System.IO.Path.GetExtension(ofd.FileName);

                File.Copy(ofd.FileName, pdfmasterpath, true);

                ofd.Dispose();

                txt_pdf_file_name_3.Text = System.IO.Path.GetFileName(pdfmasterpath);

                this.pdf_path_3 = pdfmasterpath;

                this.s_pdf_path_3 = pdfmasterpath;

                string env_cd = System.Environment.CurrentDirectory;
                System.Environment.CurrentDirectory = applicationdatapath;

                try
                {
                    // Resolves inside the app-data folder because of the directory change above.
                    File.Copy(ofd.FileName, @"pdf_master_3.pdf", true);
                    GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_3.pdf", @"pdf_master_3.jpg", 1, 100, 100, 0, 0);

                    pic_pdf_3.ImageLocation = applicationdatapath + "pdf_master_3.jpg";
                }
                finally
                {
                    System.Environment.CurrentDirectory = env_cd;
                }

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Slot 3 delete: the same as slot 1, recording the old name in del_pdf_path_3 and
        /// s_del_pdf_path_3 and clearing the slot's other fields.
        /// </summary>
        private void btn_pdf_delete_3_Click(object sender, EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }


                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                }
                else
                {
                    return;
                }

                this.pic_pdf_3.Image = null;
                this.pic_pdf_3.ImageLocation = "";

                this.del_pdf_path_3 = this.txt_pdf_file_name_3.Text;
                this.s_del_pdf_path_3 = this.txt_pdf_file_name_3.Text;

                this.txt_pdf_file_name_3.Text = "";
                this.pdf_path_3 = "";
                this.s_pdf_path_3 = "";


            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Slot 3 download: the same name resolution and overwrite copy as slot 1.
        /// </summary>
        private void btn_pdf_download_3_Click(object sender, EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                }
                else
                {
                    return;
                }



                string pdf_path = this.txt_pdf_file_name_3.Text;
                string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string pdf_download_path = mydocument + @"\Hikari FAX Denwa CTI Client\PDF\";


                if (!string.IsNullOrEmpty(this.txt_pdf_file_name_3.Text))
                {
                    // A bare name is resolved against the local download folder first, then
                    // against the app-data folder.
                    if
                    (
                        System.IO.Path.GetFileName
                        (
                            this.txt_pdf_file_name_3.Text
                        ) == this.txt_pdf_file_name_3.Text
                    )
                    {
                        if (System.IO.File.Exists(pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_3.Text)))
                        {

                            pdf_path = pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_3.Text);

                        }
                        else
                        {
                            string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            pdf_path = applicationdatapath + System.IO.Path.GetFileName(this.txt_pdf_file_name_3.Text);
                        }
                    }
                }


                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = "";
                sfd.Filter = "PDF形式|*.pdf";
                sfd.Title = "PDFファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    sfd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                string pdffilename = sfd.FileName;


                sfd.Dispose();

                File.Copy(pdf_path, sfd.FileName, true);

                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens slot 1's PDF with the program associated with its extension, after the same local
        /// name resolution as the download handler.
        /// </summary>
        private void pic_pdf_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_1.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }

                string pdf_path = this.txt_pdf_file_name_1.Text;

                string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // This handler uses a lowercase pdf folder and the download handlers use PDF;
                // Windows file paths are not case-sensitive by default, so both name the same
                // folder.
                string pdf_download_path = mydocument + @"\Hikari FAX Denwa CTI Client\pdf\";

                if (!string.IsNullOrEmpty(this.txt_pdf_file_name_1.Text))
                {
                    if
                    (
                        System.IO.Path.GetFileName
                        (
                            this.txt_pdf_file_name_1.Text
                        ) == this.txt_pdf_file_name_1.Text
                    )
                    {
                        if (System.IO.File.Exists(pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_1.Text))) 
                        {

                            pdf_path = pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_1.Text);

                        }
                        else
                        {
                            string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            pdf_path = applicationdatapath + System.IO.Path.GetFileName(this.txt_pdf_file_name_1.Text);
                        }
                    }
                }

                // Process.Start with a document path goes through the shell association, and the
                // returned process is not used. A missing file throws and is reported by the
                // catch.
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(pdf_path);

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Slot 2 preview: the same resolution as slot 1, driven by txt_pdf_file_name_2.
        /// </summary>
        private void pic_pdf_2_Click(object sender, EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_2.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }

                string pdf_path = this.txt_pdf_file_name_2.Text;

                string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string pdf_download_path = mydocument + @"\Hikari FAX Denwa CTI Client\pdf\";

                if (!string.IsNullOrEmpty(this.txt_pdf_file_name_2.Text))
                {
                    if
                    (
                        System.IO.Path.GetFileName
                        (
                            this.txt_pdf_file_name_2.Text
                        ) == this.txt_pdf_file_name_2.Text
                    )
                    {
                        if (System.IO.File.Exists(pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_2.Text))) 
                        {

                            pdf_path = pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_2.Text);

                        }
                        else
                        {
                            string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            pdf_path = applicationdatapath + System.IO.Path.GetFileName(this.txt_pdf_file_name_2.Text);
                        }
                    }
                }

                // Opens the resolved file in its associated viewer.
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(pdf_path);

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Slot 3 preview: the same resolution as slot 1, driven by txt_pdf_file_name_3.
        /// </summary>
        private void pic_pdf_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }

                string pdf_path = this.txt_pdf_file_name_3.Text;

                string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string pdf_download_path = mydocument + @"\Hikari FAX Denwa CTI Client\pdf\";

                if (!string.IsNullOrEmpty(this.txt_pdf_file_name_3.Text))
                {
                    if
                    (
                        System.IO.Path.GetFileName
                        (
                            this.txt_pdf_file_name_3.Text
                        ) == this.txt_pdf_file_name_3.Text
                    )
                    {
                        if (System.IO.File.Exists(pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_3.Text))) 
                        {

                            pdf_path = pdf_download_path + System.IO.Path.GetFileName(this.txt_pdf_file_name_3.Text);

                        }
                        else
                        {
                            string applicationdatapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            pdf_path = applicationdatapath + System.IO.Path.GetFileName(this.txt_pdf_file_name_3.Text);
                        }
                    }
                }

                // Opens the resolved file; errors are shown rather than thrown.
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(pdf_path);

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Standard form dispose pattern: components holds the designer-created non-control
        /// components and is released only when disposing is true, after which the base class
        /// disposes the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
