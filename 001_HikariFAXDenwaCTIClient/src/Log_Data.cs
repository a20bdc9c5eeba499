/*
 * Reuses the Log_Trace viewer form, setting log_kind to Info_ and its title.
 */
namespace Hikari_FAX_Denwa_CTI_Client
{
    // データ操作ログ：Log_Trace の画面で、情報ログ（Info_*、INFO）を一覧する
    public class Log_Data : Log_Trace
    {
        public Log_Data()
        {
            log_kind = "Info_";
            this.Text = "データログ";
        }
    }
}
