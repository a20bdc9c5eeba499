/*
 * Provides an invisible window and a thin client for a remote SQL service. BlackForm is a fully
 * transparent, minimized form kept out of the taskbar. CtiServerDB builds a WCF channel to the
 * host in the ip_addr setting, on port 55315. It then forwards raw SQL text to that service:
 * exec_nonquery for statements, and query for SELECTs, which returns a DataTable. Create one
 * CtiServerDB, make the calls, then call close to shut the channel.
 */
namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    /// <summary>
    /// Opacity 0, the minimized state and ShowInTaskbar false together keep this window from being
    /// seen or listed while it still exists as a form.
    /// </summary>
    public class BlackForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BlackForm()
        {
            InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlackForm));
            this.SuspendLayout();
            // 
            // BlackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 46);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BlackForm";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "見えないフォーム";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// SmartConnectServiceReferenceのラッパークラス
    /// </summary>
    class CtiServerDB
    {
        /// <summary>
        /// プロキシーサーバ
        /// </summary>
        public Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel proxy = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CtiServerDB()
        {
            // Proxyサーバを立ち上げる  
            System.ServiceModel.EndpointAddress serviceAddress = new System.ServiceModel.EndpointAddress("http://" + Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.ip_addr
                                    + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
            // The address and binding are built here in code: the IP comes from user settings,
            // while the port and service path are fixed.
            System.ServiceModel.BasicHttpBinding myBinding = new System.ServiceModel.BasicHttpBinding();
            // 2147483647 is int.MaxValue, which lifts the receive size cap so large DataTable
            // results are not rejected.
            myBinding.MaxReceivedMessageSize = 2147483647;
            // Allows ten minutes for a call to complete, such as a slow query.
            myBinding.SendTimeout = System.TimeSpan.Parse("00:10:00");
            // Streamed transfer avoids buffering the whole message in memory.
            myBinding.TransferMode = System.ServiceModel.TransferMode.Streamed;
            // The channel is created unopened; WCF opens it on the first call.
            this.proxy = System.ServiceModel.ChannelFactory<Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel>.
                        CreateChannel(myBinding, serviceAddress);
        }

        /// <summary>
        /// SQLを発行し、結果を返す関数
        /// </summary>
        /// <param name="sql">実行するSQL</param>
        /// <returns>結果</returns>
        public int exec_nonquery(string sql)
        {
            return this.proxy.exec_nonquery(sql);
        }

        /// <summary>
        /// SQLを発行し、SELECT文について結果をデータテーブルで返す関数
        /// </summary>
        /// <param name="sql">実行するSQL</param>
        /// <returns>結果</returns>
        public System.Data.DataTable query(string sql)
        {

            // The service wraps the table in a response object, and only its Data_Table property
            // is passed back.
            Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference.Responce_DB res = this.proxy.get_DataTable_from_select_DB(sql);
            return res.Data_Table;
        }

        /// <summary>
        /// Proxyサーバを解放する
        /// </summary>
        public void close()
        {
            ((System.ServiceModel.ICommunicationObject)this.proxy).Close();
        }

    }

}
