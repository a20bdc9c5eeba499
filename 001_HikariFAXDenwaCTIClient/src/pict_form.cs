/*
 * Lets the user view, pick or clear one photo file in a zoomable picture box, and sends the chosen
 * path back to the owner form. The path is held in a hidden text box. The constructor supplies the
 * starting path, and Load shows that file or a built-in placeholder. The select and delete buttons
 * replace or empty the path, and confirm copies it into the owner's nested txt_filename box and
 * closes. Resizing grows the picture box and moves the confirm button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Popup_Client;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public class pict_form : Form
    {
        private string kokyaku_id = "";
        /// <summary>
        /// An empty value means no photo; only Load reads this field.
        /// </summary>
        private string filepath = "";

        //------------------------------
        // Windows Form デザイナで生成されたコード
        //------------------------------

        // フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pict_form));
            this.btn_kakutei = new System.Windows.Forms.Button();
            this.btn_select = new System.Windows.Forms.Button();
            this.btn_delete = new System.Windows.Forms.Button();
            this.txt_filename = new System.Windows.Forms.TextBox();
            this.pict = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pict)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_kakutei
            // 
            this.btn_kakutei.Location = new System.Drawing.Point(537, 12);
            this.btn_kakutei.Name = "btn_kakutei";
            this.btn_kakutei.Size = new System.Drawing.Size(75, 23);
            this.btn_kakutei.TabIndex = 4;
            this.btn_kakutei.Text = "確定";
            this.btn_kakutei.UseVisualStyleBackColor = true;
            this.btn_kakutei.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_select
            // 
            this.btn_select.Location = new System.Drawing.Point(12, 12);
            this.btn_select.Name = "btn_select";
            this.btn_select.Size = new System.Drawing.Size(75, 23);
            this.btn_select.TabIndex = 0;
            this.btn_select.Text = "写真選択";
            this.btn_select.UseVisualStyleBackColor = true;
            this.btn_select.Click += new System.EventHandler(this.btn_input_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.Location = new System.Drawing.Point(93, 12);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(75, 23);
            this.btn_delete.TabIndex = 1;
            this.btn_delete.Text = "写真削除";
            this.btn_delete.UseVisualStyleBackColor = true;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // txt_filename
            // 
            this.txt_filename.Location = new System.Drawing.Point(174, 14);
            this.txt_filename.MaxLength = 255;
            this.txt_filename.Name = "txt_filename";
            this.txt_filename.Size = new System.Drawing.Size(357, 19);
            this.txt_filename.TabIndex = 2;
            this.txt_filename.Visible = false;
            // 
            // pict
            // 
            this.pict.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pict.InitialImage = null;
            this.pict.Location = new System.Drawing.Point(12, 41);
            this.pict.Name = "pict";
            this.pict.Size = new System.Drawing.Size(600, 600);
            this.pict.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pict.TabIndex = 3;
            this.pict.TabStop = false;
            // 
            // pict_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 652);
            this.Controls.Add(this.txt_filename);
            this.Controls.Add(this.pict);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_select);
            this.Controls.Add(this.btn_kakutei);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "pict_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "写真";
            this.Load += new System.EventHandler(this.pict_form_Load);
            this.Resize += new System.EventHandler(this.pict_form_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pict)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btn_kakutei;
        private System.Windows.Forms.Button btn_select;
        private System.Windows.Forms.Button btn_delete;
        private System.Windows.Forms.PictureBox pict;
        private System.Windows.Forms.TextBox txt_filename;
        /// <summary>
        /// This is never assigned in InitializeComponent, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //------------------------------
        // イベントハンドラ・メソッド
        //------------------------------
        public pict_form(string id, string path)
        {
            InitializeComponent();

            //引数を受け取る
            kokyaku_id = id;
            // The fields are set before Load fires when the form is shown, so Load sees the
            // caller's path.
            filepath = path;
        }

        //フォームロード
        private void pict_form_Load(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(filepath))
                {
                    // ImageLocation makes the picture box load the file from that path. The hidden
                    // text box keeps the same path for the other buttons to check.
                    pict.ImageLocation = filepath;
                    this.txt_filename.Text = filepath;
                }
                else
                {
                    //初回表示時は既定の画像をピクチャボックスにセットする。
                    pict.Image = Hikari_FAX_Denwa_CTI_Client.Properties.Resources.l_070;
                    // The empty hidden text is what the select and delete buttons treat as "no
                    // photo chosen".
                    pict.ImageLocation = "";
                    this.txt_filename.Text = "";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //確定ボタン押下
        private void btn_close_Click(object sender, EventArgs e)
        {
            try
            {
                // This requires the owner to have exactly this control nesting. If any name is
                // missing, the lookup returns null, the exception is caught, an error box appears
                // and the form stays open.
                TextBox txt = (TextBox)Owner.Controls["grp_kokyaku"].Controls["tab_kokyaku"].Controls["tabPage1"].Controls["txt_filename"];
                //元のフォームに写真ファイル名を返す
                txt.Text = this.txt_filename.Text;
                this.Close();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //写真選択ボタン押下
        private void btn_input_Click(object sender, EventArgs e)
        {
            try
            {
                //既に写真が選択されている場合
                if (!string.IsNullOrEmpty(this.txt_filename.Text))
                {
                    // Replacing an existing photo requires OK; Cancel keeps the current one.
                    if (Logs_MessageBox.Show("既に写真が選択されています。\r\n変更しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }

                OpenFileDialog ofd = new OpenFileDialog();
                ofd.FileName = "";
                ofd.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";
                ofd.Title = "写真を指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;

                // Cancelling the dialog leaves both the picture and the hidden path unchanged.
                if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    ofd.Dispose();
                    return;
                }

                string fullpath = ofd.FileName;
                txt_filename.Text = fullpath;
                // The path is stored before the image is loaded from it.
                pict.ImageLocation = txt_filename.Text;
                ofd.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //写真削除ボタン押下
        private void btn_delete_Click(object sender, EventArgs e)
        {
            try
            {
                //写真が選択されていない場合は警告して終了
                if (string.IsNullOrEmpty(this.txt_filename.Text))
                {
                    Logs_MessageBox.Show("写真が選択されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("写真を削除しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                if (this.txt_filename.Text != "")
                {
                    //写真を非表示にする。
                    pict.Image = Hikari_FAX_Denwa_CTI_Client.Properties.Resources.l_070;
                    // Deleting only clears the selection in this form. No file on disk is removed,
                    // and the owner sees the change only after confirm.
                    pict.ImageLocation = "";
                    this.txt_filename.Text = "";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //写真ビューアリサイズ時
        private void pict_form_Resize(object sender, EventArgs e)
        {
            try {
                // Growth is measured against 640x690, and negative differences are clamped to 0 so
                // the controls never shrink below their designed sizes. For example, a form of
                // 800x750 gives xdiff 160 and ydiff 60, so the picture becomes 760x660 and the
                // confirm button moves to x 697.
                int xdiff = (this.Size.Width - 640);
                int ydiff = (this.Size.Height - 690);
                if (xdiff < 0) {
                    xdiff = 0;
                }
                if (ydiff < 0) {
                    ydiff = 0;
                }
                //--------
                //コントロールの大きさを変更
                //--------
                //写真
                this.pict.Size = new System.Drawing.Size(600 + xdiff, 600 + ydiff);

                //--------
                //コントロールの位置を変更
                //--------
                //確定ボタン
                this.btn_kakutei.Location = new System.Drawing.Point(537 + xdiff, 12);
            }
            catch (Exception ex) {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
