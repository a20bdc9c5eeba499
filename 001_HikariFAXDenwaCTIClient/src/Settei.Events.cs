/*
 * Event handlers for the Settei settings form. The start, stop and timer handlers cast Owner to
 * CTI_Client and work through it. Other handlers open the log, sample and message-customizing
 * dialogs modally, and fill program paths and colours from standard dialogs. The rest enable,
 * disable or hide controls to match the current radio, check box and combo choices. Page switching
 * passes the list item's text to select_gamen. The BackgroundWorker only serves to open the
 * database update dialog on the UI thread while blocking further runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;

using Microsoft.Win32;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Settei : Form
    {

        /// <summary>
        /// Relies on the form having been shown with a CTI_Client as its owner. A different owner
        /// makes the cast throw, and with no owner the call goes through a null reference.
        /// </summary>
        private void btn_start_Click(object sender, EventArgs e)
        {
            ((CTI_Client)this.Owner).StartSock();
        }

        /// <summary>
        /// Same owner requirement as the start button; stopping is left entirely to CTI_Client.
        /// </summary>
        private void btn_stop_Click(object sender, EventArgs e)
        {
            ((CTI_Client)this.Owner).StopSock();
        }

        //　データ操作ログ
        //
        private void btn_data_log_Click(object sender, EventArgs e)
        {
            // Shown modally with this form as owner, so the next line runs only after the log
            // window is closed, and the window is disposed then.
            Log_Data l_data = new Log_Data();
            l_data.ShowDialog(this);
            l_data.Dispose();
        }

        //　システムログ
        // 
        private void btn_system_log_Click(object sender, EventArgs e)
        {
            // Opened modally like the data log; control returns here only after it closes.
            Log_Sysytem l_sys = new Log_Sysytem();
            l_sys.ShowDialog(this);
        }

        //得意先画面の起動状態
        //
        private void timer1_Tick(object sender, EventArgs e)
        {

            // There is no separate status flag here. An enabled start button on the owner is read
            // as "not running" and shows オフライン on light grey; a disabled one shows オンライン on cyan.
            if(((CTI_Client)this.Owner).butStart.Enabled)
            {
                txt_kadou_jyoutai.Text = "オフライン";
                txt_kadou_jyoutai.BackColor = Color.LightGray;
            }
            else
            {
                txt_kadou_jyoutai.Text = "オンライン";
                txt_kadou_jyoutai.BackColor = Color.Cyan;
            }                
        }


        //フォーム終了確認
        //
        private void Settei_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer here keeps Tick from reading the owner's button after this form
            // has begun closing.
            timer1.Stop();
        }


        // 起動プログラムの指定
        private void btn_prog1_Click(object sender, EventArgs e)
        {
            // assign_program returns an empty string on Cancel or on error, so the existing path
            // stays unless a file was actually chosen. Buttons 2 to 5 repeat this for their own
            // text boxes.
            string path = assign_program();
            if (path != "") txt_prog_path1.Text = path;
        }
        private void btn_prog2_Click(object sender, EventArgs e)
        {
            string path = assign_program();
            if (path != "") txt_prog_path2.Text = path;
        }
        private void btn_prog3_Click(object sender, EventArgs e)
        {
            string path = assign_program();
            if (path != "") txt_prog_path3.Text = path;
        }
        private void btn_prog4_Click(object sender, EventArgs e)
        {
            string path = assign_program();
            if (path != "") txt_prog_path4.Text = path;
        }
        private void btn_prog5_Click(object sender, EventArgs e)
        {
            string path = assign_program();
            if (path != "") txt_prog_path5.Text = path;
        }

        // 起動プログラムの選択
        private string assign_program()
        {
            // Callers test this empty default to mean nothing was chosen. It is returned unchanged
            // both on Cancel and when an exception is caught below.
            string result_str = "";
            try
            {
                // openFileDialog1 is shared by all five program buttons, so FileName is cleared
                // first to stop it preselecting another slot's pick. The filter limits the choice
                // to .exe files.
                openFileDialog1.FileName = "";
                openFileDialog1.Filter = "実行ファイル(*.exe)|*.exe";
                openFileDialog1.Title = "起動するプログラム（アプリケーション）を指定してください。";
                //ファイル・フォルダーの存在チェック
                openFileDialog1.CheckPathExists = true;
                //最後に開いていたフォルダーを復元する
                openFileDialog1.RestoreDirectory = true;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    result_str = openFileDialog1.FileName;
                }
            }
            catch (Exception ex)
            {
                // The error is only reported to the user. result_str stays empty, so the calling
                // button leaves its text box unchanged.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result_str;
        }

        // 文字列色の選択
        private void btn_foreColor_Click(object sender, EventArgs e)
        {
            //色を変更する
            System.Windows.Forms.ColorDialog cd = new ColorDialog();
            // The chosen text colour is kept in the swatch box's BackColor, not its ForeColor, and
            // the dialog opens on that current value.
            cd.Color = txt_foreColor.BackColor;
            cd.AllowFullOpen = true;
            cd.SolidColorOnly = false;
            // Sixteen fixed custom swatches, identical to the list in the background colour
            // handler; keep both lists in step when changing one.
            cd.CustomColors = new int[] {
                                51,
                                102,
                                153,
                                204,
                                13056,
                                13107,
                                13158,
                                13209,
                                13260,
                                26112,
                                26163,
                                26214,
                                26265,
                                26316,
                                39168,
                                39219};

            // Only OK writes the colour back; Cancel leaves the swatch as it was.
            if (cd.ShowDialog() == DialogResult.OK)
            {
                txt_foreColor.BackColor = cd.Color;
            }

        }

        //　背景色の選択
        //
        private void btn_backColor_Click(object sender, EventArgs e)
        {
                //色を変更する
            System.Windows.Forms.ColorDialog cd = new ColorDialog();
            // Same pattern as the text colour: the background choice lives in txt_backColor's
            // BackColor and is replaced only on OK.
            cd.Color = txt_backColor.BackColor;
            cd.AllowFullOpen = true;
            cd.SolidColorOnly = false;
            cd.CustomColors = new int[] {
                                51,
                                102,
                                153,
                                204,
                                13056,
                                13107,
                                13158,
                                13209,
                                13260,
                                26112,
                                26163,
                                26214,
                                26265,
                                26316,
                                39168,
                                39219};
                
            if (cd.ShowDialog() == DialogResult.OK)
            {
                txt_backColor.BackColor = cd.Color;

            }
        }

        // サンプル表示
        //
        private void btn_sampleColor_Click(object sender, EventArgs e)
        {
            // The sample popup is shown modally, with its opacity taken from the transparency
            // track bar.
            PopMini_Sample pms = new PopMini_Sample();
            // The track bar's integer Value is divided by 10.0 to get an opacity fraction: 7 gives
            // 0.7 and 10 gives 1.0, fully opaque. The 10.0 literal keeps the division in floating
            // point.
            pms.Opacity = (double)(trb_toumeido.Value / 10.0);
            pms.ShowDialog(this);
        }

        //　通知を同期する
        // 
        private void cmb_douki_settei_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Decided by the combo's display text, so this literal must match the item text
            // exactly. Any other choice re-enables all six notification check boxes.
            if(this.cmb_douki_settei.Text == "同期しない")
            {
                this.chk_popup.Enabled= false;
                this.chk_tyakushin.Enabled = false;
                this.chk_mail_account.Enabled = false;
                this.chk_tyakushin_mail.Enabled =false;
                this.chk_tyakushin_line.Enabled = false;
                this.chk_telno_kensaku.Enabled = false;
            }
            else
            {
                this.chk_popup.Enabled = true;
                this.chk_tyakushin.Enabled = true;
                this.chk_mail_account.Enabled = true;
                this.chk_tyakushin_mail.Enabled = true;
                this.chk_tyakushin_line.Enabled = true;
                this.chk_telno_kensaku.Enabled = true;
            }
        }

        // 標準メッセージの選択
        //
        private void rbtn_kitei_Click(object sender, EventArgs e)
        {
            // Standard mail message mode: the title box and its label become usable and the
            // customize button does not. This Click handler acts only when this button ends up
            // checked.
            if(rbtn_kitei.Checked)
            {
                this.lbl_mail_title.Enabled = true;
                this.lbl_tyakushin_1.Enabled = true;
                // The two 着信 labels are toggled in opposite directions, so exactly one of them is
                // enabled in either mode.
                this.lbl_tyakushin_2.Enabled = false;

                this.txt_mail_title.Enabled = true;
                this.btn_customize.Enabled = false;
            }
        }
       
        // カスタマイズメッセージの選択
        // 
        private void rbtn_customize_Click(object sender, EventArgs e)
        {
            // Mirror of the standard-message handler: title input off, customize button and the
            // second label on.
            if (rbtn_customize.Checked)
            {
                this.lbl_mail_title.Enabled = false;
                this.lbl_tyakushin_1.Enabled = false;
                this.lbl_tyakushin_2.Enabled = true;

                this.txt_mail_title.Enabled = false;
                this.btn_customize.Enabled = true;
            }
        }

        // メッセージのカスタマイズ
        // 
        private void btn_customize_Click(object sender, EventArgs e)
        {
            // The customize dialog is modal and owned by this form; nothing is read back from it
            // here.
            message_customize cstm = new message_customize();
            cstm.ShowDialog(this);
        }

        //　リストボックスの項目描画
        // 
        private void lst_selector_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-drawn list item: background first, then the item text vertically centred in
            // its bounds, then the focus rectangle last so it lies over the text.
            e.DrawBackground();

            // Index is -1 when there is no item to paint, for example in an empty list. Only the
            // background and focus rectangle are drawn then.
            if(e.Index > -1)
            {
                // The brush and StringFormat are created for each item and disposed right after
                // the text is drawn.
                System.Drawing.Brush b = new SolidBrush(e.ForeColor);
                string item_txt = ((ListBox)sender).Items[e.Index].ToString();

                StringFormat sf = new StringFormat();
                sf.LineAlignment = System.Drawing.StringAlignment.Center;
                e.Graphics.DrawString(item_txt, e.Font, b, e.Bounds, sf);
                b.Dispose();
                sf.Dispose();
            }


            e.DrawFocusRectangle();
        }

        // リストボックスによる画面選択
        //
        private void lst_selector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item's text doubles as the page key for select_gamen. These are the same strings
            // inp_check passes when it jumps to a page with an input error.
            select_gamen(lst_selector.SelectedItem.ToString());
        }

        //キャンセル
        // 
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which stops timer1.
            this.Close();
        }

        //トーストのメッセージのカスタマイズ
        // 
        private void btn_toast_customize_Click(object sender, EventArgs e)
        {
            message_customize_toast cstm_tst = new message_customize_toast();
            cstm_tst.ShowDialog(this);
        }

        //　Windows 10 通知の有効
        // 
        private void rbtn_toast_CheckedChanged(object sender, EventArgs e)
        {
            // panel1 holds the toast-specific options and is usable only while the Windows 10
            // notification option is chosen.
            if(rbtn_toast.Checked)
            {
                this.panel1.Enabled = true;
            }
            else
            {
                this.panel1.Enabled = false;
            }
        }

       
        private void rbtn_toast_kitei_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the two toast radio handlers sets both states in its if and else branches.
            // Whichever of them fires last on a switch, the title box and customize button end in
            // complementary states.
            if (rbtn_toast_kitei.Checked)
            {
                this.txt_toast_title.Enabled = true;
                this.btn_toast_customize.Enabled = false;
            }
            else
            {
                this.txt_toast_title.Enabled = false;
                this.btn_toast_customize.Enabled = true;
            }
        }

        private void rbtn_toast_customize_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtn_toast_customize.Checked)
            {
                this.txt_toast_title.Enabled = false;
                this.btn_toast_customize.Enabled = true;
            }
            else
            {
                this.txt_toast_title.Enabled = true;
                this.btn_toast_customize.Enabled = false;
            }
        }

        // トレースログ
        //
        private void btn_trace_log_Click(object sender, EventArgs e)
        {
            // Trace log viewer, opened modally like the other log windows.
            Log_Trace trace_log = new Log_Trace();
            trace_log.ShowDialog(this);
        }


        // LINE　通知
        //
        private void rbtn_line_kitei_CheckedChanged(object sender, EventArgs e)
        {
            // LINE counterpart of the mail standard-message handler; it toggles the LINE title,
            // the LINE labels and the customize button the same way.
            if (rbtn_line_kitei.Checked)
            {
                this.lbl_line_title.Enabled = true;
                this.lbl_line_tyakushin_1.Enabled = true;
                this.lbl_line_tyakushin_2.Enabled = false;

                this.txt_line_title.Enabled = true;
                this.btn_line_customize.Enabled = false;
            }
        }

        private void rbtn_line_customize_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the LINE standard handler, with customize mode turned on.
            if (rbtn_line_customize.Checked)
            {
                this.lbl_line_title.Enabled = false;
                this.lbl_line_tyakushin_1.Enabled = false;
                this.lbl_line_tyakushin_2.Enabled = true;

                this.txt_line_title.Enabled = false;
                this.btn_line_customize.Enabled = true;
            }
        }

        private void btn_line_customize_Click(object sender, EventArgs e)
        {
            message_customize_line cstm_line = new message_customize_line();
            cstm_line.ShowDialog(this);
        }

        private void Cmb_AccountKbn2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 hides the IMAP account box together with its label and note. Any other index
            // shows them, including -1 when nothing is selected. Account 3 below follows the same
            // rule.
            if (Cmb_AccountKbn_2.SelectedIndex == 0)
            {
                txt_imap_account_2.Visible = false;
                lbl_imap_tyuuigaki_2.Visible = false;
                lbl_imap_account_2.Visible = false;
            }
            else
            {
                txt_imap_account_2.Visible = true;
                lbl_imap_tyuuigaki_2.Visible = true;
                lbl_imap_account_2.Visible = true;
            }
        }

        private void Cmb_AccountKbn3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Cmb_AccountKbn_3.SelectedIndex == 0)
            {
                txt_imap_account_3.Visible = false;
                lbl_imap_tyuuigaki_3.Visible = false;
                lbl_imap_account_3.Visible = false;
            }
            else
            {
                txt_imap_account_3.Visible = true;
                lbl_imap_tyuuigaki_3.Visible = true;
                lbl_imap_account_3.Visible = true;
            }
        }

        //　受信過去データ一括修正
        // 
        private void btn_tyakureki_convert_Click(object sender, EventArgs e)
        {
            // The IsBusy guard avoids calling RunWorkerAsync while a run is still in progress,
            // which BackgroundWorker rejects with InvalidOperationException.
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a worker thread, so the dialog is marshalled to the UI thread with
            // Invoke. Invoke blocks until the modal dialog closes, which keeps the worker busy for
            // that whole time and makes the IsBusy guard effective.
            this.Invoke((MethodInvoker)delegate
            {
                CTI_Client_Upgrade_DB_UpdateForm f = new CTI_Client_Upgrade_DB_UpdateForm();
                f.ShowDialog(this);
                // After ShowDialog returns, the dialog is closed and disposed before the worker
                // finishes.
                f.Close();
                f.Dispose();
                f = null;
            });
        }

        /// <summary>
        /// Standard form disposal: the designer's components container is disposed only on explicit
        /// disposal, then the base Form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
