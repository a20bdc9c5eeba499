/*
 * Builds a mail-to-FAX request: a recipient picked from the customer table or typed in, a document
 * file, an optional cover sheet, a priority and a scheduled time, plus sender details kept in a
 * local SQL Server Compact database. On load the form clears its inputs, fills the sender fields
 * from the single row with ID '01', and binds the recipient combo to customer names with fax
 * numbers. A send runs the confirmation, inp_check, input_setting_for_db and m2f_send_mail in that
 * order, so sender details are stored before any mail is tried. The request travels over SMTP to
 * one configured address, as tagged body lines with the chosen files attached.
 */
using Hikari_FAX_Denwa_CTI_Client.Properties;
using System;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Collections.Generic;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class m2f_FAX_Send : Form
    {
        public m2f_FAX_Send()
        {
            InitializeComponent();
        }

        private void m2f_FAX_Send_Load(object sender, EventArgs e)
        {
            try
            {
                // Any TM value other than this exact string counts as trial mode;
                // m2f_FAX_Send_Shown applies the same test to decide whether to close the form.
                if (Settings.Default.TM != "LD+FAX+CL")
                {
                    this.Text = "ひかりFAX電話CTIクライアント" + "\u3000FAX送信（メールtoFAX）" + "（体験版モード）";
                }
                else
                {
                    this.Text = "ひかりFAX電話CTIクライアント" + "\u3000FAX送信（メールtoFAX）";
                }

                Cursor.Current = Cursors.WaitCursor;

                // Init_Gamen must run before the combo is bound, because it resets the recipient
                // fields that the binding and its SelectedIndexChanged event then fill. A false
                // result means an error box has already been shown, so the load just stops.
                if (!Init_Gamen())
                {
                    return;
                }

                if (!set_cmb_jyushinsya_name())
                {
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Cursor.Current = Cursors.Default;
            }
        }

        //初期化処理
        private bool Init_Gamen()
        {
            try
            {
                cmb_jyushinsya_name.Text = "";
                cmb_jyushinsya_name.SelectedIndex = -1;
                txt_jyushinsya_fax_no.Text = "";
                txt_bunsyo_name.Text = "";
                txt_bunsyo_fname.Text = "";
                cmb_yusendo.Text = "";
                cmb_yusendo.SelectedIndex = -1;
                dtp_jikan_shitei.Checked = false;
                // Because the template combo is a DropDownList, setting Text selects the matching
                // item. That raises cmb_souhu_template_SelectedIndexChanged, which clears the
                // cover-sheet file name for any item other than "（ファイル指定）".
                cmb_souhu_template.Text = "（なし）";
                txt_souhu_fname.Text = "";
                txt_souhu_kenmei.Text = "";
                txt_souhu_memo.Text = "";

                if (!select_status_from_DB())
                {
                    return false;
                }

                return true;
            
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        //送信者情報取得
        private bool select_status_from_DB()
        {
            bool f = false;

            SqlCeConnection con = new SqlCeConnection(Settings.Default.App_Data);
            // Open sits outside the try, so a failure to open is not handled here: it reaches the
            // catch in Init_Gamen, which shows the message and returns false.
            con.Open();

            try
            {
                //DB
                string select_sql = "";
                select_sql = "SELECT * FROM m2f_soushin_info WHERE ID = '01'";

                DataSet ds1 = new DataSet();
                using (SqlCeDataAdapter sda1 = new SqlCeDataAdapter(select_sql, con))
                {
                    sda1.Fill(ds1);
                    sda1.Dispose();
                }

                // Only the first row is read. The column names here must match the ones written by
                // input_setting_for_db, which updates the same ID '01' row.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    txt_soushin_name.Text = ds1.Tables[0].Rows[0]["name"].ToString();
                    txt_soushin_fax.Text = ds1.Tables[0].Rows[0]["fax"].ToString();
                    txt_soushin_email.Text = ds1.Tables[0].Rows[0]["email"].ToString();
                    txt_soushin_corp_name.Text = ds1.Tables[0].Rows[0]["corp_name"].ToString();
                    txt_soushin_busyo.Text = ds1.Tables[0].Rows[0]["busyo"].ToString();
                    txt_soushin_yakusyoku.Text = ds1.Tables[0].Rows[0]["yakusyoku"].ToString();
                    txt_soushin_kinmusaki.Text = ds1.Tables[0].Rows[0]["kinmusaki"].ToString();
                    txt_soushin_jyusyo.Text = ds1.Tables[0].Rows[0]["jyusyo"].ToString();
                    txt_soushin_tel_jitaku.Text = ds1.Tables[0].Rows[0]["tel_jitaku"].ToString();
                    txt_soushin_tel_kinmu.Text = ds1.Tables[0].Rows[0]["tel_kinmusaki"].ToString();
                }
                else
                {
                    txt_soushin_name.Text = "";
                    txt_soushin_fax.Text = "";
                    txt_soushin_email.Text = "";
                    txt_soushin_corp_name.Text = "";
                    txt_soushin_busyo.Text = "";
                    txt_soushin_yakusyoku.Text = "";
                    txt_soushin_kinmusaki.Text = "";
                    txt_soushin_jyusyo.Text = "";
                    txt_soushin_tel_jitaku.Text = "";
                    txt_soushin_tel_kinmu.Text = "";
                }

                f = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                f = false;
            }
            finally
            {
                con.Close();
            }

            return f;
        }


        /// <summary>
        /// Binds the recipient combo to customers whose fax is non-null and not empty once hyphens
        /// are removed, ordered by fax and then company name. For example, a fax of "---" is
        /// excluded and "03-1234-5678" is kept.
        /// </summary>
        private bool set_cmb_jyushinsya_name()
        {
            SqlCeConnection sqlCon = new SqlCeConnection(Settings.Default.App_Data);
            SqlCeCommand sc = null;
            SqlCeDataReader sdr = null;
            bool f = false;

            try
            {
                sc = new SqlCeCommand("SELECT corp_name as 会社名, fax as FAX番号 FROM m_kokyaku WHERE fax IS NOT NULL AND REPLACE(fax, '-', '') <> '' ORDER BY fax, corp_name ASC", sqlCon);
                sc.Connection.Open();
                sdr = sc.ExecuteReader();

                List<m2f_FAX_Send.CorpName_FAX> Cpn = new List<m2f_FAX_Send.CorpName_FAX>();
                // A blank first entry lets the combo start with no company and no fax number
                // shown.
                Cpn.Add(new m2f_FAX_Send.CorpName_FAX("", ""));

                while (sdr.Read())
                {
                    if ((sdr[0].ToString() != null))
                    {
                        Cpn.Add(new CorpName_FAX(sdr[0].ToString(), sdr[1].ToString()));
                    }
                }

                //ComboBoxに取得データを格納する
                cmb_jyushinsya_name.Items.Clear();
                // DataSource is set after Clear because items cannot be edited once the combo is
                // bound. Binding selects an item and raises SelectedIndexChanged, which copies
                // that item's FaxNumber into the fax box.
                cmb_jyushinsya_name.DataSource = Cpn;
                // DisplayMember and ValueMember name CorpName_FAX properties by string, so
                // renaming those properties breaks the binding without a compile error.
                cmb_jyushinsya_name.DisplayMember = "CorpName";
                cmb_jyushinsya_name.ValueMember = "FaxNumber";

                f = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                if (!(sdr == null)) { sdr.Close(); sdr.Dispose(); }
                // Closing the reader before the connection keeps the release order right. This
                // finally runs on both success and failure.
                if (!(sqlCon == null)) { sqlCon.Close(); sqlCon.Dispose(); }
            }

            return f;
        }

        /// <summary>
        /// Pairs a company name with its fax number as one combo item. The combo shows CorpName and
        /// treats FaxNumber as the value.
        /// </summary>
        public class CorpName_FAX
        {
            public string CorpName { get; set; }
            public string FaxNumber { get; set; }
            public CorpName_FAX(string corp_name, string fax_number)
            {
                CorpName = corp_name;
                FaxNumber = fax_number;
            }
        }

        private void cmb_jyushinsya_name_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only choosing an item from the list updates the fax box; typing a name into the
                // editable combo does not. If SelectedItem is null, the member access throws and
                // the catch shows the message.
                txt_jyushinsya_fax_no.Text = ((CorpName_FAX)cmb_jyushinsya_name.SelectedItem).FaxNumber;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Stores the full path of any chosen file as the document. A cancelled dialog leaves the
        /// previous path in place.
        /// </summary>
        private void btn_bunsyo_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();

                ofd.FileName = "";
                ofd.Filter = "全てのファイル(*.*)|*.*";
                ofd.Title = "文書ファイルを指定してください。";

                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    ofd.Dispose();
                    return;
                }

                string FName = ofd.FileName;

                txt_bunsyo_fname.Text = FName;

                ofd.Dispose();

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Takes a .cov cover-sheet file and switches the template to "（ファイル指定）". The file name is
        /// set first, and the selection change that follows keeps it because that item is the file
        /// option.
        /// </summary>
        private void btn_souhu_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();

                ofd.FileName = "";
                ofd.Filter = "送付状(*.cov)|*.cov";
                ofd.Title = "送付状ファイルを指定してください。";

                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    ofd.Dispose();
                    return;
                }

                string FName = ofd.FileName;

                txt_souhu_fname.Text = FName;
                cmb_souhu_template.Text = "（ファイル指定）";

                ofd.Dispose();

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Clears the cover-sheet file name whenever a built-in template is chosen, so a file is
        /// only attached together with "（ファイル指定）". The empty catch swallows any error, such as a
        /// null SelectedItem.
        /// </summary>
        private void cmb_souhu_template_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!(string.IsNullOrEmpty(cmb_souhu_template.SelectedItem.ToString())))
                {
                    if (cmb_souhu_template.SelectedItem.ToString() != "（ファイル指定）")
                    {
                        txt_souhu_fname.Text = "";
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the current sender fields back to row '01' inside a transaction, committing on
        /// success and rolling back on an exception. The statement is an UPDATE only, so it never
        /// creates the row. With the row absent it changes nothing and the method still returns
        /// true.
        /// </summary>
        private bool input_setting_for_db()
        {
            bool f = false;

            SqlCeConnection con = new SqlCeConnection(Settings.Default.App_Data);
            // As in select_status_from_DB, the open happens before the try. An open failure goes
            // up to the catch in btn_send_fax_Click.
            con.Open();
            SqlCeTransaction tra_con = con.BeginTransaction();
            SqlCeCommand cmd = con.CreateCommand();
            cmd.Transaction = tra_con;

            try
            {

                // Each value passes through sql_atai in mode 1, so a blank box is stored as SQL
                // null rather than an empty string.
                cmd.CommandText =
"UPDATE m2f_soushin_info SET\r\n" +
"name = " + sql_atai(txt_soushin_name.Text, 1) + ",\r\n" +
"fax = " + sql_atai(txt_soushin_fax.Text, 1) + ",\r\n" +
"email = " + sql_atai(txt_soushin_email.Text, 1) + ",\r\n" +
"corp_name = " + sql_atai(txt_soushin_corp_name.Text, 1) + ",\r\n" +
"busyo = " + sql_atai(txt_soushin_busyo.Text, 1) + ",\r\n" +
"yakusyoku = " + sql_atai(txt_soushin_yakusyoku.Text, 1) + ",\r\n" +
"kinmusaki = " + sql_atai(txt_soushin_kinmusaki.Text, 1) + ",\r\n" +
"jyusyo = " + sql_atai(txt_soushin_jyusyo.Text, 1) + ",\r\n" +
"tel_jitaku = " + sql_atai(txt_soushin_tel_jitaku.Text, 1) + ",\r\n" +
"tel_kinmusaki = " + sql_atai(txt_soushin_tel_kinmu.Text, 1) + "\r\n" +
"WHERE id = '01'\r\n";

                cmd.ExecuteNonQuery();

                tra_con.Commit();

                f = true;

            }
            catch (Exception ex)
            {
                tra_con.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                f = false;
            }
            finally
            {
                con.Close();
            }

            return f;
        }

        /// <summary>
        /// Runs the confirmation, inp_check, the sender-info save and the mail send in sequence.
        /// Sender details are saved even if the mail then fails. The form closes only after a
        /// successful send, so a failed send leaves every field in place for a retry.
        /// </summary>
        private void btn_send_fax_Click(object sender, EventArgs e)
        {
            try
            {
                if (Logs_MessageBox.Show("この内容でFAX送信してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (inp_check())
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        // When the save fails its own error box has already been shown, and no
                        // mail is attempted.
                        if (input_setting_for_db() == true)
                        {
                            if (m2f_send_mail() == true)
                            {
                                Logs_MessageBox.Show("FAX送信しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.Close();
                            }
                            else
                            {
                                Logs_MessageBox.Show("FAX送信に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Turns a value into a SQL literal. Null, empty or whitespace-only input gives the keyword
        /// null. Modes 1 and 3 and any other mode wrap the text in single quotes and double each
        /// apostrophe, so it's becomes 'it''s'. Mode 2 inserts the text as is. Mode 4 parses a date
        /// and writes it in the current culture's short date form, and it throws if parsing fails.
        /// </summary>
        private string sql_atai(object atai, int mode)
        {
            string h = "";

            if (atai == null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                return "null";
            }
            else
            {
                switch (mode)
                {
                    //文字列値
                    case 1:
                        h = "'" + atai.ToString().Replace("'", "''") + "'";
                        break;

                    //数値
                    case 2:
                        h = atai.ToString();
                        break;

                    //量的単位
                    case 3:
                        h = "'" + atai.ToString().Replace("'", "''") + "'";
                        break;

                    //日付項目 
                    case 4:

                        DateTime DT = DateTime.Parse(atai.ToString());

                        h = "'" + DT.ToShortDateString().ToString() + "'";

                        break;

                    default:
                        h = "'" + atai.ToString().Replace("'", "''") + "'";
                        break;
                }
            }

            return h;
        }


        /// <summary>
        /// Checks, in order, the recipient fax, the document file, the sender fax and the scheduled
        /// time. It stops at the first failure and moves focus there. A value of spaces only
        /// passes, since the test is IsNullOrEmpty.
        /// </summary>
        private bool inp_check()
        {
            if (string.IsNullOrEmpty(txt_jyushinsya_fax_no.Text) == true)
            {
                Logs_MessageBox.Show("宛先FAX番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txt_jyushinsya_fax_no.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txt_bunsyo_fname.Text) == true)
            {
                Logs_MessageBox.Show("文書ファイルが未選択です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                btn_bunsyo.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txt_soushin_fax.Text) == true)
            {
                Logs_MessageBox.Show("送信者FAX番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txt_soushin_fax.Focus();
                return false;
            }
            else if (dtp_jikan_shitei.Checked == true)
            {
                // The check runs only when the picker's checkbox is ticked. For example, a value
                // of 10:00 while the clock reads 10:05 is rejected.
                if (dtp_jikan_shitei.Value < DateTime.Now)
                {
                    Logs_MessageBox.Show("時間指定に過去日時は指定できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txt_soushin_fax.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the request as a plain-text mail and sends it over SMTP using the account
        /// settings. Every error, including a bad port setting, ends in the catch with one generic
        /// message and false, so the caller never sees the exception text.
        /// </summary>
        private bool m2f_send_mail()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string SbjMsg = "";
                string BdyMsg = "";

                SbjMsg = "■■■メールtoFAX■■■";

                // Each non-empty field adds one "[section::field]value" line. Empty fields are
                // left out entirely, so whatever reads the mail has to treat a missing tag as no
                // value.
                if (!(string.IsNullOrEmpty(cmb_jyushinsya_name.Text)))
                {
                    BdyMsg += "[受信者::名前]" + cmb_jyushinsya_name.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_jyushinsya_fax_no.Text)))
                {
                    // Hyphens are removed from both fax numbers, so "03-1234-5678" is sent as
                    // "0312345678".
                    BdyMsg += "[受信者::FAX番号]" + txt_jyushinsya_fax_no.Text.Replace("-", "") + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_name.Text)))
                {
                    BdyMsg += "[送信者::名前]" + txt_soushin_name.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_fax.Text)))
                {
                    BdyMsg += "[送信者::FAX番号]" + txt_soushin_fax.Text.Replace("-", "") + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_corp_name.Text)))
                {
                    BdyMsg += "[送信者::会社名]" + txt_soushin_corp_name.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_jyusyo.Text)))
                {
                    // Line breaks in the multiline address become the literal characters \r\n,
                    // which keeps every tagged value on a single body line. The memo is handled
                    // the same way further down.
                    BdyMsg += "[送信者::住所]" + txt_soushin_jyusyo.Text.Replace("\r\n", "\\r\\n") + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_yakusyoku.Text)))
                {
                    BdyMsg += "[送信者::役職]" + txt_soushin_yakusyoku.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_busyo.Text)))
                {
                    BdyMsg += "[送信者::部署]" + txt_soushin_busyo.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_kinmusaki.Text)))
                {
                    BdyMsg += "[送信者::勤務先所在地]" + txt_soushin_kinmusaki.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_tel_jitaku.Text)))
                {
                    BdyMsg += "[送信者::自宅電話番号]" + txt_soushin_tel_jitaku.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_tel_kinmu.Text)))
                {
                    BdyMsg += "[送信者::勤務先電話番号]" + txt_soushin_tel_kinmu.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_soushin_email.Text)))
                {
                    BdyMsg += "[送信者::電子メール]" + txt_soushin_email.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_bunsyo_name.Text)))
                {
                    BdyMsg += "[文書::名前]" + txt_bunsyo_name.Text + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_bunsyo_fname.Text)))
                {
                    // Only the bare file name goes into the body; the file itself is attached
                    // further down.
                    BdyMsg += "[文書::ファイル名]" + Path.GetFileName(txt_bunsyo_fname.Text) + "\r\n";
                }
                if (!(string.IsNullOrEmpty(cmb_souhu_template.Text)))
                {
                    // Full-width brackets are removed, so "（なし）" is sent as "なし" and "（ファイル指定）" as
                    // "ファイル指定".
                    BdyMsg += "[送付状::テンプレート名]" + cmb_souhu_template.Text.Replace("（", "").Replace("）", "") + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_souhu_fname.Text)))
                {
                    BdyMsg += "[送付状::ファイル名]" + Path.GetFileName(txt_souhu_fname.Text) + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_souhu_memo.Text)))
                {
                    BdyMsg += "[送付状::メモ]" + txt_souhu_memo.Text.Replace("\r\n","\\r\\n") + "\r\n";
                }
                if (!(string.IsNullOrEmpty(txt_souhu_kenmei.Text)))
                {
                    BdyMsg += "[送付状::件名]" + txt_souhu_kenmei.Text + "\r\n";
                }
                if (dtp_jikan_shitei.Checked)
                {
                    // The custom format begins with spaces, and Trim removes them, so the line
                    // holds just the formatted date and time.
                    BdyMsg += "[時間指定]" + dtp_jikan_shitei.Text.Trim() + "\r\n";
                }
                if (!(string.IsNullOrEmpty(cmb_yusendo.Text)))
                {
                    BdyMsg += "[優先度]" + cmb_yusendo.Text + "\r\n";
                }

                //証明書検証
                ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                var client = new SmtpClient();
                client.Host = Settings.Default.SendSvr_Addr;
                // int.Parse throws on a non-numeric port setting, and the outer catch reports that
                // as a send failure.
                client.Port = int.Parse(Settings.Default.SendSvr_Port);
                if (Settings.Default.SMTP_Auth == "1")
                {
                    client.Credentials = new NetworkCredential(Settings.Default.AccountNM, Settings.Default.MPasswd);
                }
                if (Settings.Default.SendSvr_SSL == "1")
                {
                    client.EnableSsl = true;
                }
                else
                {
                    client.EnableSsl = false;
                }

                var msg = new MailMessage();
                msg.IsBodyHtml = false;
                string Cd = Settings.Default.m2f_Cmb_MojiCode;
                // An empty encoding setting falls back to UTF-8. An unknown encoding name makes
                // GetEncoding throw, which also ends in the catch.
                if (string.IsNullOrEmpty(Cd)) Cd = "utf-8";
                msg.BodyEncoding = Encoding.GetEncoding(Cd);
                msg.SubjectEncoding = Encoding.GetEncoding(Cd);
                msg.HeadersEncoding = Encoding.GetEncoding(Cd);

                msg.Priority = MailPriority.Normal;
                msg.Subject = SbjMsg;
                msg.Body = BdyMsg;
                msg.From = new MailAddress(Settings.Default.Mail, Settings.Default.USER_NM);


				// The mail always goes to the one configured m2f_Mail address. The destination fax
				// number travels only inside the body.
				msg.To.Add(new MailAddress(Settings.Default.m2f_Mail));

                if (!(string.IsNullOrEmpty(txt_bunsyo_fname.Text)))
                {
                    // A path whose file no longer exists is skipped without notice, and the mail
                    // is still sent without that attachment.
                    if (File.Exists(txt_bunsyo_fname.Text))
                    {
                        var mma = new Attachment(txt_bunsyo_fname.Text);
                        msg.Attachments.Add(mma);
                    }
                }

                if (!(string.IsNullOrEmpty(txt_souhu_fname.Text)))
                {
                    if (File.Exists(txt_souhu_fname.Text))
                    {
                        var mma = new Attachment(txt_souhu_fname.Text);
                        msg.Attachments.Add(mma);
                    }
                }

                try
                {
                    client.Send(msg);
                }
                finally
                {
                    // Disposing the message also disposes its attachments, which releases the file
                    // handles. This finally runs whether Send succeeds or throws.
                    msg.Dispose();
                    client.Dispose();
                }

                Cursor.Current = Cursors.Default;

                return true;

            }
            catch
            {
                Logs_MessageBox.Show("メール送信処理に失敗しました。\r\nメールアカウント設定、メールtoFAX設定を確認してください。"
                    , "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Cursor.Current = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS check reported no errors.
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(System.Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Creates a new document by copying the RTF template to a path the user picks, opening it
        /// in WRITE.EXE, and taking the path as the document once the editor exits.
        /// </summary>
        private void btn_bunsyo_sakusei_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = "";
                sfd.Filter = "リッチテキストファイル(*.rtf)|*.rtf";
                sfd.Title = "文書ファイルの保存先を指定してください。";

                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    sfd.Dispose();
                    return;
                }

                string FName = sfd.FileName;

                sfd.Dispose();

                //テンプレートファイルをコピーする
                File.Copy("write_master.rtf", FName, true);

                //保存先のファイルパスでWRITE.EXEを起動
                Process p = new Process();
                p.StartInfo.FileName = "WRITE.EXE";
                //ファイルパス
                p.StartInfo.Arguments = "\"" + FName + "\"";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;

                //起動
                p.Start();

                //WRITE.EXEを終了するまで待つ。
                p.WaitForExit();

                txt_bunsyo_fname.Text = FName;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs after Load. In trial mode, an NK count below zero closes the form right after it
        /// appears.
        /// </summary>
        private void m2f_FAX_Send_Shown(object sender, EventArgs e)
        {
            //試用期間制限処理
            if (Settings.Default.TM != "LD+FAX+CL")
            {
                // int.Parse throws if NK is not a whole number, and this handler has no catch
                // around it.
                int i = int.Parse(Settings.Default.NK);

                if (i < 0)
                {
                    Logs_MessageBox.Show("体験版モードでの起動制限回数に達しましたので、\r\nこの機能はご利用頂けません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.Close();
                }
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
