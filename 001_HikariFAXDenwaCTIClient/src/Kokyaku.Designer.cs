namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class Kokyaku
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Kokyaku));
            this.dgv_tel_ichiran = new System.Windows.Forms.DataGridView();
            this.btn_close = new System.Windows.Forms.Button();
            this.txt_search_name = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl_touroku_kensu = new System.Windows.Forms.ToolStripStatusLabel();
            this.btn_new = new System.Windows.Forms.Button();
            this.btn_input = new System.Windows.Forms.Button();
            this.btn_delete = new System.Windows.Forms.Button();
            this.txt_search_tel = new System.Windows.Forms.MaskedTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pic_image = new System.Windows.Forms.PictureBox();
            this.dgv_ichiran = new System.Windows.Forms.DataGridView();
            this.grp_kokyaku = new System.Windows.Forms.GroupBox();
            this.tab_kokyaku = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txt_email_2 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.btn_mailsoft_1 = new System.Windows.Forms.Button();
            this.txt_ip_tel = new System.Windows.Forms.MaskedTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_url = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.btn_homepage = new System.Windows.Forms.Button();
            this.txt_email_1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.btn_mailsoft_2 = new System.Windows.Forms.Button();
            this.cmb_yakusyoku = new System.Windows.Forms.ComboBox();
            this.cmb_busyo = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_tel3 = new System.Windows.Forms.MaskedTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txt_tel2 = new System.Windows.Forms.MaskedTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txt_corp_kana = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_corp_name = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_filename = new System.Windows.Forms.TextBox();
            this.txt_mobile = new System.Windows.Forms.MaskedTextBox();
            this.txt_fax = new System.Windows.Forms.MaskedTextBox();
            this.txt_tel1 = new System.Windows.Forms.MaskedTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txt_s_date = new System.Windows.Forms.MaskedTextBox();
            this.cmb_sex = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_name_kana = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_id = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btn_google_map = new System.Windows.Forms.Button();
            this.txt_yubin = new System.Windows.Forms.MaskedTextBox();
            this.txt_jyusho2 = new System.Windows.Forms.TextBox();
            this.txt_jyusho1 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmb_renrakusaki = new System.Windows.Forms.ComboBox();
            this.cmb_renraku_houhou = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txt_biko = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.txt_tegaki_file_name_3 = new System.Windows.Forms.TextBox();
            this.txt_tegaki_file_name_2 = new System.Windows.Forms.TextBox();
            this.txt_tegaki_file_name_1 = new System.Windows.Forms.TextBox();
            this.btn_tegaki_delete_3 = new System.Windows.Forms.Button();
            this.btn_tegaki_download_3 = new System.Windows.Forms.Button();
            this.btn_tegaki_insert_3 = new System.Windows.Forms.Button();
            this.btn_tegaki_delete_2 = new System.Windows.Forms.Button();
            this.btn_tegaki_download_2 = new System.Windows.Forms.Button();
            this.btn_tegaki_insert_2 = new System.Windows.Forms.Button();
            this.btn_tegaki_delete_1 = new System.Windows.Forms.Button();
            this.btn_tegaki_download_1 = new System.Windows.Forms.Button();
            this.btn_tegaki_insert_1 = new System.Windows.Forms.Button();
            this.pic_tegaki_3 = new System.Windows.Forms.PictureBox();
            this.pic_tegaki_2 = new System.Windows.Forms.PictureBox();
            this.pic_tegaki_1 = new System.Windows.Forms.PictureBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.txt_file_name_3 = new System.Windows.Forms.TextBox();
            this.txt_file_name_2 = new System.Windows.Forms.TextBox();
            this.txt_file_name_1 = new System.Windows.Forms.TextBox();
            this.btn_temp_delete_3 = new System.Windows.Forms.Button();
            this.btn_temp_download_3 = new System.Windows.Forms.Button();
            this.btn_temp_insert_3 = new System.Windows.Forms.Button();
            this.btn_temp_delete_2 = new System.Windows.Forms.Button();
            this.btn_temp_download_2 = new System.Windows.Forms.Button();
            this.btn_temp_insert_2 = new System.Windows.Forms.Button();
            this.btn_temp_delete_1 = new System.Windows.Forms.Button();
            this.btn_temp_download_1 = new System.Windows.Forms.Button();
            this.btn_temp_insert_1 = new System.Windows.Forms.Button();
            this.pic_temp_3 = new System.Windows.Forms.PictureBox();
            this.pic_temp_2 = new System.Windows.Forms.PictureBox();
            this.pic_temp_1 = new System.Windows.Forms.PictureBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.txt_pdf_file_name_3 = new System.Windows.Forms.TextBox();
            this.txt_pdf_file_name_2 = new System.Windows.Forms.TextBox();
            this.txt_pdf_file_name_1 = new System.Windows.Forms.TextBox();
            this.btn_pdf_delete_3 = new System.Windows.Forms.Button();
            this.btn_pdf_download_3 = new System.Windows.Forms.Button();
            this.btn_pdf_insert_3 = new System.Windows.Forms.Button();
            this.btn_pdf_delete_2 = new System.Windows.Forms.Button();
            this.btn_pdf_download_2 = new System.Windows.Forms.Button();
            this.btn_pdf_insert_2 = new System.Windows.Forms.Button();
            this.btn_pdf_delete_1 = new System.Windows.Forms.Button();
            this.btn_pdf_download_1 = new System.Windows.Forms.Button();
            this.btn_pdf_insert_1 = new System.Windows.Forms.Button();
            this.pic_pdf_3 = new System.Windows.Forms.PictureBox();
            this.pic_pdf_2 = new System.Windows.Forms.PictureBox();
            this.pic_pdf_1 = new System.Windows.Forms.PictureBox();
            this.grp_tel = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab_tel = new System.Windows.Forms.TabPage();
            this.tab_fax = new System.Windows.Forms.TabPage();
            this.dgv_ichiran_fax = new System.Windows.Forms.DataGridView();
            this.tab_mail_1 = new System.Windows.Forms.TabPage();
            this.dgv_ichiran_mail_1 = new System.Windows.Forms.DataGridView();
            this.tab_mail_2 = new System.Windows.Forms.TabPage();
            this.dgv_ichiran_mail_2 = new System.Windows.Forms.DataGridView();
            this.tab_mail_3 = new System.Windows.Forms.TabPage();
            this.dgv_ichiran_mail_3 = new System.Windows.Forms.DataGridView();
            this.lbl_message = new System.Windows.Forms.Label();
            this.btn_douki = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_tel_ichiran)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).BeginInit();
            this.grp_kokyaku.SuspendLayout();
            this.tab_kokyaku.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_1)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_1)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_1)).BeginInit();
            this.grp_tel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_tel.SuspendLayout();
            this.tab_fax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_fax)).BeginInit();
            this.tab_mail_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail_1)).BeginInit();
            this.tab_mail_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail_2)).BeginInit();
            this.tab_mail_3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail_3)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_tel_ichiran
            // 
            this.dgv_tel_ichiran.AllowUserToAddRows = false;
            this.dgv_tel_ichiran.AllowUserToDeleteRows = false;
            this.dgv_tel_ichiran.AllowUserToOrderColumns = true;
            this.dgv_tel_ichiran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_tel_ichiran.Location = new System.Drawing.Point(6, 45);
            this.dgv_tel_ichiran.MultiSelect = false;
            this.dgv_tel_ichiran.Name = "dgv_tel_ichiran";
            this.dgv_tel_ichiran.ReadOnly = true;
            this.dgv_tel_ichiran.RowTemplate.Height = 21;
            this.dgv_tel_ichiran.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_tel_ichiran.Size = new System.Drawing.Size(334, 547);
            this.dgv_tel_ichiran.TabIndex = 2;
            this.dgv_tel_ichiran.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_tel_ichiran_CellClick);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(1007, 10);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 5;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // txt_search_name
            // 
            this.txt_search_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.txt_search_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_search_name.Location = new System.Drawing.Point(126, 20);
            this.txt_search_name.MaxLength = 100;
            this.txt_search_name.Name = "txt_search_name";
            this.txt_search_name.Size = new System.Drawing.Size(216, 19);
            this.txt_search_name.TabIndex = 1;
            this.txt_search_name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_search_name_KeyPress);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssl_touroku_kensu});
            this.statusStrip1.Location = new System.Drawing.Point(0, 640);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1099, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssl_touroku_kensu
            // 
            this.tssl_touroku_kensu.Name = "tssl_touroku_kensu";
            this.tssl_touroku_kensu.Size = new System.Drawing.Size(97, 17);
            this.tssl_touroku_kensu.Text = "登録件数: 1000件";
            // 
            // btn_new
            // 
            this.btn_new.Location = new System.Drawing.Point(640, 10);
            this.btn_new.Name = "btn_new";
            this.btn_new.Size = new System.Drawing.Size(75, 23);
            this.btn_new.TabIndex = 2;
            this.btn_new.Text = "新規";
            this.btn_new.UseVisualStyleBackColor = true;
            this.btn_new.Click += new System.EventHandler(this.btn_new_Click);
            // 
            // btn_input
            // 
            this.btn_input.Location = new System.Drawing.Point(828, 10);
            this.btn_input.Name = "btn_input";
            this.btn_input.Size = new System.Drawing.Size(75, 23);
            this.btn_input.TabIndex = 4;
            this.btn_input.Text = "登録";
            this.btn_input.UseVisualStyleBackColor = true;
            this.btn_input.Click += new System.EventHandler(this.btn_input_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.Location = new System.Drawing.Point(734, 10);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(75, 23);
            this.btn_delete.TabIndex = 3;
            this.btn_delete.Text = "削除";
            this.btn_delete.UseVisualStyleBackColor = true;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // txt_search_tel
            // 
            this.txt_search_tel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.txt_search_tel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_search_tel.Location = new System.Drawing.Point(6, 20);
            this.txt_search_tel.Mask = "99900-9990-0000";
            this.txt_search_tel.Name = "txt_search_tel";
            this.txt_search_tel.Size = new System.Drawing.Size(114, 19);
            this.txt_search_tel.TabIndex = 0;
            this.txt_search_tel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_search_tel_KeyPress);
            // 
            // pic_image
            // 
            this.pic_image.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_image.InitialImage = null;
            this.pic_image.Location = new System.Drawing.Point(550, 20);
            this.pic_image.Name = "pic_image";
            this.pic_image.Size = new System.Drawing.Size(130, 130);
            this.pic_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_image.TabIndex = 54;
            this.pic_image.TabStop = false;
            this.toolTip1.SetToolTip(this.pic_image, "写真を変更する場合は、ここをクリックしてください。");
            this.pic_image.Click += new System.EventHandler(this.pic_image_Click);
            // 
            // dgv_ichiran
            // 
            this.dgv_ichiran.AllowUserToAddRows = false;
            this.dgv_ichiran.AllowUserToOrderColumns = true;
            this.dgv_ichiran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran.Location = new System.Drawing.Point(1, 3);
            this.dgv_ichiran.MultiSelect = false;
            this.dgv_ichiran.Name = "dgv_ichiran";
            this.dgv_ichiran.RowTemplate.Height = 21;
            this.dgv_ichiran.Size = new System.Drawing.Size(711, 253);
            this.dgv_ichiran.TabIndex = 0;
            this.dgv_ichiran.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_CellEnter);
            this.dgv_ichiran.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_CellValueChanged);
            this.dgv_ichiran.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgv_ichiran_UserDeletingRow);
            // 
            // grp_kokyaku
            // 
            this.grp_kokyaku.Controls.Add(this.tab_kokyaku);
            this.grp_kokyaku.Location = new System.Drawing.Point(368, 37);
            this.grp_kokyaku.Name = "grp_kokyaku";
            this.grp_kokyaku.Size = new System.Drawing.Size(720, 308);
            this.grp_kokyaku.TabIndex = 7;
            this.grp_kokyaku.TabStop = false;
            this.grp_kokyaku.Text = "顧客情報";
            // 
            // tab_kokyaku
            // 
            this.tab_kokyaku.Controls.Add(this.tabPage1);
            this.tab_kokyaku.Controls.Add(this.tabPage2);
            this.tab_kokyaku.Controls.Add(this.tabPage3);
            this.tab_kokyaku.Controls.Add(this.tabPage4);
            this.tab_kokyaku.Controls.Add(this.tabPage5);
            this.tab_kokyaku.Controls.Add(this.tabPage6);
            this.tab_kokyaku.Location = new System.Drawing.Point(8, 16);
            this.tab_kokyaku.Name = "tab_kokyaku";
            this.tab_kokyaku.SelectedIndex = 0;
            this.tab_kokyaku.Size = new System.Drawing.Size(706, 284);
            this.tab_kokyaku.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tab_kokyaku.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txt_email_2);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.btn_mailsoft_1);
            this.tabPage1.Controls.Add(this.txt_ip_tel);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.txt_url);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.btn_homepage);
            this.tabPage1.Controls.Add(this.txt_email_1);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.btn_mailsoft_2);
            this.tabPage1.Controls.Add(this.cmb_yakusyoku);
            this.tabPage1.Controls.Add(this.cmb_busyo);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txt_tel3);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.txt_tel2);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.txt_corp_kana);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txt_corp_name);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txt_filename);
            this.tabPage1.Controls.Add(this.txt_mobile);
            this.tabPage1.Controls.Add(this.txt_fax);
            this.tabPage1.Controls.Add(this.txt_tel1);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.pic_image);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.txt_s_date);
            this.tabPage1.Controls.Add(this.cmb_sex);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txt_name_kana);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txt_name);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txt_id);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(698, 258);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "会社";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txt_email_2
            // 
            this.txt_email_2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_email_2.Location = new System.Drawing.Point(354, 198);
            this.txt_email_2.MaxLength = 255;
            this.txt_email_2.Name = "txt_email_2";
            this.txt_email_2.Size = new System.Drawing.Size(245, 19);
            this.txt_email_2.TabIndex = 34;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(285, 201);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(63, 12);
            this.label23.TabIndex = 33;
            this.label23.Text = "電子メール2";
            // 
            // btn_mailsoft_1
            // 
            this.btn_mailsoft_1.Location = new System.Drawing.Point(605, 196);
            this.btn_mailsoft_1.Name = "btn_mailsoft_1";
            this.btn_mailsoft_1.Size = new System.Drawing.Size(75, 23);
            this.btn_mailsoft_1.TabIndex = 35;
            this.btn_mailsoft_1.Text = "メール起動";
            this.btn_mailsoft_1.UseVisualStyleBackColor = true;
            this.btn_mailsoft_1.Click += new System.EventHandler(this.btn_mailsoft_2_Click);
            // 
            // txt_ip_tel
            // 
            this.txt_ip_tel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_ip_tel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_ip_tel.Location = new System.Drawing.Point(88, 220);
            this.txt_ip_tel.Mask = "000-0000-0000";
            this.txt_ip_tel.Name = "txt_ip_tel";
            this.txt_ip_tel.Size = new System.Drawing.Size(134, 19);
            this.txt_ip_tel.TabIndex = 17;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(34, 223);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(39, 12);
            this.label22.TabIndex = 16;
            this.label22.Text = "IP電話";
            // 
            // txt_url
            // 
            this.txt_url.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_url.Location = new System.Drawing.Point(354, 223);
            this.txt_url.MaxLength = 255;
            this.txt_url.Name = "txt_url";
            this.txt_url.Size = new System.Drawing.Size(245, 19);
            this.txt_url.TabIndex = 37;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(302, 226);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(27, 12);
            this.label19.TabIndex = 36;
            this.label19.Text = "URL";
            // 
            // btn_homepage
            // 
            this.btn_homepage.Location = new System.Drawing.Point(605, 222);
            this.btn_homepage.Name = "btn_homepage";
            this.btn_homepage.Size = new System.Drawing.Size(75, 23);
            this.btn_homepage.TabIndex = 38;
            this.btn_homepage.Text = "ページ参照";
            this.btn_homepage.UseVisualStyleBackColor = true;
            this.btn_homepage.Click += new System.EventHandler(this.btn_homepage_Click);
            // 
            // txt_email_1
            // 
            this.txt_email_1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_email_1.Location = new System.Drawing.Point(354, 173);
            this.txt_email_1.MaxLength = 255;
            this.txt_email_1.Name = "txt_email_1";
            this.txt_email_1.Size = new System.Drawing.Size(245, 19);
            this.txt_email_1.TabIndex = 31;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(285, 176);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(63, 12);
            this.label20.TabIndex = 30;
            this.label20.Text = "電子メール1";
            // 
            // btn_mailsoft_2
            // 
            this.btn_mailsoft_2.Location = new System.Drawing.Point(605, 171);
            this.btn_mailsoft_2.Name = "btn_mailsoft_2";
            this.btn_mailsoft_2.Size = new System.Drawing.Size(75, 23);
            this.btn_mailsoft_2.TabIndex = 32;
            this.btn_mailsoft_2.Text = "メール起動";
            this.btn_mailsoft_2.UseVisualStyleBackColor = true;
            this.btn_mailsoft_2.Click += new System.EventHandler(this.btn_mailsoft_Click);
            // 
            // cmb_yakusyoku
            // 
            this.cmb_yakusyoku.FormattingEnabled = true;
            this.cmb_yakusyoku.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.cmb_yakusyoku.Location = new System.Drawing.Point(354, 147);
            this.cmb_yakusyoku.MaxLength = 50;
            this.cmb_yakusyoku.Name = "cmb_yakusyoku";
            this.cmb_yakusyoku.Size = new System.Drawing.Size(170, 20);
            this.cmb_yakusyoku.TabIndex = 29;
            // 
            // cmb_busyo
            // 
            this.cmb_busyo.FormattingEnabled = true;
            this.cmb_busyo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.cmb_busyo.Location = new System.Drawing.Point(354, 121);
            this.cmb_busyo.MaxLength = 50;
            this.cmb_busyo.Name = "cmb_busyo";
            this.cmb_busyo.Size = new System.Drawing.Size(170, 20);
            this.cmb_busyo.TabIndex = 27;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(302, 150);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 28;
            this.label8.Text = "役職";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(302, 124);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 26;
            this.label9.Text = "部署";
            // 
            // txt_tel3
            // 
            this.txt_tel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_tel3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_tel3.Location = new System.Drawing.Point(88, 145);
            this.txt_tel3.Mask = "99900-9990-0000";
            this.txt_tel3.Name = "txt_tel3";
            this.txt_tel3.Size = new System.Drawing.Size(135, 19);
            this.txt_tel3.TabIndex = 11;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(36, 148);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(35, 12);
            this.label21.TabIndex = 10;
            this.label21.Text = "電話3";
            // 
            // txt_tel2
            // 
            this.txt_tel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_tel2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_tel2.Location = new System.Drawing.Point(88, 120);
            this.txt_tel2.Mask = "99900-9990-0000";
            this.txt_tel2.Name = "txt_tel2";
            this.txt_tel2.Size = new System.Drawing.Size(135, 19);
            this.txt_tel2.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(36, 123);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "電話2";
            // 
            // txt_corp_kana
            // 
            this.txt_corp_kana.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txt_corp_kana.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_corp_kana.Location = new System.Drawing.Point(88, 70);
            this.txt_corp_kana.MaxLength = 100;
            this.txt_corp_kana.Name = "txt_corp_kana";
            this.txt_corp_kana.Size = new System.Drawing.Size(170, 19);
            this.txt_corp_kana.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "会社名ふりがな";
            // 
            // txt_corp_name
            // 
            this.txt_corp_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txt_corp_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_corp_name.Location = new System.Drawing.Point(88, 45);
            this.txt_corp_name.MaxLength = 100;
            this.txt_corp_name.Name = "txt_corp_name";
            this.txt_corp_name.Size = new System.Drawing.Size(170, 19);
            this.txt_corp_name.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(33, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "会社名";
            // 
            // txt_filename
            // 
            this.txt_filename.Location = new System.Drawing.Point(550, 151);
            this.txt_filename.MaxLength = 255;
            this.txt_filename.Name = "txt_filename";
            this.txt_filename.Size = new System.Drawing.Size(130, 19);
            this.txt_filename.TabIndex = 36;
            this.txt_filename.Visible = false;
            // 
            // txt_mobile
            // 
            this.txt_mobile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_mobile.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_mobile.Location = new System.Drawing.Point(88, 195);
            this.txt_mobile.Mask = "000-0000-0000";
            this.txt_mobile.Name = "txt_mobile";
            this.txt_mobile.Size = new System.Drawing.Size(134, 19);
            this.txt_mobile.TabIndex = 15;
            // 
            // txt_fax
            // 
            this.txt_fax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_fax.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_fax.Location = new System.Drawing.Point(88, 170);
            this.txt_fax.Mask = "99900-9990-0000";
            this.txt_fax.Name = "txt_fax";
            this.txt_fax.Size = new System.Drawing.Size(135, 19);
            this.txt_fax.TabIndex = 13;
            // 
            // txt_tel1
            // 
            this.txt_tel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txt_tel1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_tel1.Location = new System.Drawing.Point(88, 95);
            this.txt_tel1.Mask = "99900-9990-0000";
            this.txt_tel1.Name = "txt_tel1";
            this.txt_tel1.Size = new System.Drawing.Size(135, 19);
            this.txt_tel1.TabIndex = 7;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(27, 198);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 14;
            this.label18.Text = "携帯電話";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(40, 173);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(27, 12);
            this.label16.TabIndex = 12;
            this.label16.Text = "FAX";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(36, 98);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "電話1";
            // 
            // txt_s_date
            // 
            this.txt_s_date.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_s_date.Location = new System.Drawing.Point(354, 70);
            this.txt_s_date.Mask = "0000年90月90日";
            this.txt_s_date.Name = "txt_s_date";
            this.txt_s_date.Size = new System.Drawing.Size(100, 19);
            this.txt_s_date.TabIndex = 23;
            this.txt_s_date.ValidatingType = typeof(System.DateTime);
            // 
            // cmb_sex
            // 
            this.cmb_sex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_sex.FormattingEnabled = true;
            this.cmb_sex.Items.AddRange(new object[] {
            "男性",
            "女性"});
            this.cmb_sex.Location = new System.Drawing.Point(354, 95);
            this.cmb_sex.Name = "cmb_sex";
            this.cmb_sex.Size = new System.Drawing.Size(64, 20);
            this.cmb_sex.TabIndex = 25;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(302, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "性別";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(290, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "生年月日";
            // 
            // txt_name_kana
            // 
            this.txt_name_kana.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_name_kana.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_name_kana.Location = new System.Drawing.Point(354, 45);
            this.txt_name_kana.MaxLength = 100;
            this.txt_name_kana.Name = "txt_name_kana";
            this.txt_name_kana.Size = new System.Drawing.Size(170, 19);
            this.txt_name_kana.TabIndex = 21;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(275, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "担当者ふりがな";
            // 
            // txt_name
            // 
            this.txt_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_name.Location = new System.Drawing.Point(354, 20);
            this.txt_name.MaxLength = 100;
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new System.Drawing.Size(170, 19);
            this.txt_name.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(290, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "担当者名";
            // 
            // txt_id
            // 
            this.txt_id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_id.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_id.Location = new System.Drawing.Point(88, 20);
            this.txt_id.MaxLength = 10;
            this.txt_id.Name = "txt_id";
            this.txt_id.Size = new System.Drawing.Size(86, 19);
            this.txt_id.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "顧客ID";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btn_google_map);
            this.tabPage2.Controls.Add(this.txt_yubin);
            this.tabPage2.Controls.Add(this.txt_jyusho2);
            this.tabPage2.Controls.Add(this.txt_jyusho1);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.cmb_renrakusaki);
            this.tabPage2.Controls.Add(this.cmb_renraku_houhou);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(698, 258);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "住所";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btn_google_map
            // 
            this.btn_google_map.Location = new System.Drawing.Point(535, 43);
            this.btn_google_map.Name = "btn_google_map";
            this.btn_google_map.Size = new System.Drawing.Size(119, 23);
            this.btn_google_map.TabIndex = 4;
            this.btn_google_map.Text = "地図をブラウザで表示";
            this.btn_google_map.UseVisualStyleBackColor = true;
            this.btn_google_map.Click += new System.EventHandler(this.btn_google_map_Click);
            // 
            // txt_yubin
            // 
            this.txt_yubin.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_yubin.Location = new System.Drawing.Point(88, 20);
            this.txt_yubin.Mask = "000-0000";
            this.txt_yubin.Name = "txt_yubin";
            this.txt_yubin.Size = new System.Drawing.Size(100, 19);
            this.txt_yubin.TabIndex = 1;
            // 
            // txt_jyusho2
            // 
            this.txt_jyusho2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_jyusho2.Location = new System.Drawing.Point(88, 70);
            this.txt_jyusho2.MaxLength = 255;
            this.txt_jyusho2.Name = "txt_jyusho2";
            this.txt_jyusho2.Size = new System.Drawing.Size(441, 19);
            this.txt_jyusho2.TabIndex = 6;
            // 
            // txt_jyusho1
            // 
            this.txt_jyusho1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_jyusho1.Location = new System.Drawing.Point(88, 45);
            this.txt_jyusho1.MaxLength = 255;
            this.txt_jyusho1.Name = "txt_jyusho1";
            this.txt_jyusho1.Size = new System.Drawing.Size(441, 19);
            this.txt_jyusho1.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(31, 73);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 12);
            this.label14.TabIndex = 5;
            this.label14.Text = "住所２";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(31, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(37, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "住所１";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(23, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "郵便番号";
            // 
            // cmb_renrakusaki
            // 
            this.cmb_renrakusaki.FormattingEnabled = true;
            this.cmb_renrakusaki.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.cmb_renrakusaki.Location = new System.Drawing.Point(88, 116);
            this.cmb_renrakusaki.MaxLength = 50;
            this.cmb_renrakusaki.Name = "cmb_renrakusaki";
            this.cmb_renrakusaki.Size = new System.Drawing.Size(341, 20);
            this.cmb_renrakusaki.TabIndex = 8;
            // 
            // cmb_renraku_houhou
            // 
            this.cmb_renraku_houhou.FormattingEnabled = true;
            this.cmb_renraku_houhou.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.cmb_renraku_houhou.Location = new System.Drawing.Point(88, 142);
            this.cmb_renraku_houhou.MaxLength = 50;
            this.cmb_renraku_houhou.Name = "cmb_renraku_houhou";
            this.cmb_renraku_houhou.Size = new System.Drawing.Size(341, 20);
            this.cmb_renraku_houhou.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(23, 145);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "連絡方法";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(29, 119);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "連絡先";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txt_biko);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(698, 258);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "メモ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txt_biko
            // 
            this.txt_biko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_biko.Location = new System.Drawing.Point(20, 20);
            this.txt_biko.MaxLength = 4000;
            this.txt_biko.Multiline = true;
            this.txt_biko.Name = "txt_biko";
            this.txt_biko.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_biko.Size = new System.Drawing.Size(660, 220);
            this.txt_biko.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.txt_tegaki_file_name_3);
            this.tabPage4.Controls.Add(this.txt_tegaki_file_name_2);
            this.tabPage4.Controls.Add(this.txt_tegaki_file_name_1);
            this.tabPage4.Controls.Add(this.btn_tegaki_delete_3);
            this.tabPage4.Controls.Add(this.btn_tegaki_download_3);
            this.tabPage4.Controls.Add(this.btn_tegaki_insert_3);
            this.tabPage4.Controls.Add(this.btn_tegaki_delete_2);
            this.tabPage4.Controls.Add(this.btn_tegaki_download_2);
            this.tabPage4.Controls.Add(this.btn_tegaki_insert_2);
            this.tabPage4.Controls.Add(this.btn_tegaki_delete_1);
            this.tabPage4.Controls.Add(this.btn_tegaki_download_1);
            this.tabPage4.Controls.Add(this.btn_tegaki_insert_1);
            this.tabPage4.Controls.Add(this.pic_tegaki_3);
            this.tabPage4.Controls.Add(this.pic_tegaki_2);
            this.tabPage4.Controls.Add(this.pic_tegaki_1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(698, 258);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "手書きメモ";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // txt_tegaki_file_name_3
            // 
            this.txt_tegaki_file_name_3.BackColor = System.Drawing.SystemColors.Control;
            this.txt_tegaki_file_name_3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_tegaki_file_name_3.Location = new System.Drawing.Point(487, 236);
            this.txt_tegaki_file_name_3.MaxLength = 255;
            this.txt_tegaki_file_name_3.Name = "txt_tegaki_file_name_3";
            this.txt_tegaki_file_name_3.ReadOnly = true;
            this.txt_tegaki_file_name_3.Size = new System.Drawing.Size(179, 19);
            this.txt_tegaki_file_name_3.TabIndex = 11;
            this.txt_tegaki_file_name_3.Visible = false;
            // 
            // txt_tegaki_file_name_2
            // 
            this.txt_tegaki_file_name_2.BackColor = System.Drawing.SystemColors.Control;
            this.txt_tegaki_file_name_2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_tegaki_file_name_2.Location = new System.Drawing.Point(259, 236);
            this.txt_tegaki_file_name_2.MaxLength = 255;
            this.txt_tegaki_file_name_2.Name = "txt_tegaki_file_name_2";
            this.txt_tegaki_file_name_2.ReadOnly = true;
            this.txt_tegaki_file_name_2.Size = new System.Drawing.Size(180, 19);
            this.txt_tegaki_file_name_2.TabIndex = 7;
            this.txt_tegaki_file_name_2.Visible = false;
            // 
            // txt_tegaki_file_name_1
            // 
            this.txt_tegaki_file_name_1.BackColor = System.Drawing.SystemColors.Control;
            this.txt_tegaki_file_name_1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_tegaki_file_name_1.Location = new System.Drawing.Point(32, 236);
            this.txt_tegaki_file_name_1.MaxLength = 255;
            this.txt_tegaki_file_name_1.Name = "txt_tegaki_file_name_1";
            this.txt_tegaki_file_name_1.ReadOnly = true;
            this.txt_tegaki_file_name_1.Size = new System.Drawing.Size(180, 19);
            this.txt_tegaki_file_name_1.TabIndex = 3;
            this.txt_tegaki_file_name_1.Visible = false;
            // 
            // btn_tegaki_delete_3
            // 
            this.btn_tegaki_delete_3.Location = new System.Drawing.Point(539, 213);
            this.btn_tegaki_delete_3.Name = "btn_tegaki_delete_3";
            this.btn_tegaki_delete_3.Size = new System.Drawing.Size(50, 23);
            this.btn_tegaki_delete_3.TabIndex = 9;
            this.btn_tegaki_delete_3.Text = "削除";
            this.btn_tegaki_delete_3.UseVisualStyleBackColor = true;
            this.btn_tegaki_delete_3.Click += new System.EventHandler(this.btn_tegaki_delete_3_Click);
            // 
            // btn_tegaki_download_3
            // 
            this.btn_tegaki_download_3.Location = new System.Drawing.Point(591, 213);
            this.btn_tegaki_download_3.Name = "btn_tegaki_download_3";
            this.btn_tegaki_download_3.Size = new System.Drawing.Size(75, 23);
            this.btn_tegaki_download_3.TabIndex = 10;
            this.btn_tegaki_download_3.Text = "ダウンロード";
            this.btn_tegaki_download_3.UseVisualStyleBackColor = true;
            this.btn_tegaki_download_3.Click += new System.EventHandler(this.btn_tegaki_download_3_Click);
            // 
            // btn_tegaki_insert_3
            // 
            this.btn_tegaki_insert_3.Location = new System.Drawing.Point(487, 213);
            this.btn_tegaki_insert_3.Name = "btn_tegaki_insert_3";
            this.btn_tegaki_insert_3.Size = new System.Drawing.Size(50, 23);
            this.btn_tegaki_insert_3.TabIndex = 8;
            this.btn_tegaki_insert_3.Text = "追加";
            this.btn_tegaki_insert_3.UseVisualStyleBackColor = true;
            this.btn_tegaki_insert_3.Click += new System.EventHandler(this.btn_tegaki_insert_3_Click);
            // 
            // btn_tegaki_delete_2
            // 
            this.btn_tegaki_delete_2.Location = new System.Drawing.Point(312, 213);
            this.btn_tegaki_delete_2.Name = "btn_tegaki_delete_2";
            this.btn_tegaki_delete_2.Size = new System.Drawing.Size(50, 23);
            this.btn_tegaki_delete_2.TabIndex = 5;
            this.btn_tegaki_delete_2.Text = "削除";
            this.btn_tegaki_delete_2.UseVisualStyleBackColor = true;
            this.btn_tegaki_delete_2.Click += new System.EventHandler(this.btn_tegaki_delete_2_Click);
            // 
            // btn_tegaki_download_2
            // 
            this.btn_tegaki_download_2.Location = new System.Drawing.Point(364, 213);
            this.btn_tegaki_download_2.Name = "btn_tegaki_download_2";
            this.btn_tegaki_download_2.Size = new System.Drawing.Size(75, 23);
            this.btn_tegaki_download_2.TabIndex = 6;
            this.btn_tegaki_download_2.Text = "ダウンロード";
            this.btn_tegaki_download_2.UseVisualStyleBackColor = true;
            this.btn_tegaki_download_2.Click += new System.EventHandler(this.btn_tegaki_download_2_Click);
            // 
            // btn_tegaki_insert_2
            // 
            this.btn_tegaki_insert_2.Location = new System.Drawing.Point(260, 213);
            this.btn_tegaki_insert_2.Name = "btn_tegaki_insert_2";
            this.btn_tegaki_insert_2.Size = new System.Drawing.Size(50, 23);
            this.btn_tegaki_insert_2.TabIndex = 4;
            this.btn_tegaki_insert_2.Text = "追加";
            this.btn_tegaki_insert_2.UseVisualStyleBackColor = true;
            this.btn_tegaki_insert_2.Click += new System.EventHandler(this.btn_tegaki_insert_2_Click);
            // 
            // btn_tegaki_delete_1
            // 
            this.btn_tegaki_delete_1.Location = new System.Drawing.Point(84, 213);
            this.btn_tegaki_delete_1.Name = "btn_tegaki_delete_1";
            this.btn_tegaki_delete_1.Size = new System.Drawing.Size(50, 23);
            this.btn_tegaki_delete_1.TabIndex = 1;
            this.btn_tegaki_delete_1.Text = "削除";
            this.btn_tegaki_delete_1.UseVisualStyleBackColor = true;
            this.btn_tegaki_delete_1.Click += new System.EventHandler(this.btn_tegaki_delete_1_Click);
            // 
            // btn_tegaki_download_1
            // 
            this.btn_tegaki_download_1.Location = new System.Drawing.Point(136, 213);
            this.btn_tegaki_download_1.Name = "btn_tegaki_download_1";
            this.btn_tegaki_download_1.Size = new System.Drawing.Size(75, 23);
            this.btn_tegaki_download_1.TabIndex = 2;
            this.btn_tegaki_download_1.Text = "ダウンロード";
            this.btn_tegaki_download_1.UseVisualStyleBackColor = true;
            this.btn_tegaki_download_1.Click += new System.EventHandler(this.btn_tegaki_download_1_Click);
            // 
            // btn_tegaki_insert_1
            // 
            this.btn_tegaki_insert_1.Location = new System.Drawing.Point(32, 213);
            this.btn_tegaki_insert_1.Name = "btn_tegaki_insert_1";
            this.btn_tegaki_insert_1.Size = new System.Drawing.Size(50, 23);
            this.btn_tegaki_insert_1.TabIndex = 0;
            this.btn_tegaki_insert_1.Text = "追加";
            this.btn_tegaki_insert_1.UseVisualStyleBackColor = true;
            this.btn_tegaki_insert_1.Click += new System.EventHandler(this.btn_tegaki_insert_1_Click);
            // 
            // pic_tegaki_3
            // 
            this.pic_tegaki_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_tegaki_3.InitialImage = null;
            this.pic_tegaki_3.Location = new System.Drawing.Point(486, 27);
            this.pic_tegaki_3.Name = "pic_tegaki_3";
            this.pic_tegaki_3.Size = new System.Drawing.Size(180, 180);
            this.pic_tegaki_3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_tegaki_3.TabIndex = 2;
            this.pic_tegaki_3.TabStop = false;
            this.pic_tegaki_3.Click += new System.EventHandler(this.pic_tegaki_3_Click);
            // 
            // pic_tegaki_2
            // 
            this.pic_tegaki_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_tegaki_2.InitialImage = null;
            this.pic_tegaki_2.Location = new System.Drawing.Point(259, 27);
            this.pic_tegaki_2.Name = "pic_tegaki_2";
            this.pic_tegaki_2.Size = new System.Drawing.Size(180, 180);
            this.pic_tegaki_2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_tegaki_2.TabIndex = 1;
            this.pic_tegaki_2.TabStop = false;
            this.pic_tegaki_2.Click += new System.EventHandler(this.pic_tegaki_2_Click);
            // 
            // pic_tegaki_1
            // 
            this.pic_tegaki_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_tegaki_1.InitialImage = null;
            this.pic_tegaki_1.Location = new System.Drawing.Point(32, 27);
            this.pic_tegaki_1.Name = "pic_tegaki_1";
            this.pic_tegaki_1.Size = new System.Drawing.Size(180, 180);
            this.pic_tegaki_1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_tegaki_1.TabIndex = 0;
            this.pic_tegaki_1.TabStop = false;
            this.pic_tegaki_1.Click += new System.EventHandler(this.pic_tegaki_1_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.txt_file_name_3);
            this.tabPage5.Controls.Add(this.txt_file_name_2);
            this.tabPage5.Controls.Add(this.txt_file_name_1);
            this.tabPage5.Controls.Add(this.btn_temp_delete_3);
            this.tabPage5.Controls.Add(this.btn_temp_download_3);
            this.tabPage5.Controls.Add(this.btn_temp_insert_3);
            this.tabPage5.Controls.Add(this.btn_temp_delete_2);
            this.tabPage5.Controls.Add(this.btn_temp_download_2);
            this.tabPage5.Controls.Add(this.btn_temp_insert_2);
            this.tabPage5.Controls.Add(this.btn_temp_delete_1);
            this.tabPage5.Controls.Add(this.btn_temp_download_1);
            this.tabPage5.Controls.Add(this.btn_temp_insert_1);
            this.tabPage5.Controls.Add(this.pic_temp_3);
            this.tabPage5.Controls.Add(this.pic_temp_2);
            this.tabPage5.Controls.Add(this.pic_temp_1);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(698, 258);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "画像";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // txt_file_name_3
            // 
            this.txt_file_name_3.BackColor = System.Drawing.SystemColors.Control;
            this.txt_file_name_3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_file_name_3.Location = new System.Drawing.Point(487, 236);
            this.txt_file_name_3.MaxLength = 255;
            this.txt_file_name_3.Name = "txt_file_name_3";
            this.txt_file_name_3.ReadOnly = true;
            this.txt_file_name_3.Size = new System.Drawing.Size(179, 19);
            this.txt_file_name_3.TabIndex = 11;
            this.txt_file_name_3.Visible = false;
            // 
            // txt_file_name_2
            // 
            this.txt_file_name_2.BackColor = System.Drawing.SystemColors.Control;
            this.txt_file_name_2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_file_name_2.Location = new System.Drawing.Point(259, 236);
            this.txt_file_name_2.MaxLength = 255;
            this.txt_file_name_2.Name = "txt_file_name_2";
            this.txt_file_name_2.ReadOnly = true;
            this.txt_file_name_2.Size = new System.Drawing.Size(180, 19);
            this.txt_file_name_2.TabIndex = 7;
            this.txt_file_name_2.Visible = false;
            // 
            // txt_file_name_1
            // 
            this.txt_file_name_1.BackColor = System.Drawing.SystemColors.Control;
            this.txt_file_name_1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_file_name_1.Location = new System.Drawing.Point(32, 236);
            this.txt_file_name_1.MaxLength = 255;
            this.txt_file_name_1.Name = "txt_file_name_1";
            this.txt_file_name_1.ReadOnly = true;
            this.txt_file_name_1.Size = new System.Drawing.Size(180, 19);
            this.txt_file_name_1.TabIndex = 3;
            this.txt_file_name_1.Visible = false;
            // 
            // btn_temp_delete_3
            // 
            this.btn_temp_delete_3.Location = new System.Drawing.Point(539, 213);
            this.btn_temp_delete_3.Name = "btn_temp_delete_3";
            this.btn_temp_delete_3.Size = new System.Drawing.Size(50, 23);
            this.btn_temp_delete_3.TabIndex = 9;
            this.btn_temp_delete_3.Text = "削除";
            this.btn_temp_delete_3.UseVisualStyleBackColor = true;
            this.btn_temp_delete_3.Click += new System.EventHandler(this.btn_temp_delete_3_Click);
            // 
            // btn_temp_download_3
            // 
            this.btn_temp_download_3.Location = new System.Drawing.Point(591, 213);
            this.btn_temp_download_3.Name = "btn_temp_download_3";
            this.btn_temp_download_3.Size = new System.Drawing.Size(75, 23);
            this.btn_temp_download_3.TabIndex = 10;
            this.btn_temp_download_3.Text = "ダウンロード";
            this.btn_temp_download_3.UseVisualStyleBackColor = true;
            this.btn_temp_download_3.Click += new System.EventHandler(this.btn_temp_download_3_Click);
            // 
            // btn_temp_insert_3
            // 
            this.btn_temp_insert_3.Location = new System.Drawing.Point(487, 213);
            this.btn_temp_insert_3.Name = "btn_temp_insert_3";
            this.btn_temp_insert_3.Size = new System.Drawing.Size(50, 23);
            this.btn_temp_insert_3.TabIndex = 8;
            this.btn_temp_insert_3.Text = "追加";
            this.btn_temp_insert_3.UseVisualStyleBackColor = true;
            this.btn_temp_insert_3.Click += new System.EventHandler(this.btn_temp_insert_3_Click);
            // 
            // btn_temp_delete_2
            // 
            this.btn_temp_delete_2.Location = new System.Drawing.Point(312, 213);
            this.btn_temp_delete_2.Name = "btn_temp_delete_2";
            this.btn_temp_delete_2.Size = new System.Drawing.Size(50, 23);
            this.btn_temp_delete_2.TabIndex = 5;
            this.btn_temp_delete_2.Text = "削除";
            this.btn_temp_delete_2.UseVisualStyleBackColor = true;
            this.btn_temp_delete_2.Click += new System.EventHandler(this.btn_temp_delete_2_Click);
            // 
            // btn_temp_download_2
            // 
            this.btn_temp_download_2.Location = new System.Drawing.Point(364, 213);
            this.btn_temp_download_2.Name = "btn_temp_download_2";
            this.btn_temp_download_2.Size = new System.Drawing.Size(75, 23);
            this.btn_temp_download_2.TabIndex = 6;
            this.btn_temp_download_2.Text = "ダウンロード";
            this.btn_temp_download_2.UseVisualStyleBackColor = true;
            this.btn_temp_download_2.Click += new System.EventHandler(this.btn_temp_download_2_Click);
            // 
            // btn_temp_insert_2
            // 
            this.btn_temp_insert_2.Location = new System.Drawing.Point(260, 213);
            this.btn_temp_insert_2.Name = "btn_temp_insert_2";
            this.btn_temp_insert_2.Size = new System.Drawing.Size(50, 23);
            this.btn_temp_insert_2.TabIndex = 4;
            this.btn_temp_insert_2.Text = "追加";
            this.btn_temp_insert_2.UseVisualStyleBackColor = true;
            this.btn_temp_insert_2.Click += new System.EventHandler(this.btn_temp_insert_2_Click);
            // 
            // btn_temp_delete_1
            // 
            this.btn_temp_delete_1.Location = new System.Drawing.Point(84, 213);
            this.btn_temp_delete_1.Name = "btn_temp_delete_1";
            this.btn_temp_delete_1.Size = new System.Drawing.Size(50, 23);
            this.btn_temp_delete_1.TabIndex = 1;
            this.btn_temp_delete_1.Text = "削除";
            this.btn_temp_delete_1.UseVisualStyleBackColor = true;
            this.btn_temp_delete_1.Click += new System.EventHandler(this.btn_temp_delete_1_Click);
            // 
            // btn_temp_download_1
            // 
            this.btn_temp_download_1.Location = new System.Drawing.Point(136, 213);
            this.btn_temp_download_1.Name = "btn_temp_download_1";
            this.btn_temp_download_1.Size = new System.Drawing.Size(75, 23);
            this.btn_temp_download_1.TabIndex = 2;
            this.btn_temp_download_1.Text = "ダウンロード";
            this.btn_temp_download_1.UseVisualStyleBackColor = true;
            this.btn_temp_download_1.Click += new System.EventHandler(this.btn_temp_download_1_Click);
            // 
            // btn_temp_insert_1
            // 
            this.btn_temp_insert_1.Location = new System.Drawing.Point(32, 213);
            this.btn_temp_insert_1.Name = "btn_temp_insert_1";
            this.btn_temp_insert_1.Size = new System.Drawing.Size(50, 23);
            this.btn_temp_insert_1.TabIndex = 0;
            this.btn_temp_insert_1.Text = "追加";
            this.btn_temp_insert_1.UseVisualStyleBackColor = true;
            this.btn_temp_insert_1.Click += new System.EventHandler(this.btn_temp_insert_1_Click);
            // 
            // pic_temp_3
            // 
            this.pic_temp_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_temp_3.InitialImage = null;
            this.pic_temp_3.Location = new System.Drawing.Point(486, 27);
            this.pic_temp_3.Name = "pic_temp_3";
            this.pic_temp_3.Size = new System.Drawing.Size(180, 180);
            this.pic_temp_3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_temp_3.TabIndex = 5;
            this.pic_temp_3.TabStop = false;
            this.pic_temp_3.Click += new System.EventHandler(this.pic_temp_3_Click);
            // 
            // pic_temp_2
            // 
            this.pic_temp_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_temp_2.InitialImage = null;
            this.pic_temp_2.Location = new System.Drawing.Point(259, 27);
            this.pic_temp_2.Name = "pic_temp_2";
            this.pic_temp_2.Size = new System.Drawing.Size(180, 180);
            this.pic_temp_2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_temp_2.TabIndex = 4;
            this.pic_temp_2.TabStop = false;
            this.pic_temp_2.Click += new System.EventHandler(this.pic_temp_2_Click);
            // 
            // pic_temp_1
            // 
            this.pic_temp_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_temp_1.InitialImage = null;
            this.pic_temp_1.Location = new System.Drawing.Point(32, 27);
            this.pic_temp_1.Name = "pic_temp_1";
            this.pic_temp_1.Size = new System.Drawing.Size(180, 180);
            this.pic_temp_1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_temp_1.TabIndex = 3;
            this.pic_temp_1.TabStop = false;
            this.pic_temp_1.Click += new System.EventHandler(this.pic_temp_1_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.txt_pdf_file_name_3);
            this.tabPage6.Controls.Add(this.txt_pdf_file_name_2);
            this.tabPage6.Controls.Add(this.txt_pdf_file_name_1);
            this.tabPage6.Controls.Add(this.btn_pdf_delete_3);
            this.tabPage6.Controls.Add(this.btn_pdf_download_3);
            this.tabPage6.Controls.Add(this.btn_pdf_insert_3);
            this.tabPage6.Controls.Add(this.btn_pdf_delete_2);
            this.tabPage6.Controls.Add(this.btn_pdf_download_2);
            this.tabPage6.Controls.Add(this.btn_pdf_insert_2);
            this.tabPage6.Controls.Add(this.btn_pdf_delete_1);
            this.tabPage6.Controls.Add(this.btn_pdf_download_1);
            this.tabPage6.Controls.Add(this.btn_pdf_insert_1);
            this.tabPage6.Controls.Add(this.pic_pdf_3);
            this.tabPage6.Controls.Add(this.pic_pdf_2);
            this.tabPage6.Controls.Add(this.pic_pdf_1);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(698, 258);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "ＰＤＦ";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // txt_pdf_file_name_3
            // 
            this.txt_pdf_file_name_3.BackColor = System.Drawing.SystemColors.Control;
            this.txt_pdf_file_name_3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_pdf_file_name_3.Location = new System.Drawing.Point(487, 236);
            this.txt_pdf_file_name_3.MaxLength = 255;
            this.txt_pdf_file_name_3.Name = "txt_pdf_file_name_3";
            this.txt_pdf_file_name_3.ReadOnly = true;
            this.txt_pdf_file_name_3.Size = new System.Drawing.Size(179, 19);
            this.txt_pdf_file_name_3.TabIndex = 41;
            this.txt_pdf_file_name_3.Visible = false;
            // 
            // txt_pdf_file_name_2
            // 
            this.txt_pdf_file_name_2.BackColor = System.Drawing.SystemColors.Control;
            this.txt_pdf_file_name_2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_pdf_file_name_2.Location = new System.Drawing.Point(259, 236);
            this.txt_pdf_file_name_2.MaxLength = 255;
            this.txt_pdf_file_name_2.Name = "txt_pdf_file_name_2";
            this.txt_pdf_file_name_2.ReadOnly = true;
            this.txt_pdf_file_name_2.Size = new System.Drawing.Size(180, 19);
            this.txt_pdf_file_name_2.TabIndex = 37;
            this.txt_pdf_file_name_2.Visible = false;
            // 
            // txt_pdf_file_name_1
            // 
            this.txt_pdf_file_name_1.BackColor = System.Drawing.SystemColors.Control;
            this.txt_pdf_file_name_1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_pdf_file_name_1.Location = new System.Drawing.Point(32, 236);
            this.txt_pdf_file_name_1.MaxLength = 255;
            this.txt_pdf_file_name_1.Name = "txt_pdf_file_name_1";
            this.txt_pdf_file_name_1.ReadOnly = true;
            this.txt_pdf_file_name_1.Size = new System.Drawing.Size(180, 19);
            this.txt_pdf_file_name_1.TabIndex = 30;
            this.txt_pdf_file_name_1.Visible = false;
            // 
            // btn_pdf_delete_3
            // 
            this.btn_pdf_delete_3.Location = new System.Drawing.Point(539, 213);
            this.btn_pdf_delete_3.Name = "btn_pdf_delete_3";
            this.btn_pdf_delete_3.Size = new System.Drawing.Size(50, 23);
            this.btn_pdf_delete_3.TabIndex = 39;
            this.btn_pdf_delete_3.Text = "削除";
            this.btn_pdf_delete_3.UseVisualStyleBackColor = true;
            this.btn_pdf_delete_3.Click += new System.EventHandler(this.btn_pdf_delete_3_Click);
            // 
            // btn_pdf_download_3
            // 
            this.btn_pdf_download_3.Location = new System.Drawing.Point(591, 213);
            this.btn_pdf_download_3.Name = "btn_pdf_download_3";
            this.btn_pdf_download_3.Size = new System.Drawing.Size(75, 23);
            this.btn_pdf_download_3.TabIndex = 40;
            this.btn_pdf_download_3.Text = "ダウンロード";
            this.btn_pdf_download_3.UseVisualStyleBackColor = true;
            this.btn_pdf_download_3.Click += new System.EventHandler(this.btn_pdf_download_3_Click);
            // 
            // btn_pdf_insert_3
            // 
            this.btn_pdf_insert_3.Location = new System.Drawing.Point(487, 213);
            this.btn_pdf_insert_3.Name = "btn_pdf_insert_3";
            this.btn_pdf_insert_3.Size = new System.Drawing.Size(50, 23);
            this.btn_pdf_insert_3.TabIndex = 38;
            this.btn_pdf_insert_3.Text = "追加";
            this.btn_pdf_insert_3.UseVisualStyleBackColor = true;
            this.btn_pdf_insert_3.Click += new System.EventHandler(this.btn_pdf_insert_3_Click);
            // 
            // btn_pdf_delete_2
            // 
            this.btn_pdf_delete_2.Location = new System.Drawing.Point(312, 213);
            this.btn_pdf_delete_2.Name = "btn_pdf_delete_2";
            this.btn_pdf_delete_2.Size = new System.Drawing.Size(50, 23);
            this.btn_pdf_delete_2.TabIndex = 34;
            this.btn_pdf_delete_2.Text = "削除";
            this.btn_pdf_delete_2.UseVisualStyleBackColor = true;
            this.btn_pdf_delete_2.Click += new System.EventHandler(this.btn_pdf_delete_2_Click);
            // 
            // btn_pdf_download_2
            // 
            this.btn_pdf_download_2.Location = new System.Drawing.Point(364, 213);
            this.btn_pdf_download_2.Name = "btn_pdf_download_2";
            this.btn_pdf_download_2.Size = new System.Drawing.Size(75, 23);
            this.btn_pdf_download_2.TabIndex = 36;
            this.btn_pdf_download_2.Text = "ダウンロード";
            this.btn_pdf_download_2.UseVisualStyleBackColor = true;
            this.btn_pdf_download_2.Click += new System.EventHandler(this.btn_pdf_download_2_Click);
            // 
            // btn_pdf_insert_2
            // 
            this.btn_pdf_insert_2.Location = new System.Drawing.Point(260, 213);
            this.btn_pdf_insert_2.Name = "btn_pdf_insert_2";
            this.btn_pdf_insert_2.Size = new System.Drawing.Size(50, 23);
            this.btn_pdf_insert_2.TabIndex = 32;
            this.btn_pdf_insert_2.Text = "追加";
            this.btn_pdf_insert_2.UseVisualStyleBackColor = true;
            this.btn_pdf_insert_2.Click += new System.EventHandler(this.btn_pdf_insert_2_Click);
            // 
            // btn_pdf_delete_1
            // 
            this.btn_pdf_delete_1.Location = new System.Drawing.Point(84, 213);
            this.btn_pdf_delete_1.Name = "btn_pdf_delete_1";
            this.btn_pdf_delete_1.Size = new System.Drawing.Size(50, 23);
            this.btn_pdf_delete_1.TabIndex = 28;
            this.btn_pdf_delete_1.Text = "削除";
            this.btn_pdf_delete_1.UseVisualStyleBackColor = true;
            this.btn_pdf_delete_1.Click += new System.EventHandler(this.btn_pdf_delete_1_Click);
            // 
            // btn_pdf_download_1
            // 
            this.btn_pdf_download_1.Location = new System.Drawing.Point(136, 213);
            this.btn_pdf_download_1.Name = "btn_pdf_download_1";
            this.btn_pdf_download_1.Size = new System.Drawing.Size(75, 23);
            this.btn_pdf_download_1.TabIndex = 29;
            this.btn_pdf_download_1.Text = "ダウンロード";
            this.btn_pdf_download_1.UseVisualStyleBackColor = true;
            this.btn_pdf_download_1.Click += new System.EventHandler(this.btn_pdf_download_1_Click);
            // 
            // btn_pdf_insert_1
            // 
            this.btn_pdf_insert_1.Location = new System.Drawing.Point(32, 213);
            this.btn_pdf_insert_1.Name = "btn_pdf_insert_1";
            this.btn_pdf_insert_1.Size = new System.Drawing.Size(50, 23);
            this.btn_pdf_insert_1.TabIndex = 27;
            this.btn_pdf_insert_1.Text = "追加";
            this.btn_pdf_insert_1.UseVisualStyleBackColor = true;
            this.btn_pdf_insert_1.Click += new System.EventHandler(this.btn_pdf_insert_1_Click);
            // 
            // pic_pdf_3
            // 
            this.pic_pdf_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_pdf_3.InitialImage = null;
            this.pic_pdf_3.Location = new System.Drawing.Point(486, 27);
            this.pic_pdf_3.Name = "pic_pdf_3";
            this.pic_pdf_3.Size = new System.Drawing.Size(180, 180);
            this.pic_pdf_3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_pdf_3.TabIndex = 35;
            this.pic_pdf_3.TabStop = false;
            this.pic_pdf_3.Click += new System.EventHandler(this.pic_pdf_3_Click);
            // 
            // pic_pdf_2
            // 
            this.pic_pdf_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_pdf_2.InitialImage = null;
            this.pic_pdf_2.Location = new System.Drawing.Point(259, 27);
            this.pic_pdf_2.Name = "pic_pdf_2";
            this.pic_pdf_2.Size = new System.Drawing.Size(180, 180);
            this.pic_pdf_2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_pdf_2.TabIndex = 33;
            this.pic_pdf_2.TabStop = false;
            this.pic_pdf_2.Click += new System.EventHandler(this.pic_pdf_2_Click);
            // 
            // pic_pdf_1
            // 
            this.pic_pdf_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_pdf_1.InitialImage = null;
            this.pic_pdf_1.Location = new System.Drawing.Point(32, 27);
            this.pic_pdf_1.Name = "pic_pdf_1";
            this.pic_pdf_1.Size = new System.Drawing.Size(180, 180);
            this.pic_pdf_1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_pdf_1.TabIndex = 31;
            this.pic_pdf_1.TabStop = false;
            this.pic_pdf_1.Click += new System.EventHandler(this.pic_pdf_1_Click);
            // 
            // grp_tel
            // 
            this.grp_tel.Controls.Add(this.txt_search_tel);
            this.grp_tel.Controls.Add(this.dgv_tel_ichiran);
            this.grp_tel.Controls.Add(this.txt_search_name);
            this.grp_tel.Location = new System.Drawing.Point(10, 37);
            this.grp_tel.Name = "grp_tel";
            this.grp_tel.Size = new System.Drawing.Size(350, 598);
            this.grp_tel.TabIndex = 6;
            this.grp_tel.TabStop = false;
            this.grp_tel.Text = "電話番号一覧";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab_tel);
            this.tabControl1.Controls.Add(this.tab_fax);
            this.tabControl1.Controls.Add(this.tab_mail_1);
            this.tabControl1.Controls.Add(this.tab_mail_2);
            this.tabControl1.Controls.Add(this.tab_mail_3);
            this.tabControl1.Location = new System.Drawing.Point(368, 351);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(722, 284);
            this.tabControl1.TabIndex = 8;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tab_tel
            // 
            this.tab_tel.Controls.Add(this.dgv_ichiran);
            this.tab_tel.Location = new System.Drawing.Point(4, 22);
            this.tab_tel.Name = "tab_tel";
            this.tab_tel.Padding = new System.Windows.Forms.Padding(3);
            this.tab_tel.Size = new System.Drawing.Size(714, 258);
            this.tab_tel.TabIndex = 0;
            this.tab_tel.Text = "対応履歴（着信履歴）";
            this.tab_tel.UseVisualStyleBackColor = true;
            // 
            // tab_fax
            // 
            this.tab_fax.Controls.Add(this.dgv_ichiran_fax);
            this.tab_fax.Location = new System.Drawing.Point(4, 22);
            this.tab_fax.Name = "tab_fax";
            this.tab_fax.Padding = new System.Windows.Forms.Padding(3);
            this.tab_fax.Size = new System.Drawing.Size(714, 258);
            this.tab_fax.TabIndex = 2;
            this.tab_fax.Text = "対応履歴（FAX履歴）";
            this.tab_fax.UseVisualStyleBackColor = true;
            // 
            // dgv_ichiran_fax
            // 
            this.dgv_ichiran_fax.AllowUserToAddRows = false;
            this.dgv_ichiran_fax.AllowUserToOrderColumns = true;
            this.dgv_ichiran_fax.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_fax.Location = new System.Drawing.Point(1, 3);
            this.dgv_ichiran_fax.MultiSelect = false;
            this.dgv_ichiran_fax.Name = "dgv_ichiran_fax";
            this.dgv_ichiran_fax.RowTemplate.Height = 21;
            this.dgv_ichiran_fax.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran_fax.Size = new System.Drawing.Size(711, 253);
            this.dgv_ichiran_fax.TabIndex = 3;
            this.dgv_ichiran_fax.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_fax_CellContentClick);
            // 
            // tab_mail_1
            // 
            this.tab_mail_1.Controls.Add(this.dgv_ichiran_mail_1);
            this.tab_mail_1.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_1.Name = "tab_mail_1";
            this.tab_mail_1.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_1.Size = new System.Drawing.Size(714, 258);
            this.tab_mail_1.TabIndex = 1;
            this.tab_mail_1.Text = "対応履歴（メール１履歴）";
            this.tab_mail_1.UseVisualStyleBackColor = true;
            // 
            // dgv_ichiran_mail_1
            // 
            this.dgv_ichiran_mail_1.AllowUserToAddRows = false;
            this.dgv_ichiran_mail_1.AllowUserToOrderColumns = true;
            this.dgv_ichiran_mail_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_mail_1.Location = new System.Drawing.Point(1, 3);
            this.dgv_ichiran_mail_1.MultiSelect = false;
            this.dgv_ichiran_mail_1.Name = "dgv_ichiran_mail_1";
            this.dgv_ichiran_mail_1.RowTemplate.Height = 21;
            this.dgv_ichiran_mail_1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran_mail_1.Size = new System.Drawing.Size(711, 253);
            this.dgv_ichiran_mail_1.TabIndex = 1;
            this.dgv_ichiran_mail_1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_mail_CellContentClick);
            // 
            // tab_mail_2
            // 
            this.tab_mail_2.Controls.Add(this.dgv_ichiran_mail_2);
            this.tab_mail_2.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_2.Name = "tab_mail_2";
            this.tab_mail_2.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_2.Size = new System.Drawing.Size(714, 258);
            this.tab_mail_2.TabIndex = 3;
            this.tab_mail_2.Text = "対応履歴（メール２履歴）";
            this.tab_mail_2.UseVisualStyleBackColor = true;
            // 
            // dgv_ichiran_mail_2
            // 
            this.dgv_ichiran_mail_2.AllowUserToAddRows = false;
            this.dgv_ichiran_mail_2.AllowUserToOrderColumns = true;
            this.dgv_ichiran_mail_2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_mail_2.Location = new System.Drawing.Point(1, 3);
            this.dgv_ichiran_mail_2.MultiSelect = false;
            this.dgv_ichiran_mail_2.Name = "dgv_ichiran_mail_2";
            this.dgv_ichiran_mail_2.RowTemplate.Height = 21;
            this.dgv_ichiran_mail_2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran_mail_2.Size = new System.Drawing.Size(711, 253);
            this.dgv_ichiran_mail_2.TabIndex = 2;
            this.dgv_ichiran_mail_2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_mail2_CellContentClick);
            // 
            // tab_mail_3
            // 
            this.tab_mail_3.Controls.Add(this.dgv_ichiran_mail_3);
            this.tab_mail_3.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_3.Name = "tab_mail_3";
            this.tab_mail_3.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_3.Size = new System.Drawing.Size(714, 258);
            this.tab_mail_3.TabIndex = 4;
            this.tab_mail_3.Text = "対応履歴（メール３履歴）";
            this.tab_mail_3.UseVisualStyleBackColor = true;
            // 
            // dgv_ichiran_mail_3
            // 
            this.dgv_ichiran_mail_3.AllowUserToAddRows = false;
            this.dgv_ichiran_mail_3.AllowUserToOrderColumns = true;
            this.dgv_ichiran_mail_3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_mail_3.Location = new System.Drawing.Point(1, 3);
            this.dgv_ichiran_mail_3.MultiSelect = false;
            this.dgv_ichiran_mail_3.Name = "dgv_ichiran_mail_3";
            this.dgv_ichiran_mail_3.RowTemplate.Height = 21;
            this.dgv_ichiran_mail_3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran_mail_3.Size = new System.Drawing.Size(711, 253);
            this.dgv_ichiran_mail_3.TabIndex = 2;
            this.dgv_ichiran_mail_3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_mail3_CellContentClick);
            // 
            // lbl_message
            // 
            this.lbl_message.AutoSize = true;
            this.lbl_message.BackColor = System.Drawing.Color.Red;
            this.lbl_message.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_message.ForeColor = System.Drawing.Color.Yellow;
            this.lbl_message.Location = new System.Drawing.Point(7, 13);
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.Size = new System.Drawing.Size(378, 16);
            this.lbl_message.TabIndex = 0;
            this.lbl_message.Text = "表示されている情報は、最新でない可能性があります。";
            this.lbl_message.Visible = false;
            // 
            // btn_douki
            // 
            this.btn_douki.BackColor = System.Drawing.Color.Pink;
            this.btn_douki.Location = new System.Drawing.Point(468, 10);
            this.btn_douki.Name = "btn_douki";
            this.btn_douki.Size = new System.Drawing.Size(127, 23);
            this.btn_douki.TabIndex = 1;
            this.btn_douki.Text = "サーバーとの同期処理";
            this.btn_douki.UseVisualStyleBackColor = false;
            this.btn_douki.Visible = false;
            this.btn_douki.Click += new System.EventHandler(this.btn_douki_Click);
            // 
            // Kokyaku
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1099, 662);
            this.Controls.Add(this.btn_douki);
            this.Controls.Add(this.lbl_message);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.grp_tel);
            this.Controls.Add(this.grp_kokyaku);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_input);
            this.Controls.Add(this.btn_new);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Kokyaku";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひかりFAX電話CTIクライアント　顧客情報登録";
            this.Load += new System.EventHandler(this.Kokyaku_Load);
            this.Shown += new System.EventHandler(this.Kokyaku_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_tel_ichiran)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).EndInit();
            this.grp_kokyaku.ResumeLayout(false);
            this.tab_kokyaku.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_1)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_1)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_1)).EndInit();
            this.grp_tel.ResumeLayout(false);
            this.grp_tel.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tab_tel.ResumeLayout(false);
            this.tab_fax.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_fax)).EndInit();
            this.tab_mail_1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail_1)).EndInit();
            this.tab_mail_2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail_2)).EndInit();
            this.tab_mail_3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail_3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
