namespace jalrero.PDDOrderPrint.View
{
    partial class BatchEditSellerNoteView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgvSellerNote = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notePhoto = new System.Windows.Forms.DataGridViewImageColumn();
            this.note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtRemark = new DevExpress.XtraEditors.MemoEdit();
            this.lblShow = new System.Windows.Forms.Label();
            this.RB_5 = new System.Windows.Forms.RadioButton();
            this.RB_2 = new System.Windows.Forms.RadioButton();
            this.RB_3 = new System.Windows.Forms.RadioButton();
            this.RB_4 = new System.Windows.Forms.RadioButton();
            this.RB_1 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel_Tag = new System.Windows.Forms.Panel();
            this.ckbOnlyColor = new System.Windows.Forms.CheckBox();
            this.ckbCover = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellerNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel_Tag.SuspendLayout();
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
            this.notePhoto.Width = 80;
            // 
            // note
            // 
            this.note.HeaderText = "备注内容";
            this.note.Name = "note";
            this.note.Width = 150;
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(109, 48);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtRemark.Size = new System.Drawing.Size(749, 99);
            this.txtRemark.TabIndex = 6;
            this.txtRemark.TextChanged += new System.EventHandler(this.txtRemark_TextChanged);
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblShow.Location = new System.Drawing.Point(107, 153);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(399, 14);
            this.lblShow.TabIndex = 5;
            this.lblShow.Text = "您已输入0个字符,总共可以输入250字符。提示：备注内容只能自己看到。";
            // 
            // RB_5
            // 
            this.RB_5.AutoSize = true;
            this.RB_5.Image = global::jalrero.PDDOrderPrint.View.Properties.Resources.备注_5;
            this.RB_5.Location = new System.Drawing.Point(244, 7);
            this.RB_5.Name = "RB_5";
            this.RB_5.Size = new System.Drawing.Size(37, 18);
            this.RB_5.TabIndex = 1;
            this.RB_5.Text = "   ";
            this.RB_5.UseVisualStyleBackColor = true;
            // 
            // RB_2
            // 
            this.RB_2.AutoSize = true;
            this.RB_2.Image = global::jalrero.PDDOrderPrint.View.Properties.Resources.备注_2;
            this.RB_2.Location = new System.Drawing.Point(73, 7);
            this.RB_2.Name = "RB_2";
            this.RB_2.Size = new System.Drawing.Size(37, 18);
            this.RB_2.TabIndex = 0;
            this.RB_2.Text = "   ";
            this.RB_2.UseVisualStyleBackColor = true;
            // 
            // RB_3
            // 
            this.RB_3.AutoSize = true;
            this.RB_3.Image = global::jalrero.PDDOrderPrint.View.Properties.Resources.备注_3;
            this.RB_3.Location = new System.Drawing.Point(130, 7);
            this.RB_3.Name = "RB_3";
            this.RB_3.Size = new System.Drawing.Size(37, 18);
            this.RB_3.TabIndex = 0;
            this.RB_3.Text = "   ";
            this.RB_3.UseVisualStyleBackColor = true;
            // 
            // RB_4
            // 
            this.RB_4.AutoSize = true;
            this.RB_4.Image = global::jalrero.PDDOrderPrint.View.Properties.Resources.备注_4;
            this.RB_4.Location = new System.Drawing.Point(187, 7);
            this.RB_4.Name = "RB_4";
            this.RB_4.Size = new System.Drawing.Size(37, 18);
            this.RB_4.TabIndex = 0;
            this.RB_4.Text = "   ";
            this.RB_4.UseVisualStyleBackColor = true;
            // 
            // RB_1
            // 
            this.RB_1.AutoSize = true;
            this.RB_1.Checked = true;
            this.RB_1.Image = global::jalrero.PDDOrderPrint.View.Properties.Resources.备注_1;
            this.RB_1.Location = new System.Drawing.Point(16, 7);
            this.RB_1.Name = "RB_1";
            this.RB_1.Size = new System.Drawing.Size(37, 18);
            this.RB_1.TabIndex = 0;
            this.RB_1.TabStop = true;
            this.RB_1.Text = "   ";
            this.RB_1.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(96, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "*";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(45, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 2;
            this.label4.Text = "备注内容";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "备注标记";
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
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.panel_Tag);
            this.groupBox2.Controls.Add(this.txtRemark);
            this.groupBox2.Controls.Add(this.lblShow);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(10, 223);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(915, 182);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkViolet;
            this.label1.Location = new System.Drawing.Point(599, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(259, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "提示:修改的标记和备注内容会同步到商家后台 !";
            // 
            // panel_Tag
            // 
            this.panel_Tag.Controls.Add(this.RB_5);
            this.panel_Tag.Controls.Add(this.RB_2);
            this.panel_Tag.Controls.Add(this.RB_3);
            this.panel_Tag.Controls.Add(this.RB_4);
            this.panel_Tag.Controls.Add(this.RB_1);
            this.panel_Tag.Location = new System.Drawing.Point(110, 13);
            this.panel_Tag.Name = "panel_Tag";
            this.panel_Tag.Size = new System.Drawing.Size(299, 32);
            this.panel_Tag.TabIndex = 3;
            // 
            // ckbOnlyColor
            // 
            this.ckbOnlyColor.AutoSize = true;
            this.ckbOnlyColor.Location = new System.Drawing.Point(630, 494);
            this.ckbOnlyColor.Name = "ckbOnlyColor";
            this.ckbOnlyColor.Size = new System.Drawing.Size(110, 18);
            this.ckbOnlyColor.TabIndex = 7;
            this.ckbOnlyColor.Text = "仅修改备注颜色";
            this.ckbOnlyColor.UseVisualStyleBackColor = true;
            this.ckbOnlyColor.Visible = false;
            this.ckbOnlyColor.CheckedChanged += new System.EventHandler(this.ckbOnlyColor_CheckedChanged);
            // 
            // ckbCover
            // 
            this.ckbCover.AutoSize = true;
            this.ckbCover.Location = new System.Drawing.Point(10, 486);
            this.ckbCover.Name = "ckbCover";
            this.ckbCover.Size = new System.Drawing.Size(174, 18);
            this.ckbCover.TabIndex = 8;
            this.ckbCover.Text = "修改时,覆盖之前的备注内容";
            this.ckbCover.UseVisualStyleBackColor = true;
            this.ckbCover.Visible = false;
            this.ckbCover.CheckedChanged += new System.EventHandler(this.ckbCover_CheckedChanged);
            // 
            // BatchEditSellerNoteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 522);
            this.Controls.Add(this.ckbCover);
            this.Controls.Add(this.ckbOnlyColor);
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
            this.panel_Tag.ResumeLayout(false);
            this.panel_Tag.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvSellerNote;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton RB_1;
        private System.Windows.Forms.RadioButton RB_2;
        private System.Windows.Forms.RadioButton RB_3;
        private System.Windows.Forms.RadioButton RB_4;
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
        private System.Windows.Forms.CheckBox ckbOnlyColor;
        private System.Windows.Forms.RadioButton RB_5;
        private System.Windows.Forms.Panel panel_Tag;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckbCover;
    }
}
