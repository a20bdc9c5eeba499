/*
 * A four-step wizard that backs up, restores or resets the internal SQL Server Compact database
 * (.sdf). The integer page decides which of four same-sized panels stacked at (0,0) is visible;
 * the Next and Back handlers move it, skipping steps that depend on the chosen radio button.
 * Backup copies the database file at once. Restore and reset leave the database untouched: they
 * save flags and values into application settings, and the status text tells the user these run at
 * the next start. For restore, the chosen file's version table is checked before Next is enabled,
 * and step 3 reads that file's connection settings into editable boxes. When the form closes after
 * a confirmed restore or reset, it sets DialogResult to Yes.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Hikari_FAX_Denwa_CTI_Client.Properties;
using System.IO;

namespace Hikari_FAX_Denwa_CTI_Client
{
    /// <summary>
    /// 内部データベースバックアップ・復元 
    /// </summary>
    public partial class Wizrad_DB : Form
    {
        #region メンバー
        /// <summary>現在のページ数</summary>
        int page = 1;
        #endregion
        
        #region コンストラクタ
        /// <summary>
        /// 内部データベースバックアップ・復元  のインスタンスを生成する
        /// </summary>
        public Wizrad_DB()
        {
            // このメソッドはデザイナーから必要です。
            InitializeComponent();
        }
        #endregion
        
        #region イベント
        /// <summary>
        /// 内部データベースバックアップ・復元 のロードイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void Wizrad_Load(object sender, EventArgs e)
        {
            // Only the task-choice panel shows at start. The panels overlap exactly, so visibility
            // alone decides which step the user sees.
            pan_1.Visible = true;
            pan_2.Visible = false;
            pan_3.Visible = false;
            pan_4.Visible = false;

            // The designer leaves every radio button unchecked. Next stays disabled until a
            // CheckedChanged handler enables it.
            btn_prev.Enabled = false;
            btn_next.Enabled = false;

            btn_next.Focus();
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 の次へ　ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btn_next_Click(object sender, EventArgs e)
        {
            //「内部データベースの初期化」選択時は、手順画面を省略
            if (page == 1 && rbtn_syokika.Checked)
            {
                // Reset jumps from page 1 straight to page 4, skipping the file step and the
                // connection step.
                page += 3;
            }
            //「内部データベースのバックアップ」選択時は、次の画面を省略
            else if (page == 2 && rbtn_backup.Checked)
            {
                // Backup jumps from page 2 to page 4. The connection step (page 3) only applies to
                // restore.
                page += 2;
            }
            else
            {
                // Restore walks 1→2→3→4 one step at a time.
                page++;
            }
            if (page == 2)
            {
                //ラベルのテキスト設定
                if (rbtn_backup.Checked)
                {
                    lbl_fname.Text = "内部データベースのバックアップファイル名を指定してください。";
                }
                else if (rbtn_restore.Checked)
                {
                    lbl_fname.Text = "リストアする内部データベースのバックアップファイルを指定して下さい。";
                }
                //パネル表示・非表示制御
                pan_1.Visible = false;
                pan_2.Visible = true;
                pan_3.Visible = false;
                pan_4.Visible = false;
                btn_prev.Enabled = true;
                // Next on the file step depends on whether a path has been chosen. The radio
                // handlers clear the path, so switching tasks on page 1 forces a new pick.
                if (txt_file_path.Text != "")
                {
                    btn_next.Enabled = true;
                }
                else
                {
                    btn_next.Enabled = false;
                }
            }
            else if (page == 3)
            {
                //パネル表示・非表示制御
                pan_1.Visible = false;
                pan_2.Visible = false;
                pan_3.Visible = true;
                pan_4.Visible = false;
                btn_prev.Enabled = true;
                btn_next.Enabled = true;

                //接続設定の読込
                if (!read_setting_from_DB())
                {
                    // If reading fails, the error has already been shown. The page stays 3, with
                    // panel 3 visible and Next enabled, and the address and port boxes keep
                    // whatever they held before.
                    return;
                }
            }
            else if (page == 4)
            {
                //パネル表示・非表示制御
                pan_1.Visible = false;
                pan_2.Visible = false;
                pan_3.Visible = false;
                pan_4.Visible = true;
                btn_prev.Enabled = true;
                // Next is disabled on the last step, so the chosen action is offered once per
                // arrival at page 4.
                btn_next.Enabled = false;

                //メイン処理実行
                if (rbtn_backup.Checked)
                {
                    String s = "内部データベースをバックアップしますか？";
                    // If the user cancels here, nothing runs and Back stays enabled, so they can
                    // return to earlier steps.
                    if (Logs_MessageBox.Show(s, "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        btn_backup_Click();
                        // The close button's text also serves as a state marker that
                        // Wizrad_DB_FormClosing compares against "完了" and "再起動". Changing these
                        // strings means changing that check too. The text is set even if the
                        // action reported a failure.
                        btn_close.Text = "完了";
                        btn_prev.Enabled = false;
                    }
                }
                else if (rbtn_restore.Checked)
                {
                    String s = "内部データベースをリストアしますか？";
                    if (Logs_MessageBox.Show(s, "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        btn_restore_Click();
                        btn_close.Text = "再起動";
                        btn_prev.Enabled = false;
                    }
                }
                else if (rbtn_syokika.Checked)
                {
                    String s = "内部データベースを初期化しますか？";
                    if (Logs_MessageBox.Show(s, "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        btn_syokika_Click();
                        btn_close.Text = "再起動";
                        btn_prev.Enabled = false;
                    }
                }
            }
            else
            {
                // This clamps any value past the last step (for example 4 incremented to 5) back
                // to 4, without changing the panels.
                page = 4;
            }
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 の戻る　ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btn_prev_Click(object sender, EventArgs e)
        {
            //「内部データベースの初期化」選択時は、手順画面を省略
            if (page == 4 && rbtn_syokika.Checked)
            {
                // This mirrors the skips in btn_next_Click: reset goes 4→1, backup goes 4→2, and
                // restore steps back one page at a time.
                page -= 3;
            }
            //「内部データベースのバックアップ」選択時は、前の画面を省略
            else if (page == 4 && rbtn_backup.Checked)
            {
                page -= 2;
            }
            else
            {
                page--;
            }
            if (page == 1)
            {
                //パネル表示・非表示制御
                pan_1.Visible = true;
                pan_2.Visible = false;
                pan_3.Visible = false;
                pan_4.Visible = false;
                btn_prev.Enabled = false;
                // A task must already have been chosen to leave page 1, so Next is enabled on
                // return.
                btn_next.Enabled = true;
            }
            else if (page == 2)
            {
                //パネル表示・非表示制御
                pan_1.Visible = false;
                pan_2.Visible = true;
                pan_3.Visible = false;
                pan_4.Visible = false;
                btn_prev.Enabled = true;
                // A path was required to move past this step, so Next can be enabled without
                // checking it again.
                btn_next.Enabled = true;
            }
            else if (page == 3)
            {
                //パネル表示・非表示制御
                pan_1.Visible = false;
                pan_2.Visible = false;
                pan_3.Visible = true;
                pan_4.Visible = false;
                btn_prev.Enabled = true;
                btn_next.Enabled = true;
            }
            else
            {
                // This clamps any value below the first step back to 1.
                page = 1;
            }
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 の閉じる　ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btn_close_Click(object sender, EventArgs e)
        {
            // Closing raises Wizrad_DB_FormClosing, which decides whether DialogResult becomes
            // Yes. The window's own close box goes through the same path.
            this.Close();
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 のバックアップチェックボックス変更イベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void rbtn_backup_CheckedChanged(object sender, EventArgs e)
        {
            // All three radio handlers do the same work: they enable Next and clear the file path
            // and connection fields, so values picked for one task don't carry over to another.
            // Clearing the path raises txt_file_path_TextChanged, which does nothing for empty
            // text.
            btn_next.Enabled = true;
            txt_file_path.Text = "";
            txt_cti_svr_addr.Text = "";
            txt_listen_port.Text = "";
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 の復元チェックボックス変更イベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void rbtn_restore_CheckedChanged(object sender, EventArgs e)
        {
            // This is the same reset as for backup, so the restore file and its settings must be
            // chosen again.
            btn_next.Enabled = true;
            txt_file_path.Text = "";
            txt_cti_svr_addr.Text = "";
            txt_listen_port.Text = "";
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 の初期化チェックボックス変更イベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void rbtn_syokika_CheckedChanged(object sender, EventArgs e)
        {
            // Reset never shows the file or connection steps, but clearing them keeps stale values
            // from reaching a later restore.
            btn_next.Enabled = true;
            txt_file_path.Text = "";
            txt_cti_svr_addr.Text = "";
            txt_listen_port.Text = "";
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 の参照　ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btn_sansyou_Click(object sender, EventArgs e)
        {
            try
            {
                // Backup picks a destination name with SaveFileDialog. Restore picks an existing
                // file with OpenFileDialog. Reset never reaches this step.
                if (rbtn_backup.Checked)
                {
                    //バックアップファイル指定
                    SaveFileDialog f = new SaveFileDialog();
                    f.FileName = "";
                    f.Filter = "DBファイル(*.sdf)|*.sdf";
                    //タイトルを指定する
                    f.Title = "内部データベースのバックアップファイル名を指定してください。";
                    f.CheckPathExists = true;
                    //元のディレクトリが存在しない場合、起動時のディレクトリが設定される
                    f.RestoreDirectory = true;

                    //OKを押し場合のみ設定
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        // The dialog is disposed on both the cancel path and the success path.
                        f.Dispose();
                        return;
                    }
                    String fpath = f.FileName;
                    // Setting the text raises txt_file_path_TextChanged, which enables Next.
                    txt_file_path.Text = fpath;//テキストボックス内選択したファイル指定
                    f.Dispose();
                }
                else if (rbtn_restore.Checked)
                {
                    //バックアップファイル指定
                    OpenFileDialog f = new OpenFileDialog();
                    f.FileName = "";
                    f.Filter = "DBファイル (*.sdf)|*.sdf";
                    //タイトルを指定する
                    f.Title = "リストアする内部データベースのバックアップファイルを指定して下さい。";
                    f.CheckPathExists = true;
                    //元のディレクトリが存在しない場合、起動時のディレクトリが設定される
                    f.RestoreDirectory = true;

                    //OKを押し場合のみ設定
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        f.Dispose();
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        return;
                    }
                    String fpath = f.FileName;
                    // For restore, setting the text triggers the version check in
                    // txt_file_path_TextChanged before Next is enabled.
                    txt_file_path.Text = fpath;//テキストボックス内選択したファイル指定
                    f.Dispose();
                }
            }
            catch (Exception msg)
            {
                // Exceptions from the dialogs are shown to the user, and the path text keeps its
                // previous value.
                Logs_MessageBox.Show(msg.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 の処理ファイル名変更イベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void txt_file_path_TextChanged(object sender, EventArgs e)
        {
            // Empty text leaves Next as it is. This happens after the radio handlers clear the
            // path and after a rejected file.
            if (txt_file_path.Text != "")
            {
                //リストア指定の場合、内部DBバージョン確認
                if (rbtn_restore.Checked)
                {
                    // read_version_from_DB opens the file before its try block, so an exception
                    // while opening reaches this handler uncaught.
                    if (!read_version_from_DB())
                    {
                        // Clearing the path re-enters this handler with empty text, which returns
                        // at once, so a rejected file can't be carried forward.
                        txt_file_path.Text = "";
                        btn_next.Enabled = false;
                        return;
                    }
                }
                btn_next.Enabled = true;
            }
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 のバックアップ処理
        /// </summary>
        private void btn_backup_Click()
        {
            // The wait cursor covers the file copy. It is reset after both success and failure,
            // because the catch does not rethrow.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                //バックアップ先ファイルパス取得
                String fname = txt_file_path.Text;

                //ユーザー設定のフォルダパス取得
                String local_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

                //バックアップ対象ファイルパス設定
                String fpath = local_path + @"\EVNENIA.JP\ひかりFAX電話CTIクライアント\hd_fax_cti.sdf";
                // The source database is taken from the per-user application data folder first. If
                // no file is there, hd_fax_cti.sdf is read from the process's current directory,
                // since ".\" is relative to it.
                if (File.Exists(fpath))
                {
                    // Overwrite is true, so an existing file with the chosen name is replaced
                    // without another prompt.
                    File.Copy(fpath, fname, true);//ファイルコピー（同名ファイルがあった場合は上書きする）
                }
                else
                {
                    //バックアップ対象ファイルパス（個別インストーラー）設定
                    fpath = @".\hd_fax_cti.sdf";
                    File.Copy(fpath, fname, true);//ファイルコピー（同名ファイルがあった場合は上書きする）
                }

                txt_syorijyokyou.Text = "内部データベースのバックアップが作成されました。\r\n\r\n内部データベース以外（顔写真・手書きメモ・画像・メール）は、\r\nドキュメントフォルダの「Hikari FAX Denwa CTI Client」フォルダ内にあります。\r\n必要に応じて、手動でバックアップして下さい。";
            }
            catch (Exception msg)
            {
                // The failure text never contains the cancellation phrase. Backup never produces a
                // Yes result either way.
                txt_syorijyokyou.Text = msg.Message + "\r\n内部データベースのバックアップの作成に失敗しました。";
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 のリストア処理
        /// </summary>
        private void btn_restore_Click()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                //リストアファイルパス取得
                String fpath = txt_file_path.Text;

                //処理確認メッセージ
                String s = "内部データベースのリストアを行います。\r\nこの処理は途中で取り消すことができません。\r\n\r\n本当に実行してもよろしいですか？";
                // This second, Yes/No warning comes after the OK/Cancel confirmation in
                // btn_next_Click. Both must be accepted before anything is saved.
                DialogResult msret = Logs_MessageBox.Show(s, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (msret == System.Windows.Forms.DialogResult.Yes)
                {
                    // Nothing is restored here. Four settings are persisted: the "ON" flag, the
                    // backup path, and the server address and port from page 3, which the user may
                    // have edited from the values read out of the backup.
                    Settings.Default.InnorDB_Restore = "ON";
                    Settings.Default.InnorDB_Restore_FPash = fpath;
                    Settings.Default.IDBR_cti_svr_addr = txt_cti_svr_addr.Text;
                    Settings.Default.IDBR_listen_port = txt_listen_port.Text;

                    // Settings.Default.Save writes all four values together. The form itself
                    // performs no restart.
                    Settings.Default.Save();
                    txt_syorijyokyou.Text = "ひかりFAX電話CTIクライアントを再起動します。\r\n\r\nリストア処理は、次回の起動時に自動実行されます。";
                }
                else
                {
                    // Wizrad_DB_FormClosing searches the status text for "処理は取り消されました". If it
                    // finds the phrase, it does not report Yes.
                    txt_syorijyokyou.Text = "内部データベースのリストア処理は取り消されました。";
                }
            }
            catch (Exception msg)
            {
                // An exception message alone lacks the cancellation phrase, so
                // Wizrad_DB_FormClosing treats this outcome like a confirmed run.
                txt_syorijyokyou.Text = msg.Message;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 の初期化処理
        /// </summary>
        private void btn_syokika_Click()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                //処理確認メッセージ
                String s = "内部データベースの初期化を行います。\r\nこの処理は途中で取り消すことができません。\r\n\r\n本当に実行してもよろしいですか？";
                // As with restore, this warning follows the earlier OK/Cancel prompt. Answering No
                // leaves the settings untouched.
                DialogResult msret = Logs_MessageBox.Show(s, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (msret == System.Windows.Forms.DialogResult.Yes)
                {
                    // Only the flag is saved; the reset itself is deferred.
                    Settings.Default.InnorDB_Syokika = "ON";
                    Settings.Default.Save();
                    txt_syorijyokyou.Text = "ひかりFAX電話CTIクライアントを再起動します。\r\n\r\n初期化処理は、次回の起動時に自動実行されます。";
                }
                else
                {
                    // This text contains the phrase Wizrad_DB_FormClosing looks for, so a declined
                    // reset never yields Yes.
                    txt_syorijyokyou.Text = "内部データベースの初期化処理は取り消されました。";
                }
            }
            catch (Exception msg)
            {
                txt_syorijyokyou.Text = msg.Message;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// 内部データベースバックアップ・復元 のクローズ前
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void Wizrad_DB_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DialogResult becomes Yes only when all of these hold: the form is on page 4, the
            // close button was relabelled, the status text lacks the cancel phrase, and restore or
            // reset was chosen. For example, choosing reset, pressing OK and then answering No
            // leaves the cancel phrase, so no Yes is set. Backup never yields Yes. e.Cancel is not
            // set, so closing always proceeds.
            if (page == 4)
            {
                if (btn_close.Text == "完了" || btn_close.Text == "再起動")
                {
                    if (txt_syorijyokyou.Text.IndexOf("処理は取り消されました") < 0)
                    {
                        if (rbtn_restore.Checked || rbtn_syokika.Checked)
                        {
                            DialogResult = System.Windows.Forms.DialogResult.Yes;
                        }
                    }
                }
            }
        }
        #endregion
        #region メソッド
        /// <summary>
        /// 指定ファイルの内部データベースより接続設定の読込処理
        /// </summary>
        private bool read_setting_from_DB()
        {
            bool returnValue = false;
            // The connection string is just "Data Source=" plus the chosen path, so the backup
            // file itself is opened, not the live database.
            SqlCeConnection Cn = new SqlCeConnection("Data Source=" + txt_file_path.Text);

            try
            {
                Cn.Open();
                // Only the row with id '01' is read. If the table is empty, Rows[0] throws, and
                // that is caught below and shown as an error.
                String SQL = "SELECT * FROM setting WHERE id = '01'";

                System.Data.DataSet TempData = new System.Data.DataSet();
                using (SqlCeDataAdapter SqlDa = new SqlCeDataAdapter(SQL, Cn))
                {
                    SqlDa.Fill(TempData);
                    SqlDa.Dispose();
                }

                //読込データを反映
                txt_cti_svr_addr.Text   = TempData.Tables[0].Rows[0]["ip_addr"].ToString();
                txt_listen_port.Text = TempData.Tables[0].Rows[0]["listen_port"].ToString();

                returnValue = true;
            }
            catch (Exception msg)
            {
                Logs_MessageBox.Show(msg.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnValue = false;
            }
            finally
            {
                // The connection is closed even if Open itself failed, because Open sits inside
                // the try.
                Cn.Close();
            }
            return returnValue;
        }
        /// <summary>
        /// 内部DBバージョン取得
        /// </summary>
        private bool read_version_from_DB()
        {
            bool returnValue = false;
            SqlCeConnection Cn = new SqlCeConnection("Data Source=" + txt_file_path.Text);
            // Open runs before the try, so a file that can't be opened raises an exception here
            // that this method neither catches nor shows.
            Cn.Open();

            try
            {
                String SQL = "SELECT * FROM M_DB_VER WHERE id = '01'";

                System.Data.DataSet TempData = new System.Data.DataSet();
                using (SqlCeDataAdapter SqlDa = new SqlCeDataAdapter(SQL, Cn))
                {
                    SqlDa.Fill(TempData);
                    SqlDa.Dispose();
                }
                //バージョンチェック
                String Version = TempData.Tables[0].Rows[0]["VERSION"].ToString();
                // A file is accepted only if VERSION starts with "FAX" and ends with "-CL". For
                // example, "FAX1-CL" passes and "FAX1" fails. Returning early still runs the
                // finally block, so the connection is closed.
                if (!Version.StartsWith("FAX") || !Version.EndsWith("-CL"))
                {
                    Logs_MessageBox.Show("このファイルは、ひかりFAX電話CTIクライアントのバックアップデータではありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                returnValue = true;
            }
            catch (Exception msg)
            {
                // Errors such as a missing M_DB_VER table or an empty result are shown, and the
                // file is rejected with false.
                Logs_MessageBox.Show(msg.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnValue = false;
            }
            finally
            {
                Cn.Close();
            }
            return returnValue;
        }
        #endregion
    }
}
