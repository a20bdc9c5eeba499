/*
 * Declares static lock objects, member-less exception types and delegate signatures for the tray
 * form, then builds its controls and the notification icon's menu.
 */
using System;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Client
{
	public partial class CTI_Client : Form
	{
		private static System.Object thisLock_mail2 = new System.Object();
		private static System.Object thisLock_mail3 = new object();
		private static System.Object thisLock_mail = new object();


		/// <summary>
		/// These exception types carry no data and are told apart only by type.
		/// </summary>
		private class MyExitException2 : Exception
		{
			public MyExitException2()
			{
			}
		}

		private class MyExitException3 : Exception
		{
			public MyExitException3()
			{
			}
		}

		private class MyExitException : Exception
		{
			public MyExitException()
			{
			}
		}

		private class MyException : Exception
		{
			public MyException()
			{
			}
		}
		
		private class MyException2 : Exception
		{
			public MyException2()
			{
			}
		}
		
		private delegate void dlgWriteText(string text);

		private delegate void dlgMydelegate();

		/// <summary>
		/// The form starts minimized, fully transparent and off the taskbar, so its visible entry
		/// point is the notification icon's menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTI_Client));
			timerServerStart = new System.Windows.Forms.Timer(this.components);
			panel8 = new System.Windows.Forms.Panel();
			butClsLog = new System.Windows.Forms.Button();
			panel3 = new System.Windows.Forms.Panel();
			butSend = new System.Windows.Forms.Button();
			panel4 = new System.Windows.Forms.Panel();
			labelRead = new System.Windows.Forms.Label();
			panel5 = new System.Windows.Forms.Panel();
			labelLog = new System.Windows.Forms.Label();
			panel6 = new System.Windows.Forms.Panel();
			butClsWrite = new System.Windows.Forms.Button();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			textBoxWrite = new System.Windows.Forms.TextBox();
			textBoxLog = new System.Windows.Forms.TextBox();
			textBoxRead = new System.Windows.Forms.TextBox();
			panel7 = new System.Windows.Forms.Panel();
			butClsRead = new System.Windows.Forms.Button();
			butStop = new System.Windows.Forms.Button();
			butStart = new System.Windows.Forms.Button();
			groupBox2 = new System.Windows.Forms.GroupBox();
			picIndicator = new System.Windows.Forms.PictureBox();
			panel1 = new System.Windows.Forms.Panel();
			groupBox3 = new System.Windows.Forms.GroupBox();
			textBoxPortNo = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			textBoxIp = new System.Windows.Forms.TextBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			radioClient = new System.Windows.Forms.RadioButton();
			radioServer = new System.Windows.Forms.RadioButton();
			notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			顧客情報登録ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			着信履歴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			メール履歴表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();            
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			最前面に表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			サーバーとの同期処理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			サーバーへ再接続ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			ライセンス登録ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			ライセンス購入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			オンラインヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			バージョンToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			panel8.SuspendLayout();
			panel3.SuspendLayout();
			panel4.SuspendLayout();
			panel5.SuspendLayout();
			panel6.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			panel7.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(picIndicator)).BeginInit();
			panel1.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox1.SuspendLayout();
			contextMenuStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// panel8
			// 
			panel8.Controls.Add(butClsLog);
			panel8.Dock = System.Windows.Forms.DockStyle.Fill;
			panel8.Location = new System.Drawing.Point(-65, 6);
			panel8.Name = "panel8";
			panel8.Size = new System.Drawing.Size(264, 1);
			panel8.TabIndex = 18;
			// 
			// butClsLog
			// 
			butClsLog.Location = new System.Drawing.Point(3, 3);
			butClsLog.Name = "butClsLog";
			butClsLog.Size = new System.Drawing.Size(18, 23);
			butClsLog.TabIndex = 10;
			butClsLog.Text = "C";
			butClsLog.UseVisualStyleBackColor = true;
			butClsLog.Click += butClsLog_Click;
			// 
			// panel3
			// 
			panel3.Controls.Add(butSend);
			panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			panel3.Location = new System.Drawing.Point(5, 5);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(29, 1);
			panel3.TabIndex = 13;
			// 
			// butSend
			// 
			butSend.Location = new System.Drawing.Point(2, 3);
			butSend.Name = "butSend";
			butSend.Size = new System.Drawing.Size(24, 43);
			butSend.TabIndex = 5;
			butSend.Text = "送信";
			butSend.UseVisualStyleBackColor = true;
			butSend.Click += butSend_Click;
			// 
			// panel4
			// 
			panel4.BackColor = System.Drawing.Color.Gray;
			panel4.Controls.Add(labelRead);
			panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			panel4.Location = new System.Drawing.Point(5, 6);
			panel4.Name = "panel4";
			panel4.Size = new System.Drawing.Size(29, 1);
			panel4.TabIndex = 14;
			// 
			// labelRead
			// 
			labelRead.BackColor = System.Drawing.Color.Gray;
			labelRead.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			labelRead.Location = new System.Drawing.Point(5, 0);
			labelRead.Name = "labelRead";
			labelRead.Size = new System.Drawing.Size(18, 60);
			labelRead.TabIndex = 11;
			labelRead.Text = " 受信文字";
			// 
			// panel5
			// 
			panel5.BackColor = System.Drawing.Color.Gray;
			panel5.Controls.Add(labelLog);
			panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			panel5.Location = new System.Drawing.Point(5, 6);
			panel5.Name = "panel5";
			panel5.Size = new System.Drawing.Size(29, 1);
			panel5.TabIndex = 15;
			// 
			// labelLog
			// 
			labelLog.BackColor = System.Drawing.Color.Gray;
			labelLog.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			labelLog.Location = new System.Drawing.Point(5, 0);
			labelLog.Name = "labelLog";
			labelLog.Size = new System.Drawing.Size(18, 51);
			labelLog.TabIndex = 12;
			labelLog.Text = "   ログ";
			// 
			// panel6
			// 
			panel6.Controls.Add(butClsWrite);
			panel6.Location = new System.Drawing.Point(-65, 5);
			panel6.Name = "panel6";
			panel6.Size = new System.Drawing.Size(24, 1);
			panel6.TabIndex = 16;
			// 
			// butClsWrite
			// 
			butClsWrite.Location = new System.Drawing.Point(2, 0);
			butClsWrite.Name = "butClsWrite";
			butClsWrite.Size = new System.Drawing.Size(18, 23);
			butClsWrite.TabIndex = 6;
			butClsWrite.Text = "C";
			butClsWrite.UseVisualStyleBackColor = true;
			butClsWrite.Click += butCls_Click;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 270F));
			tableLayoutPanel1.Controls.Add(panel8, 2, 2);
			tableLayoutPanel1.Controls.Add(textBoxWrite, 1, 0);
			tableLayoutPanel1.Controls.Add(textBoxLog, 1, 2);
			tableLayoutPanel1.Controls.Add(panel3, 0, 0);
			tableLayoutPanel1.Controls.Add(textBoxRead, 1, 1);
			tableLayoutPanel1.Controls.Add(panel4, 0, 1);
			tableLayoutPanel1.Controls.Add(panel5, 0, 2);
			tableLayoutPanel1.Controls.Add(panel6, 2, 0);
			tableLayoutPanel1.Controls.Add(panel7, 2, 1);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 47);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			tableLayoutPanel1.Size = new System.Drawing.Size(204, 0);
			tableLayoutPanel1.TabIndex = 16;
			// 
			// textBoxWrite
			// 
			textBoxWrite.Dock = System.Windows.Forms.DockStyle.Fill;
			textBoxWrite.Location = new System.Drawing.Point(42, 5);
			textBoxWrite.Multiline = true;
			textBoxWrite.Name = "textBoxWrite";
			textBoxWrite.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			textBoxWrite.Size = new System.Drawing.Size(1, 1);
			textBoxWrite.TabIndex = 4;
			// 
			// textBoxLog
			// 
			textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			textBoxLog.Location = new System.Drawing.Point(42, 6);
			textBoxLog.Multiline = true;
			textBoxLog.Name = "textBoxLog";
			textBoxLog.ReadOnly = true;
			textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			textBoxLog.Size = new System.Drawing.Size(1, 1);
			textBoxLog.TabIndex = 9;
			// 
			// textBoxRead
			// 
			textBoxRead.Dock = System.Windows.Forms.DockStyle.Fill;
			textBoxRead.Location = new System.Drawing.Point(42, 6);
			textBoxRead.Multiline = true;
			textBoxRead.Name = "textBoxRead";
			textBoxRead.ReadOnly = true;
			textBoxRead.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			textBoxRead.Size = new System.Drawing.Size(1, 1);
			textBoxRead.TabIndex = 7;
			// 
			// panel7
			// 
			panel7.Controls.Add(butClsRead);
			panel7.Dock = System.Windows.Forms.DockStyle.Fill;
			panel7.Location = new System.Drawing.Point(-65, 6);
			panel7.Name = "panel7";
			panel7.Size = new System.Drawing.Size(264, 1);
			panel7.TabIndex = 17;
			// 
			// butClsRead
			// 
			butClsRead.Location = new System.Drawing.Point(3, 4);
			butClsRead.Name = "butClsRead";
			butClsRead.Size = new System.Drawing.Size(18, 23);
			butClsRead.TabIndex = 10;
			butClsRead.Text = "C";
			butClsRead.UseVisualStyleBackColor = true;
			butClsRead.Click += butClsRead_Click;
			// 
			// butStop
			// 
			butStop.Enabled = false;
			butStop.Location = new System.Drawing.Point(121, 12);
			butStop.Name = "butStop";
			butStop.Size = new System.Drawing.Size(72, 23);
			butStop.TabIndex = 9;
			butStop.Text = "停止";
			butStop.UseVisualStyleBackColor = true;
			butStop.Click += butStop_Click;
			// 
			// butStart
			// 
			butStart.Location = new System.Drawing.Point(43, 12);
			butStart.Name = "butStart";
			butStart.Size = new System.Drawing.Size(72, 23);
			butStart.TabIndex = 8;
			butStart.Text = "開始";
			butStart.UseVisualStyleBackColor = true;
			butStart.Click += butStart_Click;
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(butStop);
			groupBox2.Controls.Add(butStart);
			groupBox2.Controls.Add(picIndicator);
			groupBox2.Location = new System.Drawing.Point(0, 0);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(204, 46);
			groupBox2.TabIndex = 16;
			groupBox2.TabStop = false;
			// 
			// picIndicator
			// 
			picIndicator.BackColor = System.Drawing.Color.Crimson;
			picIndicator.BorderStyle = BorderStyle.FixedSingle;
			picIndicator.Location = new System.Drawing.Point(12, 15);
			picIndicator.Name = "picIndicator";
			picIndicator.Size = new System.Drawing.Size(12, 18);
			picIndicator.TabIndex = 7;
			picIndicator.TabStop = false;
			// 
			// panel1
			// 
			panel1.Controls.Add(groupBox2);
			panel1.Controls.Add(groupBox3);
			panel1.Controls.Add(groupBox1);
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(204, 47);
			panel1.TabIndex = 15;
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(textBoxPortNo);
			groupBox3.Controls.Add(label2);
			groupBox3.Controls.Add(label1);
			groupBox3.Controls.Add(textBoxIp);
			groupBox3.Location = new System.Drawing.Point(288, 3);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(187, 35);
			groupBox3.TabIndex = 3;
			groupBox3.TabStop = false;
			// 
			// textBoxPortNo
			// 
			textBoxPortNo.Location = new System.Drawing.Point(133, 11);
			textBoxPortNo.Name = "textBoxPortNo";
			textBoxPortNo.Size = new System.Drawing.Size(48, 19);
			textBoxPortNo.TabIndex = 3;
			textBoxPortNo.Text = "3000";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(101, 15);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(26, 12);
			label2.TabIndex = 2;
			label2.Text = "Port";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 15);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(15, 12);
			label1.TabIndex = 1;
			label1.Text = "IP";
			// 
			// textBoxIp
			// 
			textBoxIp.Location = new System.Drawing.Point(22, 11);
			textBoxIp.Name = "textBoxIp";
			textBoxIp.Size = new System.Drawing.Size(66, 19);
			textBoxIp.TabIndex = 0;
			textBoxIp.Text = "127.0.0.1";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(radioClient);
			groupBox1.Controls.Add(radioServer);
			groupBox1.Location = new System.Drawing.Point(502, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(140, 35);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			// 
			// radioClient
			// 
			radioClient.AutoSize = true;
			radioClient.Checked = true;
			radioClient.Location = new System.Drawing.Point(65, 11);
			radioClient.Name = "radioClient";
			radioClient.Size = new System.Drawing.Size(74, 16);
			radioClient.TabIndex = 1;
			radioClient.TabStop = true;
			radioClient.Text = "クライアント";
			radioClient.UseVisualStyleBackColor = true;
			// 
			// radioServer
			// 
			radioServer.AutoSize = true;
			radioServer.Location = new System.Drawing.Point(6, 11);
			radioServer.Name = "radioServer";
			radioServer.Size = new System.Drawing.Size(53, 16);
			radioServer.TabIndex = 0;
			radioServer.Text = "サーバ";
			radioServer.UseVisualStyleBackColor = true;
			// 
			// notifyIcon1
			// 
			notifyIcon1.ContextMenuStrip = contextMenuStrip1;
			notifyIcon1.Icon = (System.Drawing.Icon)resources.GetObject("notifyIcon1.Icon");
			notifyIcon1.Text = "ひかりFAX電話CTIクライアント";
			notifyIcon1.Visible = true;
			notifyIcon1.BalloonTipClicked += notifyIcon1_BalloonTipClicked;
			// 
			// contextMenuStrip1
			// 
			contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 顧客情報登録ToolStripMenuItem, toolStripMenuItem6, toolStripSeparator4, 着信履歴ToolStripMenuItem, toolStripMenuItem1, メール履歴表示ToolStripMenuItem, toolStripMenuItem2, toolStripSeparator2, toolStripMenuItem4, toolStripMenuItem5, 設定ToolStripMenuItem, 最前面に表示ToolStripMenuItem, toolStripSeparator5, サーバーとの同期処理ToolStripMenuItem, サーバーへ再接続ToolStripMenuItem, toolStripSeparator3, ライセンス登録ToolStripMenuItem, ライセンス購入ToolStripMenuItem, オンラインヘルプToolStripMenuItem, バージョンToolStripMenuItem, toolStripSeparator1, 終了ToolStripMenuItem });
			contextMenuStrip1.Name = "contextMenuStrip1";
			contextMenuStrip1.Size = new System.Drawing.Size(253, 408);
			// 
			// 顧客情報登録ToolStripMenuItem
			// 
			顧客情報登録ToolStripMenuItem.Image = (System.Drawing.Image)Properties.Resources.Identification_card;
			顧客情報登録ToolStripMenuItem.Name = "顧客情報登録ToolStripMenuItem";
			顧客情報登録ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			顧客情報登録ToolStripMenuItem.Text = "顧客情報登録";
			顧客情報登録ToolStripMenuItem.Click += 顧客情報登録ToolStripMenuItem_Click;
			// 
			// toolStripMenuItem6
			// 
			toolStripMenuItem6.Image = (System.Drawing.Image)Properties.Resources.fax;
			toolStripMenuItem6.Name = "toolStripMenuItem6";
			toolStripMenuItem6.Size = new System.Drawing.Size(252, 22);
			toolStripMenuItem6.Text = "FAX送信（メールtoFAX）";
			toolStripMenuItem6.Click += toolStripMenuItem6_Click;
			// 
			// toolStripSeparator4
			// 
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new System.Drawing.Size(249, 6);
			// 
			// 着信履歴ToolStripMenuItem
			// 
			着信履歴ToolStripMenuItem.Name = "着信履歴ToolStripMenuItem";
			着信履歴ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			着信履歴ToolStripMenuItem.Text = "着信履歴表示";
			着信履歴ToolStripMenuItem.Click += 着信履歴ToolStripMenuItem_Click;
			// 
			// toolStripMenuItem1
			// 
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			toolStripMenuItem1.Size = new System.Drawing.Size(252, 22);
			toolStripMenuItem1.Text = "FAX履歴表示";
			toolStripMenuItem1.Click += toolStripMenuItem1_Click;
			// 
			// メール履歴表示ToolStripMenuItem
			// 
			メール履歴表示ToolStripMenuItem.Name = "メール履歴表示ToolStripMenuItem";
			メール履歴表示ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			メール履歴表示ToolStripMenuItem.Text = "メール履歴表示";
			メール履歴表示ToolStripMenuItem.Click += メール履歴表示ToolStripMenuItem_Click;
			// 
			// toolStripMenuItem2
			// 
			toolStripMenuItem2.Name = "toolStripMenuItem2";
			toolStripMenuItem2.Size = new System.Drawing.Size(252, 22);
			toolStripMenuItem2.Text = "メールtoFAX履歴表示";
			toolStripMenuItem2.Click += toolStripMenuItem2_Click;
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(249, 6);
			// 
			// toolStripMenuItem4
			// 
			toolStripMenuItem4.Image = (System.Drawing.Image)Properties.Resources.Sign_direction;
			toolStripMenuItem4.Name = "toolStripMenuItem4";
			toolStripMenuItem4.Size = new System.Drawing.Size(252, 22);
			toolStripMenuItem4.Text = "データ インポート/エクスポート ウイザード";
			toolStripMenuItem4.Click += toolStripMenuItem4_Click;
			// 
			// toolStripMenuItem5
			// 
			toolStripMenuItem5.Image = (System.Drawing.Image)Properties.Resources.Tools;
			toolStripMenuItem5.Name = "toolStripMenuItem5";
			toolStripMenuItem5.Size = new System.Drawing.Size(252, 22);
			toolStripMenuItem5.Text = "内部データベースメンテナンス ウイザード";
			toolStripMenuItem5.Click += toolStripMenuItem5_Click;
			// 
			// 設定ToolStripMenuItem
			// 
			設定ToolStripMenuItem.Image = (System.Drawing.Image)Properties.Resources._3588;
			設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
			設定ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			設定ToolStripMenuItem.Text = "設定";
			設定ToolStripMenuItem.Click += 設定ToolStripMenuItem_Click;
			// 
			// 最前面に表示ToolStripMenuItem
			// 
			最前面に表示ToolStripMenuItem.Name = "最前面に表示ToolStripMenuItem";
			最前面に表示ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			最前面に表示ToolStripMenuItem.Text = "ポップアップを最前面に表示";
			最前面に表示ToolStripMenuItem.Click += 最前面に表示ToolStripMenuItem_Click;
			// 
			// toolStripSeparator5
			// 
			toolStripSeparator5.Name = "toolStripSeparator5";
			toolStripSeparator5.Size = new System.Drawing.Size(249, 6);
			// 
			// サーバーとの同期処理ToolStripMenuItem
			// 
			サーバーとの同期処理ToolStripMenuItem.Image = (System.Drawing.Image)Properties.Resources.douki;
			サーバーとの同期処理ToolStripMenuItem.Name = "サーバーとの同期処理ToolStripMenuItem";
			サーバーとの同期処理ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			サーバーとの同期処理ToolStripMenuItem.Text = "サーバーとの同期処理";
			サーバーとの同期処理ToolStripMenuItem.Click += サーバーとの同期処理ToolStripMenuItem_Click;
			// 
			// サーバーへ再接続ToolStripMenuItem
			// 
			サーバーへ再接続ToolStripMenuItem.Name = "サーバーへ再接続ToolStripMenuItem";
			サーバーへ再接続ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			サーバーへ再接続ToolStripMenuItem.Text = "サーバーへ再接続";
			サーバーへ再接続ToolStripMenuItem.Click += サーバーへ再接続ToolStripMenuItem_Click;
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new System.Drawing.Size(249, 6);
			// 
			// ライセンス登録ToolStripMenuItem
			// 
			ライセンス登録ToolStripMenuItem.Image = (System.Drawing.Image)Properties.Resources._1222;
			ライセンス登録ToolStripMenuItem.Name = "ライセンス登録ToolStripMenuItem";
			ライセンス登録ToolStripMenuItem.ShowShortcutKeys = false;
			ライセンス登録ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			ライセンス登録ToolStripMenuItem.Text = "ライセンス登録";
			ライセンス登録ToolStripMenuItem.Click += ライセンス登録ToolStripMenuItem_Click;
			// 
			// ライセンス購入ToolStripMenuItem
			// 
			ライセンス購入ToolStripMenuItem.Image = (System.Drawing.Image)Properties.Resources.Prize;
			ライセンス購入ToolStripMenuItem.Name = "ライセンス購入ToolStripMenuItem";
			ライセンス購入ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			ライセンス購入ToolStripMenuItem.Text = "ライセンス購入";
			ライセンス購入ToolStripMenuItem.Click += ライセンス購入ToolStripMenuItem_Click;
			// 
			// オンラインヘルプToolStripMenuItem
			// 
			オンラインヘルプToolStripMenuItem.Image = (System.Drawing.Image)Properties.Resources.moleskine;
			オンラインヘルプToolStripMenuItem.Name = "オンラインヘルプToolStripMenuItem";
			オンラインヘルプToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			オンラインヘルプToolStripMenuItem.Text = "オンラインヘルプ";
			オンラインヘルプToolStripMenuItem.Click += オンラインヘルプToolStripMenuItem_Click;
			// 
			// バージョンToolStripMenuItem
			// 
			バージョンToolStripMenuItem.Image = (System.Drawing.Image)Properties.Resources.Orb_info;
			バージョンToolStripMenuItem.Name = "バージョンToolStripMenuItem";
			バージョンToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			バージョンToolStripMenuItem.Text = "バージョン";
			バージョンToolStripMenuItem.Click += バージョンToolStripMenuItem_Click;
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(249, 6);
			// 
			// 終了ToolStripMenuItem
			// 
			終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
			終了ToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			終了ToolStripMenuItem.Text = "終了";
			終了ToolStripMenuItem.Click += 終了ToolStripMenuItem_Click;
			// 
			// openFileDialog1
			// 
			openFileDialog1.FileName = "openFileDialog1";
			// 
			// toolStripMenuItem3
			// 
			toolStripMenuItem3.Name = "toolStripMenuItem3";
			toolStripMenuItem3.Size = new System.Drawing.Size(32, 19);
			// 
			// CTI_Client
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(204, 41);
			Controls.Add(tableLayoutPanel1);
			Controls.Add(panel1);
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CTI_Client";
			Opacity = 0D;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "ひかりFAX電話CTIクライアント";
			WindowState = System.Windows.Forms.FormWindowState.Minimized;
			FormClosing += Main_FormClosing;
			FormClosed += CTI_Client_FormClosed;
			Load += FomSoch_Load;
			panel8.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel4.ResumeLayout(false);
			panel5.ResumeLayout(false);
			panel6.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			panel7.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(picIndicator)).EndInit();
			panel1.ResumeLayout(false);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			contextMenuStrip1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
