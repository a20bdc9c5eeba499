/*
 * Sends incoming-call notices to up to three LINE Notify tokens, opens a Google Maps search for
 * the shown address, moves grid focus when a history tab is chosen, and opens a listed mail in its
 * associated application, downloading it from a POP3 or IMAP server first when no local .eml copy
 * exists. The call notice reads the receiving line's display number and kind from the local SQL
 * Server Compact table m_gaisen. It then fills either a fixed layout or the pKenmei/pHonbun
 * templates from the form's fields and settings, and posts the same text once per enabled token.
 * Mail opening derives a file under the user's documents folder from the clicked row's UID and
 * MAILBOX cells, and GetMailFilePath keeps the POP3 file inside its folder. The handlers report
 * failures through Logs_MessageBox instead of letting exceptions escape.
 */
using Hikari_FAX_Denwa_CTI_Popup_Client.Properties;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Security;
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {
        /// <summary>
        /// Returns false when the number lookup or any LINE send throws, and true otherwise,
        /// including when the caller is unknown and notices for unknown callers are off, or when
        /// tyakushin_nichiji does not parse as a date and nothing is sent.
        /// </summary>
        private bool send_tyakushin_line()
        {
            try
            {
                //マウスカーソルを砂時計にする
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // LINE通知送信

                // 着信日時文字列型{yyyy/MM/dd HH:mm:ss}

                DateTime dt;
                // tyakushin_nichiji is expected in yyyy/MM/dd HH:mm:ss form; a value TryParse
                // rejects skips the lookup and every send, yet the method still returns true at
                // the end.
                if (DateTime.TryParse(tyakushin_nichiji, out dt) == true)
                {
                    // Working copies of the ID, company and contact name, so the unknown-caller
                    // case can swap in the 未登録 marker without changing the form's text boxes.
                    string txt_id_msgStr = txt_id.Text;
                    string txt_corp_name_msgStr = txt_corp_name.Text;
                    string txt_name_msgStr = txt_name.Text;
                    string hyouji_denwa_bangou = "";
                    string syurui = "";

                    // The connection string comes from the App_Data setting; the finally below
                    // closes it on every path out of the lookup.
                    SqlCeConnection RegistrationSqlCe100 = new SqlCeConnection(Settings.Default.App_Data);
                    RegistrationSqlCe100.Open();

                    try
                    {
                        // SQL文を作る
                        string strSQL100 = "";
                        strSQL100 += "SELECT" + "\r\n";
                        strSQL100 += "daihyou_tel as 表示電話番号," + "\r\n";
                        strSQL100 += "youto as 種別" + "\r\n";
                        strSQL100 += "FROM m_gaisen" + "\r\n";
                        // Finds the trunk row whose gaisen_tel equals the Receiver_ID setting; the
                        // aliases give its display number (daihyou_tel) and its kind (youto) as
                        // named columns read below.
                        strSQL100 += "WHERE gaisen_tel = @gaisen_tel" + "\r\n";

                        //データセットオブジェクトの生成
                        System.Data.DataSet dataSet100 = new System.Data.DataSet();
                        using (SqlCeCommand command100 = new SqlCeCommand(strSQL100, RegistrationSqlCe100))
                        {
                            // Receiver_ID is trimmed so stray spaces in the setting still match
                            // the stored number.
                            command100.Parameters.AddWithValue("@gaisen_tel", Settings.Default.Receiver_ID.Trim());
                            using (SqlCeDataAdapter adapter100 = new SqlCeDataAdapter(command100))
                            {
                                //取得したデータをﾃﾞｰﾀｾｯﾄへ格納
                                adapter100.Fill(dataSet100);
                                adapter100.Dispose();
                            }
                        }
                        // With several matching rows only the first is used; with none, the
                        // receiver number itself is shown and the kind becomes the 未登録 marker, so
                        // the message always has both fields.
                        if (dataSet100.Tables[0].Rows.Count > 0)
                        {
                            // 表示電話番号
                            hyouji_denwa_bangou = dataSet100.Tables[0].Rows[0]["表示電話番号"].ToString();
                            syurui = dataSet100.Tables[0].Rows[0]["種別"].ToString();
                        }
                        else
                        {
                            // i-FAX通知先番号
                            hyouji_denwa_bangou = Settings.Default.Receiver_ID.Trim();
                            syurui = "未登録";
                        }

                        // 終了処理
                        dataSet100.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // A lookup failure ends the notice here with false, before any message is
                        // built or sent.
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        RegistrationSqlCe100.Close();
                        //マウスカーソルを元に戻す
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return false;
                    }
                    finally
                    {
                        RegistrationSqlCe100.Close();
                        //マウスカーソルを元に戻す
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }

                    // A blank customer ID or company name counts as an unknown caller; unless
                    // Line_Oshirase is "1" such calls send nothing and return true, otherwise the
                    // ID, company and contact fields all read 未登録.
                    if (string.IsNullOrEmpty(txt_id.Text) || string.IsNullOrEmpty(txt_corp_name.Text))
                    {
                        // 会社名が空欄の場合

                        // 相手先が未登録の時の通知
                        if (Settings.Default.Line_Oshirase != "1")
                        {
                            //マウスカーソルを元に戻す
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                            // 通知しない設定なら返す
                            return true;
                        }

                        // 通知する設定なら
                        txt_id_msgStr = "未登録";
                        txt_corp_name_msgStr = "未登録";
                        txt_name_msgStr = "未登録";
                    }

                    // 電話検索サイトのリンク
                    string telSearchLink = "";
                    // Each search site whose chk_web_N is "1" adds a ▽ title line and its URL with
                    // every %caller_id% replaced by Caller_ID; for example, url_str_1 =
                    // "…?q=%caller_id%" with Caller_ID 0312345678 gives "…?q=0312345678". With no
                    // site enabled the string stays empty.
                    if (Settings.Default.chk_web_1 == "1")
                    {
                        telSearchLink += "▽" + Settings.Default.site_1 + "\r\n";
                        telSearchLink += Settings.Default.url_str_1.Replace("%caller_id%", Settings.Default.Caller_ID) + "\r\n";
                    }

                    if (Settings.Default.chk_web_2 == "1")
                    {
                        telSearchLink += "▽" + Settings.Default.site_2 + "\r\n";
                        telSearchLink += Settings.Default.url_str_2.Replace("%caller_id%", Settings.Default.Caller_ID) + "\r\n";
                    }

                    if (Settings.Default.chk_web_3 == "1")
                    {
                        telSearchLink += "▽" + Settings.Default.site_3 + "\r\n";
                        telSearchLink += Settings.Default.url_str_3.Replace("%caller_id%", Settings.Default.Caller_ID) + "\r\n";
                    }

                    if (Settings.Default.chk_web_4 == "1")
                    {
                        telSearchLink += "▽" + Settings.Default.site_4 + "\r\n";
                        telSearchLink += Settings.Default.url_str_4.Replace("%caller_id%", Settings.Default.Caller_ID) + "\r\n";
                    }

                    if (Settings.Default.chk_web_5 == "1")
                    {
                        telSearchLink += "▽" + Settings.Default.site_5 + "\r\n";
                        telSearchLink += Settings.Default.url_str_5.Replace("%caller_id%", Settings.Default.Caller_ID) + "\r\n";
                    }


                    // メッセージ作成
                    string sendLineKenmei = "";
                    string sendLineHonbun = "";
                    // Line_chk_tsuuchi_houhou "1" picks the fixed simple layout titled by
                    // Line_Title; any other value fills the user templates pKenmei (subject) and
                    // pHonbun (body).
                    if (Settings.Default.Line_chk_tsuuchi_houhou == "1")
                    {
                        // かんたん通知

                        sendLineKenmei = Settings.Default.Line_Title;
                        sendLineHonbun = "★ひかりFAX電話CTI　着信通知★\r\n";
                        sendLineHonbun += "\r\n";
                        // The call time uses zero-padded two-digit month, day, hour, minute and
                        // second fields, each followed by its Japanese unit character.
                        sendLineHonbun += "着信日時：" + dt.ToString("yyyy年MM月dd日 HH時mm分ss秒") + "\r\n";
                        sendLineHonbun += "\r\n";
                        sendLineHonbun += "電話番号：" + Settings.Default.Caller_ID + "\r\n";
                        sendLineHonbun += "顧客ID  ：" + txt_id_msgStr + "\r\n";
                        sendLineHonbun += "会社名  ：" + txt_corp_name_msgStr + "\r\n";
                        sendLineHonbun += "担当者名：" + txt_name_msgStr + "\r\n";
                        sendLineHonbun += "\r\n";
                        sendLineHonbun += "自局番号：" + hyouji_denwa_bangou + "\r\n";
                        sendLineHonbun += "種別　　：" + syurui + "\r\n";

                        // The search-site heading and links are appended only when at least one
                        // site was enabled, so no empty heading appears.
                        if (string.IsNullOrEmpty(telSearchLink) == false)
                        {
                            sendLineHonbun += "\r\n";
                            sendLineHonbun += "電話番号検索サイト：\r\n";
                            sendLineHonbun += telSearchLink;
                        }
                    }
                    else
                    {
                        // 通知内容変換
                        sendLineKenmei = pKenmei;
                        // Placeholders are literal text replacements run one after another in this
                        // order; a placeholder missing from the list stays in the text as typed,
                        // an empty field replaces its placeholder with nothing, and a field value
                        // that itself contains a later placeholder would be expanded as well.
                        sendLineKenmei = sendLineKenmei.Replace("{{着信日時}}", dt.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        sendLineKenmei = sendLineKenmei.Replace("{{電話番号}}", Settings.Default.Caller_ID);
                        sendLineKenmei = sendLineKenmei.Replace("{{顧客ID}}", txt_id_msgStr);
                        sendLineKenmei = sendLineKenmei.Replace("{{会社名}}", txt_corp_name_msgStr);
                        sendLineKenmei = sendLineKenmei.Replace("{{担当者名}}", txt_name_msgStr);
                        sendLineKenmei = sendLineKenmei.Replace("{{自局番号}}", hyouji_denwa_bangou);
                        sendLineKenmei = sendLineKenmei.Replace("{{種別}}", syurui);
                        // Phone-type fields drop hyphens and spaces before insertion, e.g.
                        // "090-1234 5678" becomes "09012345678"; the postal code instead only
                        // drops underscores and surrounding spaces.
                        sendLineKenmei = sendLineKenmei.Replace("{{携帯電話}}", txt_mobile.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineKenmei = sendLineKenmei.Replace("{{電子メール1}}", txt_email_1.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{電子メール2}}", txt_email_2.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{ＵＲＬ}}", txt_url.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{部署}}", cmb_busyo.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{役職}}", cmb_yakusyoku.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{電話番号検索サイトのリンク}}", telSearchLink);
                        sendLineKenmei = sendLineKenmei.Replace("{{会社名ふりがな}}", txt_corp_kana.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{電話1}}", txt_tel1.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineKenmei = sendLineKenmei.Replace("{{電話2}}", txt_tel2.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineKenmei = sendLineKenmei.Replace("{{電話3}}", txt_tel3.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineKenmei = sendLineKenmei.Replace("{{FAX}}", txt_fax.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineKenmei = sendLineKenmei.Replace("{{IP電話}}", txt_ip_tel.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineKenmei = sendLineKenmei.Replace("{{担当者ふりがな}}", txt_name_kana.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{生年月日}}", txt_s_date.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{性別}}", cmb_sex.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{郵便番号}}", txt_yubin.Text.Replace("_", "").Trim());
                        sendLineKenmei = sendLineKenmei.Replace("{{住所１}}", txt_jyusho1.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{住所２}}", txt_jyusho2.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{連絡先}}", cmb_renrakusaki.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{連絡方法}}", cmb_renraku_houhou.Text);
                        sendLineKenmei = sendLineKenmei.Replace("{{メモ}}", txt_biko.Text);

                        // The body gets the same substitutions as the subject; when adding a
                        // placeholder, both lists have to be extended or it will appear raw in one
                        // of them.
                        sendLineHonbun = pHonbun;
                        sendLineHonbun = sendLineHonbun.Replace("{{着信日時}}", dt.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        sendLineHonbun = sendLineHonbun.Replace("{{電話番号}}", Settings.Default.Caller_ID);
                        sendLineHonbun = sendLineHonbun.Replace("{{顧客ID}}", txt_id_msgStr);
                        sendLineHonbun = sendLineHonbun.Replace("{{会社名}}", txt_corp_name_msgStr);
                        sendLineHonbun = sendLineHonbun.Replace("{{担当者名}}", txt_name_msgStr);
                        sendLineHonbun = sendLineHonbun.Replace("{{自局番号}}", hyouji_denwa_bangou);
                        sendLineHonbun = sendLineHonbun.Replace("{{種別}}", syurui);
                        sendLineHonbun = sendLineHonbun.Replace("{{携帯電話}}", txt_mobile.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineHonbun = sendLineHonbun.Replace("{{電子メール1}}", txt_email_1.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{電子メール2}}", txt_email_2.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{ＵＲＬ}}", txt_url.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{部署}}", cmb_busyo.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{役職}}", cmb_yakusyoku.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{電話番号検索サイトのリンク}}", telSearchLink);
                        sendLineHonbun = sendLineHonbun.Replace("{{会社名ふりがな}}", txt_corp_kana.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{電話1}}", txt_tel1.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineHonbun = sendLineHonbun.Replace("{{電話2}}", txt_tel2.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineHonbun = sendLineHonbun.Replace("{{電話3}}", txt_tel3.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineHonbun = sendLineHonbun.Replace("{{FAX}}", txt_fax.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineHonbun = sendLineHonbun.Replace("{{IP電話}}", txt_ip_tel.Text.Replace("-", "").Replace(" ", "").Trim());
                        sendLineHonbun = sendLineHonbun.Replace("{{担当者ふりがな}}", txt_name_kana.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{生年月日}}", txt_s_date.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{性別}}", cmb_sex.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{郵便番号}}", txt_yubin.Text.Replace("_", "").Trim());
                        sendLineHonbun = sendLineHonbun.Replace("{{住所１}}", txt_jyusho1.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{住所２}}", txt_jyusho2.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{連絡先}}", cmb_renrakusaki.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{連絡方法}}", cmb_renraku_houhou.Text);
                        sendLineHonbun = sendLineHonbun.Replace("{{メモ}}", txt_biko.Text);
                    }

                    // トークン1
                    if (Settings.Default.Line_Tsuuchi1 == "1" &&
                       (Settings.Default.Line_Syurui1 == "着信のみ" || Settings.Default.Line_Syurui1 == "両方")
                       )
                    {
                        // AccessToken
                        string LINE_ACCESS_TOKEN = Settings.Default.Line_AccessToken1;
                        // LINEのAPIのURI
                        string URI = "https://notify-api.line.me/api/notify";
                        // メッセージのエンコード
                        Encoding encoding = Encoding.UTF8;
                        // Token 1 is used only when Line_Tsuuchi1 is "1" and Line_Syurui1 is 着信のみ
                        // or 両方; the subject and body are joined by CRLF and UTF-8 URL-encoded as
                        // the single form field message.
                        string data = "message=" + HttpUtility.UrlEncode(sendLineKenmei + "\r\n" + sendLineHonbun, encoding);
                        // WebClientのインスタンス
                        using (WebClient wc = new WebClient())
                        {
                            //エンコードを設定
                            wc.Encoding = encoding;
                            //リクエストヘッダの設定（コンテンツタイプ、トークン）
                            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                            // The token goes in a Bearer Authorization header; UploadString POSTs
                            // the form and throws WebException on an error status, which the outer
                            // catch turns into false.
                            wc.Headers.Add("Authorization", "Bearer " + LINE_ACCESS_TOKEN);

                            // 送信
                            string ret = wc.UploadString(URI, data);
                        }
                    }

                    // トークン2
                    if (Settings.Default.Line_Tsuuchi2 == "1" &&
                       (Settings.Default.Line_Syurui2 == "着信のみ" || Settings.Default.Line_Syurui2 == "両方")
                       )
                    {
                        // AccessToken
                        string LINE_ACCESS_TOKEN = Settings.Default.Line_AccessToken2;
                        // LINEのAPIのURI
                        string URI = "https://notify-api.line.me/api/notify";
                        // メッセージのエンコード
                        Encoding encoding = Encoding.UTF8;
                        // Same send for token 2, gated by Line_Tsuuchi2 and Line_Syurui2; because
                        // sends run in order inside one try, it runs only if token 1, when
                        // attempted, did not throw.
                        string data = "message=" + HttpUtility.UrlEncode(sendLineKenmei + "\r\n" + sendLineHonbun, encoding);
                        // WebClientのインスタンス
                        using (WebClient wc = new WebClient())
                        {
                            //エンコードを設定
                            wc.Encoding = encoding;
                            //リクエストヘッダの設定（コンテンツタイプ、トークン）
                            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                            wc.Headers.Add("Authorization", "Bearer " + LINE_ACCESS_TOKEN);

                            // 送信
                            string ret = wc.UploadString(URI, data);
                        }
                    }

                    // トークン3
                    if (Settings.Default.Line_Tsuuchi3 == "1" &&
                       (Settings.Default.Line_Syurui3 == "着信のみ" || Settings.Default.Line_Syurui3 == "両方")
                       )
                    {
                        // AccessToken
                        string LINE_ACCESS_TOKEN = Settings.Default.Line_AccessToken3;
                        // LINEのAPIのURI
                        string URI = "https://notify-api.line.me/api/notify";
                        // メッセージのエンコード
                        Encoding encoding = Encoding.UTF8;
                        // Same send for token 3, gated by Line_Tsuuchi3 and Line_Syurui3; any
                        // earlier failed send skips it as well.
                        string data = "message=" + HttpUtility.UrlEncode(sendLineKenmei + "\r\n" + sendLineHonbun, encoding);
                        // WebClientのインスタンス
                        using (WebClient wc = new WebClient())
                        {
                            //エンコードを設定
                            wc.Encoding = encoding;
                            //リクエストヘッダの設定（コンテンツタイプ、トークン）
                            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                            wc.Headers.Add("Authorization", "Bearer " + LINE_ACCESS_TOKEN);

                            // 送信
                            string ret = wc.UploadString(URI, data);
                        }
                    }
                }


                //マウスカーソルを元に戻す
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                // Also reached when the date failed to parse, so true alone does not show that a
                // message went out.
                return true;    // 処理終了
            }
            catch
            {
                // Any exception outside the lookup, such as a failed send or a bad setting, lands
                // here and shows a fixed message instead of the exception text.
                Logs_MessageBox.Show("LINEメッセージ送信処理に失敗しました。\r\nメールアカウント設定または着信時・FAX送受信時LINE通知を確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                //マウスカーソルを元に戻す
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return false;   // 処理終了
            }
        }

        /// <summary>
        /// Resolves fileName + ".eml" under folderPath and throws ArgumentException unless the
        /// file's directory is exactly that folder; with folder C:\m, "abc" gives C:\m\abc.eml,
        /// while "..\x" resolves to C:\x.eml and "sub\abc" to C:\m\sub\abc.eml, and both of those
        /// are rejected.
        /// </summary>
        private static string GetMailFilePath(string folderPath, string fileName)
        {
            string baseFull = Path.GetFullPath(folderPath);
            string fullPath = Path.GetFullPath(Path.Combine(baseFull, fileName + ".eml"));
            string dir = Path.GetDirectoryName(fullPath);
            // Both sides are given exactly one trailing backslash and compared case-insensitively,
            // so a folder passed with or without a trailing backslash still matches.
            if (dir == null || string.Equals(dir.TrimEnd('\\') + "\\", baseFull.TrimEnd('\\') + "\\", StringComparison.OrdinalIgnoreCase) == false)
            {
                throw new ArgumentException("メールの保存先が不正です。");
            }
            return fullPath;
        }

        /// <summary>
        /// Accepts a server certificate only when TLS reports no policy errors, so a name mismatch
        /// or an unverifiable chain fails validation.
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        private void btn_google_map_Click(object sender, EventArgs e)
        {
            try
            {
                // Both address lines are trimmed and joined by a space; the outer Trim removes
                // that space when either line is empty.
                string search_keyword = (txt_jyusho1.Text.Trim() + " " + txt_jyusho2.Text.Trim()).Trim();
                string googlemapsURL;
                googlemapsURL = @"http://maps.google.co.jp/maps?hl=ja&q=";
                // HttpUtility.UrlEncode without an encoding argument uses UTF-8, which matches
                // ie=UTF-8 in the query string.
                googlemapsURL += System.Web.HttpUtility.UrlEncode(search_keyword);
                googlemapsURL += @"&lr=lang_ja&um=1&ie=UTF-8&sa=N&tab=wl&z=15";
                // Starting a URL hands it to the shell's default browser; a failure shows the
                // exception message and the click is otherwise ignored.
                Process.Start(googlemapsURL);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
        /// <summary>
        /// When a history tab becomes active, the first row of its grid is made current so it is
        /// selected and scrolled into view; empty grids are skipped because indexing row 0 would
        /// throw, and the chosen column must be visible for CurrentCell to accept it.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tab_tel)
            {
                if (dgv_ichiran.RowCount > 0)
                {
                    dgv_ichiran.CurrentCell = dgv_ichiran[1, 0];
                }

            }
            else if (tabControl1.SelectedTab == tab_mail_1)
            {
                if (dgv_ichiran_mail_1.RowCount > 0)
                {
                    dgv_ichiran_mail_1.CurrentCell = dgv_ichiran_mail_1[2, 0];
                }
            }
            else if (tabControl1.SelectedTab == tab_mail_2)
            {
                if (dgv_ichiran_mail_2.RowCount > 0)
                {
                    dgv_ichiran_mail_2.CurrentCell = dgv_ichiran_mail_2[2, 0];
                }
            }
            else if (tabControl1.SelectedTab == tab_mail_3)
            {
                if (dgv_ichiran_mail_3.RowCount > 0)
                {
                    dgv_ichiran_mail_3.CurrentCell = dgv_ichiran_mail_3[2, 0];
                }
            }
        }
        /// <summary>
        /// Shared by the mail history grids through sender; only clicks in the column named 本文 open
        /// a mail, and the row's UID and MAILBOX cells decide which file is opened or fetched.
        /// </summary>
        private void dgv_ichiran_mail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    SecureSocketOptions ssloption;
                    ssloption = SecureSocketOptions.None;
                    // RecvSvr_SSL "1" means TLS from the first byte of the connection; any other
                    // value connects without encryption.
                    if (Settings.Default.RecvSvr_SSL == "1")
                    {
                        ssloption = SecureSocketOptions.SslOnConnect;
                    }

                    // AccountKbn "1" selects POP3; every other value selects IMAP.
                    if (Settings.Default.AccountKbn == "1")
                    {
                        // POP3サーバ
                        using (var client = new Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                // RecvSvr_Port must parse as an int; otherwise int.Parse throws
                                // FormatException and the general catch shows its message.
                                client.Connect(Settings.Default.RecvSvr_Addr, int.Parse(Settings.Default.RecvSvr_Port), ssloption);

                                // Removing XOAUTH2 makes MailKit choose a password-based mechanism
                                // for AccountNM and MPasswd.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                client.Authenticate(Settings.Default.AccountNM, Settings.Default.MPasswd);

                                // 個人用フォルダのパスを取得し、ローカルフォルダのパスを作る
                                string myDocumentsPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                string local_folder_path = myDocumentsPath + "\\Hikari FAX Denwa CTI Client\\mail\\INBOX\\";
                                // The UID cell names the POP3 file, and GetMailFilePath rejects
                                // any value that would place it outside the INBOX folder.
                                string mail_file_path = GetMailFilePath(local_folder_path, dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString());

                                // A file saved earlier is opened directly, with no download.
                                if (File.Exists(mail_file_path) == false)
                                {
                                    //マウスカーソルを砂時計にする
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                                    // Every message on the server is downloaded and its Message-ID
                                    // compared with the UID cell; the loop does not stop at the
                                    // first match, and when nothing matches no file is written.
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        var message = client.GetMessage(i);
                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            //ローカルストレージに保存する
                                            message.WriteTo(mail_file_path);
                                        }
                                    }

                                    //マウスカーソルを元に戻す
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                }
                                //関連づけられたアプリケーションで開く
                                Process.Start(mail_file_path);

                                // Sends the protocol's logout before the using block disposes the
                                // client.
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        // IMAP4サーバ
                        using (var client = new ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(Settings.Default.RecvSvr_Addr, int.Parse(Settings.Default.RecvSvr_Port), ssloption);

                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                // IMAP4_AccountNM overrides AccountNM when it is non-empty; the
                                // password comes from MPasswd in both cases.
                                client.Authenticate(string.IsNullOrEmpty(Settings.Default.IMAP4_AccountNM) ? Settings.Default.AccountNM : Settings.Default.IMAP4_AccountNM, Settings.Default.MPasswd);

                                // UIDが数値に変換できない場合
                                long uid_number;
                                // IMAP UIDs must be numeric; a non-number shows a generic internal
                                // error and returns without opening anything.
                                if (long.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid_number) == false)
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }


                                // Rows with an empty MAILBOX cell open nothing.
                                if (string.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()) == false)
                                {
                                    // 個人用フォルダのパスを取得し、ローカルフォルダのパスを作る
                                    string myDocumentsPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    // Slashes in the mailbox name become underscores, so
                                    // INBOX/Sent maps to the local folder INBOX_Sent, while dots
                                    // are kept, so INBOX.Sent stays as is.
                                    string local_folder_path = myDocumentsPath + "\\Hikari FAX Denwa CTI Client\\mail\\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + "\\";

                                    if (File.Exists(local_folder_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml") == false)
                                    {
                                        // Only INBOX and the listed sent-folder names are fetched;
                                        // for any other mailbox nothing is downloaded, and the
                                        // open below acts on whatever file is already there.
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            case "INBOX":
                                                {
                                                    client.Inbox.Open(FolderAccess.ReadOnly);
                                                    // The UID is passed as text to UniqueId.Parse; a UID
                                                    // the folder no longer holds raises
                                                    // MessageNotFoundException, handled at the end.
                                                    var message = client.Inbox.GetMessage(UniqueId.Parse(uid_number.ToString()));
                                                    message.WriteTo(local_folder_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                    break;
                                                }

                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":
                                                {
                                                    // Sent folders are looked up by name under the first
                                                    // personal namespace and opened read-only before the
                                                    // message is fetched by UID.
                                                    var personal = client.GetFolder(client.PersonalNamespaces[0]);
                                                    var folder = personal.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                    folder.Open(FolderAccess.ReadOnly);
                                                    var message = folder.GetMessage(UniqueId.Parse(uid_number.ToString()));
                                                    message.WriteTo(local_folder_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                    break;
                                                }
                                        }
                                    }
                                    //関連づけられたアプリケーションで開く
                                    Process.Start(local_folder_path + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                }

                                // Logs out before the using block disposes the client; the early
                                // return above for a non-numeric UID leaves that to the disposal
                                // alone.
                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MessageNotFoundException)
            {
                // Raised when the server no longer has the requested message; the user is told to
                // clear the whole mail history and restart so that it is rebuilt.
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n【対処方法】\r\n　１．メール履歴表示画面を開きます。\r\n　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n　３．ひかりFAX電話CTIを再起動してください。\r\n　４．再起動後、メール履歴が再構築されます。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Connection, login, port parsing, path and disk errors all end here and show the
                // exception text.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    }
}
