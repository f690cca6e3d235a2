namespace jalrero.ELMDDOrderPrint.View
{
    partial class ManageShortTitleView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dgvShortTitle = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemMainShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.onlineKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.rdbByItem = new System.Windows.Forms.RadioButton();
            this.rbdBySku = new System.Windows.Forms.RadioButton();
            this.btnUpdateGoods = new DevExpress.XtraEditors.SimpleButton();
            this.lklLast = new System.Windows.Forms.LinkLabel();
            this.lklNext = new System.Windows.Forms.LinkLabel();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.lklTurn = new System.Windows.Forms.LinkLabel();
            this.lblPageMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortTitle)).BeginInit();
            this.contextMenuOrderProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "网店";
            // 
            // cmbShop
            // 
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(47, 6);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(131, 22);
            this.cmbShop.TabIndex = 12;
            this.cmbShop.ValueMember = "Value";
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(188, 7);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(180, 21);
            this.txtSearch.TabIndex = 13;
            this.txtSearch.Text = "名称/简称/商家编码";
            this.txtSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearch_MouseClick);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(374, 6);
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
            this.shop,
            this.itemName,
            this.itemMainShortName,
            this.itemShortName,
            this.code,
            this.productId,
            this.onlineKey,
            this.delete});
            this.dgvShortTitle.Location = new System.Drawing.Point(10, 37);
            this.dgvShortTitle.Name = "dgvShortTitle";
            this.dgvShortTitle.RowHeadersVisible = false;
            this.dgvShortTitle.RowTemplate.Height = 23;
            this.dgvShortTitle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShortTitle.Size = new System.Drawing.Size(902, 389);
            this.dgvShortTitle.TabIndex = 15;
            this.dgvShortTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvShortTitle_MouseDown);
            this.dgvShortTitle.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvShortTitle_CellMouseDown);
            this.dgvShortTitle.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShortTitle_CellEndEdit);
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
            // shop
            // 
            this.shop.HeaderText = "网店名称";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.shop.Width = 80;
            // 
            // itemName
            // 
            this.itemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.itemName.HeaderText = "商品名称";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // itemMainShortName
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.itemMainShortName.DefaultCellStyle = dataGridViewCellStyle1;
            this.itemMainShortName.HeaderText = "商品简称(可编辑)";
            this.itemMainShortName.Name = "itemMainShortName";
            this.itemMainShortName.Width = 150;
            // 
            // itemShortName
            // 
            this.itemShortName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.itemShortName.DefaultCellStyle = dataGridViewCellStyle2;
            this.itemShortName.HeaderText = "商品规格简称(可编辑)";
            this.itemShortName.MaxInputLength = 100;
            this.itemShortName.Name = "itemShortName";
            this.itemShortName.Visible = false;
            // 
            // code
            // 
            this.code.HeaderText = "商家编码";
            this.code.Name = "code";
            this.code.ReadOnly = true;
            this.code.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.code.Width = 80;
            // 
            // productId
            // 
            this.productId.HeaderText = "商品Id";
            this.productId.Name = "productId";
            this.productId.Width = 130;
            // 
            // onlineKey
            // 
            this.onlineKey.HeaderText = "商品skuId";
            this.onlineKey.Name = "onlineKey";
            this.onlineKey.Visible = false;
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
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(837, 457);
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
            // rdbByItem
            // 
            this.rdbByItem.AutoSize = true;
            this.rdbByItem.Location = new System.Drawing.Point(455, 8);
            this.rdbByItem.Name = "rdbByItem";
            this.rdbByItem.Size = new System.Drawing.Size(169, 18);
            this.rdbByItem.TabIndex = 16;
            this.rdbByItem.TabStop = true;
            this.rdbByItem.Text = "根据商品名称设置商品简称";
            this.rdbByItem.UseVisualStyleBackColor = true;
            this.rdbByItem.Click += new System.EventHandler(this.rdbByItem_Click);
            // 
            // rbdBySku
            // 
            this.rbdBySku.AutoSize = true;
            this.rbdBySku.Location = new System.Drawing.Point(626, 8);
            this.rbdBySku.Name = "rbdBySku";
            this.rbdBySku.Size = new System.Drawing.Size(208, 18);
            this.rbdBySku.TabIndex = 17;
            this.rbdBySku.TabStop = true;
            this.rbdBySku.Text = "根据商品规格(skuId)设置商品简称";
            this.rbdBySku.UseVisualStyleBackColor = true;
            this.rbdBySku.Click += new System.EventHandler(this.rbdBySku_Click);
            // 
            // btnUpdateGoods
            // 
            this.btnUpdateGoods.Location = new System.Drawing.Point(839, 6);
            this.btnUpdateGoods.Name = "btnUpdateGoods";
            this.btnUpdateGoods.Size = new System.Drawing.Size(75, 23);
            this.btnUpdateGoods.TabIndex = 18;
            this.btnUpdateGoods.Text = "更新商品";
            this.btnUpdateGoods.Click += new System.EventHandler(this.btnUpdateGoods_Click);
            // 
            // lklLast
            // 
            this.lklLast.AutoSize = true;
            this.lklLast.Location = new System.Drawing.Point(10, 436);
            this.lklLast.Name = "lklLast";
            this.lklLast.Size = new System.Drawing.Size(43, 14);
            this.lklLast.TabIndex = 19;
            this.lklLast.TabStop = true;
            this.lklLast.Text = "上一页";
            this.lklLast.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklLast_LinkClicked);
            // 
            // lklNext
            // 
            this.lklNext.AutoSize = true;
            this.lklNext.Location = new System.Drawing.Point(59, 436);
            this.lklNext.Name = "lklNext";
            this.lklNext.Size = new System.Drawing.Size(43, 14);
            this.lklNext.TabIndex = 20;
            this.lklNext.TabStop = true;
            this.lklNext.Text = "下一页";
            this.lklNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklNext_LinkClicked);
            // 
            // txtPage
            // 
            this.txtPage.Location = new System.Drawing.Point(108, 433);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(45, 21);
            this.txtPage.TabIndex = 21;
            // 
            // lklTurn
            // 
            this.lklTurn.AutoSize = true;
            this.lklTurn.Location = new System.Drawing.Point(159, 436);
            this.lklTurn.Name = "lklTurn";
            this.lklTurn.Size = new System.Drawing.Size(31, 14);
            this.lklTurn.TabIndex = 22;
            this.lklTurn.TabStop = true;
            this.lklTurn.Text = "跳转";
            this.lklTurn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklTurn_LinkClicked);
            // 
            // lblPageMessage
            // 
            this.lblPageMessage.AutoSize = true;
            this.lblPageMessage.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblPageMessage.Location = new System.Drawing.Point(196, 436);
            this.lblPageMessage.Name = "lblPageMessage";
            this.lblPageMessage.Size = new System.Drawing.Size(239, 14);
            this.lblPageMessage.TabIndex = 24;
            this.lblPageMessage.Text = "共0页,当前第0页,每页0条订单,总共0条订单";
            // 
            // ManageShortTitleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 501);
            this.Controls.Add(this.lblPageMessage);
            this.Controls.Add(this.lklTurn);
            this.Controls.Add(this.txtPage);
            this.Controls.Add(this.lklNext);
            this.Controls.Add(this.lklLast);
            this.Controls.Add(this.btnUpdateGoods);
            this.Controls.Add(this.rbdBySku);
            this.Controls.Add(this.rdbByItem);
            this.Controls.Add(this.dgvShortTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.label1);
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

        private System.Windows.Forms.Label label1;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private System.Windows.Forms.TextBox txtSearch;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.DataGridView dgvShortTitle;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.RadioButton rdbByItem;
        private System.Windows.Forms.RadioButton rbdBySku;
        private DevExpress.XtraEditors.SimpleButton btnUpdateGoods;
        private System.Windows.Forms.LinkLabel lklLast;
        private System.Windows.Forms.LinkLabel lklNext;
        private System.Windows.Forms.TextBox txtPage;
        private System.Windows.Forms.LinkLabel lklTurn;
        private System.Windows.Forms.Label lblPageMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemMainShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn code;
        private System.Windows.Forms.DataGridViewTextBoxColumn productId;
        private System.Windows.Forms.DataGridViewTextBoxColumn onlineKey;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
    }
}
