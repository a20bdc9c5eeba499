namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class Wizrad_CSV
    {
        private System.Windows.Forms.Button btn_prev;
        private System.Windows.Forms.Button btn_next;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Panel pan_1;
        private System.Windows.Forms.RadioButton rbtn_import;
        private System.Windows.Forms.RadioButton rbtn_export;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pan_2;
        private System.Windows.Forms.Button btn_sansyou;
        private System.Windows.Forms.TextBox txt_file_path;
        private System.Windows.Forms.Label lbl_fname;
        private System.Windows.Forms.Panel pan_3;
        private System.Windows.Forms.TextBox txt_syorijyokyou;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wizrad_CSV));
            this.btn_prev = new System.Windows.Forms.Button();
            this.btn_next = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.pan_1 = new System.Windows.Forms.Panel();
            this.rbtn_import = new System.Windows.Forms.RadioButton();
            this.rbtn_export = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.pan_2 = new System.Windows.Forms.Panel();
            this.btn_sansyou = new System.Windows.Forms.Button();
            this.txt_file_path = new System.Windows.Forms.TextBox();
            this.lbl_fname = new System.Windows.Forms.Label();
            this.pan_3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_syorijyokyou = new System.Windows.Forms.TextBox();
            this.pan_1.SuspendLayout();
            this.pan_2.SuspendLayout();
            this.pan_3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_prev
            // 
            this.btn_prev.Location = new System.Drawing.Point(125, 229);
            this.btn_prev.Name = "btn_prev";
            this.btn_prev.Size = new System.Drawing.Size(75, 23);
            this.btn_prev.TabIndex = 0;
            this.btn_prev.Text = "< 戻る";
            this.btn_prev.UseVisualStyleBackColor = true;
            this.btn_prev.Click += new System.EventHandler(this.btn_prev_Click);
            // 
            // btn_next
            // 
            this.btn_next.Location = new System.Drawing.Point(206, 229);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(75, 23);
            this.btn_next.TabIndex = 1;
            this.btn_next.Text = "次へ >";
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(320, 229);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 2;
            this.btn_close.Text = "キャンセル";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // pan_1
            // 
            this.pan_1.Controls.Add(this.rbtn_import);
            this.pan_1.Controls.Add(this.rbtn_export);
            this.pan_1.Controls.Add(this.label2);
            this.pan_1.Location = new System.Drawing.Point(0, 0);
            this.pan_1.Name = "pan_1";
            this.pan_1.Size = new System.Drawing.Size(407, 223);
            this.pan_1.TabIndex = 3;
            // 
            // rbtn_import
            // 
            this.rbtn_import.AutoSize = true;
            this.rbtn_import.Location = new System.Drawing.Point(58, 99);
            this.rbtn_import.Name = "rbtn_import";
            this.rbtn_import.Size = new System.Drawing.Size(245, 16);
            this.rbtn_import.TabIndex = 2;
            this.rbtn_import.Text = "顧客データのインポート（CSVファイルから追加・更新）";
            this.rbtn_import.UseVisualStyleBackColor = true;
            this.rbtn_import.CheckedChanged += new System.EventHandler(this.rbtn_import_CheckedChanged);
            // 
            // rbtn_export
            // 
            this.rbtn_export.AutoSize = true;
            this.rbtn_export.Location = new System.Drawing.Point(58, 59);
            this.rbtn_export.Name = "rbtn_export";
            this.rbtn_export.Size = new System.Drawing.Size(229, 16);
            this.rbtn_export.TabIndex = 1;
            this.rbtn_export.Text = "顧客データのエクスポート（CSVファイルへ書き出し）";
            this.rbtn_export.UseVisualStyleBackColor = true;
            this.rbtn_export.CheckedChanged += new System.EventHandler(this.rbtn_export_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "実行する処理を選択してください。";
            // 
            // pan_2
            // 
            this.pan_2.Controls.Add(this.btn_sansyou);
            this.pan_2.Controls.Add(this.txt_file_path);
            this.pan_2.Controls.Add(this.lbl_fname);
            this.pan_2.Location = new System.Drawing.Point(0, 0);
            this.pan_2.Name = "pan_2";
            this.pan_2.Size = new System.Drawing.Size(407, 223);
            this.pan_2.TabIndex = 5;
            // 
            // btn_sansyou
            // 
            this.btn_sansyou.Location = new System.Drawing.Point(318, 85);
            this.btn_sansyou.Name = "btn_sansyou";
            this.btn_sansyou.Size = new System.Drawing.Size(52, 23);
            this.btn_sansyou.TabIndex = 2;
            this.btn_sansyou.Text = "参照";
            this.btn_sansyou.UseVisualStyleBackColor = true;
            this.btn_sansyou.Click += new System.EventHandler(this.btn_sansyou_Click);
            // 
            // txt_file_path
            // 
            this.txt_file_path.Location = new System.Drawing.Point(58, 59);
            this.txt_file_path.Name = "txt_file_path";
            this.txt_file_path.ReadOnly = true;
            this.txt_file_path.Size = new System.Drawing.Size(312, 19);
            this.txt_file_path.TabIndex = 1;
            this.txt_file_path.TextChanged += new System.EventHandler(this.txt_file_path_TextChanged);
            // 
            // lbl_fname
            // 
            this.lbl_fname.AutoSize = true;
            this.lbl_fname.Location = new System.Drawing.Point(24, 19);
            this.lbl_fname.Name = "lbl_fname";
            this.lbl_fname.Size = new System.Drawing.Size(131, 12);
            this.lbl_fname.TabIndex = 0;
            this.lbl_fname.Text = "ファイルを指定してください。";
            // 
            // pan_3
            // 
            this.pan_3.Controls.Add(this.label3);
            this.pan_3.Controls.Add(this.txt_syorijyokyou);
            this.pan_3.Location = new System.Drawing.Point(0, 0);
            this.pan_3.Name = "pan_3";
            this.pan_3.Size = new System.Drawing.Size(407, 223);
            this.pan_3.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "処理結果";
            // 
            // txt_syorijyokyou
            // 
            this.txt_syorijyokyou.Location = new System.Drawing.Point(41, 43);
            this.txt_syorijyokyou.Multiline = true;
            this.txt_syorijyokyou.Name = "txt_syorijyokyou";
            this.txt_syorijyokyou.ReadOnly = true;
            this.txt_syorijyokyou.Size = new System.Drawing.Size(327, 149);
            this.txt_syorijyokyou.TabIndex = 1;
            // 
            // Wizrad_CSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 266);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.btn_prev);
            this.Controls.Add(this.pan_3);
            this.Controls.Add(this.pan_2);
            this.Controls.Add(this.pan_1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Wizrad_CSV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひかりFAX電話CTIクライアント　データ インポート/エクスポート ウイザード";
            this.Load += new System.EventHandler(this.Wizrad_CSV_Load);
            this.pan_1.ResumeLayout(false);
            this.pan_1.PerformLayout();
            this.pan_2.ResumeLayout(false);
            this.pan_2.PerformLayout();
            this.pan_3.ResumeLayout(false);
            this.pan_3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
