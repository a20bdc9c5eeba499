/*
 * Wraps MessageBox.Show so every message shown is also written to the log4net log. The text first
 * passes through exchange_japanese, which swaps known English fax server errors for Japanese. It
 * then passes through exchange_difficult, which swaps some long communication error texts for a
 * short hint. The result of both is what is logged and shown. The log level follows the icon, and
 * the dialog's result is returned unchanged.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    class Logs_MessageBox
    {
        /// <summary>
        /// A null text throws at the first IndexOf call, before anything is logged or shown. Log
        /// entries have CR and LF removed so a multi-line message stays on one log line, while the
        /// dialog keeps its line breaks.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons mbutton, MessageBoxIcon mbicon)
        {
            // The logger is named after this class, not after the code that asked for the dialog.
            ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            //日本語変換
            text = exchange_japanese(text);
            //難解なエラーメッセージを簡易に変換
            text = exchange_difficult(text);


            // Icons map to levels: Information or Asterisk to Info, Error or Hand to Error,
            // Warning or Exclamation to Warn. Anything else, such as Question or None, goes to
            // Debug. Each pair names the same enum value.
            if(mbicon == MessageBoxIcon.Information || mbicon == MessageBoxIcon.Asterisk)
            {
                logger.Info(text.Replace("\r", "").Replace("\n", ""));
            }
            else if(mbicon == MessageBoxIcon.Error || mbicon == MessageBoxIcon.Hand)
            {
                logger.Error(text.Replace("\r", "").Replace("\n", ""));
            }
            else if (mbicon == MessageBoxIcon.Warning || mbicon == MessageBoxIcon.Exclamation)
            {
                logger.Warn(text.Replace("\r", "").Replace("\n", ""));
            }
            else
            {
                logger.Debug(text.Replace("\r", "").Replace("\n", ""));
            }
            return MessageBox.Show(text, caption, mbutton, mbicon);
        }

        //日本語変換
        private static string exchange_japanese(string text)
        {
            // Checks the text for each known English fax server message in order and replaces the
            // whole text with the Japanese line of the first one found, so any wording around the
            // match is dropped. Text that contains none of them comes back unchanged.
            string exchange_text = "";

            if (text.IndexOf("The fax server failed to allocate memory.") >= 0)
            {
                exchange_text = "FAXサーバーは、メモリの割り当てに失敗しました。";
            }
            else if(text.IndexOf("The fax server failed to locate an outbound routing group by name.") >= 0)
            {
                exchange_text = "FAXサーバーは、名前によって発信ルーティンググループを見つけることができませんでした。";
            }
            else if(text.IndexOf("The fax server encountered an outbound routing group with bad configuration.") >= 0)
            {
                exchange_text = "FAXサーバーは悪い構成でアウトバウンドルーティンググループに遭遇しました。";
            }
            else if(text.IndexOf("The fax server cannot remove an outbound routing group because it is in use by one or more outbound routing rules.") >= 0)
            {
                exchange_text = "それは、1つまたは複数の発信ルーティングルールで使用されているため、ファックスサーバは、アウトバウンドルーティンググループを削除することはできません。";
            }
            else if(text.IndexOf("The fax server failed to locate an outbound routing rule by country/region code and area code.") >= 0)
            {
                exchange_text = "ファックスサーバは、国/地域コードとエリアコードによって発信ルーティングルールを見つけませんでした。";
            }
            else if(text.IndexOf("The fax server cannot set an archive folder to a non-NTFS partition.") >= 0)
            {
                exchange_text = "FAXサーバーは、NTFS以外のパーティションにアーカイブフォルダを設定することはできません。";
            }
            else if (text.IndexOf("The fax server cannot use the same folder for both the inbox and the sent-items archives.") >= 0)
            {
                exchange_text = "FAXサーバーは、受信トレイと送信され、アイテムのアーカイブの両方に同じフォルダを使用することはできません。";
            }
            else if (text.IndexOf("The fax server cannot access the specified file or folder.") >= 0)
            {
                exchange_text = "FAXサーバーは、指定したファイルまたはフォルダにアクセスすることはできません。";
            }
            else if(text.IndexOf("The fax server cannot find the job or message by its ID.") >= 0)
            {
                exchange_text = "ファックスサーバは、そのIDによってジョブやメッセージを見つけることができません。";
            }
            else if (text.IndexOf("The fax server cannot complete the operation because the number of active fax devices allowed for this version of Windows was exceeded.") >= 0)
            {
                exchange_text = "このバージョンのWindowsに許可するアクティブファックスデバイスの数を超えたため、FAXサーバーは、操作を完了することはできません。";
            }
            else if (text.IndexOf("The fax server cannot complete the operation because it is not supported for this version of Windows.") >= 0)
            {
                exchange_text = "それはこのバージョンのWindowsでサポートされていないため、FAXサーバーは、操作を完了することはできません。";
            }
            else if (text.IndexOf("The fax server API version does not support the requested operation.") >= 0)
            {
                exchange_text = "FAXサーバーAPIのバージョンが要求された操作をサポートしていません。";
            }
            else if (text.IndexOf("The limit for the number of recipients of a single fax broadcast was reached.") >= 0)
            {
                exchange_text = "単一のファックス放送の受信者数の制限に達しました。";
            }
            else
            {
                exchange_text = text;
            }

            return exchange_text;
        }

        //難解なエラーメッセージを簡易に変換
        private static string exchange_difficult(string text)
        {
            // Works the same way as exchange_japanese: the first match wins and replaces the whole
            // text. However, the first three branches each need all three of their substrings at
            // once, so a message containing only one of them passes through.
            string exchange_text = "";

            //FAXサーバー停止中の文字列の検索
            if (text.IndexOf("メッセージを受信できる") >= 0 &&
                text.IndexOf("でリッスンしているエンドポイントがありませんでした") >= 0 &&
                text.IndexOf("アドレスまたは SOAP アクションが正しくない場合に発生します") >= 0)
            {
                // string.Format with no arguments returns the literal as is. The CR LF splits the
                // dialog text into two lines and is removed again when the text is logged.
                exchange_text = string.Format("ひかりFAX電話CTIスマートコネクトがインストールされていないか、\r\nサービスが開始されていないため、同期処理は完了できませんでした。");
            }
            //バージョン不一致エラーの文字列の検索
            else if (text.IndexOf("EndpointDispatcher で ContractFilter が一致していないため") >= 0 &&
                     text.IndexOf("受信側で処理できません。この原因としては、") >= 0 &&
                     text.IndexOf("送信側と受信側に同じコントラクトおよび") >= 0)
            {
                exchange_text = string.Format("CTIサーバーのひかりFAX電話CTIスマートコネクトが古いバージョンです。\r\n新しいバージョンに更新してください。");
            }
            //Bindingエラーの文字列の検索
            else if (text.IndexOf("要求チャネルは") >= 0 &&
                     text.IndexOf("タイムアウト") >= 0 &&
                     text.IndexOf("Binding") >= 0)
            {
                exchange_text = string.Format("ひかりFAX電話CTIスマートコネクトによる通信がタイムアウトしました。");
            }
            //同期拒否エラーの文字列の検索
            else if (text.IndexOf("StartIndex の値を 0 より小さくすることはできません。") >= 0)
            {
                exchange_text = string.Format("「ひかり電話ＣＴＩ」のCTIサーバーと同期しようとして拒否されました。\r\n接続設定を確認してください。");
            }
            else if (text.IndexOf("無効な URI: ホスト名を解析できませんでした。") >= 0)
            {
                exchange_text = string.Format("CTIサーバーのIPアドレスが正しく設定されていません。\r\n設定を確認してください。");
            }
            else
            {
                exchange_text = text;
            }

            return exchange_text;
        }


    }
}
