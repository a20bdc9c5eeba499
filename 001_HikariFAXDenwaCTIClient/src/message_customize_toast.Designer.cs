namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class message_customize_toast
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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(message_customize_toast));
            this.btn_touroku = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.Txt_Kenmei = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Txt_Honbun = new System.Windows.Forms.TextBox();
            this.btn_tyakushin_nichiji = new System.Windows.Forms.Button();
            this.btn_denwa_bangou = new System.Windows.Forms.Button();
            this.btn_kokyaku_ID = new System.Windows.Forms.Button();
            this.btn_kaisya_name = new System.Windows.Forms.Button();
            this.btn_tantousya_name = new System.Windows.Forms.Button();
            this.btn_jikyoku_bangou = new System.Windows.Forms.Button();
            this.btn_syubetsu = new System.Windows.Forms.Button();
            this.btn_email_1 = new System.Windows.Forms.Button();
            this.btn_yakusyoku = new System.Windows.Forms.Button();
            this.btn_busho = new System.Windows.Forms.Button();
            this.btn_url = new System.Windows.Forms.Button();
            this.btn_kensaku = new System.Windows.Forms.Button();
            this.btn_keitai_tel = new System.Windows.Forms.Button();
            this.btn_corp_furigana = new System.Windows.Forms.Button();
            this.btn_tantou_furigana = new System.Windows.Forms.Button();
            this.btn_tel_1 = new System.Windows.Forms.Button();
            this.btn_tel_2 = new System.Windows.Forms.Button();
            this.btn_tel_3 = new System.Windows.Forms.Button();
            this.btn_fax = new System.Windows.Forms.Button();
            this.btn_ip_tel = new System.Windows.Forms.Button();
            this.btn_s_date = new System.Windows.Forms.Button();
            this.btn_sex = new System.Windows.Forms.Button();
            this.btn_yubin = new System.Windows.Forms.Button();
            this.btn_jyusho_1 = new System.Windows.Forms.Button();
            this.btn_jyusho_2 = new System.Windows.Forms.Button();
            this.btn_renrakusaki = new System.Windows.Forms.Button();
            this.btn_renraku_houhou = new System.Windows.Forms.Button();
            this.btn_memo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_byou = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_email_2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_touroku
            // 
            this.btn_touroku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_touroku.Location = new System.Drawing.Point(597, 12);
            this.btn_touroku.Name = "btn_touroku";
            this.btn_touroku.Size = new System.Drawing.Size(75, 23);
            this.btn_touroku.TabIndex = 0;
            this.btn_touroku.Text = "更新";
            this.btn_touroku.UseVisualStyleBackColor = true;
            this.btn_touroku.Click += new System.EventHandler(this.Btn_Input_Click);
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(12, 44);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(52, 12);
            this.Label6.TabIndex = 5;
            this.Label6.Text = "タイトル名";
            // 
            // Txt_Kenmei
            // 
            this.Txt_Kenmei.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Kenmei.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Txt_Kenmei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Kenmei.Location = new System.Drawing.Point(70, 41);
            this.Txt_Kenmei.MaxLength = 4000;
            this.Txt_Kenmei.Name = "Txt_Kenmei";
            this.Txt_Kenmei.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Txt_Kenmei.Size = new System.Drawing.Size(602, 19);
            this.Txt_Kenmei.TabIndex = 6;
            this.Txt_Kenmei.Enter += new System.EventHandler(this.Txt_Kenmei_Enter);
            this.Txt_Kenmei.Leave += new System.EventHandler(this.Txt_Kenmei_Leave);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 69);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(53, 12);
            this.Label2.TabIndex = 7;
            this.Label2.Text = "通知内容";
            // 
            // Txt_Honbun
            // 
            this.Txt_Honbun.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Honbun.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Txt_Honbun.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Honbun.Location = new System.Drawing.Point(70, 66);
            this.Txt_Honbun.MaxLength = 4000;
            this.Txt_Honbun.Multiline = true;
            this.Txt_Honbun.Name = "Txt_Honbun";
            this.Txt_Honbun.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Txt_Honbun.Size = new System.Drawing.Size(602, 395);
            this.Txt_Honbun.TabIndex = 8;
            this.Txt_Honbun.Enter += new System.EventHandler(this.Txt_Honbun_Enter);
            this.Txt_Honbun.Leave += new System.EventHandler(this.Txt_Honbun_Leave);
            // 
            // btn_tyakushin_nichiji
            // 
            this.btn_tyakushin_nichiji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tyakushin_nichiji.Location = new System.Drawing.Point(70, 467);
            this.btn_tyakushin_nichiji.Name = "btn_tyakushin_nichiji";
            this.btn_tyakushin_nichiji.Size = new System.Drawing.Size(75, 23);
            this.btn_tyakushin_nichiji.TabIndex = 9;
            this.btn_tyakushin_nichiji.Text = "着信日時";
            this.btn_tyakushin_nichiji.UseVisualStyleBackColor = true;
            this.btn_tyakushin_nichiji.Click += new System.EventHandler(this.btn_tyakushin_nichiji_Click);
            // 
            // btn_denwa_bangou
            // 
            this.btn_denwa_bangou.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_denwa_bangou.Location = new System.Drawing.Point(151, 467);
            this.btn_denwa_bangou.Name = "btn_denwa_bangou";
            this.btn_denwa_bangou.Size = new System.Drawing.Size(75, 23);
            this.btn_denwa_bangou.TabIndex = 10;
            this.btn_denwa_bangou.Text = "電話番号";
            this.btn_denwa_bangou.UseVisualStyleBackColor = true;
            this.btn_denwa_bangou.Click += new System.EventHandler(this.btn_denwa_bangou_Click);
            // 
            // btn_kokyaku_ID
            // 
            this.btn_kokyaku_ID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kokyaku_ID.Location = new System.Drawing.Point(232, 467);
            this.btn_kokyaku_ID.Name = "btn_kokyaku_ID";
            this.btn_kokyaku_ID.Size = new System.Drawing.Size(75, 23);
            this.btn_kokyaku_ID.TabIndex = 11;
            this.btn_kokyaku_ID.Text = "顧客ID";
            this.btn_kokyaku_ID.UseVisualStyleBackColor = true;
            this.btn_kokyaku_ID.Click += new System.EventHandler(this.btn_kokyaku_ID_Click);
            // 
            // btn_kaisya_name
            // 
            this.btn_kaisya_name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kaisya_name.Location = new System.Drawing.Point(313, 467);
            this.btn_kaisya_name.Name = "btn_kaisya_name";
            this.btn_kaisya_name.Size = new System.Drawing.Size(75, 23);
            this.btn_kaisya_name.TabIndex = 12;
            this.btn_kaisya_name.Text = "会社名";
            this.btn_kaisya_name.UseVisualStyleBackColor = true;
            this.btn_kaisya_name.Click += new System.EventHandler(this.btn_kaisya_name_Click);
            // 
            // btn_tantousya_name
            // 
            this.btn_tantousya_name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tantousya_name.Location = new System.Drawing.Point(394, 467);
            this.btn_tantousya_name.Name = "btn_tantousya_name";
            this.btn_tantousya_name.Size = new System.Drawing.Size(75, 23);
            this.btn_tantousya_name.TabIndex = 13;
            this.btn_tantousya_name.Text = "担当者名";
            this.btn_tantousya_name.UseVisualStyleBackColor = true;
            this.btn_tantousya_name.Click += new System.EventHandler(this.btn_tantousya_name_Click);
            // 
            // btn_jikyoku_bangou
            // 
            this.btn_jikyoku_bangou.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_jikyoku_bangou.Location = new System.Drawing.Point(475, 467);
            this.btn_jikyoku_bangou.Name = "btn_jikyoku_bangou";
            this.btn_jikyoku_bangou.Size = new System.Drawing.Size(75, 23);
            this.btn_jikyoku_bangou.TabIndex = 14;
            this.btn_jikyoku_bangou.Text = "自局番号";
            this.btn_jikyoku_bangou.UseVisualStyleBackColor = true;
            this.btn_jikyoku_bangou.Click += new System.EventHandler(this.btn_jikyoku_bangou_Click);
            // 
            // btn_syubetsu
            // 
            this.btn_syubetsu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_syubetsu.Location = new System.Drawing.Point(556, 467);
            this.btn_syubetsu.Name = "btn_syubetsu";
            this.btn_syubetsu.Size = new System.Drawing.Size(75, 23);
            this.btn_syubetsu.TabIndex = 15;
            this.btn_syubetsu.Text = "種別";
            this.btn_syubetsu.UseVisualStyleBackColor = true;
            this.btn_syubetsu.Click += new System.EventHandler(this.btn_syubetsu_Click);
            // 
            // btn_email_1
            // 
            this.btn_email_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_email_1.Location = new System.Drawing.Point(70, 496);
            this.btn_email_1.Name = "btn_email_1";
            this.btn_email_1.Size = new System.Drawing.Size(75, 23);
            this.btn_email_1.TabIndex = 17;
            this.btn_email_1.Text = "電子メール1";
            this.btn_email_1.UseVisualStyleBackColor = true;
            this.btn_email_1.Click += new System.EventHandler(this.btn_email_Click);
            // 
            // btn_yakusyoku
            // 
            this.btn_yakusyoku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_yakusyoku.Location = new System.Drawing.Point(394, 496);
            this.btn_yakusyoku.Name = "btn_yakusyoku";
            this.btn_yakusyoku.Size = new System.Drawing.Size(75, 23);
            this.btn_yakusyoku.TabIndex = 21;
            this.btn_yakusyoku.Text = "役職";
            this.btn_yakusyoku.UseVisualStyleBackColor = true;
            this.btn_yakusyoku.Click += new System.EventHandler(this.btn_kensaku_4_Click);
            // 
            // btn_busho
            // 
            this.btn_busho.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_busho.Location = new System.Drawing.Point(313, 496);
            this.btn_busho.Name = "btn_busho";
            this.btn_busho.Size = new System.Drawing.Size(75, 23);
            this.btn_busho.TabIndex = 20;
            this.btn_busho.Text = "部署";
            this.btn_busho.UseVisualStyleBackColor = true;
            this.btn_busho.Click += new System.EventHandler(this.btn_kensaku_3_Click);
            // 
            // btn_url
            // 
            this.btn_url.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_url.Location = new System.Drawing.Point(232, 496);
            this.btn_url.Name = "btn_url";
            this.btn_url.Size = new System.Drawing.Size(75, 23);
            this.btn_url.TabIndex = 19;
            this.btn_url.Text = "ＵＲＬ";
            this.btn_url.UseVisualStyleBackColor = true;
            this.btn_url.Click += new System.EventHandler(this.btn_kensaku_2_Click);
            // 
            // btn_kensaku
            // 
            this.btn_kensaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kensaku.Location = new System.Drawing.Point(475, 496);
            this.btn_kensaku.Name = "btn_kensaku";
            this.btn_kensaku.Size = new System.Drawing.Size(156, 23);
            this.btn_kensaku.TabIndex = 22;
            this.btn_kensaku.Text = "電話番号検索サイトのリンク";
            this.btn_kensaku.UseVisualStyleBackColor = true;
            this.btn_kensaku.Click += new System.EventHandler(this.btn_kensaku_Click);
            // 
            // btn_keitai_tel
            // 
            this.btn_keitai_tel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_keitai_tel.Location = new System.Drawing.Point(637, 467);
            this.btn_keitai_tel.Name = "btn_keitai_tel";
            this.btn_keitai_tel.Size = new System.Drawing.Size(75, 23);
            this.btn_keitai_tel.TabIndex = 16;
            this.btn_keitai_tel.Text = "携帯電話";
            this.btn_keitai_tel.UseVisualStyleBackColor = true;
            this.btn_keitai_tel.Click += new System.EventHandler(this.btn_keitai_tel_Click);
            // 
            // btn_corp_furigana
            // 
            this.btn_corp_furigana.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_corp_furigana.Location = new System.Drawing.Point(718, 467);
            this.btn_corp_furigana.Name = "btn_corp_furigana";
            this.btn_corp_furigana.Size = new System.Drawing.Size(115, 23);
            this.btn_corp_furigana.TabIndex = 23;
            this.btn_corp_furigana.Text = "会社名ふりがな";
            this.btn_corp_furigana.UseVisualStyleBackColor = true;
            this.btn_corp_furigana.Click += new System.EventHandler(this.btn_corp_furigana_Click);
            // 
            // btn_tantou_furigana
            // 
            this.btn_tantou_furigana.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tantou_furigana.Location = new System.Drawing.Point(840, 467);
            this.btn_tantou_furigana.Name = "btn_tantou_furigana";
            this.btn_tantou_furigana.Size = new System.Drawing.Size(115, 23);
            this.btn_tantou_furigana.TabIndex = 24;
            this.btn_tantou_furigana.Text = "担当者ふりがな";
            this.btn_tantou_furigana.UseVisualStyleBackColor = true;
            this.btn_tantou_furigana.Click += new System.EventHandler(this.btn_tantou_furigana_Click);
            // 
            // btn_tel_1
            // 
            this.btn_tel_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tel_1.Location = new System.Drawing.Point(718, 496);
            this.btn_tel_1.Name = "btn_tel_1";
            this.btn_tel_1.Size = new System.Drawing.Size(75, 23);
            this.btn_tel_1.TabIndex = 30;
            this.btn_tel_1.Text = "電話1";
            this.btn_tel_1.UseVisualStyleBackColor = true;
            this.btn_tel_1.Click += new System.EventHandler(this.btn_tel_1_Click);
            // 
            // btn_tel_2
            // 
            this.btn_tel_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tel_2.Location = new System.Drawing.Point(799, 496);
            this.btn_tel_2.Name = "btn_tel_2";
            this.btn_tel_2.Size = new System.Drawing.Size(75, 23);
            this.btn_tel_2.TabIndex = 31;
            this.btn_tel_2.Text = "電話2";
            this.btn_tel_2.UseVisualStyleBackColor = true;
            this.btn_tel_2.Click += new System.EventHandler(this.btn_tel_2_Click);
            // 
            // btn_tel_3
            // 
            this.btn_tel_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tel_3.Location = new System.Drawing.Point(880, 496);
            this.btn_tel_3.Name = "btn_tel_3";
            this.btn_tel_3.Size = new System.Drawing.Size(75, 23);
            this.btn_tel_3.TabIndex = 32;
            this.btn_tel_3.Text = "電話3";
            this.btn_tel_3.UseVisualStyleBackColor = true;
            this.btn_tel_3.Click += new System.EventHandler(this.btn_tel_3_Click);
            // 
            // btn_fax
            // 
            this.btn_fax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_fax.Location = new System.Drawing.Point(961, 496);
            this.btn_fax.Name = "btn_fax";
            this.btn_fax.Size = new System.Drawing.Size(75, 23);
            this.btn_fax.TabIndex = 33;
            this.btn_fax.Text = "FAX";
            this.btn_fax.UseVisualStyleBackColor = true;
            this.btn_fax.Click += new System.EventHandler(this.btn_fax_Click);
            // 
            // btn_ip_tel
            // 
            this.btn_ip_tel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_ip_tel.Location = new System.Drawing.Point(1042, 496);
            this.btn_ip_tel.Name = "btn_ip_tel";
            this.btn_ip_tel.Size = new System.Drawing.Size(75, 23);
            this.btn_ip_tel.TabIndex = 34;
            this.btn_ip_tel.Text = "IP電話";
            this.btn_ip_tel.UseVisualStyleBackColor = true;
            this.btn_ip_tel.Click += new System.EventHandler(this.btn_ip_tel_Click);
            // 
            // btn_s_date
            // 
            this.btn_s_date.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_s_date.Location = new System.Drawing.Point(961, 467);
            this.btn_s_date.Name = "btn_s_date";
            this.btn_s_date.Size = new System.Drawing.Size(75, 23);
            this.btn_s_date.TabIndex = 25;
            this.btn_s_date.Text = "生年月日";
            this.btn_s_date.UseVisualStyleBackColor = true;
            this.btn_s_date.Click += new System.EventHandler(this.btn_s_date_Click);
            // 
            // btn_sex
            // 
            this.btn_sex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_sex.Location = new System.Drawing.Point(1042, 467);
            this.btn_sex.Name = "btn_sex";
            this.btn_sex.Size = new System.Drawing.Size(75, 23);
            this.btn_sex.TabIndex = 26;
            this.btn_sex.Text = "性別";
            this.btn_sex.UseVisualStyleBackColor = true;
            this.btn_sex.Click += new System.EventHandler(this.btn_sex_Click);
            // 
            // btn_yubin
            // 
            this.btn_yubin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_yubin.Location = new System.Drawing.Point(1123, 467);
            this.btn_yubin.Name = "btn_yubin";
            this.btn_yubin.Size = new System.Drawing.Size(75, 23);
            this.btn_yubin.TabIndex = 27;
            this.btn_yubin.Text = "郵便番号";
            this.btn_yubin.UseVisualStyleBackColor = true;
            this.btn_yubin.Click += new System.EventHandler(this.btn_yubin_Click);
            // 
            // btn_jyusho_1
            // 
            this.btn_jyusho_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_jyusho_1.Location = new System.Drawing.Point(1204, 467);
            this.btn_jyusho_1.Name = "btn_jyusho_1";
            this.btn_jyusho_1.Size = new System.Drawing.Size(75, 23);
            this.btn_jyusho_1.TabIndex = 28;
            this.btn_jyusho_1.Text = "住所１";
            this.btn_jyusho_1.UseVisualStyleBackColor = true;
            this.btn_jyusho_1.Click += new System.EventHandler(this.btn_jyusho_1_Click);
            // 
            // btn_jyusho_2
            // 
            this.btn_jyusho_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_jyusho_2.Location = new System.Drawing.Point(1285, 467);
            this.btn_jyusho_2.Name = "btn_jyusho_2";
            this.btn_jyusho_2.Size = new System.Drawing.Size(75, 23);
            this.btn_jyusho_2.TabIndex = 29;
            this.btn_jyusho_2.Text = "住所２";
            this.btn_jyusho_2.UseVisualStyleBackColor = true;
            this.btn_jyusho_2.Click += new System.EventHandler(this.btn_jyusho_2_Click);
            // 
            // btn_renrakusaki
            // 
            this.btn_renrakusaki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_renrakusaki.Location = new System.Drawing.Point(1123, 496);
            this.btn_renrakusaki.Name = "btn_renrakusaki";
            this.btn_renrakusaki.Size = new System.Drawing.Size(75, 23);
            this.btn_renrakusaki.TabIndex = 35;
            this.btn_renrakusaki.Text = "連絡先";
            this.btn_renrakusaki.UseVisualStyleBackColor = true;
            this.btn_renrakusaki.Click += new System.EventHandler(this.btn_renrakusaki_Click);
            // 
            // btn_renraku_houhou
            // 
            this.btn_renraku_houhou.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_renraku_houhou.Location = new System.Drawing.Point(1204, 496);
            this.btn_renraku_houhou.Name = "btn_renraku_houhou";
            this.btn_renraku_houhou.Size = new System.Drawing.Size(75, 23);
            this.btn_renraku_houhou.TabIndex = 36;
            this.btn_renraku_houhou.Text = "連絡方法";
            this.btn_renraku_houhou.UseVisualStyleBackColor = true;
            this.btn_renraku_houhou.Click += new System.EventHandler(this.btn_renraku_houhou_Click);
            // 
            // btn_memo
            // 
            this.btn_memo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_memo.Location = new System.Drawing.Point(1285, 496);
            this.btn_memo.Name = "btn_memo";
            this.btn_memo.Size = new System.Drawing.Size(75, 23);
            this.btn_memo.TabIndex = 0;
            this.btn_memo.Text = "メモ";
            this.btn_memo.UseVisualStyleBackColor = true;
            this.btn_memo.Click += new System.EventHandler(this.btn_memo_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "表示秒数";
            // 
            // txt_byou
            // 
            this.txt_byou.Location = new System.Drawing.Point(70, 16);
            this.txt_byou.MaxLength = 3;
            this.txt_byou.Name = "txt_byou";
            this.txt_byou.Size = new System.Drawing.Size(38, 19);
            this.txt_byou.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(114, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 37;
            this.label3.Text = "秒";
            // 
            // btn_email_2
            // 
            this.btn_email_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_email_2.Location = new System.Drawing.Point(151, 496);
            this.btn_email_2.Name = "btn_email_2";
            this.btn_email_2.Size = new System.Drawing.Size(75, 23);
            this.btn_email_2.TabIndex = 18;
            this.btn_email_2.Text = "電子メール2";
            this.btn_email_2.UseVisualStyleBackColor = true;
            this.btn_email_2.Click += new System.EventHandler(this.btn_email_2_Click);
            // 
            // message_customize_toast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 531);
            this.Controls.Add(this.btn_email_2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_byou);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_memo);
            this.Controls.Add(this.btn_renraku_houhou);
            this.Controls.Add(this.btn_renrakusaki);
            this.Controls.Add(this.btn_jyusho_2);
            this.Controls.Add(this.btn_jyusho_1);
            this.Controls.Add(this.btn_yubin);
            this.Controls.Add(this.btn_sex);
            this.Controls.Add(this.btn_s_date);
            this.Controls.Add(this.btn_ip_tel);
            this.Controls.Add(this.btn_fax);
            this.Controls.Add(this.btn_tel_3);
            this.Controls.Add(this.btn_tel_2);
            this.Controls.Add(this.btn_tel_1);
            this.Controls.Add(this.btn_tantou_furigana);
            this.Controls.Add(this.btn_corp_furigana);
            this.Controls.Add(this.btn_keitai_tel);
            this.Controls.Add(this.btn_yakusyoku);
            this.Controls.Add(this.btn_busho);
            this.Controls.Add(this.btn_url);
            this.Controls.Add(this.btn_kensaku);
            this.Controls.Add(this.btn_email_1);
            this.Controls.Add(this.btn_syubetsu);
            this.Controls.Add(this.btn_jikyoku_bangou);
            this.Controls.Add(this.btn_tantousya_name);
            this.Controls.Add(this.btn_kaisya_name);
            this.Controls.Add(this.btn_kokyaku_ID);
            this.Controls.Add(this.btn_denwa_bangou);
            this.Controls.Add(this.btn_tyakushin_nichiji);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Txt_Kenmei);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Txt_Honbun);
            this.Controls.Add(this.btn_touroku);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "message_customize_toast";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "通知の定義をカスタマイズ";
            this.Load += new System.EventHandler(this.Log_Sysytem_Load);
            this.Shown += new System.EventHandler(this.Log_Sysytem_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_touroku;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox Txt_Kenmei;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox Txt_Honbun;
        private System.Windows.Forms.Button btn_tyakushin_nichiji;
        private System.Windows.Forms.Button btn_denwa_bangou;
        private System.Windows.Forms.Button btn_kokyaku_ID;
        private System.Windows.Forms.Button btn_kaisya_name;
        private System.Windows.Forms.Button btn_tantousya_name;
        private System.Windows.Forms.Button btn_jikyoku_bangou;
        private System.Windows.Forms.Button btn_syubetsu;
        private System.Windows.Forms.Button btn_email_1;
        private System.Windows.Forms.Button btn_yakusyoku;
        private System.Windows.Forms.Button btn_busho;
        private System.Windows.Forms.Button btn_url;
        private System.Windows.Forms.Button btn_kensaku;
        private System.Windows.Forms.Button btn_keitai_tel;
        private System.Windows.Forms.Button btn_corp_furigana;
        private System.Windows.Forms.Button btn_tantou_furigana;
        private System.Windows.Forms.Button btn_tel_1;
        private System.Windows.Forms.Button btn_tel_2;
        private System.Windows.Forms.Button btn_tel_3;
        private System.Windows.Forms.Button btn_fax;
        private System.Windows.Forms.Button btn_ip_tel;
        private System.Windows.Forms.Button btn_s_date;
        private System.Windows.Forms.Button btn_sex;
        private System.Windows.Forms.Button btn_yubin;
        private System.Windows.Forms.Button btn_jyusho_1;
        private System.Windows.Forms.Button btn_jyusho_2;
        private System.Windows.Forms.Button btn_renrakusaki;
        private System.Windows.Forms.Button btn_renraku_houhou;
        private System.Windows.Forms.Button btn_memo;
        internal System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_byou;
        internal System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_email_2;
    }
}
