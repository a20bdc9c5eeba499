/*
 * Sets the version dialog's title and version label when it loads: the title gets a trial-mode
 * suffix unless the TM setting equals one fixed string, and the label shows the product version.
 * The close button simply closes the form.
 */
using Hikari_FAX_Denwa_CTI_Client.Properties;
using System;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class version_info : Form
    {
        public version_info()
        {
            InitializeComponent();
        }

        private void version_info_Load(object sender, EventArgs e)
        {
            if (Settings.Default.TM != "LD+FAX+CL")
            {
                this.Text = "ひかりFAX電話CTIクライアント　バージョン情報（体験版モード）";
            }
            else
            {
                this.Text = "ひかりFAX電話CTIクライアント　バージョン情報";
            }

            lbl_version.Text = "バージョン　" + Application.ProductVersion;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
