// クライアントのトレイメニューから開く、内部データベースだけで動く画面: 顧客情報登録 / FAX履歴 / メールtoFAX履歴 / 設定 / 内部DBメンテナンス / DBアップグレード
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    /// <summary>
    /// These tests start the client against a fresh database and open its tray-menu screens. A
    /// timer on the UI thread drives each modal form while the code that opened it is still
    /// blocked, and every message raised along the way is collected for the asserts.
    /// </summary>
    public class LocalScreensTests
    {
        //クライアントを起動 (Load) して起動時のメッセージを返す。then は起動したクライアントで続けて行う操作
        static string[] Start(string db, Action<CTI_Client> then = null)
        {
            // These settings are shared across tests, so each start writes every value it depends
            // on before the client loads.
            var st = Ui.Settings(typeof(CTI_Client));
            st["App_Data"] = db;
            st["NK"] = "5";
            //メールアカウントは未設定 (他のテストの設定を残さない)
            st["AccountKbn"] = ""; st["Recv_Poring_Flag"] = "OFF";
            string[] seen = null;
            Ui.OnUi(() =>
            {
                using (var a = new CTI_Client())
                {
                    // The messages raised while the client loads are what Start returns, and tests
                    // use them to see start-up work such as restore, reset and upgrade.
                    seen = Ui.Answer(() => a.Show()).ToArray();
                    // then runs before Close, while the tray menu items are still usable.
                    then?.Invoke(a);
                    //閉じてメール受信のタイマーを止める (破棄だけでは後のテストの間も動く)
                    a.Close();
                }
            });
            return seen;
        }

        //起動したクライアントのトレイメニューの項目 menu で開いた画面 T を drive で操作し、その間のメッセージを返す
        static string[] FromMenu<T>(string db, string menu, Action<T> drive) where T : Form
        {
            string[] seen = null;
            // Modal runs inside the collected block, so messages from opening the screen and from
            // drive end up in one array. Modal matches the form by the type name of T.
            Start(db, a => seen = Ui.Answer(() => Modal(typeof(T).Name, ((ToolStripMenuItem)Ui.Field(a, menu)).PerformClick, f => drive((T)f))).ToArray());
            return seen;
        }

        //open で開いたモーダル画面 (型名 name) を drive で操作してから閉じる。
        //呼び手が破棄しない画面 (設定画面の子画面) は、Mono では破棄された親の上でファイナライザが落ちるので、ここで破棄する
        internal static void Modal(string name, Action open, Action<Form> drive)
        {
            // drive runs on a timer tick, inside the modal loop that open starts. Its exception is
            // held here and rethrown after open returns; ExceptionDispatchInfo keeps the original
            // stack trace.
            Exception error = null;
            Form f = null;
            // This is the Windows Forms timer, so Tick runs on the UI thread while ShowDialog
            // inside open is pumping messages.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Polls every 200 ms until a visible form of the given type name appears.
                f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == name && x.Visible);
                if (f == null) return;
                // The timer is stopped before drive, so a nested Modal or Pick inside drive cannot
                // start this handler again.
                t.Stop();
                // A failing drive is caught so the form still closes below; otherwise open would
                // never return.
                try { drive(f); } catch (Exception ex) { error = ex; }
                // drive may already have closed the form through one of its own buttons.
                if (!f.IsDisposed) f.Close();
            };
            t.Start();
            // The finally disposes the timer and the form even when open throws. f stays null if
            // no matching form ever appeared.
            try { open(); } finally { t.Dispose(); f?.Dispose(); }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        //開いたファイル選択ダイアログ (Mono の FileDialog) に path を入れて開く。
        //Mono の縮小画像スレッドは鍵を持ったまま UI スレッドへ Invoke し、開くボタンは UI スレッドでその鍵を待つので、先に別スレッドで止める
        internal static void Pick(string path, Action act)
        {
            // busy stops a second tick from starting another thread before the first has filled in
            // the dialog.
            var t = new Timer { Interval = 200 };
            bool busy = false;
            t.Tick += (s, e) =>
            {
                // The dialog is found by the type name "DialogForm" and must be visible.
                Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "DialogForm" && x.Visible);
                if (d == null || busy) return;
                busy = true;
                // owner holds the dialog's FileDialog. The thumbnail creator is reached through
                // its private file view and may be null, hence the ?. call.
                object fd = Ui.Field(d, "owner");
                object thumbs = Ui.Field(Ui.Field(fd, "mwfFileView"), "thumbCreator");
                new System.Threading.Thread(() =>
                {
                    thumbs?.GetType().GetMethod("Stop").Invoke(thumbs, null);
                    // The path and the click are queued back onto the UI thread, and only after
                    // Stop has returned.
                    d.BeginInvoke((Action)(() =>
                    {
                        ((ComboBox)Ui.Field(fd, "fileNameComboBox")).Text = path;
                        ((Button)Ui.Field(fd, "openSaveButton")).PerformClick();
                        // If the dialog is still visible afterwards, the next tick tries again.
                        busy = false;
                    }));
                }).Start();
            };
            t.Start();
            // act blocks while the file dialog is open; the timer is disposed once it returns.
            try { act(); } finally { t.Dispose(); }
        }

        //Program.Main が作るデータフォルダ (ドキュメントの下) と、ログ用に作られるアプリケーションデータのフォルダ。データフォルダを返す
        internal static string Folders()
        {
            string docs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Hikari FAX Denwa CTI Client");
            // Nine fixed folders plus three mail roots × seven box names make 30 folders.
            // CreateDirectory does nothing for a folder that already exists, so every test can
            // call this.
            var dirs = new[] { "picture", "tegaki", "gazoutemp", "pdf", "db_backup", "fax/Inbox", "fax/SentItems", "m2f/INBOX", "m2f/fax" }
                .Concat(from m in new[] { "mail", "mail2", "mail3" }
                        from b in new[] { "INBOX", "INBOX.Sent", "INBOX.Sent Items", "INBOX_Sent", "INBOX_Sent Items", "Sent", "Sent Items" }
                        select m + "/" + b);
            foreach (string d in dirs) Directory.CreateDirectory(Path.Combine(docs, d));
            // Creates the Logs folder under application data.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EVNENIA.JP", "ひかりFAX電話CTIクライアント", "Logs"));
            return docs;
        }

        [Fact]
        public void Kokyaku_saves_finds_and_deletes_customers_with_a_photo_and_a_pdf()
        {
            string db = Ui.FreshDatabase();
            string docs = Folders();
            string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            // An 8×8 PNG serves as the customer photo.
            using (var b = new Bitmap(8, 8)) b.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            string pdf = Path.ChangeExtension(png, ".pdf");
            // A minimal one-page PDF with a 200×200 page box.
            File.WriteAllText(pdf, "%PDF-1.1\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj 2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj 3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 200]>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n");
            var found = new System.Collections.Generic.List<string>();

            // found collects, in order, the two new ids, the two search results, the photo and PDF
            // locations, and the final list with its count.
            string[] seen = FromMenu<Kokyaku>(db, "顧客情報登録ToolStripMenuItem", k =>
            {
                Func<string, Control> c = n => (Control)Ui.Field(k, n);
                var list = (DataGridView)c("dgv_tel_ichiran");
                // Joins the 会社名 column of every row in the customer list.
                Func<string> companies = () => string.Join(",", list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["会社名"].Value));
                //新規 (次のID) → 入力 → 登録 を二人分
                foreach (var cust in new[] { new[] { "山田商事", "やまだしょうじ", "03   -1111-2222" }, new[] { "佐藤工業", "さとうこうぎょう", "06   -3333-4444" } })
                {
                    ((Button)c("btn_new")).PerformClick();
                    // btn_new fills txt_id with the next free id, expected to be "1" and then "2".
                    found.Add(c("txt_id").Text);
                    c("txt_corp_name").Text = cust[0];
                    c("txt_corp_kana").Text = cust[1];
                    c("txt_tel1").Text = cust[2];
                    ((Button)c("btn_input")).PerformClick();
                }
                //電話番号で検索、会社名で検索 (Enter)
                c("txt_search_tel").Text = "06   -3333-4444";
                Ui.Call(k, "txt_search_tel_KeyPress", c("txt_search_tel"), new KeyPressEventArgs('\r'));
                // The phone search for customer 2 is expected to list only 佐藤工業.
                found.Add(companies());
                c("txt_search_tel").Text = "";
                c("txt_search_name").Text = "山田";
                Ui.Call(k, "txt_search_name_KeyPress", c("txt_search_name"), new KeyPressEventArgs('\r'));
                // A name search for 山田 is expected to list only 山田商事.
                found.Add(companies());

                //着信で対応履歴の付いた顧客1を開き、履歴に件名を入れ、写真とPDFを付けて更新する
                Ui.Sql(db, "INSERT INTO taiou_rireki (id, taiou_bi, kenmei, naiyou, status) VALUES (1, '2024/01/31 09:15:00', '', '', '')");
                // After the name search the list holds only customer 1, so cell (1, 0) opens that
                // customer.
                Ui.Call(k, "dgv_tel_ichiran_CellClick", list, new DataGridViewCellEventArgs(1, 0));
                ((DataGridView)c("dgv_ichiran")).Rows[0].Cells["件名"].Value = "見積依頼";
                // The photo form opens modally from the picture box. Inside it, Pick answers the
                // file dialog opened by btn_select, then btn_kakutei confirms.
                Modal("pict_form", () => Ui.Call(k, "pic_image_Click", null, EventArgs.Empty), p =>
                {
                    Pick(png, ((Button)Ui.Field(p, "btn_select")).PerformClick);
                    ((Button)Ui.Field(p, "btn_kakutei")).PerformClick();
                });
                ((TabControl)c("tab_kokyaku")).SelectedTab = (TabPage)c("tabPage6");
                // The PDF page of the tab control is selected before its insert button is clicked.
                Pick(pdf, ((Button)c("btn_pdf_insert_1")).PerformClick);
                ((Button)c("btn_input")).PerformClick();

                //開き直すと、保存した写真とPDFのサムネイルが出る
                Ui.Call(k, "dgv_tel_ichiran_CellClick", list, new DataGridViewCellEventArgs(1, 0));
                // The photo location is expected to end in picture/1.png.
                found.Add(((PictureBox)c("pic_image")).ImageLocation);
                // Only the existence of the PDF thumbnail file is checked.
                found.Add(((PictureBox)c("pic_pdf_1")).ImageLocation);

                //顧客2を開いて削除 (確認に OK)
                c("txt_search_name").Text = "";
                // An empty name search lists both customers, so row 1 is customer 2.
                Ui.Call(k, "txt_search_name_KeyPress", c("txt_search_name"), new KeyPressEventArgs('\r'));
                Ui.Call(k, "dgv_tel_ichiran_CellClick", list, new DataGridViewCellEventArgs(1, 1));
                ((Button)c("btn_delete")).PerformClick();
                // After the delete only 山田商事 remains, and the count label reads 1.
                found.Add(companies() + " " + ((ToolStripStatusLabel)Ui.Field(k, "tssl_touroku_kensu")).Text);
            });

            // Each new customer gives three messages: clear screen, register and done. Saving
            // customer 1 again asks to update because the id exists, and the delete adds two more,
            // ten messages in all.
            Assert.Equal(new[] { "確認|画面を消去してもよろしいですか？", "確認|このデータを登録しますか？", "確認|登録しました。",
                                 "確認|画面を消去してもよろしいですか？", "確認|このデータを登録しますか？", "確認|登録しました。",
                                 "確認|この顧客IDは既に登録済みです。更新しますか？", "確認|更新しました。",
                                 "確認|このデータを削除しますか？", "確認|削除しました。" }, seen);
            Assert.Equal(new[] { "1", "2", "佐藤工業", "山田商事" }, found.Take(4));
            // Backslashes are turned into '/' so the ending matches on any path style.
            Assert.EndsWith("picture/1.png", found[4].Replace('\\', '/'));
            Assert.True(File.Exists(found[5].Replace('\\', '/')), found[5]);
            Assert.Equal("山田商事 登録件数: 1件", found[6]);
            // || concatenates in SQL. The one customer left has 1.png and 1_1.pdf, and its history
            // row holds the edited 件名.
            Assert.Equal("1.png|1_1.pdf|見積依頼", Ui.Sql(db, "SELECT pict_file || '|' || pdf1 || '|' || (SELECT kenmei FROM taiou_rireki WHERE id = 1) FROM m_kokyaku"));
            // Both the photo and the PDF were copied into the data folders.
            Assert.True(File.Exists(Path.Combine(docs, "picture", "1.png")) && File.Exists(Path.Combine(docs, "pdf", "1_1.pdf")));
        }

        [Fact]
        public void Fax_and_m2f_histories_count_open_and_delete_all()
        {
            string db = Ui.FreshDatabase();
            string docs = Folders();
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name) VALUES (1, '山田商事')");
            for (int i = 1; i <= 3; i++)
            {
                // The ids are i % 2, so FAX1 and FAX3 belong to customer 1 and FAX2 to id 0. The
                // newest row, 2024/01/03, is FAX3, so it heads the list with 山田商事.
                Ui.Sql(db, $"INSERT INTO fax_rireki (id, fax_bi, kbn, kenmei, fax_id, Pages) VALUES ({i % 2}, '2024/01/0{i} 10:00:00', '1', 'FAX{i}', 'F{i}', 1)");
                Ui.Sql(db, $"INSERT INTO m2f_rireki (m2f_bi, id, uid, fax_id, fax_kenmei, status) VALUES ('2024/01/0{i} 10:00:00', '0', 'U{i}', 'M{i}', '件名{i}', '送信完了')");
            }
            // An empty file for F1 and one for U1 sit in the inbox folders, so the asserts can see
            // delete-all remove them.
            File.WriteAllText(Path.Combine(docs, "fax", "Inbox", "F1.tiff"), "");
            File.WriteAllText(Path.Combine(docs, "m2f", "INBOX", "U1.eml"), "");
            var found = new System.Collections.Generic.List<string>();
            //一覧を全件にして件数と先頭行を控え、open があれば先頭行を開き、全履歴削除する
            Action<Form, string, string> use = (f, column, open) =>
            {
                var dgv = (DataGridView)Ui.Field(f, "dgv_ichiran");
                ((RadioButton)Ui.Field(f, "rbtn_all")).PerformClick();
                found.Add(((ToolStripStatusLabel)Ui.Field(f, "tssl_hyouji_kensu")).Text + " " + dgv.Rows[0].Cells[column].Value);
                // Row 0 is the newest m2f entry, U3, and only U1.eml was placed. The m2f messages
                // are expected to begin with the not-copied error.
                if (open != null) Ui.Call(f, "dgv_ichiran_CellContentClick", dgv, new DataGridViewCellEventArgs(dgv.Columns[open].Index, 0));
                ((Button)Ui.Field(f, "btn_del_rireki")).PerformClick();
                found.Add(((ToolStripStatusLabel)Ui.Field(f, "tssl_hyouji_kensu")).Text);
            };
            // The FAX history opens nothing (open is null), so its messages are just the delete
            // pair.
            string[] fax = FromMenu<FaxRireki>(db, "toolStripMenuItem1", f => use(f, "会社名", null));
            string[] m2f = FromMenu<m2f_Rireki>(db, "toolStripMenuItem2", f => use(f, "件名", "FAX内容"));

            Assert.Equal(new[] { "表示件数: 3件 山田商事", "表示件数: 0件", "表示件数: 3件 件名3", "表示件数: 0件" }, found);
            Assert.Equal(new[] { "確認|すべてのFAX履歴を削除しますか？", "確認|削除しました。" }, fax);
            Assert.Equal(new[] { "エラー|FAXデータがローカルディスクにコピーされていません。\r\nCTIサーバーとの同期が必要です。\r\n\r\nメニューの「サーバーとの同期処理」を行ってください。",
                                 "確認|すべてのメールtoFAX履歴を削除しますか？", "確認|削除しました。" }, m2f);
            // COUNT results are compared through Convert.ToInt64 against 0L.
            Assert.Equal(0L, Convert.ToInt64(Ui.Sql(db, "SELECT (SELECT COUNT(*) FROM fax_rireki) + (SELECT COUNT(*) FROM m2f_rireki)")));
            // Delete-all also removed the placed files from both inbox folders.
            Assert.Empty(Directory.GetFiles(Path.Combine(docs, "fax", "Inbox")).Concat(Directory.GetFiles(Path.Combine(docs, "m2f", "INBOX"))));
        }

        [Fact]
        public void Settei_saves_and_reopens_its_panels_shows_the_sample_and_refuses_a_wrong_port()
        {
            string db = Ui.FreshDatabase();
            Folders();
            // A colour unlikely to be a default, so a reload that loses it would show.
            Color back = Color.FromArgb(255, 200, 100, 50);
            string sample = null;
            string shown = null;
            try
            {
                string[] saved = FromMenu<Settei>(db, "設定ToolStripMenuItem", f =>
                {
                    Func<string, Control> c = n => (Control)Ui.Field(f, n);
                    //接続設定・メールアカウント (必須の欄)
                    c("txt_listen_port").Text = "49999";
                    c("txt_disp_timer").Text = "10";
                    // The name, address, server, account and password boxes of all three mail
                    // accounts get "user1" to "user3".
                    for (int i = 1; i <= 3; i++)
                        foreach (string n in new[] { "Txt_Name_", "Txt_MailAddress_", "Txt_RecvMail_SvrAddr_", "Txt_SendMail_SvrAddr_", "Txt_Account_", "Txt_MPasswd_" })
                            c(n + i).Text = "user" + i;
                    // Ports and polling intervals are filled with the number 60.
                    for (int i = 1; i <= 3; i++)
                        foreach (string n in new[] { "Txt_RecvMail_SvrPort_", "Txt_SendMail_SvrPort_", "txt_receive_poring_" })
                            c(n + i).Text = "60";
                    //ポップアップ表示方法・着信時の通知方法・電話番号検索サイト
                    ((RadioButton)c("rbtn_mini_size")).Checked = true;
                    ((RadioButton)c("rbtn_mini_RB")).Checked = true;
                    ((TrackBar)c("trb_toumeido")).Value = 7;
                    // The colour is carried by the BackColor of the text box itself, not by its
                    // text.
                    c("txt_backColor").BackColor = back;
                    ((RadioButton)c("rbtn_oto")).Checked = true;
                    c("txt_wav_fname").Text = "ring.wav";
                    ((CheckBox)c("chk_web_1")).Checked = true;
                    c("txt_site_1").Text = "電話帳";
                    c("txt_url_1").Text = "http://127.0.0.1/";
                    //サンプル表示
                    ((ListBox)c("lst_selector")).SelectedItem = "ポップアップ表示方法";
                    // The sample is opened modally and records its own BackColor and Opacity.
                    Modal("PopMini_Sample", ((Button)c("btn_sampleColor")).PerformClick, m => sample = m.BackColor.ToArgb() + "|" + m.Opacity);
                    //数値でないポートは断られ、直すと登録される
                    c("txt_listen_port").Text = "abc";
                    ((Button)c("btn_input")).PerformClick();
                    c("txt_listen_port").Text = "49999";
                    ((Button)c("btn_input")).PerformClick();
                });
                // A second client start reopens the settings form to show what was saved.
                FromMenu<Settei>(db, "設定ToolStripMenuItem", f =>
                {
                    Func<string, Control> c = n => (Control)Ui.Field(f, n);
                    shown = string.Join("|", c("txt_listen_port").Text, ((RadioButton)c("rbtn_mini_RB")).Checked, ((TrackBar)c("trb_toumeido")).Value,
                        c("txt_backColor").BackColor.ToArgb() == back.ToArgb(), ((RadioButton)c("rbtn_oto")).Checked, c("txt_wav_fname").Text, c("txt_site_1").Text, c("Txt_Name_2").Text);
                });

                // Only the first four messages are compared.
                Assert.Equal(new[] { "確認|設定を登録してもよろしいですか？", "入力エラー|ポート番号が数値ではありません。",
                                     "確認|設定を登録してもよろしいですか？", "確認|設定を登録しました。" }, saved.Take(4));
                Assert.Equal("49999|True|7|True|True|ring.wav|電話帳|user2", shown);
                // The trackbar value 7 is stored as 70, and the three chosen options are each
                // stored as 2.
                Assert.Equal("49999|2|2|70|" + back.ToArgb() + "|2|ring.wav|1|電話帳|user2", Ui.Sql(db,
                    "SELECT listen_port || '|' || popup_disp || '|' || disp_poji_mini || '|' || trb_toumeido || '|' || popupMini_back_argb || '|' || tyakushin_dousa || '|' || wav_file || '|' || chk_web_1 || '|' || site_1 || '|' || USER_NM2 FROM setting WHERE id = '01'"));
                //サンプルは選んだ背景色と透明度で出る
                Assert.Equal(back.ToArgb() + "|0.7", sample);
            }
            finally
            {
                // The client's settings are reset to their defaults even when an assert fails, so
                // later tests do not inherit them.
                Ui.Settings(typeof(CTI_Client)).Reset();
            }
        }

        [Fact]
        public void Message_templates_save_and_load_again()
        {
            string db = Ui.FreshDatabase();
            Folders();
            var loaded = new System.Collections.Generic.List<string>();
            //パネル, 選ぶラジオボタン, 開くボタン, 編集画面
            var editors = new[] {
                new[] { "着信時メール通知", "rbtn_customize", "btn_customize", "message_customize" },
                new[] { "着信時LINE通知", "rbtn_line_customize", "btn_line_customize", "message_customize_line" },
                new[] { "ポップアップ表示方法", "rbtn_toast,rbtn_toast_customize", "btn_toast_customize", "message_customize_toast" } };
            string[] seen = FromMenu<Settei>(db, "設定ToolStripMenuItem", f =>
            {
                foreach (string[] e in editors)
                {
                    ((ListBox)Ui.Field(f, "lst_selector")).SelectedItem = e[0];
                    foreach (string r in e[1].Split(',')) ((RadioButton)Ui.Field(f, r)).PerformClick();
                    var open = (Button)Ui.Field(f, e[2]);
                    // The first Modal edits and registers the template; the second opens the same
                    // editor again to read it back.
                    Modal(e[3], open.PerformClick, m =>
                    {
                        ((TextBox)Ui.Field(m, "Txt_Kenmei")).Text = e[3] + " {{会社名}}";
                        ((TextBox)Ui.Field(m, "Txt_Honbun")).Text = "{{着信日時}} {{電話番号}}";
                        // Only the toast editor has a seconds field; "15" shows up in the query
                        // below.
                        if (e[3] == "message_customize_toast") ((TextBox)Ui.Field(m, "txt_byou")).Text = "15";
                        ((Button)Ui.Field(m, "btn_touroku")).PerformClick();
                    });
                    Modal(e[3], open.PerformClick, m => loaded.Add(((TextBox)Ui.Field(m, "Txt_Kenmei")).Text + "|" + ((TextBox)Ui.Field(m, "Txt_Honbun")).Text));
                }
            });

            Assert.Equal(editors.Select(e => e[3] + " {{会社名}}|{{着信日時}} {{電話番号}}"), loaded);
            // Exactly one update question per editor.
            Assert.Equal(Enumerable.Repeat("確認|更新してもよろしいですか？", 3), seen);
            // The three subject lines come from three separate tables with the placeholder
            // stripped. The toast subject is followed directly by its seconds.
            Assert.Equal("message_customize|message_customize_line|message_customize_toast15", Ui.Sql(db,
                "SELECT (SELECT Kenmei FROM M_SOUSHIN_BUNSHO WHERE BUNSHO_ID = '01') || '|' || (SELECT Kenmei FROM M_SOUSHIN_BUNSHO_LINE WHERE BUNSHO_ID = '01') || '|' || (SELECT Kenmei || byou FROM M_SOUSHIN_BUNSHO_TOAST WHERE BUNSHO_ID = '01')").ToString().Replace(" {{会社名}}", ""));
        }

        [Fact]
        public void Wizrad_DB_backup_restores_and_reset_clears_on_the_next_start()
        {
            Folders();
            //データベースはアプリケーションデータのフォルダにある (Program.Main はそこにあればそれを使う)
            string live = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EVNENIA.JP", "ひかりFAX電話CTIクライアント", "hd_fax_cti.sdf");
            // The fresh database is copied over the live file (overwrite true), so any earlier one
            // is replaced.
            File.Copy(Ui.FreshDatabase().Substring("Data Source=".Length), live, true);
            string db = "Data Source=" + live;
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name) VALUES (1, '山田商事')");
            string bak = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
            try
            {
                string done = null;
                // toolStripMenuItem5 opens Wizrad_DB, the type FromMenu waits for.
                FromMenu<Wizrad_DB>(db, "toolStripMenuItem5", w =>
                {
                    ((RadioButton)Ui.Field(w, "rbtn_backup")).Checked = true;
                    ((Button)Ui.Field(w, "btn_next")).PerformClick();
                    // Pick answers the file dialog opened by the browse button with the backup
                    // path.
                    Pick(bak, ((Button)Ui.Field(w, "btn_sansyou")).PerformClick);
                    ((Button)Ui.Field(w, "btn_next")).PerformClick();
                    done = ((TextBox)Ui.Field(w, "txt_syorijyokyou")).Text;
                });
                Assert.StartsWith("内部データベースのバックアップが作成されました。", done);
                // The customer is removed so the restore has something to bring back.
                Ui.Sql(db, "DELETE FROM m_kokyaku");

                //リストアと初期化: ウイザードは再起動を求め (DialogResult.Yes でメニューが Close と Application.Restart をする)、次の起動で行われる
                Assert.Equal(DialogResult.Yes, Wizard("rbtn_restore", bak));
                // The restore only happens during this next start.
                string[] restored = Start(db);
                Assert.Equal("山田商事", Ui.Sql(db, "SELECT corp_name FROM m_kokyaku"));
                Assert.Equal(DialogResult.Yes, Wizard("rbtn_syokika", null));
                string[] cleared = Start(db);
                Assert.Contains("確認|内部データベースがリストアされました。", restored);
                Assert.Contains("確認|内部データベースが初期化されました。", cleared);
                Assert.Equal(0L, Convert.ToInt64(Ui.Sql(db, "SELECT COUNT(*) FROM m_kokyaku")));
            }
            finally
            {
                // The live database is removed whether or not the asserts pass.
                File.Delete(live);
            }
        }

        //内部DBメンテナンス ウイザードで choice (リストアならファイル file) を選んで実行し、閉じたときの結果を返す
        static DialogResult Wizard(string choice, string file)
        {
            // Stays None if the UI block never reaches the read below.
            DialogResult result = DialogResult.None;
            Ui.OnUi(() =>
            {
                using (var w = new Wizrad_DB())
                {
                    w.Show();
                    var next = (Button)Ui.Field(w, "btn_next");
                    ((RadioButton)Ui.Field(w, choice)).Checked = true;
                    // For a restore, the path is entered after the first Next and two more Next
                    // clicks follow. For a reset only the first Next is clicked.
                    Ui.Answer(() =>
                    {
                        next.PerformClick();
                        if (file != null)
                        {
                            ((TextBox)Ui.Field(w, "txt_file_path")).Text = file;
                            next.PerformClick();
                            next.PerformClick();
                        }
                    });
                    // The wizard is closed before its DialogResult is read.
                    w.Close();
                    result = w.DialogResult;
                }
            });
            return result;
        }

        [Theory]
        [InlineData("FAX1.7-CL")]
        [InlineData("FAX1.0-CL")]
        public void Old_database_upgrades_to_FAX18_on_start(string version)
        {
            string db = Ui.FreshDatabase();
            Folders();
            //古い版: db_upgrade (CTI_Client.DbUpgrade.cs) の各段が足す列と表を取り除く
            var drops = new[] { "ALTER TABLE tyakushin_rireki DROP COLUMN id" };
            // FAX1.0-CL also drops 11 single setting columns, 3×3 LINE columns and 16×2 columns
            // for mail accounts 2 and 3, which is 52 columns. It also drops email2 and four
            // tables.
            if (version == "FAX1.0-CL")
                drops = drops.Concat(new[] { "jidou_outou_select", "txt_onsei_mongon", "txt_onsei_wav_fname", "chk_jidou_tensou", "txt_tensousaki_sip_addr",
                                             "Line_Title", "Line_Title_FAX", "Line_Oshirase", "Line_Oshirase_FAX", "Line_chk_tsuuchi_houhou", "chk_tyakushin_line" }
                        .Concat(from n in new[] { "Line_Tsuuchi", "Line_AccessToken", "Line_Syurui" } from i in "123" select n + i)
                        .Concat(from n in new[] { "USER_NM", "Mail", "AccountKbn", "RecvSvr_Addr", "RecvSvr_Port", "SendSvr_Addr", "SendSvr_Port", "RecvSvr_SSL", "SendSvr_SSL",
                                                  "SMTP_Auth_Houshiki", "AccountNM", "MPasswd", "SMTP_Auth", "IMAP4_AccountNM", "RecvPoring", "RecvPoringFlag" }
                                from i in "23" select n + i)
                        .Select(col => "ALTER TABLE setting DROP COLUMN " + col)
                        .Concat(new[] { "ALTER TABLE m_kokyaku DROP COLUMN email2", "DROP TABLE M_SOUSHIN_BUNSHO_LINE", "DROP TABLE M_SOUSHIN_BUNSHO_FAX_LINE",
                                        "DROP TABLE mail2_rireki", "DROP TABLE mail3_rireki" })).ToArray();
            foreach (string sql in drops) Ui.Sql(db, sql);
            // The version row decides where the upgrade starts.
            Ui.Sql(db, "UPDATE M_DB_VER SET VERSION = '" + version + "' WHERE ID = '01'");
            //着信履歴に顧客IDを付けるコンバート (CTI_Client_Upgrade_DB_UpdateForm) の元になる対応履歴
            Ui.Sql(db, "INSERT INTO taiou_rireki (id, taiou_bi) VALUES (7, '2024/01/31 09:15:00')");
            // The call time equals the history time for id 7, and the conversion is expected to
            // copy that id onto the call.
            Ui.Sql(db, "INSERT INTO tyakushin_rireki (taiou_bi, tel_no) VALUES ('2024/01/31 09:15:00', '0312345678')");

            // The upgrade runs while the client loads, so its messages are in seen.
            string[] seen = Start(db);

            Assert.Contains(seen, m => m.StartsWith("自動アップデート処理　確認|着信履歴データのコンバート処理が必要です。"));
            Assert.DoesNotContain(seen, m => m.StartsWith("エラー|"));
            Assert.Equal("FAX1.8-CL", Ui.Sql(db, "SELECT VERSION FROM M_DB_VER WHERE ID = '01'"));
            Assert.Equal(7, Convert.ToInt32(Ui.Sql(db, "SELECT id FROM tyakushin_rireki")));
            // The query runs only if the re-added columns and tables exist, and each count of them
            // is expected to be zero.
            Assert.Equal(0L, Convert.ToInt64(Ui.Sql(db, "SELECT COUNT(USER_NM3) + COUNT(Line_Title) + (SELECT COUNT(email2) FROM m_kokyaku) + (SELECT COUNT(*) FROM mail3_rireki) + (SELECT COUNT(*) FROM M_SOUSHIN_BUNSHO_LINE) FROM setting")));
        }
    }
}
