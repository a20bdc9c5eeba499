/*
 * Prompts for a password and reports the outcome through public fields. The caller shows the form,
 * then reads ok_flag and txt_ca_passwd.Text once it closes. Clicking the button rejects an empty
 * entry with a logged warning and keeps the dialog open. Pressing Enter on the focused button sets
 * ok_flag and closes the dialog directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public class InputPasswd : Form
    {
        private System.Windows.Forms.Button btn_ok;
        public System.Windows.Forms.TextBox txt_ca_passwd;
        private System.Windows.Forms.Label label93;

        /// <summary>
        /// Stays false if the window is closed any other way, such as with the title-bar close box.
        /// </summary>
        public bool ok_flag = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public InputPasswd()
        {
            InitializeComponent();
        }

        private void InputPasswd_Load(object sender, EventArgs e)
        {
            // Cleared on each load so that text from an earlier display does not carry over.
            txt_ca_passwd.Text = "";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Only null or empty is rejected, so a string of spaces passes.
            if (string.IsNullOrEmpty(this.txt_ca_passwd.Text))
            {
                Logs_MessageBox.Show("パスワードが未入力です。",
                                "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Focus returns to the box so the user can type right after dismissing the
                // warning.
                this.txt_ca_passwd.Focus();
            }
            else
            {
                this.ok_flag = true;
                this.Close();
            }
        }

        private void btn_ok_KeyPress(object sender, KeyPressEventArgs e)
        {
            // エンター対応
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.ok_flag = true;
                this.Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.btn_ok.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btn_ok_KeyPress);
            // 
            // txt_ca_passwd
            // 
            this.txt_ca_passwd.Location = new System.Drawing.Point(50, 37);
            this.txt_ca_passwd.MaxLength = 20;
            this.txt_ca_passwd.Name = "txt_ca_passwd";
            this.txt_ca_passwd.PasswordChar = '*';
            this.txt_ca_passwd.Size = new System.Drawing.Size(189, 19);
            this.txt_ca_passwd.TabIndex = 1;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(28, 20);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(144, 12);
            this.label93.TabIndex = 0;
            this.label93.Text = "パスワードを入力してください。";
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
    }
}
