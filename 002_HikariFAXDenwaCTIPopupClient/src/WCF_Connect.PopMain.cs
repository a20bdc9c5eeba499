/*
 * WCF_Connect のポップアップ側の部分。本体 (WCF_Connect.cs) はクライアントにもリンクされ、
 * ここでは送受信に使う PopMain のソケット画面と CTIサーバーアドレスだけを与える。
 */
namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class WCF_Connect
    {
        //[CHK_CTI_FOLDER] を送り、ファイル一覧を受け取るソケット
        private PopSocket sock { get { return ((PopMain)this.Owner).fps; } }

        //CTIサーバーアドレス
        private string svr_addr { get { return Properties.Settings.Default.ip_addr; } }
    }
}
