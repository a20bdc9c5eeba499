/*
 * Modal password prompt. An entry is accepted only when it is not empty, by clicking the button or
 * pressing Enter. The result is left in ok_flag and the public text box for the code that opens
 * the form.
 */
using System;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class InputPasswd : Form
    {
        /// <summary>
        /// Set to true only when an entry is accepted; closing the window any other way leaves it
        /// false.
        /// </summary>
        public bool ok_flag = false;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputPasswd()
        {
            InitializeComponent();
        }

        private void InputPasswd_Load(object sender, EventArgs e)
        {
            //パスワード入力テキスト初期化
            txt_ca_passwd.Text = "";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txt_ca_passwd.Text))
            {
                // NG メッセージを表示する
                Logs_MessageBox.Show(
                        "パスワードが未入力です。",
                        "入力エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                txt_ca_passwd.Focus();
            }
            else
            {
                ok_flag = true;
                Close();
            }
        }

        private void txt_ca_passwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same empty-entry check as the button.
            if (e.KeyChar == '\r')
            {
                btn_ok_Click(sender, EventArgs.Empty);
            }
        }
    }

}
