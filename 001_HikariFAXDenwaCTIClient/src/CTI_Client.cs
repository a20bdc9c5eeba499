/*
 * Keeps local history tables in step with a central server and downloads each record's files. Each
 * insert_update_* method turns a JSON payload into a DataTable and asks the WCF FAX service for
 * its document folder root. For every row it checks the local SQL Server Compact table for the
 * (id, m2f_bi) or (id, fax_bi) pair and then inserts or updates the row. It then builds server and
 * client file paths, confirms the client path resolves inside the expected folder, and streams the
 * file down through a fresh service channel. The first failure stops the pass with false, and rows
 * already written stay in the table.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Microsoft.VisualBasic;
using System.Net.Mail;
using System.Threading;
using GhostscriptSharp;

using System.Data;
using System.Data.SqlServerCe;
using System.ServiceModel;
using Microsoft.Win32;
using MailKit.Net.Smtp;
using MailKit.Net.Pop3;
using MimeKit;

using Newtonsoft.Json;

using Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference;
using System.ServiceModel.Channels;
using System.Security.Cryptography;
using System.Web;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Runtime.Serialization.Json;

namespace Hikari_FAX_Denwa_CTI_Client
{
    // Form
    public partial class CTI_Client : Form {

        #region work variables
        /// <summary>
        /// These three System.Timers.Timer fields raise Elapsed on a thread-pool thread unless a
        /// SynchronizingObject is set, so their handlers cannot touch controls directly.
        /// </summary>
        private System.Timers.Timer timer_mail2;
        private System.Timers.Timer timer_mail3;
        private System.Timers.Timer timer_mail;
        // プロパティ用のフォームを作成
        Kokyaku f;
        /// <summary>
        /// Like the Kokyaku field above, these form references have no initializers, so each stays
        /// null until something assigns it.
        /// </summary>
        Settei fs;
        License fl;
        TyakushinRireki ft;
        MailRireki fm;
        /// <summary>
        /// This is public, unlike the other form references, so code outside this class can reach
        /// the WCF_Connect instance.
        /// </summary>
        public Hikari_FAX_Denwa_CTI_Popup_Client.WCF_Connect fwcf;
        FaxRireki fx;
        m2f_Rireki fm2f;
        Wizrad_CSV fie;
        Wizrad_DB fdb;
        m2f_FAX_Send fm2ff;
        InputPasswd fpwd;
        /// <summary>
        /// Each constant is 16 characters long; with one byte per character that matches the
        /// 16-byte AES block size an IV must have.
        /// </summary>
        private const string AesIV = "YOUR_AES_IV_16CH";
        private const string AesKey = "YOUR_AES_KEY_16C";
        #endregion

        #region controls
        /// <summary>
        /// A Windows Forms timer, unlike the System.Timers fields above, raises Tick on the UI
        /// thread.
        /// </summary>
        private System.Windows.Forms.Timer timerServerStart;
        private Panel panel8;
        public Button butClsLog;
        private Panel panel3;
        private Button butSend;
        private Panel panel4;
        private Label labelRead;
        private Panel panel5;
        private Label labelLog;
        private Panel panel6;
        private Button butClsWrite;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// These three text boxes are public, so other classes can write into them directly.
        /// </summary>
        public TextBox textBoxWrite;
        public TextBox textBoxLog;
        public TextBox textBoxRead;
        private Panel panel7;
        public Button butClsRead;
        public Button butStop;
        public Button butStart;
        private GroupBox groupBox2;
        private PictureBox picIndicator;
        private Panel panel1;
        private GroupBox groupBox3;
        public TextBox textBoxPortNo;
        private Label label2;
        private Label label1;
        public TextBox textBoxIp;
        private GroupBox groupBox1;
        private RadioButton radioClient;
        private RadioButton radioServer;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 着信履歴ToolStripMenuItem;
        private ToolStripMenuItem メール履歴表示ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 最前面に表示ToolStripMenuItem;
        private ToolStripMenuItem ライセンス登録ToolStripMenuItem;
        private ToolStripMenuItem 設定ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 終了ToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem 顧客情報登録ToolStripMenuItem;
        private ToolStripMenuItem サーバーとの同期処理ToolStripMenuItem;
        private ToolStripMenuItem バージョンToolStripMenuItem;
        private ToolStripMenuItem オンラインヘルプToolStripMenuItem;
        private ToolStripMenuItem サーバーへ再接続ToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem ライセンス購入ToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem6;
        #endregion

        #region m2f fax relative functions
        /// <summary>
        /// m2f FAX データのINSERT/UPDATE処理
        /// </summary>
        /// <param name="json_data"></param>
        /// <returns></returns>
        private bool insert_update_m2f_data(string json_data)
        {
            // This stays false unless the JSON is non-empty and every row is stored and its files
            // copied.
            bool result = false;

            // Every return path below sets the cursor back to Default before leaving.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // An empty or null payload skips all work and returns false.
                if(!String.IsNullOrEmpty(json_data))
                {
                    DataTable dt = JSON_to_DataTable(json_data);
                    // A payload with zero rows opens no channel and skips to result = true, so an
                    // empty table counts as success.
                    if(dt.Rows.Count>0)
                    {
                        EndpointAddress _endP = new EndpointAddress(@"http://" + Properties.Settings.Default.cti_svr_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
                        BasicHttpBinding _binding = new BasicHttpBinding();
                        // 2147483647 is int.MaxValue, which lifts the size limit on a received
                        // message so that large files can arrive.
                        _binding.MaxReceivedMessageSize = 2147483647;
                        // This allows up to ten minutes for a send before the call times out.
                        _binding.SendTimeout = TimeSpan.Parse("00:10:00");
                        // Streamed mode hands the body over as a Stream instead of buffering the
                        // whole file in memory, which GetStream relies on.
                        _binding.TransferMode = TransferMode.Streamed;
                        SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel _smartConnect = System.ServiceModel.ChannelFactory<SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel>.CreateChannel(_binding, _endP);

                        // サーバー側FAX共通保存フォルダーのパスを取得
                        SmartConnectServiceReference.ItemInfo item = _smartConnect.GetItem();
                        // The server's document root is read once and reused for every row. The
                        // channel is closed before the loop because each file copy opens its own
                        // channel.
                        string s_docpth = item.MyDocument;
                        _smartConnect.Close();

                        for (int i = 0; i< dt.Rows.Count; i++)
                        {
                            // The DataRow indexer throws when a column name is absent from the
                            // JSON. The outer catch then shows the message and the method returns
                            // false.
                            string m2f_bi = dt.Rows[i]["m2f_bi"].ToString();
                            string id = dt.Rows[i]["id"].ToString();
                            string kbn = dt.Rows[i]["kbn"].ToString();
                            string kenmei = dt.Rows[i]["kenmei"].ToString();
                            string uid = dt.Rows[i]["uid"].ToString();

                            string SX_MailAddr = dt.Rows[i]["SX_MailAddr"].ToString();
                            string RX_MailAddr = dt.Rows[i]["RX_MailAddr"].ToString();
                            string mail_box = dt.Rows[i]["mail_box"].ToString();

                            string fax_bi = dt.Rows[i]["fax_bi"].ToString();
                            string fax_kbn = dt.Rows[i]["fax_kbn"].ToString();
                            string fax_kenmei = dt.Rows[i]["fax_kenmei"].ToString();
                            string fax_id = dt.Rows[i]["fax_id"].ToString();
                            string SX_FAX_No = dt.Rows[i]["SX_FAX_No"].ToString();
                            string SX_FAX_Name = dt.Rows[i]["SX_FAX_Name"].ToString();
                            string RX_FAX_No = dt.Rows[i]["RX_FAX_No"].ToString();
                            string RX_FAX_Name = dt.Rows[i]["RX_FAX_Name"].ToString();
                            string doc_name = dt.Rows[i]["doc_name"].ToString();
                            string Pages = dt.Rows[i]["Pages"].ToString();
                            string Size = dt.Rows[i]["Size"].ToString();
                            string priority = dt.Rows[i]["priority"].ToString();
                            string Device_ID = dt.Rows[i]["Device_ID"].ToString();
                            string TransmissionStart = dt.Rows[i]["TransmissionStart"].ToString();
                            string TransmissionEnd = dt.Rows[i]["TransmissionEnd"].ToString();
                            string sts = dt.Rows[i]["status"].ToString();
                            string ext_status = dt.Rows[i]["ext_status"].ToString();
                            string ext_status_code = dt.Rows[i]["ext_status_code"].ToString();

                            // The check returns -1 on a database error, 0 when no local row has
                            // this id and m2f_bi, and the match count otherwise.
                            int cnt = exist_check_m2f_rireki_for_DB(id, m2f_bi);

                            // A failed existence check aborts the whole pass. Rows handled in
                            // earlier iterations keep their committed changes.
                            if (cnt < 0)
                            {
                                Cursor.Current = Cursors.Default;
                                return false;
                            }
                            else if (cnt == 0)
                            {
                                // Each insert commits its own transaction, so there is no rollback
                                // across rows.
                                if (insert_m2f_rireki_db(m2f_bi, id, kbn, kenmei, uid, SX_MailAddr, RX_MailAddr, mail_box, fax_bi, fax_kbn, fax_kenmei, fax_id, SX_FAX_No, SX_FAX_Name, RX_FAX_No, RX_FAX_Name, doc_name, Pages, Size, priority, Device_ID, TransmissionStart, TransmissionEnd, sts, ext_status, ext_status_code) == false)
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }
                            else
                            {
                                // Any count above zero, including duplicates, goes to update, and
                                // the update rewrites every row matching the pair.
                                if (update_m2f_rireki_db(m2f_bi, id, kbn, kenmei, uid, SX_MailAddr, RX_MailAddr, mail_box, fax_bi, fax_kbn, fax_kenmei, fax_id, SX_FAX_No, SX_FAX_Name, RX_FAX_No, RX_FAX_Name, doc_name, Pages, Size, priority, Device_ID, TransmissionStart, TransmissionEnd, sts, ext_status, ext_status_code) == false)
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }

                            //------------------------------- サーバー側FAX共通保存フォルダーのパス
                            string svr_m2f_mail_url = s_docpth + @"\" + "Hikari FAX Denwa CTI" + @"\" + "m2f" + @"\" + "INBOX" + @"\";
                            // The server folders sit under the root from GetItem. For example, a
                            // root of D:\Docs gives D:\Docs\<app folder>\m2f\INBOX\ for mail and
                            // ...\m2f\fax\ for faxes.
                            string svr_m2f_fax_url = s_docpth + @"\" + "Hikari FAX Denwa CTI" + @"\" + "m2f" + @"\" + "fax" + @"\";

                            //------------------------------- CLIENT側FAX共通保存フォルダーのパス
                            string my_doc = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                            // The client mirrors the same INBOX and fax layout under the current
                            // user's MyDocuments folder.
                            string client_m2f_mail_url = my_doc + @"\" + "Hikari FAX Denwa CTI Client" + @"\" + "m2f" + @"\" + "INBOX" + @"\";
                            string client_m2f_fax_url = my_doc + @"\" + "Hikari FAX Denwa CTI Client" + @"\" + "m2f" + @"\" + "fax" + @"\";

                            // Mail files are named after uid with .eml, and fax images after
                            // fax_id with .tiff. Both values come straight from the JSON row.
                            string m2f_source_name = svr_m2f_mail_url + uid + ".eml";
                            string m2f_dest_name = client_m2f_mail_url + uid + ".eml";
                            string fax_source_name = svr_m2f_fax_url + fax_id + ".tiff";
                            string fax_dest_name = client_m2f_fax_url + fax_id + ".tiff";
                            // Both destinations must resolve inside their client folders, or an
                            // InvalidDataException is thrown. The database row for this iteration
                            // has already been written when this runs.
                            if (!is_path_in_folder(m2f_dest_name, client_m2f_mail_url) || !is_path_in_folder(fax_dest_name, client_m2f_fax_url))
                            {
                                throw new InvalidDataException("ファイル名が不正です。");
                            }

                            if(!String.IsNullOrEmpty(m2f_source_name) && !String.IsNullOrEmpty(m2f_dest_name))
                            {
                                // The mail file is copied before the fax image. If it fails, the
                                // method returns false and the fax image is not attempted.
                                if (!m2f_fax_data_copy(m2f_source_name, m2f_dest_name))
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }
                            // When fax_id equals the dash string, the .tiff copy is skipped and
                            // the row gets only its .eml file.
                            if (!String.IsNullOrEmpty(fax_source_name) && !String.IsNullOrEmpty(fax_dest_name) && fax_id!= "---------------")
                            {
                                if (!m2f_fax_data_copy(fax_source_name, fax_dest_name))
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }
                        }

                    }

                    // This line is reached only after every row has been stored and copied, or
                    // when the table has no rows.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing, the service, the path check or file copies end up here.
                // They are shown through Logs_MessageBox, and result stays false.
                _ = Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
            return result;
        }
        /// <summary>
        /// m2f　Send/Rcv User File(MAIL/FAX) Download from SMART CTI SERVER
        /// </summary>
        /// <param name="source_path"></param>
        /// <param name="dest_path"></param>
        /// <returns></returns>
        private bool m2f_fax_data_copy(string source_path, string dest_path)
        {
            // This downloads one server-side file to a local path through its own channel and
            // returns true only after the whole stream has been written.
            bool result = false;
            try
            {
                // A missing server address produces a warning and false before any channel is
                // created.
                if (String.IsNullOrEmpty(Properties.Settings.Default.cti_svr_addr))
                {
                    _ = Logs_MessageBox.Show("CTIサーバーアドレスが設定されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                Cursor.Current = Cursors.WaitCursor;
                // The binding settings match those in insert_update_m2f_data: unlimited receive
                // size, a ten-minute send timeout and streamed transfer.
                EndpointAddress _endP = new EndpointAddress(@"http://" + Properties.Settings.Default.cti_svr_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
                BasicHttpBinding _binding = new BasicHttpBinding();
                _binding.MaxReceivedMessageSize = 2147483647;
                _binding.SendTimeout = TimeSpan.Parse("00:10:00");
                _binding.TransferMode = TransferMode.Streamed;
                SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel _smartConnect = System.ServiceModel.ChannelFactory<SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel>.CreateChannel(_binding, _endP);
                // source_path is a path on the server machine built from the GetItem root. The
                // service returns that file's content as a stream.
                System.IO.Stream strm = _smartConnect.GetStream(source_path);
                // The stream is consumed to the end here, before it is closed.
                m2f_DownloadFileTo(strm, dest_path);
                strm.Close();
                strm.Dispose();
                // The channel is closed only after the stream has been fully read, because the
                // streamed body travels over that channel.
                _smartConnect.Close();
                Cursor.Current = Cursors.Default;
                result = true;
            }
            catch (Exception ex)
            {
                // Service, network or file-write errors are shown here and give false. The caller
                // then stops processing further rows.
                _ = Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
            return result;
        }
        /// <summary>
        /// Resolves both arguments to absolute paths and reports whether the path starts with the
        /// folder. For example, a uid of ..\..\x makes INBOX\..\..\x.eml resolve two levels above
        /// INBOX, so the result is false.
        /// </summary>
        private static bool is_path_in_folder(string path, string folder)
        {
            string full = Path.GetFullPath(path);
            string baseDir = Path.GetFullPath(folder);
            // Adding the trailing separator stops a sibling folder from matching. Without it, a
            // base of ...\fax would match ...\faxold\a.tiff.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // An ordinal case-insensitive comparison matches Windows paths that differ only in
            // letter case.
            return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Copies a stream to a file in 1024-byte chunks. Its body is the same as DownloadFileTo,
        /// and the m2f copy uses this one.
        /// </summary>
        public static void m2f_DownloadFileTo(System.IO.Stream stm,string fileName)
        {

            // FileMode.Create overwrites an existing file at the destination, so a downloaded file
            // replaces its earlier local copy.
            using (System.IO.FileStream dstFile = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                // データを格納する配列
                byte[] dt = new byte[1024];
                // データを受信する。
                while (true)
                {
                    // Read may return fewer bytes than asked, so only byteSize bytes are written.
                    // For example, a 2500-byte stream reads 1024, 1024 and 452, then 0, which ends
                    // the loop.
                    int byteSize = stm.Read(dt, 0, dt.Length);
                    // すべて受信し終わったら抜ける
                    if (byteSize <= 0) break;
                    // ファイルに受信したデータを入れる
                    dstFile.Write(dt, 0, byteSize);
                }
            }

            }
        /// <summary>
        /// m2f rireki テーブルの対象レコードの存在チェック
        /// </summary>
        /// <param name="id"></param>
        /// <param name="m2f_bi"></param>
        /// <returns></returns>
        private int exist_check_m2f_rireki_for_DB(string id, string m2f_bi)
        {
            // The value -1 signals failure to the caller; it is distinct from 0, which means no
            // matching row.
            int count = -1;

            // Each call opens its own connection from the App_Data setting. Open runs before the
            // try, so a failure to open propagates to the caller's catch instead of returning -1.
            SqlCeConnection conn_C = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn_C.Open();
            try
            {
                string sql;
                // The pair of id and m2f_bi is the key this check uses, and update_m2f_rireki_db's
                // WHERE clause uses the same pair.
                sql = @"SELECT id FROM m2f_rireki WHERE id = " + sql_atai(id, 1) + " AND m2f_bi = " + sql_atai(m2f_bi, 1);
                DataSet ds_c = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, conn_C))
                {
                    adapter.Fill(ds_c);
                }
                // Only id is selected; the number of returned rows is the count.
                count = ds_c.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                // The message box is shown through the form's Invoke, so it runs on the thread
                // that owns the form.
                this.Invoke(new Action(() => {
                    _ = Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                count = -1;
            }
            finally
            {
                conn_C.Close();
            }
            return count;
        }
        /// <summary>
        /// m2f rireki テーブルにINSERT
        /// </summary>
        /// <param name="m2f_bi"></param>
        /// <param name="id"></param>
        /// <param name="kbn"></param>
        /// <param name="kenmei"></param>
        /// <param name="uid"></param>
        /// <param name="SX_MailAddr"></param>
        /// <param name="RX_MailAddr"></param>
        /// <param name="mail_box"></param>
        /// <param name="fax_bi"></param>
        /// <param name="fax_kbn"></param>
        /// <param name="fax_kenmei"></param>
        /// <param name="fax_id"></param>
        /// <param name="SX_FAX_No"></param>
        /// <param name="SX_FAX_Name"></param>
        /// <param name="RX_FAX_No"></param>
        /// <param name="RX_FAX_Name"></param>
        /// <param name="doc_name"></param>
        /// <param name="Pages"></param>
        /// <param name="Size"></param>
        /// <param name="priority"></param>
        /// <param name="Device_ID"></param>
        /// <param name="TransmissionStart"></param>
        /// <param name="TransmissionEnd"></param>
        /// <param name="sts"></param>
        /// <param name="ext_status"></param>
        /// <param name="ext_status_code"></param>
        /// <returns></returns>
        private bool insert_m2f_rireki_db(string m2f_bi, string id, string kbn, string kenmei, string uid, string SX_MailAddr, string RX_MailAddr, string mail_box, string fax_bi, string fax_kbn, string fax_kenmei, string fax_id, string SX_FAX_No, string SX_FAX_Name, string RX_FAX_No, string RX_FAX_Name, string doc_name, string Pages, string Size, string priority, string Device_ID, string TransmissionStart, string TransmissionEnd, string sts, string ext_status, string ext_status_code)
        {
            // Adds one m2f_rireki row inside its own transaction and returns true once committed,
            // or false after a rollback.
            bool result = false;

            SqlCeConnection conn_C = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn_C.Open();
            // The transaction wraps a single statement, so a failed INSERT leaves the table
            // unchanged.
            SqlCeTransaction tran_C = conn_C.BeginTransaction();

            SqlCeCommand del_C = conn_C.CreateCommand();
            del_C.Transaction = tran_C;
            try
            {
                // The VALUES list follows the column list one for one. Pages, Size and Device_ID
                // pass 2 to sql_atai where every other value passes 1, so keep both lists and
                // those arguments aligned when adding a column.
                del_C.CommandText = @"INSERT m2f_rireki (
m2f_bi,
id,
kbn,
kenmei,
uid,
SX_MailAddr,
RX_MailAddr,
mail_box,
fax_bi,
fax_kbn,
fax_kenmei,
fax_id,
SX_FAX_No,
SX_FAX_Name,
RX_FAX_No,
RX_FAX_Name,
doc_name,
Pages,
Size,
priority,
Device_ID,
TransmissionStart,
TransmissionEnd,
status,
ext_status,
ext_status_code
) VALUES (
" + sql_atai(m2f_bi, 1) + @",
" + sql_atai(id, 1) + @",
" + sql_atai(kbn, 1) + @",
" + sql_atai(kenmei, 1) + @",
" + sql_atai(uid, 1) + @",
" + sql_atai(SX_MailAddr, 1) + @",
" + sql_atai(RX_MailAddr, 1) + @",
" + sql_atai(mail_box, 1) + @",
" + sql_atai(fax_bi, 1) + @",
" + sql_atai(fax_kbn, 1) + @",
" + sql_atai(fax_kenmei, 1) + @",
" + sql_atai(fax_id, 1) + @",
" + sql_atai(SX_FAX_No, 1) + @",
" + sql_atai(SX_FAX_Name, 1) + @",
" + sql_atai(RX_FAX_No, 1) + @",
" + sql_atai(RX_FAX_Name, 1) + @",
" + sql_atai(doc_name, 1) + @",
" + sql_atai(Pages, 2) + @",
" + sql_atai(Size, 2) + @",
" + sql_atai(priority, 1) + @",
" + sql_atai(Device_ID, 2) + @",
" + sql_atai(TransmissionStart, 1) + @",
" + sql_atai(TransmissionEnd, 1) + @",
" + sql_atai(sts, 1) + @",
" + sql_atai(ext_status, 1) + @",
" + sql_atai(ext_status_code, 1) + @"
)
";
                del_C.ExecuteNonQuery();
                // Commit happens only after ExecuteNonQuery succeeds. An exception skips it and
                // reaches the rollback.
                tran_C.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                tran_C.Rollback();
                this.Invoke(new Action(() =>
                {
                    _ = Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                result = false;
            }
            finally
            {
                // The connection is closed in finally, so it closes on both success and failure.
                conn_C.Close();
            }

            return result;
        }
        /// <summary>
        /// m2f rireki テーブルをUPDATE
        /// </summary>
        /// <param name="m2f_bi"></param>
        /// <param name="id"></param>
        /// <param name="kbn"></param>
        /// <param name="kenmei"></param>
        /// <param name="uid"></param>
        /// <param name="SX_MailAddr"></param>
        /// <param name="RX_MailAddr"></param>
        /// <param name="mail_box"></param>
        /// <param name="fax_bi"></param>
        /// <param name="fax_kbn"></param>
        /// <param name="fax_kenmei"></param>
        /// <param name="fax_id"></param>
        /// <param name="SX_FAX_No"></param>
        /// <param name="SX_FAX_Name"></param>
        /// <param name="RX_FAX_No"></param>
        /// <param name="RX_FAX_Name"></param>
        /// <param name="doc_name"></param>
        /// <param name="Pages"></param>
        /// <param name="Size"></param>
        /// <param name="priority"></param>
        /// <param name="Device_ID"></param>
        /// <param name="TransmissionStart"></param>
        /// <param name="TransmissionEnd"></param>
        /// <param name="sts"></param>
        /// <param name="ext_status"></param>
        /// <param name="ext_status_code"></param>
        /// <returns></returns>
        private bool update_m2f_rireki_db(string m2f_bi, string id, string kbn, string kenmei, string uid, string SX_MailAddr, string RX_MailAddr, string mail_box, string fax_bi, string fax_kbn, string fax_kenmei, string fax_id, string SX_FAX_No, string SX_FAX_Name, string RX_FAX_No, string RX_FAX_Name, string doc_name, string Pages, string Size, string priority, string Device_ID, string TransmissionStart, string TransmissionEnd, string sts, string ext_status, string ext_status_code)
        {
            // Rewrites every column of the rows that match id and m2f_bi, using the same
            // transaction pattern as the insert.
            bool result = false;

            SqlCeConnection conn_C = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn_C.Open();
            SqlCeTransaction tran_C = conn_C.BeginTransaction();

            SqlCeCommand del_C = conn_C.CreateCommand();
            del_C.Transaction = tran_C;
            try
            {
                // The key columns id and m2f_bi are set to the values the WHERE clause matches on,
                // so they are left unchanged.
                del_C.CommandText = @"UPDATE m2f_rireki SET
m2f_bi = " + sql_atai(m2f_bi, 1) + @",
id = " + sql_atai(id, 1) + @",
kbn = " + sql_atai(kbn, 1) + @",
kenmei = " + sql_atai(kenmei, 1) + @",
uid = " + sql_atai(uid, 1) + @",
SX_MailAddr = " + sql_atai(SX_MailAddr, 1) + @",
RX_MailAddr = " + sql_atai(RX_MailAddr, 1) + @",
mail_box = " + sql_atai(mail_box, 1) + @",
fax_bi = " + sql_atai(fax_bi, 1) + @",
fax_kbn = " + sql_atai(fax_kbn, 1) + @",
fax_kenmei = " + sql_atai(fax_kenmei, 1) + @",
fax_id = " + sql_atai(fax_id, 1) + @",
SX_FAX_No = " + sql_atai(SX_FAX_No, 1) + @",
SX_FAX_Name = " + sql_atai(SX_FAX_Name, 1) + @",
RX_FAX_No = " + sql_atai(RX_FAX_No, 1) + @",
RX_FAX_Name = " + sql_atai(RX_FAX_Name, 1) + @",
doc_name = " + sql_atai(doc_name, 1) + @",
Pages = " + sql_atai(Pages, 2) + @",
Size = " + sql_atai(Size, 2) + @",
priority = " + sql_atai(priority, 1) + @",
Device_ID = " + sql_atai(Device_ID, 2) + @",
TransmissionStart = " + sql_atai(TransmissionStart, 1) + @",
TransmissionEnd = " + sql_atai(TransmissionEnd, 1) + @",
status = " + sql_atai(sts, 1) + @",
ext_status = " + sql_atai(ext_status, 1) + @",
ext_status_code = " + sql_atai(ext_status_code, 1) + @"
WHERE id = " + sql_atai(id, 1) + @" AND m2f_bi = " + sql_atai(m2f_bi, 1);
                // The affected-row count is not checked, so a WHERE that matches nothing still
                // commits and returns true.
                del_C.ExecuteNonQuery();
                tran_C.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                tran_C.Rollback();
                this.Invoke(new Action(() =>
                {
                    _ = Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                result = false;
            }
            finally
            {
                conn_C.Close();
            }

            return result;
        }
        #endregion
        #region fax relative functions
        /// <summary>
        /// FAX データのINSERT/UPDATE処理
        /// </summary>
        /// <param name="json_data"></param>
        /// <returns></returns>
        private bool insert_update_fax_data(string json_data)
        {
            // Does the same as insert_update_m2f_data for fax_rireki rows, but copies only one
            // .tiff per row, chosen by kbn.
            bool result = false;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if(!String.IsNullOrEmpty(json_data))
                {
                    // As in the m2f path, null or empty JSON gives false, and zero rows give true
                    // without contacting the server.
                    DataTable dt = JSON_to_DataTable(json_data);
                    if(dt.Rows.Count>0)
                    {
                        EndpointAddress _endP = new EndpointAddress(@"http://" + Properties.Settings.Default.cti_svr_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
                        BasicHttpBinding _binding = new BasicHttpBinding();
                        _binding.MaxReceivedMessageSize = 2147483647;
                        _binding.SendTimeout = TimeSpan.Parse("00:10:00");
                        _binding.TransferMode = TransferMode.Streamed;
                        // A single channel fetches the server document root and is closed before
                        // the per-row copies, which each open their own.
                        SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel _smartConnect = System.ServiceModel.ChannelFactory<SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel>.CreateChannel(_binding, _endP);

                        // サーバー側FAX共通保存フォルダーのパスを取得
                        SmartConnectServiceReference.ItemInfo item = _smartConnect.GetItem();
                        string s_docpth = item.MyDocument;
                        _smartConnect.Close();

                        for (int i = 0; i< dt.Rows.Count; i++)
                        {
                            string id = dt.Rows[i]["id"].ToString();
                            string fax_bi = dt.Rows[i]["fax_bi"].ToString();
                            string kbn = dt.Rows[i]["kbn"].ToString();
                            string kenmei = dt.Rows[i]["kenmei"].ToString();
                            string fax_id = dt.Rows[i]["fax_id"].ToString();
                            string sx_fax_no = dt.Rows[i]["sx_fax_no"].ToString();
                            string rx_fax_no = dt.Rows[i]["rx_fax_no"].ToString();
                            string pages = dt.Rows[i]["pages"].ToString();
                            string size = dt.Rows[i]["size"].ToString();
                            string DeviceName = dt.Rows[i]["DeviceName"].ToString();
                            string TransmissionStart = dt.Rows[i]["TransmissionStart"].ToString();
                            string TransmissionEnd = dt.Rows[i]["TransmissionEnd"].ToString();

                            // The existence check is keyed on id and fax_bi, and it returns -1 on
                            // a database error.
                            int cnt = exist_check_fax_rireki_for_DB(id, fax_bi);

                            if (cnt < 0 )
                            {
                                Cursor.Current = Cursors.Default;
                                return false;
                            }
                            else if (cnt == 0)
                            {
                                // The insert commits per row, so an early return leaves earlier
                                // rows stored.
                                if(insert_fax_rireki_db(id, fax_bi, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, DeviceName, TransmissionStart, TransmissionEnd) == false)
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }
                            else
                            {
                                // When one or more rows match, they are updated in place.
                                if (update_fax_rireki_db(id, fax_bi, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, DeviceName, TransmissionStart, TransmissionEnd) == false)
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }

                            //------------------------------- サーバー側FAX共通保存フォルダーのパス
                            string svr_in_url = s_docpth + @"\" + "Hikari FAX Denwa CTI" + @"\" + "fax" + @"\" + "Inbox" + @"\";
                            // The server side keeps received faxes under fax\Inbox and sent faxes
                            // under fax\SentItems beneath the GetItem root.
                            string svr_out_url = s_docpth + @"\" + "Hikari FAX Denwa CTI" + @"\" + "fax" + @"\" + "SentItems" + @"\";

                            //------------------------------- CLIENT側FAX共通保存フォルダーのパス
                            string my_doc = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                            string client_in_url = my_doc + @"\" + "Hikari FAX Denwa CTI Client" + @"\" + "fax" + @"\" + "Inbox" + @"\";
                            // The client mirrors Inbox and SentItems under the current user's
                            // MyDocuments folder.
                            string client_out_url = my_doc + @"\" + "Hikari FAX Denwa CTI Client" + @"\" + "fax" + @"\" + "SentItems" + @"\";

                            string source_name = "";
                            string dest_name = "";
                            // A kbn of "1" takes the Inbox pair. Any other value, including empty,
                            // takes SentItems.
                            if (kbn == "1")
                            {
                                source_name = svr_in_url + fax_id + ".tiff";
                                dest_name = client_in_url + fax_id + ".tiff";
                            }
                            else
                            {
                                source_name = svr_out_url + fax_id + ".tiff";
                                dest_name = client_out_url + fax_id + ".tiff";
                            }
                            // The path is checked against the same folder that kbn chose above. If
                            // it escapes that folder, an exception is thrown after the database
                            // write.
                            if (!is_path_in_folder(dest_name, kbn == "1" ? client_in_url : client_out_url))
                            {
                                throw new InvalidDataException("ファイル名が不正です。");
                            }
                            if(!String.IsNullOrEmpty(source_name) && !String.IsNullOrEmpty(dest_name))
                            {
                                // A failed download stops the loop, and later rows are neither
                                // stored nor copied.
                                if (!fax_data_copy(source_name, dest_name))
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }

                        }

                    }

                    // This line is reached only when every row succeeded or there were none.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported here and the method returns false. The cursor is reset just
                // below.
                _ = Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
            return result;
        }
        /// <summary>
        /// FAX Send/Rcv User File Download from SMART CTI SERVER
        /// </summary>
        /// <param name="source_path"></param>
        /// <param name="dest_path"></param>
        /// <returns></returns>
        private bool fax_data_copy(string source_path, string dest_path)
        {
            // Identical to m2f_fax_data_copy except that it writes through DownloadFileTo.
            bool result = false;
            try
            {
                if (String.IsNullOrEmpty(Properties.Settings.Default.cti_svr_addr))
                {
                    _ = Logs_MessageBox.Show("CTIサーバーアドレスが設定されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                Cursor.Current = Cursors.WaitCursor;
                EndpointAddress _endP = new EndpointAddress(@"http://" + Properties.Settings.Default.cti_svr_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
                BasicHttpBinding _binding = new BasicHttpBinding();
                _binding.MaxReceivedMessageSize = 2147483647;
                _binding.SendTimeout = TimeSpan.Parse("00:10:00");
                _binding.TransferMode = TransferMode.Streamed;
                // A new channel is created for each file with streamed transfer. Without that
                // mode, the whole file would be buffered before arriving.
                SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel _smartConnect = System.ServiceModel.ChannelFactory<SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel>.CreateChannel(_binding, _endP);
                System.IO.Stream strm = _smartConnect.GetStream(source_path);
                DownloadFileTo(strm, dest_path);
                strm.Close();
                strm.Dispose();
                _smartConnect.Close();
                Cursor.Current = Cursors.Default;
                result = true;
            }
            catch (Exception ex)
            {
                _ = Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
            return result;
        }
        /// <summary>
        /// Writes the stream to fileName in 1024-byte chunks until Read returns 0, overwriting any
        /// existing file.
        /// </summary>
        public static void DownloadFileTo(System.IO.Stream stm,string fileName)
        {

            using (System.IO.FileStream dstFile = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                // データを格納する配列
                byte[] dt = new byte[1024];
                // データを受信する。
                while (true)
                {
                    int byteSize = stm.Read(dt, 0, dt.Length);
                    // すべて受信し終わったら抜ける
                    if (byteSize <= 0) break;
                    // ファイルに受信したデータを入れる
                    dstFile.Write(dt, 0, byteSize);
                }
            }

            }
        /// <summary>
        /// fax rireki テーブルの対象レコードの存在チェック
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fax_bi"></param>
        /// <returns></returns>
        private int exist_check_fax_rireki_for_DB(string id, string fax_bi)
        {
            // The default of -1 is returned whenever the query throws.
            int count = -1;

            SqlCeConnection conn_C = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn_C.Open();
            try
            {
                string sql;
                // This matches on id and fax_bi, the same pair that update_fax_rireki_db is
                // passed.
                sql = @"SELECT id FROM fax_rireki WHERE id = " + sql_atai(id, 1) + " AND fax_bi = " + sql_atai(fax_bi, 1);
                DataSet ds_c = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, conn_C))
                {
                    adapter.Fill(ds_c);
                }
                // A result of 0 leads the caller to insert, and a positive count leads it to
                // update.
                count = ds_c.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                // The error message is marshalled onto the form's thread before it is shown.
                this.Invoke(new Action(() => {
                    _ = Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                count = -1;
            }
            finally
            {
                // Closing happens in finally, so the connection is released whether or not the
                // query threw.
                conn_C.Close();
            }
            return count;
        }
        #endregion

    }

}
