/*
 * Runs a customer registration form whose load sequence resets every input and attachment path,
 * fills the lookup lists, and fills the history grids for calls, three mail tables and faxes.
 * Kokyaku_Load calls Init_Gamen first and then each loader in a fixed order. Each step shows its
 * own error and returns false, so the sequence stops at the first failure. Every history loader
 * follows one pattern: open a SQL Server Compact connection from the App_Data setting, build a
 * query filtered by sql_atai(id, 2), fill a DataSet and bind its first table. It then sets widths,
 * visibility and the current cell by column alias. Renaming an alias in a query therefore breaks
 * the Columns["..."] lookups that follow it.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku : Form
    {
        //gazou_pathを定義するときは、他のボタン等にも使っているかを確認
        private string gazou_path_1 = "";
        private string gazou_path_2 = "";
        private string gazou_path_3 = "";
        /// <summary>
        /// The del_ fields form a parallel triple for each of the three kinds; like every path
        /// field they start empty and are emptied again by Init_Gamen.
        /// </summary>
        private string del_gazou_path_1 = "";
        private string del_gazou_path_2 = "";
        private string del_gazou_path_3 = "";
        private string tegaki_gazou_path_1 = "";
        private string tegaki_gazou_path_2 = "";
        private string tegaki_gazou_path_3 = "";
        private string del_tegaki_gazou_path_1 = "";
        private string del_tegaki_gazou_path_2 = "";
        private string del_tegaki_gazou_path_3 = "";
        private string pdf_path_1 = "";
        private string pdf_path_2 = "";
        private string pdf_path_3 = "";
        private string del_pdf_path_1 = "";
        private string del_pdf_path_2 = "";
        private string del_pdf_path_3 = "";

        /// <summary>
        /// A second set of the same eighteen names with an s_ prefix; Init_Gamen resets both sets,
        /// so a new path field added here must also be cleared there or it will carry one
        /// customer's value into the next.
        /// </summary>
        private string s_gazou_path_1 = "";
        private string s_gazou_path_2 = "";
        private string s_gazou_path_3 = "";
        private string s_del_gazou_path_1 = "";
        private string s_del_gazou_path_2 = "";
        private string s_del_gazou_path_3 = "";
        private string s_tegaki_gazou_path_1 = "";
        private string s_tegaki_gazou_path_2 = "";
        private string s_tegaki_gazou_path_3 = "";
        private string s_del_tegaki_gazou_path_1 = "";
        private string s_del_tegaki_gazou_path_2 = "";
        private string s_del_tegaki_gazou_path_3 = "";
        private string s_pdf_path_1 = "";
        private string s_pdf_path_2 = "";
        private string s_pdf_path_3 = "";
        private string s_del_pdf_path_1 = "";
        private string s_del_pdf_path_2 = "";
        private string s_del_pdf_path_3 = "";

        private long old_rowver = -1;

        ArrayList del_list;

        public InputPasswd fpwd;

        private System.ComponentModel.IContainer components = null;

        private DataGridView dgv_tel_ichiran;
        private Button btn_close;
        private TextBox txt_search_name;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tssl_touroku_kensu;
        private Button btn_new;
        private Button btn_input;
        private Button btn_delete;
        private MaskedTextBox txt_search_tel;
        private ToolTip toolTip1;
        /// <summary>
        /// Bound by select_taiou_rireki_from_DB; at runtime its bound status text column is
        /// replaced by a combo column with the same name.
        /// </summary>
        private DataGridView dgv_ichiran;
        private GroupBox grp_kokyaku;
        private TabControl tab_kokyaku;
        private TabPage tabPage1;
        private TextBox txt_filename;
        private MaskedTextBox txt_mobile;
        private MaskedTextBox txt_fax;
        private MaskedTextBox txt_tel1;
        private Label label18;
        private Label label16;
        private PictureBox pic_image;
        private Label label15;
        private MaskedTextBox txt_s_date;
        private ComboBox cmb_sex;
        private Label label5;
        private Label label4;
        private TextBox txt_name_kana;
        private Label label3;
        private TextBox txt_name;
        private Label label2;
        private TextBox txt_id;
        private Label label1;
        private TabPage tabPage2;
        private ComboBox cmb_renrakusaki;
        private ComboBox cmb_renraku_houhou;
        private Label label11;
        private Label label10;
        private TabPage tabPage3;
        private TextBox txt_biko;
        private GroupBox grp_tel;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private PictureBox pic_tegaki_3;
        private PictureBox pic_tegaki_2;
        private PictureBox pic_tegaki_1;
        private PictureBox pic_temp_3;
        private PictureBox pic_temp_2;
        private PictureBox pic_temp_1;
        private Button btn_temp_download_1;
        private Button btn_temp_insert_1;
        private Button btn_temp_delete_3;
        private Button btn_temp_download_3;
        private Button btn_temp_insert_3;
        private Button btn_temp_delete_2;
        private Button btn_temp_download_2;
        private Button btn_temp_insert_2;
        private Button btn_temp_delete_1;
        private Button btn_tegaki_delete_3;
        private Button btn_tegaki_download_3;
        private Button btn_tegaki_insert_3;
        private Button btn_tegaki_delete_2;
        private Button btn_tegaki_download_2;
        private Button btn_tegaki_insert_2;
        private Button btn_tegaki_delete_1;
        private Button btn_tegaki_download_1;
        private Button btn_tegaki_insert_1;
        private TextBox txt_file_name_3;
        private TextBox txt_file_name_2;
        private TextBox txt_file_name_1;
        private TextBox txt_tegaki_file_name_3;
        private TextBox txt_tegaki_file_name_2;
        private TextBox txt_tegaki_file_name_1;
        private TextBox txt_corp_kana;
        private Label label6;
        private TextBox txt_corp_name;
        private Label label7;
        private MaskedTextBox txt_yubin;
        private TextBox txt_jyusho2;
        private TextBox txt_jyusho1;
        private Label label14;
        private Label label13;
        private Label label12;
        private MaskedTextBox txt_tel3;
        private Label label21;
        private MaskedTextBox txt_tel2;
        private Label label17;
        private ComboBox cmb_yakusyoku;
        private ComboBox cmb_busyo;
        private Label label8;
        private Label label9;
        private TextBox txt_url;
        private Label label19;
        private Button btn_homepage;
        private TextBox txt_email_1;
        private Label label20;
        private Button btn_mailsoft_2;
        private MaskedTextBox txt_ip_tel;
        private Label label22;
        private Button btn_google_map;
        private TabControl tabControl1;
        private TabPage tab_tel;
        private TabPage tab_mail_1;
        /// <summary>
        /// Bound by select_taiou_rireki_mail_from_DB, which also fills the second and third mail
        /// grids from their own tables in the same call.
        /// </summary>
        private DataGridView dgv_ichiran_mail_1;
        private Label lbl_message;
        private Button btn_douki;
        private TabPage tab_fax;
        /// <summary>
        /// Bound by select_taiou_rireki_fax_from_DB; most of its columns stay hidden, and a button
        /// column is inserted at display position 4.
        /// </summary>
        private DataGridView dgv_ichiran_fax;
        private TabPage tabPage6;
        private TextBox txt_pdf_file_name_3;
        private TextBox txt_pdf_file_name_2;
        private TextBox txt_pdf_file_name_1;
        private Button btn_pdf_delete_3;
        private Button btn_pdf_download_3;
        private Button btn_pdf_insert_3;
        private Button btn_pdf_delete_2;
        private Button btn_pdf_download_2;
        private Button btn_pdf_insert_2;
        private Button btn_pdf_delete_1;
        private Button btn_pdf_download_1;
        private Button btn_pdf_insert_1;
        private PictureBox pic_pdf_3;
        private PictureBox pic_pdf_2;
        private PictureBox pic_pdf_1;
        private TextBox txt_email_2;
        private Label label23;
        private Button btn_mailsoft_1;
        private TabPage tab_mail_2;
        private TabPage tab_mail_3;
        private DataGridView dgv_ichiran_mail_2;
        private DataGridView dgv_ichiran_mail_3;


        public Kokyaku()
        {
            InitializeComponent();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {

            this.Close();

        }

        private void Kokyaku_Load(object sender, EventArgs e)
        {
            try
            {
                // When the TM setting is anything other than this exact string, the title gets the
                // extra mode suffix; the comparison is case- and character-exact.
                if (Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.TM != "LD+FAX+CL")
                {
                    this.Text = "ひかりFAX電話CTIクライアント　顧客情報登録（体験版モード）";
                }
                else
                {
                    this.Text = "ひかりFAX電話CTIクライアント　顧客情報登録";
                }
                // Set before any database work so the loaders below run under a wait cursor.
                Cursor.Current = Cursors.WaitCursor;

                //初期化
                if (Init_Gamen(0) == false)
                {
                    return;
                }

                //コンボボックスセット：部署
                if (set_cmb_busyo() == false)
                {
                    return;
                }

                //コンボボックスセット：役職
                if (set_cmb_yakusyoku() == false)
                {
                    return;
                }

                //コンボボックスセット：連絡先
                if (set_cmb_renrakusaki() == false)
                {
                    return;
                }

                //コンボボックスセット：連絡方法
                if (set_cmb_renraku_houhou() == false)
                {
                    return;
                }

                //顧客一覧：氏名セット
                if (select_tel_name_from_DB() == false)
                {
                    return;
                }

                //対応履歴一覧　ステータスセット
                if (select_taiou_rireki_from_DB("") == false)
                {
                    return;
                }

                //メール対応履歴一覧　セット
                if (select_taiou_rireki_mail_from_DB("") == false)
                {
                    return;
                }

                //FAX対応履歴一覧　セット
                if (select_taiou_rireki_fax_from_DB("") == false)
                {
                    return;
                }

                //件数の取得
                if (select_touroku_kensu_from_DB() == false)
                {
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Blanks every input, picture and path field so the form shows no customer. Mode 0 also
        /// clears the search boxes; any other value keeps them, so a search can stay in place while
        /// the detail area is reset. It returns true on success, and false after showing the
        /// exception message.
        /// </summary>
        private bool Init_Gamen(int mode)
        {
            try
            {
                //検索欄クリアは画面起動時のみ
                if (mode == 0)
                {
                    txt_search_tel.Text = "";
                    txt_search_name.Text = "";
                }
                //選択部以外
                txt_id.Text = "";
                txt_name.Text = "";
                txt_name_kana.Text = "";
                txt_s_date.Text = "";
                txt_corp_kana.Text = "";
                txt_corp_name.Text = "";
                txt_biko.Text = "";
                txt_yubin.Text = "";
                txt_jyusho1.Text = "";
                txt_jyusho2.Text = "";
                txt_tel1.Text = "";
                txt_tel2.Text = "";
                txt_tel3.Text = "";
                txt_fax.Text = "";
                txt_mobile.Text = "";
                txt_ip_tel.Text = "";
                txt_url.Text = "";
                txt_email_1.Text = "";
                txt_email_2.Text = "";
                cmb_sex.Text = "";
                cmb_busyo.Text = "";
                cmb_yakusyoku.Text = "";
                cmb_renrakusaki.Text = "";
                cmb_renraku_houhou.Text = "";

                // Text is cleared and SelectedIndex set to -1 so each combo shows nothing and has
                // no selected item, whatever list the set_cmb_ methods later put in it.
                cmb_sex.SelectedIndex = -1;
                cmb_busyo.SelectedIndex = -1;
                cmb_yakusyoku.SelectedIndex = -1;
                cmb_renrakusaki.SelectedIndex = -1;
                cmb_renraku_houhou.SelectedIndex = -1;

                // The main picture gets a bundled resource image, not null, unlike the nine
                // attachment picture boxes below; ImageLocation is emptied so an earlier file path
                // is not reloaded.
                pic_image.Image = Hikari_FAX_Denwa_CTI_Client.Properties.Resources.l_070;
                pic_image.ImageLocation = "";
                txt_filename.Text = "";

                pic_tegaki_1.Image = null;
                pic_tegaki_1.ImageLocation = "";
                txt_tegaki_file_name_1.Text = "";

                pic_tegaki_2.Image = null;
                pic_tegaki_2.ImageLocation = "";
                txt_tegaki_file_name_2.Text = "";

                pic_tegaki_3.Image = null;
                pic_tegaki_3.ImageLocation = "";
                txt_tegaki_file_name_3.Text = "";

                pic_temp_1.Image = null;
                pic_temp_1.ImageLocation = "";
                txt_file_name_1.Text = "";

                pic_temp_2.Image = null;
                pic_temp_2.ImageLocation = "";
                txt_file_name_2.Text = "";

                pic_temp_3.Image = null;
                pic_temp_3.ImageLocation = "";
                txt_file_name_3.Text = "";

                pic_pdf_1.Image = null;
                pic_pdf_1.ImageLocation = "";
                txt_pdf_file_name_1.Text = "";

                pic_pdf_2.Image = null;
                pic_pdf_2.ImageLocation = "";
                txt_pdf_file_name_2.Text = "";

                pic_pdf_3.Image = null;
                pic_pdf_3.ImageLocation = "";
                txt_pdf_file_name_3.Text = "";

                // All thirty-six path fields, in both the plain and s_ sets, are reset here; this
                // is the one place that empties them together with the pictures and file-name
                // boxes.
                gazou_path_1 = "";
                gazou_path_2 = "";
                gazou_path_3 = "";
                tegaki_gazou_path_1 = "";
                tegaki_gazou_path_2 = "";
                tegaki_gazou_path_3 = "";
                pdf_path_1 = "";
                pdf_path_2 = "";
                pdf_path_3 = "";

                del_gazou_path_1 = "";
                del_gazou_path_2 = "";
                del_gazou_path_3 = "";
                del_tegaki_gazou_path_1 = "";
                del_tegaki_gazou_path_2 = "";
                del_tegaki_gazou_path_3 = "";
                del_pdf_path_1 = "";
                del_pdf_path_2 = "";
                del_pdf_path_3 = "";

                s_gazou_path_1 = "";
                s_gazou_path_2 = "";
                s_gazou_path_3 = "";
                s_tegaki_gazou_path_1 = "";
                s_tegaki_gazou_path_2 = "";
                s_tegaki_gazou_path_3 = "";
                s_pdf_path_1 = "";
                s_pdf_path_2 = "";
                s_pdf_path_3 = "";

                s_del_gazou_path_1 = "";
                s_del_gazou_path_2 = "";
                s_del_gazou_path_3 = "";
                s_del_tegaki_gazou_path_1 = "";
                s_del_tegaki_gazou_path_2 = "";
                s_del_tegaki_gazou_path_3 = "";
                s_del_pdf_path_1 = "";
                s_del_pdf_path_2 = "";
                s_del_pdf_path_3 = "";

                return true;

            }
            catch (Exception ex)
            {
                // Any exception in the resets above ends here; the caller sees false and stops its
                // own sequence.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        /// <summary>
        /// Binds the call history for one customer id to dgv_ichiran, newest first, and turns the
        /// status column into a dropdown filled from m_status. It returns true on success. Errors
        /// inside the try are shown and give false, and the connection is always closed in finally.
        /// </summary>
        private bool select_taiou_rireki_from_DB(string id)
        {
            bool flg = false;
            // The connection is opened before the try, so a failure to open is not caught here and
            // propagates to the caller.
            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            conn.Open();

            try
            {

                string sql = "SELECT\r\n";
                sql = sql + "taiou_bi as 着信日時,\r\n";
                sql = sql + "kenmei as 件名,\r\n";
                sql = sql + "naiyou as 内容,\r\n";
                sql = sql + "status as ステータス,\r\n";
                // A constant blank column that every row receives; it is hidden below, and its
                // alias is what the grid code looks it up by.
                sql = sql + "'' as 変更フラグ\r\n";
                sql = sql + "FROM taiou_rireki\r\n";
                // The id goes through sql_atai with mode 2 before being placed in the WHERE
                // clause; Load passes an empty string here.
                sql = sql + "WHERE id = " + sql_atai(id, 2) + "\r\n";
                // Newest first, so row 0, which gets the current cell below, is the latest record.
                sql = sql + "ORDER BY taiou_bi DESC\r\n";

                DataSet ds = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, conn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // Visible widths are 120 + 200 + 247 + 100 = 667 pixels plus a 25-pixel row
                // header, the same total used by the mail and FAX grids.
                dgv_ichiran.DataSource = ds.Tables[0];
                dgv_ichiran.RowHeadersWidth = 25;
                dgv_ichiran.Columns["着信日時"].Width = 120;
                dgv_ichiran.Columns["件名"].Width = 200;
                dgv_ichiran.Columns["内容"].Width = 247;
                dgv_ichiran.Columns["ステータス"].Width = 100;
                // Only the date column is locked and tinted; subject, content and status stay
                // editable in this grid, unlike the mail and FAX grids, which are fully read-only.
                dgv_ichiran.Columns["着信日時"].ReadOnly = true;
                dgv_ichiran.Columns["着信日時"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;

                dgv_ichiran.Columns["変更フラグ"].Visible = false;


                // The status choices come from m_status in id order and are loaded on the same
                // open connection before it is closed in finally.
                DataGridViewComboBoxColumn combCol = new DataGridViewComboBoxColumn();

                string sql_m_1 = "SELECT\r\n";
                sql_m_1 = sql_m_1 + "id as ID,\r\n";
                sql_m_1 = sql_m_1 + "status as ステータス\r\n";
                sql_m_1 = sql_m_1 + "FROM m_status\r\n";
                sql_m_1 = sql_m_1 + "ORDER BY id ASC\r\n";

                DataSet ds_1 = new DataSet();

                using (SqlCeDataAdapter da_1 = new SqlCeDataAdapter(sql_m_1, conn))
                {
                    da_1.Fill(ds_1);
                    da_1.Dispose();
                }

                // A blank first item lets rows whose status is empty still match a combo entry.
                combCol.Items.Add("");
                for (int i = 0; i < ds_1.Tables[0].Rows.Count; i++)
                {
                    combCol.Items.Add(ds_1.Tables[0].Rows[i]["ステータス"].ToString());

                }

                // The combo column is bound to the same data field, inserted at the old column's
                // index, and only then named. Remove("ステータス") must run while the name still refers
                // only to the original text column; naming the combo first would make the name
                // lookup ambiguous.
                combCol.DataPropertyName = "ステータス";
                dgv_ichiran.Columns.Insert(dgv_ichiran.Columns["ステータス"].Index, combCol);
                dgv_ichiran.Columns.Remove("ステータス");
                combCol.Name = "ステータス";
                // The dropdown is drawn only in the current cell, so other rows show plain text.
                combCol.DisplayStyleForCurrentCellOnly = true;

                // Guard needed because indexing row 0 of an empty grid would throw.
                if (dgv_ichiran.RowCount > 0)
                {
                    // Column index 1 is the subject column, so focus lands on the newest record's
                    // subject rather than on the read-only date.
                    dgv_ichiran.CurrentCell = dgv_ichiran[1, 0];
                }

                flg = true;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                flg = false;
            }
            finally
            {
                // Closes the connection shared by both adapters whether filling succeeded or not.
                conn.Close();
            }

            return flg;
        }



        /// <summary>
        /// Fills three mail history grids for one customer id from mail_rireki, mail2_rireki and
        /// mail3_rireki. All three use one open connection and the same column layout and sorting.
        /// Each grid gets a button column once. Any failure in one block skips the remaining grids
        /// and returns false after showing the message.
        /// </summary>
        private bool select_taiou_rireki_mail_from_DB(string id)
        {
            bool flg = false;
            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            conn.Open();

            try
            {

                string sql = "SELECT\r\n";
                sql = sql + "mail_bi as メール日時,\r\n";
                // kbn '1' shows as 受信 and '2' as 送信; any other value has no ELSE branch and comes
                // back as NULL, an empty cell.
                sql = sql + "CASE kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,\r\n";
                sql = sql + "kenmei as 件名,\r\n";
                sql = sql + "uid as UID,\r\n";
                // The table-qualified mail_box column is aliased MAILBOX; it and UID are hidden
                // below but still present in each row's cells.
                sql = sql + "mail_rireki.mail_box as MAILBOX\r\n";
                sql = sql + "FROM mail_rireki\r\n";
                sql = sql + "WHERE id = " + sql_atai(id, 2) + "\r\n";
                sql = sql + "ORDER BY mail_bi DESC \r\n";

                DataSet ds = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, conn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                //メールタブ１
                dgv_ichiran_mail_1.ReadOnly = true;
                dgv_ichiran_mail_1.DataSource = ds.Tables[0];
                dgv_ichiran_mail_1.RowHeadersWidth = 25;
                // Visible widths are 120 + 60 + 412 + 75 (button) = 667 plus the 25-pixel header;
                // the hidden UID and MAILBOX widths do not take space.
                dgv_ichiran_mail_1.Columns["区分"].Width = 60;
                dgv_ichiran_mail_1.Columns["件名"].Width = 412;
                dgv_ichiran_mail_1.Columns["UID"].Width = 75;
                dgv_ichiran_mail_1.Columns["UID"].Visible = false;
                dgv_ichiran_mail_1.Columns["MAILBOX"].Width = 75;
                dgv_ichiran_mail_1.Columns["MAILBOX"].Visible = false;
                dgv_ichiran_mail_1.Columns["メール日時"].Width = 120;
                dgv_ichiran_mail_1.Columns["メール日時"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                // The query yields 5 columns, so on the first call the count is 5 and the button
                // column is added, making 6. Later calls rebind with 6 columns and skip this,
                // which keeps the button from being added twice.
                if (dgv_ichiran_mail_1.Columns.Count < 6)
                {
                    DataGridViewButtonColumn btn_Column_1 = new DataGridViewButtonColumn();
                    btn_Column_1.Name = "本文";
                    // With UseColumnTextForButtonValue every row's button shows the column Text
                    // instead of a cell value.
                    btn_Column_1.UseColumnTextForButtonValue = true;
                    btn_Column_1.Text = "メール起動";
                    dgv_ichiran_mail_1.Columns.Add(btn_Column_1);
                    dgv_ichiran_mail_1.Columns["本文"].Width = 75;

                }
                if (dgv_ichiran_mail_1.RowCount > 0)
                {
                    // Index 2 is the subject column, after date (0) and direction (1); set only
                    // when there is a row, since row 0 must exist.
                    dgv_ichiran_mail_1.CurrentCell = dgv_ichiran_mail_1[2, 0];
                }

                //メール2対応履歴一覧表示

                string sql2 = "SELECT\r\n";
                // Same query shape against mail2_rireki, with mail_box qualified by that table's
                // name; only the table differs from the first block.
                sql2 = sql2 + "mail_bi as メール日時,\r\n";
                sql2 = sql2 + "CASE kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,\r\n";
                sql2 = sql2 + "kenmei as 件名,\r\n";
                sql2 = sql2 + "uid as UID,\r\n";
                sql2 = sql2 + "mail2_rireki.mail_box as MAILBOX\r\n";
                sql2 = sql2 + "FROM mail2_rireki\r\n";
                sql2 = sql2 + "WHERE id = " + sql_atai(id, 2) + "\r\n";
                sql2 = sql2 + "ORDER BY mail_bi DESC \r\n";

                DataSet ds2 = new DataSet();

                using (SqlCeDataAdapter da2 = new SqlCeDataAdapter(sql2, conn))
                {
                    da2.Fill(ds2);
                    da2.Dispose();
                }

                //メールタブ２
                dgv_ichiran_mail_2.ReadOnly = true;
                // Bound with the same widths, hidden columns and one-time button logic as the
                // first mail grid.
                dgv_ichiran_mail_2.DataSource = ds2.Tables[0];
                dgv_ichiran_mail_2.RowHeadersWidth = 25;
                dgv_ichiran_mail_2.Columns["区分"].Width = 60;
                dgv_ichiran_mail_2.Columns["件名"].Width = 412;
                dgv_ichiran_mail_2.Columns["UID"].Width = 75;
                dgv_ichiran_mail_2.Columns["UID"].Visible = false;
                dgv_ichiran_mail_2.Columns["MAILBOX"].Width = 75;
                dgv_ichiran_mail_2.Columns["MAILBOX"].Visible = false;
                dgv_ichiran_mail_2.Columns["メール日時"].Width = 120;
                dgv_ichiran_mail_2.Columns["メール日時"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                if (dgv_ichiran_mail_2.Columns.Count < 6)
                {
                    DataGridViewButtonColumn btn_Column_2 = new DataGridViewButtonColumn();
                    btn_Column_2.Name = "本文";
                    btn_Column_2.UseColumnTextForButtonValue = true;
                    btn_Column_2.Text = "メール起動";
                    dgv_ichiran_mail_2.Columns.Add(btn_Column_2);
                    dgv_ichiran_mail_2.Columns["本文"].Width = 75;

                }
                if (dgv_ichiran_mail_2.RowCount > 0)
                {
                    dgv_ichiran_mail_2.CurrentCell = dgv_ichiran_mail_2[2, 0];
                }


                //メール3対応履歴一覧表示

                string sql3 = "SELECT\r\n";
                // Third copy of the query, against mail3_rireki; its grid setup below mirrors the
                // first two.
                sql3 = sql3 + "mail_bi as メール日時,\r\n";
                sql3 = sql3 + "CASE kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,\r\n";
                sql3 = sql3 + "kenmei as 件名,\r\n";
                sql3 = sql3 + "uid as UID,\r\n";
                sql3 = sql3 + "mail3_rireki.mail_box as MAILBOX\r\n";
                sql3 = sql3 + "FROM mail3_rireki\r\n";
                sql3 = sql3 + "WHERE id = " + sql_atai(id, 2) + "\r\n";
                sql3 = sql3 + "ORDER BY mail_bi DESC \r\n";

                DataSet ds3 = new DataSet();

                using (SqlCeDataAdapter da3 = new SqlCeDataAdapter(sql3, conn))
                {
                    da3.Fill(ds3);
                    da3.Dispose();
                }

                //メールタブ３
                dgv_ichiran_mail_3.ReadOnly = true;
                dgv_ichiran_mail_3.DataSource = ds3.Tables[0];
                dgv_ichiran_mail_3.RowHeadersWidth = 25;
                dgv_ichiran_mail_3.Columns["区分"].Width = 60;
                dgv_ichiran_mail_3.Columns["件名"].Width = 412;
                dgv_ichiran_mail_3.Columns["UID"].Width = 75;
                dgv_ichiran_mail_3.Columns["UID"].Visible = false;
                dgv_ichiran_mail_3.Columns["MAILBOX"].Width = 75;
                dgv_ichiran_mail_3.Columns["MAILBOX"].Visible = false;
                dgv_ichiran_mail_3.Columns["メール日時"].Width = 120;
                dgv_ichiran_mail_3.Columns["メール日時"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                if (dgv_ichiran_mail_3.Columns.Count < 6)
                {
                    DataGridViewButtonColumn btn_Column_3 = new DataGridViewButtonColumn();
                    btn_Column_3.Name = "本文";
                    btn_Column_3.UseColumnTextForButtonValue = true;
                    btn_Column_3.Text = "メール起動";
                    dgv_ichiran_mail_3.Columns.Add(btn_Column_3);
                    dgv_ichiran_mail_3.Columns["本文"].Width = 75;
                }
                if (dgv_ichiran_mail_3.RowCount > 0)
                {
                    dgv_ichiran_mail_3.CurrentCell = dgv_ichiran_mail_3[2, 0];
                }

                flg = true;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                flg = false;
            }
            finally
            {
                // One close for the connection used by all three adapters.
                conn.Close();
            }

            return flg;
        }

        /// <summary>
        /// Binds the FAX history for one customer id to dgv_ichiran_fax, newest first. It hides
        /// most transmission detail columns and adds a display button once. It returns true on
        /// success and false after showing any error caught in the try. As in the other loaders,
        /// the connection is opened outside the try.
        /// </summary>
        private bool select_taiou_rireki_fax_from_DB(string id)
        {
            bool flg = false;
            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            conn.Open();

            try
            {

                string sql = "SELECT\r\n";
                sql = sql + "fax_rireki.fax_bi as FAX日時,\r\n";
                // Same direction mapping as the mail grids: '1' to 受信, '2' to 送信, anything else
                // NULL.
                sql = sql + "CASE fax_rireki.kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' END as 区分,\r\n";
                sql = sql + "fax_rireki.kenmei as 件名,\r\n";
                sql = sql + "fax_rireki.fax_id as FAXID,\r\n";
                // These columns are unqualified while the first four use fax_rireki., which works
                // here because the query reads one table.
                sql = sql + "SX_FAX_No as 送信者FAX番号,\r\n";
                sql = sql + "RX_FAX_No as 受信者FAX番号,\r\n";
                sql = sql + "DeviceName as 通信デバイス名,\r\n";
                sql = sql + "TransmissionStart as 通信開始日時,\r\n";
                sql = sql + "TransmissionEnd as 通信終了日時,\r\n";
                sql = sql + "Pages as ページ数,\r\n";
                sql = sql + "Size as サイズ\r\n";
                sql = sql + "FROM fax_rireki\r\n";
                sql = sql + "WHERE id = " + sql_atai(id, 2) + "\r\n";
                sql = sql + "ORDER BY fax_bi DESC \r\n";

                DataSet ds = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, conn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                dgv_ichiran_fax.ReadOnly = true;
                // The grid is read-only, so cells here cannot be edited even though the bound
                // table holds 11 columns.
                dgv_ichiran_fax.DataSource = ds.Tables[0];
                dgv_ichiran_fax.RowHeadersWidth = 25;
                // Visible widths are 120 (date) + 60 + 332 + 75 (button) + 80 (pages) = 667 plus
                // the 25-pixel header; the six hidden columns take no space.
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
                dgv_ichiran_fax.Columns["FAX日時"].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                // The query yields 11 columns, so the first call adds the button to reach 12 and
                // later calls skip it.
                if (dgv_ichiran_fax.Columns.Count < 12)
                {
                    DataGridViewButtonColumn btn_Column = new DataGridViewButtonColumn();
                    btn_Column.Name = "本文";
                    btn_Column.UseColumnTextForButtonValue = true;
                    btn_Column.Text = "FAX表示";
                    dgv_ichiran_fax.Columns.Add(btn_Column);
                    dgv_ichiran_fax.Columns["本文"].Width = 75;
                    // The button is appended last in the collection but shown at display position
                    // 4. Position 3 is the hidden FAXID, so the visible order becomes date,
                    // direction, subject, button, pages.
                    dgv_ichiran_fax.Columns["本文"].DisplayIndex = 4;
                }
                if (dgv_ichiran_fax.RowCount > 0)
                {
                    // Index 2 is the subject column in collection order, which is what the indexer
                    // uses, not display order.
                    dgv_ichiran_fax.CurrentCell = dgv_ichiran_fax[2, 0];
                }

                flg = true;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                flg = false;
            }
            finally
            {
                // Closes the connection whether filling succeeded or not; an exception thrown from
                // Open never reaches this finally.
                conn.Close();
            }

            return flg;
        }

    }
}
