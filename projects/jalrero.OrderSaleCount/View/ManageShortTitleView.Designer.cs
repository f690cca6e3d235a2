namespace jalrero.OrderSaleCount.View
{
    partial class ManageShortTitleView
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle outerCodeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dgvShortTitle = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.outerCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.chkProductcorrelAtion = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortTitle)).BeginInit();
            this.contextMenuOrderProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(288, 8);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(250, 21);
            this.txtSearch.TabIndex = 13;
            this.txtSearch.Text = "名称/商家编码";
            this.txtSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearch_MouseClick);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(760, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 14;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgvShortTitle
            // 
            this.dgvShortTitle.AllowUserToAddRows = false;
            this.dgvShortTitle.AllowUserToResizeRows = false;
            this.dgvShortTitle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvShortTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvShortTitle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShortTitle.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.id,
            this.productName,
            this.outerCode});
            this.dgvShortTitle.Location = new System.Drawing.Point(10, 37);
            this.dgvShortTitle.Name = "dgvShortTitle";
            this.dgvShortTitle.RowHeadersVisible = false;
            this.dgvShortTitle.RowTemplate.Height = 23;
            this.dgvShortTitle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShortTitle.Size = new System.Drawing.Size(825, 360);
            this.dgvShortTitle.TabIndex = 15;
            this.dgvShortTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvShortTitle_MouseDown);
            this.dgvShortTitle.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShortTitle_CellDoubleClick);
            this.dgvShortTitle.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvShortTitle_CellMouseDown);
            this.dgvShortTitle.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShortTitle_CellEndEdit);
            // 
            // sort
            // 
            this.sort.HeaderText = "";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.Width = 50;
            // 
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // outerCode
            // 
            outerCodeCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.outerCode.DefaultCellStyle = outerCodeCellStyle;
            this.outerCode.HeaderText = "商家编码(双击编辑)";
            this.outerCode.Name = "outerCode";
            this.outerCode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.outerCode.Width = 150;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(760, 417);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 27);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // contextMenuOrderProduct
            // 
            this.contextMenuOrderProduct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopyProductName});
            this.contextMenuOrderProduct.Name = "contextMenuOrderProduct";
            this.contextMenuOrderProduct.Size = new System.Drawing.Size(149, 26);
            // 
            // tsCopyProductName
            // 
            this.tsCopyProductName.Name = "tsCopyProductName";
            this.tsCopyProductName.Size = new System.Drawing.Size(148, 22);
            this.tsCopyProductName.Text = "复制商品名称";
            this.tsCopyProductName.Click += new System.EventHandler(this.tsCopyProductName_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "网店名称";
            // 
            // cmbShop
            // 
            this.cmbShop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(73, 7);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(198, 22);
            this.cmbShop.TabIndex = 53;
            this.cmbShop.ValueMember = "Value";
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(648, 417);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 27);
            this.btSave.TabIndex = 54;
            this.btSave.Text = "保存";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // chkProductcorrelAtion
            // 
            this.chkProductcorrelAtion.AutoSize = true;
            this.chkProductcorrelAtion.Checked = true;
            this.chkProductcorrelAtion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProductcorrelAtion.Location = new System.Drawing.Point(535, 422);
            this.chkProductcorrelAtion.Name = "chkProductcorrelAtion";
            this.chkProductcorrelAtion.Size = new System.Drawing.Size(98, 18);
            this.chkProductcorrelAtion.TabIndex = 55;
            this.chkProductcorrelAtion.Text = "启用商品合并";
            this.chkProductcorrelAtion.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(10, 417);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(391, 14);
            this.label2.TabIndex = 56;
            this.label2.Text = "关联商品方法：把不同店铺的商品设置为同一个商家编码，即可关联商品";
            // 
            // ManageShortTitleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 456);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkProductcorrelAtion);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.dgvShortTitle);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageShortTitleView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关联商品";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManageShortTitleView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortTitle)).EndInit();
            this.contextMenuOrderProduct.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtSearch;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.DataGridView dgvShortTitle;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.Label label1;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private System.Windows.Forms.CheckBox chkProductcorrelAtion;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn outerCode;
        private System.Windows.Forms.Label label2;
    }
}
