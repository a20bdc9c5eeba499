/*
 * Lists the log files in the per-user application data Logs folder whose names start with
 * log_kind, shows the selected one as text, and deletes unlocked log files on request. The list,
 * the text area and that folder path are shared by every handler: each action that may change what
 * is listed runs flie_list_update and then clears txt_log. Each handler catches its own exceptions
 * and reports them through Logs_MessageBox, so failures end in an error dialog instead of leaving
 * the form.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Log_Trace : Form
    {
        // 一覧するログの種類（ファイル名の先頭）。Log_Sysytem / Log_Data が差し替える
        protected string log_kind = "Trace_";

        public Log_Trace()
        {
            InitializeComponent();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills the list and empties the text area when the form loads; flie_list_update reports
        /// its own errors, so this catch only sees failures from clearing.
        /// </summary>
        private void Log_Sysytem_Load(object sender, EventArgs e)
        {
            try
            {
                flie_list_update();
                txt_log.Clear();
            }
            catch (Exception ex)
            {
                // NG メッセージを表示する
                Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Rebuilds the list from scratch. A missing Logs folder leaves it empty, and only
        /// top-level files whose names begin with log_kind are added, by file name without the
        /// folder.
        /// </summary>
        private void flie_list_update()
        {
            try
            {
                lst_log_fname.Items.Clear();

                //ログディレクトリの確認
                //カレントユーザーのアプリケーションデータフォルダ
                string logPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\Logs";
                if (System.IO.Directory.Exists(logPath))
                {
                    // The paths are sorted in descending string order; since every path shares the
                    // folder and the prefix, the order is decided by the rest of the name.
                    IEnumerable<string> list = System.IO.Directory.EnumerateFiles(logPath, log_kind + "*", SearchOption.TopDirectoryOnly);
                    //新しい日付のファイルからの表示
                    list = from n in list
                           orderby n.ToString() descending
                           select n;

                    foreach (string word in list)
                    {
                        lst_log_fname.Items.Add(System.IO.Path.GetFileName(word));
                    }
                }
            }
            catch (Exception ex)
            {
                // NG メッセージを表示する
                Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes files starting with Trace_, Error_ and Info from the Logs folder, whatever
        /// log_kind is, skipping any that IsFileLocked reports. An exception stops the remaining
        /// deletions and is shown as an error dialog.
        /// </summary>
        private void flie_list_delete()
        {
            try
            {
                //ログディレクトリの確認
                //カレントユーザーのアプリケーションデータフォルダ
                string logPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\Logs";
                if (System.IO.Directory.Exists(logPath))
                {
                    //traceファイルの削除
                    IEnumerable<string> list = System.IO.Directory.EnumerateFiles(logPath, "Trace_*", SearchOption.TopDirectoryOnly);
                    foreach (string word in list)
                    {
                        //排他中のファイルは削除しない
                        if (IsFileLocked(word) == false)
                        {
                            System.IO.File.Delete(word);
                        }
                    }

                    //errorファイルの削除
                    list = System.IO.Directory.EnumerateFiles(logPath, "Error_*", SearchOption.TopDirectoryOnly);
                    foreach (string word in list)
                    {
                        //排他中のファイルは削除しない
                        if (IsFileLocked(word) == false)
                        {
                            System.IO.File.Delete(word);
                        }
                    }

                    //infoファイルの削除
                    list = System.IO.Directory.EnumerateFiles(logPath, "Info*", SearchOption.TopDirectoryOnly);
                    foreach (string word in list)
                    {
                        //排他中のファイルは削除しない
                        if (IsFileLocked(word) == false)
                        {
                            System.IO.File.Delete(word);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // NG メッセージを表示する
                Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rereads the folder so files created or removed since the form opened appear, and drops
        /// the shown text because its entry may no longer be selected.
        /// </summary>
        private void btn_disp_update_Click(object sender, EventArgs e)
        {
            try
            {
                flie_list_update();
                txt_log.Clear();
            }
            catch (Exception ex)
            {
                // NG メッセージを表示する
                Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shown fires once the form is visible, so the focus request takes effect here rather than
        /// in Load.
        /// </summary>
        private void Log_Sysytem_Shown(object sender, EventArgs e)
        {
            btn_close.Focus();
        }

        /// <summary>
        /// Asks for OK first; Cancel or closing the dialog returns without touching any file.
        /// Deleting before refreshing makes the list show only the files that survived, such as a
        /// log still held open.
        /// </summary>
        private void btn_disp_clear_Click(object sender, EventArgs e)
        {

            try
            {

                // 確認メッセージを表示する
                if (Logs_MessageBox.Show(
                        "ログをクリアしてもよろしいですか？\r\n但し、現在使用中のログはクリアされません。",
                        "確認",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                flie_list_delete();
                flie_list_update();
                txt_log.Clear();
            }
            catch (Exception ex)
            {
                // NG メッセージを表示する
                Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Reports a file as locked when it cannot be opened for read and write with no sharing.
        /// Any exception counts, so a missing file or denied access also gives true and the delete
        /// loops skip that file. The probe stream is closed in finally before the answer is
        /// returned.
        /// </summary>
        private bool IsFileLocked(string path)
        {
            FileStream stream = null;

            try
            {
                stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch
            {
                //ファイルは別プロセスによって使用されているか、ファイルが存在しません。
                //ここでは排他されているかどうかしか調べないので、返すのはtrueだけです。
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //ファイルは使用されていない
            return false;
        }


        /// <summary>
        /// Finds the selected name by scanning every file in the Logs folder and comparing file
        /// names. ReadWrite sharing lets a log that is still being written be read. The text is
        /// decoded as Shift-JIS and rebuilt line by line, so every line, the last included, ends
        /// with Environment.NewLine. If no file matches, for example one deleted since the list was
        /// built, the text area keeps its previous contents.
        /// </summary>
        private void lst_log_fname_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lst_log_fname.SelectedItem == null)
                {
                    return;
                }

                string fname = lst_log_fname.SelectedItem.ToString();
                //ログディレクトリの確認
                //カレントユーザーのアプリケーションデータフォルダ
                string logPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\Logs";
                if (System.IO.Directory.Exists(logPath))
                {
                    IEnumerable<string> list = System.IO.Directory.EnumerateFiles(logPath, "*", SearchOption.TopDirectoryOnly);
                    foreach (string word in list)
                    {
                        if (Path.GetFileName(word) == fname)
                        {
                            using (FileStream fs = new FileStream(word, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                using (TextReader sr = new StreamReader(fs, Encoding.GetEncoding("shift-jis")))
                                {
                                    string buf;
                                    string txt = string.Empty;

                                    while ((buf = sr.ReadLine()) != null)
                                    {
                                        txt = txt + buf + Environment.NewLine;
                                    }
                                    txt_log.Text = txt;
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // NG メッセージを表示する
                Logs_MessageBox.Show(ex.Message, "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }
    }
}
