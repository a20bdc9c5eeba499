// ポップアップの着信時の仕事: トースト、外部プログラム起動、音と読み上げ、未登録の着信からの顧客登録、顧客の編集と添付
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Popup_Client;
using Xunit;

namespace Hikari_FAX_Denwa_CTI.Tests
{
    /// <summary>
    /// Each test runs the popup on its own thread against a throwaway database found through
    /// DataDirectory. Database must be called before Popup, because Popup clears DataDirectory when
    /// it finishes.
    /// </summary>
    public class PopupJobsTests
    {
        /// <summary>
        /// This is tel1 of customer 7, so popups started with this number find that customer.
        /// </summary>
        internal const string Known = "0312345678";

        //作業用DBをデータフォルダ (|DataDirectory|) に置き、顧客7 (電話1 Known) と setting の値 (set 句) を入れて、その接続文字列を返す。
        //ドキュメントの下のフォルダ (クライアントが初めの起動で作る) も作る
        internal static string Database(string set)
        {
            LocalScreensTests.Folders();
            string dir = TempDir();
            // Moves the fresh database file, rather than copying it, into the temp folder under
            // the name hd_fax_cti.sdf.
            File.Move(Ui.FreshDatabase().Substring("Data Source=".Length), Path.Combine(dir, "hd_fax_cti.sdf"));
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            // The connection string is rebuilt for the new path, so the SQL below writes the file
            // the popup will read.
            string db = "Data Source=" + Path.Combine(dir, "hd_fax_cti.sdf");
            Ui.Sql(db, "INSERT INTO m_kokyaku (id, corp_name, corp_name_kana, name, tel1) VALUES (7, '株式会社テスト', 'かぶしきがいしゃてすと', '山田太郎', '" + Known + "')");
            //着信通知メールは通知先なしでも送信サーバーを読む: 設定画面で入れるサーバーを入れておく
            Ui.Sql(db, "UPDATE setting SET SendSvr_Addr = '127.0.0.1', SendSvr_Port = '25'" + (set == "" ? "" : ", " + set) + " WHERE id = '01'");
            return db;
        }

