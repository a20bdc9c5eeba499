/*
 * Reuses the Log_Trace viewer form, setting log_kind to Error_ and its title.
 */
namespace Hikari_FAX_Denwa_CTI_Client
{
    // システムログ：Log_Trace の画面で、エラーログ（Error_*、ERROR 以上）を一覧する
    public class Log_Sysytem : Log_Trace
    {
        public Log_Sysytem()
        {
            log_kind = "Error_";
            this.Text = "システムログ";
        }
    }
}
