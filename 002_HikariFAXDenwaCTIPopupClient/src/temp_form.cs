/*
 * Shows one image file, such as a received fax, zoomed inside a bordered PictureBox with a close
 * button, resizing the picture as the window grows. The constructor only stores the path, and the
 * Load handler sets ImageLocation after the controls exist.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Popup_Client;
using Hikari_FAX_Denwa_CTI_Client;
using log4net;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public  class temp_form:Form
    {
        private PictureBox pict;
        private Button btn_close;

        private string filepath = "";   // 指定された画像のフルパス
 
        public temp_form(string path)
        {
            InitializeComponent();
            this.filepath = path;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void temp_form_Resize(object sender, EventArgs e)
        {
            try
            {
                // 640x690 is the baseline outer window size, and growth past it widens the picture
                // and shifts the button right; for example, an 800x700 window gives deltas 160 and
                // 10, a 760x610 picture and a button at x 697. Deltas are clamped at 0, so the
                // picture never shrinks below 600x600.
                int delta_w = this.Size.Width - 640;
                int delta_h = this.Size.Height - 690;
                if (delta_w < 0)
                {
                    delta_w = 0;
                }
                if (delta_h < 0)
                {
                    delta_h = 0;
                }
                this.pict.Size = new System.Drawing.Size(600 + delta_w, 600 + delta_h);
                this.btn_close.Location = new System.Drawing.Point(537 + delta_w, 12);

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void temp_form_Load(object sender, EventArgs e)
        {
            try
            {
                // FAXを描画する
                if (string.IsNullOrEmpty(this.filepath) == false)
                {
                    this.pict.ImageLocation = this.filepath;
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        //フォームが破棄されるときに、後始末を行う
        protected override void Dispose(bool disposing)
        {
            // components is never assigned, so only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        //フォームの初期化

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(temp_form));
            this.pict = new System.Windows.Forms.PictureBox();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pict)).BeginInit();
            this.SuspendLayout();
            // 
            // pict
            // 
            this.pict.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pict.Location = new System.Drawing.Point(12, 41);
            this.pict.Name = "pict";
            this.pict.Size = new System.Drawing.Size(600, 600);
            this.pict.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pict.TabIndex = 0;
            this.pict.TabStop = false;
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(537, 12);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 0;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // temp_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 652);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.pict);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "temp_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "画像";
            this.Load += new System.EventHandler(this.temp_form_Load);
            this.Resize += new System.EventHandler(this.temp_form_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pict)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components = null;
        #endregion

    }
}
