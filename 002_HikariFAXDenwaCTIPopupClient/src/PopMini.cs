/*
 * The mini popup PopMain shows (ShowDialog, opacity trb_toumeido) when popup_disp is "2". Its twin
 * is the client's PopMini_Sample (same layout and placement); here the call's own data is shown:
 * the customer PopMain has just looked up and the caller / receiver lines from the launch
 * arguments, in the colours and at the place the settings give. 詳細表示 closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public class PopMini : Form
    {
        //------------------------------
        // Windows Form デザイナで生成されたコード
        //------------------------------

        // フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-control components, so this check
            // lets Dispose run without it; the controls themselves are released through
            // base.Dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopMini));
            this.txt_corp_name = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_id = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_syousai = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl_tyakushin = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_corp_name
            // 
            this.txt_corp_name.BackColor = System.Drawing.Color.LemonChiffon;
            this.txt_corp_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_corp_name.Location = new System.Drawing.Point(216, 4);
            this.txt_corp_name.MaxLength = 100;
            this.txt_corp_name.Name = "txt_corp_name";
            this.txt_corp_name.ReadOnly = true;
            this.txt_corp_name.Size = new System.Drawing.Size(170, 19);
            this.txt_corp_name.TabIndex = 3;
            this.txt_corp_name.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(169, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "会社名";
            // 
            // txt_name
            // 
            this.txt_name.BackColor = System.Drawing.Color.LemonChiffon;
            this.txt_name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_name.Location = new System.Drawing.Point(468, 4);
            this.txt_name.MaxLength = 100;
            this.txt_name.Name = "txt_name";
            this.txt_name.ReadOnly = true;
            this.txt_name.Size = new System.Drawing.Size(170, 19);
            this.txt_name.TabIndex = 5;
            this.txt_name.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(409, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "担当者名";
            // 
            // txt_id
            // 
            this.txt_id.BackColor = System.Drawing.Color.LemonChiffon;
            this.txt_id.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_id.Location = new System.Drawing.Point(58, 4);
            this.txt_id.MaxLength = 10;
            this.txt_id.Name = "txt_id";
            this.txt_id.ReadOnly = true;
            this.txt_id.Size = new System.Drawing.Size(86, 19);
            this.txt_id.TabIndex = 1;
            this.txt_id.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "顧客ID";
            // 
            // btn_syousai
            // 
            this.btn_syousai.Location = new System.Drawing.Point(666, 2);
            this.btn_syousai.Name = "btn_syousai";
            this.btn_syousai.Size = new System.Drawing.Size(66, 23);
            this.btn_syousai.TabIndex = 6;
            this.btn_syousai.Text = "詳細表示";
            this.btn_syousai.UseVisualStyleBackColor = true;
            this.btn_syousai.Click += new System.EventHandler(this.btn_syousai_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssl_tyakushin});
            this.statusStrip1.Location = new System.Drawing.Point(0, 27);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(744, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssl_tyakushin
            // 
            this.tssl_tyakushin.Name = "tssl_tyakushin";
            this.tssl_tyakushin.Size = new System.Drawing.Size(34, 17);
            this.tssl_tyakushin.Text = "着信:";
            // 
            // PopMini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ClientSize = new System.Drawing.Size(744, 49);
            this.ControlBox = false;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btn_syousai);
            this.Controls.Add(this.txt_id);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_corp_name);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt_name);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopMini";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ひかりFAX電話CTIクライアント　ポップアップミニ";
            this.Load += new System.EventHandler(this.PopMini_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The three text boxes are read-only and not tab stops, so they only show what
        /// PopMini_Load copies into them.
        /// </summary>
        private System.Windows.Forms.TextBox txt_corp_name;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_name;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_id;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_syousai;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssl_tyakushin;
        private System.ComponentModel.IContainer components = null;

        //------------------------------
        // イベントハンドラ・メソッド
        //------------------------------
        public PopMini()
        {
            // InitializeComponent also wires PopMini_Load, so colours, position and customer data
            // are applied when the form is shown, not when it is constructed.
            InitializeComponent();
        }

        //詳細を表示するボタン押下
        private void btn_syousai_Click(object sender, EventArgs e)
        {
            // Closing ends the modal ShowDialog call in the owner, so control goes back there.
            this.Close();
        }

        //ポップアップミニフォームロード
        private void PopMini_Load(object sender, EventArgs e)
        {
            //外観変更
            FormBorderStyle = FormBorderStyle.None;
            // argb is reused for both settings; if a setting does not parse, the designer colours
            // stay (LightSkyBlue background, LemonChiffon boxes). Color.FromArgb(int) reads alpha
            // from the high byte, so "-1" (0xFFFFFFFF) gives opaque white.
            int argb;
            //ポップアップ画面背景色
            if (int.TryParse(Properties.Settings.Default.popupMini_back_argb, out argb))
            {
                // The status strip gets the same colour so it blends with the form.
                BackColor = Color.FromArgb(argb);
                statusStrip1.BackColor = Color.FromArgb(argb);
            }
            //ポップアップ画面枠色
            if (int.TryParse(Properties.Settings.Default.popupMini_box_argb, out argb))
            {
                txt_id.BackColor = Color.FromArgb(argb);
                txt_corp_name.BackColor = Color.FromArgb(argb);
                txt_name.BackColor = Color.FromArgb(argb);
            }

            //どこに表示するのか
            set_form_position_mini(Properties.Settings.Default.disp_poji_mini);

            //着信した顧客
            this.txt_id.Text = ((PopMain)Owner).txt_id.Text;
            // These copies, started on the line above, read the Owner's fields, so the form must
            // be shown with a PopMain as Owner; the text is copied once, at load.
            this.txt_corp_name.Text = ((PopMain)Owner).txt_corp_name.Text;
            this.txt_name.Text = ((PopMain)Owner).txt_name.Text;
            //着信発着信情報
            this.tssl_tyakushin.Text = "着信: \"" + Properties.Settings.Default.Caller_ID + "\" " + Properties.Settings.Default.Caller_Url
                + "     自局: \"" + Properties.Settings.Default.Receiver_ID + "\" " + Properties.Settings.Default.Receiver_Url;
        }

        //ポップアップ表示位置計算
        private void set_form_position_mini(string posi)
        {
            // Any exception here is passed to Logs_MessageBox.Show as ex.Message, and the form
            // keeps its earlier bounds.
            try
            {
                // Only the working area's size is used, and positions are offsets from 0,0.
                int width_s = Screen.PrimaryScreen.WorkingArea.Width;
                int height_s = Screen.PrimaryScreen.WorkingArea.Height;
                // The border was already removed in PopMini_Load, so these are the borderless
                // sizes.
                int width_f = this.Width;
                int height_f = this.Height;
                int x, y;
                int diff = 0;

                // Only "0" to "5" are recognised; any other value, null included, goes to default.
                switch (posi)
                {
                    // Example: with a 1920 by 1040 area and a 744 by 49 form, case "0" gives x =
                    // 960 - 372 = 588, y = 0, and integer division drops a half pixel for odd
                    // widths.
                    case "0":
                        x = (width_s / 2) - (width_f / 2);
                        y = diff;
                        break;
                    case "1":
                        x = (width_s / 2) - (width_f / 2);
                        y = height_s - height_f;
                        break;
                    case "2":
                        // With the same numbers, case "2" gives x = 1176, y = 991.
                        x = width_s - width_f;
                        y = height_s - height_f;
                        break;
                    case "3":
                        x = width_s - width_f;
                        y = diff;
                        break;
                    case "4":
                        x = 0;
                        y = diff;
                        break;
                    case "5":
                        x = 0;
                        y = height_s - height_f;
                        break;
                    // The default places the form the same way as "2".
                    default:
                        x = width_s - width_f;
                        y = height_s - height_f;
                        break;
                }

                // DesktopBounds sets location and size together, keeping the current size.
                System.Drawing.Rectangle workingArea = new System.Drawing.Rectangle(x, y, width_f, height_f);
                DesktopBounds = workingArea;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
