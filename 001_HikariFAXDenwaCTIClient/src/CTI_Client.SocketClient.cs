/*
 * Runs the socket side of the CTI client form. A background loop reads bytes from the connection,
 * converts them from Shift-JIS and hands each chunk to the UI thread. There, WriteReadText sorts
 * marked payloads into receive_jsondata and passes finished ones to the fax store, the mail-to-fax
 * store or the folder callback. StopSock shuts down the server or client side chosen by the radio
 * buttons, aborts its thread and restores the buttons. Outgoing text takes the reverse path as
 * Shift-JIS, and network exceptions are reported to the log and a message box through the UI
 * thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Threading;
using Microsoft.VisualBasic;
using System.Net.Sockets;
using log4net;
using Hikari_FAX_Denwa_CTI_Client.Properties;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class CTI_Client : Form
	{

        //**********
        //クライアントから受信
        //**********
        private void ClientListen()
		{
			// データ読み取り用のストリームを取得する
			NetworkStream stream = client.GetStream();
			// The 1000-byte buffer is reused for every read, so a longer message arrives as
			// several chunks; that is why WriteReadText joins payloads across calls.
			Byte[] readBytes = new Byte[1000];
			//スレッド内でテキストボックスへ受信テキストを表示
			dlgWriteText d1 = WriteReadText;
			// One decoder keeps a double-byte character split between reads until its second byte arrives.
			Decoder sjisDecoder = ecSjis.GetDecoder();
			
			// The loop ends only by return: on a zero-byte read, on thread abort, or on any other
			// exception.
			while (true) {
				try {
					// サーバーから送られたデータを受信する
					// (受信データがない場合は、受信するまでブロックされる)
					int readSize = stream.Read(readBytes, 0, readBytes.Length);
                    if (readSize != 0) {
						//受信成功
						Byte[] ReceiveBytes = new Byte[readSize];
						// Only the bytes of this read are copied, so stale bytes from an earlier,
						// longer read are not decoded; for example, a 300-byte read after a
						// 900-byte one copies indexes 0 to 299.
						for (int i = 0; i < readSize; i++) ReceiveBytes[i] = readBytes[i];
						//Shift-JISからUnicodeへ変換して出力
						char[] SjisReceiveChars = new char[ecSjis.GetMaxCharCount(readSize)];
						int SjisCharCount = sjisDecoder.GetChars(ReceiveBytes, 0, readSize, SjisReceiveChars, 0);
						string SJISReceiveMessage = new string(SjisReceiveChars, 0, SjisCharCount);
						// Invoke is synchronous, so the loop does not read again until
						// WriteReadText has finished on the UI thread.
						textBoxWrite.Invoke(d1, SJISReceiveMessage);
                    } else {
						//受信データ0バイト＝サーバー側が接続を閉じた時
						textBoxLog.BeginInvoke(new dlgWriteText(WriteLog), "CTIサーバーから切断されました。");
						// BeginInvoke queues StopSock on the UI thread without waiting, so this
						// thread can return at once.
						butStart.BeginInvoke(new dlgMydelegate(StopSock));
						return;
                    }
				} catch (ThreadAbortException) {
					//スレッドの強制終了時の例外処理
					return;
				} catch (Exception ex) {
					// A blocked Read interrupted by closing the socket from another thread throws
					// with this message; it is treated as a normal stop, so nothing is reported
					// and StopSock is not queued again.
					if ((ex.Message.IndexOf("WSACancelBlockingCall") >= 0 && ex.Message.IndexOf("呼び出しに割り込まれました") >= 0)
						|| (ex.InnerException as SocketException)?.SocketErrorCode == SocketError.Interrupted || ex.InnerException is ThreadAbortException) {
					} else {
						// disp_ExceptionError marshals to the UI thread itself, so it can be
						// called from this background thread.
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
		public void butStop_Click(System.Object sender, System.EventArgs e)
		{
			//ソケットを閉じてからスレッドの強制終了が良い方法か不明
			StopSock();
			// The stored setting is cleared after the connection has been stopped.
			Settings.Default.sequrity_check = "";
		}
		
		//サーバー停止の共通サブルーチン
		public void StopSock()
		{
			//サーバーの場合
			if (radioServer.Checked) {
				// The mode comes from radioServer at stop time, not from how the connection was
				// started.
				CloseServer();
			//クライアントの場合
			} else {
				CloseClient();
			}
			// The buttons are reset in both modes, so Start is available again.
			butStart.Enabled = true;
			butStop.Enabled = false;
		}
		
		//サーバーの場合
		private void CloseServer()
		{
			// The socket is closed only if it exists and is connected; the thread, indicator and
			// log line are handled either way.
			if (server != null) {
				if (server.Connected) {
					server.Close();
				}
			}
			if (threadServer != null) {
				threadServer.Abort();
			}
			picIndicator.BackColor = Color.Navy;
			// WriteLog touches textBoxLog directly, so this method must run on the UI thread, as
			// the BeginInvoke calls in ClientListen ensure.
			WriteLog("サーバーが閉じられました。");
		}
		
		//クライアントの場合
		private void CloseClient()
		{
			//クライアントのソケットを閉じる(相手方側のソケットを閉じる)
			bool CloseMessage = false;
			// CloseMessage records whether a live connection was really closed, so the disconnect
			// line is logged only then.
			if (client != null) {
				if (client.Connected) {
					client.Close();
					CloseMessage = true;
				}
			}
			//スレッドを強制終了した時のwhileループ終了時のmydelegate呼び出し対処
			try {
				// Aborting the thread makes ClientListen's ThreadAbortException handler return;
				// any exception from Abort is reported instead of thrown.
				if (threadClient != null) {
					//スレッドの中断
					threadClient.Abort();
                }
            } catch (Exception ex) {
				disp_ExceptionError(ex);
			}
			picIndicator.BackColor = Color.Navy;
			if (CloseMessage) {
				WriteLog("CTIサーバーから切断しました。");
			}
		}
		
        // 受信したテキストを処理する
		private void WriteReadText(string text)
		{
            // Every chunk goes to disp_popup first, before it is classified.
            disp_popup(text);
            if (text.StartsWith("[SQL_RESULT]")) {
                //文字列を残さないように
            } else if (text.StartsWith("[MY_DOCUMENT_PATH]")) {
                //文字列を残さないように
            } else if (text.StartsWith("[JSON_DATA_START]")) {
                // 電文受信
                receive_jsondata = text.Replace("[JSON_DATA_START]", "");
                // When the start and end markers arrive in one chunk, the payload is the text
                // between them; for example, "[JSON_DATA_START]{a}[JSON_DATA_END]" gives "{a}" and
                // fires the callback. Without the end marker, the partial payload waits in
                // receive_jsondata.
                if (receive_jsondata.IndexOf("[JSON_DATA_END]") >= 0) {
                    receive_jsondata = receive_jsondata.Substring(0, receive_jsondata.IndexOf("[JSON_DATA_END]"));
                    if (fwcf != null) fwcf.chk_cti_folder_callback();
                }
            } else if (text.IndexOf("[JSON_DATA_END]") >= 0) {
                // A chunk that ends a payload begun earlier appends only the text before the
                // marker.
                receive_jsondata += text.Substring(0, text.IndexOf("[JSON_DATA_END]"));
                if (fwcf != null) fwcf.chk_cti_folder_callback();
            } else if (text.StartsWith("[SQL_JSON_DATA_START]")) {
                // 電文受信
                receive_jsondata = text.Replace("[SQL_JSON_DATA_START]", "");
                // SQL payloads are only collected; no handler is called for them here.
                if (receive_jsondata.IndexOf("[SQL_JSON_DATA_END]") >= 0) {
                    receive_jsondata = receive_jsondata.Substring(0, receive_jsondata.IndexOf("[SQL_JSON_DATA_END]"));
                }
            } else if (text.IndexOf("[SQL_JSON_DATA_END]") >= 0) {
                receive_jsondata += text.Substring(0, text.IndexOf("[SQL_JSON_DATA_END]"));
            } else if (text.StartsWith("[FAX_JSON_DATA_START]")) {
                // 電文受信
                receive_jsondata = text.Replace("[FAX_JSON_DATA_START]", "");
                if (receive_jsondata.IndexOf("[FAX_JSON_DATA_END]") >= 0) {
                    receive_jsondata = receive_jsondata.Substring(0, receive_jsondata.IndexOf("[FAX_JSON_DATA_END]"));
                    // A complete fax payload is passed on at once; one split across chunks is
                    // passed on when its end marker arrives.
                    insert_update_fax_data(receive_jsondata);
                }
            } else if (text.IndexOf("[FAX_JSON_DATA_END]") >= 0) {
                receive_jsondata += text.Substring(0, text.IndexOf("[FAX_JSON_DATA_END]"));
                insert_update_fax_data(receive_jsondata);
            } else if (text.StartsWith("[M2F_JSON_DATA_START]")) {
                // 電文受信
                receive_jsondata = text.Replace("[M2F_JSON_DATA_START]", "");
                if (receive_jsondata.IndexOf("[M2F_JSON_DATA_END]") >= 0) {
                    receive_jsondata = receive_jsondata.Substring(0, receive_jsondata.IndexOf("[M2F_JSON_DATA_END]"));
                    insert_update_m2f_data(receive_jsondata);
                }
            } else if (text.IndexOf("[M2F_JSON_DATA_END]") >= 0) {
                receive_jsondata += text.Substring(0, text.IndexOf("[M2F_JSON_DATA_END]"));
                insert_update_m2f_data(receive_jsondata);
            } else if (text.IndexOf("日時") < 0 || text.IndexOf("着信") < 0 || text.IndexOf("自局") < 0) {
                if (string.IsNullOrEmpty(receive_jsondata)) textBoxRead.AppendText(text);
                receive_jsondata += text;
                // Here the end markers are removed with Replace instead of cut, so any text after
                // a marker stays in the payload.
                if (receive_jsondata.IndexOf("[JSON_DATA_END]") >= 0) {
                    receive_jsondata = receive_jsondata.Replace("[JSON_DATA_END]", "");
                    if (fwcf != null) fwcf.chk_cti_folder_callback();
                } else if (receive_jsondata.IndexOf("[SQL_JSON_DATA_END]") >= 0) {
                    receive_jsondata = receive_jsondata.Replace("[SQL_JSON_DATA_END]", "");
                } else if (receive_jsondata.IndexOf("[FAX_JSON_DATA_END]") >= 0) {
                    receive_jsondata = receive_jsondata.Replace("[FAX_JSON_DATA_END]", "");
                    insert_update_fax_data(receive_jsondata);
                } else if (receive_jsondata.IndexOf("[M2F_JSON_DATA_END]") >= 0) {
                    receive_jsondata = receive_jsondata.Replace("[M2F_JSON_DATA_END]", "");
                    insert_update_m2f_data(receive_jsondata);
                }
            } else {
                textBoxRead.AppendText(text);
            }
		}
		
		//**********
		//LOG出力
		//**********
		public void WriteLog(string strlog)
		{
			// Each log line starts with the local time in the default format and ends in CRLF.
			textBoxLog.AppendText(System.DateTime.Now.ToString() + "  " + strlog + "\r\n");
		}
		
		//**********
		//送信ボタンの処理
		//**********
		public void butSend_Click(System.Object sender, System.EventArgs e)
		{
			SendStringData();
		}
		
		//**********
		//クライアントからデータ送信
		//**********
		public void SendStringData()
		{
			//送信テキストをShift-JISへ変更
			Byte[] bytes = ecSjis.GetBytes(textBoxWrite.Text);
			// Any failure in the chosen mode, including a missing or closed socket, lands in the
			// catch, which shows a dialog and logs the same text.
			NetworkStream stream = null;
			try{
				//戻りデータを送信
				if (radioClient.Checked) stream = client.GetStream();
				else stream = server.GetStream();
				stream.Write(bytes, 0, bytes.Length);
			}catch{
				Logs_MessageBox.Show("CTIサーバーへデータを送信できませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				WriteLog("CTIサーバーへデータを送信できませんでした。");
			}
		}
		
		//**********
		//サーバー再接続
		//**********
		private void RestartServer()
		{
			StopSock();
			// StopSock resets the buttons before StartSock runs.
			StartSock();
		}
		
		//**********
		//各種クリアボタンの処理
		//**********
		private void butCls_Click(System.Object sender, System.EventArgs e)
		{
			textBoxWrite.Clear();
		}
		private void butClsRead_Click(System.Object sender, System.EventArgs e)
		{
			textBoxRead.Clear();	
		}
		private void butClsLog_Click(System.Object sender, System.EventArgs e)
		{
			textBoxLog.Clear();		
		}
		
		//**********
		//画面クローズ時の処理
		//**********
		private void FomSoch_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			butStop_Click(sender, e);
			CloseServer();
			// Both close routines run whatever mode is selected, so each socket and thread is shut
			// down on exit.
			CloseClient();
		}
		
		//***********************
		//作成中共通エラー処理
		//***********************
		private void disp_ExceptionError(Exception ex)
		{
			// Errors are told apart by parts of the exception message, so these branches match
			// only Japanese system messages; anything else falls to the generic branch. Each
			// branch uses Invoke so it also works from the receive thread.
			if (ex.Message.IndexOf("対象のコンピューターによって拒否されたため") >= 0 || (ex as SocketException)?.SocketErrorCode == SocketError.ConnectionRefused) {
				this.Invoke(new Action(() => WriteLog("CTIサーバーから接続を拒否されました。")));
				this.Invoke(new Action(() => Logs_MessageBox.Show("CTIサーバーから接続を拒否されました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error)));
			//相手方ホストが確認できないエラー
			} else if (ex.Message.IndexOf("到達できないホストに対してソケット操作を実行しようとしました。") >= 0 || ex.Message.IndexOf("そのようなホストは不明です") >= 0)
			{
                this.Invoke(new Action(() => WriteLog("CTIサーバーが見つかりません。")));
                this.Invoke(new Action(() => Logs_MessageBox.Show("CTIサーバーが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error)));
			} else if (ex.Message.IndexOf("転送接続") >= 0)
			{
                this.Invoke(new Action(() => WriteLog("CTIサーバーとの接続が一時的に切断された可能性があります。")));
                this.Invoke(new Action(() => Logs_MessageBox.Show("CTIサーバーとの接続が一時的に切断された可能性があります。\r\n現在も切断状態の場合は、「サーバーへ再接続」を実行しください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error)));
			} else if (ex.Message.IndexOf("接続済みの呼び出し先が一定の時間を過ぎても正しく応答しなかったため") >= 0)
			{
                this.Invoke(new Action(() => WriteLog("CTIサーバーから一定時間応答がなくタイムアウトしました。")));
                this.Invoke(new Action(() => Logs_MessageBox.Show("CTIサーバーから一定時間応答がなくタイムアウトしました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            } else
			{
				// Only this branch guards Invoke, so a failure here is swallowed instead of
				// reaching the caller.
				try {
                    this.Invoke(new Action(() => WriteLog("エラー：" + ex.Message)));
                    this.Invoke(new Action(() => Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                } catch {
					//フォームが閉じられている場合ここに飛びます
				}
			}
		}
    } // end of class
} // end of namespace
