namespace jalrero.OrderSaleQuery.View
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dgvShortTitle = new System.Windows.Forms.DataGridView();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shortTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.outerCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.productOnlinekey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortTitle)).BeginInit();
            this.contextMenuOrderProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(12, 6);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(250, 21);
            this.txtSearch.TabIndex = 13;
            this.txtSearch.Text = "名称/简称/商家编码";
            this.txtSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearch_MouseClick);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(286, 4);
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
            this.shortTitle,
            this.outerCode,
            this.delete,
            this.productOnlinekey});
            this.dgvShortTitle.Location = new System.Drawing.Point(10, 37);
            this.dgvShortTitle.Name = "dgvShortTitle";
            this.dgvShortTitle.RowHeadersVisible = false;
            this.dgvShortTitle.RowTemplate.Height = 23;
            this.dgvShortTitle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShortTitle.Size = new System.Drawing.Size(825, 360);
            this.dgvShortTitle.TabIndex = 15;
            this.dgvShortTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvShortTitle_MouseDown);
            this.dgvShortTitle.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvShortTitle_CellMouseDown);
            this.dgvShortTitle.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShortTitle_CellEndEdit);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(760, 421);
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
            // sort
            // 
            this.sort.HeaderText = "";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.Width = 45;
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
            // shortTitle
            // 
            this.shortTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.shortTitle.DefaultCellStyle = dataGridViewCellStyle1;
            this.shortTitle.HeaderText = "商品简称(双击可编辑)";
            this.shortTitle.MaxInputLength = 100;
            this.shortTitle.Name = "shortTitle";
            // 
            // outerCode
            // 
            this.outerCode.HeaderText = "商家编码";
            this.outerCode.Name = "outerCode";
            this.outerCode.ReadOnly = true;
            this.outerCode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.outerCode.Width = 80;
            // 
            // delete
            // 
            this.delete.HeaderText = "";
            this.delete.Name = "delete";
            this.delete.ReadOnly = true;
            this.delete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.delete.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.delete.Width = 55;
            // 
            // productOnlinekey
            // 
            this.productOnlinekey.HeaderText = "商品编码";
            this.productOnlinekey.Name = "productOnlinekey";
            this.productOnlinekey.Visible = false;
            // 
            // ManageShortTitleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 456);
            this.Controls.Add(this.dgvShortTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageShortTitleView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品简称管理";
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
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn shortTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn outerCode;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
        private System.Windows.Forms.DataGridViewTextBoxColumn productOnlinekey;
    }
}
