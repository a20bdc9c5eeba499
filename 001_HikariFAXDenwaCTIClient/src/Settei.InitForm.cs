/*
 * Fills the settings form's controls from the saved user settings and reports whether the whole
 * fill finished without an exception. init_Form reads each value from Properties.Settings.Default
 * and maps it onto the controls. A stored "1" (or "ON" for the mail polling flags) ticks a check
 * box, code strings pick one radio button in a group, and several of those choices also enable or
 * disable the panels, labels and buttons tied to them. The online state comes from the owner
 * form's start button, so Owner must already be a CTI_Client when this runs. The first exception
 * stops the fill partway, its message is passed to Logs_MessageBox.Show, and the method returns
 * false.
 */
using log4net;
using MailKit;
using MailKit.Net.Imap;
using Microsoft.VisualBasic.FileIO;
using MimeKit;
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Settei : Form
    {
        /// <summary>
		/// フォーム項目初期化
		/// </summary>
		private bool init_Form()
        {
            
            // Starts false and is set true only after the last section; any throw before that
            // leaves it false, so the caller can tell a partial fill from a complete one.
            bool blnRet = false;

            // Every section shares this one try block. The first failure skips all later sections,
            // while controls set before it keep their new values. Examples are a bad Owner cast or
            // an opacity value the track bar rejects.
            try
            {
                #region  Fax_Denwa_CTIアドレス/リスニング用ポートのセット

                // Address and port text is copied exactly as stored, with no parsing or validation
                // here. A non-numeric port is shown as is, so checks belong wherever these boxes
                // are read back.
                txt_cti_svr_addr.Text = Properties.Settings.Default.cti_svr_addr;

                txt_listen_port.Text = Properties.Settings.Default.listen_port;
                #endregion

                #region 画面の再表示タイマーのセット
                txt_disp_timer.Text = Properties.Settings.Default.disp_timer;
                #endregion

                #region スマートリンク用通信ポートのセット
                txt_smart_connect_port.Text = Properties.Settings.Default.txt_smart_connect_port;
                #endregion

                #region 稼働情報のセット
                // If Owner is null the cast throws NullReferenceException, and if it is another
                // form type it throws InvalidCastException; both land in the catch. An enabled
                // start button is read as "not started", so it shows offline on gray; a disabled
                // one shows online on cyan.
                if (((CTI_Client)Owner).butStart.Enabled)
                {
                    txt_kadou_jyoutai.Text = "オフライン";
                    txt_kadou_jyoutai.BackColor = Color.LightGray;
                }
                else
                {
                    txt_kadou_jyoutai.Text = "オンライン";
                    txt_kadou_jyoutai.BackColor = Color.Cyan;
                }
                #endregion

                #region 自動同期のチェックをセットする。
                // Flag rule used throughout: only the exact string "1" ticks the box. "0", "",
                // "true" and null all leave it unchecked, since string equality with null is
                // false. Assigning Checked raises CheckedChanged when the value changes, so any
                // handler attached to these boxes runs during this fill.
                if (Properties.Settings.Default.chk_auto_douki == "1")
                {
                    chk_auto_douki.Checked = true;
                }
                else
                {
                    chk_auto_douki.Checked = false;
                }
                #endregion
                #region コンボ初期値をセットする。
                // Combo texts are copied directly, so a stored value is shown even if no handling
                // here matches it.
                cmb_douki_kokyaku.Text = Properties.Settings.Default.cmb_douki_kokyaku;
                cmb_douki_tyakushin.Text = Properties.Settings.Default.cmb_douki_tyakushin;
                cmb_douki_fax.Text = Properties.Settings.Default.cmb_douki_fax;
                cmb_douki_m2f.Text = Properties.Settings.Default.cmb_douki_m2f;
                cmb_douki_settei.Text = Properties.Settings.Default.cmb_douki_settei;
                #endregion

                #region 電話番号検索時にチェックをセットする。
                if (Properties.Settings.Default.chk_telno_kensaku == "1")
                {
                    chk_telno_kensaku.Checked = true;
                }
                else
                {
                    chk_telno_kensaku.Checked = false;
                }
                #endregion

                #region 着信履歴の登録にチェックをセットする。
                if (Properties.Settings.Default.chk_tyakushin == "1")
                {
                    chk_tyakushin.Checked = true;
                }
                else
                {
                    chk_tyakushin.Checked = false;
                }
                #endregion

                #region 着信時業務メニュー起動にチェックをセットする。
                if (Properties.Settings.Default.chk_popup == "1")
                {
                    chk_popup.Checked = true;
                }
                else
                {
                    chk_popup.Checked = false;
                }
                #endregion

                #region メールアカウント機能利用フラグの有無にチェック
                
                // Same "1"-only rule as the if/else blocks above, written as a conditional
                // expression.
                chk_mail_account.Checked = Properties.Settings.Default.chk_mail_account == "1" ? true : false;
                #endregion

                #region メール通知利用フラグの有無にチェック

                chk_tyakushin_mail.Checked = Properties.Settings.Default.chk_tyakushin_mail == "1" ? true : false;
                #endregion

                #region LINE通知利用フラグの有無にチェック

                chk_tyakushin_line.Checked = Properties.Settings.Default.chk_tyakushin_line == "1" ? true : false;
                #endregion

                #region 着信時動作をセットする

                // "1" selects voice and enables only pan_onsei, "2" selects sound and enables only
                // pan_oto, and "3" disables both panels. Any other value, for example "" or "9",
                // falls back to the "1" layout. The panel states are set explicitly here, so they
                // match the chosen radio button without relying on its events.
                switch (Properties.Settings.Default.tyakushin_dousa)
                {
                    case "1":
                        rbtn_onsei.Checked = true;
                        pan_onsei.Enabled = true;
                        pan_oto.Enabled = false;
                        break;
                    case "2":
                        rbtn_oto.Checked = true;
                        pan_onsei.Enabled = false;
                        pan_oto.Enabled = true;
                        break;
                    case "3":
                        rbtn_none.Checked = true;
                        pan_onsei.Enabled = false;
                        pan_oto.Enabled = false;
                        break;
                    default:
                        rbtn_onsei.Checked = true;
                        pan_onsei.Enabled = true;
                        pan_oto.Enabled = false;
                        break;
                }

                #endregion

                #region 応接中の設定をセットする 

                // Message texts and replay counts are copied as strings; the counts are not parsed
                // here, so a non-numeric count is shown unchanged.
                txt_tou_mongon1.Text = Properties.Settings.Default.tou_mess;
                txt_tou_saisei_kaisu.Text = Properties.Settings.Default.tou_saisei_kaisu;

                #endregion

                #region 不応答の設定をセットする 

                txt_mitou_mongon1.Text = Properties.Settings.Default.mitou_mess1;
                txt_mitou_mongon2.Text = Properties.Settings.Default.mitou_mess2;
                txt_mitou_saisei_kaisu.Text = Properties.Settings.Default.mitou_saisei_kaisu;

                #endregion

                #region Wavファイルの設定をセットする

                txt_wav_fname.Text = Properties.Settings.Default.wav_file;

                #endregion

                #region メールアカウント設定-POP3/SMTP設定タブの設定値をセットする。
                #region メールアカウント設定１の場合
                // The three account blocks that follow are identical except for the setting suffix
                // (none, 2, 3) and the control suffix (_1, _2, _3). A change to one block normally
                // has to be repeated in the other two.
                txt_imap_account_1.Text = Properties.Settings.Default.IMAP4_AccountNM;
                //受信チェックポーリング秒
                txt_receive_poring_1.Text = Properties.Settings.Default.Recv_Poring;
                //受信チェックポーリングフラグ
                if (Properties.Settings.Default.Recv_Poring_Flag == "ON")
                {
                    // The receive-polling flag is ticked by "ON", not by "1" as most flags here
                    // are. A stored "1" leaves this box unchecked.
                    chk_receive_poring_1.Checked = true;
                }
                else
                {
                    chk_receive_poring_1.Checked = false;
                }

                //名前
                Txt_Name_1.Text = Properties.Settings.Default.USER_NM;
                //メールアドレス
                Txt_MailAddress_1.Text = Properties.Settings.Default.Mail;
                //アカウント区分
                if (Properties.Settings.Default.AccountKbn == "1")
                {
                    // Account type "1" shows POP3 and hides the IMAP account label, its note label
                    // and its text box. "2" shows IMAP and makes those three visible.
                    Cmb_AccountKbn_1.Text = "ＰＯＰ３";
                    lbl_imap_account_1.Visible = false;
                    lbl_imap_tyuuigaki_1.Visible = false;
                    txt_imap_account_1.Visible = false;
                }
                else if (Properties.Settings.Default.AccountKbn == "2")
                {
                    Cmb_AccountKbn_1.Text = "ＩＭＡＰ";
                    lbl_imap_account_1.Visible = true;
                    lbl_imap_tyuuigaki_1.Visible = true;
                    txt_imap_account_1.Visible = true;
                }
                else
                {
                    // Any other account type only clears the combo text. It does not touch the
                    // three IMAP controls, so they keep whatever Visible state they already had.
                    Cmb_AccountKbn_1.Text = "";
                }
                //受信メールサーバーアドレス
                Txt_RecvMail_SvrAddr_1.Text = Properties.Settings.Default.RecvSvr_Addr;
                //受信メールサーバーポート
                Txt_RecvMail_SvrPort_1.Text = Properties.Settings.Default.RecvSvr_Port;
                //送信メールサーバーアドレス
                Txt_SendMail_SvrAddr_1.Text = Properties.Settings.Default.SendSvr_Addr;
                //送信メールサーバーポート
                Txt_SendMail_SvrPort_1.Text = Properties.Settings.Default.SendSvr_Port;
                //受信メールサーバー SSL
                if (Properties.Settings.Default.RecvSvr_SSL == "1")
                {
                    // Receive SSL, send SSL and SMTP authentication all use the "1"-only rule.
                    Chk_RecvMail_SSL_1.Checked = true;
                }
                else
                {
                    Chk_RecvMail_SSL_1.Checked = false;
                }
                //送信メールサーバー SSL
                if (Properties.Settings.Default.SendSvr_SSL == "1")
                {
                    Chk_SendMail_SSL_1.Checked = true;
                }
                else
                {
                    Chk_SendMail_SSL_1.Checked = false;
                }
                //SMTP認証
                if (Properties.Settings.Default.SMTP_Auth == "1")
                {
                    Chk_SMTP_1.Checked = true;
                }
                else
                {
                    Chk_SMTP_1.Checked = false;
                }
                //認証方式
                cmb_ninsyo_houshiki_1.Text = Properties.Settings.Default.SMTP_Auth_Houshiki;
                //アカウント名
                Txt_Account_1.Text = Properties.Settings.Default.AccountNM;
                //パスワード
                Txt_MPasswd_1.Text = Properties.Settings.Default.MPasswd;

                #endregion

                #region メールアカウント設定２の場合
                // Second account: same mapping as the first block, reading the settings that end
                // in 2.
                txt_imap_account_2.Text = Properties.Settings.Default.IMAP4_AccountNM2;
                //受信チェックポーリング秒
                txt_receive_poring_2.Text = Properties.Settings.Default.Recv_Poring2;
                //受信チェックポーリングフラグ
                if (Properties.Settings.Default.Recv_Poring_Flag2 == "ON")
                {
                    chk_receive_poring_2.Checked = true;
                }
                else
                {
                    chk_receive_poring_2.Checked = false;
                }

                //名前
                Txt_Name_2.Text = Properties.Settings.Default.USER_NM2;
                //メールアドレス
                Txt_MailAddress_2.Text = Properties.Settings.Default.Mail2;
                //アカウント区分
                if (Properties.Settings.Default.AccountKbn2 == "1")
                {
                    Cmb_AccountKbn_2.Text = "ＰＯＰ３";
                    lbl_imap_account_2.Visible = false;
                    lbl_imap_tyuuigaki_2.Visible = false;
                    txt_imap_account_2.Visible = false;
                }
                else if (Properties.Settings.Default.AccountKbn2 == "2")
                {
                    Cmb_AccountKbn_2.Text = "ＩＭＡＰ";
                    lbl_imap_account_2.Visible = true;
                    lbl_imap_tyuuigaki_2.Visible = true;
                    txt_imap_account_2.Visible = true;
                }
                else
                {
                    Cmb_AccountKbn_2.Text = "";
                }
                //受信メールサーバーアドレス
                Txt_RecvMail_SvrAddr_2.Text = Properties.Settings.Default.RecvSvr_Addr2;
                //受信メールサーバーポート
                Txt_RecvMail_SvrPort_2.Text = Properties.Settings.Default.RecvSvr_Port2;
                //送信メールサーバーアドレス
                Txt_SendMail_SvrAddr_2.Text = Properties.Settings.Default.SendSvr_Addr2;
                //送信メールサーバーポート
                Txt_SendMail_SvrPort_2.Text = Properties.Settings.Default.SendSvr_Port2;
                //受信メールサーバー SSL
                if (Properties.Settings.Default.RecvSvr_SSL2 == "1")
                {
                    Chk_RecvMail_SSL_2.Checked = true;
                }
                else
                {
                    Chk_RecvMail_SSL_2.Checked = false;
                }
                //送信メールサーバー SSL
                if (Properties.Settings.Default.SendSvr_SSL2 == "1")
                {
                    Chk_SendMail_SSL_2.Checked = true;
                }
                else
                {
                    Chk_SendMail_SSL_2.Checked = false;
                }
                //SMTP認証
                if (Properties.Settings.Default.SMTP_Auth2 == "1")
                {
                    Chk_SMTP_2.Checked = true;
                }
                else
                {
                    Chk_SMTP_2.Checked = false;
                }
                //認証方式
                cmb_ninsyo_houshiki_2.Text = Properties.Settings.Default.SMTP_Auth_Houshiki2;
                //アカウント名
                Txt_Account_2.Text = Properties.Settings.Default.AccountNM2;
                //パスワード
                Txt_MPasswd_2.Text = Properties.Settings.Default.MPasswd2;

                #endregion

                #region メールアカウント設定３の場合
                // Third account: same mapping again, reading the settings that end in 3.
                txt_imap_account_3.Text = Properties.Settings.Default.IMAP4_AccountNM3;
                //受信チェックポーリング秒
                txt_receive_poring_3.Text = Properties.Settings.Default.Recv_Poring3;
                //受信チェックポーリングフラグ
                if (Properties.Settings.Default.Recv_Poring_Flag3 == "ON")
                {
                    chk_receive_poring_3.Checked = true;
                }
                else
                {
                    chk_receive_poring_3.Checked = false;
                }

                //名前
                Txt_Name_3.Text = Properties.Settings.Default.USER_NM3;
                //メールアドレス
                Txt_MailAddress_3.Text = Properties.Settings.Default.Mail3;
                //アカウント区分
                if (Properties.Settings.Default.AccountKbn3 == "1")
                {
                    Cmb_AccountKbn_3.Text = "ＰＯＰ３";
                    lbl_imap_account_3.Visible = false;
                    lbl_imap_tyuuigaki_3.Visible = false;
                    txt_imap_account_3.Visible = false;
                }
                else if (Properties.Settings.Default.AccountKbn3 == "2")
                {
                    Cmb_AccountKbn_3.Text = "ＩＭＡＰ";
                    lbl_imap_account_3.Visible = true;
                    lbl_imap_tyuuigaki_3.Visible = true;
                    txt_imap_account_3.Visible = true;
                }
                else
                {
                    Cmb_AccountKbn_3.Text = "";
                }
                //受信メールサーバーアドレス
                Txt_RecvMail_SvrAddr_3.Text = Properties.Settings.Default.RecvSvr_Addr3;
                //受信メールサーバーポート
                Txt_RecvMail_SvrPort_3.Text = Properties.Settings.Default.RecvSvr_Port3;
                //送信メールサーバーアドレス
                Txt_SendMail_SvrAddr_3.Text = Properties.Settings.Default.SendSvr_Addr3;
                //送信メールサーバーポート
                Txt_SendMail_SvrPort_3.Text = Properties.Settings.Default.SendSvr_Port3;
                //受信メールサーバー SSL
                if (Properties.Settings.Default.RecvSvr_SSL3 == "1")
                {
                    Chk_RecvMail_SSL_3.Checked = true;
                }
                else
                {
                    Chk_RecvMail_SSL_3.Checked = false;
                }
                //送信メールサーバー SSL
                if (Properties.Settings.Default.SendSvr_SSL3 == "1")
                {
                    Chk_SendMail_SSL_3.Checked = true;
                }
                else
                {
                    Chk_SendMail_SSL_3.Checked = false;
                }
                //SMTP認証
                if (Properties.Settings.Default.SMTP_Auth3 == "1")
                {
                    Chk_SMTP_3.Checked = true;
                }
                else
                {
                    Chk_SMTP_3.Checked = false;
                }
                //認証方式
                cmb_ninsyo_houshiki_3.Text = Properties.Settings.Default.SMTP_Auth_Houshiki3;
                //アカウント名
                Txt_Account_3.Text = Properties.Settings.Default.AccountNM3;
                //パスワード
                Txt_MPasswd_3.Text = Properties.Settings.Default.MPasswd3;

                #endregion

                #endregion

                #region アカウント利用画面の通知先設定の設定値をセットする
                //１件目
                if (Properties.Settings.Default.Tsuuchi1 == "1")
                {
                    // Mail notification rows 1 to 3 are each ticked only by "1". Each row's
                    // address, character code and type are filled just below, indexed the same
                    // way.
                    chk_mail_1.Checked = true;
                }
                else
                {
                    chk_mail_1.Checked = false;
                }
                //２件目
                if (Properties.Settings.Default.Tsuuchi2 == "1")
                {
                    chk_mail_2.Checked = true;
                }
                else
                {
                    chk_mail_2.Checked = false;
                }
                //３件目
                if (Properties.Settings.Default.Tsuuchi3 == "1")
                {
                    chk_mail_3.Checked = true;
                }
                else
                {
                    chk_mail_3.Checked = false;
                }
                //１件目
                Txt_tsuuchisakiMailAddr_1.Text = Properties.Settings.Default.Tsuuchi_Maddr_1;
                //２件目
                Txt_tsuuchisakiMailAddr_2.Text = Properties.Settings.Default.Tsuuchi_Maddr_2;
                //３件目
                Txt_tsuuchisakiMailAddr_3.Text = Properties.Settings.Default.Tsuuchi_Maddr_3;
                //文字コード
                Cmb_MojiCode_1.Text = Properties.Settings.Default.MojiCode1;
                // Character codes for rows 2 and 3, copied as text like row 1.
                Cmb_MojiCode_2.Text = Properties.Settings.Default.MojiCode2;
                Cmb_MojiCode_3.Text = Properties.Settings.Default.MojiCode3;
                //通知種類
                Cmb_Syurui_1.Text = Properties.Settings.Default.Syurui1;
                // Notification types for rows 2 and 3, copied as text like row 1.
                Cmb_Syurui_2.Text = Properties.Settings.Default.Syurui2;
                Cmb_Syurui_3.Text = Properties.Settings.Default.Syurui3;
                //メールタイトル
                txt_mail_title.Text = Properties.Settings.Default.Mail_Title;
                //通知先
                if (Properties.Settings.Default.Oshirase == "1")
                {
                    // Oshirase "1" or any unknown value selects "all", and "2" selects the kokyaku
                    // option. Both radio buttons are written in every branch, so the result does
                    // not depend on automatic unchecking within the group.
                    rbtn_tsuuchi_all.Checked = true;
                    rbtn_tsuuchi_kokyaku.Checked = false;
                }
                else if (Properties.Settings.Default.Oshirase == "2")
                {
                    rbtn_tsuuchi_all.Checked = false;
                    rbtn_tsuuchi_kokyaku.Checked = true;
                }
                else
                {
                    rbtn_tsuuchi_all.Checked = true;
                    rbtn_tsuuchi_kokyaku.Checked = false;
                }
                //メッセージ指定方法
                if (Properties.Settings.Default.chk_mail_tsuuchi_houhou == "1")
                {
                    // Message method "1", and any unknown value, selects the fixed (kitei) mode.
                    // This enables the title box, its label and lbl_tyakushin_1, and disables the
                    // customize button. "2" inverts every one of these. lbl_tyakushin_1 and
                    // lbl_tyakushin_2 always end up opposite to each other.
                    rbtn_kitei.Checked = true;
                    lbl_mail_title.Enabled = true;
                    lbl_tyakushin_1.Enabled = true;
                    lbl_tyakushin_2.Enabled = false;
                    txt_mail_title.Enabled = true;
                    btn_customize.Enabled = false;
                }
                else if (Properties.Settings.Default.chk_mail_tsuuchi_houhou == "2")
                {
                    rbtn_customize.Checked = true;
                    lbl_mail_title.Enabled = false;
                    lbl_tyakushin_1.Enabled = false;
                    lbl_tyakushin_2.Enabled = true;
                    txt_mail_title.Enabled = false;
                    btn_customize.Enabled = true;
                }
                else
                {
                    rbtn_kitei.Checked = true;
                    lbl_mail_title.Enabled = true;
                    lbl_tyakushin_1.Enabled = true;
                    lbl_tyakushin_2.Enabled = false;
                    txt_mail_title.Enabled = true;
                    btn_customize.Enabled = false;
                }

                #endregion

                #region ポップアップ画面Web呼び出し

                #region ｺﾝﾎﾞ項目-Web起動利用セット
                // Five web-launch rows: flag n ticks chk_web_n, and the site name and URL for the
                // same n are filled after the flags.
                if (Properties.Settings.Default.chk_web_1 == "1")
                {
                    chk_web_1.Checked = true;
                }
                else
                {
                    chk_web_1.Checked = false;
                }

                if (Properties.Settings.Default.chk_web_2 == "1")
                {
                    chk_web_2.Checked = true;
                }
                else
                {
                    chk_web_2.Checked = false;
                }

                if (Properties.Settings.Default.chk_web_3 == "1")
                {
                    chk_web_3.Checked = true;
                }
                else
                {
                    chk_web_3.Checked = false;
                }

                if (Properties.Settings.Default.chk_web_4 == "1")
                {
                    chk_web_4.Checked = true;
                }
                else
                {
                    chk_web_4.Checked = false;
                }

                if (Properties.Settings.Default.chk_web_5 == "1")
                {
                    chk_web_5.Checked = true;
                }
                else
                {
                    chk_web_5.Checked = false;
                }

                // Row n pairs site_n with url_str_n. Both are copied verbatim, and no URL format
                // is checked here.
                txt_site_1.Text = Properties.Settings.Default.site_1;
                txt_site_2.Text = Properties.Settings.Default.site_2;
                txt_site_3.Text = Properties.Settings.Default.site_3;
                txt_site_4.Text = Properties.Settings.Default.site_4;
                txt_site_5.Text = Properties.Settings.Default.site_5;
                txt_url_1.Text = Properties.Settings.Default.url_str_1;
                txt_url_2.Text = Properties.Settings.Default.url_str_2;
                txt_url_3.Text = Properties.Settings.Default.url_str_3;
                txt_url_4.Text = Properties.Settings.Default.url_str_4;
                txt_url_5.Text = Properties.Settings.Default.url_str_5;

                #endregion

                #endregion

                #region 他システム連携の設定値をセットする

                // panel1 is enabled only for "4" (toast). "1", "2", "3" and unknown values disable
                // it, and an unknown value selects normal size. For example, "" gives
                // rbtn_normal_size with panel1 disabled.
                switch (Properties.Settings.Default.popup_disp)
                {
                    case "1":
                        rbtn_normal_size.Checked = true;
                        panel1.Enabled = false;
                        break;
                    case "2":
                        rbtn_mini_size.Checked = true;
                        panel1.Enabled = false;
                        break;
                    case "3":
                        rbtn_no_disp.Checked = true;
                        panel1.Enabled = false;
                        break;
                    case "4":
                        rbtn_toast.Checked = true;
                        panel1.Enabled = true;
                        break;
                    default:
                        rbtn_normal_size.Checked = true;
                        panel1.Enabled = false;
                        break;
                }

                //通知指定１２３方法で「4：トースト使用」の場合
                if (Properties.Settings.Default.Toast_tuuchi == "1")
                {
                    // Unlike most choices here, the default leans the other way. Only "1" selects
                    // the fixed toast mode; any other value, including "" or null, selects
                    // customize.
                    rbtn_toast_kitei.Checked = true;
                    rbtn_toast_customize.Checked = false;
                }
                else
                {
                    rbtn_toast_kitei.Checked = false;
                    rbtn_toast_customize.Checked = true;
                }
                // Toast title is copied as stored, whatever the toast mode is.
                txt_toast_title.Text = Properties.Settings.Default.Toast_Title;

                //他システム連携有時表示なしが選択されていた場合对应させる
                if (Properties.Settings.Default.chk_no_disp_on_fax == "1")
                {
                    // Uses the "1"-only rule like the other flags.
                    chk_no_disp_on_fax.Checked = true;
                }
                else
                {
                    chk_no_disp_on_fax.Checked = false;
                }

                #endregion

                #region 表示位置の初期値セット
                //透明度
                trb_toumeido.Value = Properties.Settings.Default.trb_toumeido / 10;

                //通常画面ポジション
                switch (Properties.Settings.Default.disp_posi_normal)
                {
                    // Just before this switch, the stored opacity is divided by 10 with integer
                    // division, so 85 becomes 8 and 9 becomes 0. A result outside the track bar's
                    // Minimum to Maximum range makes the Value setter throw, which skips every
                    // section below. Normal position codes "0" to "4" each pick one radio button,
                    // and any other code picks center.
                    case "0": //中央
                        rbtn_normal_C.Checked = true;
                        break;
                    case "1": //右下
                        rbtn_normal_RB.Checked = true;
                        break;
                    case "2": //右上
                        rbtn_normal_RT.Checked = true;
                        break;
                    case "3": //左上
                        rbtn_normal_LT.Checked = true;
                        break;
                    case "4": //左下
                        rbtn_normal_LB.Checked = true;
                        break;
                    default: //中央
                        rbtn_normal_C.Checked = true;
                        break;
                }

                //小サイズポジション
                switch (Properties.Settings.Default.disp_poji_mini)
                {
                    // Mini position codes run from "0" to "5" and differ from the normal ones: "1"
                    // means bottom here but lower right above. Any unknown code picks center.
                    case "0": //中央
                        rbtn_mini_CT.Checked = true;
                        break;
                    case "1": //下
                        rbtn_mini_CB.Checked = true;
                        break;
                    case "2": //右下
                        rbtn_mini_RB.Checked = true;
                        break;
                    case "3": //右上
                        rbtn_mini_RT.Checked = true;
                        break;
                    case "4": //左上
                        rbtn_mini_LT.Checked = true;
                        break;
                    case "5": //左下
                        rbtn_mini_LB.Checked = true;
                        break;
                    default: //中央
                        rbtn_mini_CT.Checked = true;
                        break;
                }

                // The zero starting values are always overwritten by TryParse. Each color is
                // stored as the decimal form of a signed 32-bit ARGB value, so "-16777216"
                // (0xFF000000) gives opaque black. Text that does not parse leaves the preview
                // box's current BackColor unchanged.
                int intInputValue = 0;
                int intInputValue2 = 0;

                //ポップアップ画面背景色
                if (int.TryParse(Properties.Settings.Default.popupMini_back_argb, out intInputValue))
                {
                    // 数値に変換できた場合
                    txt_backColor.BackColor = Color.FromArgb(intInputValue);
                }
                //ポップアップ画面枠色
                if (int.TryParse(Properties.Settings.Default.popupMini_box_argb, out intInputValue2))
                {
                    // 数値に変換できた場合
                    txt_foreColor.BackColor = Color.FromArgb(intInputValue2);
                }
                #endregion

                #region プログラム起動の設定値をセットする
                #region ｺﾝﾎﾞ項目-ﾌﾟﾛｸﾞﾗﾑ起動利用セット

                // Five program-launch rows: flag n ticks chk_prog_n. cmb_prog_jikyoku_n and
                // txt_prog_path_n below belong to the same row n.
                if (Properties.Settings.Default.chk_prog1 == "1")
                {
                    chk_prog1.Checked = true;
                }
                else
                {
                    chk_prog1.Checked = false;
                }

                if (Properties.Settings.Default.chk_prog2 == "1")
                {
                    chk_prog2.Checked = true;
                }
                else
                {
                    chk_prog2.Checked = false;
                }

                if (Properties.Settings.Default.chk_prog3 == "1")
                {
                    chk_prog3.Checked = true;
                }
                else
                {
                    chk_prog3.Checked = false;
                }

                if (Properties.Settings.Default.chk_prog4 == "1")
                {
                    chk_prog4.Checked = true;
                }
                else
                {
                    chk_prog4.Checked = false;
                }

                if (Properties.Settings.Default.chk_prog5 == "1")
                {
                    chk_prog5.Checked = true;
                }
                else
                {
                    chk_prog5.Checked = false;
                }

                // The combo text for each program row is copied verbatim.
                cmb_prog_jikyoku1.Text = Properties.Settings.Default.cmb_prog_jikyoku1;
                cmb_prog_jikyoku2.Text = Properties.Settings.Default.cmb_prog_jikyoku2;
                cmb_prog_jikyoku3.Text = Properties.Settings.Default.cmb_prog_jikyoku3;
                cmb_prog_jikyoku4.Text = Properties.Settings.Default.cmb_prog_jikyoku4;
                cmb_prog_jikyoku5.Text = Properties.Settings.Default.cmb_prog_jikyoku5;

                // Program paths are copied as stored; nothing here checks that the file exists.
                txt_prog_path1.Text = Properties.Settings.Default.txt_prog_path1;
                txt_prog_path2.Text = Properties.Settings.Default.txt_prog_path2;
                txt_prog_path3.Text = Properties.Settings.Default.txt_prog_path3;
                txt_prog_path4.Text = Properties.Settings.Default.txt_prog_path4;
                txt_prog_path5.Text = Properties.Settings.Default.txt_prog_path5;
                #endregion
                #endregion

                #region ブラウザ利用の設定値をセットする
                #region ｺﾝﾎﾞ項目-ﾌﾞﾗｳｻﾞ利用セット
                // Five browser rows laid out like the program rows: the flag, then
                // cmb_brow_jikyoku_n, then txt_brow_url_n.
                if (Properties.Settings.Default.chk_brow1 == "1")
                {
                    chk_brow1.Checked = true;
                }
                else
                {
                    chk_brow1.Checked = false;
                }

                if (Properties.Settings.Default.chk_brow2 == "1")
                {
                    chk_brow2.Checked = true;
                }
                else
                {
                    chk_brow2.Checked = false;
                }

                if (Properties.Settings.Default.chk_brow3 == "1")
                {
                    chk_brow3.Checked = true;
                }
                else
                {
                    chk_brow3.Checked = false;
                }

                if (Properties.Settings.Default.chk_brow4 == "1")
                {
                    chk_brow4.Checked = true;
                }
                else
                {
                    chk_brow4.Checked = false;
                }

                if (Properties.Settings.Default.chk_brow5 == "1")
                {
                    chk_brow5.Checked = true;
                }
                else
                {
                    chk_brow5.Checked = false;
                }

                cmb_brow_jikyoku1.Text = Properties.Settings.Default.cmb_brow_jikyoku1;
                cmb_brow_jikyoku2.Text = Properties.Settings.Default.cmb_brow_jikyoku2;
                cmb_brow_jikyoku3.Text = Properties.Settings.Default.cmb_brow_jikyoku3;
                cmb_brow_jikyoku4.Text = Properties.Settings.Default.cmb_brow_jikyoku4;
                cmb_brow_jikyoku5.Text = Properties.Settings.Default.cmb_brow_jikyoku5;

                // Browser URLs are copied verbatim, with no format check here.
                txt_brow_url1.Text = Properties.Settings.Default.txt_brow_url1;
                txt_brow_url2.Text = Properties.Settings.Default.txt_brow_url2;
                txt_brow_url3.Text = Properties.Settings.Default.txt_brow_url3;
                txt_brow_url4.Text = Properties.Settings.Default.txt_brow_url4;
                txt_brow_url5.Text = Properties.Settings.Default.txt_brow_url5;
                #endregion
                #endregion

                #region line通知のセット

                #region ユーザ指定「1-3」
                //１件目
                if (Properties.Settings.Default.Line_Tsuuchi1 == "1")
                {
                    // LINE notification rows 1 to 3 follow the "1"-only rule, matching the mail
                    // rows above.
                    chk_line_1.Checked = true;
                }
                else
                {
                    chk_line_1.Checked = false;
                }
                //２件目
                if (Properties.Settings.Default.Line_Tsuuchi2 == "1")
                {
                    chk_line_2.Checked = true;
                }
                else
                {
                    chk_line_2.Checked = false;
                }
                //３件目
                if (Properties.Settings.Default.Line_Tsuuchi3 == "1")
                {
                    chk_line_3.Checked = true;
                }
                else
                {
                    chk_line_3.Checked = false;
                }
                #endregion

                #region ｱｸｾｽﾄｰｸﾝ
                //１件目
                txt_line_access_token_1.Text = Properties.Settings.Default.Line_AccessToken1;
                //２件目
                txt_line_access_token_2.Text = Properties.Settings.Default.Line_AccessToken2;
                //３件目
                txt_line_access_token_3.Text = Properties.Settings.Default.Line_AccessToken3;
                #endregion

                #region 通知種類
                //１件目
                cmb_line_syurui_1.Text = Properties.Settings.Default.Line_Syurui1;
                // LINE notification types for rows 2 and 3, copied as text like row 1.
                cmb_line_syurui_2.Text = Properties.Settings.Default.Line_Syurui2;
                cmb_line_syurui_3.Text = Properties.Settings.Default.Line_Syurui3;
                #endregion

                #region タイトル
                //１件目
                txt_line_title.Text = Properties.Settings.Default.Line_Title;
                #endregion

                #region 通知先
                // Same mapping as the mail Oshirase choice: "1" or unknown selects all, and "2"
                // selects the kokyaku option.
                if (Properties.Settings.Default.Line_Oshirase == "1")
                {
                    rbtn_line_tsuuchi_all.Checked = true;
                    rbtn_line_tsuuchi_kokyaku.Checked = false;
                }
                else if (Properties.Settings.Default.Line_Oshirase == "2")
                {
                    rbtn_line_tsuuchi_all.Checked = false;
                    rbtn_line_tsuuchi_kokyaku.Checked = true;
                }
                else
                {
                    rbtn_line_tsuuchi_all.Checked = true;
                    rbtn_line_tsuuchi_kokyaku.Checked = false;
                }
                #endregion

                #region 通知先
                // Mirrors the mail message-method block for the LINE controls. "1" or unknown
                // selects fixed mode with the title editable, and "2" enables only the customize
                // button and lbl_line_tyakushin_2.
                if (Properties.Settings.Default.Line_chk_tsuuchi_houhou == "1")
                {
                    rbtn_line_kitei.Checked = true;
                    lbl_line_title.Enabled = true;
                    lbl_line_tyakushin_1.Enabled = true;
                    lbl_line_tyakushin_2.Enabled = false;
                    txt_line_title.Enabled = true;
                    btn_line_customize.Enabled = false;
                }
                else if (Properties.Settings.Default.Line_chk_tsuuchi_houhou == "2")
                {
                    rbtn_line_customize.Checked = true;
                    lbl_line_title.Enabled = false;
                    lbl_line_tyakushin_1.Enabled = false;
                    lbl_line_tyakushin_2.Enabled = true;
                    txt_line_title.Enabled = false;
                    btn_line_customize.Enabled = true;
                }
                else
                {
                    rbtn_line_kitei.Checked = true;
                    lbl_line_title.Enabled = true;
                    lbl_line_tyakushin_1.Enabled = true;
                    lbl_line_tyakushin_2.Enabled = false;
                    txt_line_title.Enabled = true;
                    btn_line_customize.Enabled = false;
                }
                #endregion
                #endregion

                #region 無効化要素の設定

                //稼働情報をトレイのコンテキストメニューにセット
                if (((CTI_Client)Owner).butStart.Enabled)
                {
                    // Reads the owner's start button again, the same way as the status box near
                    // the top. When offline, the tray menu item shows the offline text and is
                    // disabled; when online, it is enabled.
                    tssl_online.Text = "ｵﾌﾗｲﾝ";
                    tssl_online.Enabled = false;
                }
                else
                {
                    tssl_online.Text = "ｵﾝﾗｲﾝ";
                    tssl_online.Enabled = true;
                }

                #endregion
                // Reached only when every section above has run without throwing.
                blnRet = true;
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, with an error caption and icon; the method
                // then continues to return false.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // When false, some controls may already hold saved values while later ones still hold
            // their previous or designer values.
            return blnRet;
        }
    }
}
