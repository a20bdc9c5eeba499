using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class message_customize_line : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(message_customize_line));
            btn_touroku = new System.Windows.Forms.Button();
            Label6 = new System.Windows.Forms.Label();
            Txt_Kenmei = new System.Windows.Forms.TextBox();
            Label2 = new System.Windows.Forms.Label();
            Txt_Honbun = new System.Windows.Forms.TextBox();
            btn_tyakushin_nichiji = new System.Windows.Forms.Button();
            btn_denwa_bangou = new System.Windows.Forms.Button();
            btn_kokyaku_ID = new System.Windows.Forms.Button();
            btn_kaisya_name = new System.Windows.Forms.Button();
            btn_tantousya_name = new System.Windows.Forms.Button();
            btn_jikyoku_bangou = new System.Windows.Forms.Button();
            btn_syubetsu = new System.Windows.Forms.Button();
            btn_email_1 = new System.Windows.Forms.Button();
            btn_yakusyoku = new System.Windows.Forms.Button();
            btn_busho = new System.Windows.Forms.Button();
            btn_url = new System.Windows.Forms.Button();
            btn_kensaku = new System.Windows.Forms.Button();
            btn_keitai_tel = new System.Windows.Forms.Button();
            btn_memo = new System.Windows.Forms.Button();
            btn_renraku_houhou = new System.Windows.Forms.Button();
            btn_renrakusaki = new System.Windows.Forms.Button();
            btn_jyusho_2 = new System.Windows.Forms.Button();
            btn_jyusho_1 = new System.Windows.Forms.Button();
            btn_yubin = new System.Windows.Forms.Button();
            btn_sex = new System.Windows.Forms.Button();
            btn_s_date = new System.Windows.Forms.Button();
            btn_ip_tel = new System.Windows.Forms.Button();
            btn_fax = new System.Windows.Forms.Button();
            btn_tel_3 = new System.Windows.Forms.Button();
            btn_tel_2 = new System.Windows.Forms.Button();
            btn_tel_1 = new System.Windows.Forms.Button();
            btn_tantou_furigana = new System.Windows.Forms.Button();
            btn_corp_furigana = new System.Windows.Forms.Button();
            btn_email_2 = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btn_touroku
            // 
            btn_touroku.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_touroku.Location = new System.Drawing.Point(597, 12);
            btn_touroku.Name = "btn_touroku";
            btn_touroku.Size = new System.Drawing.Size(75, 23);
            btn_touroku.TabIndex = 0;
            btn_touroku.Text = "更新";
            btn_touroku.UseVisualStyleBackColor = true;
            btn_touroku.Click += Btn_Input_Click;
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.Location = new System.Drawing.Point(12, 44);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(29, 12);
            Label6.TabIndex = 4;
            Label6.Text = "件名";
            // 
            // Txt_Kenmei
            // 
            Txt_Kenmei.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Txt_Kenmei.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
            Txt_Kenmei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            Txt_Kenmei.Location = new System.Drawing.Point(47, 41);
            Txt_Kenmei.MaxLength = 4000;
            Txt_Kenmei.Name = "Txt_Kenmei";
            Txt_Kenmei.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            Txt_Kenmei.Size = new System.Drawing.Size(625, 19);
            Txt_Kenmei.TabIndex = 5;
            Txt_Kenmei.Enter += Txt_Kenmei_Enter;
            Txt_Kenmei.Leave += Txt_Kenmei_Leave;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(12, 69);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(29, 12);
            Label2.TabIndex = 6;
            Label2.Text = "本文";
            // 
            // Txt_Honbun
            // 
            Txt_Honbun.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Txt_Honbun.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
            Txt_Honbun.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            Txt_Honbun.Location = new System.Drawing.Point(47, 66);
            Txt_Honbun.MaxLength = 4000;
            Txt_Honbun.Multiline = true;
            Txt_Honbun.Name = "Txt_Honbun";
            Txt_Honbun.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            Txt_Honbun.Size = new System.Drawing.Size(625, 395);
            Txt_Honbun.TabIndex = 7;
            Txt_Honbun.Enter += Txt_Honbun_Enter;
            Txt_Honbun.Leave += Txt_Honbun_Leave;
            // 
            // btn_tyakushin_nichiji
            // 
            btn_tyakushin_nichiji.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_tyakushin_nichiji.Location = new System.Drawing.Point(47, 467);
            btn_tyakushin_nichiji.Name = "btn_tyakushin_nichiji";
            btn_tyakushin_nichiji.Size = new System.Drawing.Size(75, 23);
            btn_tyakushin_nichiji.TabIndex = 8;
            btn_tyakushin_nichiji.Text = "着信日時";
            btn_tyakushin_nichiji.UseVisualStyleBackColor = true;
            btn_tyakushin_nichiji.Click += btn_tyakushin_nichiji_Click;
            // 
            // btn_denwa_bangou
            // 
            btn_denwa_bangou.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_denwa_bangou.Location = new System.Drawing.Point(128, 467);
            btn_denwa_bangou.Name = "btn_denwa_bangou";
            btn_denwa_bangou.Size = new System.Drawing.Size(75, 23);
            btn_denwa_bangou.TabIndex = 9;
            btn_denwa_bangou.Text = "電話番号";
            btn_denwa_bangou.UseVisualStyleBackColor = true;
            btn_denwa_bangou.Click += btn_denwa_bangou_Click;
            // 
            // btn_kokyaku_ID
            // 
            btn_kokyaku_ID.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_kokyaku_ID.Location = new System.Drawing.Point(209, 467);
            btn_kokyaku_ID.Name = "btn_kokyaku_ID";
            btn_kokyaku_ID.Size = new System.Drawing.Size(75, 23);
            btn_kokyaku_ID.TabIndex = 10;
            btn_kokyaku_ID.Text = "顧客ID";
            btn_kokyaku_ID.UseVisualStyleBackColor = true;
            btn_kokyaku_ID.Click += btn_kokyaku_ID_Click;
            // 
            // btn_kaisya_name
            // 
            btn_kaisya_name.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_kaisya_name.Location = new System.Drawing.Point(290, 467);
            btn_kaisya_name.Name = "btn_kaisya_name";
            btn_kaisya_name.Size = new System.Drawing.Size(75, 23);
            btn_kaisya_name.TabIndex = 11;
            btn_kaisya_name.Text = "会社名";
            btn_kaisya_name.UseVisualStyleBackColor = true;
            btn_kaisya_name.Click += btn_kaisya_name_Click;
            // 
            // btn_tantousya_name
            // 
            btn_tantousya_name.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_tantousya_name.Location = new System.Drawing.Point(371, 467);
            btn_tantousya_name.Name = "btn_tantousya_name";
            btn_tantousya_name.Size = new System.Drawing.Size(75, 23);
            btn_tantousya_name.TabIndex = 12;
            btn_tantousya_name.Text = "担当者名";
            btn_tantousya_name.UseVisualStyleBackColor = true;
            btn_tantousya_name.Click += btn_tantousya_name_Click;
            // 
            // btn_jikyoku_bangou
            // 
            btn_jikyoku_bangou.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_jikyoku_bangou.Location = new System.Drawing.Point(452, 467);
            btn_jikyoku_bangou.Name = "btn_jikyoku_bangou";
            btn_jikyoku_bangou.Size = new System.Drawing.Size(75, 23);
            btn_jikyoku_bangou.TabIndex = 13;
            btn_jikyoku_bangou.Text = "自局番号";
            btn_jikyoku_bangou.UseVisualStyleBackColor = true;
            btn_jikyoku_bangou.Click += btn_jikyoku_bangou_Click;
            // 
            // btn_syubetsu
            // 
            btn_syubetsu.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_syubetsu.Location = new System.Drawing.Point(533, 467);
            btn_syubetsu.Name = "btn_syubetsu";
            btn_syubetsu.Size = new System.Drawing.Size(75, 23);
            btn_syubetsu.TabIndex = 14;
            btn_syubetsu.Text = "種別";
            btn_syubetsu.UseVisualStyleBackColor = true;
            btn_syubetsu.Click += btn_syubetsu_Click;
            // 
            // btn_email_1
            // 
            btn_email_1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_email_1.Location = new System.Drawing.Point(47, 496);
            btn_email_1.Name = "btn_email_1";
            btn_email_1.Size = new System.Drawing.Size(75, 23);
            btn_email_1.TabIndex = 16;
            btn_email_1.Text = "電子メール1";
            btn_email_1.UseVisualStyleBackColor = true;
            btn_email_1.Click += btn_email_Click;
            // 
            // btn_yakusyoku
            // 
            btn_yakusyoku.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_yakusyoku.Location = new System.Drawing.Point(371, 496);
            btn_yakusyoku.Name = "btn_yakusyoku";
            btn_yakusyoku.Size = new System.Drawing.Size(75, 23);
            btn_yakusyoku.TabIndex = 20;
            btn_yakusyoku.Text = "役職";
            btn_yakusyoku.UseVisualStyleBackColor = true;
            btn_yakusyoku.Click += btn_kensaku_4_Click;
            // 
            // btn_busho
            // 
            btn_busho.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_busho.Location = new System.Drawing.Point(290, 496);
            btn_busho.Name = "btn_busho";
            btn_busho.Size = new System.Drawing.Size(75, 23);
            btn_busho.TabIndex = 19;
            btn_busho.Text = "部署";
            btn_busho.UseVisualStyleBackColor = true;
            btn_busho.Click += btn_kensaku_3_Click;
            // 
            // btn_url
            // 
            btn_url.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_url.Location = new System.Drawing.Point(209, 496);
            btn_url.Name = "btn_url";
            btn_url.Size = new System.Drawing.Size(75, 23);
            btn_url.TabIndex = 18;
            btn_url.Text = "ＵＲＬ";
            btn_url.UseVisualStyleBackColor = true;
            btn_url.Click += btn_kensaku_2_Click;
            // 
            // btn_kensaku
            // 
            btn_kensaku.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_kensaku.Location = new System.Drawing.Point(452, 496);
            btn_kensaku.Name = "btn_kensaku";
            btn_kensaku.Size = new System.Drawing.Size(156, 23);
            btn_kensaku.TabIndex = 21;
            btn_kensaku.Text = "電話番号検索サイトのリンク";
            btn_kensaku.UseVisualStyleBackColor = true;
            btn_kensaku.Click += btn_kensaku_Click;
            // 
            // btn_keitai_tel
            // 
            btn_keitai_tel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_keitai_tel.Location = new System.Drawing.Point(614, 467);
            btn_keitai_tel.Name = "btn_keitai_tel";
            btn_keitai_tel.Size = new System.Drawing.Size(75, 23);
            btn_keitai_tel.TabIndex = 15;
            btn_keitai_tel.Text = "携帯電話";
            btn_keitai_tel.UseVisualStyleBackColor = true;
            btn_keitai_tel.Click += btn_keitai_tel_Click;
            // 
            // btn_memo
            // 
            btn_memo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_memo.Location = new System.Drawing.Point(1262, 496);
            btn_memo.Name = "btn_memo";
            btn_memo.Size = new System.Drawing.Size(75, 23);
            btn_memo.TabIndex = 36;
            btn_memo.Text = "メモ";
            btn_memo.UseVisualStyleBackColor = true;
            btn_memo.Click += btn_memo_Click;
            // 
            // btn_renraku_houhou
            // 
            btn_renraku_houhou.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_renraku_houhou.Location = new System.Drawing.Point(1181, 496);
            btn_renraku_houhou.Name = "btn_renraku_houhou";
            btn_renraku_houhou.Size = new System.Drawing.Size(75, 23);
            btn_renraku_houhou.TabIndex = 35;
            btn_renraku_houhou.Text = "連絡方法";
            btn_renraku_houhou.UseVisualStyleBackColor = true;
            btn_renraku_houhou.Click += btn_renraku_houhou_Click;
            // 
            // btn_renrakusaki
            // 
            btn_renrakusaki.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_renrakusaki.Location = new System.Drawing.Point(1100, 496);
            btn_renrakusaki.Name = "btn_renrakusaki";
            btn_renrakusaki.Size = new System.Drawing.Size(75, 23);
            btn_renrakusaki.TabIndex = 34;
            btn_renrakusaki.Text = "連絡先";
            btn_renrakusaki.UseVisualStyleBackColor = true;
            btn_renrakusaki.Click += btn_renrakusaki_Click;
            // 
            // btn_jyusho_2
            // 
            btn_jyusho_2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_jyusho_2.Location = new System.Drawing.Point(1262, 467);
            btn_jyusho_2.Name = "btn_jyusho_2";
            btn_jyusho_2.Size = new System.Drawing.Size(75, 23);
            btn_jyusho_2.TabIndex = 28;
            btn_jyusho_2.Text = "住所２";
            btn_jyusho_2.UseVisualStyleBackColor = true;
            btn_jyusho_2.Click += btn_jyusho_2_Click;
            // 
            // btn_jyusho_1
            // 
            btn_jyusho_1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_jyusho_1.Location = new System.Drawing.Point(1181, 467);
            btn_jyusho_1.Name = "btn_jyusho_1";
            btn_jyusho_1.Size = new System.Drawing.Size(75, 23);
            btn_jyusho_1.TabIndex = 27;
            btn_jyusho_1.Text = "住所１";
            btn_jyusho_1.UseVisualStyleBackColor = true;
            btn_jyusho_1.Click += btn_jyusho_1_Click;
            // 
            // btn_yubin
            // 
            btn_yubin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_yubin.Location = new System.Drawing.Point(1100, 467);
            btn_yubin.Name = "btn_yubin";
            btn_yubin.Size = new System.Drawing.Size(75, 23);
            btn_yubin.TabIndex = 26;
            btn_yubin.Text = "郵便番号";
            btn_yubin.UseVisualStyleBackColor = true;
            btn_yubin.Click += btn_yubin_Click;
            // 
            // btn_sex
            // 
            btn_sex.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_sex.Location = new System.Drawing.Point(1019, 467);
            btn_sex.Name = "btn_sex";
            btn_sex.Size = new System.Drawing.Size(75, 23);
            btn_sex.TabIndex = 25;
            btn_sex.Text = "性別";
            btn_sex.UseVisualStyleBackColor = true;
            btn_sex.Click += btn_sex_Click;
            // 
            // btn_s_date
            // 
            btn_s_date.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_s_date.Location = new System.Drawing.Point(938, 467);
            btn_s_date.Name = "btn_s_date";
            btn_s_date.Size = new System.Drawing.Size(75, 23);
            btn_s_date.TabIndex = 24;
            btn_s_date.Text = "生年月日";
            btn_s_date.UseVisualStyleBackColor = true;
            btn_s_date.Click += btn_s_date_Click;
            // 
            // btn_ip_tel
            // 
            btn_ip_tel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_ip_tel.Location = new System.Drawing.Point(1019, 496);
            btn_ip_tel.Name = "btn_ip_tel";
            btn_ip_tel.Size = new System.Drawing.Size(75, 23);
            btn_ip_tel.TabIndex = 33;
            btn_ip_tel.Text = "IP電話";
            btn_ip_tel.UseVisualStyleBackColor = true;
            btn_ip_tel.Click += btn_ip_tel_Click;
            // 
            // btn_fax
            // 
            btn_fax.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_fax.Location = new System.Drawing.Point(938, 496);
            btn_fax.Name = "btn_fax";
            btn_fax.Size = new System.Drawing.Size(75, 23);
            btn_fax.TabIndex = 32;
            btn_fax.Text = "FAX";
            btn_fax.UseVisualStyleBackColor = true;
            btn_fax.Click += btn_fax_Click;
            // 
            // btn_tel_3
            // 
            btn_tel_3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_tel_3.Location = new System.Drawing.Point(857, 496);
            btn_tel_3.Name = "btn_tel_3";
            btn_tel_3.Size = new System.Drawing.Size(75, 23);
            btn_tel_3.TabIndex = 31;
            btn_tel_3.Text = "電話3";
            btn_tel_3.UseVisualStyleBackColor = true;
            btn_tel_3.Click += btn_tel_3_Click;
            // 
            // btn_tel_2
            // 
            btn_tel_2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_tel_2.Location = new System.Drawing.Point(776, 496);
            btn_tel_2.Name = "btn_tel_2";
            btn_tel_2.Size = new System.Drawing.Size(75, 23);
            btn_tel_2.TabIndex = 30;
            btn_tel_2.Text = "電話2";
            btn_tel_2.UseVisualStyleBackColor = true;
            btn_tel_2.Click += btn_tel_2_Click;
            // 
            // btn_tel_1
            // 
            btn_tel_1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_tel_1.Location = new System.Drawing.Point(695, 496);
            btn_tel_1.Name = "btn_tel_1";
            btn_tel_1.Size = new System.Drawing.Size(75, 23);
            btn_tel_1.TabIndex = 29;
            btn_tel_1.Text = "電話1";
            btn_tel_1.UseVisualStyleBackColor = true;
            btn_tel_1.Click += btn_tel_1_Click;
            // 
            // btn_tantou_furigana
            // 
            btn_tantou_furigana.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_tantou_furigana.Location = new System.Drawing.Point(817, 467);
            btn_tantou_furigana.Name = "btn_tantou_furigana";
            btn_tantou_furigana.Size = new System.Drawing.Size(115, 23);
            btn_tantou_furigana.TabIndex = 23;
            btn_tantou_furigana.Text = "担当者ふりがな";
            btn_tantou_furigana.UseVisualStyleBackColor = true;
            btn_tantou_furigana.Click += btn_tantou_furigana_Click;
            // 
            // btn_corp_furigana
            // 
            btn_corp_furigana.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_corp_furigana.Location = new System.Drawing.Point(695, 467);
            btn_corp_furigana.Name = "btn_corp_furigana";
            btn_corp_furigana.Size = new System.Drawing.Size(115, 23);
            btn_corp_furigana.TabIndex = 22;
            btn_corp_furigana.Text = "会社名ふりがな";
            btn_corp_furigana.UseVisualStyleBackColor = true;
            btn_corp_furigana.Click += btn_corp_furigana_Click;
            // 
            // btn_email_2
            // 
            btn_email_2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_email_2.Location = new System.Drawing.Point(128, 496);
            btn_email_2.Name = "btn_email_2";
            btn_email_2.Size = new System.Drawing.Size(75, 23);
            btn_email_2.TabIndex = 17;
            btn_email_2.Text = "電子メール2";
            btn_email_2.UseVisualStyleBackColor = true;
            btn_email_2.Click += btn_email_2_Click;
            // 
            // message_customize_line
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(684, 531);
            Controls.Add(btn_email_2);
            Controls.Add(btn_memo);
            Controls.Add(btn_renraku_houhou);
            Controls.Add(btn_renrakusaki);
            Controls.Add(btn_jyusho_2);
            Controls.Add(btn_jyusho_1);
            Controls.Add(btn_yubin);
            Controls.Add(btn_sex);
            Controls.Add(btn_s_date);
            Controls.Add(btn_ip_tel);
            Controls.Add(btn_fax);
            Controls.Add(btn_tel_3);
            Controls.Add(btn_tel_2);
            Controls.Add(btn_tel_1);
            Controls.Add(btn_tantou_furigana);
            Controls.Add(btn_corp_furigana);
            Controls.Add(btn_keitai_tel);
            Controls.Add(btn_yakusyoku);
            Controls.Add(btn_busho);
            Controls.Add(btn_url);
            Controls.Add(btn_kensaku);
            Controls.Add(btn_email_1);
            Controls.Add(btn_syubetsu);
            Controls.Add(btn_jikyoku_bangou);
            Controls.Add(btn_tantousya_name);
            Controls.Add(btn_kaisya_name);
            Controls.Add(btn_kokyaku_ID);
            Controls.Add(btn_denwa_bangou);
            Controls.Add(btn_tyakushin_nichiji);
            Controls.Add(Label6);
            Controls.Add(Txt_Kenmei);
            Controls.Add(Label2);
            Controls.Add(Txt_Honbun);
            Controls.Add(btn_touroku);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "message_customize_line";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "LINEメッセージの定義をカスタマイズ（着信通知）";
            Load += Log_Sysytem_Load;
            Shown += Log_Sysytem_Shown;

            ResumeLayout(false);
            PerformLayout();
        }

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
        private System.Windows.Forms.Button btn_memo;
        private System.Windows.Forms.Button btn_renraku_houhou;
        private System.Windows.Forms.Button btn_renrakusaki;
        private System.Windows.Forms.Button btn_jyusho_2;
        private System.Windows.Forms.Button btn_jyusho_1;
        private System.Windows.Forms.Button btn_yubin;
        private System.Windows.Forms.Button btn_sex;
        private System.Windows.Forms.Button btn_s_date;
        private System.Windows.Forms.Button btn_ip_tel;
        private System.Windows.Forms.Button btn_fax;
        private System.Windows.Forms.Button btn_tel_3;
        private System.Windows.Forms.Button btn_tel_2;
        private System.Windows.Forms.Button btn_tel_1;
        private System.Windows.Forms.Button btn_tantou_furigana;
        private System.Windows.Forms.Button btn_corp_furigana;
        private System.Windows.Forms.Button btn_email_2;
    }
}
