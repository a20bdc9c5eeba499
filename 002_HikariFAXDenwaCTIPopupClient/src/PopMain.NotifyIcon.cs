/*
 * Opens the PDFs attached to the form's three PDF slots, hides the tray icon when it or its
 * balloon tip is clicked, and releases the designer's components. Each pic_pdf_N click handler
 * reads the name in txt_pdf_file_name_N. A bare file name is turned into a full path, first under
 * the Documents PDF folder and otherwise under the application-data folder. The result goes to the
 * shell. The names come from the insert and save handlers in PopMain.Pdf.cs, for example
 * pdf_master_1.pdf before a save or 12_1.pdf after one for id 12. Failures while opening a PDF are
 * shown in a message box, while failures in the tray handlers are swallowed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {

        #region PDFリンク
        /// <summary>
        /// Opens the PDF in slot 1. With txt_pdf_file_name_1 = "12_1.pdf", it opens
        /// Documents\Hikari FAX Denwa CTI Client\pdf\12_1.pdf if that file exists, and otherwise
        /// the same name in the application-data folder; a text that already holds a directory part
        /// is opened exactly as written.
        /// </summary>
        private void pic_pdf_1_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty slot stops here with a warning, so Process.Start is never handed an
                // empty path.
                if (string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                string Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe = Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + @"\Hikari FAX Denwa CTI Client\pdf\";
                string imgstr = txt_pdf_file_name_1.Text;
                if (!string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    // The text equals its own file-name part only when it has no directory part,
                    // e.g. "12_1.pdf" but not "C:\x\12_1.pdf"; only such bare names are resolved
                    // against the folders below.
                    if (Path.GetFileName(txt_pdf_file_name_1.Text) == txt_pdf_file_name_1.Text)
                    {
                        // The Documents copy wins when present; the application-data folder is
                        // used as the fallback without checking that the file exists there.
                        if (System.IO.File.Exists(bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + Path.GetFileName(txt_pdf_file_name_1.Text)))
                        {
                            imgstr = bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + Path.GetFileName(txt_pdf_file_name_1.Text);
                        }
                        else
                        {
                            // The fallback folder is the same application-data folder the insert
                            // handlers copy pdf_master_N files into, so a PDF inserted but not yet
                            // saved is found here.
                            string Hikari_FAX_Denwa_CTI_Client_Application_Data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            imgstr = Hikari_FAX_Denwa_CTI_Client_Application_Data + Path.GetFileName(txt_pdf_file_name_1.Text);
                        }
                    }
                }
                // Passing a document path lets the shell open it with the program associated with
                // its extension; a missing file throws and is reported by the catch below.
                System.Diagnostics.Process.Start(imgstr);
            }
            catch (Exception ext)
            {
                // Any failure, including a missing file from the fallback path, is shown to the
                // user instead of propagating out of the click event.
                Logs_MessageBox.Show(ext.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same resolution as slot 1, reading txt_pdf_file_name_2, so a saved name such as 12_2.pdf
        /// is looked up in the Documents PDF folder first.
        /// </summary>
        private void pic_pdf_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe = Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + @"\Hikari FAX Denwa CTI Client\pdf\";
                string imgstr = txt_pdf_file_name_2.Text;
                if (!string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    if (Path.GetFileName(txt_pdf_file_name_2.Text) == txt_pdf_file_name_2.Text)
                    {
                        if (System.IO.File.Exists(bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + Path.GetFileName(txt_pdf_file_name_2.Text)))
                        {
                            imgstr = bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + Path.GetFileName(txt_pdf_file_name_2.Text);
                        }
                        else
                        {
                            string Hikari_FAX_Denwa_CTI_Client_Application_Data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            imgstr = Hikari_FAX_Denwa_CTI_Client_Application_Data + Path.GetFileName(txt_pdf_file_name_2.Text);
                        }
                    }
                }
                System.Diagnostics.Process.Start(imgstr);
            }
            catch (Exception ext)
            {
                Logs_MessageBox.Show(ext.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same resolution as slot 1, reading txt_pdf_file_name_3; after a save for id 12 the text
        /// is 12_3.pdf.
        /// </summary>
        private void pic_pdf_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe = Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + @"\Hikari FAX Denwa CTI Client\pdf\";
                string imgstr = txt_pdf_file_name_3.Text;
                if (!string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    if (Path.GetFileName(txt_pdf_file_name_3.Text) == txt_pdf_file_name_3.Text)
                    {
                        if (System.IO.File.Exists(bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + Path.GetFileName(txt_pdf_file_name_3.Text)))
                        {
                            imgstr = bk_PDF_Hikari_FAX_Denwa_CTI_Popup_Client_Folder_exe + Path.GetFileName(txt_pdf_file_name_3.Text);
                        }
                        else
                        {
                            string Hikari_FAX_Denwa_CTI_Client_Application_Data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";
                            imgstr = Hikari_FAX_Denwa_CTI_Client_Application_Data + Path.GetFileName(txt_pdf_file_name_3.Text);
                        }
                    }
                }
                System.Diagnostics.Process.Start(imgstr);
            }
            catch (Exception ext)
            {
                Logs_MessageBox.Show(ext.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 閉じるボタン
        /// <summary>
        /// Clicking the balloon tip closes the form held in bform if there is one, then removes the
        /// tray icon; exceptions are ignored so the click never surfaces an error.
        /// </summary>
        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                if (bform != null)
                {
                    bform.Close();
                }

                // Hiding the icon runs even when bform is null, so the tray entry disappears in
                // both cases.
                notifyIcon1.Visible = false;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clicking the tray icon itself does exactly what the balloon-tip click does: closes bform
        /// when set and hides the icon.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            try
            {
                if (bform != null)
                {
                    bform.Close();
                }

                notifyIcon1.Visible = false;
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージャー リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call (disposing true),
            // not on the finalizer path, where other managed objects may already be gone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
