namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class InputPasswd
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputPasswd));
            this.btn_ok = new System.Windows.Forms.Button();
            this.txt_ca_passwd = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(206, 72);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Text = "確認";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // txt_ca_passwd
            // 
            this.txt_ca_passwd.Location = new System.Drawing.Point(52, 37);
            this.txt_ca_passwd.MaxLength = 20;
            this.txt_ca_passwd.Name = "txt_ca_passwd";
            this.txt_ca_passwd.PasswordChar = '*';
            this.txt_ca_passwd.Size = new System.Drawing.Size(189, 19);
            this.txt_ca_passwd.TabIndex = 1;
            this.txt_ca_passwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_ca_passwd_KeyPress);
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(19, 20);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(255, 12);
            this.label93.TabIndex = 0;
            this.label93.Text = "クライアントアクセス制限パスワードを入力してください。";
            // 
            // InputPasswd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(293, 107);
            this.Controls.Add(this.label93);
            this.Controls.Add(this.txt_ca_passwd);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputPasswd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CTIサーバーがパスワードの入力を求めています。";
            this.Load += new System.EventHandler(this.InputPasswd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_ok;
        public System.Windows.Forms.TextBox txt_ca_passwd;
        private System.Windows.Forms.Label label93;
    }
}
