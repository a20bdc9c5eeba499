namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class MailRireki
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailRireki));
            this.btn_close = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl_hyouji_kensu = new System.Windows.Forms.ToolStripStatusLabel();
            this.rbtn_top100 = new System.Windows.Forms.RadioButton();
            this.rbtn_top300 = new System.Windows.Forms.RadioButton();
            this.rbtn_top500 = new System.Windows.Forms.RadioButton();
            this.rbtn_all = new System.Windows.Forms.RadioButton();
            this.btn_del_rireki = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grp_rireki = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab_mail_1 = new System.Windows.Forms.TabPage();
            this.dgv_ichiran_1 = new System.Windows.Forms.DataGridView();
            this.tab_mail_2 = new System.Windows.Forms.TabPage();
            this.dgv_ichiran_2 = new System.Windows.Forms.DataGridView();
            this.tab_mail_3 = new System.Windows.Forms.TabPage();
            this.dgv_ichiran_3 = new System.Windows.Forms.DataGridView();
            this.statusStrip1.SuspendLayout();
            this.grp_rireki.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_mail_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_1)).BeginInit();
            this.tab_mail_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_2)).BeginInit();
            this.tab_mail_3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_3)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(814, 12);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 5;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssl_hyouji_kensu});
            this.statusStrip1.Location = new System.Drawing.Point(0, 620);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(901, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssl_hyouji_kensu
            // 
            this.tssl_hyouji_kensu.Name = "tssl_hyouji_kensu";
            this.tssl_hyouji_kensu.Size = new System.Drawing.Size(97, 17);
            this.tssl_hyouji_kensu.Text = "表示件数: 1000件";
            // 
            // rbtn_top100
            // 
            this.rbtn_top100.AutoSize = true;
            this.rbtn_top100.Location = new System.Drawing.Point(20, 15);
            this.rbtn_top100.Name = "rbtn_top100";
            this.rbtn_top100.Size = new System.Drawing.Size(110, 16);
            this.rbtn_top100.TabIndex = 0;
            this.rbtn_top100.TabStop = true;
            this.rbtn_top100.Text = "直近100件を表示";
            this.rbtn_top100.UseVisualStyleBackColor = true;
            this.rbtn_top100.Click += new System.EventHandler(this.rbtn_top100_Click);
            // 
            // rbtn_top300
            // 
            this.rbtn_top300.AutoSize = true;
            this.rbtn_top300.Location = new System.Drawing.Point(157, 15);
            this.rbtn_top300.Name = "rbtn_top300";
            this.rbtn_top300.Size = new System.Drawing.Size(110, 16);
            this.rbtn_top300.TabIndex = 1;
            this.rbtn_top300.TabStop = true;
            this.rbtn_top300.Text = "直近300件を表示";
            this.rbtn_top300.UseVisualStyleBackColor = true;
            this.rbtn_top300.Click += new System.EventHandler(this.rbtn_top300_Click);
            // 
            // rbtn_top500
            // 
            this.rbtn_top500.AutoSize = true;
            this.rbtn_top500.Location = new System.Drawing.Point(294, 15);
            this.rbtn_top500.Name = "rbtn_top500";
            this.rbtn_top500.Size = new System.Drawing.Size(110, 16);
            this.rbtn_top500.TabIndex = 2;
            this.rbtn_top500.TabStop = true;
            this.rbtn_top500.Text = "直近500件を表示";
            this.rbtn_top500.UseVisualStyleBackColor = true;
            this.rbtn_top500.Click += new System.EventHandler(this.rbtn_top500_Click);
            // 
            // rbtn_all
            // 
            this.rbtn_all.AutoSize = true;
            this.rbtn_all.Location = new System.Drawing.Point(431, 15);
            this.rbtn_all.Name = "rbtn_all";
            this.rbtn_all.Size = new System.Drawing.Size(80, 16);
            this.rbtn_all.TabIndex = 3;
            this.rbtn_all.TabStop = true;
            this.rbtn_all.Text = "全件を表示";
            this.rbtn_all.UseVisualStyleBackColor = true;
            this.rbtn_all.Click += new System.EventHandler(this.rbtn_all_Click);
            // 
            // btn_del_rireki
            // 
            this.btn_del_rireki.Location = new System.Drawing.Point(710, 12);
            this.btn_del_rireki.Name = "btn_del_rireki";
            this.btn_del_rireki.Size = new System.Drawing.Size(75, 23);
            this.btn_del_rireki.TabIndex = 4;
            this.btn_del_rireki.Text = "全履歴削除";
            this.btn_del_rireki.UseVisualStyleBackColor = true;
            this.btn_del_rireki.Click += new System.EventHandler(this.btn_del_rireki_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // grp_rireki
            // 
            this.grp_rireki.Controls.Add(this.tabControl1);
            this.grp_rireki.Location = new System.Drawing.Point(12, 41);
            this.grp_rireki.Name = "grp_rireki";
            this.grp_rireki.Size = new System.Drawing.Size(877, 569);
            this.grp_rireki.TabIndex = 6;
            this.grp_rireki.TabStop = false;
            this.grp_rireki.Text = "メール履歴";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab_mail_1);
            this.tabControl1.Controls.Add(this.tab_mail_2);
            this.tabControl1.Controls.Add(this.tab_mail_3);
            this.tabControl1.Location = new System.Drawing.Point(6, 18);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(866, 545);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tab_mail_1
            // 
            this.tab_mail_1.Controls.Add(this.dgv_ichiran_1);
            this.tab_mail_1.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_1.Name = "tab_mail_1";
            this.tab_mail_1.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_1.Size = new System.Drawing.Size(858, 519);
            this.tab_mail_1.TabIndex = 0;
            this.tab_mail_1.Text = "メール１";
            this.tab_mail_1.UseVisualStyleBackColor = true;
            // 
            // dgv_ichiran_1
            // 
            this.dgv_ichiran_1.AllowUserToAddRows = false;
            this.dgv_ichiran_1.AllowUserToDeleteRows = false;
            this.dgv_ichiran_1.AllowUserToOrderColumns = true;
            this.dgv_ichiran_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_1.Location = new System.Drawing.Point(7, 6);
            this.dgv_ichiran_1.MultiSelect = false;
            this.dgv_ichiran_1.Name = "dgv_ichiran_1";
            this.dgv_ichiran_1.ReadOnly = true;
            this.dgv_ichiran_1.RowTemplate.Height = 21;
            this.dgv_ichiran_1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran_1.Size = new System.Drawing.Size(843, 505);
            this.dgv_ichiran_1.TabIndex = 1;
            this.dgv_ichiran_1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_CellContentClick);
            // 
            // tab_mail_2
            // 
            this.tab_mail_2.Controls.Add(this.dgv_ichiran_2);
            this.tab_mail_2.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_2.Name = "tab_mail_2";
            this.tab_mail_2.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_2.Size = new System.Drawing.Size(858, 519);
            this.tab_mail_2.TabIndex = 1;
            this.tab_mail_2.Text = "メール２";
            this.tab_mail_2.UseVisualStyleBackColor = true;
            // 
            // dgv_ichiran_2
            // 
            this.dgv_ichiran_2.AllowUserToAddRows = false;
            this.dgv_ichiran_2.AllowUserToDeleteRows = false;
            this.dgv_ichiran_2.AllowUserToOrderColumns = true;
            this.dgv_ichiran_2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_2.Location = new System.Drawing.Point(7, 6);
            this.dgv_ichiran_2.MultiSelect = false;
            this.dgv_ichiran_2.Name = "dgv_ichiran_2";
            this.dgv_ichiran_2.ReadOnly = true;
            this.dgv_ichiran_2.RowTemplate.Height = 21;
            this.dgv_ichiran_2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran_2.Size = new System.Drawing.Size(843, 505);
            this.dgv_ichiran_2.TabIndex = 2;
            this.dgv_ichiran_2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_2_CellContentClick);
            // 
            // tab_mail_3
            // 
            this.tab_mail_3.Controls.Add(this.dgv_ichiran_3);
            this.tab_mail_3.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_3.Name = "tab_mail_3";
            this.tab_mail_3.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_3.Size = new System.Drawing.Size(858, 519);
            this.tab_mail_3.TabIndex = 2;
            this.tab_mail_3.Text = "メール３";
            this.tab_mail_3.UseVisualStyleBackColor = true;
            // 
            // dgv_ichiran_3
            // 
            this.dgv_ichiran_3.AllowUserToAddRows = false;
            this.dgv_ichiran_3.AllowUserToDeleteRows = false;
            this.dgv_ichiran_3.AllowUserToOrderColumns = true;
            this.dgv_ichiran_3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_3.Location = new System.Drawing.Point(7, 6);
            this.dgv_ichiran_3.MultiSelect = false;
            this.dgv_ichiran_3.Name = "dgv_ichiran_3";
            this.dgv_ichiran_3.ReadOnly = true;
            this.dgv_ichiran_3.RowTemplate.Height = 21;
            this.dgv_ichiran_3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran_3.Size = new System.Drawing.Size(843, 505);
            this.dgv_ichiran_3.TabIndex = 2;
            this.dgv_ichiran_3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_3_CellContentClick);
            // 
            // MailRireki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 642);
            this.Controls.Add(this.grp_rireki);
            this.Controls.Add(this.btn_del_rireki);
            this.Controls.Add(this.rbtn_all);
            this.Controls.Add(this.rbtn_top500);
            this.Controls.Add(this.rbtn_top300);
            this.Controls.Add(this.rbtn_top100);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MailRireki";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひかりFAX電話CTIクライアント\u3000メール履歴表示";
            this.Load += new System.EventHandler(this.MailRireki_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grp_rireki.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tab_mail_1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_1)).EndInit();
            this.tab_mail_2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_2)).EndInit();
            this.tab_mail_3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssl_hyouji_kensu;
        private System.Windows.Forms.RadioButton rbtn_top100;
        private System.Windows.Forms.RadioButton rbtn_top300;
        private System.Windows.Forms.RadioButton rbtn_top500;
        private System.Windows.Forms.RadioButton rbtn_all;
        private System.Windows.Forms.Button btn_del_rireki;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox grp_rireki;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab_mail_1;
        private System.Windows.Forms.DataGridView dgv_ichiran_1;
        private System.Windows.Forms.TabPage tab_mail_2;
        private System.Windows.Forms.DataGridView dgv_ichiran_2;
        private System.Windows.Forms.TabPage tab_mail_3;
        private System.Windows.Forms.DataGridView dgv_ichiran_3;
    }
}
