/*
 * Manages the popup form's handwritten memo slots and saves incoming-call records to a local SQL
 * Server Compact database. For slots 2 and 3, a new memo is made by copying a blank template
 * bitmap into a fixed per-slot file in the application-data folder and opening it in Paint. Any
 * slot's memo can be cleared, or copied out to a BMP file the user chooses, and clicking the slot
 * 2 or 3 picture reopens its file for editing. Each slot keeps only a bare file name in its text
 * box, its full path in paired tegaki_gazou_path fields, and the cleared name in paired del_
 * fields; later lookups rebuild the full path by trying a tegaki folder under Documents first and
 * then the application-data folder. For a call, the row for its timestamp in tyakushin_rireki is
 * counted, then inserted or updated, with the receiving line resolved through m_gaisen.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.ServiceModel;
using MailKit.Net.Smtp;
using MimeKit;
using Newtonsoft.Json;
using GhostscriptSharp;
using Microsoft.VisualBasic.Devices;
using System.Speech.Synthesis;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {
        //手書き１の削除
        private void btn_tegaki_delete_1_Click(object sender, EventArgs e)
        {
            try
            {
                // The file name text box is the only test of whether slot 1 holds a memo; the
                // picture box contents are not checked, so an empty name means nothing to delete
                // even if an image is still shown.
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult dr = Logs_MessageBox.Show("手書きメモを削除します。" + "\r\n" + "よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dr != DialogResult.OK)
                {
                    return;
                }

                // Both Image and ImageLocation are cleared, so the picture box is left empty
                // whichever property put the image there.
                pic_tegaki_1.Image = null;
                pic_tegaki_1.ImageLocation = "";

                // No file is removed from disk here: the old name is moved into both del_ fields
                // and every current-path field for slot 1 is blanked, so later code sees the slot
                // as empty but can still find the file that was cleared.
                del_tegaki_gazou_path_1 = txt_tegaki_file_name_1.Text;
                s_del_tegaki_gazou_path_1 = txt_tegaki_file_name_1.Text;
                txt_tegaki_file_name_1.Text = "";
                tegaki_gazou_path_1 = "";
                s_tegaki_gazou_path_1 = "";

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き１の資料の保存(ダウンロード)
        private void btn_tegaki_download_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult dr = Logs_MessageBox.Show("手書きメモをダウンロードします。" + "\r\n" + "よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dr != DialogResult.OK)
                {
                    return;
                }

                SaveFileDialog sf = new SaveFileDialog();
                sf.FileName = "";
                sf.Filter = "BMP形式(*.bmp)|*.bmp";
                sf.Title = "手書きメモのファイル名と保存先を指定してください。";
                sf.CheckPathExists = true;   //存在しないパスが指定された場合の警告を表示するかどうかを指定
                sf.RestoreDirectory = true;  //ダイアログボックスを閉じるまえに現在のディレクトリを記憶しておき、次回ボックスを開くとき、記憶しているディレクトリを表示するか、否かを設定
                // The dialog is not in a using block, so it is disposed by hand on both the cancel
                // path and the accept path; the cursor is reset before the early return.
                if (sf.ShowDialog() != DialogResult.OK)
                {
                    sf.Dispose();
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                string sf_path = sf.FileName;

                sf.Dispose();

                // The text box holds only a bare file name, so the source folder has to be found
                // here: first the tegaki folder under the Documents folder, e.g. name "a.bmp"
                // gives <Documents>\...\tegaki\a.bmp.
                string sPersonalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string tegaki_folder = sPersonalFolder + @"\Hikari FAX Denwa CTI Client\tegaki\";   // 手書きフォルダ

                // If the file is not in the Documents tegaki folder, the application-data folder
                // is used instead, because that is where the insert handlers write new memos; the
                // check below then tests whichever folder was picked.
                if (!System.IO.File.Exists(tegaki_folder + txt_tegaki_file_name_1.Text))
                {
                    tegaki_folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";   // テンポラリフォルダ
                }

                if (System.IO.File.Exists(tegaki_folder + txt_tegaki_file_name_1.Text))
                {
                    // The overwrite flag is true, so a file the user picked that already exists is
                    // replaced rather than causing an exception.
                    System.IO.File.Copy(tegaki_folder + txt_tegaki_file_name_1.Text, sf_path, true);
                    Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A missing file in both folders is reported as a failed download and not
                    // treated as an exception.
                    Logs_MessageBox.Show("手書きメモが見つかりません。" + "\r\n" + "手書きメモのダウンロードに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                return;
            }
            catch (Exception ex)
            {
                // Any exception, such as a denied write to the chosen path, is shown to the user
                // and swallowed; the handler still returns normally.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き２の登録
        private void btn_tegaki_insert_2_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-null image means slot 2 already has a memo, and continuing will overwrite
                // its file with the blank template, so the user must confirm first.
                if (pic_tegaki_2.Image != null)
                {
                    DialogResult dr;
                    dr = Logs_MessageBox.Show("既に画像が追加されていますが、" + "\r\n" + "追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (dr != DialogResult.OK)
                    {
                        return;
                    }
                }

                // Despite the variable name, this is the ApplicationData folder, not Documents;
                // new memos for slot 2 always go to the single fixed file tegaki_master_2.bmp
                // there.
                string sPersonalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                string folder_path = sPersonalFolder + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                string tegaki_master2_path = folder_path + @"tegaki_master_2.bmp";
                // tegaki_master.bmp is a relative path, so it is resolved against the process's
                // current directory; the overwrite flag means any earlier slot 2 memo is replaced
                // by a blank copy, and a missing folder or template throws, which the catch below
                // reports.
                System.IO.File.Copy("tegaki_master.bmp", tegaki_master2_path, true);

                Process p = new Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                // The path is wrapped in quotes so that Paint receives it as one argument even
                // though the folder names contain spaces.
                p.StartInfo.Arguments = "\"" + tegaki_master2_path + "\"";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;

                p.Start();

                // WaitForExit blocks the UI thread until Paint is closed, so the slot is recorded
                // only after editing ends and the form stays unresponsive in the meantime.
                p.WaitForExit();

                // Only the file name goes into the text box, while both path fields get the full
                // path; the download and picture-click handlers later rebuild the full path from
                // this name.
                txt_tegaki_file_name_2.Text = Path.GetFileName(tegaki_master2_path);
                tegaki_gazou_path_2 = tegaki_master2_path;
                s_tegaki_gazou_path_2 = tegaki_master2_path;
                // Setting ImageLocation makes the picture box load the bitmap from disk, so it
                // shows what was saved in Paint.
                pic_tegaki_2.ImageLocation = tegaki_master2_path;

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き2の削除
        private void btn_tegaki_delete_2_Click(object sender, EventArgs e)
        {
            try
            {
                // As in slot 1, the text box name alone decides whether there is a memo to clear.
                if (string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult dr = Logs_MessageBox.Show("手書きメモを削除します。" + "\r\n" + "よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dr != DialogResult.OK)
                {
                    return;
                }

                // Slot 2 is cleared the same way as slot 1: the picture box is emptied and the
                // name is moved to the del_ fields without deleting the file.
                pic_tegaki_2.Image = null;
                pic_tegaki_2.ImageLocation = "";

                del_tegaki_gazou_path_2 = txt_tegaki_file_name_2.Text;
                s_del_tegaki_gazou_path_2 = txt_tegaki_file_name_2.Text;
                txt_tegaki_file_name_2.Text = "";
                tegaki_gazou_path_2 = "";
                s_tegaki_gazou_path_2 = "";

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き2の資料の保存(ダウンロード)
        private void btn_tegaki_download_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult dr = Logs_MessageBox.Show("手書きメモをダウンロードします。" + "\r\n" + "よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dr != DialogResult.OK)
                {
                    return;
                }

                // Same download flow as slot 1, using slot 2's file name and BMP-only filter.
                SaveFileDialog sf = new SaveFileDialog();
                sf.FileName = "";
                sf.Filter = "BMP形式(*.bmp)|*.bmp";
                sf.Title = "手書きメモのファイル名と保存先を指定してください。";
                sf.CheckPathExists = true;   //存在しないパスが指定された場合の警告を表示するかどうかを指定
                sf.RestoreDirectory = true;  //ダイアログボックスを閉じるまえに現在のディレクトリを記憶しておき、次回ボックスを開くとき、記憶しているディレクトリを表示するか、否かを設定
                if (sf.ShowDialog() != DialogResult.OK)
                {
                    sf.Dispose();
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                string sf_path = sf.FileName;

                sf.Dispose();

                string sPersonalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string tegaki_folder = sPersonalFolder + @"\Hikari FAX Denwa CTI Client\tegaki\";   // 手書きフォルダ

                // Documents tegaki folder first, then the application-data folder where
                // btn_tegaki_insert_2_Click writes tegaki_master_2.bmp.
                if (!System.IO.File.Exists(tegaki_folder + txt_tegaki_file_name_2.Text))
                {
                    tegaki_folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";   // テンポラリフォルダ
                }

                if (System.IO.File.Exists(tegaki_folder + txt_tegaki_file_name_2.Text))
                {
                    // Overwrites an existing target; copy errors fall through to the catch and are
                    // only shown.
                    System.IO.File.Copy(tegaki_folder + txt_tegaki_file_name_2.Text, sf_path, true);
                    Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("手書きメモが見つかりません。" + "\r\n" + "手書きメモのダウンロードに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き３の登録
        private void btn_tegaki_insert_3_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is needed because the template copy below replaces slot 3's
                // existing file.
                if (pic_tegaki_3.Image != null)
                {
                    DialogResult dr;
                    dr = Logs_MessageBox.Show("既に画像が追加されていますが、" + "\r\n" + "追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (dr != DialogResult.OK)
                    {
                        return;
                    }
                }

                string sPersonalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                string folder_path = sPersonalFolder + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";

                // Slot 3 uses its own fixed file, tegaki_master_3.bmp, in the same
                // application-data folder, so the three slots never share a file.
                string tegaki_master3_path = folder_path + @"tegaki_master_3.bmp";
                System.IO.File.Copy("tegaki_master.bmp", tegaki_master3_path, true);

                Process p = new Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                p.StartInfo.Arguments = "\"" + tegaki_master3_path + "\"";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;

                p.Start();

                // Blocks the UI until Paint exits, and only then records the path and reloads the
                // picture.
                p.WaitForExit();

                // Like slot 2, the text box keeps only the bare name, while both path fields keep
                // the full path.
                txt_tegaki_file_name_3.Text = Path.GetFileName(tegaki_master3_path);
                tegaki_gazou_path_3 = tegaki_master3_path;
                s_tegaki_gazou_path_3 = tegaki_master3_path;
                pic_tegaki_3.ImageLocation = tegaki_master3_path;

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き3の削除
        private void btn_tegaki_delete_3_Click(object sender, EventArgs e)
        {
            try
            {
                // The text box name is the only test for a registered slot 3 memo.
                if (string.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult dr = Logs_MessageBox.Show("手書きメモを削除します。" + "\r\n" + "よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dr != DialogResult.OK)
                {
                    return;
                }

                pic_tegaki_3.Image = null;
                pic_tegaki_3.ImageLocation = "";

                // The file stays on disk; its name goes to the slot 3 del_ fields and the current
                // paths are blanked.
                del_tegaki_gazou_path_3 = txt_tegaki_file_name_3.Text;
                s_del_tegaki_gazou_path_3 = txt_tegaki_file_name_3.Text;
                txt_tegaki_file_name_3.Text = "";
                tegaki_gazou_path_3 = "";
                s_tegaki_gazou_path_3 = "";

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き3の資料の保存(ダウンロード)
        private void btn_tegaki_download_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult dr = Logs_MessageBox.Show("手書きメモをダウンロードします。" + "\r\n" + "よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dr != DialogResult.OK)
                {
                    return;
                }

                // Same download flow as the other slots, using slot 3's file name.
                SaveFileDialog sf = new SaveFileDialog();
                sf.FileName = "";
                sf.Filter = "BMP形式(*.bmp)|*.bmp";
                sf.Title = "手書きメモのファイル名と保存先を指定してください。";
                sf.CheckPathExists = true;   //存在しないパスが指定された場合の警告を表示するかどうかを指定
                sf.RestoreDirectory = true;  //ダイアログボックスを閉じるまえに現在のディレクトリを記憶しておき、次回ボックスを開くとき、記憶しているディレクトリを表示するか、否かを設定
                if (sf.ShowDialog() != DialogResult.OK)
                {
                    sf.Dispose();
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
                string sf_path = sf.FileName;

                sf.Dispose();

                string sPersonalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string tegaki_folder = sPersonalFolder + @"\Hikari FAX Denwa CTI Client\tegaki\";   // 手書きフォルダ

                // Documents tegaki folder first, then the application-data fallback.
                if (!System.IO.File.Exists(tegaki_folder + txt_tegaki_file_name_3.Text))
                {
                    tegaki_folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";   // テンポラリフォルダ
                }

                if (System.IO.File.Exists(tegaki_folder + txt_tegaki_file_name_3.Text))
                {
                    // The existing target is replaced; a failure goes to the catch below and is
                    // only shown.
                    System.IO.File.Copy(tegaki_folder + txt_tegaki_file_name_3.Text, sf_path, true);
                    Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("手書きメモが見つかりません。" + "\r\n" + "手書きメモのダウンロードに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き画像　２のクリック時のイベント（ペイントを起動して画像を編集する）
        private void pic_tegaki_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The text box value is the default, so a value that already contains a directory
                // is passed to Paint unchanged.
                string temp_file_name = txt_tegaki_file_name_2.Text;

                string sPersonalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string tegaki_folder = sPersonalFolder + @"\Hikari FAX Denwa CTI Client\tegaki\";   // 手書きフォルダ

                if (!string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    // A value equal to its own GetFileName has no directory part, e.g.
                    // "tegaki_master_2.bmp", and only such a bare name is resolved against the two
                    // folders.
                    if (Path.GetFileName(txt_tegaki_file_name_2.Text) == txt_tegaki_file_name_2.Text)
                    {
                        // The Documents tegaki folder is used only if the file exists there;
                        // otherwise the application-data folder is taken without any existence
                        // check, so Paint may be started on a path that does not exist.
                        if (System.IO.File.Exists(tegaki_folder + Path.GetFileName(txt_tegaki_file_name_2.Text)))
                        {
                            temp_file_name = tegaki_folder + Path.GetFileName(txt_tegaki_file_name_2.Text);
                        }
                        else
                        {
                            string sPersonalFolder3 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                            string folder_path3 = sPersonalFolder3 + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";   // テンポラリフォルダ

                            temp_file_name = folder_path3 + Path.GetFileName(txt_tegaki_file_name_2.Text);
                        }
                    }
                }

                Process p = new Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                p.StartInfo.Arguments = "\"" + temp_file_name + "\"";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;

                p.Start();

                // The UI thread waits here until Paint closes, so the picture is refreshed only
                // after editing is finished.
                p.WaitForExit();

                // The resolved full path is assigned to ImageLocation, so the picture box reads
                // the file from disk rather than relying on the name in the text box.
                pic_tegaki_2.ImageLocation = temp_file_name;

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //手書き画像　３のクリック時のイベント（ペイントを起動して画像を編集する）
        private void pic_tegaki_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Same resolution rules as pic_tegaki_2_Click, applied to slot 3's text box.
                string temp_file_name = txt_tegaki_file_name_3.Text;

                string sPersonalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string tegaki_folder = sPersonalFolder + @"\Hikari FAX Denwa CTI Client\tegaki\";   // 手書きフォルダ
                
                if (!string.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    // Only a bare file name is looked up in the Documents tegaki folder and then
                    // the application-data folder.
                    if (Path.GetFileName(txt_tegaki_file_name_3.Text) == txt_tegaki_file_name_3.Text)
                    {
                        if (System.IO.File.Exists(tegaki_folder + Path.GetFileName(txt_tegaki_file_name_3.Text)))
                        {
                            temp_file_name = tegaki_folder + Path.GetFileName(txt_tegaki_file_name_3.Text);
                        }
                        else
                        {
                            string sPersonalFolder3 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                            string folder_path3 = sPersonalFolder3 + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\";   // テンポラリフォルダ                           

                            temp_file_name = folder_path3 + Path.GetFileName(txt_tegaki_file_name_3.Text);
                        }
                    }
                }
                
                Process p = new Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                p.StartInfo.Arguments = "\"" + temp_file_name + "\"";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;

                p.Start();

                // Blocks until Paint exits, then shows the file as saved.
                p.WaitForExit();

                pic_tegaki_3.ImageLocation = temp_file_name;

                return;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        // 「停止」ボタンをクリックした時の処理
        private void btn_nokori_Click(object sender, EventArgs e)
        {
            //残秒をゼロにしてタイマーを停止する
            d_timer = 0;
            // Setting the remaining count to zero and stopping the timer together end the
            // countdown, so the timer's tick handler is not called again.
            this.timer1.Stop();

            //ミニポップアップのボタンは非表示にする
            //音声の再生を停止する
            this.btn_nokori.Visible = false;
            // Stopping the audio and cancelling every pending asynchronous utterance on sz ends
            // both kinds of playback when the button is pressed.
            audio.Stop();
            sz.SpeakAsyncCancelAll();

        }

        //入電接続サービスの「発着信履歴の更新（着信）登録」を実行
        private bool update_tyakushin_ichiran()
        {
            try
            {
                // The wait cursor is set at the start, and every return path below, including the
                // catch, puts the default cursor back.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                System.DateTime timeout;
                // The parse only decides whether anything is written; the original
                // tyakushin_nichiji string, not the parsed value, is the key used in the database.
                // If it does not parse, nothing is written and true is still returned.
                if (DateTime.TryParse(tyakushin_nichiji, out timeout))
                {
                    //発信元電話番号
                    string call_id = Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Caller_ID;

                    string id = txt_id.Text;

                    //着信履歴テーブルに着信履歴データが登録済みかをチェック
                    int check_exist = exist_check_tyakushin_rireki_for_DB(tyakushin_nichiji);
                    if (check_exist < 0)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        return false;
                    }

                    // A count of 0 leads to an insert, and any positive count, even more than 1,
                    // leads to an update, which changes every row with that timestamp.
                    if (check_exist == 0)
                    {
                        //着信履歴テーブルに着信履歴データが未登録ならばInsert
                        if (insert_tyakushin_rireki_db(tyakushin_nichiji, call_id, Properties.Settings.Default.Receiver_ID, id) == false)
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                            return false;
                        }
                    }
                    else
                    {
                        //着信履歴テーブルに着信履歴データが登録済みならばUpdate
                        if (update_tyakushin_rireki_db(tyakushin_nichiji, call_id, Properties.Settings.Default.Receiver_ID, id) == false)
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                            return false;
                        }
                    }
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from the helpers that escape their own handling, such as a failed
                // cn.Open, end up here: they are shown and false is returned.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return false;
            }
        }

        // 着信履歴テーブルに着信履歴データが登録済みかをチェック
        private int exist_check_tyakushin_rireki_for_DB(string taiou_bi)
        {
            // -1 is the error value the caller checks for; it stays -1 unless the query succeeds.
            int ret = -1;

            //ローカルのデータベースに接続
            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            // Open is called outside the try, so a connection failure is thrown to the caller
            // instead of producing -1, and finally is never reached.
            cn.Open();

            try
            {
                //Selectクエリー文
                string select_query = "SELECT tel_no FROM tyakushin_rireki WHERE taiou_bi = @taiou_bi";

                // 処理対象取得
                DataSet ds_select = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(select_query, cn))
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@taiou_bi", taiou_bi);
                    adapter.Fill(ds_select);
                    adapter.Dispose();
                }

                // The result is the number of rows matched: for example, one earlier record for
                // this timestamp gives 1, and a new call gives 0.
                ret = ds_select.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ret = -1;
            }
            finally
            {
                // The connection is closed on both the success and error paths once it has been
                // opened.
                cn.Close();
            }

            return ret;
        }

        // 着信履歴テーブルに着信履歴データを登録
        private bool insert_tyakushin_rireki_db(string taiou_bi, string callid, string receiveid, string id)
        {
            //戻り値
            bool ret = false;

            //表示電話番号
            string daihyo_tel = "";

            //m_gaisen.youto
            string youtoCd = "";

            //ローカルのデータベースに接続
            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            // As in the existence check, an exception from Open is thrown to the caller rather
            // than returned as false.
            cn.Open();
            try
            {
                //Select時の書式
                string select_query = "SELECT\r\n";
                // The receiving line number is looked up in m_gaisen to find the number to show
                // and the line type; the aliases are the column names read below.
                select_query += "daihyou_tel as 表示電話番号,\r\n";
                select_query += "youto as 種別\r\n";
                select_query += "FROM m_gaisen\r\n";
                select_query += "WHERE gaisen_tel = @gaisen_tel\r\n";

                // 処理対象取得
                DataSet ds_select = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(select_query, cn))
                {
                    // The receiver ID is trimmed before matching, so surrounding spaces in the
                    // setting do not stop a match.
                    adapter.SelectCommand.Parameters.AddWithValue("@gaisen_tel", receiveid.Trim());
                    adapter.Fill(ds_select);
                    adapter.Dispose();
                }

                if (ds_select.Tables[0].Rows.Count > 0)
                {
                    // If several m_gaisen rows match, only the first is used.
                    daihyo_tel = ds_select.Tables[0].Rows[0]["表示電話番号"].ToString();
                    youtoCd = ds_select.Tables[0].Rows[0]["種別"].ToString();
                }
                else
                {
                    // When the line is not in m_gaisen, the trimmed receiver ID itself is stored
                    // as the shown number and the type becomes "未登録"; for example, " 123 " gives
                    // "123".
                    daihyo_tel = receiveid.Trim();
                    youtoCd = "未登録";
                }
                
            }
            catch (Exception ex)
            {
                // A failed lookup closes the connection and returns false before any transaction
                // starts, so nothing is written.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cn.Close();
                return ret;
            }

            // トランザクション開始
            SqlCeTransaction tran = cn.BeginTransaction();

            SqlCeCommand cmdD = cn.CreateCommand();
            cmdD.Transaction = tran;
            //Insert時の書式
            try
            {
                cmdD.CommandText = "INSERT tyakushin_rireki (\r\n";
                cmdD.CommandText += "taiou_bi,\r\n";
                cmdD.CommandText += "tel_no,\r\n";
                cmdD.CommandText += "jikyoku_tel_no,\r\n";
                cmdD.CommandText += "youto,\r\n";
                cmdD.CommandText += "id\r\n";
                cmdD.CommandText += ") VALUES (\r\n";
                cmdD.CommandText += "@taiou_bi,\r\n";
                cmdD.CommandText += "@tel_no,\r\n";
                cmdD.CommandText += "@jikyoku_tel_no,\r\n";
                cmdD.CommandText += "@youto,\r\n";
                // The id value is not a parameter: whatever text sql_atai(id, 2) returns is placed
                // directly into the SQL command, so that text must be valid SQL at this position.
                cmdD.CommandText += "" + sql_atai(id, 2) + "\r\n";
                cmdD.CommandText += ")\r\n";
                cmdD.Parameters.AddWithValue("@taiou_bi", taiou_bi);
                // A null caller ID is sent as DBNull, so the column stores NULL instead of
                // AddWithValue getting a null value.
                cmdD.Parameters.AddWithValue("@tel_no", (object)callid ?? DBNull.Value);
                cmdD.Parameters.AddWithValue("@jikyoku_tel_no", daihyo_tel);
                cmdD.Parameters.AddWithValue("@youto", youtoCd);
                cmdD.ExecuteNonQuery();

                // Commit comes only after ExecuteNonQuery succeeds; ret becomes true only then.
                tran.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                // On any failure the insert is rolled back before the message is shown, so no
                // partial row is left.
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ret = false;
            }
            finally
            {
                // The connection is closed whether the insert was committed or rolled back.
                cn.Close();
            }

            return ret;
        }

        // 着信履歴テーブルに着信履歴データを更新
        private bool update_tyakushin_rireki_db(string taiou_bi, string callid, string receiveid, string id)
        {
            //戻り値
            bool ret = false;

            //表示電話番号
            string daihyo_tel = "";

            //m_gaisen.youto
            string youtoCd = "";

            //ローカルのデータベースに接続
            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            // Open is outside the try here as well, so a connection failure is thrown to the
            // caller.
            cn.Open();
            try
            {
                //Select時の書式
                string select_query = "SELECT\r\n";
                select_query += "daihyou_tel as 表示電話番号,\r\n";
                select_query += "youto as 種別\r\n";
                select_query += "FROM m_gaisen\r\n";
                select_query += "WHERE gaisen_tel = @gaisen_tel\r\n";

                // 処理対象取得
                DataSet ds_select = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(select_query, cn))
                {
                    // Same m_gaisen lookup as the insert, on the trimmed receiver ID, so both
                    // paths store the same shown number and type for a given line.
                    adapter.SelectCommand.Parameters.AddWithValue("@gaisen_tel", receiveid.Trim());
                    adapter.Fill(ds_select);
                    adapter.Dispose();
                }

                if (ds_select.Tables[0].Rows.Count > 0)
                {
                    daihyo_tel = ds_select.Tables[0].Rows[0]["表示電話番号"].ToString();
                    youtoCd = ds_select.Tables[0].Rows[0]["種別"].ToString();
                }
                else
                {
                    // Unregistered lines fall back to the trimmed receiver ID and "未登録", as in the
                    // insert.
                    daihyo_tel = receiveid.Trim();
                    youtoCd = "未登録";
                }

            }
            catch (Exception ex)
            {
                // A lookup failure returns false without starting a transaction or changing any
                // row.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cn.Close();
                return ret;
            }

            // トランザクション開始
            SqlCeTransaction tran = cn.BeginTransaction();

            SqlCeCommand cmdD = cn.CreateCommand();
            cmdD.Transaction = tran;

            try
            {
                //Update時の書式
                cmdD.CommandText = "UPDATE tyakushin_rireki SET\r\n";
                cmdD.CommandText += "tel_no = @tel_no,\r\n";
                cmdD.CommandText += "jikyoku_tel_no = @jikyoku_tel_no,\r\n";
                cmdD.CommandText += "youto = @youto,\r\n";
                // As in the insert, sql_atai's returned text for id is placed straight into the
                // SET clause.
                cmdD.CommandText += "id = " + sql_atai(id, 2) + "\r\n";
                // The WHERE clause matches only on taiou_bi, so every row with this timestamp is
                // overwritten with the same values.
                cmdD.CommandText += "WHERE taiou_bi = @taiou_bi";
                // A null caller ID is stored as NULL through DBNull.
                cmdD.Parameters.AddWithValue("@tel_no", (object)callid ?? DBNull.Value);
                cmdD.Parameters.AddWithValue("@jikyoku_tel_no", daihyo_tel);
                cmdD.Parameters.AddWithValue("@youto", youtoCd);
                cmdD.Parameters.AddWithValue("@taiou_bi", taiou_bi);
                cmdD.ExecuteNonQuery();

                // The commit follows the update, and any exception triggers the rollback below
                // before the message is shown.
                tran.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ret = false;
            }
            finally
            {
                // The connection is closed on every path after the transaction has started.
                cn.Close();
            }

            return ret;
        }

        
    }
}
