/*
 * Sends the incoming-call notification email for the caller currently shown on the form, and
 * returns false only when a step fails. It first parses the stored call time held in
 * tyakushin_nichiji. It then looks up the receiving line in the m_gaisen table of the SQL CE
 * database to get its display number and type. Next it builds the subject and body, either in a
 * fixed layout or by filling the pKenmei and pHonbun templates with customer values read from the
 * form controls. Finally it sends a copy to each of up to three configured recipients through one
 * SmtpClient. The behaviour is controlled by Settings.Default.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.OleDb; 
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using System.Xml.Serialization;
using System.Data;
using Hikari_FAX_Denwa_CTI_Popup_Client.Properties;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    /// <summary>
    /// メインクラス
    /// </summary>
    public partial class PopMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// 着信メール配信時に使用
        /// </summary>
        private bool send_tyakushin_mail()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //着信日時
                DateTime tyakushin_nichiji_tmp;
                // When the stored call time cannot be parsed, every lookup and send is skipped and
                // control falls through to the final return true, so a bad timestamp is silently
                // treated as success.
                if (DateTime.TryParse(tyakushin_nichiji, out tyakushin_nichiji_tmp))
                {
                    string kokyaku_id;
                    string kaisha_mei;
                    string tantosha_mei;
                    string jikyoku_toroku_bango;
                    string jikyoku_syurui;

                    // The customer values come straight from the form's text boxes, so the form
                    // must already hold the lookup result for this caller; a blank ID or company
                    // name is treated below as an unknown customer.
                    kokyaku_id = txt_id.Text;
                    kaisha_mei = txt_corp_name.Text;
                    tantosha_mei = txt_name.Text;

                    // Both fields are overwritten by either branch of the lookup; the empty start
                    // only satisfies definite assignment for the use after the try block.
                    jikyoku_toroku_bango = "";
                    jikyoku_syurui = "";

                    //接続
                    SqlCeConnection conn = new SqlCeConnection(Settings.Default.App_Data);
                    // Open sits outside the inner try, so a failure here is not reported with the
                    // exception text but reaches the outer catch, which shows the generic
                    // mail-failure message and returns false.
                    conn.Open();
                    try
                    {
                        //局待受番号登録テーブル(外線テーブル)検索
                        string select_str = string.Concat(
                            "SELECT\r\n",
                            "daihyou_tel as 表示電話番号,\r\n",
                            "youto as 種別\r\n",
                            "FROM m_gaisen\r\n",
                            "WHERE gaisen_tel = @gaisen_tel\r\n"
                            );
                        DataSet _dataset;
                        _dataset = new DataSet();
                        SqlCeCommand _command = new SqlCeCommand(select_str, conn);
                        // The receiver ID is trimmed, so stray whitespace in the setting still
                        // matches a stored gaisen_tel.
                        _command.Parameters.AddWithValue("@gaisen_tel", Settings.Default.Receiver_ID.Trim());
                        SqlCeDataAdapter _adapter = new SqlCeDataAdapter(_command);
                        _adapter.Fill(_dataset);

                        _adapter.Dispose();
                        _command.Dispose();
                        // Fill always creates Tables[0], even for zero rows, so the row count
                        // check is enough; if several rows share the same number, only the first
                        // is used.
                        if (_dataset.Tables[0].Rows.Count > 0)
                        {
                            jikyoku_toroku_bango = _dataset.Tables[0].Rows[0]["表示電話番号"].ToString();
                            jikyoku_syurui = _dataset.Tables[0].Rows[0]["種別"].ToString();
                        }
                        else
                        {
                            // With no registered line, the raw receiver ID stands in as the
                            // display number and the type reads 未登録, so the mail still has values
                            // for these fields.
                            jikyoku_toroku_bango = Settings.Default.Receiver_ID.Trim();
                            jikyoku_syurui = "未登録";
                        }
                    }
                    catch (Exception ex)
                    {
                        //エラーログ出力
                        Logs_MessageBox.Show(
                            ex.Message,
                            "エラー", 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error
                            );
                        // A query failure closes the connection and aborts before any mail is
                        // built, returning false after showing the exception message.
                        conn.Close();
                        Cursor.Current = Cursors.Default;
                        return false;
                    }

                    //データベース切断
                    conn.Close();
                    Cursor.Current = Cursors.Default;

                    //顧客が見つからない場合、お知らせ設定が無効なら送信せずに終了
                    if (kokyaku_id == "" ||
                        kaisha_mei == "")
                    {
                        // Here return true means there was nothing to send, not that something was
                        // sent. Only when Oshirase is "1" does an unknown caller still get a mail,
                        // with 未登録 in the three customer fields.
                        if (Settings.Default.Oshirase != "1")
                        {
                            Cursor.Current = Cursors.Default;
                            return true;
                        }
                        else
                        {
                            kokyaku_id = "未登録";
                            kaisha_mei = "未登録";
                            tantosha_mei = "未登録";
                        }
                    }

                    //電話番号検索サイト
                    String tel_search_site = "";
                    // Each of the five enabled search sites adds a "▽name" line and then its URL
                    // with %caller_id% replaced by the caller number. For example, a URL ending in
                    // search?q=%caller_id% with Caller_ID 0312345678 becomes search?q=0312345678.
                    // Sites are added in order 1 to 5.
                    if (Settings.Default.chk_web_1 == "1")
                    {
                        tel_search_site += string.Concat("▽", Settings.Default.site_1, "\r\n");
                        tel_search_site += string.Concat(Settings.Default.url_str_1.Replace("%caller_id%", Settings.Default.Caller_ID), "\r\n");
                    }
                    if (Settings.Default.chk_web_2 == "1")
                    {
                        tel_search_site += string.Concat("▽", Settings.Default.site_2, "\r\n");
                        tel_search_site += string.Concat(Settings.Default.url_str_2.Replace("%caller_id%", Settings.Default.Caller_ID), "\r\n");
                    }
                    if (Settings.Default.chk_web_3 == "1")
                    {
                        tel_search_site += string.Concat("▽", Settings.Default.site_3, "\r\n");
                        tel_search_site += string.Concat(Settings.Default.url_str_3.Replace("%caller_id%", Settings.Default.Caller_ID), "\r\n");
                    }
                    if (Settings.Default.chk_web_4 == "1")
                    {
                        tel_search_site += string.Concat("▽", Settings.Default.site_4, "\r\n");
                        tel_search_site += string.Concat(Settings.Default.url_str_4.Replace("%caller_id%", Settings.Default.Caller_ID), "\r\n");
                    }
                    if (Settings.Default.chk_web_5 == "1")
                    {
                        tel_search_site += string.Concat("▽", Settings.Default.site_5, "\r\n");
                        tel_search_site += string.Concat(Settings.Default.url_str_5.Replace("%caller_id%", Settings.Default.Caller_ID), "\r\n");
                    }

                    string MailTitle;
                    string MailMessage;
                    MailTitle = "";
                    MailMessage = "";

                    // Setting "1" selects the fixed built-in layout with the configured
                    // Mail_Title. Any other value uses the user-defined subject and body templates
                    // held in pKenmei and pHonbun.
                    if (Settings.Default.chk_mail_tsuuchi_houhou == "1")
                    {
                        MailTitle = Settings.Default.Mail_Title;

                        MailMessage = "★ひかりFAX電話CTIクライアント　着信通知★\r\n\r\n" +
                            "着信日時：" + tyakushin_nichiji_tmp.ToString("yyyy年MM月dd日 HH時mm分ss秒") + "\r\n\r\n" +
                            "電話番号：" + Settings.Default.Caller_ID + "\r\n" +
                            "顧客ID  ：" + kokyaku_id + "\r\n" +
                            "会社名  ：" + kaisha_mei + "\r\n" +
                            "担当者名：" + tantosha_mei + "\r\n\r\n" +
                            "自局番号：" + jikyoku_toroku_bango + "\r\n" +
                            "種別　　：" + jikyoku_syurui + "\r\n";
                        // The search-site section, with its heading, is added only when at least
                        // one site is enabled; otherwise the body ends after the type line.
                        if (!string.IsNullOrEmpty(tel_search_site))
                        {
                            MailMessage += "\r\n";
                            MailMessage += "電話番号検索サイト：\r\n";
                            MailMessage += tel_search_site;
                        }
                    }
                    else
                    {
                        //タグ変換処理
                        MailTitle = pKenmei;
                        // Each {{tag}} is replaced wherever it occurs, and tags missing from the
                        // template are simply not used. Tags not in this list stay literal in the
                        // output.
                        MailTitle = MailTitle.Replace("{{着信日時}}", tyakushin_nichiji_tmp.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        MailTitle = MailTitle.Replace("{{電話番号}}", Settings.Default.Caller_ID);
                        MailTitle = MailTitle.Replace("{{顧客ID}}", kokyaku_id);
                        MailTitle = MailTitle.Replace("{{会社名}}", kaisha_mei);
                        MailTitle = MailTitle.Replace("{{担当者名}}", tantosha_mei);
                        MailTitle = MailTitle.Replace("{{自局番号}}", jikyoku_toroku_bango);
                        MailTitle = MailTitle.Replace("{{種別}}", jikyoku_syurui);
                        // Phone-type fields are stripped of hyphens and spaces before insertion.
                        // For example, "090-1234 5678" becomes "09012345678".
                        MailTitle = MailTitle.Replace("{{携帯電話}}", txt_mobile.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailTitle = MailTitle.Replace("{{電子メール1}}", txt_email_1.Text);
                        MailTitle = MailTitle.Replace("{{電子メール2}}", txt_email_2.Text);
                        MailTitle = MailTitle.Replace("{{ＵＲＬ}}", txt_url.Text);
                        MailTitle = MailTitle.Replace("{{部署}}", cmb_busyo.Text);
                        MailTitle = MailTitle.Replace("{{役職}}", cmb_yakusyoku.Text);
                        // The search-site text is multi-line (CRLF after each name and URL), so
                        // this tag inserts line breaks into whatever it is placed in.
                        MailTitle = MailTitle.Replace("{{電話番号検索サイトのリンク}}", tel_search_site);
                        MailTitle = MailTitle.Replace("{{会社名ふりがな}}", txt_corp_kana.Text);
                        MailTitle = MailTitle.Replace("{{電話1}}", txt_tel1.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailTitle = MailTitle.Replace("{{電話2}}", txt_tel2.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailTitle = MailTitle.Replace("{{電話3}}", txt_tel3.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailTitle = MailTitle.Replace("{{FAX}}", txt_fax.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailTitle = MailTitle.Replace("{{IP電話}}", txt_ip_tel.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailTitle = MailTitle.Replace("{{担当者ふりがな}}", txt_name_kana.Text);
                        MailTitle = MailTitle.Replace("{{生年月日}}", txt_s_date.Text);
                        MailTitle = MailTitle.Replace("{{性別}}", cmb_sex.Text);
                        // Only underscores and surrounding whitespace are removed from the postal
                        // code; hyphens are kept, unlike the phone fields.
                        MailTitle = MailTitle.Replace("{{郵便番号}}", txt_yubin.Text.Replace("_", "").Trim());
                        MailTitle = MailTitle.Replace("{{住所１}}", txt_jyusho1.Text);
                        MailTitle = MailTitle.Replace("{{住所２}}", txt_jyusho2.Text);
                        MailTitle = MailTitle.Replace("{{連絡先}}", cmb_renrakusaki.Text);
                        MailTitle = MailTitle.Replace("{{連絡方法}}", cmb_renraku_houhou.Text);
                        MailTitle = MailTitle.Replace("{{メモ}}", txt_biko.Text);

                        // The body gets exactly the same tag set and the same normalisation as the
                        // subject, so any new tag must be added to both lists to behave the same.
                        MailMessage = pHonbun;
                        MailMessage = MailMessage.Replace("{{着信日時}}", tyakushin_nichiji_tmp.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        MailMessage = MailMessage.Replace("{{電話番号}}", Settings.Default.Caller_ID);
                        MailMessage = MailMessage.Replace("{{顧客ID}}", kokyaku_id);
                        MailMessage = MailMessage.Replace("{{会社名}}", kaisha_mei);
                        MailMessage = MailMessage.Replace("{{担当者名}}", tantosha_mei);
                        MailMessage = MailMessage.Replace("{{自局番号}}", jikyoku_toroku_bango);
                        MailMessage = MailMessage.Replace("{{種別}}", jikyoku_syurui);
                        MailMessage = MailMessage.Replace("{{携帯電話}}", txt_mobile.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailMessage = MailMessage.Replace("{{電子メール1}}", txt_email_1.Text);
                        MailMessage = MailMessage.Replace("{{電子メール2}}", txt_email_2.Text);
                        MailMessage = MailMessage.Replace("{{ＵＲＬ}}", txt_url.Text);
                        MailMessage = MailMessage.Replace("{{部署}}", cmb_busyo.Text);
                        MailMessage = MailMessage.Replace("{{役職}}", cmb_yakusyoku.Text);
                        MailMessage = MailMessage.Replace("{{電話番号検索サイトのリンク}}", tel_search_site);
                        MailMessage = MailMessage.Replace("{{会社名ふりがな}}", txt_corp_kana.Text);
                        MailMessage = MailMessage.Replace("{{電話1}}", txt_tel1.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailMessage = MailMessage.Replace("{{電話2}}", txt_tel2.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailMessage = MailMessage.Replace("{{電話3}}", txt_tel3.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailMessage = MailMessage.Replace("{{FAX}}", txt_fax.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailMessage = MailMessage.Replace("{{IP電話}}", txt_ip_tel.Text.Replace("-", "").Replace(" ", "").Trim());
                        MailMessage = MailMessage.Replace("{{担当者ふりがな}}", txt_name_kana.Text);
                        MailMessage = MailMessage.Replace("{{生年月日}}", txt_s_date.Text);
                        MailMessage = MailMessage.Replace("{{性別}}", cmb_sex.Text);
                        MailMessage = MailMessage.Replace("{{郵便番号}}", txt_yubin.Text.Replace("_", "").Trim());
                        MailMessage = MailMessage.Replace("{{住所１}}", txt_jyusho1.Text);
                        MailMessage = MailMessage.Replace("{{住所２}}", txt_jyusho2.Text);
                        MailMessage = MailMessage.Replace("{{連絡先}}", cmb_renrakusaki.Text);
                        MailMessage = MailMessage.Replace("{{連絡方法}}", cmb_renraku_houhou.Text);
                        MailMessage = MailMessage.Replace("{{メモ}}", txt_biko.Text);
                    }
                    //証明書検証コールバック
                    System.Net.ServicePointManager.ServerCertificateValidationCallback =
                        new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);

                    //サーバ情報
                    SmtpClient client = new SmtpClient();
                    // The messages start as null so the finally block can tell which ones were
                    // actually created if an exception is thrown part way.
                    System.Net.Mail.MailMessage mail1 = null;
                    System.Net.Mail.MailMessage mail2 = null;
                    System.Net.Mail.MailMessage mail3 = null;
                    try
                    {
                    client.Host = Settings.Default.SendSvr_Addr;
                    // A non-numeric port makes int.Parse throw; the finally block still disposes
                    // what exists, and the outer catch reports the generic mail error.
                    client.Port = int.Parse(Settings.Default.SendSvr_Port);
                    if (Settings.Default.SMTP_Auth == "1")
                    {
                        // Credentials are attached only when SMTP authentication is enabled;
                        // otherwise the client keeps its default of none.
                        client.Credentials = new NetworkCredential(Settings.Default.AccountNM, Settings.Default.MPasswd);
                    }
                    if (Settings.Default.SendSvr_SSL == "1")
                    {
                        client.EnableSsl = true;
                    }
                    else
                    {
                        client.EnableSsl = false;
                    }

                    //メールインスタンス生成
                    mail1 = new System.Net.Mail.MailMessage();
                    mail2 = new System.Net.Mail.MailMessage();
                    mail3 = new System.Net.Mail.MailMessage();

                    if (pSendMode == "1")
                    {
                        //HTMLメールモード
                        mail1.IsBodyHtml = true;
                        mail2.IsBodyHtml = true;
                        mail3.IsBodyHtml = true;

                        // The conversion runs once, after template filling, so every line break
                        // becomes <BR> for all three recipients. This includes line breaks that
                        // came from form values and from the search-site list.
                        MailMessage = MailMessage.Replace("\r\n", "<BR>\r\n");
                    }
                    else
                    {
                        mail1.IsBodyHtml = false;
                        mail2.IsBodyHtml = false;
                        mail3.IsBodyHtml = false;
                    }

                    //1送信先
                    if (Settings.Default.Tsuuchi1 == "1" && (Settings.Default.Syurui1 == "着信のみ" || Settings.Default.Syurui1 == "両方"))
                    {
                        // GetEncoding takes the configured charset name; an unknown name throws
                        // and ends the whole send through the outer catch.
                        mail1.BodyEncoding = Encoding.GetEncoding(Settings.Default.MojiCode1);
                        mail1.SubjectEncoding = Encoding.GetEncoding(Settings.Default.MojiCode1);
                        mail1.HeadersEncoding = Encoding.GetEncoding(Settings.Default.MojiCode1);
                        mail1.Priority = MailPriority.Normal;
                        mail1.Subject = MailTitle;
                        mail1.Body = MailMessage;
                        mail1.From = new MailAddress(Settings.Default.Mail, Settings.Default.USER_NM);
                        mail1.To.Add(new MailAddress(Settings.Default.Tsuuchi_Maddr_1));
                        // Sends run in order 1, 2, 3 on one client. If a later one fails, the
                        // earlier mails have already gone out, yet the method still returns false.
                        client.Send(mail1);
                    }
                    //2送信先
                    if (Settings.Default.Tsuuchi2 == "1" && (Settings.Default.Syurui2 == "着信のみ" || Settings.Default.Syurui2 == "両方"))
                    {
                        // The second recipient mirrors the first but uses its own charset and
                        // address settings, so each recipient can receive a differently encoded
                        // copy of the same text.
                        mail2.BodyEncoding = Encoding.GetEncoding(Settings.Default.MojiCode2);
                        mail2.SubjectEncoding = Encoding.GetEncoding(Settings.Default.MojiCode2);
                        mail2.HeadersEncoding = Encoding.GetEncoding(Settings.Default.MojiCode2);
                        mail2.Priority = MailPriority.Normal;
                        mail2.Subject = MailTitle;
                        mail2.Body = MailMessage;
                        mail2.From = new MailAddress(Settings.Default.Mail, Settings.Default.USER_NM);
                        mail2.To.Add(new MailAddress(Settings.Default.Tsuuchi_Maddr_2));
                        client.Send(mail2);
                    }
                    //3送信先
                    if (Settings.Default.Tsuuchi3 == "1" && (Settings.Default.Syurui3 == "着信のみ" || Settings.Default.Syurui3 == "両方"))
                    {
                        // The third recipient follows the same pattern with MojiCode3 and
                        // Tsuuchi_Maddr_3.
                        mail3.BodyEncoding = Encoding.GetEncoding(Settings.Default.MojiCode3);
                        mail3.SubjectEncoding = Encoding.GetEncoding(Settings.Default.MojiCode3);
                        mail3.HeadersEncoding = Encoding.GetEncoding(Settings.Default.MojiCode3);
                        mail3.Priority = MailPriority.Normal;
                        mail3.Subject = MailTitle;
                        mail3.Body = MailMessage;
                        mail3.From = new MailAddress(Settings.Default.Mail, Settings.Default.USER_NM);
                        mail3.To.Add(new MailAddress(Settings.Default.Tsuuchi_Maddr_3));
                        client.Send(mail3);
                    }

                    }
                    finally
                    {
                        // Disposal runs whether or not a send threw. Any exception then continues
                        // to the outer catch after the client is released.
                        if (mail1 != null) mail1.Dispose();
                        if (mail2 != null) mail2.Dispose();
                        if (mail3 != null) mail3.Dispose();
                        client.Dispose();
                    }
                }
                // This is also reached when the call time failed to parse, which returns success
                // without sending anything.
                Cursor.Current = Cursors.Default;
                return true;
            }
            catch
            {
                // Every failure not handled by the inner catch ends here, including connection
                // open, port parsing, encoding, address format and SMTP errors. The exception
                // detail is discarded in favour of one fixed message that points the user to the
                // account and notification settings.
                Logs_MessageBox.Show(
                    "メール送信処理に失敗しました。\r\nメールアカウント設定または着信時・FAX送受信時メール通知を確認してください。", 
                    "エラー", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error
                    );
                Cursor.Current = Cursors.Default;
                return false;
            }
        }
     }
}
