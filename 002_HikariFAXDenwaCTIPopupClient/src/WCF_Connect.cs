/*
 * Synchronizes the local CTI client folder and its SQL Server Compact database with a CTI server,
 * behind a small progress dialog. On Shown the form sends a file-list request through sock.
 * backgroundWorker1_DoWork later reads the reply from sock.receive_jsondata, so the reply must be
 * stored there before chk_cti_folder_callback starts the worker. The worker calls the server's WCF
 * service, downloads new or changed files in the enabled categories, and deletes local files the
 * server no longer lists. It then rebuilds local tables from the downloaded
 * db_backup\hd_fax_cti.sdf, one CopyData method per table, loads the setting row into
 * Properties.Settings.Default, and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Net.WebSockets;
using System.ServiceModel.Channels;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel.Description;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Core;
using System.Data.SqlServerCe;
using System.IO.Compression;
using System.Collections;
using Hikari_FAX_Denwa_CTI_Client;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class WCF_Connect : Form
    {
        /// <summary>
        /// Creates the dialog only. The synchronisation starts later: the Shown handler sends the
        /// file-list request, and chk_cti_folder_callback later starts backgroundWorker1.
        /// </summary>
        public WCF_Connect()
        {
            // InitializeComponent creates the progress bar, both labels and backgroundWorker1, and
            // hooks the Load, Shown and DoWork handlers. It must run before any handler in this
            // class fires or touches those controls.
            InitializeComponent();
        }

        /* 取消ボタン*/
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog through Form.Close. The explicit return adds nothing, because the
            // method ends here anyway.
            this.Close();
            return;
        }

        //処理開始ボタン
        private void btn_start_Click(object sender, EventArgs e)
        {
            // Goes through chk_cti_folder_callback, so a start from this button and a start from
            // outside the form run the same worker.
            chk_cti_folder_callback();
        }

        //CTIファイルをコピー
        public void chk_cti_folder_callback()
        {
            // RunWorkerAsync runs backgroundWorker1_DoWork on a thread-pool thread and returns at
            // once. BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called
            // again while a run is still busy, so it should be started only once per sync.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Copies the whole source stream into fileName. Closing the source stream is left to the
        /// caller; in DoWork the caller closes it right after this method returns.
        /// </summary>
        public static void DownloadFileTo(System.IO.Stream stm, string fileName)
        {
            // FileMode.Create truncates an existing file or creates a new one, so a changed server
            // file replaces the whole local copy. If the parent directory does not exist, the
            // FileStream constructor throws DirectoryNotFoundException. The using block closes the
            // destination file even when a Read throws.
            using (System.IO.FileStream destination =
            new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                int bytesRead;
                // A 1024-byte buffer bounds the memory used per step, whatever the file size.
                byte[] buffer = new byte[1024];
                // Read may return fewer bytes than were asked for. For that reason only bytesRead
                // bytes are written each time, and the loop ends when Read returns 0 at the end of
                // the stream. For example, a 2,500-byte stream could arrive as 1024, 1024 and 452
                // bytes.
                while ((bytesRead = stm.Read(buffer, 0, buffer.Length)) > 0)
                {
                    destination.Write(buffer, 0, bytesRead);
                }
            }
        }

        //サーバから受け取ったファイル一覧をDataToableに変換
        public System.Data.DataTable JSON_to_DataTable(string text)
        {

            // Turns the server's JSON file list into the table named データ that DoWork walks.
            // Json.NET's DataSet deserialisation expects a JSON object whose property names are
            // table names and whose values are arrays of row objects.
            System.Data.DataTable dt = null;

            // Every failure during parsing falls into the catch below, so this method never throws
            // for bad text.
            try
            {
                //DataTableに変換
                System.Data.DataSet deserializedObject = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Data.DataSet>(text);

                // If the JSON parses but contains no table named データ, the indexer returns null and
                // the method returns that null. If text is the JSON literal null,
                // deserializedObject is null, this line throws, and control goes to the catch
                // below.
                dt = deserializedObject.Tables["データ"];
            }
            catch
            {
                // A parse failure yields an empty table with the expected name. The caller then
                // sees Rows.Count == 0 instead of an exception, and DoWork skips both the download
                // pass and the delete pass.
                dt = new System.Data.DataTable("データ");
            }
            // The result is a table of server rows, an empty table, or null in the missing-table
            // case described above.
            return dt;
        }

        //CTIファイルの一覧を取得
        private System.Data.DataTable get_File_Ichiran(String path, string text)
        {
            // Lists every file below path, recursively. It uses the column names that DoWork reads
            // from the server list (path, cre_date, upd_date, acc_date, length), so local and
            // server entries are read the same way.
            System.Data.DataTable dt = null;

            try
            {
                DirectoryInfo di = new DirectoryInfo(path);
                // EnumerateFiles is lazy, so access or I/O errors surface while the foreach below
                // runs, not on this line. Those errors are still caught by the catch at the end of
                // this method.
                IEnumerable<FileInfo> fileList = di.EnumerateFiles("*", SearchOption.AllDirectories);

                //変数
                DataTable rtn_dt = new DataTable("データ");
                // The table is put into a DataSet, and ds.Tables[0] returned at the end is this
                // same rtn_dt object.
                DataSet ds = new DataSet();
                ds.Tables.Add(rtn_dt);

                // The column types match what FileInfo supplies: Int32 for the running id,
                // DateTime for the three timestamps and Int64 for the byte length.
                rtn_dt.Columns.Add("id", typeof(Int32));
                rtn_dt.Columns.Add("path", typeof(string));
                rtn_dt.Columns.Add("cre_date", typeof(DateTime));
                rtn_dt.Columns.Add("upd_date", typeof(DateTime));
                rtn_dt.Columns.Add("acc_date", typeof(DateTime));
                rtn_dt.Columns.Add("length", typeof(Int64));


                // Making id the primary key is consistent with the ids, because cls_no hands out a
                // new value for each row.
                rtn_dt.PrimaryKey = new DataColumn[] { rtn_dt.Columns["id"] };

                // cls_no counts only the files that are kept. The ids therefore run 0, 1, 2 and so
                // on without gaps, even when mail files are skipped.
                int cls_no = 0;
                foreach (var file in fileList)
                {
                    //相手側の【受信mail】【送信mail】【受信mail2】【送信mail2】【受信mail3】【送信mail3】フォルダは
                    //中身を転送しない。フォルダだけ同期する為、チェック対象外とする。
                    if (text.StartsWith("[CHK_CTI_FOLDER]"))
                    {
                        // The match is on the full path text and is case-sensitive. A folder named
                        // mail, mail2 or mail3 at any depth is skipped, for example
                        // ...\Client\mail\a.eml. Folders named mailbox or Mail are not skipped,
                        // because the search includes the trailing backslash and the exact case.
                        if (file.FullName.IndexOf("\\mail\\") >= 0 || file.FullName.IndexOf("\\mail2\\") >= 0 || file.FullName.IndexOf("\\mail3\\") >= 0)
                        {
                            continue;
                        }
                    }

                    DataRow row1 = rtn_dt.NewRow();

                    row1["id"] = cls_no;
                    // FullName is the absolute local path. DoWork later cuts this path at the
                    // client folder name to compare it with server paths.
                    row1["path"] = file.FullName;
                    // The three timestamps are local times taken from the file system while the
                    // list is built.
                    row1["cre_date"] = file.CreationTime;
                    row1["upd_date"] = file.LastWriteTime;
                    row1["acc_date"] = file.LastAccessTime;
                    row1["length"] = file.Length;

                    // Rows are added in enumeration order. Nothing in DoWork relies on that order,
                    // because it looks server paths up with Select.
                    rtn_dt.Rows.Add(row1);

                    cls_no = cls_no + 1;
                }

                // Returns the filled table. It can have zero rows if the folder exists but holds
                // no files, or only mail-folder files in [CHK_CTI_FOLDER] mode.
                dt = ds.Tables[0];
            }
            catch (Exception ex)
            {
                // Errors such as a missing folder (DirectoryNotFoundException) are shown to the
                // user. The method then returns null, not an empty table.
                Logs_MessageBox.Show(ex.Message, "エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                dt = null;
            }

            return dt;
        }


        /* ロード後、イベント */
        private void WCF_Connect_Shown(object sender, EventArgs e)
        {

            // Shown fires once, after the form is first displayed, so the request below is sent
            // once per dialog. The wait cursor marks that the dialog is busy while the reply is
            // awaited.
            this.Cursor = Cursors.WaitCursor;

            label1.Text = "CTIサーバーに同期するファイルを問い合わせています。";

            //同期するファイルの一覧を問い合わせる
            sock.textBoxWrite.Text = "[CHK_CTI_FOLDER]";
            // Sends the [CHK_CTI_FOLDER] marker through sock and does not wait for a reply here.
            // DoWork later reads the reply from sock.receive_jsondata. The same marker is passed
            // to get_File_Ichiran, where it turns on the mail-folder exclusion.
            sock.SendStringData();

        }

        /* ローカルDBの設定を読み込む*/
        private bool read_setting_from_DB()
        {
            // Copies the local setting row with id '01' into Properties.Settings.Default and saves
            // the settings. It returns true only when every step succeeded. Each group is copied
            // only when its chk_* flag is "1". CopyData_setting_from_BackupDB_to_CurrentDB uses
            // the same flags, so the values imported and the values loaded cover the same groups.
            bool blnOK = false;

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            // The connection opens outside the try, so a failure to open it propagates to the
            // caller instead of returning false. After that point, the finally block closes the
            // connection on every path.
            cn.Open();

            try
            {
                // Only the row with id '01' is read. The setting table is treated as holding a
                // single settings record under that key.
                string sql1 = "SELECT * FROM setting WHERE id = '01'";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, cn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                // If no row has id '01', this line throws IndexOutOfRangeException before any
                // setting has been changed. The catch then reports the error and returns false,
                // and Save is never called.
                DataRow row = ds1.Tables[0].Rows[0];

                //ポップアップ
                if (Properties.Settings.Default.chk_popup == "1")
                {
                    // ToString on a DBNull column gives an empty string, so a NULL in the database
                    // becomes "" in the setting instead of an error. A column name missing from
                    // the table throws ArgumentException from the DataRow indexer instead.
                    Properties.Settings.Default.popup_disp = row["popup_disp"].ToString();
                    Properties.Settings.Default.disp_posi_normal = row["disp_posi_normal"].ToString();
                    Properties.Settings.Default.disp_poji_mini = row["disp_poji_mini"].ToString();
                    Properties.Settings.Default.chk_no_disp_on_fax = row["chk_no_disp_on_fax"].ToString();
                    Properties.Settings.Default.Toast_Title = row["Toast_Title"].ToString();
                    Properties.Settings.Default.Toast_tuuchi = row["Toast_tuuchi"].ToString();

                    int toumeido = 0;
                    // trb_toumeido falls back to 100 when the column is empty or not an integer.
                    // For example, "80" stores 80, while "" (from NULL) or "80.5" stores 100.
                    if (int.TryParse(row["trb_toumeido"].ToString(), out toumeido))
                    {
                        Properties.Settings.Default.trb_toumeido = toumeido;
                    }
                    else
                    {
                        Properties.Settings.Default.trb_toumeido = 100;
                    }

                    Properties.Settings.Default.popupMini_box_argb = row["popupMini_box_argb"].ToString();
                    Properties.Settings.Default.popupMini_back_argb = row["popupMini_back_argb"].ToString();
                }

                //着信・音声
                if (Properties.Settings.Default.chk_tyakushin == "1")
                {
                    // The ring and voice-message values are copied as text; the playback counts
                    // stay strings here even though the database import writes them as numbers.
                    Properties.Settings.Default.tyakushin_dousa = row["tyakushin_dousa"].ToString();
                    Properties.Settings.Default.tou_mess = row["tou_mess"].ToString();
                    Properties.Settings.Default.mitou_mess1 = row["mitou_mess1"].ToString();
                    Properties.Settings.Default.mitou_mess2 = row["mitou_mess2"].ToString();
                    Properties.Settings.Default.wav_file = row["wav_file"].ToString();
                    Properties.Settings.Default.tou_saisei_kaisu = row["tou_saisei_kaisu"].ToString();
                    Properties.Settings.Default.mitou_saisei_kaisu = row["mitou_saisei_kaisu"].ToString();
                }

                //電話番号からのWeb検索
                if (Properties.Settings.Default.chk_telno_kensaku == "1")
                {
                    // The five Web-search slots are copied as one block: the check flags, the site
                    // names and the URL templates.
                    Properties.Settings.Default.chk_web_1 = row["chk_web_1"].ToString();
                    Properties.Settings.Default.chk_web_2 = row["chk_web_2"].ToString();
                    Properties.Settings.Default.chk_web_3 = row["chk_web_3"].ToString();
                    Properties.Settings.Default.chk_web_4 = row["chk_web_4"].ToString();
                    Properties.Settings.Default.chk_web_5 = row["chk_web_5"].ToString();
                    Properties.Settings.Default.site_1 = row["site_1"].ToString();
                    Properties.Settings.Default.site_2 = row["site_2"].ToString();
                    Properties.Settings.Default.site_3 = row["site_3"].ToString();
                    Properties.Settings.Default.site_4 = row["site_4"].ToString();
                    Properties.Settings.Default.site_5 = row["site_5"].ToString();
                    Properties.Settings.Default.url_str_1 = row["url_str_1"].ToString();
                    Properties.Settings.Default.url_str_2 = row["url_str_2"].ToString();
                    Properties.Settings.Default.url_str_3 = row["url_str_3"].ToString();
                    Properties.Settings.Default.url_str_4 = row["url_str_4"].ToString();
                    Properties.Settings.Default.url_str_5 = row["url_str_5"].ToString();
                }

                //メールアカウント
                if (Properties.Settings.Default.chk_mail_account == "1")
                {
                    // Three mail accounts with the same column set follow, the second and third
                    // marked by the suffixes 2 and 3.
                    Properties.Settings.Default.USER_NM = row["USER_NM"].ToString();
                    Properties.Settings.Default.Mail = row["Mail"].ToString();
                    Properties.Settings.Default.AccountKbn = row["AccountKbn"].ToString();
                    Properties.Settings.Default.RecvSvr_Addr = row["RecvSvr_Addr"].ToString();
                    Properties.Settings.Default.RecvSvr_Port = row["RecvSvr_Port"].ToString();
                    Properties.Settings.Default.SendSvr_Addr = row["SendSvr_Addr"].ToString();
                    Properties.Settings.Default.SendSvr_Port = row["SendSvr_Port"].ToString();
                    Properties.Settings.Default.RecvSvr_SSL = row["RecvSvr_SSL"].ToString();
                    Properties.Settings.Default.SendSvr_SSL = row["SendSvr_SSL"].ToString();
                    Properties.Settings.Default.SMTP_Auth_Houshiki = row["SMTP_Auth_Houshiki"].ToString();
                    Properties.Settings.Default.AccountNM = row["AccountNM"].ToString();
                    Properties.Settings.Default.MPasswd = row["MPasswd"].ToString();
                    Properties.Settings.Default.SMTP_Auth = row["SMTP_Auth"].ToString();
                    Properties.Settings.Default.IMAP4_AccountNM = row["IMAP4_AccountNM"].ToString();
                    Properties.Settings.Default.Recv_Poring = row["RecvPoring"].ToString();
                    // The database stores "1" for enabled, while the setting stores "ON" or "OFF".
                    // "1" gives "ON"; "0", "" or any other value gives "OFF".
                    Properties.Settings.Default.Recv_Poring_Flag = (row["RecvPoringFlag"].ToString() == "1") ? "ON" : "OFF";

                    Properties.Settings.Default.USER_NM2 = row["USER_NM2"].ToString();
                    Properties.Settings.Default.Mail2 = row["Mail2"].ToString();
                    Properties.Settings.Default.AccountKbn2 = row["AccountKbn2"].ToString();
                    Properties.Settings.Default.RecvSvr_Addr2 = row["RecvSvr_Addr2"].ToString();
                    Properties.Settings.Default.RecvSvr_Port2 = row["RecvSvr_Port2"].ToString();
                    Properties.Settings.Default.SendSvr_Addr2 = row["SendSvr_Addr2"].ToString();
                    Properties.Settings.Default.SendSvr_Port2 = row["SendSvr_Port2"].ToString();
                    Properties.Settings.Default.RecvSvr_SSL2 = row["RecvSvr_SSL2"].ToString();
                    Properties.Settings.Default.SendSvr_SSL2 = row["SendSvr_SSL2"].ToString();
                    Properties.Settings.Default.SMTP_Auth_Houshiki2 = row["SMTP_Auth_Houshiki2"].ToString();
                    Properties.Settings.Default.AccountNM2 = row["AccountNM2"].ToString();
                    Properties.Settings.Default.MPasswd2 = row["MPasswd2"].ToString();
                    Properties.Settings.Default.SMTP_Auth2 = row["SMTP_Auth2"].ToString();
                    Properties.Settings.Default.IMAP4_AccountNM2 = row["IMAP4_AccountNM2"].ToString();
                    Properties.Settings.Default.Recv_Poring2 = row["RecvPoring2"].ToString();
                    // Same "1" to "ON" mapping for the second account's polling flag.
                    Properties.Settings.Default.Recv_Poring_Flag2 = (row["RecvPoringFlag2"].ToString() == "1") ? "ON" : "OFF";

                    Properties.Settings.Default.USER_NM3 = row["USER_NM3"].ToString();
                    Properties.Settings.Default.Mail3 = row["Mail3"].ToString();
                    Properties.Settings.Default.AccountKbn3 = row["AccountKbn3"].ToString();
                    Properties.Settings.Default.RecvSvr_Addr3 = row["RecvSvr_Addr3"].ToString();
                    Properties.Settings.Default.RecvSvr_Port3 = row["RecvSvr_Port3"].ToString();
                    Properties.Settings.Default.SendSvr_Addr3 = row["SendSvr_Addr3"].ToString();
                    Properties.Settings.Default.SendSvr_Port3 = row["SendSvr_Port3"].ToString();
                    Properties.Settings.Default.RecvSvr_SSL3 = row["RecvSvr_SSL3"].ToString();
                    Properties.Settings.Default.SendSvr_SSL3 = row["SendSvr_SSL3"].ToString();
                    Properties.Settings.Default.SMTP_Auth_Houshiki3 = row["SMTP_Auth_Houshiki3"].ToString();
                    Properties.Settings.Default.AccountNM3 = row["AccountNM3"].ToString();
                    Properties.Settings.Default.MPasswd3 = row["MPasswd3"].ToString();
                    Properties.Settings.Default.SMTP_Auth3 = row["SMTP_Auth3"].ToString();
                    Properties.Settings.Default.IMAP4_AccountNM3 = row["IMAP4_AccountNM3"].ToString();
                    Properties.Settings.Default.Recv_Poring3 = row["RecvPoring3"].ToString();
                    // Same "1" to "ON" mapping for the third account's polling flag.
                    Properties.Settings.Default.Recv_Poring_Flag3 = (row["RecvPoringFlag3"].ToString() == "1") ? "ON" : "OFF";
                }

                //着信・メール
                if (Properties.Settings.Default.chk_tyakushin_mail == "1")
                {
                    // The notification targets, character codes and message titles for mail and
                    // FAX arrival are copied under chk_tyakushin_mail.
                    Properties.Settings.Default.Tsuuchi1 = row["Tsuuchi1"].ToString();
                    Properties.Settings.Default.Tsuuchi2 = row["Tsuuchi2"].ToString();
                    Properties.Settings.Default.Tsuuchi3 = row["Tsuuchi3"].ToString();
                    Properties.Settings.Default.Tsuuchi_Maddr_1 = row["Tsuuchi_Maddr_1"].ToString();
                    Properties.Settings.Default.Tsuuchi_Maddr_2 = row["Tsuuchi_Maddr_2"].ToString();
                    Properties.Settings.Default.Tsuuchi_Maddr_3 = row["Tsuuchi_Maddr_3"].ToString();
                    Properties.Settings.Default.MojiCode1 = row["MojiCode1"].ToString();
                    Properties.Settings.Default.MojiCode2 = row["MojiCode2"].ToString();
                    Properties.Settings.Default.MojiCode3 = row["MojiCode3"].ToString();
                    Properties.Settings.Default.Syurui1 = row["Syurui1"].ToString();
                    Properties.Settings.Default.Syurui2 = row["Syurui2"].ToString();
                    Properties.Settings.Default.Syurui3 = row["Syurui3"].ToString();
                    Properties.Settings.Default.Mail_Title = row["Mail_Title"].ToString();
                    Properties.Settings.Default.Mail_Title_FAX = row["Mail_Title_FAX"].ToString();
                    Properties.Settings.Default.Oshirase = row["Oshirase"].ToString();
                    Properties.Settings.Default.Oshirase_FAX = row["Oshirase_FAX"].ToString();
                    Properties.Settings.Default.chk_mail_tsuuchi_houhou = row["chk_mail_tsuuchi_houhou"].ToString();
                    Properties.Settings.Default.chk_fax_tenpu = row["chk_fax_tenpu"].ToString();
                }

                //共通設定
                if (row["client_access_flag"].ToString() == "1")
                {
                    // Common settings are applied regardless of any chk_* flag. A
                    // client_access_flag of "1" sets chk_access_seigen to "1"; any other value,
                    // NULL included, sets it to an empty string.
                    Properties.Settings.Default.chk_access_seigen = "1";
                }
                else
                {
                    Properties.Settings.Default.chk_access_seigen = "";
                }

                // m2f_Cmb_MojiCode and m2f_Mail are always copied. This mirrors the
                // common-settings UPDATE in CopyData_setting_from_BackupDB_to_CurrentDB, which
                // also runs without a flag check.
                Properties.Settings.Default.m2f_Cmb_MojiCode = row["m2f_Cmb_MojiCode"].ToString();
                Properties.Settings.Default.m2f_Mail = row["m2f_Mail"].ToString();

                //着信・ＬＩＮＥ
                if (Properties.Settings.Default.chk_tyakushin_line == "1")
                {
                    // The LINE notification values, access tokens included, are copied under
                    // chk_tyakushin_line.
                    Properties.Settings.Default.Line_Tsuuchi1 = row["Line_Tsuuchi1"].ToString();
                    Properties.Settings.Default.Line_Tsuuchi2 = row["Line_Tsuuchi2"].ToString();
                    Properties.Settings.Default.Line_Tsuuchi3 = row["Line_Tsuuchi3"].ToString();
                    Properties.Settings.Default.Line_AccessToken1 = row["Line_AccessToken1"].ToString();
                    Properties.Settings.Default.Line_AccessToken2 = row["Line_AccessToken2"].ToString();
                    Properties.Settings.Default.Line_AccessToken3 = row["Line_AccessToken3"].ToString();
                    Properties.Settings.Default.Line_Syurui1 = row["Line_Syurui1"].ToString();
                    Properties.Settings.Default.Line_Syurui2 = row["Line_Syurui2"].ToString();
                    Properties.Settings.Default.Line_Syurui3 = row["Line_Syurui3"].ToString();
                    Properties.Settings.Default.Line_Title = row["Line_Title"].ToString();
                    Properties.Settings.Default.Line_Title_FAX = row["Line_Title_FAX"].ToString();
                    Properties.Settings.Default.Line_Oshirase = row["Line_Oshirase"].ToString();
                    Properties.Settings.Default.Line_Oshirase_FAX = row["Line_Oshirase_FAX"].ToString();
                    Properties.Settings.Default.Line_chk_tsuuchi_houhou = row["Line_chk_tsuuchi_houhou"].ToString();
                }

                // Save persists the user-scoped settings. It is reached only if every column read
                // above succeeded; a missing column throws and skips it.
                Properties.Settings.Default.Save();

                blnOK = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // On any failure the in-memory settings may already hold some new values, but they
                // are not saved by this call.
                blnOK = false;
            }
            finally
            {
                // Runs on success and failure alike, so the .sdf connection is closed before the
                // method returns.
                cn.Close();
            }

            return blnOK;
        }

        //コピーされたdb_backupフォルダからデータをコピー
        //得意先マスター
        private bool CopyData_kokyaku_from_BackupDB_to_CurrentDB()
        {
            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds the local m_kokyaku table as a copy of the backup's m_kokyaku. The source
            // is db_backup\hd_fax_cti.sdf under the user's Documents folder
            // (SpecialFolder.Personal), the file DoWork downloads before calling any CopyData
            // method.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                // If the backup file is missing, the local table is left untouched and the method
                // returns false. DoWork ignores the result and goes on to the next table.
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            // Both connections open outside the try. If either Open throws, the exception leaves
            // this method and reaches DoWork's catch, which shows it and closes the dialog.
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            // Only the local connection has a transaction. The DELETE and every INSERT share it,
            // so a failure anywhere rolls everything back and the old rows remain.
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                // Reads every backup row into memory before the local table is touched.
                string sql1 = "SELECT * FROM m_kokyaku";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    // The using block already disposes the adapter; disposing it here first does
                    // no more than end its use one step earlier.
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM m_kokyaku";
                // Clearing the whole table first makes the result mirror the backup: rows removed
                // on the server disappear locally too, and re-inserting the same ids cannot
                // collide with old rows.
                cmd.ExecuteNonQuery();

                // With zero backup rows, the DELETE still commits and leaves the local table
                // empty.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    SqlCeParameter param_rownum = null;

                    //rownumはタイムスタンプの型の誤認識がおきるため、
                    //VarBinaryを指定したパラメータで書き込む
                    param_rownum = new SqlCeParameter("@rownum", SqlDbType.VarBinary, 8);
                    // The parameter is added once and reused for every row. Only its Value changes
                    // per INSERT, while CommandText is rebuilt each time with the other values
                    // inlined by sql_atai.
                    cmd.Parameters.Add(param_rownum);

                    // Each row is one INSERT on the shared command inside the same transaction.
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // Column values are embedded as SQL literals by sql_atai. id uses mode 2
                        // (unquoted when numeric), s_date uses mode 3 (quoted), and the rest use
                        // mode 1. Empty values and DBNull become the literal null. For example,
                        // text A'B is written as 'A''B'.
                        cmd.CommandText = "INSERT m_kokyaku (" + "\r\n" +
                        "id," + "\r\n" +
                        "name," + "\r\n" +
                        "name_kana," + "\r\n" +
                        "s_date," + "\r\n" +
                        "sex," + "\r\n" +
                        "corp_name," + "\r\n" +
                        "corp_name_kana," + "\r\n" +
                        "busyo," + "\r\n" +
                        "yakusyoku," + "\r\n" +
                        "renrakusaki," + "\r\n" +
                        "renraku_houhou," + "\r\n" +
                        "biko," + "\r\n" +
                        "yubin_no," + "\r\n" +
                        "jyusho1," + "\r\n" +
                        "jyusho2," + "\r\n" +
                        "tel1," + "\r\n" +
                        "tel2," + "\r\n" +
                        "tel3," + "\r\n" +
                        "fax," + "\r\n" +
                        "mobile," + "\r\n" +
                        "ip_tel," + "\r\n" +
                        "email," + "\r\n" +
                        "email2," + "\r\n" +
                        "url," + "\r\n" +
                        "pict_file," + "\r\n" +
                        "tegakimemo1," + "\r\n" +
                        "tegakimemo2," + "\r\n" +
                        "tegakimemo3," + "\r\n" +
                        "gazoutemp1," + "\r\n" +
                        "gazoutemp2," + "\r\n" +
                        "gazoutemp3," + "\r\n" +
                        "pdf1," + "\r\n" +
                        "pdf2," + "\r\n" +
                        "pdf3," + "\r\n" +
                        "rownum" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["name_kana"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["s_date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["sex"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["corp_name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["corp_name_kana"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["busyo"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["yakusyoku"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["renrakusaki"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["renraku_houhou"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["biko"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["yubin_no"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["jyusho1"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["jyusho2"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["tel1"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["tel2"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["tel3"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["fax"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["mobile"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["ip_tel"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["email"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["email2"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["url"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["pict_file"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["tegakimemo1"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["tegakimemo2"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["tegakimemo3"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["gazoutemp1"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["gazoutemp2"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["gazoutemp3"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["pdf1"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["pdf2"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["pdf3"].ToString(), 1) + ",\r\n" +
                            "@rownum" + "\r\n" +
                            ")\r\n";

                        // The value is taken from the backup row's rowver column and bound to
                        // @rownum, so the binary value is passed through without being turned into
                        // text.
                        cmd.Parameters["@rownum"].Value = ds1.Tables[0].Rows[i]["rowver"];

                        // A failing INSERT throws straight to the catch, where the whole table
                        // copy is rolled back.
                        cmd.ExecuteNonQuery();
                    }
                }

                // Commit runs only after every row has been inserted.
                tran.Commit();

                // The return inside the try still runs the finally block, which closes both
                // connections.
                return true;
            }
            catch (Exception ex)
            {
                // Rollback also undoes the DELETE, so the local table keeps its previous contents
                // when any INSERT fails.
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The caller gets false, and the user has already seen the error dialog.
                return false;
            }
            finally
            {
                // Both connections are closed whether the copy committed or rolled back. Closing
                // bkupcn releases the backup .sdf file.
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* 対応履歴をコピー*/
        private bool CopyData_taiou_rireki_from_BackupDB_to_CurrentDB()
        {
            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds local taiou_rireki from the backup with the same pattern as the m_kokyaku
            // copy: delete all rows, insert every backup row, all in one transaction.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM taiou_rireki";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                // The DELETE runs inside the transaction, so a later INSERT failure restores these
                // rows.
                cmd.CommandText = "DELETE FROM taiou_rireki";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    SqlCeParameter param_rownum = null;

                    param_rownum = new SqlCeParameter("@rownum", SqlDbType.VarBinary, 8);
                    // @rownum is bound once, as a VarBinary of length 8, and reused for every row.
                    cmd.Parameters.Add(param_rownum);

                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // All five data columns use mode 1, id included. The id therefore goes in
                        // as a quoted literal, not the unquoted numeric form that mode 2 produces
                        // for m_kokyaku.
                        cmd.CommandText = "INSERT taiou_rireki (" + "\r\n" +
                            "id," + "\r\n" +
                            "taiou_bi," + "\r\n" +
                            "kenmei," + "\r\n" +
                            "naiyou," + "\r\n" +
                            "status," + "\r\n" +
                            "rownum" + "\r\n" +
                            ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["taiou_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["naiyou"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["status"].ToString(), 1) + ",\r\n" +
                            "@rownum" + "\r\n" +
                            ")\r\n";

                        // Here the bound value comes from the backup row's rownum column.
                        cmd.Parameters["@rownum"].Value = ds1.Tables[0].Rows[i]["rownum"];

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* 状況をコピー*/
        private bool CopyData_status_from_BackupDB_to_CurrentDB()
        {
            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds m_status. No binary parameter is needed: both columns are inlined, and id
            // uses mode 2, so a numeric id such as 3 is written unquoted and a non-numeric id is
            // quoted.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM m_status";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM m_status";
                // Runs inside the transaction, so a later failed INSERT also restores these rows.
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // cmd has no parameters in this method, so CommandText alone defines each
                        // INSERT.
                        cmd.CommandText = "INSERT m_status (" + "\r\n" +
                        "id," + "\r\n" +
                        "status" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["status"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* 着信履歴をコピー*/
        private bool CopyData_tyakushinRireki_from_BackupDB_to_CurrentDB()
        {
            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds tyakushin_rireki. DoWork calls it only when cmb_douki_tyakushin is 同期する.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM tyakushin_rireki";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM tyakushin_rireki";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // The column list puts id last, and the VALUES list follows the same
                        // order; that shared order is what pairs each value with its column. Every
                        // value uses mode 1.
                        cmd.CommandText = "INSERT tyakushin_rireki (" + "\r\n" +
                        "taiou_bi," + "\r\n" +
                        "tel_no," + "\r\n" +
                        "jikyoku_tel_no," + "\r\n" +
                        "youto," + "\r\n" +
                        "id" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["taiou_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["tel_no"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["jikyoku_tel_no"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["youto"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["id"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* FAX履歴をコピー*/
        private bool CopyData_faxRireki_from_BackupDB_to_CurrentDB()
        {
            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds fax_rireki. It is called only when cmb_douki_fax is 同期する, the same setting
            // that lets the fax Inbox and SentItems files download.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM fax_rireki";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM fax_rireki";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // Pages and Size use mode 2. A value such as 3 is written unquoted, while
                        // "1,024" is quoted, because NumberStyles.Float does not accept group
                        // separators. The other ten columns are quoted text.
                        cmd.CommandText = "INSERT fax_rireki (" + "\r\n" +
                        "id," + "\r\n" +
                        "fax_bi," + "\r\n" +
                        "kbn," + "\r\n" +
                        "kenmei," + "\r\n" +
                        "fax_id," + "\r\n" +
                        "SX_FAX_No," + "\r\n" +
                        "RX_FAX_No," + "\r\n" +
                        "Pages," + "\r\n" +
                        "Size," + "\r\n" +
                        "DeviceName," + "\r\n" +
                        "TransmissionStart," + "\r\n" +
                        "TransmissionEnd" + "\r\n" +
                        ") VALUES (\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["fax_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["fax_id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["SX_FAX_No"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["RX_FAX_No"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Pages"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Size"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["DeviceName"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["TransmissionStart"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["TransmissionEnd"].ToString(), 1) + 
                            "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* メール→FAX履歴をコピー*/
        private bool CopyData_m2fRireki_from_BackupDB_to_CurrentDB()
        {
            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds m2f_rireki. It is called only when cmb_douki_m2f is 同期する, matching the m2f
            // INBOX and fax folders that the download pass fetches.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM m2f_rireki";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM m2f_rireki";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // Every column, Pages and Size included, is inlined with mode 1 as a
                        // quoted literal. The column list and the VALUES list have the same 26
                        // entries in the same order.
                        cmd.CommandText = "INSERT m2f_rireki (" + "\r\n" +
                        "m2f_bi," + "\r\n" +
                        "id," + "\r\n" +
                        "kbn," + "\r\n" +
                        "kenmei," + "\r\n" +
                        "uid," + "\r\n" +
                        "SX_MailAddr," + "\r\n" +
                        "RX_MailAddr," + "\r\n" +
                        "mail_box," + "\r\n" +
                        "fax_bi," + "\r\n" +
                        "fax_kbn," + "\r\n" +
                        "fax_kenmei," + "\r\n" +
                        "fax_id," + "\r\n" +
                        "SX_FAX_No," + "\r\n" +
                        "SX_FAX_Name," + "\r\n" +
                        "RX_FAX_No," + "\r\n" +
                        "RX_FAX_Name," + "\r\n" +
                        "doc_name," + "\r\n" +
                        "Pages," + "\r\n" +
                        "Size," + "\r\n" +
                        "priority," + "\r\n" +
                        "Device_ID," + "\r\n" +
                        "TransmissionStart," + "\r\n" +
                        "TransmissionEnd," + "\r\n" +
                        "status," + "\r\n" +
                        "ext_status," + "\r\n" +
                        "ext_status_code" + "\r\n" +
                        ") VALUES (\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["m2f_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["uid"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["SX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["RX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["mail_box"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["fax_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["fax_kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["fax_kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["fax_id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["SX_FAX_No"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["SX_FAX_Name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["RX_FAX_No"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["RX_FAX_Name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["doc_name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Pages"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Size"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["priority"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Device_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["TransmissionStart"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["TransmissionEnd"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["status"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["ext_status"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["ext_status_code"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* 外線番号をコピー*/
        private bool CopyData_gaisen_from_BackupDB_to_CurrentDB()
        {
            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds m_gaisen. DoWork calls this copy and the m_client_access copy on every run,
            // with no cmb_douki_* check.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM m_gaisen";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM m_gaisen";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // id uses mode 2; the three telephone and usage columns use mode 1.
                        cmd.CommandText = "INSERT m_gaisen (" + "\r\n" +
                        "id," + "\r\n" +
                        "gaisen_tel," + "\r\n" +
                        "daihyou_tel," + "\r\n" +
                        "youto" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["gaisen_tel"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["daihyou_tel"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["youto"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* クライアントアクセス設定をコピー*/
        private bool CopyData_ca_from_BackupDB_to_CurrentDB()
        {
            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds m_client_access from the backup. The related setting column is
            // client_access_flag, which read_setting_from_DB turns into chk_access_seigen.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM m_client_access";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM m_client_access";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // ip_addr, mac_addr and passwd are inserted as quoted text, with single
                        // quotes doubled by sql_atai; id uses mode 2.
                        cmd.CommandText = "INSERT m_client_access (" + "\r\n" +
                        "id," + "\r\n" +
                        "ip_addr," + "\r\n" +
                        "mac_addr," + "\r\n" +
                        "passwd" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["ip_addr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["mac_addr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["passwd"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* 設定をコピーする*/
        private bool CopyData_setting_from_BackupDB_to_CurrentDB()
        {

            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Unlike the other copies, this one updates the single local setting row with id '01'
            // instead of deleting and inserting. Columns outside the enabled groups therefore keep
            // their local values.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                // Only the backup row with id '01' is read. The local row must already exist,
                // because an UPDATE of a missing row changes nothing and raises no error.
                string sql1 = "SELECT * FROM setting WHERE id = '01'";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                // If the backup has no such row, no UPDATE runs, the empty transaction commits,
                // and the method still returns true.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    //ポップアップ
                    if (Properties.Settings.Default.chk_popup == "1")
                    {
                        // Each group is its own UPDATE and is sent only when its chk_* setting is
                        // "1". All groups run in one transaction, so a failure in a later group
                        // also undoes the earlier ones. trb_toumeido uses mode 2; an empty value
                        // becomes null, which read_setting_from_DB later turns into 100.
                        cmd.CommandText = "UPDATE setting SET\r\n" +
                        "popup_disp = " + sql_atai(ds1.Tables[0].Rows[0]["popup_disp"].ToString(), 1) + ",\r\n" +
                        "disp_posi_normal = " + sql_atai(ds1.Tables[0].Rows[0]["disp_posi_normal"].ToString(), 1) + ",\r\n" +
                        "disp_poji_mini = " + sql_atai(ds1.Tables[0].Rows[0]["disp_poji_mini"].ToString(), 1) + ",\r\n" +
                        "popupMini_box_argb = " + sql_atai(ds1.Tables[0].Rows[0]["popupMini_box_argb"].ToString(), 1) + ",\r\n" +
                        "popupMini_back_argb = " + sql_atai(ds1.Tables[0].Rows[0]["popupMini_back_argb"].ToString(), 1) + ",\r\n" +
                        "trb_toumeido = " + sql_atai(ds1.Tables[0].Rows[0]["trb_toumeido"].ToString(), 2) + ",\r\n" +
                        "chk_no_disp_on_fax = " + sql_atai(ds1.Tables[0].Rows[0]["chk_no_disp_on_fax"].ToString(), 1) + ",\r\n" +
                        "Toast_Title = " + sql_atai(ds1.Tables[0].Rows[0]["Toast_Title"].ToString(), 1) + ",\r\n" +
                        "Toast_tuuchi = " + sql_atai(ds1.Tables[0].Rows[0]["Toast_tuuchi"].ToString(), 1) + "\r\n" +
                        "WHERE id = '01'\r\n";
                        cmd.ExecuteNonQuery();
                    }

                    //着信・音声
                    if (Properties.Settings.Default.chk_tyakushin == "1")
                    {
                        // tou_saisei_kaisu and mitou_saisei_kaisu use mode 2, so "3" goes in as 3
                        // and an empty value as null.
                        cmd.CommandText = "UPDATE setting SET\r\n" +
                        "tyakushin_dousa = " + sql_atai(ds1.Tables[0].Rows[0]["tyakushin_dousa"].ToString(), 1) + ",\r\n" +
                        "tou_mess = " + sql_atai(ds1.Tables[0].Rows[0]["tou_mess"].ToString(), 1) + ",\r\n" +
                        "mitou_mess1 = " + sql_atai(ds1.Tables[0].Rows[0]["mitou_mess1"].ToString(), 1) + ",\r\n" +
                        "mitou_mess2 = " + sql_atai(ds1.Tables[0].Rows[0]["mitou_mess2"].ToString(), 1) + ",\r\n" +
                        "wav_file = " + sql_atai(ds1.Tables[0].Rows[0]["wav_file"].ToString(), 1) + ",\r\n" +
                        "tou_saisei_kaisu = " + sql_atai(ds1.Tables[0].Rows[0]["tou_saisei_kaisu"].ToString(), 2) + ",\r\n" +
                        "mitou_saisei_kaisu = " + sql_atai(ds1.Tables[0].Rows[0]["mitou_saisei_kaisu"].ToString(), 2) + "\r\n" +
                        "WHERE id = '01'\r\n";
                        cmd.ExecuteNonQuery();
                    }

                    //電話番号からのWeb検索
                    if (Properties.Settings.Default.chk_telno_kensaku == "1")
                    {
                        // The five Web-search check flags, site names and URL templates are
                        // written together under chk_telno_kensaku.
                        cmd.CommandText = "UPDATE setting SET\r\n" +
                        "chk_web_1 = " + sql_atai(ds1.Tables[0].Rows[0]["chk_web_1"].ToString(), 1) + ",\r\n" +
                        "chk_web_2 = " + sql_atai(ds1.Tables[0].Rows[0]["chk_web_2"].ToString(), 1) + ",\r\n" +
                        "chk_web_3 = " + sql_atai(ds1.Tables[0].Rows[0]["chk_web_3"].ToString(), 1) + ",\r\n" +
                        "chk_web_4 = " + sql_atai(ds1.Tables[0].Rows[0]["chk_web_4"].ToString(), 1) + ",\r\n" +
                        "chk_web_5 = " + sql_atai(ds1.Tables[0].Rows[0]["chk_web_5"].ToString(), 1) + ",\r\n" +
                        "site_1 = " + sql_atai(ds1.Tables[0].Rows[0]["site_1"].ToString(), 1) + ",\r\n" +
                        "site_2 = " + sql_atai(ds1.Tables[0].Rows[0]["site_2"].ToString(), 1) + ",\r\n" +
                        "site_3 = " + sql_atai(ds1.Tables[0].Rows[0]["site_3"].ToString(), 1) + ",\r\n" +
                        "site_4 = " + sql_atai(ds1.Tables[0].Rows[0]["site_4"].ToString(), 1) + ",\r\n" +
                        "site_5 = " + sql_atai(ds1.Tables[0].Rows[0]["site_5"].ToString(), 1) + ",\r\n" +
                        "url_str_1 = " + sql_atai(ds1.Tables[0].Rows[0]["url_str_1"].ToString(), 1) + ",\r\n" +
                        "url_str_2 = " + sql_atai(ds1.Tables[0].Rows[0]["url_str_2"].ToString(), 1) + ",\r\n" +
                        "url_str_3 = " + sql_atai(ds1.Tables[0].Rows[0]["url_str_3"].ToString(), 1) + ",\r\n" +
                        "url_str_4 = " + sql_atai(ds1.Tables[0].Rows[0]["url_str_4"].ToString(), 1) + ",\r\n" +
                        "url_str_5 = " + sql_atai(ds1.Tables[0].Rows[0]["url_str_5"].ToString(), 1) + "\r\n" +
                        "WHERE id = '01'\r\n";
                        cmd.ExecuteNonQuery();
                    }

                    //メールアカウント
                    if (Properties.Settings.Default.chk_mail_account == "1")
                    {
                        // All three mail accounts are written in one UPDATE. RecvPoring,
                        // RecvPoring2 and RecvPoring3 use mode 2. The RecvPoringFlag columns keep
                        // the raw database value, not the ON/OFF text that read_setting_from_DB
                        // derives from it.
                        cmd.CommandText = "UPDATE setting SET\r\n" +
                        "USER_NM = " + sql_atai(ds1.Tables[0].Rows[0]["USER_NM"].ToString(), 1) + ",\r\n" +
                        "Mail = " + sql_atai(ds1.Tables[0].Rows[0]["Mail"].ToString(), 1) + ",\r\n" +
                        "AccountKbn = " + sql_atai(ds1.Tables[0].Rows[0]["AccountKbn"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_Addr = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_Addr"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_Port = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_Port"].ToString(), 1) + ",\r\n" +
                        "SendSvr_Addr = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_Addr"].ToString(), 1) + ",\r\n" +
                        "SendSvr_Port = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_Port"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_SSL = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_SSL"].ToString(), 1) + ",\r\n" +
                        "SendSvr_SSL = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_SSL"].ToString(), 1) + ",\r\n" +
                        "SMTP_Auth_Houshiki = " + sql_atai(ds1.Tables[0].Rows[0]["SMTP_Auth_Houshiki"].ToString(), 1) + ",\r\n" +
                        "AccountNM = " + sql_atai(ds1.Tables[0].Rows[0]["AccountNM"].ToString(), 1) + ",\r\n" +
                        "MPasswd = " + sql_atai(ds1.Tables[0].Rows[0]["MPasswd"].ToString(), 1) + ",\r\n" +
                        "SMTP_Auth = " + sql_atai(ds1.Tables[0].Rows[0]["SMTP_Auth"].ToString(), 1) + ",\r\n" +
                        "IMAP4_AccountNM = " + sql_atai(ds1.Tables[0].Rows[0]["IMAP4_AccountNM"].ToString(), 1) + ",\r\n" +
                        "RecvPoring = " + sql_atai(ds1.Tables[0].Rows[0]["RecvPoring"].ToString(), 2) + ",\r\n" +
                        "RecvPoringFlag = " + sql_atai(ds1.Tables[0].Rows[0]["RecvPoringFlag"].ToString(), 1) + ",\r\n" +
                        "USER_NM2 = " + sql_atai(ds1.Tables[0].Rows[0]["USER_NM2"].ToString(), 1) + ",\r\n" +
                        "Mail2 = " + sql_atai(ds1.Tables[0].Rows[0]["Mail2"].ToString(), 1) + ",\r\n" +
                        "AccountKbn2 = " + sql_atai(ds1.Tables[0].Rows[0]["AccountKbn2"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_Addr2 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_Addr2"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_Port2 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_Port2"].ToString(), 1) + ",\r\n" +
                        "SendSvr_Addr2 = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_Addr2"].ToString(), 1) + ",\r\n" +
                        "SendSvr_Port2 = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_Port2"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_SSL2 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_SSL2"].ToString(), 1) + ",\r\n" +
                        "SendSvr_SSL2 = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_SSL2"].ToString(), 1) + ",\r\n" +
                        "SMTP_Auth_Houshiki2 = " + sql_atai(ds1.Tables[0].Rows[0]["SMTP_Auth_Houshiki2"].ToString(), 1) + ",\r\n" +
                        "AccountNM2 = " + sql_atai(ds1.Tables[0].Rows[0]["AccountNM2"].ToString(), 1) + ",\r\n" +
                        "MPasswd2 = " + sql_atai(ds1.Tables[0].Rows[0]["MPasswd2"].ToString(), 1) + ",\r\n" +
                        "SMTP_Auth2 = " + sql_atai(ds1.Tables[0].Rows[0]["SMTP_Auth2"].ToString(), 1) + ",\r\n" +
                        "IMAP4_AccountNM2 = " + sql_atai(ds1.Tables[0].Rows[0]["IMAP4_AccountNM2"].ToString(), 1) + ",\r\n" +
                        "RecvPoring2 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvPoring2"].ToString(), 2) + ",\r\n" +
                        "RecvPoringFlag2 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvPoringFlag2"].ToString(), 1) + ",\r\n" +
                        "USER_NM3 = " + sql_atai(ds1.Tables[0].Rows[0]["USER_NM3"].ToString(), 1) + ",\r\n" +
                        "Mail3 = " + sql_atai(ds1.Tables[0].Rows[0]["Mail3"].ToString(), 1) + ",\r\n" +
                        "AccountKbn3 = " + sql_atai(ds1.Tables[0].Rows[0]["AccountKbn3"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_Addr3 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_Addr3"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_Port3 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_Port3"].ToString(), 1) + ",\r\n" +
                        "SendSvr_Addr3 = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_Addr3"].ToString(), 1) + ",\r\n" +
                        "SendSvr_Port3 = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_Port3"].ToString(), 1) + ",\r\n" +
                        "RecvSvr_SSL3 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvSvr_SSL3"].ToString(), 1) + ",\r\n" +
                        "SendSvr_SSL3 = " + sql_atai(ds1.Tables[0].Rows[0]["SendSvr_SSL3"].ToString(), 1) + ",\r\n" +
                        "SMTP_Auth_Houshiki3 = " + sql_atai(ds1.Tables[0].Rows[0]["SMTP_Auth_Houshiki3"].ToString(), 1) + ",\r\n" +
                        "AccountNM3 = " + sql_atai(ds1.Tables[0].Rows[0]["AccountNM3"].ToString(), 1) + ",\r\n" +
                        "MPasswd3 = " + sql_atai(ds1.Tables[0].Rows[0]["MPasswd3"].ToString(), 1) + ",\r\n" +
                        "SMTP_Auth3 = " + sql_atai(ds1.Tables[0].Rows[0]["SMTP_Auth3"].ToString(), 1) + ",\r\n" +
                        "IMAP4_AccountNM3 = " + sql_atai(ds1.Tables[0].Rows[0]["IMAP4_AccountNM3"].ToString(), 1) + ",\r\n" +
                        "RecvPoring3 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvPoring3"].ToString(), 2) + ",\r\n" +
                        "RecvPoringFlag3 = " + sql_atai(ds1.Tables[0].Rows[0]["RecvPoringFlag3"].ToString(), 1) + "\r\n" +
                        "WHERE id = '01'\r\n";
                        cmd.ExecuteNonQuery();
                    }

                    //着信・メール
                    if (Properties.Settings.Default.chk_tyakushin_mail == "1")
                    {
                        // These notification columns fall under chk_tyakushin_mail. DoWork uses
                        // the same flag to decide whether to copy the M_SOUSHIN_BUNSHO, _FAX and
                        // _TOAST message tables.
                        cmd.CommandText = "UPDATE setting SET\r\n" +
                        "Tsuuchi1 = " + sql_atai(ds1.Tables[0].Rows[0]["Tsuuchi1"].ToString(), 1) + ",\r\n" +
                        "Tsuuchi2 = " + sql_atai(ds1.Tables[0].Rows[0]["Tsuuchi2"].ToString(), 1) + ",\r\n" +
                        "Tsuuchi3 = " + sql_atai(ds1.Tables[0].Rows[0]["Tsuuchi3"].ToString(), 1) + ",\r\n" +
                        "Tsuuchi_Maddr_1 = " + sql_atai(ds1.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString(), 1) + ",\r\n" +
                        "Tsuuchi_Maddr_2 = " + sql_atai(ds1.Tables[0].Rows[0]["Tsuuchi_Maddr_2"].ToString(), 1) + ",\r\n" +
                        "Tsuuchi_Maddr_3 = " + sql_atai(ds1.Tables[0].Rows[0]["Tsuuchi_Maddr_3"].ToString(), 1) + ",\r\n" +
                        "MojiCode1 = " + sql_atai(ds1.Tables[0].Rows[0]["MojiCode1"].ToString(), 1) + ",\r\n" +
                        "MojiCode2 = " + sql_atai(ds1.Tables[0].Rows[0]["MojiCode2"].ToString(), 1) + ",\r\n" +
                        "MojiCode3 = " + sql_atai(ds1.Tables[0].Rows[0]["MojiCode3"].ToString(), 1) + ",\r\n" +
                        "Syurui1 = " + sql_atai(ds1.Tables[0].Rows[0]["Syurui1"].ToString(), 1) + ",\r\n" +
                        "Syurui2 = " + sql_atai(ds1.Tables[0].Rows[0]["Syurui2"].ToString(), 1) + ",\r\n" +
                        "Syurui3 = " + sql_atai(ds1.Tables[0].Rows[0]["Syurui3"].ToString(), 1) + ",\r\n" +
                        "Mail_Title = " + sql_atai(ds1.Tables[0].Rows[0]["Mail_Title"].ToString(), 1) + ",\r\n" +
                        "Oshirase = " + sql_atai(ds1.Tables[0].Rows[0]["Oshirase"].ToString(), 1) + ",\r\n" +
                        "chk_mail_tsuuchi_houhou = " + sql_atai(ds1.Tables[0].Rows[0]["chk_mail_tsuuchi_houhou"].ToString(), 1) + ",\r\n" +
                        "Oshirase_FAX = " + sql_atai(ds1.Tables[0].Rows[0]["Oshirase_FAX"].ToString(), 1) + ",\r\n" +
                        "chk_fax_tenpu = " + sql_atai(ds1.Tables[0].Rows[0]["chk_fax_tenpu"].ToString(), 1) + ",\r\n" +
                        "Mail_Title_FAX = " + sql_atai(ds1.Tables[0].Rows[0]["Mail_Title_FAX"].ToString(), 1) + "\r\n" +
                        "WHERE id = '01'\r\n";
                        cmd.ExecuteNonQuery();
                    }

                    //共通設定
                    cmd.CommandText = "UPDATE setting SET\r\n" +
                    "client_access_flag = " + sql_atai(ds1.Tables[0].Rows[0]["client_access_flag"].ToString(), 1) + ",\r\n" +
                    "m2f_Cmb_MojiCode = " + sql_atai(ds1.Tables[0].Rows[0]["m2f_Cmb_MojiCode"].ToString(), 1) + ",\r\n" +
                    "m2f_Mail = " + sql_atai(ds1.Tables[0].Rows[0]["m2f_Mail"].ToString(), 1) + "\r\n" +
                    "WHERE id = '01'\r\n";
                    // The common columns are written without any flag check. This mirrors
                    // read_setting_from_DB, which also reads them unconditionally.
                    cmd.ExecuteNonQuery();

                    //着信・ＬＩＮＥ
                    if (Properties.Settings.Default.chk_tyakushin_line == "1")
                    {
                        // LINE settings are written under chk_tyakushin_line, the same flag that
                        // gates the two LINE message-table copies in DoWork.
                        cmd.CommandText = "UPDATE setting SET\r\n" +
                        "Line_Tsuuchi1 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Tsuuchi1"].ToString(), 1) + ",\r\n" +
                        "Line_Tsuuchi2 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Tsuuchi2"].ToString(), 1) + ",\r\n" +
                        "Line_Tsuuchi3 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Tsuuchi3"].ToString(), 1) + ",\r\n" +
                        "Line_AccessToken1 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_AccessToken1"].ToString(), 1) + ",\r\n" +
                        "Line_AccessToken2 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_AccessToken2"].ToString(), 1) + ",\r\n" +
                        "Line_AccessToken3 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_AccessToken3"].ToString(), 1) + ",\r\n" +
                        "Line_Syurui1 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Syurui1"].ToString(), 1) + ",\r\n" +
                        "Line_Syurui2 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Syurui2"].ToString(), 1) + ",\r\n" +
                        "Line_Syurui3 = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Syurui3"].ToString(), 1) + ",\r\n" +
                        "Line_Title = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Title"].ToString(), 1) + ",\r\n" +
                        "Line_Oshirase = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Oshirase"].ToString(), 1) + ",\r\n" +
                        "Line_chk_tsuuchi_houhou = " + sql_atai(ds1.Tables[0].Rows[0]["Line_chk_tsuuchi_houhou"].ToString(), 1) + ",\r\n" +
                        "Line_Oshirase_FAX = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Oshirase_FAX"].ToString(), 1) + ",\r\n" +
                        "Line_Title_FAX = " + sql_atai(ds1.Tables[0].Rows[0]["Line_Title_FAX"].ToString(), 1) + "\r\n" +
                        "WHERE id = '01'\r\n";
                        cmd.ExecuteNonQuery();
                    }





                }

                // One commit covers every group's UPDATE.
                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* メッセージ設定-メールをコピーする*/
        private bool CopyData_setting_message_from_BackupDB_to_CurrentDB()
        {

            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Rebuilds M_SOUSHIN_BUNSHO. DoWork calls it only when cmb_douki_settei is 次の項目は同期する
            // and chk_tyakushin_mail is "1".
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM M_SOUSHIN_BUNSHO";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // Ins_Date and Upd_Date use mode 3, which quotes the value's ToString text
                        // unchanged. For a DateTime column that text follows the current culture's
                        // date and time pattern. The other four columns are quoted text.
                        cmd.CommandText = "INSERT M_SOUSHIN_BUNSHO (" + "\r\n" +
                        "BUNSHO_ID," + "\r\n" +
                        "Kenmei," + "\r\n" +
                        "Honbun," + "\r\n" +
                        "Ins_Date," + "\r\n" +
                        "Upd_Date," + "\r\n" +
                        "Send_Mode" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Send_Mode"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* メッセージ設定-FAXをコピーする*/
        private bool CopyData_setting_message_fax_from_BackupDB_to_CurrentDB()
        {

            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Same delete-and-insert copy for M_SOUSHIN_BUNSHO_FAX, with the same six columns and
            // modes as the mail message table.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM M_SOUSHIN_BUNSHO_FAX";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO_FAX";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        cmd.CommandText = "INSERT M_SOUSHIN_BUNSHO_FAX (" + "\r\n" +
                        "BUNSHO_ID," + "\r\n" +
                        "Kenmei," + "\r\n" +
                        "Honbun," + "\r\n" +
                        "Ins_Date," + "\r\n" +
                        "Upd_Date," + "\r\n" +
                        "Send_Mode" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Send_Mode"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* メッセージ設定-トーストをコピーする*/
        private bool CopyData_setting_message_toast_from_BackupDB_to_CurrentDB()
        {

            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Copy for M_SOUSHIN_BUNSHO_TOAST. It adds the byou column after Send_Mode, written as
            // a quoted mode-1 literal.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM M_SOUSHIN_BUNSHO_TOAST";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO_TOAST";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        cmd.CommandText = "INSERT M_SOUSHIN_BUNSHO_TOAST (" + "\r\n" +
                        "BUNSHO_ID," + "\r\n" +
                        "Kenmei," + "\r\n" +
                        "Honbun," + "\r\n" +
                        "Ins_Date," + "\r\n" +
                        "Upd_Date," + "\r\n" +
                        "Send_Mode," + "\r\n" +
                        "byou" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Send_Mode"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["byou"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* メッセージ設定-ＬＩＮＥをコピーする*/
        private bool CopyData_setting_message_line_from_BackupDB_to_CurrentDB()
        {

            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Copy for M_SOUSHIN_BUNSHO_LINE, gated in DoWork by chk_tyakushin_line. This table
            // has five columns and no Send_Mode.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM M_SOUSHIN_BUNSHO_LINE";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO_LINE";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        cmd.CommandText = "INSERT M_SOUSHIN_BUNSHO_LINE (" + "\r\n" +
                        "BUNSHO_ID," + "\r\n" +
                        "Kenmei," + "\r\n" +
                        "Honbun," + "\r\n" +
                        "Ins_Date," + "\r\n" +
                        "Upd_Date" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* メッセージ設定-FAX(ＬＩＮＥ)をコピーする*/
        private bool CopyData_setting_message_fax_line_from_BackupDB_to_CurrentDB()
        {

            //backupフォルダはどこにあるか
            string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Copy for M_SOUSHIN_BUNSHO_FAX_LINE, with the same five columns as the LINE message
            // table.
            string init_db_path = init_path + "\\Hikari FAX Denwa CTI Client\\db_backup\\hd_fax_cti.sdf"; ;

            //ファイルが無い場合はそのまま抜ける
            if (!File.Exists(init_db_path))
            {
                return false;
            }

            SqlCeConnection bkupcn = new SqlCeConnection("Data Source=" + init_db_path);
            bkupcn.Open();

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data);
            cn.Open();

            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                string sql1 = "SELECT * FROM M_SOUSHIN_BUNSHO_FAX_LINE";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter Adapter1 = new SqlCeDataAdapter(sql1, bkupcn))
                {
                    Adapter1.Fill(ds1);
                    Adapter1.Dispose();
                }

                //既存のレコードを削除
                cmd.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO_FAX_LINE";
                cmd.ExecuteNonQuery();

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        cmd.CommandText = "INSERT M_SOUSHIN_BUNSHO_FAX_LINE (" + "\r\n" +
                        "BUNSHO_ID," + "\r\n" +
                        "Kenmei," + "\r\n" +
                        "Honbun," + "\r\n" +
                        "Ins_Date," + "\r\n" +
                        "Upd_Date" + "\r\n" +
                        ") VALUES (" +
                            sql_atai(ds1.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds1.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + "\r\n" +
                            ")\r\n";

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                }

                if (bkupcn != null)
                {
                    bkupcn.Close();
                }
            }
        }

        /* *********************************************
         * ＳＱＬ文格納用パラメータ値整理
         * atai が空白の場合、nullを返す
         * Mode
         * 1: 文字列型　前後にシングルクォートを入れる
         * 2: 数値型　数値でない場合は文字列型として扱う
         * 3: 日付型　前後にシングルクォートを入れる
         * 4: 日時型　年月日を取り出し、前後にシングルクォートを入れる
         * ********************************************/
        private string sql_atai(object atai, int mode)
        {
            // Returns text ready to paste into SQL as a literal. Worked cases: ("A'B",1) gives
            // 'A''B'; ("12.5",2) gives 12.5; ("abc",2) gives 'abc'; ("   ",any) gives null.
            string ret = "";

            // Whitespace-only text also counts as empty, because TrimEnd strips it. DBNull reaches
            // this method as "" through the callers' ToString, so NULL columns are written back as
            // SQL null.
            if (atai == null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                //文字列が0桁の場合、null値をセットする
                return "null";
            }

            //シングルクォートをエスケープする
            string wk_atai = atai.ToString().Replace("'", "''");

            switch (mode)
            {
                case 1:
                    ret = "'" + wk_atai + "'";
                    break;

                case 2:
                    double wk_num;
                    // InvariantCulture requires '.' as the decimal point. "1.5" is numeric, while
                    // "1,5" is quoted. Exponent forms such as "1e3" also parse and are written
                    // unquoted as 1e3.
                    if (double.TryParse(atai.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out wk_num))
                    {
                        // The raw text is written here instead of wk_atai. Text that parses as a
                        // double contains no quote to escape.
                        ret = atai.ToString();
                    }
                    else
                    {
                        ret = "'" + wk_atai + "'";
                    }
                    break;

                case 3:
                    ret = "'" + wk_atai + "'";
                    break;

                case 4:
                    // DateTime.Parse throws FormatException on text it cannot read, and the
                    // exception reaches the caller's catch. ToShortDateString drops the time part
                    // and uses the current culture's date pattern.
                    DateTime wk_date = DateTime.Parse(atai.ToString());
                    ret = "'" + wk_date.ToShortDateString().ToString().Replace("'", "''") + "'";
                    break;

                default:
                    // Any other mode is handled like mode 1.
                    ret = "'" + wk_atai + "'";
                    break;
            }
            return ret;
        }

        /* パスが指定フォルダの配下にあるか */
        private static bool is_in_folder(string path, string folder)
        {
            // Adding exactly one trailing backslash makes the prefix match whole folder names. For
            // folder C:\A\B, C:\A\B\x.txt matches but C:\A\BC\x.txt does not. GetFullPath also
            // resolves . and .. segments, so C:\A\B\..\C\x.txt becomes C:\A\C\x.txt and fails.
            string full_folder = Path.GetFullPath(folder.TrimEnd('\\') + "\\");
            // The comparison ignores case, as Windows paths do.
            return Path.GetFullPath(path).StartsWith(full_folder, StringComparison.OrdinalIgnoreCase);
        }

        /* ロード */
        private void WCF_Connect_Load(object sender, EventArgs e)
        {
            // Gives the dialog keyboard focus as it loads, before Shown sends the request.
            this.Focus();
        }

        /// <summary>
        /// Runs on the worker thread and performs the whole sync in order: connect, download,
        /// delete, import tables, load settings, close. Every control access goes through
        /// this.Invoke, which runs the delegate on the UI thread and waits for it, because WinForms
        /// controls may only be touched from the thread that created them. An exception escaping
        /// these steps ends in the final catch.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //ラベルを変更
                this.Invoke(new Action(() =>
                {
                    label1.Text = "CTIサーバーからファイルをコピーしています。";
                }));
                // Without a server address, the worker returns before any channel is created. The
                // dialog stays open showing the copy label.
                if (string.IsNullOrEmpty(svr_addr))
                {
                    Logs_MessageBox.Show("CTIサーバーアドレスが設定されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Cursor.Current is set from the worker thread for the duration of the network and
                // database work, and is set back to Default before each close.
                Cursor.Current = Cursors.WaitCursor;

                // The service is reached over plain HTTP on port 55315, at a fixed service path
                // appended to svr_addr.
                EndpointAddress address = new EndpointAddress("http://" + svr_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");

                System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                // 2147483647 is int.MaxValue, the largest MaxReceivedMessageSize, so large file
                // streams are not rejected for size. Streamed mode lets GetStream deliver the file
                // body as it arrives instead of buffering the whole message, and SendTimeout
                // allows ten minutes per call.
                binding.MaxReceivedMessageSize = 2147483647;
                binding.SendTimeout = TimeSpan.Parse("00:10:00");
                binding.TransferMode = TransferMode.Streamed;

                // One channel is created and used for GetItem and for every GetStream call. It is
                // closed after both file passes.
                var channel = ChannelFactory<Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel>.CreateChannel(binding, address);

                string document_path = "";

                // GetItem's MyDocument is the server's documents folder. Every server path is
                // rebased onto it before it is requested.
                Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference.ItemInfo itemInfo = channel.GetItem();

                document_path = itemInfo.MyDocument;

                //コピー元パス
                string cti_path = sock.receive_jsondata;

                // An empty reply skips both file passes, but the table imports below still run
                // against whatever db_backup is already on disk.
                if (!string.IsNullOrEmpty(cti_path))
                {
                    // dt holds the server's file list. Its path, cre_date, upd_date, acc_date and
                    // length columns are read below.
                    System.Data.DataTable dt = JSON_to_DataTable(cti_path);

                    // With no rows, including the empty table that a failed parse produces,
                    // nothing is downloaded or deleted.
                    if (dt.Rows.Count > 0)
                    {
                        //CTIファイルがあるフォルダー
                        string init_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                        // The local list is taken before any download, so files fetched in this
                        // run are not candidates for the delete pass. The [CHK_CTI_FOLDER] marker
                        // leaves local mail folders out of the list.
                        System.Data.DataTable dt_cti_list = get_File_Ichiran(init_path + "\\Hikari FAX Denwa CTI Client", "[CHK_CTI_FOLDER]");

                        this.Invoke(new Action(() =>
                        {
                            // The bar runs from 0 to Count-1 because its Value is set to the loop
                            // index i. With a single row, both ends are 0.
                            progressBar1.Maximum = dt.Rows.Count - 1;
                            progressBar1.Minimum = 0;
                        }));

                        // Each server path is rebased from its \Hikari segment onto MyDocument.
                        // With MyDocument E:\Docs and path C:\Srv\Hikari FAX Denwa
                        // CTI\fax\Inbox\a.tif, cti_path_1 becomes E:\Docs\Hikari FAX Denwa
                        // CTI\fax\Inbox\a.tif. A path without \Hikari makes Substring throw, which
                        // ends the run in the catch.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            //相手側のパスを取得
                            string cti_path_1 = dt.Rows[i]["path"].ToString();

                            //サーバから取得した中でファイルの文字列に、
                            //サーバー側から受け取ったパスの文字列を加える
                            cti_path_1 = document_path + cti_path_1.Substring(cti_path_1.IndexOf("\\Hikari"));

                            // Thumbs.db anywhere in the path is never downloaded.
                            if (cti_path_1.IndexOf("Thumbs.db") < 0)
                            {
                                bool blnOK = false;

                                // db_backup files are always fetched, whatever the cmb_douki_*
                                // choices, because the table imports below read the downloaded
                                // hd_fax_cti.sdf.
                                if (cti_path_1.IndexOf("\\db_backup\\") >= 0)
                                {
                                    blnOK = true;
                                }
                                else
                                {
                                    // Each category is fetched only when its combo setting equals
                                    // 同期する: customer attachments (gazoutemp, picture, tegaki,
                                    // pdf), fax Inbox and SentItems, and m2f INBOX and fax. One
                                    // match is enough, because these checks only ever set blnOK to
                                    // true. Matching is case-sensitive, so \fax\inbox\ does not
                                    // match.
                                    if ((Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                                        && (cti_path_1.IndexOf("\\gazoutemp\\") >= 0 || cti_path_1.IndexOf("\\picture\\") >= 0
                                            || cti_path_1.IndexOf("\\tegaki\\") >= 0 || cti_path_1.IndexOf("\\pdf\\") >= 0))
                                    {
                                        blnOK = true;
                                    }

                                    if ((Properties.Settings.Default.cmb_douki_fax == "同期する")
                                        && (cti_path_1.IndexOf("\\fax\\Inbox\\") >= 0 || cti_path_1.IndexOf("\\fax\\SentItems\\") >= 0))
                                    {
                                        blnOK = true;
                                    }

                                    if ((Properties.Settings.Default.cmb_douki_m2f == "同期する")
                                        && ((cti_path_1.IndexOf("\\m2f\\INBOX\\") >= 0) || (cti_path_1.IndexOf("\\m2f\\fax\\") >= 0)))
                                    {
                                        blnOK = true;
                                    }
                                }

                                if (blnOK == true)
                                {
                                    //ダウンロードするかのフラグ
                                    bool wk_chk_flag = false;

                                    // Maps the server path onto the local client folder by
                                    // dropping everything up to and including the text Hikari FAX
                                    // Denwa CTI. E:\Docs\Hikari FAX Denwa CTI\fax\Inbox\a.tif
                                    // becomes the local Documents folder plus \Hikari FAX Denwa
                                    // CTI Client\fax\Inbox\a.tif.
                                    string my_path = init_path + "\\Hikari FAX Denwa CTI Client" + cti_path_1.Substring(cti_path_1.IndexOf("Hikari FAX Denwa CTI")).
                                        Replace("Hikari FAX Denwa CTI", "");

                                    // A path with .. segments, such as ...\Hikari FAX Denwa
                                    // CTI\..\..\x.txt, resolves outside the client folder after
                                    // GetFullPath. Such paths are not downloaded.
                                    if (!is_in_folder(my_path, init_path + "\\Hikari FAX Denwa CTI Client"))
                                    {
                                        //同期フォルダ外のパスはダウンロードしない
                                        wk_chk_flag = false;
                                    }
                                    else if (System.IO.File.Exists(my_path))
                                    {
                                        // A local file is kept when its last write time equals the
                                        // server's upd_date and its length matches, compared as
                                        // text (for example "2048" == "2048"). The download below
                                        // sets the local write time from the same parsed upd_date
                                        // string, so a file fetched in an earlier run compares
                                        // equal. A difference in either value triggers a fresh
                                        // download.
                                        System.IO.FileInfo fi = new System.IO.FileInfo(my_path);

                                        //最終更新日とファイルの長さが等しい場合、ダウンロードしない
                                        //等しくない場合、ダウンロードする
                                        if ((System.IO.File.GetLastWriteTime(my_path) == DateTime.Parse(dt.Rows[i]["upd_date"].ToString()))
                                            && (dt.Rows[i]["length"].ToString() == fi.Length.ToString()))
                                        {
                                            wk_chk_flag = false;
                                        }
                                        else
                                        {
                                            //１件のファイルをダウンロードし、書き込む
                                            wk_chk_flag = true;
                                        }
                                    }
                                    else
                                    {
                                        //１件のファイルをダウンロードし、書き込む
                                        wk_chk_flag = true;
                                    }

                                    if (wk_chk_flag == true)
                                    {
                                        // GetStream returns the server file as a stream. The
                                        // stream is written to disk and closed before the
                                        // timestamps are set.
                                        System.IO.Stream _data = channel.GetStream(cti_path_1);

                                        DownloadFileTo(_data, my_path);

                                        _data.Close();
                                        _data.Dispose();

                                        // Timestamps are set after the write, because writing
                                        // would otherwise leave the current time as LastWriteTime.
                                        // Copying upd_date is what lets the skip check above
                                        // succeed on the next run. The strings are parsed with
                                        // DateTime.Parse in the current culture.
                                        System.IO.File.SetCreationTime(my_path, DateTime.Parse(dt.Rows[i]["cre_date"].ToString()));
                                        System.IO.File.SetLastWriteTime(my_path, DateTime.Parse(dt.Rows[i]["upd_date"].ToString()));
                                        System.IO.File.SetLastAccessTime(my_path, DateTime.Parse(dt.Rows[i]["acc_date"].ToString()));
                                    }
                                }
                            }
                            this.Invoke(new Action(() =>
                            {
                                // Progress is updated for every row, whether it was skipped or
                                // downloaded, so the bar reaches Count-1 on the last row.
                                progressBar1.Value = i;
                            }));
                        }

                        //CTI側にないファイルを削除
                        for (int i = 0; i < dt_cti_list.Rows.Count; i++)
                        {
                            //クライアント側のパスを見る
                            string file_path = dt_cti_list.Rows[i]["path"].ToString().Replace('/', '\\');

                            string my_path = "";

                            // Thumbs.db files are never deleted. file_path had '/' replaced with
                            // '\' just above, so the backslash-based folder checks below match.
                            if (file_path.IndexOf("Thumbs.db") < 0)
                            {
                                bool blnOK = false;

                                if (file_path.IndexOf("\\db_backup\\") >= 0)
                                {
                                    //db_backupは削除しない
                                    blnOK = false;
                                }
                                else
                                {
                                    // The same category gates as in the download pass decide which
                                    // local files may be deleted. Files in disabled categories, or
                                    // in any other folder, are never removed.
                                    if ((Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                                        && (file_path.IndexOf("\\gazoutemp\\") >= 0 || file_path.IndexOf("\\picture\\") >= 0
                                            || file_path.IndexOf("\\tegaki\\") >= 0 || file_path.IndexOf("\\pdf\\") >= 0))
                                    {
                                        blnOK = true;
                                    }

                                    if ((Properties.Settings.Default.cmb_douki_fax == "同期する")
                                        && (file_path.IndexOf("\\fax\\Inbox\\") >= 0 || file_path.IndexOf("\\fax\\SentItems\\") >= 0))
                                    {
                                        blnOK = true;
                                    }

                                    if ((Properties.Settings.Default.cmb_douki_m2f == "同期する")
                                        && ((file_path.IndexOf("\\m2f\\INBOX\\") >= 0) || (file_path.IndexOf("\\m2f\\fax\\") >= 0)))
                                    {
                                        blnOK = true;
                                    }
                                }

                                if (blnOK == true)
                                {
                                    // Rebuilds the server-side fragment from the local path.
                                    // ...\Hikari FAX Denwa CTI Client\fax\Inbox\a.tif becomes
                                    // \Hikari FAX Denwa CTI\fax\Inbox\a.tif, the form server paths
                                    // take below their own root.
                                    my_path = "\\Hikari FAX Denwa CTI" + file_path.Substring(file_path.IndexOf("Hikari FAX Denwa CTI Client")).Replace("Hikari FAX Denwa CTI Client", "");

                                    // DataTable.Select with LIKE '%fragment%' finds every server
                                    // path that contains the fragment. Single quotes are doubled
                                    // for the filter syntax. A local file whose fragment appears
                                    // in any server path counts as present on the server.
                                    System.Data.DataRow[] work_row = dt.Select("path like '%" + my_path.Replace("'", "''") + "%'");

                                    // No matching server row means the server no longer lists the
                                    // file, so the local copy is deleted. The Exists check covers
                                    // a file that was removed after the list was taken.
                                    if (work_row.Length == 0)
                                    {
                                        if (System.IO.File.Exists(file_path))
                                        {
                                            System.IO.File.Delete(file_path);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The channel is closed before the imports, which use only the local databases.
                channel.Close();

                this.Invoke(new Action(() =>
                {
                    label1.Text = "コピーしたファイルから必要なデータをインポートしています。";
                    // The bar is filled before the database imports, which report no progress of
                    // their own.
                    progressBar1.Value = progressBar1.Maximum;
                }));

                // Imports run after the file passes, so they read the db_backup\hd_fax_cti.sdf
                // just downloaded. Return values are ignored: a failed table copy shows its own
                // error dialog, and the remaining copies still run.
                if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                {
                    CopyData_kokyaku_from_BackupDB_to_CurrentDB();
                    CopyData_taiou_rireki_from_BackupDB_to_CurrentDB();
                    CopyData_status_from_BackupDB_to_CurrentDB();
                }

                if (Properties.Settings.Default.cmb_douki_tyakushin == "同期する")
                {
                    CopyData_tyakushinRireki_from_BackupDB_to_CurrentDB();
                }

                if (Properties.Settings.Default.cmb_douki_fax == "同期する")
                {
                    CopyData_faxRireki_from_BackupDB_to_CurrentDB();
                }

                if (Properties.Settings.Default.cmb_douki_m2f == "同期する")
                {
                    CopyData_m2fRireki_from_BackupDB_to_CurrentDB();
                }

                // Setting sync uses its own combo value, 次の項目は同期する. The setting row is updated
                // first. The message tables follow only for the notification channels enabled by
                // chk_tyakushin_mail and chk_tyakushin_line.
                if (Properties.Settings.Default.cmb_douki_settei == "次の項目は同期する")
                {
                    CopyData_setting_from_BackupDB_to_CurrentDB();

                    if (Properties.Settings.Default.chk_tyakushin_mail == "1")
                    {
                        CopyData_setting_message_from_BackupDB_to_CurrentDB();
                        CopyData_setting_message_fax_from_BackupDB_to_CurrentDB();
                        CopyData_setting_message_toast_from_BackupDB_to_CurrentDB();
                    }

                    if (Properties.Settings.Default.chk_tyakushin_line == "1")
                    {
                        CopyData_setting_message_line_from_BackupDB_to_CurrentDB();
                        CopyData_setting_message_fax_line_from_BackupDB_to_CurrentDB();
                    }
                }

                // Trunk numbers and client-access entries are imported on every run.
                CopyData_gaisen_from_BackupDB_to_CurrentDB();
                CopyData_ca_from_BackupDB_to_CurrentDB();

                // read_setting_from_DB must run after the setting import, so that
                // Properties.Settings.Default picks up the values just written to the local
                // setting row.
                if (read_setting_from_DB() == false)
                {
                    Logs_MessageBox.Show("CTIサーバーとの同期処理に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cursor.Current = Cursors.Default;

                    // Form.Close must run on the UI thread, so the worker calls it through Invoke.
                    this.Invoke(new Action(() =>
                    {
                        this.Close();
                    }));
                }


                // Reached once the imports and the settings load are done; the dialog then closes
                // itself from the UI thread.
                Cursor.Current = Cursors.Default;
                this.Invoke(new Action(() =>
                {
                    this.Close();
                }));
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, such as a WCF fault, a server path without
                // \Hikari or a failed database Open, is shown on the UI thread and closes the
                // dialog. Files already written and table copies already committed stay as they
                // are.
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Cursor.Current = Cursors.Default;

                    this.Close();
                }));
            }
        }
    }
}
