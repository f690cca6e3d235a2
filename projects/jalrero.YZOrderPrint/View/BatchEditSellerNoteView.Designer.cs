namespace jalrero.YZOrderPrint.View
{
    partial class BatchEditSellerNoteView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.dgvSellerNote = new System.Windows.Forms.DataGridView();
            this.txtRemark = new DevExpress.XtraEditors.MemoEdit();
            this.lblShow = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notePhoto = new System.Windows.Forms.DataGridViewImageColumn();
            this.note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellerNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvSellerNote
            // 
            this.dgvSellerNote.AllowUserToAddRows = false;
            this.dgvSellerNote.AllowUserToResizeRows = false;
            this.dgvSellerNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSellerNote.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSellerNote.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSellerNote.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSellerNote.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.productName,
            this.buyerNick,
            this.notePhoto,
            this.note});
            this.dgvSellerNote.Location = new System.Drawing.Point(10, 8);
            this.dgvSellerNote.Name = "dgvSellerNote";
            this.dgvSellerNote.RowHeadersVisible = false;
            this.dgvSellerNote.RowTemplate.Height = 23;
            this.dgvSellerNote.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSellerNote.Size = new System.Drawing.Size(915, 182);
            this.dgvSellerNote.TabIndex = 0;
            this.dgvSellerNote.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSellerNote_CellMouseDown);
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(104, 32);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtRemark.Size = new System.Drawing.Size(749, 68);
            this.txtRemark.TabIndex = 6;
            this.txtRemark.TextChanged += new System.EventHandler(this.txtRemark_TextChanged);
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblShow.Location = new System.Drawing.Point(102, 116);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(399, 14);
            this.lblShow.TabIndex = 5;
            this.lblShow.Text = "您已输入0个字符,总共可以输入256字符。提示：备注内容只能自己看到。";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 2;
            this.label4.Text = "备注内容";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(746, 486);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(82, 26);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(843, 486);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 4;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(-3, 406);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(943, 71);
            this.renrafenProgressBar.TabIndex = 6;
            this.renrafenProgressBar.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtRemark);
            this.groupBox2.Controls.Add(this.lblShow);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(10, 223);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(915, 182);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "设置";
            // 
            // sort
            // 
            this.sort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.Width = 56;
            // 
            // Id
            // 
            this.Id.HeaderText = "编号";
            this.Id.Name = "Id";
            this.Id.Visible = false;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Sys.Width = 40;
            // 
            // shop
            // 
            this.shop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.shop.Width = 56;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.Width = 80;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            // 
            // buyerNick
            // 
            this.buyerNick.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.buyerNick.Width = 80;
            // 
            // notePhoto
            // 
            this.notePhoto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.notePhoto.HeaderText = "备注图标";
            this.notePhoto.Name = "notePhoto";
            this.notePhoto.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.notePhoto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.notePhoto.Visible = false;
            this.notePhoto.Width = 80;
            // 
            // note
            // 
            this.note.HeaderText = "备注内容";
            this.note.Name = "note";
            this.note.Width = 150;
            // 
            // BatchEditSellerNoteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 522);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvSellerNote);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEditSellerNoteView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改卖家备注";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchEditSellerNoteView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellerNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvSellerNote;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private System.Windows.Forms.Label lblShow;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.MemoEdit txtRemark;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewImageColumn notePhoto;
        private System.Windows.Forms.DataGridViewTextBoxColumn note;
    }
}
