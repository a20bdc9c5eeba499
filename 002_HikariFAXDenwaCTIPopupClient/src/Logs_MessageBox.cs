using System.Windows.Forms;
using log4net;
using System.Reflection;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    class Logs_MessageBox
    {
        /// <summary>
        /// メッセージをログに記録し、メッセージボックスで表示します。
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="mbutton"></param>
        /// <param name="mbicon"></param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption,
                              MessageBoxButtons mbutton, MessageBoxIcon mbicon)
        {

            log4net.ILog log4net = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

            // 日本語に変更するので、libとエラーコードも合わせて変更してください。
            text = exchange_japanese(text);

            // 難しいのはわかり易く変更
            text = exchange_difficult(text);

            // メッセージのログ保管；
            if (mbicon == MessageBoxIcon.Information || mbicon == MessageBoxIcon.Information)
            {
                log4net.Info(text.Replace("\r", "").Replace("\n", ""));
            }
            else if (mbicon == MessageBoxIcon.Error || mbicon == MessageBoxIcon.Error)
            {
                log4net.Error(text.Replace("\r", "").Replace("\n", ""));
            }
            else if (mbicon == MessageBoxIcon.Warning || mbicon == MessageBoxIcon.Warning)
            {
                log4net.Warn(text.Replace("\r", "").Replace("\n", ""));
            }
            else
            {
                log4net.Debug(text.Replace("\r", "").Replace("\n", ""));
            }

            return MessageBox.Show(text, caption, mbutton, mbicon);
        }


        /// <summary>
        /// ひかりFAX電話CTIスマートコネクトライブラリのフリー版では日本語に未対応のため
        /// 置き換えを行う。
        /// </summary>
        /// <param name="res"></param>
        private static string exchange_japanese(string text)
        {

            // The fax server failed to allocate memory.
            if (text.IndexOf("The fax server failed to allocate memory.") >= 0)
            {
                text = "FAXサーバーは、メモリの割り当てに失敗しました。";
            } // The fax server failed to locate an outbound routing group by name.
            else if (text.IndexOf("The fax server failed to locate an outbound routing group by name.") >= 0)
            {
                text = "FAXサーバーは、名前によって発信ルーティンググループを見つけることができませんでした。";
            } // The fax server encountered an outbound routing group with bad configuration.
            else if (text.IndexOf("The fax server encountered an outbound routing group with bad configuration.") >= 0)
            {
                text = "FAXサーバーは悪い構成でアウトバウンドルーティンググループに遭遇しました。";
            } // The fax server cannot remove an outbound routing group because it is in use by one or more outbound routing rules.
            else if (text.IndexOf("The fax server cannot remove an outbound routing group because it is in use by one or more outbound routing rules.") >= 0)
            {
                text = "それは、1つまたは複数の発信ルーティングルールで使用されているため、ファックスサーバは、アウトバウンドルーティンググループを削除することはできません。";
            } // The fax server failed to locate an outbound routing rule by country/region code and area code.
            else if (text.IndexOf("The fax server failed to locate an outbound routing rule by country/region code and area code.") >= 0)
            {
                text = "ファックスサーバは、国/地域コードとエリアコードによって発信ルーティングルールを見つけませんでした。";
            } // The fax server cannot set an archive folder to a non-NTFS partition.
            else if (text.IndexOf("The fax server cannot set an archive folder to a non-NTFS partition.") >= 0)
            {
                text = "FAXサーバーは、NTFS以外のパーティションにアーカイブフォルダを設定することはできません。";
            } // The fax server cannot use the same folder for both the inbox and the sent-items archives.
            else if (text.IndexOf("The fax server cannot use the same folder for both the inbox and the sent-items archives.") >= 0)
            {
                text = "FAXサーバーは、受信トレイと送信され、アイテムのアーカイブの両方に同じフォルダを使用することはできません。";
            } // The fax server cannot access the specified file or folder.
            else if (text.IndexOf("The fax server cannot access the specified file or folder.") >= 0)
            {
                text = "FAXサーバーは、指定したファイルまたはフォルダにアクセスすることはできません。";
            } // The fax server cannot find the job or message by its ID.
            else if (text.IndexOf("The fax server cannot find the job or message by its ID.") >= 0)
            {
                text = "ファックスサーバは、そのIDによってジョブやメッセージを見つけることができません。";
            } // The fax server cannot complete the operation because the number of active fax devices allowed for this version of Windows was exceeded.
            else if (text.IndexOf("The fax server cannot complete the operation because the number of active fax devices allowed for this version of Windows was exceeded.") >= 0)
            {
                text = "このバージョンのWindowsに許可するアクティブファックスデバイスの数を超えたため、FAXサーバーは、操作を完了することはできません。";
            } // The fax server cannot complete the operation because it is not supported for this version of Windows.
            else if (text.IndexOf("The fax server cannot complete the operation because it is not supported for this version of Windows.") >= 0)
            {
                text = "それはこのバージョンのWindowsでサポートされていないため、FAXサーバーは、操作を完了することはできません。";
            } // The fax server API version does not support the requested operation.
            else if (text.IndexOf("The fax server API version does not support the requested operation.") >= 0)
            {
                text = "FAXサーバーAPIのバージョンが要求された操作をサポートしていません。";
            } // The limit for the number of recipients of a single fax broadcast was reached
            else if (text.IndexOf("The limit for the number of recipients of a single fax broadcast was reached.") >= 0)
            {
                text = "単一のファックス放送の受信者数の制限に達しました。";
            }

            return text;
        }

        /// <summary>
        /// いまいち分かり難い、もしくは知らず知らず操作している部分を、説明する。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string exchange_difficult(string text)
        {

            string part = "";

            // サービスが開始されていないか、動作していない場合
            if (text.IndexOf("メッセージを受信できる") >= 0 &&
                text.IndexOf("でリッスンしているエンドポイントがありませんでした") >= 0 &&
                text.IndexOf("アドレスまたは SOAP アクションが正しくない場合に発生します") >= 0)
            {

                part = "ひかりFAX電話CTIスマートコネクトがインストールされていないか、\r\nサービスが開始されていないため、同期処理は完了できませんでした。";
                return part;
            } // コントラクトやバインドの不具合
            else if (text.IndexOf("EndpointDispatcher で ContractFilter が一致していないため") >= 0 &&
                     text.IndexOf("受信側で処理できません。この原因としては、") >= 0 &&
                     text.IndexOf("送信側と受信側に同じコントラクトおよび") >= 0)
            {

                part = "CTIサーバーのひかりFAX電話CTIスマートコネクトが古いバージョンです。\r\n新しいバージョンに更新してください。";

                return part;
            }
            // サービスとの通信がタイムアウトした場合
            else if (text.IndexOf("要求チャネルは") >= 0 &&
                     text.IndexOf("タイムアウト") >= 0 &&
                     text.IndexOf("Binding") >= 0)
            {

                part = "ひかりFAX電話CTIスマートコネクトによる通信がタイムアウトしました。";

                return part;
            } // StartIndexのエラー
            else if (text.IndexOf("StartIndex の値を 0 より小さくすることはできません。") >= 0)
            {

                part = "「ひかり電話ＣＴＩ」のCTIサーバーと同期しようとして拒否されました。\r\n接続設定を確認してください。";
                return part;
            } // 無効なURI: ホスト名を解析できませんでした。
            else if (text.IndexOf("無効な URI: ホスト名を解析できませんでした。") >= 0)
            {

                part = "CTIサーバーのIPアドレスが正しく設定されていません。\r\n設定を確認してください。";
                return part;
            }

            return text;
        }

    }
}
