namespace Hikari_FAX_Denwa_CTI_Client
{
    partial class TyakushinRireki
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true。それ以外で、アンマネージド リソースを破棄する場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TyakushinRireki));
            this.grp_rireki = new System.Windows.Forms.GroupBox();
            this.dgv_ichiran = new System.Windows.Forms.DataGridView();
            this.btn_close = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl_hyouji_kensu = new System.Windows.Forms.ToolStripStatusLabel();
            this.rbtn_top100 = new System.Windows.Forms.RadioButton();
            this.rbtn_top300 = new System.Windows.Forms.RadioButton();
            this.rbtn_top500 = new System.Windows.Forms.RadioButton();
            this.rbtn_all = new System.Windows.Forms.RadioButton();
            this.btn_del_rireki = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grp_rireki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp_rireki
            // 
            this.grp_rireki.Controls.Add(this.dgv_ichiran);
            this.grp_rireki.Location = new System.Drawing.Point(12, 41);
            this.grp_rireki.Name = "grp_rireki";
            this.grp_rireki.Size = new System.Drawing.Size(1040, 530);
            this.grp_rireki.TabIndex = 6;
            this.grp_rireki.TabStop = false;
            this.grp_rireki.Text = "着信履歴";
            // 
            // dgv_ichiran
            // 
            this.dgv_ichiran.AllowUserToAddRows = false;
            this.dgv_ichiran.AllowUserToDeleteRows = false;
            this.dgv_ichiran.AllowUserToOrderColumns = true;
            this.dgv_ichiran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran.Location = new System.Drawing.Point(8, 15);
            this.dgv_ichiran.MultiSelect = false;
            this.dgv_ichiran.Name = "dgv_ichiran";
            this.dgv_ichiran.ReadOnly = true;
            this.dgv_ichiran.RowTemplate.Height = 21;
            this.dgv_ichiran.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran.Size = new System.Drawing.Size(1023, 505);
            this.dgv_ichiran.TabIndex = 0;
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(977, 12);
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 582);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1064, 22);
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
            this.btn_del_rireki.Location = new System.Drawing.Point(873, 12);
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
            // TyakushinRireki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 604);
            this.Controls.Add(this.btn_del_rireki);
            this.Controls.Add(this.rbtn_all);
            this.Controls.Add(this.rbtn_top500);
            this.Controls.Add(this.rbtn_top300);
            this.Controls.Add(this.rbtn_top100);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.grp_rireki);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TyakushinRireki";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひかりFAX電話CTI　着信履歴表示";
            this.Load += new System.EventHandler(this.TyakushinRireki_Load);
            this.grp_rireki.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grp_rireki;
        private System.Windows.Forms.DataGridView dgv_ichiran;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssl_hyouji_kensu;
        private System.Windows.Forms.RadioButton rbtn_top100;
        private System.Windows.Forms.RadioButton rbtn_top300;
        private System.Windows.Forms.RadioButton rbtn_top500;
        private System.Windows.Forms.RadioButton rbtn_all;
        private System.Windows.Forms.Button btn_del_rireki;
        private System.Windows.Forms.Timer timer1;
    }
}
