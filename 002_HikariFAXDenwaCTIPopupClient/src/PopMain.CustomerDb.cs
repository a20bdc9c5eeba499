/*
 * Reads and writes customer data for the popup form in a local SQL Server Compact database whose
 * connection string is Properties.Settings.Default.App_Data. It fills the three mail-history grids
 * and the fax-history grid for one customer id. It checks whether a customer id exists, either
 * locally or through CtiServerDB, and inserts a new customer row built from the form's controls.
 * Every database method opens its own connection, builds its SQL by string concatenation with
 * sql_atai formatting each value, and closes the connection in finally. Failures are shown through
 * Logs_MessageBox and reported as false or -1. Small helpers open a URL or mailto link, speak
 * text, and pad phone numbers.
 */
using log4net;
using log4net.Config;
using System;
using System.IO;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using System.Net.Mail;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Linq;
using System.Data.SqlServerCe;
using System.Diagnostics;
using MailKit;
using MimeKit;
using System.Data;
using System.Speech.Synthesis;
using GhostscriptSharp;
using System.ComponentModel;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {
        /// <summary>
        /// Loads the mail history for one customer into dgv_ichiran_mail_1, _2 and _3 from
        /// mail_rireki, mail2_rireki and mail3_rireki, in that order and newest first. It returns
        /// true only when all three grids are filled. The first exception skips the remaining
        /// queries, so those grids keep whatever they showed before.
        /// </summary>
        private bool select_taiou_rireki_mail_from_DB(string id)
        {
            bool flag = false;
            //DBへ接続
            SqlCeConnection conn;
            conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Open is called before the try, so a connection failure is not caught here. It
            // propagates to the caller instead of producing a message box and a false result.
            conn.Open();
            
            try
            {
                // The id goes through sql_atai mode 2, so a numeric id is inserted unquoted. A
                // blank id becomes the literal null, and "id = null" matches no rows, which leaves
                // an empty grid. A kbn of '1' is shown as 受信, '2' as 送信, and any other value as
                // NULL.
                string sql = @"SELECT
mail_bi as メール日時,
CASE kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,
kenmei as 件名,
uid as UID,
mail_rireki.mail_box as MAILBOX
FROM mail_rireki
WHERE id = " + sql_atai(id, 2) + @"
ORDER BY mail_bi DESC 
";
                var ds = new DataSet();
                using (var da = new SqlCeDataAdapter(sql, conn))
                {
                    // Fill creates the result as ds.Tables[0], which is bound to the grid below
                    // even when it has no rows.
                    da.Fill(ds);
                    da.Dispose();
                }
                dgv_ichiran_mail_1.ReadOnly = true;                         // セルの編集を許可しない
                dgv_ichiran_mail_1.DataSource = ds.Tables[0];
                dgv_ichiran_mail_1.RowHeadersWidth = 25;
                dgv_ichiran_mail_1.Columns["区分"].Width = 60;
                dgv_ichiran_mail_1.Columns["件名"].Width = 412;
                dgv_ichiran_mail_1.Columns["UID"].Width = 75;
                // UID and MAILBOX are hidden but remain in each row's cells, so row handlers can
                // still read them.
                dgv_ichiran_mail_1.Columns["UID"].Visible = false;
                dgv_ichiran_mail_1.Columns["MAILBOX"].Width = 75;
                dgv_ichiran_mail_1.Columns["MAILBOX"].Visible = false;
                dgv_ichiran_mail_1.Columns["メール日時"].Width = 120;
                dgv_ichiran_mail_1.Columns["メール日時"].DefaultCellStyle.BackColor = Color.LightGreen;
                //DataGridViewのボタン列がない場合にボタン列を追加
                if (dgv_ichiran_mail_1.Columns.Count < 6)
                {
                    var btn = new DataGridViewButtonColumn();
                    btn.Name = "本文";
                    btn.UseColumnTextForButtonValue = true;
                    btn.Text = "メール起動";
                    dgv_ichiran_mail_1.Columns.Add(btn);
                    dgv_ichiran_mail_1.Columns["本文"].Width = 75;
                }
                // 先頭行を選択
                if (dgv_ichiran_mail_1.RowCount > 0)
                {
                    // Column index 2 is 件名, the first visible text column after メール日時 and 区分. The
                    // RowCount guard is needed because addressing row 0 of an empty grid throws.
                    dgv_ichiran_mail_1.CurrentCell = dgv_ichiran_mail_1[2, 0];
                }

                // Same query shape and grid setup as above, run against mail2_rireki for the
                // second mailbox grid.
                string sql2 = @"SELECT
mail_bi as メール日時,
CASE kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,
kenmei as 件名,
uid as UID,
mail2_rireki.mail_box as MAILBOX
FROM mail2_rireki
WHERE id = " + sql_atai(id, 2) + @"
ORDER BY mail_bi DESC 
";
                var ds2 = new DataSet();
                using (var da2 = new SqlCeDataAdapter(sql2, conn))
                {
                    da2.Fill(ds2);
                    da2.Dispose();
                }
                dgv_ichiran_mail_2.ReadOnly = true;                         // セルの編集を許可しない
                dgv_ichiran_mail_2.DataSource = ds2.Tables[0];
                dgv_ichiran_mail_2.RowHeadersWidth = 25;
                dgv_ichiran_mail_2.Columns["区分"].Width = 60;
                dgv_ichiran_mail_2.Columns["件名"].Width = 412;
                dgv_ichiran_mail_2.Columns["UID"].Width = 75;
                dgv_ichiran_mail_2.Columns["UID"].Visible = false;
                dgv_ichiran_mail_2.Columns["MAILBOX"].Width = 75;
                dgv_ichiran_mail_2.Columns["MAILBOX"].Visible = false;
                dgv_ichiran_mail_2.Columns["メール日時"].Width = 120;
                dgv_ichiran_mail_2.Columns["メール日時"].DefaultCellStyle.BackColor = Color.LightGreen;
                //DataGridViewのボタン列がない場合にボタン列を追加
                if (dgv_ichiran_mail_2.Columns.Count < 6)
                {
                    var btn = new DataGridViewButtonColumn();
                    btn.Name = "本文";
                    btn.UseColumnTextForButtonValue = true;
                    btn.Text = "メール起動";
                    dgv_ichiran_mail_2.Columns.Add(btn);
                    dgv_ichiran_mail_2.Columns["本文"].Width = 75;
                }
                // 先頭行を選択
                if (dgv_ichiran_mail_2.RowCount > 0)
                {
                    dgv_ichiran_mail_2.CurrentCell = dgv_ichiran_mail_2[2, 0];
                }

                // Same again for mail3_rireki and the third grid.
                string sql3 = @"SELECT
mail_bi as メール日時,
CASE kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,
kenmei as 件名,
uid as UID,
mail3_rireki.mail_box as MAILBOX
FROM mail3_rireki
WHERE id = " + sql_atai(id, 2) + @"
ORDER BY mail_bi DESC 
";
                var ds3 = new DataSet();
                using (var da3 = new SqlCeDataAdapter(sql3, conn))
                {
                    da3.Fill(ds3);
                    da3.Dispose();
                }
                dgv_ichiran_mail_3.ReadOnly = true;                         // セルの編集を許可しない
                dgv_ichiran_mail_3.DataSource = ds3.Tables[0];
                dgv_ichiran_mail_3.RowHeadersWidth = 25;
                dgv_ichiran_mail_3.Columns["区分"].Width = 60;
                dgv_ichiran_mail_3.Columns["件名"].Width = 412;
                dgv_ichiran_mail_3.Columns["UID"].Width = 75;
                dgv_ichiran_mail_3.Columns["UID"].Visible = false;
                dgv_ichiran_mail_3.Columns["MAILBOX"].Width = 75;
                dgv_ichiran_mail_3.Columns["MAILBOX"].Visible = false;
                dgv_ichiran_mail_3.Columns["メール日時"].Width = 120;
                dgv_ichiran_mail_3.Columns["メール日時"].DefaultCellStyle.BackColor = Color.LightGreen;
                //DataGridViewのボタン列がない場合にボタン列を追加
                if (dgv_ichiran_mail_3.Columns.Count < 6)
                {
                    var btn = new DataGridViewButtonColumn();
                    btn.Name = "本文";
                    btn.UseColumnTextForButtonValue = true;
                    btn.Text = "メール起動";
                    dgv_ichiran_mail_3.Columns.Add(btn);
                    dgv_ichiran_mail_3.Columns["本文"].Width = 75;
                }
                // 先頭行を選択
                if (dgv_ichiran_mail_3.RowCount > 0)
                {
                    dgv_ichiran_mail_3.CurrentCell = dgv_ichiran_mail_3[2, 0];
                }
                // Reached only after all three grids have been bound and formatted.
                flag = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                flag = false;
            }
            finally
            {
                // Runs on success and on error, so the connection opened above is always closed
                // once the try has been entered.
                conn.Close();
            }
            return flag;
        }

        /// <summary>
        /// Loads one customer's fax history into dgv_ichiran_fax, newest first. Eleven columns are
        /// selected; only FAX日時, 区分, 件名 and ページ数 stay visible. It returns false after showing any
        /// exception.
        /// </summary>
        private bool select_taiou_rireki_fax_from_DB(string id)
        {
            bool flag = false;
            //DBへ接続
            SqlCeConnection conn;
            conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();

            try
            {
                string sql = @"SELECT
fax_rireki.fax_bi as FAX日時,
CASE fax_rireki.kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,
fax_rireki.kenmei as 件名,
fax_rireki.fax_id as FAXID,
SX_FAX_No as 送信者FAX番号,
RX_FAX_No as 受信者FAX番号,
DeviceName as 通信デバイス名,
TransmissionStart as 通信開始日時,
TransmissionEnd as 通信終了日時,
Pages as ページ数,
Size as サイズ
FROM fax_rireki
WHERE id = " + sql_atai(id, 2) + @"
ORDER BY fax_bi DESC 
";
                var ds = new DataSet();
                using (var da = new SqlCeDataAdapter(sql, conn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }
                dgv_ichiran_fax.ReadOnly = true;                         // セルの編集を許可しない
                dgv_ichiran_fax.DataSource = ds.Tables[0];
                dgv_ichiran_fax.RowHeadersWidth = 25;
                dgv_ichiran_fax.Columns["区分"].Width = 60;
                dgv_ichiran_fax.Columns["件名"].Width = 332;
                dgv_ichiran_fax.Columns["FAXID"].Width = 75;
                dgv_ichiran_fax.Columns["FAXID"].Visible = false;
                dgv_ichiran_fax.Columns["送信者FAX番号"].Width = 75;
                dgv_ichiran_fax.Columns["送信者FAX番号"].Visible = false;
                dgv_ichiran_fax.Columns["受信者FAX番号"].Width = 75;
                dgv_ichiran_fax.Columns["受信者FAX番号"].Visible = false;
                dgv_ichiran_fax.Columns["通信デバイス名"].Width = 120;
                dgv_ichiran_fax.Columns["通信デバイス名"].Visible = false;
                dgv_ichiran_fax.Columns["通信開始日時"].Width = 120;
                dgv_ichiran_fax.Columns["通信開始日時"].Visible = false;
                dgv_ichiran_fax.Columns["通信終了日時"].Width = 120;
                dgv_ichiran_fax.Columns["通信終了日時"].Visible = false;
                dgv_ichiran_fax.Columns["ページ数"].Width = 80;
                dgv_ichiran_fax.Columns["サイズ"].Width = 80;
                dgv_ichiran_fax.Columns["サイズ"].Visible = false;
                dgv_ichiran_fax.Columns["FAX日時"].Width = 120;
                dgv_ichiran_fax.Columns["FAX日時"].DefaultCellStyle.BackColor = Color.LightGreen;
                //DataGridViewのボタン列がない場合にボタン列を追加
                if (dgv_ichiran_fax.Columns.Count < 12)
                {
                    var btn = new DataGridViewButtonColumn();
                    btn.Name = "本文";
                    btn.UseColumnTextForButtonValue = true;
                    btn.Text = "FAX表示";
                    dgv_ichiran_fax.Columns.Add(btn);
                    dgv_ichiran_fax.Columns["本文"].Width = 75;
                    dgv_ichiran_fax.Columns["本文"].DisplayIndex = 4;
                }
                // 先頭行を選択
                if (dgv_ichiran_fax.RowCount > 0)
                {
                    // Column index 2 is 件名, which is visible, so it can become the current cell
                    // when at least one row exists.
                    dgv_ichiran_fax.CurrentCell = dgv_ichiran_fax[2, 0];
                }
                flag = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                flag = false;
            }
            finally
            {
                conn.Close();
            }
            return flag;
        }
        /// <summary>
        /// Hands the URL text to Process.Start, which opens it with the shell's default handler.
        /// Empty text shows a warning and nothing is started.
        /// </summary>
        private void btn_homepage_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_url.Text))
                {
                    Logs_MessageBox.Show("URLが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Process.Start(txt_url.Text);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Only two checks are made: the address must be non-empty and must contain '@'. For
        /// example, "a@" passes both. The "mailto:" prefix makes the shell open the default mail
        /// client with that address.
        /// </summary>
        private void btn_mailsoft_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_email_1.Text))
                {
                    Logs_MessageBox.Show("電子メールアドレス1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (txt_email_1.Text.IndexOf("@") == -1)
                {
                    Logs_MessageBox.Show("電子メールアドレス1が正しくありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Process.Start("mailto:" + txt_email_1.Text);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same checks and launch as btn_mailsoft_Click, applied to the second address field.
        /// </summary>
        private void btn_mailsoft_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_email_2.Text))
                {
                    Logs_MessageBox.Show("電子メールアドレス2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (txt_email_2.Text.IndexOf("@") == -1)
                {
                    Logs_MessageBox.Show("電子メールアドレス2が正しくありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Process.Start("mailto:" + txt_email_2.Text);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 音声読み上げ
        /// </summary>
        /// <param name="speechtext"></param>
        /// <returns></returns>
        private bool speech_voice(string speechtext)
        {
            try
            {
                sz.Volume = 100;
                sz.Rate = 0;
                sz.SpeakAsync(speechtext);
                return true;
            }
            catch
            {
                // Any exception produces the same fixed message without its details, and false is
                // returned.
                Logs_MessageBox.Show("初期化中にエラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// 指定した位置を指定文字列で埋めた文字列を返す
        /// </summary>
        /// <param name="tel_str"></param>
        /// <returns></returns>
        private string henkan_tel(string tel_str, int mode)
        {
            // Splits on '-' and right-pads each part with spaces. Mode 1 pads to 5-4-4 and mode 2
            // to 3-4-4, the group widths of the "99900-9990-0000" and "000-0000-0000" masks. For
            // example, "03-1234-5678" in mode 1 becomes "03   -1234-5678". Parts beyond the third
            // are dropped, and longer parts are not cut. An unknown mode returns "", and a null
            // input throws inside the try and also returns "".
            try
            {
                string[] tels = tel_str.Split('-');
                string res = "";
                switch (mode)
                {
                    case 1:
                        if (tels.Length == 1)
                        {
                            res = tels[0].PadRight(5, ' ');
                        }
                        else if (tels.Length == 2)
                        {
                            res = tels[0].PadRight(5, ' ') + "-" + tels[1].PadRight(4, ' ');
                        }
                        else
                        {
                            res = tels[0].PadRight(5, ' ') + "-" + tels[1].PadRight(4, ' ') + "-" + tels[2].PadRight(4, ' ');
                        }
                        break;
                    case 2:
                        if (tels.Length == 1)
                        {
                            res = tels[0].PadRight(3, ' ');
                        }
                        else if (tels.Length == 2)
                        {
                            res = tels[0].PadRight(3, ' ') + "-" + tels[1].PadRight(4, ' ');
                        }
                        else
                        {
                            res = tels[0].PadRight(3, ' ') + "-" + tels[1].PadRight(4, ' ') + "-" + tels[2].PadRight(4, ' ');
                        }
                        break;
                    default:
                        break;
                }
                return res;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }
        ///<summary>SQL用に値を加工する関数</summary>
        ///<param name="atai">元になる値</param>
        ///<param name="mode">処理モード<br/>
        ///1 => '値'（文字列の場合）<br/>
        ///2 => 値（数値の場合）<br/>
        ///3 => '値'（日付の場合）<br/>
        ///4 => '値'（日付の場合）短い日付形式に変換
        ///</param>
        ///<return>mode=1 => '値'</return>
        ///<return>mode=2 => 値</return>
        ///<return>mode=3 => '値'</return>
        ///<return>mode=4 => '値'</return>
        private string sql_atai(Object atai, int mode)
        {
            // Returns a SQL literal for the value. For example, O'Brien in mode 1 becomes
            // 'O''Brien', and 1,234 in mode 2 becomes 1234.
            string sql_str = "";

            //値が空の場合の処理
            if ((atai == null) || (string.IsNullOrEmpty(atai.ToString())) || (atai.ToString().TrimEnd(null).Length == 0))
            {
                return "null";
            }

            // Doubling single quotes keeps a quote inside the value from ending the SQL string
            // literal.
            string escaped = atai.ToString().Replace("'", "''");

            switch (mode)
            {
                case 1:
                    sql_str = "'" + escaped + "'";
                    break;

                case 2:
                    decimal num;
                    // NumberStyles.Number with the invariant culture accepts a sign, a decimal
                    // point and thousands separators. Text that fails to parse, such as "12abc",
                    // falls back to a quoted string rather than throwing.
                    if (decimal.TryParse(atai.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out num))
                    {
                        sql_str = num.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        sql_str = "'" + escaped + "'";
                    }
                    break;
                case 3:
                    sql_str = "'" + escaped + "'";
                    break;
                case 4:
                    // DateTime.Parse uses the current culture and throws on text it cannot read.
                    // Nothing catches that here, so it reaches the caller's catch. The escaped
                    // text is not used in this mode; only the short date string is quoted.
                    DateTime dt = DateTime.Parse(atai.ToString());
                    sql_str = "'" + (dt.ToShortDateString()).ToString() + "'";
                    break;

                // Modes 1 and 3 and any other mode produce the same quoted form.
                default:
                    sql_str = "'" + escaped + "'";
                    break;
            }
            return sql_str;
        }

        /// <summary>
        /// DBチェック（顧客）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private int exist_check_kokyaku_for_DB(string id)
        {
            // Returns the number of m_kokyaku rows matching the id, normally 0 or 1, or -1 after
            // showing a query error.
            int c_flag = -1;
            //DBへ接続
            SqlCeConnection conn;
            conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();

            try
            {
                string sql = "SELECT id FROM m_kokyaku WHERE id = " + sql_atai(id, 2);
                var ds = new DataSet();
                using (var da = new SqlCeDataAdapter(sql, conn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }
                c_flag = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning from the catch still runs the finally below, so the connection is
                // closed on this path too.
                return -1;
            }
            finally
            {
                conn.Close();
            }
            return c_flag;
        }

        /// <summary>
        /// DBチェック（顧客・サーバー）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private int exist_check_kokyaku_for_DB_for_server(string id)
        {
            // Runs the same existence query through CtiServerDB and returns the row count. It
            // returns -1 when db.proxy is null or an exception occurs. A hit also writes the first
            // returned id into txt_id, or "1" when that value is empty, so calling this changes
            // the form.
            int c_flag = -1;
            try
            {
                string sql = "SELECT id FROM m_kokyaku WHERE id = " + sql_atai(id, 2);
                CtiServerDB db = new CtiServerDB();
                if (db.proxy != null)
                {
                    //問い合わせ結果テーブルの作成
                    System.Data.DataTable dt;
                    try
                    {
                        dt = db.query(sql);
                    }
                    finally
                    {
                        // Closing in finally releases the server connection even when query
                        // throws; the exception then reaches the outer catch.
                        db.close();
                    }
                    if (dt.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[0][0].ToString()))
                        {
                            txt_id.Text = dt.Rows[0][0].ToString();
                        }
                        else
                        {
                            txt_id.Text = "1";
                        }
                        c_flag = dt.Rows.Count;
                    }
                    else if (dt.Rows.Count == 0)
                    {
                        c_flag = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return c_flag;
        }
        /// <summary>
        /// Inserts one m_kokyaku row built from the current form controls inside a transaction. It
        /// returns true after commit, or false after rollback and an error message.
        /// </summary>
        private bool insert_kokyaku_db()
        {
            bool flag = false;
            //DBへ接続
            SqlCeConnection conn;
            conn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            conn.Open();

            //トランザクション開始
            SqlCeTransaction tran = conn.BeginTransaction();

            //コマンドオブジェクトの作成
            SqlCeCommand cmd = conn.CreateCommand();
            //トランザクションの割当
            cmd.Transaction = tran;
            try
            {
                string sex = "";
                // The two combo items map to "1" and "2". An empty or other selection gives "",
                // which sql_atai turns into null.
                switch (cmb_sex.Text)
                {
                    case "男性":
                        sex = "1";
                        break;
                    case "女性":
                        sex = "2";
                        break;
                    default:
                        sex = "";
                        break;
                }
                string pict_file = "";
                if (string.IsNullOrEmpty(txt_filename.Text))
                {
                    pict_file = "";
                }
                else
                {
                    // Attachment names come from txt_id, not from the chosen file's name. For
                    // example, id 123 with "photo.JPG" gives "123.JPG". GetExtension keeps the dot
                    // and the case, and a file with no extension gives just "123".
                    pict_file = txt_id.Text + System.IO.Path.GetExtension(txt_filename.Text);
                }
                string tegakimemo1 = "";
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    tegakimemo1 = "";
                }
                else
                {
                    // Handwritten memo slots always get a .bmp name, such as "123_1.bmp", whatever
                    // file was picked.
                    tegakimemo1 = txt_id.Text + "_1.bmp";
                }
                string tegakimemo2 = "";
                if (string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    tegakimemo2 = "";
                }
                else
                {
                    tegakimemo2 = txt_id.Text + "_2.bmp";
                }
                string tegakimemo3 = "";
                if (string.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    tegakimemo3 = "";
                }
                else
                {
                    tegakimemo3 = txt_id.Text + "_3.bmp";
                }
                string gazoutemp1 = "";
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    gazoutemp1 = "";
                }
                else
                {
                    // Image and PDF slots append _1, _2 or _3 and keep the source extension. For
                    // example, id 123 with "face.png" in slot 2 gives "123_2.png".
                    gazoutemp1 = txt_id.Text + "_1" + System.IO.Path.GetExtension(txt_file_name_1.Text);
                }
                string gazoutemp2 = "";
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    gazoutemp2 = "";
                }
                else
                {
                    gazoutemp2 = txt_id.Text + "_2" + System.IO.Path.GetExtension(txt_file_name_2.Text);
                }
                string gazoutemp3 = "";
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    gazoutemp3 = "";
                }
                else
                {
                    gazoutemp3 = txt_id.Text + "_3" + System.IO.Path.GetExtension(txt_file_name_3.Text);
                }
                string pdf1 = "";
                if (string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    pdf1 = "";
                }
                else
                {
                    pdf1 = txt_id.Text + "_1" + System.IO.Path.GetExtension(txt_pdf_file_name_1.Text);
                }
                string pdf2 = "";
                if (string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    pdf2 = "";
                }
                else
                {
                    pdf2 = txt_id.Text + "_2" + System.IO.Path.GetExtension(txt_pdf_file_name_2.Text);
                }
                string pdf3 = "";
                if (string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    pdf3 = "";
                }
                else
                {
                    pdf3 = txt_id.Text + "_3" + System.IO.Path.GetExtension(txt_pdf_file_name_3.Text);
                }
                // Only id is formatted numerically; every other value is quoted or null. Removing
                // 年, 月 and 日 turns "1980年01月05日" into "19800105", and an unfilled date mask trims
                // to empty and is stored as null. Removing spaces from the phone and postal fields
                // undoes padding, so "03   -1234-5678" is stored as "03-1234-5678".
                cmd.CommandText =
@"INSERT m_kokyaku (
id,
name,
name_kana,
s_date,
sex,
corp_name,
corp_name_kana,
busyo,
yakusyoku,
renrakusaki,
renraku_houhou,
biko,
yubin_no,
jyusho1,
jyusho2,
tel1,
tel2,
tel3,
fax,
mobile,
ip_tel,
email,
email2,
url,
pict_file,
tegakimemo1,
tegakimemo2,
tegakimemo3,
gazoutemp1,
gazoutemp2,
gazoutemp3,
pdf1,
pdf2,
pdf3
) VALUES (" +
sql_atai(txt_id.Text, 2) + @",
" + sql_atai(txt_name.Text, 1) + @",
" + sql_atai(txt_name_kana.Text, 1) + @",
" + sql_atai((txt_s_date.Text).Replace("年", "").Replace("月", "").Replace("日", "").Trim(), 3) + @",
" + sql_atai(sex, 1) + @",
" + sql_atai(txt_corp_name.Text, 1) + @",
" + sql_atai(txt_corp_kana.Text, 1) + @",
" + sql_atai(cmb_busyo.Text, 1) + @",
" + sql_atai(cmb_yakusyoku.Text, 1) + @",
" + sql_atai(cmb_renrakusaki.Text, 1) + @",
" + sql_atai(cmb_renraku_houhou.Text, 1) + @",
" + sql_atai(txt_biko.Text, 1) + @",
" + sql_atai(txt_yubin.Text.Replace(" ", ""), 1) + @",
" + sql_atai(txt_jyusho1.Text, 1) + @",
" + sql_atai(txt_jyusho2.Text, 1) + @",
" + sql_atai(txt_tel1.Text.Replace(" ", ""), 1) + @",
" + sql_atai(txt_tel2.Text.Replace(" ", ""), 1) + @",
" + sql_atai(txt_tel3.Text.Replace(" ", ""), 1) + @",
" + sql_atai(txt_fax.Text.Replace(" ", ""), 1) + @",
" + sql_atai(txt_mobile.Text.Replace(" ", ""), 1) + @",
" + sql_atai(txt_ip_tel.Text.Replace(" ", ""), 1) + @",
" + sql_atai(txt_email_1.Text, 1) + @",
" + sql_atai(txt_email_2.Text, 1) + @",
" + sql_atai(txt_url.Text, 1) + @",
" + sql_atai(pict_file, 1) + @",
" + sql_atai(tegakimemo1, 1) + @",
" + sql_atai(tegakimemo2, 1) + @",
" + sql_atai(tegakimemo3, 1) + @",
" + sql_atai(gazoutemp1, 1) + @",
" + sql_atai(gazoutemp2, 1) + @",
" + sql_atai(gazoutemp3, 1) + @",
" + sql_atai(pdf1, 1) + @",
" + sql_atai(pdf2, 1) + @",
" + sql_atai(pdf3, 1) + @"
)
";
                cmd.ExecuteNonQuery();
                // Commit comes only after the single INSERT succeeds.
                tran.Commit();
                flag = true;
            }
            catch (Exception ex)
            {
                // Rollback leaves no partial row behind when the INSERT or the building of its
                // values throws, such as a bad date.
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                flag = false;
            }
            finally
            {
                // Closes the connection after either commit or rollback.
                conn.Close();
            }
            return flag;
        }
    }
}
