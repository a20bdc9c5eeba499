// Stand-in for the AutoUpdater.NET library (AutoUpdater.Start): reads the update feed and offers a newer version.
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        /// <summary>
        /// 更新情報 XML（&lt;item&gt;&lt;version/&gt;&lt;url/&gt;&lt;/item&gt;）を読み、新しい版があれば案内する。起動を止めないよう別スレッドで行う。
        /// </summary>
        public static void Start(string appCastURL)
        {
            var t = new Thread(() => Check(appCastURL)) { IsBackground = true };
            t.Start();
        }

        private static void Check(string appCastURL)
        {
            string xml;
            try
            {
                using (var wc = new WebClient())
                    xml = wc.DownloadString(appCastURL);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("AutoUpdater: 更新情報に接続できませんでした: " + appCastURL + " (" + ex.Message + ")");
                return;
            }

            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var item = doc.SelectSingleNode("//item");
                var latest = new Version(item.SelectSingleNode("version").InnerText.Trim());
                string downloadURL = item.SelectSingleNode("url").InnerText.Trim();
                var current = Assembly.GetEntryAssembly().GetName().Version;

                if (latest <= current)
                {
                    Trace.WriteLine("AutoUpdater: 最新版です (" + current + ")");
                    return;
                }
                // This stub asks with a plain Yes/No message box and opens downloadURL through the
                // shell, whereas AutoUpdater.NET shows its own update dialog and downloads and
                // starts the update itself.
                if (MessageBox.Show("新しいバージョン " + latest + " があります（現在 " + current + "）。\nダウンロードしますか？",
                        "更新", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    Process.Start(downloadURL);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("AutoUpdater: 更新情報を読めませんでした: " + appCastURL + " (" + ex.Message + ")");
            }
        }
    }
}
