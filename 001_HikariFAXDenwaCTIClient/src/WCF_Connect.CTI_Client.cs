/*
 * クライアント側の WCF_Connect。本体はポップアップの WCF_Connect.cs / WCF_Connect.Designer.cs を
 * そのままリンクし (名前空間は Hikari_FAX_Denwa_CTI_Popup_Client のまま)、ここでは送受信に使う
 * CTI_Client のソケットと CTIサーバーアドレス (cti_svr_addr) を与える。
 * 本体の Properties.Settings はクライアントの設定を指す。
 */
using Hikari_FAX_Denwa_CTI_Client;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class WCF_Connect
    {
        //[CHK_CTI_FOLDER] を送り、ファイル一覧を受け取るソケット (メニュー・顧客画面とも CTI_Client が Owner)
        private CTI_Client sock { get { return (CTI_Client)this.Owner; } }

        //CTIサーバーアドレス
        private string svr_addr { get { return Properties.Settings.Default.cti_svr_addr; } }
    }
}

namespace Hikari_FAX_Denwa_CTI_Popup_Client.Properties
{
    //リンクした本体が読み書きする設定 = クライアントの設定
    internal static class Settings
    {
        public static Hikari_FAX_Denwa_CTI_Client.Properties.Settings Default { get { return Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default; } }
    }
}
