/*
 * Opens mail stored for the second and third mail accounts, places the form on the primary screen,
 * tracks edits and deletions in the customer grid, and pulls data from the CTI server into the
 * local SQL Server CE database and local folders. A click on a mail row connects over POP3 or
 * IMAP, depending on the account settings. It then saves the message as an .eml file under the
 * user's Documents folder and opens that file through the shell. A cached file skips the server
 * download. The sync button asks Yes, No or Cancel: Yes shows the WCF_Connect dialog, while No
 * copies the customer shown in txt_id, step by step, and then mirrors that customer's files and
 * the FAX files. server_douki_callback runs afterwards unless a step fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Media;

using System.Net.Sockets;
using System.Runtime.InteropServices;

using System.Data.SqlServerCe;

using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

using Microsoft.VisualBasic;

using MailKit;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MimeKit;
using System.Web.Security;
using static Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {
        #region メール受信	

        #region ｎ件目

        /// <summary>
        /// Handles clicks in the second account's mail history grid, and only the "本文" column does
        /// anything. In POP3 mode the row's UID cell is compared with each message's Message-Id. In
        /// IMAP mode it must be a numeric IMAP UID, and the MAILBOX cell names the folder it came
        /// from.
        /// </summary>
        private void dgv_ichiran_mail2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    // A setting of "1" selects SslOnConnect. Any other value, including empty,
                    // connects with SecureSocketOptions.None, not with automatic negotiation.
                    MailKit.Security.SecureSocketOptions sslios = MailKit.Security.SecureSocketOptions.None;
                    if (Properties.Settings.Default.RecvSvr_SSL2 == "1")
                    {
                        sslios = MailKit.Security.SecureSocketOptions.SslOnConnect;
                    }

                    // "1" selects POP3. Every other value, including an empty setting, takes the
                    // IMAP branch.
                    if (Properties.Settings.Default.AccountKbn2 == "1")
                    {
                        using (var pop = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (pop.SyncRoot)
                            {
                                // Int32.Parse throws FormatException when the port setting is not
                                // numeric, and the outer catch shows its message.
                                pop.Connect(Properties.Settings.Default.RecvSvr_Addr2, Int32.Parse(Properties.Settings.Default.RecvSvr_Port2), sslios);
                                // Removing XOAUTH2 keeps MailKit from choosing OAuth, so
                                // Authenticate uses the stored account name and password.
                                pop.AuthenticationMechanisms.Remove("XOAUTH2");
                                pop.Authenticate(Properties.Settings.Default.AccountNM2, Properties.Settings.Default.MPasswd2);

                                string myDoument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                // POP3 messages are always cached in the INBOX subfolder. WriteTo
                                // needs this folder to exist, and a missing folder raises an
                                // exception that the outer catch reports.
                                string recievedInboxPath = myDoument + @"\Hikari FAX Denwa CTI Client\mail2\INBOX\";
                                // The cache key is the UID cell text plus ".eml". If that file
                                // already exists, the server is not searched again and the cached
                                // copy is opened directly.
                                if (!File.Exists(recievedInboxPath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    // POP3 is searched by downloading every message from index 0
                                    // to Count-1 and comparing Message-Ids, so the time grows with
                                    // the mailbox size. That is why the wait cursor is shown. If
                                    // nothing matches, no file is written, and the Process.Start
                                    // below raises an error that the outer catch reports.
                                    for (int i = 0; i < pop.Count; i++)
                                    {
                                        MimeMessage message = pop.GetMessage(i);
                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            message.WriteTo(recievedInboxPath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                        }
                                    }
                                    Cursor.Current = Cursors.Default;
                                }

                                // Process.Start with a file path hands the .eml to whatever
                                // application the shell associates with that extension.
                                System.Diagnostics.Process.Start(recievedInboxPath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");



                                // Sends QUIT before the using block disposes the client.
                                pop.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        using (var imap = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (imap.SyncRoot)
                            {
                                imap.Connect(Properties.Settings.Default.RecvSvr_Addr2, Int32.Parse(Properties.Settings.Default.RecvSvr_Port2), sslios);
                                imap.AuthenticationMechanisms.Remove("XOAUTH2");
                                // The IMAP login name is IMAP4_AccountNM2 when it is set,
                                // otherwise AccountNM2. The password is MPasswd2 in both cases.
                                imap.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM2) ? Properties.Settings.Default.AccountNM2 : Properties.Settings.Default.IMAP4_AccountNM2, Properties.Settings.Default.MPasswd2);

                                long uid = 0;
                                // A UID that does not parse as a long stops the handler after the
                                // message box. The using block still disposes the client, although
                                // Disconnect is never called.
                                if (!long.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                // An empty MAILBOX cell skips both the fetch and the open, and
                                // only disconnects.
                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    string myDoument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    // The local folder is the MAILBOX name with "/" replaced by
                                    // "_". For example, "INBOX/Sent" is stored under
                                    // mail2\INBOX_Sent\, while "INBOX.Sent" keeps its name.
                                    string recieved_filePath = myDoument + @"\Hikari FAX Denwa CTI Client\mail2\" +
                                        dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + @"\";
                                    if (!File.Exists(recieved_filePath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                    {
                                        // Only INBOX and the six sent-folder names listed below
                                        // are fetched. For any other mailbox nothing is written,
                                        // so the open below works only if the file was cached
                                        // earlier.
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            case "INBOX":
                                                imap.Inbox.Open(FolderAccess.ReadOnly);
                                                // The UID round-trips through long, so a cell of
                                                // "0123" becomes "123" before UniqueId.Parse. A UID
                                                // that is no longer on the server ends in the
                                                // MessageNotFoundException handler.
                                                MimeMessage message = imap.Inbox.GetMessage(UniqueId.Parse(uid.ToString()));
                                                message.WriteTo(recieved_filePath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;
                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":
                                                // Sent folders are looked up under the first
                                                // personal namespace, using the full MAILBOX text as
                                                // the subfolder name. They are opened read-only,
                                                // like the inbox.
                                                IMailFolder personal = imap.GetFolder(imap.PersonalNamespaces[0]);
                                                IMailFolder sent = personal.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sent.Open(FolderAccess.ReadOnly);
                                                MimeMessage message2 = sent.GetMessage(UniqueId.Parse(uid.ToString()));
                                                message2.WriteTo(recieved_filePath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;
                                        }
                                    }

                                    // Opens either the cached file or the one just written. This
                                    // runs even when the file existed before the click.
                                    System.Diagnostics.Process.Start(recieved_filePath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                }
                                imap.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                // Raised when the message is neither cached locally nor found on the server. It is
                // shown as a warning with steps to clear and rebuild the mail history, instead of
                // the raw exception text.
                Logs_MessageBox.Show(
                    "メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n" +
                    "\r\n" +
                    "【対処方法】\r\n" +
                    "　１．メール履歴表示画面を開きます。\r\n" +
                    "　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n" +
                    "　３．ひかりFAX電話CTIを再起動してください。\r\n" +
                    "　４．再起動後、メール履歴が再構築されます。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Connection, authentication, parsing and file errors all end here with the
                // exception text.
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion


        #region ｍ件目

        /// <summary>
        /// Follows the same flow as dgv_ichiran_mail2_CellContentClick, but with the account-3
        /// settings and the mail3 cache folder, so the two handlers need to be changed together.
        /// </summary>
        private void dgv_ichiran_mail3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    MailKit.Security.SecureSocketOptions sslios = MailKit.Security.SecureSocketOptions.None;
                    if (Properties.Settings.Default.RecvSvr_SSL3 == "1")
                    {
                        sslios = MailKit.Security.SecureSocketOptions.SslOnConnect;
                    }

                    if (Properties.Settings.Default.AccountKbn3 == "1")
                    {
                        using (var pop = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (pop.SyncRoot)
                            {
                                pop.Connect(Properties.Settings.Default.RecvSvr_Addr3, Int32.Parse(Properties.Settings.Default.RecvSvr_Port3), sslios);
                                pop.AuthenticationMechanisms.Remove("XOAUTH2");
                                pop.Authenticate(Properties.Settings.Default.AccountNM3, Properties.Settings.Default.MPasswd3);

                                string myDoument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                // Account 3 POP3 messages are cached under mail3\INBOX, separate
                                // from account 2's cache.
                                string recievedInboxPath = myDoument + @"\Hikari FAX Denwa CTI Client\mail3\INBOX\";
                                if (!File.Exists(recievedInboxPath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    for (int i = 0; i < pop.Count; i++)
                                    {
                                        MimeMessage message = pop.GetMessage(i);
                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            message.WriteTo(recievedInboxPath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                        }
                                    }
                                    Cursor.Current = Cursors.Default;
                                }

                                System.Diagnostics.Process.Start(recievedInboxPath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");



                                pop.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        using (var imap = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (imap.SyncRoot)
                            {
                                imap.Connect(Properties.Settings.Default.RecvSvr_Addr3, Int32.Parse(Properties.Settings.Default.RecvSvr_Port3), sslios);
                                imap.AuthenticationMechanisms.Remove("XOAUTH2");
                                // IMAP4_AccountNM3 overrides AccountNM3 only when it is non-empty.
                                imap.Authenticate(string.IsNullOrEmpty(Properties.Settings.Default.IMAP4_AccountNM3) ? Properties.Settings.Default.AccountNM3 : Properties.Settings.Default.IMAP4_AccountNM3, Properties.Settings.Default.MPasswd3);

                                long uid = 0;
                                if (!long.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    string myDoument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    // The MAILBOX "/" to "_" mapping matches the account-2
                                    // handler, so cached file names follow the same rule.
                                    string recieved_filePath = myDoument + @"\Hikari FAX Denwa CTI Client\mail3\" +
                                        dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + @"\";
                                    if (!File.Exists(recieved_filePath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                    {
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            case "INBOX":
                                                imap.Inbox.Open(FolderAccess.ReadOnly);
                                                MimeMessage message = imap.Inbox.GetMessage(UniqueId.Parse(uid.ToString()));
                                                message.WriteTo(recieved_filePath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;
                                            case "INBOX.Sent":
                                            case "INBOX.Sent Items":
                                            case "INBOX/Sent":
                                            case "INBOX/Sent Items":
                                            case "Sent":
                                            case "Sent Items":
                                                IMailFolder personal = imap.GetFolder(imap.PersonalNamespaces[0]);
                                                IMailFolder sent = personal.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sent.Open(FolderAccess.ReadOnly);
                                                MimeMessage message2 = sent.GetMessage(UniqueId.Parse(uid.ToString()));
                                                message2.WriteTo(recieved_filePath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;
                                        }
                                    }

                                    System.Diagnostics.Process.Start(recieved_filePath + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");

                                }
                                imap.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                Logs_MessageBox.Show(
                    "メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n" +
                    "\r\n" +
                    "【対処方法】\r\n" +
                    "　１．メール履歴表示画面を開きます。\r\n" +
                    "　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n" +
                    "　３．ひかりFAX電話CTIを再起動してください。\r\n" +
                    "　４．再起動後、メール履歴が再構築されます。", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion


        #endregion


        /// <summary>
        /// Moves the form to one of five spots in the primary screen's working area, keeping its
        /// size. For example, with a working area of 1920x1040 and a form of 400x300, "0" gives
        /// (960-200, 520-150) = (760, 370), "1" gives (1520, 740) and "2" gives (1520, 7).
        /// </summary>
        void set_form_position(string posi)
        {
            try
            {
                int dcH = Screen.PrimaryScreen.WorkingArea.Width;//デスクトップ
                int dcV = Screen.PrimaryScreen.WorkingArea.Height;//デスクトップ
                int bgH = this.Width;//フォーム
                int bgV = this.Height;//フォーム

                int auH, auV;
                // Top placements ("2" and "3") use ftBor as their Y position instead of 0.
                int ftBor = 7;

                switch (posi)
                {
                    // Integer division truncates, so centring a form with an odd width can leave
                    // it one pixel off.
                    case "0"://中央
                        auH = dcH / 2 - bgH / 2;
                        auV = dcV / 2 - bgV / 2;
                        break;
                    case "1"://右下
                        auH = dcH - bgH;
                        auV = dcV - bgV;
                        break;
                    case "2"://右上
                        auH = dcH - bgH;
                        auV = ftBor;
                        break;
                    case "3"://左上
                        auH = 0;
                        auV = ftBor;
                        break;
                    case "4"://左下
                        auH = 0;
                        auV = dcV - bgV;
                        break;
                    // Unknown codes, including null or empty, fall back to centring, the same as
                    // "0".
                    default:
                        auH = dcH / 2 - bgH / 2;
                        auV = dcV / 2 - bgV / 2;
                        break;
                }

                Rectangle dsB = new Rectangle(
                        auH,
                        auV,
                        bgH,
                        bgV
                    );
                // DesktopBounds sets the position and size in one assignment, and the size passed
                // in is the form's current size.
                this.DesktopBounds = dsB;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 履歴-顧客一覧

        /// <summary>
        /// Marks a customer row as edited by writing "1" into column 4 when a cell in columns 1 to
        /// 3 changes. Writing column 4 raises this event again, but the range check returns, so the
        /// marking does not loop.
        /// </summary>
        private void dgv_ichiran_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for header cells, and those are ignored along with the other
                // columns.
                if ((e.ColumnIndex < 1 || e.ColumnIndex > 3) || e.RowIndex < 0 || e.RowIndex > dgv_ichiran.Rows.Count)
                {
                    return;
                }
                dgv_ichiran.Rows[e.RowIndex].Cells[4].Value = "1";//編集時の変更フラグ

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgv_ichiran_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Records the column 0 value of each row the user deletes in del_list before the row
            // leaves the grid. Deletions made by code do not raise this event.
            del_list.Add(e.Row.Cells[0].Value.ToString());
        }

        #endregion

        #region 同期

        /// <summary>
        /// Asks whether to sync everything (Yes), only the customer in txt_id (No), or nothing
        /// (Cancel). It runs only when fps.butStart is disabled.
        /// </summary>
        private void btn_douki_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult r = Logs_MessageBox.Show(
                "CTIサーバーと全てのデータの同期処理を行いますか？\r\n" +
                "\r\n" +
                "　　全てのデータを同期する　　⇒　「はい」\r\n" +
                "　表示中の１件のみ同期する　⇒　「いいえ」",
                "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel returns before any server or database work.
                if (r == DialogResult.Cancel)
                {
                    return;
                }

                // When fps.butStart is enabled, no sync is attempted and the else branch reports
                // that the CTI server could not be reached.
                if (!fps.butStart.Enabled)
                {
                    // OK is also accepted as "all", although a YesNoCancel box does not return it.
                    if (r == DialogResult.Yes || r == DialogResult.OK)//全て同期する。
                    {
                        // The null check keeps a second WCF_Connect dialog from opening. The field
                        // is cleared again once the modal dialog has been closed and disposed.
                        if (fwcf == null)
                        {
                            fwcf = new WCF_Connect();
                            fwcf.ShowDialog(this);
                            fwcf.Close();
                            fwcf.Dispose();
                            fwcf = null;
                        }
                    }
                    else if (r == DialogResult.No)//１件のみ
                    {
                        // The one-record path works only on the customer id in txt_id.Text.
                        Cursor.Current = Cursors.WaitCursor;

                        // Customer, handling history and status are copied in that order, and a
                        // false result stops the remaining steps, the file mirroring and
                        // server_douki_callback. The customer step commits its own transaction, so
                        // its changes stay even if a later step fails.
                        if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                        {
                            if (!One_CopyData_kokyaku_from_Server_to_CurrentDB())
                            {
                                Cursor.Current = Cursors.Default;
                                return;
                            }

                            if (!One_CopyData_taiou_rireki_from_Server_to_CurrentDB())
                            {
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                            if (!One_CopyData_status_from_Server_to_CurrentDB())
                            {
                                Cursor.Current = Cursors.Default;
                                return;

                            }
                        }


                        // Filled by ref by the FAX step. It stays null when FAX sync is off or the
                        // step leaves it unset, and the FAX file loop then does nothing.
                        string[] faxfilelist = null;
                        if (Properties.Settings.Default.cmb_douki_fax == "同期する")
                        {
                            if (!One_CopyData_faxRireki_from_Server_to_CurrentDB(ref faxfilelist))
                            {
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                        }

                        CtiServerDB cls = new CtiServerDB();
                        // Without a proxy the file mirroring is skipped without a message, but
                        // server_douki_callback still runs.
                        if (cls.proxy != null)
                        {
                            Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference.ItemInfo item = cls.proxy.GetItem();
                            // The server's documents path builds the server-side folder paths, and
                            // myDoument2 is the local equivalent.
                            string myDoument = item.MyDocument;
                            string myDoument2 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                            if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                            {
                                // Files belong to a customer by name prefix. For example, id "123"
                                // gives "123*.*", which matches every file whose name starts with
                                // 123.
                                string searchpattern = txt_id.Text + "*.*";

                                string[] server_picturefilelist = cls.proxy.get_fileList(myDoument + @"\Hikari FAX Denwa CTI\picture", searchpattern);//顧客の画像
                                string[] server_tegakifilelist = cls.proxy.get_fileList(myDoument + @"\Hikari FAX Denwa CTI\tegaki", searchpattern);//顧客の手書き
                                string[] server_gazoutempfilelist = cls.proxy.get_fileList(myDoument + @"\Hikari FAX Denwa CTI\gazoutemp", searchpattern);//顧客の画像一時
                                string[] server_pdffilelist = cls.proxy.get_fileList(myDoument + @"\Hikari FAX Denwa CTI\pdf", searchpattern);//顧客のpdf

                                // Directory.GetFiles throws when a local folder is missing, and
                                // the outer catch then reports it before any files are touched.
                                string[] client_picturefilelist = Directory.GetFiles(myDoument2 + @"\Hikari FAX Denwa CTI Client\picture", searchpattern);//顧客の画像
                                string[] client_tegakifilelist = Directory.GetFiles(myDoument2 + @"\Hikari FAX Denwa CTI Client\tegaki", searchpattern);//顧客の手書き
                                string[] client_gazoutempfilelist = Directory.GetFiles(myDoument2 + @"\Hikari FAX Denwa CTI Client\gazoutemp", searchpattern);//顧客の画像一時
                                string[] client_pdffilelist = Directory.GetFiles(myDoument2 + @"\Hikari FAX Denwa CTI Client\pdf", searchpattern);//顧客のpdf

                                string client_path_picture = myDoument2 + @"\Hikari FAX Denwa CTI Client\picture";
                                string client_path_tegaki = myDoument2 + @"\Hikari FAX Denwa CTI Client\tegaki";
                                string client_path_gazoutemp = myDoument2 + @"\Hikari FAX Denwa CTI Client\gazoutemp";
                                string client_path_pdf = myDoument2 + @"\Hikari FAX Denwa CTI Client\pdf";


                                //顧客の画像
                                foreach (string filename in client_picturefilelist)
                                {
                                    // Local files for the customer are deleted before the server
                                    // copies are downloaded. Files removed on the server therefore
                                    // disappear locally, and local-only files are lost as well.
                                    File.Delete(filename);
                                }
                                foreach (string filename in server_picturefilelist)
                                {
                                    // get_fileList returns server paths, and each one is requested
                                    // as given. The local name keeps only the file-name part.
                                    using (System.IO.Stream stream = cls.proxy.GetStream(filename))
                                    {
                                        DownloadFileTo(stream, client_path_picture + @"\" + Path.GetFileName(filename));
                                        stream.Close();
                                        stream.Dispose();
                                    }
                                }

                                //顧客の手書き
                                foreach (string filename in client_tegakifilelist)
                                {
                                    File.Delete(filename);
                                }
                                foreach (string filename in server_tegakifilelist)
                                {
                                    using (System.IO.Stream stream = cls.proxy.GetStream(filename))
                                    {
                                        DownloadFileTo(stream, client_path_tegaki + @"\" + Path.GetFileName(filename));
                                        stream.Close();
                                        stream.Dispose();
                                    }
                                }

                                //顧客の画像一時
                                foreach (string filename in client_gazoutempfilelist)
                                {
                                    File.Delete(filename);
                                }
                                foreach (string filename in server_gazoutempfilelist)
                                {
                                    using (System.IO.Stream stream = cls.proxy.GetStream(filename))
                                    {
                                        DownloadFileTo(stream, client_path_gazoutemp + @"\" + Path.GetFileName(filename));
                                        stream.Close();
                                        stream.Dispose();
                                    }
                                }

                                //顧客のpdf
                                foreach (string filename in client_pdffilelist)
                                {
                                    File.Delete(filename);
                                }
                                foreach (string filename in server_pdffilelist)
                                {
                                    using (System.IO.Stream stream = cls.proxy.GetStream(filename))
                                    {
                                        DownloadFileTo(stream, client_path_pdf + @"\" + Path.GetFileName(filename));
                                        stream.Close();
                                        stream.Dispose();
                                    }
                                }
                            }

                            if (Properties.Settings.Default.cmb_douki_fax == "同期する")
                            {
                                //FAX画像
                                string client_path_fax = myDoument2 + @"\Hikari FAX Denwa CTI Client\fax";

                                if (faxfilelist != null)
                                {
                                    // Normalising to a full path with exactly one trailing
                                    // separator makes the prefix test below compare whole folder
                                    // names. For example, "...\fax\" does not match
                                    // "...\faxold\a.tif".
                                    string client_path_fax_full = Path.GetFullPath(client_path_fax).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                    foreach (string filename in faxfilelist)
                                    {
                                        // The entry is appended without a separator, so it is
                                        // expected to start with one, e.g. "\a.tif" becomes
                                        // "...\fax\a.tif". GetFullPath resolves ".." segments, so
                                        // "\..\x" becomes "...\Client\x" and is skipped by the
                                        // check below.
                                        string client_file_fax = Path.GetFullPath(client_path_fax + filename);
                                        if (!client_file_fax.StartsWith(client_path_fax_full, StringComparison.OrdinalIgnoreCase))
                                        {
                                            continue;
                                        }
                                        // File.Delete does nothing when the file is absent.
                                        // Deleting first means DownloadFileTo starts with an empty
                                        // file.
                                        File.Delete(client_file_fax);
                                        // The server path is built the same way, from the server's
                                        // documents path, the fax folder and the entry.
                                        using (System.IO.Stream stream = cls.proxy.GetStream(myDoument + @"\Hikari FAX Denwa CTI\fax" + filename))
                                        {
                                            DownloadFileTo(stream, client_file_fax);
                                            stream.Close();
                                            stream.Dispose();
                                        }
                                    }
                                }

                            }

                            // Closes the server connection used for the file transfers.
                            cls.close();
                        }
                    }
                    // Runs after both the Yes path and a completed No path.
                    server_douki_callback();//情報取得
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    Logs_MessageBox.Show("CTIサーバーへ接続できなかったため、データ同期処理は失敗しました。", "エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Copies a stream to a file in 1024-byte chunks until Read returns 0, leaving the source
        /// stream open for the caller. OpenOrCreate starts writing at offset 0 without truncating,
        /// so the callers in this file delete the target first to avoid leftover bytes from a
        /// longer old file.
        /// </summary>
        public static void DownloadFileTo(System.IO.Stream stm, string fileName)
        {
            using (FileStream fs = new FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
            {
                int bufferSize = 1024;
                int readSize = 0;
                byte[] buffer = new byte[bufferSize];

                while ((readSize = stm.Read(buffer, 0, buffer.Length)) > 0)
                    fs.Write(buffer, 0, readSize);
            }
        }

        //1件限定　顧客 サーバー→クライアント
        private Boolean One_CopyData_kokyaku_from_Server_to_CurrentDB()
        {
            // Replaces the local m_kokyaku row for txt_id.Text with the server's rows inside one
            // local transaction. It returns true after the commit, or false after a rollback and
            // an error message.
            Boolean bl = false;

            //接続
            SqlCeConnection sqlConn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Open and BeginTransaction are outside the try, so a failure here propagates to
            // btn_douki_Click's catch instead of returning false.
            sqlConn.Open();
            SqlCeTransaction sqlTran = sqlConn.BeginTransaction();
            SqlCeCommand sqlComm = sqlConn.CreateCommand();
            sqlComm.Transaction = sqlTran;


            try
            {
                // The same WHERE text is used for the server query and the local delete, so both
                // sides match the same id.
                string sql = "SELECT * FROM m_kokyaku WHERE id = " + sql_atai(txt_id.Text, 2);//サーバー
                CtiServerDB cls = new CtiServerDB();
                // With no proxy, nothing is deleted or inserted, yet the empty transaction commits
                // and the method returns true.
                if (cls.proxy != null)
                {
                    DataTable svr_dt = cls.query(sql);//サーバー
                    // The server connection is closed as soon as the rows are read, and everything
                    // after this is local.
                    cls.close();

                    //クライアント一旦初期化
                    sqlComm.CommandText = "DELETE FROM m_kokyaku WHERE id = " + sql_atai(txt_id.Text, 2);//クライアント
                    // Deleting first lets the server rows replace the local ones. When the server
                    // has no row for this id, the local row is simply removed.
                    sqlComm.ExecuteNonQuery();

                    if (svr_dt.Rows.Count > 0)//存在
                    {
                        SqlCeParameter myParam = null;  // データ型指定のパラメータ
                        // The VarBinary(8) parameter is added once, outside the loop. Each row
                        // only rebuilds CommandText and sets this parameter's Value.
                        myParam = new SqlCeParameter("@rownum", System.Data.SqlDbType.VarBinary, 8);
                        sqlComm.Parameters.Add(myParam);
                        for (int i = 0; i < svr_dt.Rows.Count; i++)//クライアントへ挿入
                        {
                            //以下データ挿入
                            sqlComm.CommandText =
@"INSERT m_kokyaku (
id,
name,
name_kana,
s_date,
sex,
corp_name,
corp_name_kana,
busyo,
yakusyoku,
renrakusaki,
renraku_houhou,
biko,
yubin_no,
jyusho1,
jyusho2,
tel1,
tel2,
tel3,
fax,
mobile,
ip_tel,
email,
email2,
url,
pict_file,
tegakimemo1,
tegakimemo2,
tegakimemo3,
gazoutemp1,
gazoutemp2,
gazoutemp3,
pdf1,
pdf2,
pdf3,
rownum
) VALUES (" +
sql_atai(svr_dt.Rows[i]["id"].ToString(), 2) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["name"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["name_kana"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["s_date"].ToString(), 3) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["sex"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["corp_name"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["corp_name_kana"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["busyo"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["yakusyoku"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["renrakusaki"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["renraku_houhou"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["biko"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["yubin_no"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["jyusho1"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["jyusho2"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["tel1"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["tel2"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["tel3"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["fax"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["mobile"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["ip_tel"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["email"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["email2"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["url"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["pict_file"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["tegakimemo1"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["tegakimemo2"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["tegakimemo3"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["gazoutemp1"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["gazoutemp2"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["gazoutemp3"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["pdf1"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["pdf2"].ToString(), 1) + ",\r\n" +
sql_atai(svr_dt.Rows[i]["pdf3"].ToString(), 1) + ",\r\n" +
"@rownum\r\n" +
")\r\n";
                            //rowver(タイムスタンプ)の挿入
                            sqlComm.Parameters["@rownum"].Value = svr_dt.Rows[i]["rowver"];
                            // The server's rowver value is stored in the local rownum column, so
                            // the local row carries the server's version bytes.
                            sqlComm.ExecuteNonQuery();
                        }
                    }
                }
                // Also commits when the server had no rows, which leaves the local customer
                // deleted.
                sqlTran.Commit();
                bl = true;
            }
            catch (Exception ex)
            {
                // Rolling back undoes the delete, so the local customer stays as it was before the
                // sync.
                sqlTran.Rollback();

                Logs_MessageBox.Show(ex.Message, "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                bl = false;
            }
            finally
            {
                if (sqlConn != null)
                {
                    // The connection is closed whether the copy succeeded or not.
                    sqlConn.Close();
                }
            }



            return bl;//結果
        }

        #endregion
    }
}
