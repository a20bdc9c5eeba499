namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class Log_Trace
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Log_Trace));
            this.btn_disp_update = new System.Windows.Forms.Button();
            this.txt_log = new System.Windows.Forms.TextBox();
            this.btn_close = new System.Windows.Forms.Button();
            this.lst_log_fname = new System.Windows.Forms.ListBox();
            this.btn_disp_clear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_disp_update
            // 
            this.btn_disp_update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_disp_update.Location = new System.Drawing.Point(324, 12);
            this.btn_disp_update.Name = "btn_disp_update";
            this.btn_disp_update.Size = new System.Drawing.Size(75, 23);
            this.btn_disp_update.TabIndex = 1;
            this.btn_disp_update.Text = "リスト更新";
            this.btn_disp_update.UseVisualStyleBackColor = true;
            this.btn_disp_update.Click += new System.EventHandler(this.btn_disp_update_Click);
            // 
            // txt_log
            // 
            this.txt_log.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_log.Location = new System.Drawing.Point(12, 208);
            this.txt_log.Multiline = true;
            this.txt_log.Name = "txt_log";
            this.txt_log.ReadOnly = true;
            this.txt_log.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_log.Size = new System.Drawing.Size(503, 201);
            this.txt_log.TabIndex = 4;
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.Location = new System.Drawing.Point(440, 12);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 2;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // lst_log_fname
            // 
            this.lst_log_fname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_log_fname.FormattingEnabled = true;
            this.lst_log_fname.ItemHeight = 12;
            this.lst_log_fname.Location = new System.Drawing.Point(12, 42);
            this.lst_log_fname.Name = "lst_log_fname";
            this.lst_log_fname.Size = new System.Drawing.Size(503, 160);
            this.lst_log_fname.TabIndex = 3;
            this.lst_log_fname.SelectedIndexChanged += new System.EventHandler(this.lst_log_fname_SelectedIndexChanged);
            // 
            // btn_disp_clear
            // 
            this.btn_disp_clear.Location = new System.Drawing.Point(12, 12);
            this.btn_disp_clear.Name = "btn_disp_clear";
            this.btn_disp_clear.Size = new System.Drawing.Size(75, 23);
            this.btn_disp_clear.TabIndex = 0;
            this.btn_disp_clear.Text = "クリア";
            this.btn_disp_clear.UseVisualStyleBackColor = true;
            this.btn_disp_clear.Click += new System.EventHandler(this.btn_disp_clear_Click);
            // 
            // Log_Trace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 421);
            this.Controls.Add(this.btn_disp_clear);
            this.Controls.Add(this.lst_log_fname);
            this.Controls.Add(this.btn_disp_update);
            this.Controls.Add(this.txt_log);
            this.Controls.Add(this.btn_close);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Log_Trace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "トレースログ";
            this.Load += new System.EventHandler(this.Log_Sysytem_Load);
            this.Shown += new System.EventHandler(this.Log_Sysytem_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_disp_update;
        private System.Windows.Forms.TextBox txt_log;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.ListBox lst_log_fname;
        private System.Windows.Forms.Button btn_disp_clear;
    }
}
