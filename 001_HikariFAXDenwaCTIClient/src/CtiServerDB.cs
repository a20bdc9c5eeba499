/*
 * Forwards SQL text to a WCF service on the host named by the cti_svr_addr setting, returning
 * affected-row counts or result tables. The constructor builds the shared proxy channel only when
 * the trial-mode check passes; otherwise it shows a warning and proxy stays null, so the callers
 * must not use the other methods afterwards. Expected order: construct, then exec_nonquery or
 * query as often as needed, then close.
 */
using Hikari_FAX_Denwa_CTI_Client.Properties;
using Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference;
using System;
using System.Data;
using System.ServiceModel;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    /// <summary>
    /// お客様VPNのCTIパソコン内の MS SQL Express
    /// </summary>
    class CtiServerDB
    {
        /// <summary>
        /// Null until the constructor's check succeeds.
        /// </summary>
        public ISmartConnectService_FAXLibraryChannel proxy = null;

        /// <summary>
        /// コンストラクタ..
        /// </summary>
        public CtiServerDB()
        {
            //体験版モードの判定: 起動回数判定
            if (Settings.Default.TM == "LD+FAX+CL" || int.Parse(Settings.Default.NK) >= 0)
            {
                // Fixed port 55315 over plain HTTP.
                EndpointAddress ep = new EndpointAddress("http://" + Settings.Default.cti_svr_addr + ":55315/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary");
                BasicHttpBinding bind = new BasicHttpBinding();
                // Raised to the maximum so large DataTable replies are not rejected.
                bind.MaxReceivedMessageSize = Int32.MaxValue;
                // Ten minutes, so long SQL statements can finish.
                bind.SendTimeout = TimeSpan.Parse("00:10:00");

                bind.TransferMode = TransferMode.Streamed;

                // The channel opens itself on the first call.
                proxy = ChannelFactory<ISmartConnectService_FAXLibraryChannel>.CreateChannel(bind, ep);
            }
            else
            {
                //体験版モードで起動できる制限を超えた
                Logs_MessageBox.Show("体験版モードでの起動制限回数に達しましたので、\r\nこの機能はご利用頂けません。", "確認",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Hikari_CTI へ SQLの実行を指示
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>影響があった行の数</returns>
        public int exec_nonquery(string sql)
        {
            return proxy.exec_nonquery(sql);
        }

        /// <summary>
        /// Hikari_CTI へ SQLの実行を指示し、結果を得る
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>結果</returns>
        public DataTable query(string sql)
        {
            // The table arrives wrapped in a Responce_DB.
            Responce_DB rs = proxy.get_DataTable_from_select_DB(sql);
            return rs.Data_Table;
        }

        public void close()
        {
            // After this the proxy cannot be reused.
            proxy.Close();
        }
    }
}
