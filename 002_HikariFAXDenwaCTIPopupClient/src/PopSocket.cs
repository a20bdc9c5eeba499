/*
 * The popup's own connection to the CTI server, a hidden window that PopMain shows with
 * Show(this) and closes on exit. Its twin is the socket side of the client's CTI_Client window
 * (CTI_Client.MailAndSocketStart.cs StartSock / ClientStart, CTI_Client.SocketClient.cs ClientListen, StopSock,
 * WriteReadText, SendStringData), cut to the client mode and to the JSON reply of
 * [CHK_CTI_FOLDER], which it hands to the owner's WCF_Connect.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    /// <summary>
    /// Hidden form holding one TcpClient to the CTI server and one foreground reader thread. Each
    /// chunk read is decoded and passed by Invoke to WriteReadText on the UI thread, which either
    /// shows it or gathers it into receive_jsondata and notifies the owner's fwcf at the end
    /// marker. Owner must be a PopMain, because the callback casts it.
    /// </summary>
    public class PopSocket : Form
    {
        private System.Text.Encoding ecSjis = System.Text.Encoding.GetEncoding("shift-jis");

        TcpClient client = null;
        Thread threadClient = null;

        // [CHK_CTI_FOLDER] の応答（WCF_Connect が読む）
        public string receive_jsondata = "";

        private delegate void dlgWriteText(string text);
        private delegate void dlgMydelegate();

        public PopSocket()
        {
            InitializeComponent();
        }

        private void PopSocket_Load(object sender, EventArgs e)
        {
            // The boxes are filled first because butStart_Click reads the address and port from
            // them. With either setting empty, nothing connects until 開始 is pressed.
            textBoxIp.Text = Properties.Settings.Default.ip_addr;
            textBoxPortNo.Text = Properties.Settings.Default.listen_port;

            //CTIサーバに自動接続する
            if (!String.IsNullOrEmpty(Properties.Settings.Default.ip_addr)
                && !String.IsNullOrEmpty(Properties.Settings.Default.listen_port))
            {
                butStart_Click(sender, e);
            }
        }

        // 開始ボタン
        public void butStart_Click(object sender, EventArgs e)
        {
            // A non-numeric port makes Int32.Parse throw, and a failed connect makes the
            // constructor throw. In either case no reader starts, the buttons stay as they were
            // and the indicator turns navy. The thread starts only after a successful connect, so
            // ClientListen can use client directly.
            try
            {
                //サーバに接続要求
                client = new TcpClient(textBoxIp.Text, Int32.Parse(textBoxPortNo.Text));

                //クライアント受信用スレッドを開始
                threadClient = new Thread(new ThreadStart(ClientListen));
                threadClient.Start();

                picIndicator.BackColor = Color.LightGreen;  //受信開始時は黄緑色にする
                WriteLog("CTIサーバーに接続しました。");
                butStart.Enabled = false;  //接続ボタンを無効化
                butStop.Enabled = true;    //切断ボタンを有効化
            }
            catch (Exception ex)
            {
                disp_ExceptionError(ex);
                picIndicator.BackColor = Color.Navy;  //スレッド終了時は紺色
            }
        }

        //**********
        //サーバーから受信
        //**********
        private void ClientListen()
        {
            // TCP keeps no message bounds, so one reply can span several 1000-byte reads, and one
            // read can hold the end of one text and the start of the next. WriteReadText gets the
            // chunks exactly as read.
            NetworkStream stream = client.GetStream();
            Byte[] readBytes = new Byte[1000];
            dlgWriteText d1 = WriteReadText;
            // One decoder keeps a double-byte character split between reads until its second byte arrives.
            System.Text.Decoder sjisDecoder = ecSjis.GetDecoder();

            while (true)
            {
                try
                {
                    // (受信データがない場合は、受信するまでブロックされる)
                    int readSize = stream.Read(readBytes, 0, readBytes.Length);
                    if (readSize != 0)
                    {
                        Byte[] ReceiveBytes = new Byte[readSize];
                        for (int i = 0; i < readSize; i++) ReceiveBytes[i] = readBytes[i];
                        //Shift-JISからUnicodeへ変換して出力
                        char[] SjisReceiveChars = new char[ecSjis.GetMaxCharCount(readSize)];
                        // The array is sized for the worst case, and SjisCharCount is smaller when
                        // the chunk ends inside a two-byte character.
                        int SjisCharCount = sjisDecoder.GetChars(ReceiveBytes, 0, readSize, SjisReceiveChars, 0);
                        // Invoke waits for WriteReadText, so the next Read starts only after this
                        // chunk is handled, and this form changes receive_jsondata only on the UI
                        // thread.
                        textBoxWrite.Invoke(d1, new string(SjisReceiveChars, 0, SjisCharCount));
                    }
                    else
                    {
                        //受信データ0バイト＝サーバー側が接続を閉じた時
                        textBoxLog.BeginInvoke(new dlgWriteText(WriteLog), "CTIサーバーから切断されました。");
                        // Posted rather than invoked, so this thread returns without waiting for
                        // StopSock, which aborts this same thread.
                        butStart.BeginInvoke(new dlgMydelegate(StopSock));
                        return;
                    }
                }
                catch (ThreadAbortException)
                {
                    //スレッドの強制終了時の例外処理
                    return;
                }
                catch (Exception ex)
                {
                    // 停止・画面クローズで読み取りが割り込まれた（Windows の WSACancelBlockingCall、
                    // Mono では SocketError.Interrupted か、先に届いたスレッド中断）は正常終了
                    if ((ex.Message.IndexOf("WSACancelBlockingCall") >= 0 && ex.Message.IndexOf("呼び出しに割り込まれました") >= 0)
                        || (ex.InnerException as SocketException)?.SocketErrorCode == SocketError.Interrupted
                        || ex.InnerException is ThreadAbortException)
                    {
                    }
                    else
                    {
                        // Other read errors are shown and the connection is torn down. The loop
                        // then ends, so nothing arrives until the start button connects again.
                        disp_ExceptionError(ex);
                        butStart.BeginInvoke(new dlgMydelegate(StopSock));
                    }
                    return;
                }
            }
        }

        //**********
        //サーバー接続中止
        //**********
        private void butStop_Click(object sender, EventArgs e)
        {
            StopSock();
        }

        /// <summary>
        /// Closing the client makes the Read blocked in ClientListen fail, which the reader treats
        /// as a normal end; the Abort then covers a reader still running. This can run more than
        /// once (stop button, form closing, posted by the reader). The log line appears only if the
        /// client reported itself connected, while the buttons and indicator reset every time.
        /// </summary>
        private void StopSock()
        {
            //クライアントのソケットを閉じる
            bool CloseMessage = false;
            if (client != null)
            {
                if (client.Connected)
                {
                    client.Close();
                    CloseMessage = true;
                }
            }
            try
            {
                if (threadClient != null)
                {
                    //スレッドの中断
                    threadClient.Abort();
                }
            }
            catch (Exception ex)
            {
                disp_ExceptionError(ex);
            }
            picIndicator.BackColor = Color.Navy;
            if (CloseMessage)
            {
                WriteLog("CTIサーバーから切断しました。");
            }
            butStart.Enabled = true;
            butStop.Enabled = false;
        }

        // 受信したテキストを処理する
        private void WriteReadText(string text)
        {
            // A chunk starting with the start marker replaces the buffer, and text after an end
            // marker in the same chunk is dropped. For example,
            // [JSON_DATA_START]{"a":1}[JSON_DATA_END] arriving in one chunk leaves {"a":1} and
            // calls back at once.
            if (text.StartsWith("[JSON_DATA_START]"))
            {
                // 電文受信
                receive_jsondata = text.Replace("[JSON_DATA_START]", "");
                if (receive_jsondata.IndexOf("[JSON_DATA_END]") >= 0)
                {
                    receive_jsondata = receive_jsondata.Substring(0, receive_jsondata.IndexOf("[JSON_DATA_END]"));
                    chk_cti_folder_callback();
                }
            }
            else if (text.IndexOf("[JSON_DATA_END]") >= 0)
            {
                receive_jsondata += text.Substring(0, text.IndexOf("[JSON_DATA_END]"));
                chk_cti_folder_callback();
            }
            else if (text.IndexOf("日時") < 0 || text.IndexOf("着信") < 0 || text.IndexOf("自局") < 0)
            {
                // A chunk lacking any of the three call labels counts as reply data and is shown
                // only when nothing is buffered yet. The check below catches an end marker split
                // over two chunks, such as "[JSON_DA" then "TA_END]", which neither chunk shows
                // whole.
                if (string.IsNullOrEmpty(receive_jsondata)) textBoxRead.AppendText(text);
                receive_jsondata += text;
                if (receive_jsondata.IndexOf("[JSON_DATA_END]") >= 0)
                {
                    receive_jsondata = receive_jsondata.Replace("[JSON_DATA_END]", "");
                    chk_cti_folder_callback();
                }
            }
            else
            {
                textBoxRead.AppendText(text);
            }
        }

        // 同期画面へ引き渡す
        private void chk_cti_folder_callback()
        {
            // When the owner's fwcf is null, the reply stays in receive_jsondata and nobody is
            // notified.
            if (((PopMain)Owner).fwcf != null) ((PopMain)Owner).fwcf.chk_cti_folder_callback();
        }

        //**********
        //LOG出力
        //**********
        private void WriteLog(string strlog)
        {
            textBoxLog.AppendText(System.DateTime.Now.ToString() + "  " + strlog + "\r\n");
        }

        private void butSend_Click(object sender, EventArgs e)
        {
            SendStringData();
        }

        //**********
        //サーバーへデータ送信
        //**********
        public void SendStringData()
        {
            //送信テキストをShift-JISへ変更
            Byte[] bytes = ecSjis.GetBytes(textBoxWrite.Text);
            try
            {
                // Any failure ends in the same message box and log line, including client still
                // being null or already closed. The text sent is whatever textBoxWrite holds.
                NetworkStream stream = client.GetStream();
                stream.Write(bytes, 0, bytes.Length);
            }
            catch
            {
                Logs_MessageBox.Show("CTIサーバーへデータを送信できませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteLog("CTIサーバーへデータを送信できませんでした。");
            }
        }

        //**********
        //画面クローズ時の処理
        //**********
        private void PopSocket_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The reader is a foreground thread, so one left blocked in Read would keep the
            // process alive after the form closes.
            StopSock();
        }

        //***********************
        //共通エラー処理
        //***********************
        private void disp_ExceptionError(Exception ex)
        {
            string mess;
            // Errors are matched on the localized Japanese message text. Refusal is also matched
            // on SocketErrorCode, which only an exception that is itself a SocketException can
            // pass, such as one from the TcpClient constructor. Unmatched errors show their raw
            // message.
            if (ex.Message.IndexOf("対象のコンピューターによって拒否されたため") >= 0
                || (ex as SocketException)?.SocketErrorCode == SocketError.ConnectionRefused)
            {
                mess = "CTIサーバーから接続を拒否されました。";
            }
            else if (ex.Message.IndexOf("到達できないホストに対してソケット操作を実行しようとしました。") >= 0 || ex.Message.IndexOf("そのようなホストは不明です") >= 0)
            {
                mess = "CTIサーバーが見つかりません。";
            }
            else if (ex.Message.IndexOf("転送接続") >= 0)
            {
                mess = "CTIサーバーとの接続が一時的に切断された可能性があります。";
            }
            else if (ex.Message.IndexOf("接続済みの呼び出し先が一定の時間を過ぎても正しく応答しなかったため") >= 0)
            {
                mess = "CTIサーバーから一定時間応答がなくタイムアウトしました。";
            }
            else
            {
                mess = ex.Message;
            }
            try
            {
                this.Invoke(new Action(() => WriteLog("エラー：" + mess)));
                this.Invoke(new Action(() => Logs_MessageBox.Show(mess, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
            catch
            {
                //フォームが閉じられている場合ここに飛びます
            }
        }

        //------------------------------
        // Windows Form デザイナで生成されたコード
        //------------------------------
        private void InitializeComponent()
        {
            this.picIndicator = new System.Windows.Forms.PictureBox();
            this.butStart = new System.Windows.Forms.Button();
            this.butStop = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxIp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPortNo = new System.Windows.Forms.TextBox();
            this.textBoxWrite = new System.Windows.Forms.TextBox();
            this.butSend = new System.Windows.Forms.Button();
            this.textBoxRead = new System.Windows.Forms.TextBox();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // picIndicator
            // 
            this.picIndicator.BackColor = System.Drawing.Color.Crimson;
            this.picIndicator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picIndicator.Location = new System.Drawing.Point(12, 15);
            this.picIndicator.Name = "picIndicator";
            this.picIndicator.Size = new System.Drawing.Size(12, 18);
            // 
            // butStart
            // 
            this.butStart.Location = new System.Drawing.Point(43, 12);
            this.butStart.Name = "butStart";
            this.butStart.Size = new System.Drawing.Size(72, 23);
            this.butStart.Text = "開始";
            this.butStart.Click += new System.EventHandler(this.butStart_Click);
            // 
            // butStop
            // 
            this.butStop.Enabled = false;
            this.butStop.Location = new System.Drawing.Point(121, 12);
            this.butStop.Name = "butStop";
            this.butStop.Size = new System.Drawing.Size(72, 23);
            this.butStop.Text = "停止";
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(210, 17);
            this.label1.Name = "label1";
            this.label1.Text = "IP";
            // 
            // textBoxIp
            // 
            this.textBoxIp.Location = new System.Drawing.Point(228, 13);
            this.textBoxIp.Name = "textBoxIp";
            this.textBoxIp.Size = new System.Drawing.Size(96, 19);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(334, 17);
            this.label2.Name = "label2";
            this.label2.Text = "Port";
            // 
            // textBoxPortNo
            // 
            this.textBoxPortNo.Location = new System.Drawing.Point(366, 13);
            this.textBoxPortNo.Name = "textBoxPortNo";
            this.textBoxPortNo.Size = new System.Drawing.Size(48, 19);
            // 
            // textBoxWrite
            // 
            this.textBoxWrite.Location = new System.Drawing.Point(12, 44);
            this.textBoxWrite.Multiline = true;
            this.textBoxWrite.Name = "textBoxWrite";
            this.textBoxWrite.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxWrite.Size = new System.Drawing.Size(372, 43);
            // 
            // butSend
            // 
            this.butSend.Location = new System.Drawing.Point(390, 44);
            this.butSend.Name = "butSend";
            this.butSend.Size = new System.Drawing.Size(44, 43);
            this.butSend.Text = "送信";
            this.butSend.Click += new System.EventHandler(this.butSend_Click);
            // 
            // textBoxRead
            // 
            this.textBoxRead.Location = new System.Drawing.Point(12, 93);
            this.textBoxRead.Multiline = true;
            this.textBoxRead.Name = "textBoxRead";
            this.textBoxRead.ReadOnly = true;
            this.textBoxRead.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxRead.Size = new System.Drawing.Size(422, 80);
            // 
            // textBoxLog
            // 
            this.textBoxLog.Location = new System.Drawing.Point(12, 179);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(422, 80);
            // 
            // PopSocket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 271);
            this.Controls.Add(this.picIndicator);
            this.Controls.Add(this.butStart);
            this.Controls.Add(this.butStop);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxIp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxPortNo);
            this.Controls.Add(this.textBoxWrite);
            this.Controls.Add(this.butSend);
            this.Controls.Add(this.textBoxRead);
            this.Controls.Add(this.textBoxLog);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopSocket";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.Text = "ひかりFAX電話CTIポップアップ　ソケット";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PopSocket_FormClosing);
            this.Load += new System.EventHandler(this.PopSocket_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picIndicator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picIndicator;
        /// <summary>
        /// Public, unlike most controls here, so code outside the form can reach the start button
        /// and the box that SendStringData sends from.
        /// </summary>
        public System.Windows.Forms.Button butStart;
        private System.Windows.Forms.Button butStop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxIp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxPortNo;
        public System.Windows.Forms.TextBox textBoxWrite;
        private System.Windows.Forms.Button butSend;
        private System.Windows.Forms.TextBox textBoxRead;
        private System.Windows.Forms.TextBox textBoxLog;
    }
}
