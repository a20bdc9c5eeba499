namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class m2f_FAX_Send
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(m2f_FAX_Send));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btn_souhu = new System.Windows.Forms.Button();
            this.txt_souhu_fname = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_souhu_memo = new System.Windows.Forms.TextBox();
            this.txt_souhu_kenmei = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmb_souhu_template = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dtp_jikan_shitei = new System.Windows.Forms.DateTimePicker();
            this.cmb_yusendo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_bunsyo_sakusei = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_bunsyo_name = new System.Windows.Forms.TextBox();
            this.btn_bunsyo = new System.Windows.Forms.Button();
            this.txt_bunsyo_fname = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmb_jyushinsya_name = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_jyushinsya_fax_no = new System.Windows.Forms.TextBox();
            this.btn_send_fax = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txt_soushin_fax = new System.Windows.Forms.TextBox();
            this.txt_soushin_name = new System.Windows.Forms.TextBox();
            this.txt_soushin_corp_name = new System.Windows.Forms.TextBox();
            this.txt_soushin_kinmusaki = new System.Windows.Forms.TextBox();
            this.txt_soushin_jyusyo = new System.Windows.Forms.TextBox();
            this.txt_soushin_yakusyoku = new System.Windows.Forms.TextBox();
            this.txt_soushin_busyo = new System.Windows.Forms.TextBox();
            this.txt_soushin_email = new System.Windows.Forms.TextBox();
            this.txt_soushin_tel_jitaku = new System.Windows.Forms.TextBox();
            this.txt_soushin_tel_kinmu = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.btn_souhu);
            this.groupBox1.Controls.Add(this.txt_souhu_fname);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txt_souhu_memo);
            this.groupBox1.Controls.Add(this.txt_souhu_kenmei);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmb_souhu_template);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 311);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(398, 173);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "送付状";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(21, 52);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "ファイル名：";
            // 
            // btn_souhu
            // 
            this.btn_souhu.Location = new System.Drawing.Point(355, 49);
            this.btn_souhu.Name = "btn_souhu";
            this.btn_souhu.Size = new System.Drawing.Size(22, 19);
            this.btn_souhu.TabIndex = 4;
            this.btn_souhu.Text = "…";
            this.btn_souhu.UseVisualStyleBackColor = true;
            this.btn_souhu.Click += new System.EventHandler(this.btn_souhu_Click);
            // 
            // txt_souhu_fname
            // 
            this.txt_souhu_fname.Location = new System.Drawing.Point(92, 49);
            this.txt_souhu_fname.Name = "txt_souhu_fname";
            this.txt_souhu_fname.ReadOnly = true;
            this.txt_souhu_fname.Size = new System.Drawing.Size(257, 19);
            this.txt_souhu_fname.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "メモ：";
            // 
            // txt_souhu_memo
            // 
            this.txt_souhu_memo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_souhu_memo.Location = new System.Drawing.Point(92, 107);
            this.txt_souhu_memo.MaxLength = 500;
            this.txt_souhu_memo.Multiline = true;
            this.txt_souhu_memo.Name = "txt_souhu_memo";
            this.txt_souhu_memo.Size = new System.Drawing.Size(285, 50);
            this.txt_souhu_memo.TabIndex = 8;
            // 
            // txt_souhu_kenmei
            // 
            this.txt_souhu_kenmei.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_souhu_kenmei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_souhu_kenmei.Location = new System.Drawing.Point(92, 82);
            this.txt_souhu_kenmei.MaxLength = 255;
            this.txt_souhu_kenmei.Name = "txt_souhu_kenmei";
            this.txt_souhu_kenmei.Size = new System.Drawing.Size(285, 19);
            this.txt_souhu_kenmei.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "件名：";
            // 
            // cmb_souhu_template
            // 
            this.cmb_souhu_template.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_souhu_template.FormattingEnabled = true;
            this.cmb_souhu_template.Items.AddRange(new object[] {
            "（なし）",
            "社外秘",
            "お知らせ",
            "一般",
            "緊急",
            "（ファイル指定）"});
            this.cmb_souhu_template.Location = new System.Drawing.Point(92, 23);
            this.cmb_souhu_template.Name = "cmb_souhu_template";
            this.cmb_souhu_template.Size = new System.Drawing.Size(121, 20);
            this.cmb_souhu_template.TabIndex = 1;
            this.cmb_souhu_template.SelectedIndexChanged += new System.EventHandler(this.cmb_souhu_template_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "テンプレート：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.dtp_jikan_shitei);
            this.groupBox2.Controls.Add(this.cmb_yusendo);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(12, 221);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(398, 84);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "オプション";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "時間指定：";
            // 
            // dtp_jikan_shitei
            // 
            this.dtp_jikan_shitei.Checked = false;
            this.dtp_jikan_shitei.CustomFormat = "   yyyy年MM月dd日 HH時mm分ss秒";
            this.dtp_jikan_shitei.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_jikan_shitei.Location = new System.Drawing.Point(92, 49);
            this.dtp_jikan_shitei.Name = "dtp_jikan_shitei";
            this.dtp_jikan_shitei.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dtp_jikan_shitei.ShowCheckBox = true;
            this.dtp_jikan_shitei.ShowUpDown = true;
            this.dtp_jikan_shitei.Size = new System.Drawing.Size(222, 19);
            this.dtp_jikan_shitei.TabIndex = 3;
            // 
            // cmb_yusendo
            // 
            this.cmb_yusendo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_yusendo.FormattingEnabled = true;
            this.cmb_yusendo.Items.AddRange(new object[] {
            "",
            "高",
            "通常",
            "低"});
            this.cmb_yusendo.Location = new System.Drawing.Point(92, 23);
            this.cmb_yusendo.Name = "cmb_yusendo";
            this.cmb_yusendo.Size = new System.Drawing.Size(72, 20);
            this.cmb_yusendo.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "優先度：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btn_bunsyo_sakusei);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txt_bunsyo_name);
            this.groupBox3.Controls.Add(this.btn_bunsyo);
            this.groupBox3.Controls.Add(this.txt_bunsyo_fname);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(12, 131);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(398, 84);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "文書";
            // 
            // btn_bunsyo_sakusei
            // 
            this.btn_bunsyo_sakusei.Location = new System.Drawing.Point(320, 21);
            this.btn_bunsyo_sakusei.Name = "btn_bunsyo_sakusei";
            this.btn_bunsyo_sakusei.Size = new System.Drawing.Size(72, 23);
            this.btn_bunsyo_sakusei.TabIndex = 2;
            this.btn_bunsyo_sakusei.Text = "文書作成";
            this.btn_bunsyo_sakusei.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_bunsyo_sakusei.UseVisualStyleBackColor = true;
            this.btn_bunsyo_sakusei.Click += new System.EventHandler(this.btn_bunsyo_sakusei_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 51);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "ファイル名：";
            // 
            // txt_bunsyo_name
            // 
            this.txt_bunsyo_name.BackColor = System.Drawing.SystemColors.Window;
            this.txt_bunsyo_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_bunsyo_name.Location = new System.Drawing.Point(92, 23);
            this.txt_bunsyo_name.MaxLength = 100;
            this.txt_bunsyo_name.Name = "txt_bunsyo_name";
            this.txt_bunsyo_name.Size = new System.Drawing.Size(222, 19);
            this.txt_bunsyo_name.TabIndex = 1;
            // 
            // btn_bunsyo
            // 
            this.btn_bunsyo.Location = new System.Drawing.Point(355, 48);
            this.btn_bunsyo.Name = "btn_bunsyo";
            this.btn_bunsyo.Size = new System.Drawing.Size(22, 19);
            this.btn_bunsyo.TabIndex = 5;
            this.btn_bunsyo.Text = "…";
            this.btn_bunsyo.UseVisualStyleBackColor = true;
            this.btn_bunsyo.Click += new System.EventHandler(this.btn_bunsyo_Click);
            // 
            // txt_bunsyo_fname
            // 
            this.txt_bunsyo_fname.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_bunsyo_fname.Location = new System.Drawing.Point(92, 48);
            this.txt_bunsyo_fname.Name = "txt_bunsyo_fname";
            this.txt_bunsyo_fname.ReadOnly = true;
            this.txt_bunsyo_fname.Size = new System.Drawing.Size(257, 19);
            this.txt_bunsyo_fname.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "名前：";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.cmb_jyushinsya_name);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.txt_jyushinsya_fax_no);
            this.groupBox4.Location = new System.Drawing.Point(12, 41);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(398, 84);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "宛先（受信者情報）";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(21, 52);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "FAX番号：";
            // 
            // cmb_jyushinsya_name
            // 
            this.cmb_jyushinsya_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmb_jyushinsya_name.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmb_jyushinsya_name.FormattingEnabled = true;
            this.cmb_jyushinsya_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.cmb_jyushinsya_name.Location = new System.Drawing.Point(92, 23);
            this.cmb_jyushinsya_name.Name = "cmb_jyushinsya_name";
            this.cmb_jyushinsya_name.Size = new System.Drawing.Size(257, 20);
            this.cmb_jyushinsya_name.TabIndex = 1;
            this.cmb_jyushinsya_name.SelectedIndexChanged += new System.EventHandler(this.cmb_jyushinsya_name_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "名前：";
            // 
            // txt_jyushinsya_fax_no
            // 
            this.txt_jyushinsya_fax_no.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txt_jyushinsya_fax_no.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_jyushinsya_fax_no.Location = new System.Drawing.Point(92, 49);
            this.txt_jyushinsya_fax_no.MaxLength = 30;
            this.txt_jyushinsya_fax_no.Name = "txt_jyushinsya_fax_no";
            this.txt_jyushinsya_fax_no.Size = new System.Drawing.Size(121, 19);
            this.txt_jyushinsya_fax_no.TabIndex = 3;
            // 
            // btn_send_fax
            // 
            this.btn_send_fax.Location = new System.Drawing.Point(591, 12);
            this.btn_send_fax.Name = "btn_send_fax";
            this.btn_send_fax.Size = new System.Drawing.Size(75, 23);
            this.btn_send_fax.TabIndex = 0;
            this.btn_send_fax.Text = "FAX送信";
            this.btn_send_fax.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_send_fax.UseVisualStyleBackColor = true;
            this.btn_send_fax.Click += new System.EventHandler(this.btn_send_fax_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(746, 12);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 1;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txt_soushin_fax);
            this.groupBox5.Controls.Add(this.txt_soushin_name);
            this.groupBox5.Controls.Add(this.txt_soushin_corp_name);
            this.groupBox5.Controls.Add(this.txt_soushin_kinmusaki);
            this.groupBox5.Controls.Add(this.txt_soushin_jyusyo);
            this.groupBox5.Controls.Add(this.txt_soushin_yakusyoku);
            this.groupBox5.Controls.Add(this.txt_soushin_busyo);
            this.groupBox5.Controls.Add(this.txt_soushin_email);
            this.groupBox5.Controls.Add(this.txt_soushin_tel_jitaku);
            this.groupBox5.Controls.Add(this.txt_soushin_tel_kinmu);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Location = new System.Drawing.Point(423, 41);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(398, 443);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "送信者情報";
            // 
            // txt_soushin_fax
            // 
            this.txt_soushin_fax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txt_soushin_fax.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_soushin_fax.Location = new System.Drawing.Point(122, 49);
            this.txt_soushin_fax.MaxLength = 30;
            this.txt_soushin_fax.Name = "txt_soushin_fax";
            this.txt_soushin_fax.Size = new System.Drawing.Size(121, 19);
            this.txt_soushin_fax.TabIndex = 3;
            // 
            // txt_soushin_name
            // 
            this.txt_soushin_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_soushin_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_soushin_name.Location = new System.Drawing.Point(122, 24);
            this.txt_soushin_name.MaxLength = 100;
            this.txt_soushin_name.Name = "txt_soushin_name";
            this.txt_soushin_name.Size = new System.Drawing.Size(257, 19);
            this.txt_soushin_name.TabIndex = 1;
            // 
            // txt_soushin_corp_name
            // 
            this.txt_soushin_corp_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt_soushin_corp_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_soushin_corp_name.Location = new System.Drawing.Point(122, 134);
            this.txt_soushin_corp_name.MaxLength = 100;
            this.txt_soushin_corp_name.Name = "txt_soushin_corp_name";
            this.txt_soushin_corp_name.Size = new System.Drawing.Size(257, 19);
            this.txt_soushin_corp_name.TabIndex = 7;
            // 
            // txt_soushin_kinmusaki
            // 
            this.txt_soushin_kinmusaki.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_soushin_kinmusaki.Location = new System.Drawing.Point(122, 228);
            this.txt_soushin_kinmusaki.MaxLength = 100;
            this.txt_soushin_kinmusaki.Name = "txt_soushin_kinmusaki";
            this.txt_soushin_kinmusaki.Size = new System.Drawing.Size(257, 19);
            this.txt_soushin_kinmusaki.TabIndex = 13;
            // 
            // txt_soushin_jyusyo
            // 
            this.txt_soushin_jyusyo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_soushin_jyusyo.Location = new System.Drawing.Point(122, 253);
            this.txt_soushin_jyusyo.MaxLength = 100;
            this.txt_soushin_jyusyo.Multiline = true;
            this.txt_soushin_jyusyo.Name = "txt_soushin_jyusyo";
            this.txt_soushin_jyusyo.Size = new System.Drawing.Size(257, 80);
            this.txt_soushin_jyusyo.TabIndex = 15;
            // 
            // txt_soushin_yakusyoku
            // 
            this.txt_soushin_yakusyoku.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_soushin_yakusyoku.Location = new System.Drawing.Point(122, 184);
            this.txt_soushin_yakusyoku.MaxLength = 50;
            this.txt_soushin_yakusyoku.Name = "txt_soushin_yakusyoku";
            this.txt_soushin_yakusyoku.Size = new System.Drawing.Size(257, 19);
            this.txt_soushin_yakusyoku.TabIndex = 11;
            // 
            // txt_soushin_busyo
            // 
            this.txt_soushin_busyo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_soushin_busyo.Location = new System.Drawing.Point(122, 159);
            this.txt_soushin_busyo.MaxLength = 50;
            this.txt_soushin_busyo.Name = "txt_soushin_busyo";
            this.txt_soushin_busyo.Size = new System.Drawing.Size(257, 19);
            this.txt_soushin_busyo.TabIndex = 9;
            // 
            // txt_soushin_email
            // 
            this.txt_soushin_email.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_soushin_email.Location = new System.Drawing.Point(122, 92);
            this.txt_soushin_email.MaxLength = 255;
            this.txt_soushin_email.Name = "txt_soushin_email";
            this.txt_soushin_email.Size = new System.Drawing.Size(257, 19);
            this.txt_soushin_email.TabIndex = 5;
            // 
            // txt_soushin_tel_jitaku
            // 
            this.txt_soushin_tel_jitaku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_soushin_tel_jitaku.Location = new System.Drawing.Point(122, 358);
            this.txt_soushin_tel_jitaku.MaxLength = 30;
            this.txt_soushin_tel_jitaku.Name = "txt_soushin_tel_jitaku";
            this.txt_soushin_tel_jitaku.Size = new System.Drawing.Size(121, 19);
            this.txt_soushin_tel_jitaku.TabIndex = 16;
            // 
            // txt_soushin_tel_kinmu
            // 
            this.txt_soushin_tel_kinmu.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_soushin_tel_kinmu.Location = new System.Drawing.Point(122, 383);
            this.txt_soushin_tel_kinmu.MaxLength = 30;
            this.txt_soushin_tel_kinmu.Name = "txt_soushin_tel_kinmu";
            this.txt_soushin_tel_kinmu.Size = new System.Drawing.Size(121, 19);
            this.txt_soushin_tel_kinmu.TabIndex = 18;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(21, 95);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(63, 12);
            this.label16.TabIndex = 4;
            this.label16.Text = "電子メール：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(21, 386);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(95, 12);
            this.label17.TabIndex = 17;
            this.label17.Text = "勤務先電話番号：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(21, 361);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(83, 12);
            this.label18.TabIndex = 15;
            this.label18.Text = "自宅電話番号：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(21, 231);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(83, 12);
            this.label19.TabIndex = 12;
            this.label19.Text = "勤務先所在地：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(21, 162);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(35, 12);
            this.label20.TabIndex = 8;
            this.label20.Text = "部署：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(21, 187);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 12);
            this.label15.TabIndex = 10;
            this.label15.Text = "役職：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(21, 287);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 12);
            this.label14.TabIndex = 14;
            this.label14.Text = "住所：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(21, 137);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 12);
            this.label13.TabIndex = 6;
            this.label13.Text = "会社名：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(21, 52);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 12);
            this.label12.TabIndex = 2;
            this.label12.Text = "FAX番号：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(21, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "名前：";
            // 
            // m2f_FAX_Send
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(833, 496);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_send_fax);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "m2f_FAX_Send";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひかりFAX電話CTIクライアント\u3000FAX送信（メールtoFAX）";
            this.Load += new System.EventHandler(this.m2f_FAX_Send_Load);
            this.Shown += new System.EventHandler(this.m2f_FAX_Send_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_souhu;
        private System.Windows.Forms.TextBox txt_souhu_fname;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_souhu_memo;
        private System.Windows.Forms.TextBox txt_souhu_kenmei;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmb_souhu_template;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dtp_jikan_shitei;
        private System.Windows.Forms.ComboBox cmb_yusendo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_bunsyo;
        private System.Windows.Forms.TextBox txt_bunsyo_fname;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txt_bunsyo_name;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmb_jyushinsya_name;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_jyushinsya_fax_no;
        private System.Windows.Forms.Button btn_send_fax;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txt_soushin_fax;
        private System.Windows.Forms.TextBox txt_soushin_name;
        private System.Windows.Forms.TextBox txt_soushin_corp_name;
        private System.Windows.Forms.TextBox txt_soushin_kinmusaki;
        private System.Windows.Forms.TextBox txt_soushin_jyusyo;
        private System.Windows.Forms.TextBox txt_soushin_yakusyoku;
        private System.Windows.Forms.TextBox txt_soushin_busyo;
        private System.Windows.Forms.TextBox txt_soushin_email;
        private System.Windows.Forms.TextBox txt_soushin_tel_jitaku;
        private System.Windows.Forms.TextBox txt_soushin_tel_kinmu;
        private System.Windows.Forms.Button btn_bunsyo_sakusei;
    }
}