        //ポップアップを caller からの着信の引数で起動し、Load の間は loading を、表示が済んだら drive を UI スレッドで実行して閉じる
        internal static void Popup(string caller, Action<PopMain> drive, Action<PopMain> loading = null)
        {
            Thread ui;
            PopMain pop = Ui.StartPopup(caller, out ui);
            Assert.NotNull(pop);
            //Load の終わり近くで着信情報の行が入り、Shown で閉じるボタンにフォーカスが移る (Shown の前に閉じると Mono は Application.Run を終えない)
            bool shown = false;
            // Checks up to 300 times, 100 ms apart (about 30 s), on the popup's UI thread.
            for (int i = 0; i < 300 && !shown; i++)
            {
                Thread.Sleep(100);
                pop.Invoke((Action)(() =>
                {
                    // The popup counts as shown once the status label starts with 着信: " and
                    // btn_close has focus.
                    shown = ((ToolStripStatusLabel)Ui.Field(pop, "tssl_tyakushin")).Text.StartsWith("着信: \"") && pop.ActiveControl == Ui.Field(pop, "btn_close");
                    // loading runs on every check until the popup is shown, so tests can act while
                    // Load is still in progress.
                    if (!shown && loading != null) loading(pop);
                }));
            }
            Assert.True(shown, "ポップアップが表示されない");
            Exception error = null;
            pop.Invoke((Action)(() =>
            {
                // Exceptions from drive are caught so that Close still runs; otherwise the popup
                // thread would never end.
                try { drive(pop); } catch (Exception ex) { error = ex; }
                pop.Close();
            }));
            // Waits up to 30 seconds for the popup thread to finish.
            Assert.True(ui.Join(30000), "ポップアップが閉じない");
            AppDomain.CurrentDomain.SetData("DataDirectory", null);
            // Rethrows drive's exception only after cleanup, keeping its original stack trace.
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        //実行できるシェルスクリプトを書く
        static string Script(string dir, string name, string body)
        {
            string path = Path.Combine(dir, name);
            // The shebang line lets the file run directly once it is executable.
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            // Waits for chmod to finish so the script is executable before its path is returned.
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        static string TempDir()
        {
            // A GUID without hyphens gives a unique folder name for each call.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void Toast_mode_shows_the_plain_toast_for_the_set_seconds_and_a_click_on_it_opens_the_popup()
        {
            string db = Database("popup_disp = '4', Toast_tuuchi = '1', Toast_Title = 'お電話です'");
            // byou is 20, which is expected to show up as a 20000 ms balloon timer.
            Ui.Sql(db, "INSERT INTO M_SOUSHIN_BUNSHO_TOAST (BUNSHO_ID, Kenmei, Honbun, byou) VALUES ('01', '{{会社名}}', '{{電話番号}}', 20)");
            string title = null, text = null, id = null;
            int shownFor = 0;
            Form black = null;
            // drive reads txt_id after the toast click has opened the popup; loading handles the
            // toast while the popup is still loading.
            Popup(Known, p => id = p.txt_id.Text, p =>
            {
                //トーストの窓 (Mono の NotifyIcon の BalloonWindow) と見えない黒フォームが出たら読み、トーストをクリックする: 黒フォームが閉じてポップアップが出る。
                //黒フォームは出た次の回に閉じる (ShowDialog が表示を済ませる前に閉じると、Mono は破棄済みの例外を出す)
                Form balloon = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "BalloonWindow");
                // Does nothing until the balloon exists, and does nothing more once title has been
                // read.
                if (balloon == null || title != null) return;
                // The first sighting of a bform only records it; the read and the click happen on
                // a later check where the same form is still present.
                if (p.bform == null || black != p.bform) { black = p.bform; return; }
                var icon = (NotifyIcon)Ui.Field(p, "notifyIcon1");
                title = icon.BalloonTipTitle;
                text = icon.BalloonTipText;
                // The balloon timer's interval in milliseconds is how long the toast stays shown.
                shownFor = ((System.Windows.Forms.Timer)Ui.Field(balloon, "timer")).Interval;
                Ui.Call(p, "notifyIcon1_BalloonTipClicked", null, EventArgs.Empty);
            });

            Assert.Equal("お電話です", title);
            Assert.Equal("2024年01月31日 09時15分00秒\r\n 電話番号：" + Known + "\r\n 会社名  ：株式会社テスト\r\n 担当者名：山田太郎", text);
            Assert.Equal(20000, shownFor);
            // The id "7" shows that the click opened the popup filled with customer 7.
            Assert.Equal("7", id);
        }

        [Fact]
        public void Program_launch_runs_the_set_program_with_the_callers_and_the_receivers_number()
        {
            string dir = TempDir();
            string got = Path.Combine(dir, "got");
            // The script writes its arguments, separated by spaces, into the got file.
            string prog = Script(dir, "prog.sh", "echo \"$@\" > " + got);
            // %calltel% and %recvtel% in the program path are to be replaced by the caller's
            // number and the receiver number set here.
            Database("chk_prog1 = '1', cmb_prog_jikyoku1 = '0501234567', txt_prog_path1 = '" + prog + " %calltel% %recvtel%'");

            Popup(Known, p => { });

            Ui.WaitFor(() => File.Exists(got));
            // Caller first, then receiver; echo adds the trailing newline.
            Assert.Equal(Known + " 0501234567\n", File.ReadAllText(got));
        }

        [Fact]
        public void Speech_and_wav_play_on_a_call_and_the_countdown_button_stops_them()
        {
            //読み上げ: espeak-ng の代わりに、読んだ文を書いて止められるまで待つスクリプトを PATH の先頭に置く
            string dir = TempDir();
            // The stub records its pid and whatever text it reads from stdin, then exec sleep
            // keeps that same pid alive for 60 s so stopping it can be detected.
            Script(dir, "espeak-ng", "echo $$ > " + dir + "/pid\ncat > " + dir + "/said\nexec sleep 60");
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the stub folder first makes it win over any installed espeak-ng; the finally
            // block below restores PATH.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            string said = null;
            bool stopped = false, countdown = true;
            try
            {
                // tou_saisei_kaisu '2' matches the expected text being said twice: the kana
                // company name followed by tou_mess.
                Database("disp_timer = '30', tyakushin_dousa = '1', tou_mess = 'からお電話です', tou_saisei_kaisu = '2'");
                Popup(Known, p =>
                {
                    Ui.WaitFor(() => File.Exists(dir + "/pid") && File.Exists(dir + "/said"));
                    string pid = File.ReadAllText(dir + "/pid").Trim();
                    ((Button)Ui.Field(p, "btn_nokori")).PerformClick();
                    // /proc/pid disappears once the stub process has ended.
                    Ui.WaitFor(() => !Directory.Exists("/proc/" + pid));
                    stopped = !Directory.Exists("/proc/" + pid);
                    // The countdown button is expected to be hidden after the click.
                    countdown = ((Button)Ui.Field(p, "btn_nokori")).Visible;
                    said = File.ReadAllText(dir + "/said");
                });
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            Assert.Equal("かぶしきがいしゃてすとからお電話ですかぶしきがいしゃてすとからお電話です", said);
            Assert.True(stopped, "読み上げが止まらない");
            Assert.False(countdown);

            //WAV (1秒の無音): ALSA の既定の出力を名前付きパイプへのファイル出力にして、流れてくる音を数える
            string wav = Path.Combine(dir, "ring.wav"), pipe = Path.Combine(dir, "out.raw"), asoundrc = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".asoundrc");
            using (var w = new BinaryWriter(File.Create(wav)))
            {
                w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + 16000); w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                // Mono, 16-bit, 8000 Hz: 2 bytes per frame gives 16000 bytes per second, so the
                // 16000 zero bytes are one second of silence.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write(System.Text.Encoding.ASCII.GetBytes("data")); w.Write(16000); w.Write(new byte[16000]);
            }
            // A named pipe lets the reader thread see the sound data as it is played.
            Process.Start("mkfifo", pipe).WaitForExit();
            // Redirects ALSA's default device to write raw samples into the pipe instead of a
            // sound card.
            File.WriteAllText(asoundrc, "pcm.!default { type file; slave.pcm \"null\"; file \"" + pipe + "\"; format \"raw\" }\n");
            long heard = 0;
            // The reader is a background thread so that it cannot keep the test process alive.
            var ear = new Thread(() =>
            {
                using (var f = File.OpenRead(pipe))
                {
                    var buf = new byte[65536];
                    // Interlocked is used because the count is read from the popup's thread.
                    for (int n; (n = f.Read(buf, 0, buf.Length)) > 0;) Interlocked.Add(ref heard, n);
                }
            }) { IsBackground = true };
            ear.Start();
            long atStop = 0, later = 0;
            try
            {
                Database("disp_timer = '30', tyakushin_dousa = '2', wav_file = '" + wav + "'");
                Popup(Known, p =>
                {
                    // Waits until some sound has been heard before clicking stop.
                    Ui.WaitFor(() => Interlocked.Read(ref heard) > 0);
                    ((Button)Ui.Field(p, "btn_nokori")).PerformClick();
                    Ui.WaitFor(() => false, 5);
                    atStop = Interlocked.Read(ref heard);
                    Ui.WaitFor(() => false, 5);
                    // Two readings taken some time apart; if they are equal, no more audio was
                    // written after the stop.
                    later = Interlocked.Read(ref heard);
                });
            }
            finally { File.Delete(asoundrc); }
            Assert.True(atStop > 0, "WAV が鳴らない");
            Assert.Equal(atStop, later);
        }

        [Fact]
        public void No_display_mode_ends_the_popup_when_the_countdown_runs_out()
        {
            // disp_timer '1' gives a one-second countdown.
            Database("popup_disp = '3', disp_timer = '1'");
            Thread ui;
            Assert.NotNull(Ui.StartPopup(Known, out ui));
            // With no form to close, the popup thread must end by itself within 15 seconds.
            Assert.True(ui.Join(15000), "表示しない設定のポップアップが終わらない");
            // Reset by hand because this test does not go through Popup.
            AppDomain.CurrentDomain.SetData("DataDirectory", null);
        }

        [Fact]
        public void Unknown_caller_gets_an_empty_form_whose_touroku_creates_the_customer()
        {
            string db = Database("");
            string form = null;
            List<string> seen = null;
            // This number is not in m_kokyaku.
            Popup("0398765432", p =>
            {
                form = p.txt_id.Text + "|" + p.txt_corp_name.Text + "|" + p.txt_name.Text + "|" + ((Control)Ui.Field(p, "txt_tel1")).Text;
                p.txt_corp_name.Text = "新規商事";
                ((TextBox)Ui.Field(p, "txt_corp_kana")).Text = "しんきしょうじ";
                seen = Ui.Answer(((Button)Ui.Field(p, "btn_input")).PerformClick);
            });

            //番号は電話1の入力枠 (市外局番5桁-4桁-4桁) に前から入る
            Assert.Equal("8|||03987-6543-2", form);
            Assert.Equal(new[] { "確認|この顧客IDは未登録です。新規登録しますか？", "確認|登録しました。" }, seen);
            //次の着信では、ポップアップの検索 (ハイフンを除いた電話番号) でこの顧客が見つかる
            Assert.Equal("8|新規商事|しんきしょうじ", Ui.Sql(db, "SELECT id || '|' || corp_name || '|' || corp_name_kana FROM m_kokyaku WHERE replace(tel1, '-', '') = '0398765432'"));
        }

        [Fact]
        public void Editing_the_caller_with_a_photo_an_image_a_pdf_and_a_memo_saves_them_and_shows_the_pdf_thumbnail()
        {
            string db = Database("");
            string docs = LocalScreensTests.Folders();
            string dir = TempDir();
            string png = Path.Combine(dir, "face.png"), pdf = Path.Combine(dir, "doc.pdf");
            // An 8×8 PNG to use as both the photo and the image attachment.
            using (var b = new System.Drawing.Bitmap(8, 8)) b.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            // Ghostscript writes a one-page blank PDF.
            Process.Start("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=pdfwrite -o " + pdf + " -c showpage").WaitForExit();
            string thumb = null;
            List<string> seen = null;
            Popup(Known, p =>
            {
                p.txt_name.Text = "山田次郎";
                // The photo is chosen and confirmed in the pict_form dialog.
                LocalScreensTests.Modal("pict_form", () => Ui.Call(p, "pic_image_Click", null, EventArgs.Empty), f =>
                {
                    LocalScreensTests.Pick(png, ((Button)Ui.Field(f, "btn_select")).PerformClick);
                    ((Button)Ui.Field(f, "btn_kakutei")).PerformClick();
                });
                seen = Ui.Answer(() => LocalScreensTests.Pick(png, () => Ui.Call(p, "btn_temp_insert_1_Click", null, EventArgs.Empty)));
                seen.AddRange(Ui.Answer(() => LocalScreensTests.Pick(pdf, () => Ui.Call(p, "btn_pdf_insert_1_Click", null, EventArgs.Empty))));
                // The path of the PDF thumbnail is checked for existence after the popup closes.
                thumb = ((PictureBox)Ui.Field(p, "pic_pdf_1")).ImageLocation;
                //手書きメモ: ひな形をペイント (PATH の stubs/bin/MSPAINT.EXE) で開き、閉じたら付ける
                seen.AddRange(Ui.Answer(() => Ui.Call(p, "btn_tegaki_insert_1_Click", null, EventArgs.Empty)));
                seen.AddRange(Ui.Answer(((Button)Ui.Field(p, "btn_input")).PerformClick));
            });

            Assert.Equal(new[] { "確認|このデータを更新しますか？", "確認|更新しました。" }, seen);
            Assert.True(File.Exists(thumb), "PDFの縮小画像がない");
            // Saved names come from customer id 7: the photo is 7.png, and the slot-1 image, PDF
            // and memo are named 7_1 with their own extensions.
            Assert.Equal("山田次郎|7.png|7_1.png|7_1.pdf|7_1.bmp", Ui.Sql(db, "SELECT name || '|' || pict_file || '|' || gazoutemp1 || '|' || pdf1 || '|' || tegakimemo1 FROM m_kokyaku WHERE id = 7"));
            Assert.True(new[] { "picture/7.png", "gazoutemp/7_1.png", "pdf/7_1.pdf", "tegaki/7_1.bmp" }.All(f => File.Exists(Path.Combine(docs, f))),
                        "写真・画像・PDF・手書きメモがデータフォルダにない");
        }
    }
}
