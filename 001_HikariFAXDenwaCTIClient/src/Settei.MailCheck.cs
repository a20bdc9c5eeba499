/*
 * Checks the receive-mail settings of account slots 1 to 3 by logging in to the POP3 or IMAP
 * server the slot names and doing one small read. Each check method reads only its own slot's
 * controls and returns true only when the whole round trip succeeds. Failures judged to be wrong
 * account settings show a hint and call select_gamen, which then switches the form to the mail
 * account panel. select_gamen keeps exactly one of ten settings panels visible and hides the other
 * nine.
 */
using GhostscriptSharp;
using log4net;
using Microsoft.Win32;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
	public partial class Settei : Form
	{
		// 受信メールアカウントチェック
		private bool inp_mail_check_1()
		{
			// Stays false unless the try block runs to the end, so every catch path returns false.
			bool ret = false;
			// Set only for errors read as wrong account settings; when set, the finally block
			// shows the settings hint and jumps to the mail account panel.
			bool err_flag = false;

			// The catch (Exception) below swallows anything the try throws, so control always
			// reaches the cursor reset after the finally block.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// A checked SSL box gives SslOnConnect, which starts TLS at once on connect. An
				// unchecked box gives None, a plain connection with no STARTTLS upgrade.
				MailKit.Security.SecureSocketOptions imap_ssl = MailKit.Security.SecureSocketOptions.None;
				if (this.Chk_RecvMail_SSL_1.Checked == true)
				{
					imap_ssl = MailKit.Security.SecureSocketOptions.SslOnConnect;
				}

				// The match is against full-width text. Any other value, including an empty combo
				// box, takes the IMAP branch.
				if (Cmb_AccountKbn_1.Text == "ＰＯＰ３")
				{
					using (var client = new MailKit.Net.Pop3.Pop3Client())
					{
						lock (client.SyncRoot)
						{
							//SSLはSslOnConnectにしないとエラー発生
							client.Connect(Txt_RecvMail_SvrAddr_1.Text, int.Parse(Txt_RecvMail_SvrPort_1.Text), imap_ssl);
							// Removing XOAUTH2 keeps Authenticate with a plain password from
							// choosing the OAuth2 token mechanism when the server offers it.
							client.AuthenticationMechanisms.Remove("XOAUTH2");
							client.Authenticate(Txt_Account_1.Text, Txt_MPasswd_1.Text);

							// Fetching message 0 proves retrieval works. An empty mailbox skips
							// the fetch, so a correct account with zero messages still passes. The
							// fetched message is discarded.
							if (client.Count > 0)
							{
								MimeMessage message = client.GetMessage(0);
							}
							// Disconnect(true) sends the protocol's logout command before the
							// using block disposes the client.
							client.Disconnect(true);
						}
					}
				}
				else
				{
					using (var client = new MailKit.Net.Imap.ImapClient())
					{
						lock (client.SyncRoot)
						{
							// int.Parse throws FormatException on an empty or non-numeric port,
							// for example "abc". That lands in the generic catch, shows its raw
							// message and leaves err_flag false, so the panel does not switch.
							client.Connect(Txt_RecvMail_SvrAddr_1.Text, int.Parse(Txt_RecvMail_SvrPort_1.Text), imap_ssl);
							client.AuthenticationMechanisms.Remove("XOAUTH2");
							//IMAPログインIDが入力されている場合はそのアカウントでチェックする
							if (!string.IsNullOrEmpty(txt_imap_account_1.Text))
							{
								client.Authenticate(txt_imap_account_1.Text, Txt_MPasswd_1.Text);
							}
							else
							{
								client.Authenticate(Txt_Account_1.Text, Txt_MPasswd_1.Text);
							}

							//メールボックス(受信トレイの関係)のチェック
							MailKit.IMailFolder MBox = client.GetFolder(client.PersonalNamespaces[0]);
							// PersonalNamespaces[0] throws if the server reports no personal
							// namespace, and that error also goes to the generic catch.
							// GetSubfolders(false) lists all subfolders, not just subscribed ones.
							// The list is unused; the call only proves that folder listing works
							// after login.
							IEnumerable<MailKit.IMailFolder> MList = MBox.GetSubfolders(false);
							client.Disconnect(true);
						}
					}
				}
				// Reached only when connect, login and the read probe all finish without throwing.
				ret = true;
			}
			catch (MailKit.CommandException)		//POP3、IMAPコマンドでのエラー
			{
				// Each MailKit-specific catch below only sets the flag. The single user message
				// for all of them is shown in the finally block.
				err_flag = true;
			}
			catch (MailKit.FolderNotFoundException)	//フォルダアクセスで見つからないエラー
			{
				err_flag = true;
			}
			catch (MailKit.FolderNotOpenException)	//フォルダアクセスで開けないエラー
			{
				err_flag = true;
			}
			catch (MailKit.MessageNotFoundException)	//メッセージアクセスで見つからないエラー
			{
				err_flag = true;
			}
			catch (MailKit.ProtocolException)	//メール認証プロトコルエラー
			{
				err_flag = true;
			}
			catch (MailKit.ServiceNotAuthenticatedException)	//認証前アクセスエラー
			{
				err_flag = true;
			}
			catch (MailKit.ServiceNotConnectedException)	//未接続アクセスエラー
			{
				err_flag = true;
			}
			catch (MailKit.Security.AuthenticationException)	//認証時エラー
			{
				err_flag = true;
			}
			catch (Exception ex)
			{
				// FAX受信メールのホスト名解決エラー
				if (ex.Message.IndexOf("そのようなホストは不明です") >= 0)
				{
					// Host-not-found is detected by searching the exception text for a fixed
					// Japanese phrase. A message worded otherwise, such as one in another
					// language, falls to the else branch. When this branch matches, the user sees
					// two dialogs: this one, then the settings hint from finally.
					Logs_MessageBox.Show("受信メールサーバーが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					err_flag = true;
				}
				// FAX受信メールサーバー呼び出しエラー
				else
				{
					// Every other unexpected error only shows its raw message. err_flag stays
					// false, so the user is left on the current panel.
					Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				// Runs on success as well, but err_flag is false then and nothing happens.
				if (err_flag == true)
				{
					Logs_MessageBox.Show("メールアカウント設定に誤りがあります。\r\n設定が正しいか確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// The panel is shown first. The list selection is then set to the same title
					// so the selector matches the visible panel.
					select_gamen("メールアカウント設定");
					this.lst_selector.SelectedItem = "メールアカウント設定";
				}
			}
			Cursor.Current = Cursors.Default;

			return ret;
		}

		private bool inp_mail_check_2()
		{
			// Same flow as inp_mail_check_1, reading only the slot-2 controls (SSL box, account
			// type, server, port, account, IMAP login ID, password).
			bool ret = false;
			bool err_flag = false;

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				MailKit.Security.SecureSocketOptions imap_ssl = MailKit.Security.SecureSocketOptions.None;
				if (this.Chk_RecvMail_SSL_2.Checked == true)
				{
					// Same mapping as slot 1: SslOnConnect when checked, otherwise a plain
					// connection.
					imap_ssl = MailKit.Security.SecureSocketOptions.SslOnConnect;
				}

				if (Cmb_AccountKbn_2.Text == "ＰＯＰ３")
				{
					using (var client = new MailKit.Net.Pop3.Pop3Client())
					{
						lock (client.SyncRoot)
						{
							//SSLはSslOnConnectにしないとエラー発生
							client.Connect(Txt_RecvMail_SvrAddr_2.Text, int.Parse(Txt_RecvMail_SvrPort_2.Text), imap_ssl);
							client.AuthenticationMechanisms.Remove("XOAUTH2");
							client.Authenticate(Txt_Account_2.Text, Txt_MPasswd_2.Text);

							// An empty slot-2 mailbox skips the fetch and still passes.
							if (client.Count > 0)
							{
								MimeMessage message = client.GetMessage(0);
							}
							client.Disconnect(true);
						}
					}
				}
				else
				{
					using (var client = new MailKit.Net.Imap.ImapClient())
					{
						lock (client.SyncRoot)
						{
							// A bad port in slot 2 also throws FormatException into the generic
							// catch, without a panel switch.
							client.Connect(Txt_RecvMail_SvrAddr_2.Text, int.Parse(Txt_RecvMail_SvrPort_2.Text), imap_ssl);
							client.AuthenticationMechanisms.Remove("XOAUTH2");
							//IMAPログインIDが入力されている場合はそのアカウントでチェックする
							if (!string.IsNullOrEmpty(txt_imap_account_2.Text))
							{
								client.Authenticate(txt_imap_account_2.Text, Txt_MPasswd_2.Text);
							}
							else
							{
								client.Authenticate(Txt_Account_2.Text, Txt_MPasswd_2.Text);
							}

							//メールボックス(受信トレイの関係)のチェック
							MailKit.IMailFolder MBox = client.GetFolder(client.PersonalNamespaces[0]);
							// Same folder-listing probe as slot 1. It needs PersonalNamespaces to
							// have at least one entry.
							IEnumerable<MailKit.IMailFolder> MList = MBox.GetSubfolders(false);
							client.Disconnect(true);
						}
					}
				}
				ret = true;
			}
			catch (MailKit.CommandException)        //POP3、IMAPコマンドでのエラー
			{
				err_flag = true;
			}
			catch (MailKit.FolderNotFoundException) //フォルダアクセスで見つからないエラー
			{
				err_flag = true;
			}
			catch (MailKit.FolderNotOpenException)  //フォルダアクセスで開けないエラー
			{
				err_flag = true;
			}
			catch (MailKit.MessageNotFoundException)    //メッセージアクセスで見つからないエラー
			{
				err_flag = true;
			}
			catch (MailKit.ProtocolException)   //メール認証プロトコルエラー
			{
				err_flag = true;
			}
			catch (MailKit.ServiceNotAuthenticatedException)    //認証前アクセスエラー
			{
				err_flag = true;
			}
			catch (MailKit.ServiceNotConnectedException)    //未接続アクセスエラー
			{
				err_flag = true;
			}
			catch (MailKit.Security.AuthenticationException)    //認証時エラー
			{
				err_flag = true;
			}
			catch (Exception ex)
			{
				// FAX受信メールのホスト名解決エラー
				if (ex.Message.IndexOf("そのようなホストは不明です") >= 0)
				{
					// Same message-text test as slot 1. A match shows this dialog and then the
					// settings hint.
					Logs_MessageBox.Show("受信メールサーバーが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					err_flag = true;
				}
				// FAX受信メールサーバー呼び出しエラー
				else
				{
					Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				// On failure this jumps to the shared mail account panel, the same one slot 1
				// uses.
				if (err_flag == true)
				{
					Logs_MessageBox.Show("メールアカウント設定に誤りがあります。\r\n設定が正しいか確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					select_gamen("メールアカウント設定");
					this.lst_selector.SelectedItem = "メールアカウント設定";
				}
			}
			Cursor.Current = Cursors.Default;

			return ret;
		}

		private bool inp_mail_check_3()
		{
			// Same flow again, reading only the slot-3 controls.
			bool ret = false;
			bool err_flag = false;

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				MailKit.Security.SecureSocketOptions imap_ssl = MailKit.Security.SecureSocketOptions.None;
				if (this.Chk_RecvMail_SSL_3.Checked == true)
				{
					imap_ssl = MailKit.Security.SecureSocketOptions.SslOnConnect;
				}

				if (Cmb_AccountKbn_3.Text == "ＰＯＰ３")
				{
					using (var client = new MailKit.Net.Pop3.Pop3Client())
					{
						lock (client.SyncRoot)
						{
							//SSLはSslOnConnectにしないとエラー発生
							client.Connect(Txt_RecvMail_SvrAddr_3.Text, int.Parse(Txt_RecvMail_SvrPort_3.Text), imap_ssl);
							client.AuthenticationMechanisms.Remove("XOAUTH2");
							client.Authenticate(Txt_Account_3.Text, Txt_MPasswd_3.Text);

							// An empty slot-3 mailbox skips the fetch and still passes.
							if (client.Count > 0)
							{
								MimeMessage message = client.GetMessage(0);
							}
							client.Disconnect(true);
						}
					}
				}
				else
				{
					using (var client = new MailKit.Net.Imap.ImapClient())
					{
						lock (client.SyncRoot)
						{
							// Slot 3's port parse fails the same way: the raw message is shown and
							// err_flag stays false.
							client.Connect(Txt_RecvMail_SvrAddr_3.Text, int.Parse(Txt_RecvMail_SvrPort_3.Text), imap_ssl);
							client.AuthenticationMechanisms.Remove("XOAUTH2");
							//IMAPログインIDが入力されている場合はそのアカウントでチェックする
							if (!string.IsNullOrEmpty(txt_imap_account_3.Text))
							{
								client.Authenticate(txt_imap_account_3.Text, Txt_MPasswd_3.Text);
							}
							else
							{
								client.Authenticate(Txt_Account_3.Text, Txt_MPasswd_3.Text);
							}

							//メールボックス(受信トレイの関係)のチェック
							MailKit.IMailFolder MBox = client.GetFolder(client.PersonalNamespaces[0]);
							// The subfolder result is unused; only the absence of an exception
							// matters.
							IEnumerable<MailKit.IMailFolder> MList = MBox.GetSubfolders(false);
							client.Disconnect(true);
						}
					}
				}
				ret = true;
			}
			catch (MailKit.CommandException)        //POP3、IMAPコマンドでのエラー
			{
				err_flag = true;
			}
			catch (MailKit.FolderNotFoundException) //フォルダアクセスで見つからないエラー
			{
				err_flag = true;
			}
			catch (MailKit.FolderNotOpenException)  //フォルダアクセスで開けないエラー
			{
				err_flag = true;
			}
			catch (MailKit.MessageNotFoundException)    //メッセージアクセスで見つからないエラー
			{
				err_flag = true;
			}
			catch (MailKit.ProtocolException)   //メール認証プロトコルエラー
			{
				err_flag = true;
			}
			catch (MailKit.ServiceNotAuthenticatedException)    //認証前アクセスエラー
			{
				err_flag = true;
			}
			catch (MailKit.ServiceNotConnectedException)    //未接続アクセスエラー
			{
				err_flag = true;
			}
			catch (MailKit.Security.AuthenticationException)    //認証時エラー
			{
				err_flag = true;
			}
			catch (Exception ex)
			{
				// FAX受信メールのホスト名解決エラー
				if (ex.Message.IndexOf("そのようなホストは不明です") >= 0)
				{
					// Host-not-found for slot 3 also sets err_flag, so the settings hint follows
					// this dialog.
					Logs_MessageBox.Show("受信メールサーバーが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					err_flag = true;
				}
				// FAX受信メールサーバー呼び出しエラー
				else
				{
					Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				// On failure slot 3 jumps to the same mail account panel as slots 1 and 2.
				if (err_flag == true)
				{
					Logs_MessageBox.Show("メールアカウント設定に誤りがあります。\r\n設定が正しいか確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					select_gamen("メールアカウント設定");
					this.lst_selector.SelectedItem = "メールアカウント設定";
				}
			}
			Cursor.Current = Cursors.Default;

			return ret;
		}

		private void select_gamen(string title)
		{
			// Each case sets all ten panels' Visible flags, so exactly one panel ends up shown
			// whatever was visible before. Titles must match the case strings exactly. The three
			// check methods above pass "メールアカウント設定".
			switch (title)
			{
				case "接続設定":
					this.pan_setsuzoku.Visible = true;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
				case "ポップアップ表示方法":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = true;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
				// The target of every failed account check in this file.
				case "メールアカウント設定":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = true;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
				case "着信時の通知方法":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = true;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
				case "着信時メール通知":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = true;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
				case "着信時LINE通知":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = true;
					this.pan_mainte.Visible = false;
					break;
				case "電話番号検索サイト":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = true;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
				case "着信時プログラム起動":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = true;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
				case "着信時ブラウザ起動":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = true;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
				case "メンテナンス":
					this.pan_setsuzoku.Visible = false;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = true;
					break;
				// An unmatched title, including an empty string, shows the connection panel, the
				// same result as the "接続設定" case.
				default:
					this.pan_setsuzoku.Visible = true;
					 this.pan_popup.Visible = false;
					this.pan_mail_account.Visible = false;
					this.pan_tyakushin_tsuchi.Visible = false;
					this.pan_mail_fax_tsuuchi.Visible = false;
					this.pan_tel_kensaku.Visible = false;
					this.pan_program.Visible = false;
					this.pan_browser.Visible = false;
					this.pan_line_fax_tsuuchi.Visible = false;
					this.pan_mainte.Visible = false;
					break;
			}
		}               //select_gamen
	}
}
