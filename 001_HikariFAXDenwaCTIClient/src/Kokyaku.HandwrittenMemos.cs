/*
 * Handles the customer form's attached images, handwritten memo slots, address map lookup and
 * history tabs, all sharing the form's text boxes, picture boxes and path fields. An attachment or
 * memo is known only by the name held in its text box; viewing or editing turns a bare name into a
 * full path by trying a folder under Documents first and the client folder under ApplicationData
 * second. Each memo slot runs insert, open, delete and download: insert copies a blank master
 * bitmap into ApplicationData, opens it in Paint, waits, then stores the name and full path;
 * delete clears the display and moves the name into the del_ fields. Every handler catches its own
 * exceptions and shows the message in an error dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.IO;
using System.Net.Mail;
using log4net;
using Newtonsoft.Json;
using MailKit;
using System.Diagnostics;
using Microsoft.VisualBasic.Logging;
using System.Web;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku : Form
    {
        // 添付の画像（3） ダウンロードボタンクリック
        private void btn_temp_download_3_Click(object sender, EventArgs e)
        {
            // Any exception from the checks, the dialog or the image save is caught below and
            // shown as an error dialog, so the form stays open.
            try
            {
                // 画像が登録されていない場合
                if (string.IsNullOrEmpty(this.txt_file_name_3.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // An empty name means slot 3 has no attachment, so the handler stops before
                    // any dialog is shown.
                    return;
                }

                // 操作の確認メッセージ出力
                if (Logs_MessageBox.Show("画像をダウンロードします。\r\nよろしいですか？", "確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    // Cancelling or closing the confirmation ends the handler before the save
                    // dialog is opened.
                    return;
                }
                // 保存ダイアログ表示
                SaveFileDialog sfd = new SaveFileDialog();
                // An empty name makes the dialog open with no suggested file name, so the user
                // must type one.
                sfd.FileName = "";
                // ファイルの種類を指定する
                sfd.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";

                //ダイアログのタイトルを指定する
                sfd.Title = "画像ファイル名と保存先を指定してください。";
                //存在しないパスが指定されたとき警告を表示するか
                sfd.CheckPathExists = true;
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes. The memo insert handlers copy the master bitmap by a relative path, so a
                // changed current directory would make that copy look in the wrong folder.
                sfd.RestoreDirectory = true;
                //ダイアログを表示する
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    //ダイアログを破棄する
                    sfd.Dispose();
                    // The cursor is set back to the default before leaving on cancel.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }

                // ファイル名を取得する
                string fname = sfd.FileName;
                //ダイアログを破棄する
                sfd.Dispose();
                // ユーザーが指定した保存ファイルの拡張子を取得する
                string kakuch = Path.GetExtension(sfd.FileName);
                // The upper-cased extension decides the match, so either case works: a name such
                // as photo.Png reaches the PNG branch. The extension also picks the encoder, so
                // the file is written in the chosen format, not the image's own.
                switch (kakuch.ToUpper())
                {
                    case ".BMP":
                        this.pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case ".GIF":
                        this.pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                    case ".JPG":
                    case ".JPEG":
                        this.pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    case ".PNG":
                        this.pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                    case ".TIF":
                    case ".TIFF":
                        this.pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                        break;
                    default:
                        break;
                }

                //確認メッセージ
                Logs_MessageBox.Show("画像をダウンロードしました。", "確認",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates memo 1. It copies the blank master bitmap to a fixed file in the ApplicationData
        /// client folder, opens that file in Paint and waits for Paint to close. It then records
        /// the result in the text box, both path fields and the picture box.
        /// </summary>
        private void btn_tegaki_insert_1_Click(object sender, EventArgs e)
        {
            try
            {
                // A picture already in the box means memo 1 exists. If the user confirms, its file
                // is overwritten with a fresh blank copy, so the earlier drawing is lost.
                if (this.pic_tegaki_1.Image != null)
                {
                    // 操作の確認メッセージ出力
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // 共通append下のパス名を取得
                string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                    "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                // フルパス
                string strFilePath = strCommonAppPath + "tegaki_master_1.bmp";

                // The source name is relative, so it resolves against the current directory.
                // Overwrite is true, so each insert replaces tegaki_master_1.bmp. A missing master
                // file or target folder throws here, the catch reports it, and Paint is never
                // started.
                System.IO.File.Copy("tegaki_master.bmp", strFilePath, true);
                // 新しいプロセス情報をセット
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                // The quotes keep a path that contains spaces, such as the Japanese folder name
                // under ApplicationData, as a single argument for Paint.
                p.StartInfo.Arguments = "\"" + strFilePath + "\"";
                // WaitForExit below blocks the UI thread, so the customer form does not respond
                // until the maximized Paint window is closed.
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                // プロセス開始
                p.Start();
                // プロセスが終了するまで待つ
                p.WaitForExit();
                p.Dispose();
                // ファイル名を設定する
                this.txt_tegaki_file_name_1.Text = System.IO.Path.GetFileName(strFilePath);
                // 一時領域に保存
                tegaki_gazou_path_1 = strFilePath;

                // The text box keeps only the bare name tegaki_master_1.bmp, while
                // tegaki_gazou_path_1 and s_tegaki_gazou_path_1 hold the full ApplicationData
                // path. The delete handler empties all three together.
                this.s_tegaki_gazou_path_1 = strFilePath;

                // This points the picture box at the file Paint just saved, so the new drawing is
                // what the slot shows.
                pic_tegaki_1.ImageLocation = strFilePath;
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows attachment 1 in a modal temp_form after turning the text box value into a full
        /// path.
        /// </summary>
        private void pic_temp_1_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_file_name_1.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 添付ファイルのパスを決める
                string path = this.txt_file_name_1.Text;
                // Personal is the user's Documents folder. The gazoutemp folder under it is tried
                // before the ApplicationData client folder.
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\gazoutemp\\";
                if (!(string.IsNullOrEmpty(this.txt_file_name_1.Text) == true))
                {
                    // GetFileName equals the whole text only when the text has no directory part.
                    // For example, memo.png becomes Documents\Hikari FAX Denwa CTI
                    // Client\gazoutemp\memo.png if that file exists, or else the ApplicationData
                    // client folder plus memo.png. C:\img\memo.png does not equal memo.png, so it
                    // is passed on unchanged.
                    if (Path.GetFileName(this.txt_file_name_1.Text) == this.txt_file_name_1.Text)
                    {
                        // ファイル名だけ経由の場合
                        if (File.Exists(tempPath + Path.GetFileName(this.txt_file_name_1.Text)) == true)
                        {
                            // The ApplicationData fallback below is chosen without an existence
                            // check, so a name found in neither folder still gets that path.
                            path = tempPath + Path.GetFileName(this.txt_file_name_1.Text);
                        }
                        else
                        {
                            // 共通append下のパス名を取得
                            string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                            // フルパス
                            path = strCommonAppPath + Path.GetFileName(this.txt_file_name_1.Text);
                        }
                    }
                }

                // Passing this as owner keeps the customer form blocked until the viewer is
                // closed.
                Hikari_FAX_Denwa_CTI_Popup_Client.temp_form temp_f = new Hikari_FAX_Denwa_CTI_Popup_Client.temp_form(path);
                temp_f.ShowDialog(this);
                // A form shown with ShowDialog is not disposed when it closes, so Close and
                // Dispose here release its resources once ShowDialog returns.
                temp_f.Close();
                temp_f.Dispose();
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Same flow as pic_temp_1_Click, but it reads txt_file_name_2 for attachment 2.
        /// </summary>
        private void pic_temp_2_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_file_name_2.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 添付ファイルのパスを決める
                string path = this.txt_file_name_2.Text;
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\gazoutemp\\";
                if (!(string.IsNullOrEmpty(this.txt_file_name_2.Text) == true))
                {
                    // A bare name such as scan.jpg is looked up in gazoutemp and then in
                    // ApplicationData. Text with a directory part is used as it stands.
                    if (Path.GetFileName(this.txt_file_name_2.Text) == this.txt_file_name_2.Text)
                    {
                        // ファイル名だけ経由の場合
                        if (File.Exists(tempPath + Path.GetFileName(this.txt_file_name_2.Text)) == true)
                        {
                            path = tempPath + Path.GetFileName(this.txt_file_name_2.Text);
                        }
                        else
                        {
                            // 共通append下のパス名を取得
                            string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                            // フルパス
                            path = strCommonAppPath + Path.GetFileName(this.txt_file_name_2.Text);
                        }
                    }
                }

                // The owner form stays blocked while the viewer is open, and the viewer is
                // disposed after it returns.
                Hikari_FAX_Denwa_CTI_Popup_Client.temp_form temp_f = new Hikari_FAX_Denwa_CTI_Popup_Client.temp_form(path);
                temp_f.ShowDialog(this);
                temp_f.Close();
                temp_f.Dispose();
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Same flow as pic_temp_1_Click, but it reads txt_file_name_3 for attachment 3.
        /// </summary>
        private void pic_temp_3_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_file_name_3.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 添付ファイルのパスを決める
                string path = this.txt_file_name_3.Text;
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\gazoutemp\\";
                if (!(string.IsNullOrEmpty(this.txt_file_name_3.Text) == true))
                {
                    // Only a bare name goes through the folder search; a full path skips it.
                    if (Path.GetFileName(this.txt_file_name_3.Text) == this.txt_file_name_3.Text)
                    {
                        // ファイル名だけ経由の場合
                        if (File.Exists(tempPath + Path.GetFileName(this.txt_file_name_3.Text)) == true)
                        {
                            path = tempPath + Path.GetFileName(this.txt_file_name_3.Text);
                        }
                        else
                        {
                            // 共通append下のパス名を取得
                            string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                            // フルパス
                            path = strCommonAppPath + Path.GetFileName(this.txt_file_name_3.Text);
                        }
                    }
                }

                // The viewer is modal to this form and is disposed once ShowDialog returns.
                Hikari_FAX_Denwa_CTI_Popup_Client.temp_form temp_f = new Hikari_FAX_Denwa_CTI_Popup_Client.temp_form(path);
                temp_f.ShowDialog(this);
                temp_f.Close();
                temp_f.Dispose();
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reopens memo 1 in Paint for editing. It resolves the stored name like the attachment
        /// viewers, but checks the tegaki folder under Documents instead of gazoutemp, then points
        /// the picture box at the same path.
        /// </summary>
        private void pic_tegaki_1_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_1.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }

                // 添付ファイルチェック
                string path = this.txt_tegaki_file_name_1.Text;
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                if (!(string.IsNullOrEmpty(this.txt_tegaki_file_name_1.Text) == true))
                {
                    // After an insert the text box holds tegaki_master_1.bmp. Unless a file of
                    // that name is in the tegaki folder under Documents, the path falls back to
                    // the ApplicationData file that the insert wrote.
                    if (Path.GetFileName(this.txt_tegaki_file_name_1.Text) == this.txt_tegaki_file_name_1.Text)
                    {
                        // ファイル名だけ経由の場合
                        if (File.Exists(tempPath + Path.GetFileName(this.txt_tegaki_file_name_1.Text)) == true)
                        {
                            path = tempPath + Path.GetFileName(this.txt_tegaki_file_name_1.Text);
                        }
                        else
                        {
                            // 共通append下のパス名を取得
                            string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                            // フルパス
                            path = strCommonAppPath + Path.GetFileName(this.txt_tegaki_file_name_1.Text);
                        }
                    }
                }
                // ペイントで手書きメモを開く
                System.Diagnostics.Process d_proc = new System.Diagnostics.Process();
                d_proc.StartInfo.FileName = "MSPAINT.EXE";
                // The quoted path stays one argument even when it contains spaces.
                d_proc.StartInfo.Arguments = "\"" + path + "\"";
                d_proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;

                // プロセス開始
                d_proc.Start();
                // プロセスが終了するまで待つ
                d_proc.WaitForExit();
                d_proc.Dispose();

                // Paint has closed by this point because of WaitForExit, so the box is pointed at
                // the file that was just edited.
                pic_tegaki_1.ImageLocation = path;
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes memo 1 from the form only. The display and the name fields are cleared, and the
        /// name is kept in the del_ fields; no file is removed from disk in this handler.
        /// </summary>
        private void btn_tegaki_delete_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_1.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 操作の確認メッセージ出力
                if (Logs_MessageBox.Show("手書きメモを削除します。\r\nよろしいですか？", "確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // Clearing both Image and ImageLocation empties the box, so the next insert skips
                // its overwrite question. The name is copied into the del_ fields before the text
                // box is cleared below, because after that it is held nowhere else here.
                pic_tegaki_1.Image = null;
                pic_tegaki_1.ImageLocation = "";

                // 削除ファイル名確保
                this.del_tegaki_gazou_path_1 = this.txt_tegaki_file_name_1.Text;
                // 削除ファイル名確保
                this.s_del_tegaki_gazou_path_1 = this.txt_tegaki_file_name_1.Text;

                // 添付file名を空にする
                this.txt_tegaki_file_name_1.Text = "";

                // 退避したファイル名を空にする
                this.tegaki_gazou_path_1 = "";
                // Both path fields are emptied along with the text box, so after a delete the name
                // and path fields of slot 1 are all empty together.
                this.s_tegaki_gazou_path_1 = "";
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies memo 1 to a BMP file the user picks, after the same empty-name check and
        /// confirmation as the other save handlers.
        /// </summary>
        private void btn_tegaki_download_1_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_1.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // 操作の確認メッセージ出力
                if (Logs_MessageBox.Show("手書きメモをダウンロードします。\r\nよろしいですか？", "確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // 保存ダイアログ表示
                SaveFileDialog sfd = new SaveFileDialog();
                // An empty starting name means the dialog suggests no file name.
                sfd.FileName = "";
                // ファイルの種類を指定する
                sfd.Filter = "BMP形式(*.bmp)|*.bmp";
                //ダイアログのタイトルを指定する
                sfd.Title = "手書きメモのファイル名と保存先を指定してください。";
                //存在しないパスが指定されたとき警告を表示するか
                sfd.CheckPathExists = true;
                // Restoring the current directory keeps the relative master path used by the
                // insert handlers pointing at the same folder.
                sfd.RestoreDirectory = true;
                //ダイアログを表示する
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    //ダイアログを破棄する
                    sfd.Dispose();
                    // The cursor is reset before returning on cancel.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }

                // ファイル名を取得する
                string fname = sfd.FileName;
                //ダイアログを破棄する
                sfd.Dispose();

                // The source is the text box name joined to the tegaki folder under Documents, or
                // to the ApplicationData client folder when it is not there. When no file is found
                // in either, the warning below is shown and nothing is copied.
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                if (File.Exists(tempPath + this.txt_tegaki_file_name_1.Text) == false)
                {
                    // 共通append下のパス名を取得
                    tempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                        "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                }
                // With the name tegaki_master_1.bmp, the path checked is Documents\Hikari FAX
                // Denwa CTI Client\tegaki\tegaki_master_1.bmp, then the same name in the
                // ApplicationData client folder. The copy uses overwrite true; by
                // default the save dialog has already asked before an existing file is chosen.
                if (File.Exists(tempPath + this.txt_tegaki_file_name_1.Text) == true)
                {
                    //ダウンロード
                    System.IO.File.Copy(tempPath + this.txt_tegaki_file_name_1.Text, fname, true);
                    //確認メッセージ
                    Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);


                }
                else
                {
                    //見つかりませんでしたメッセージ
                    Logs_MessageBox.Show("手書きメモが見つかりません。\r\n手書きメモのダウンロードに失敗しました。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates memo 2 the same way as slot 1, using tegaki_master_2.bmp in the ApplicationData
        /// client folder.
        /// </summary>
        private void btn_tegaki_insert_2_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirming replaces an existing memo 2 with a blank copy of the master.
                if (this.pic_tegaki_2.Image != null)
                {
                    // 操作の確認メッセージ出力
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // 共通append下のパス名を取得
                string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                    "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                // フルパス
                string strFilePath = strCommonAppPath + "tegaki_master_2.bmp";

                // This is the relative master path again; it fails if the current directory has
                // moved or the file is missing, and then Paint is not started.
                System.IO.File.Copy("tegaki_master.bmp", strFilePath, true);
                // 新しいプロセス情報をセット
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                p.StartInfo.Arguments = "\"" + strFilePath + "\"";
                // The handler blocks on WaitForExit below until Paint is closed.
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                // プロセス開始
                p.Start();
                // プロセスが終了するまで待つ
                p.WaitForExit();
                p.Dispose();
                // ファイル名を設定する
                this.txt_tegaki_file_name_2.Text = System.IO.Path.GetFileName(strFilePath);
                // 一時領域に保存
                tegaki_gazou_path_2 = strFilePath;

                // The full path goes into both path fields, and the text box above holds only the
                // bare name.
                this.s_tegaki_gazou_path_2 = strFilePath;

                // This shows the drawing saved by Paint in slot 2.
                pic_tegaki_2.ImageLocation = strFilePath;
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears memo 2 from the form and keeps its name in the del_ fields for slot 2; the file
        /// on disk is left in place.
        /// </summary>
        private void btn_tegaki_delete_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_2.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 操作の確認メッセージ出力
                if (Logs_MessageBox.Show("手書きメモを削除します。\r\nよろしいですか？", "確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // The display is emptied first, and the name is taken from the text box before
                // that box is cleared below.
                pic_tegaki_2.Image = null;
                pic_tegaki_2.ImageLocation = "";

                // 削除ファイル名確保
                this.del_tegaki_gazou_path_2 = this.txt_tegaki_file_name_2.Text;
                // 削除ファイル名確保
                this.s_del_tegaki_gazou_path_2 = this.txt_tegaki_file_name_2.Text;
                // 添付file名を空にする
                this.txt_tegaki_file_name_2.Text = "";

                // 退避したファイル名を空にする
                this.tegaki_gazou_path_2 = "";
                // The text box and both path fields for slot 2 end up empty together.
                this.s_tegaki_gazou_path_2 = "";
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies memo 2 to a BMP file the user chooses.
        /// </summary>
        private void btn_tegaki_download_2_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_2.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // 操作の確認メッセージ出力
                if (Logs_MessageBox.Show("手書きメモをダウンロードします。\r\nよろしいですか？", "確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // 保存ダイアログ表示
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "";
                // ファイルの種類を指定する
                sfd.Filter = "BMP形式(*.bmp)|*.bmp";
                //ダイアログのタイトルを指定する
                sfd.Title = "手書きメモのファイル名と保存先を指定してください。";
                //存在しないパスが指定されたとき警告を表示するか
                sfd.CheckPathExists = true;
                // Restoring the current directory protects the relative master path used by the
                // insert handlers.
                sfd.RestoreDirectory = true;
                //ダイアログを表示する
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    //ダイアログを破棄する
                    sfd.Dispose();
                    // The default cursor is restored on cancel.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }

                // ファイル名を取得する
                string fname = sfd.FileName;
                //ダイアログを破棄する
                sfd.Dispose();

                // The source is looked for under Documents\Hikari FAX Denwa CTI
                // Client\tegaki, then the ApplicationData client folder, joined with the bare name.
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                if (File.Exists(tempPath + this.txt_tegaki_file_name_2.Text) == false)
                {
                    // 共通append下のパス名を取得
                    tempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                        "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                }
                // The copy runs only if the file exists; otherwise the not-found warning is shown.
                if (File.Exists(tempPath + this.txt_tegaki_file_name_2.Text) == true)
                {
                    //ダウンロード
                    System.IO.File.Copy(tempPath + this.txt_tegaki_file_name_2.Text, fname, true);
                    //確認メッセージ
                    Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);


                }
                else
                {
                    //見つかりませんでしたメッセージ
                    Logs_MessageBox.Show("手書きメモが見つかりません。\r\n手書きメモのダウンロードに失敗しました。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates memo 3 the same way as slot 1, using tegaki_master_3.bmp.
        /// </summary>
        private void btn_tegaki_insert_3_Click(object sender, EventArgs e)
        {
            try
            {
                // If a picture is already shown, the user must confirm that it will be replaced by
                // a blank copy.
                if (this.pic_tegaki_3.Image != null)
                {
                    // 操作の確認メッセージ出力
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // 共通append下のパス名を取得
                string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                    "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                // フルパス
                string strFilePath = strCommonAppPath + "tegaki_master_3.bmp";

                // Overwrite true makes each insert start memo 3 from the blank master again.
                System.IO.File.Copy("tegaki_master.bmp", strFilePath, true);
                // 新しいプロセス情報をセット
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                p.StartInfo.Arguments = "\"" + strFilePath + "\"";
                // Paint opens maximized, and the form waits for it to close.
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                // プロセス開始
                p.Start();
                // プロセスが終了するまで待つ
                p.WaitForExit();
                p.Dispose();
                // ファイル名を設定する
                this.txt_tegaki_file_name_3.Text = System.IO.Path.GetFileName(strFilePath);
                // 一時領域に保存
                tegaki_gazou_path_3 = strFilePath;

                // Both path fields hold the full path, while the text box holds the bare name.
                this.s_tegaki_gazou_path_3 = strFilePath;
                // This shows the drawing saved by Paint in slot 3.
                pic_tegaki_3.ImageLocation = strFilePath;
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears memo 3 from the form and keeps its name in the del_ fields for slot 3; no file is
        /// removed here.
        /// </summary>
        private void btn_tegaki_delete_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_3.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 操作の確認メッセージ出力
                if (Logs_MessageBox.Show("手書きメモを削除します。\r\nよろしいですか？", "確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // The name is captured into the del_ fields before the text box is emptied below.
                pic_tegaki_3.Image = null;
                pic_tegaki_3.ImageLocation = "";

                // 削除ファイル名確保
                this.del_tegaki_gazou_path_3 = this.txt_tegaki_file_name_3.Text;
                // 削除ファイル名確保
                this.s_del_tegaki_gazou_path_3 = this.txt_tegaki_file_name_3.Text;
                // 添付file名を空にする
                this.txt_tegaki_file_name_3.Text = "";

                // 退避したファイル名を空にする
                this.tegaki_gazou_path_3 = "";
                // This leaves the text box and both path fields of slot 3 empty together.
                this.s_tegaki_gazou_path_3 = "";
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies memo 3 to a BMP file the user chooses.
        /// </summary>
        private void btn_tegaki_download_3_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_3.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // 操作の確認メッセージ出力
                if (Logs_MessageBox.Show("手書きメモをダウンロードします。\r\nよろしいですか？", "確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // 保存ダイアログ表示
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "";
                // ファイルの種類を指定する
                sfd.Filter = "BMP形式(*.bmp)|*.bmp";
                //ダイアログのタイトルを指定する
                sfd.Title = "手書きメモのファイル名と保存先を指定してください。";
                //存在しないパスが指定されたとき警告を表示するか
                sfd.CheckPathExists = true;
                // The current directory is restored after the dialog, which the relative master
                // copy in the insert handlers relies on.
                sfd.RestoreDirectory = true;
                //ダイアログを表示する
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    //ダイアログを破棄する
                    sfd.Dispose();
                    // The cursor is reset before returning on cancel.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }

                // ファイル名を取得する
                string fname = sfd.FileName;
                //ダイアログを破棄する
                sfd.Dispose();

                // The tegaki folder under Documents is searched first, then the ApplicationData client folder.
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                if (File.Exists(tempPath + this.txt_tegaki_file_name_3.Text) == false)
                {
                    // 共通append下のパス名を取得
                    tempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                        "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                }
                // When the file is missing, nothing is copied and the warning is shown instead.
                if (File.Exists(tempPath + this.txt_tegaki_file_name_3.Text) == true)
                {
                    //ダウンロード
                    System.IO.File.Copy(tempPath + this.txt_tegaki_file_name_3.Text, fname, true);
                    //確認メッセージ
                    Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);


                }
                else
                {
                    //見つかりませんでしたメッセージ
                    Logs_MessageBox.Show("手書きメモが見つかりません。\r\n手書きメモのダウンロードに失敗しました。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reopens memo 2 in Paint, using the same tegaki-then-ApplicationData lookup as slot 1.
        /// </summary>
        private void pic_tegaki_2_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_2.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 添付ファイルチェック
                string path = this.txt_tegaki_file_name_2.Text;
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                if (!(string.IsNullOrEmpty(this.txt_tegaki_file_name_2.Text) == true))
                {
                    // A bare name such as tegaki_master_2.bmp goes to the tegaki folder if the
                    // file is there, and otherwise to ApplicationData.
                    if (Path.GetFileName(this.txt_tegaki_file_name_2.Text) == this.txt_tegaki_file_name_2.Text)
                    {
                        // ファイル名だけ経由の場合
                        if (File.Exists(tempPath + Path.GetFileName(this.txt_tegaki_file_name_2.Text)) == true)
                        {
                            path = tempPath + Path.GetFileName(this.txt_tegaki_file_name_2.Text);
                        }
                        else
                        {
                            // 共通append下のパス名を取得
                            string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                            // フルパス
                            path = strCommonAppPath + Path.GetFileName(this.txt_tegaki_file_name_2.Text);
                        }
                    }
                }
                // ペイントで手書きメモを開く
                System.Diagnostics.Process d_proc = new System.Diagnostics.Process();
                d_proc.StartInfo.FileName = "MSPAINT.EXE";
                d_proc.StartInfo.Arguments = "\"" + path + "\"";
                d_proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;

                // プロセス開始
                d_proc.Start();
                // プロセスが終了するまで待つ
                d_proc.WaitForExit();
                d_proc.Dispose();

                // The box is pointed at the path just edited, once Paint has exited.
                pic_tegaki_2.ImageLocation = path;
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reopens memo 3 in Paint, using the same lookup as the other memo slots.
        /// </summary>
        private void pic_tegaki_3_Click(object sender, EventArgs e)
        {
            try
            {
                // 添付ファイルチェック
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_3.Text))
                {
                    // メッセージを出力
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 添付ファイルチェック
                string path = this.txt_tegaki_file_name_3.Text;
                string myDocumentDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tempPath = myDocumentDir + "\\Hikari FAX Denwa CTI Client\\tegaki\\";
                if (!(string.IsNullOrEmpty(this.txt_tegaki_file_name_3.Text) == true))
                {
                    // Only a bare name is resolved through the two folders; text with a directory
                    // part is used unchanged.
                    if (Path.GetFileName(this.txt_tegaki_file_name_3.Text) == this.txt_tegaki_file_name_3.Text)
                    {
                        // ファイル名だけ経由の場合
                        if (File.Exists(tempPath + Path.GetFileName(this.txt_tegaki_file_name_3.Text)) == true)
                        {
                            path = tempPath + Path.GetFileName(this.txt_tegaki_file_name_3.Text);
                        }
                        else
                        {
                            // 共通append下のパス名を取得
                            string strCommonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";

                            // フルパス
                            path = strCommonAppPath + Path.GetFileName(this.txt_tegaki_file_name_3.Text);
                        }
                    }
                }
                // ペイントで手書きメモを開く
                System.Diagnostics.Process d_proc = new System.Diagnostics.Process();
                d_proc.StartInfo.FileName = "MSPAINT.EXE";
                d_proc.StartInfo.Arguments = "\"" + path + "\"";
                d_proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;

                // プロセス開始
                d_proc.Start();
                // プロセスが終了するまで待つ
                d_proc.WaitForExit();
                d_proc.Dispose();

                // The box is pointed at the file after Paint has closed.
                pic_tegaki_3.ImageLocation = path;
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the customer's address as a map search in the default browser.
        /// </summary>
        private void btn_google_map_Click(object sender, EventArgs e)
        {
            try
            {
                // For example, jyusho1 " Tokyo " and jyusho2 "" give "Tokyo ", and the second Trim
                // drops the joining space left when one part is empty. Two empty parts give an
                // empty query.
                string jyusyo = this.txt_jyusho1.Text.Trim() + " " + this.txt_jyusho2.Text.Trim();
                jyusyo = jyusyo.Trim();
                // Google Mapsで住所を表示
                string url = "http://maps.google.co.jp/maps?hl=ja&q=";

                // UrlEncode uses UTF-8 and turns spaces into +, so the whole address travels as
                // one q value. The ie=UTF-8 parameter names that same encoding.
                url = url + HttpUtility.UrlEncode(jyusyo) + "&lr=lang_ja&um=1&ie=UTF-8&sa=N&tab=wl&z=15";
                // On .NET Framework, Process.Start with a URL hands it to the shell, which opens
                // the default browser. A failure there is caught below.
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                // メッセージを出力
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the current cell to the first row of the grid on the newly selected tab, so the
        /// history is shown from its top entry.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tab_tel)
            {
                // The row check is needed because indexing row 0 of an empty grid throws, and this
                // handler has no catch.
                if (dgv_ichiran.RowCount > 0)
                {
                    // The call grid uses column 1. Setting CurrentCell also selects the cell and
                    // scrolls to it, and the column must be visible or the grid throws.
                    dgv_ichiran.CurrentCell = dgv_ichiran[1, 0];
                }
            }
            else if (tabControl1.SelectedTab == tab_mail_1)
            {
                if (dgv_ichiran_mail_1.RowCount > 0)
                {
                    // The mail grids use column 2 instead, and the same visibility rule applies.
                    dgv_ichiran_mail_1.CurrentCell = dgv_ichiran_mail_1[2, 0];
                }
            }
            else if (tabControl1.SelectedTab == tab_mail_2)
            {
                if (dgv_ichiran_mail_2.RowCount > 0)
                {
                    // Same first-row selection for the second mail tab, guarded against an empty
                    // grid.
                    dgv_ichiran_mail_2.CurrentCell = dgv_ichiran_mail_2[2, 0];
                }
            }
            else if (tabControl1.SelectedTab == tab_mail_3)
            {
                if (dgv_ichiran_mail_3.RowCount > 0)
                {
                    // Same first-row selection for the third mail tab, guarded against an empty
                    // grid.
                    dgv_ichiran_mail_3.CurrentCell = dgv_ichiran_mail_3[2, 0];
                }
            }
        }

    }
}
