namespace jalrero.PDDOrderPrint.View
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dgvShortTitle = new System.Windows.Forms.DataGridView();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDownLoadAllGoods = new DevExpress.XtraEditors.SimpleButton();
            this.rdbByOrder = new System.Windows.Forms.RadioButton();
            this.rdbByItem = new System.Windows.Forms.RadioButton();
            this.lklLast = new System.Windows.Forms.LinkLabel();
            this.lklNext = new System.Windows.Forms.LinkLabel();
            this.lklTurn = new System.Windows.Forms.LinkLabel();
            this.txtPage = new DevExpress.XtraEditors.TextEdit();
            this.lblPageMessage = new System.Windows.Forms.Label();
            this.rbdBySku = new System.Windows.Forms.RadioButton();
            this.chkDownloadBySkuId = new System.Windows.Forms.CheckBox();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemSpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shortTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.location = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.outerCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.skuId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.productOnlinekey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortTitle)).BeginInit();
            this.contextMenuOrderProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 10);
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
            this.cmbShop.Location = new System.Drawing.Point(41, 6);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(114, 22);
            this.cmbShop.TabIndex = 12;
            this.cmbShop.ValueMember = "Value";
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(157, 7);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(183, 21);
            this.txtSearch.TabIndex = 13;
            this.txtSearch.Text = "名称/简称/商家编码";
            this.txtSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearch_MouseClick);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(346, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(64, 23);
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
            this.shopId,
            this.productName,
            this.ItemSpecName,
            this.shortTitle,
            this.weight,
            this.location,
            this.outerCode,
            this.code,
            this.skuId,
            this.delete,
            this.productOnlinekey});
            this.dgvShortTitle.Location = new System.Drawing.Point(9, 35);
            this.dgvShortTitle.Name = "dgvShortTitle";
            this.dgvShortTitle.RowHeadersVisible = false;
            this.dgvShortTitle.RowTemplate.Height = 23;
            this.dgvShortTitle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShortTitle.Size = new System.Drawing.Size(991, 445);
            this.dgvShortTitle.TabIndex = 15;
            this.dgvShortTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvShortTitle_MouseDown);
            this.dgvShortTitle.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvShortTitle_CellMouseDown);
            this.dgvShortTitle.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShortTitle_CellEndEdit);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(927, 510);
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
            // btnDownLoadAllGoods
            // 
            this.btnDownLoadAllGoods.Location = new System.Drawing.Point(920, 6);
            this.btnDownLoadAllGoods.Name = "btnDownLoadAllGoods";
            this.btnDownLoadAllGoods.Size = new System.Drawing.Size(81, 23);
            this.btnDownLoadAllGoods.TabIndex = 16;
            this.btnDownLoadAllGoods.Text = "下载商品";
            this.btnDownLoadAllGoods.Click += new System.EventHandler(this.btnDownLoadAllGoods_Click);
            // 
            // rdbByOrder
            // 
            this.rdbByOrder.AutoSize = true;
            this.rdbByOrder.Location = new System.Drawing.Point(416, 8);
            this.rdbByOrder.Name = "rdbByOrder";
            this.rdbByOrder.Size = new System.Drawing.Size(145, 18);
            this.rdbByOrder.TabIndex = 17;
            this.rdbByOrder.Text = "根据订单设置商品简称";
            this.rdbByOrder.UseVisualStyleBackColor = true;
            this.rdbByOrder.Click += new System.EventHandler(this.rdbByOrder_Click);
            // 
            // rdbByItem
            // 
            this.rdbByItem.AutoSize = true;
            this.rdbByItem.Location = new System.Drawing.Point(561, 8);
            this.rdbByItem.Name = "rdbByItem";
            this.rdbByItem.Size = new System.Drawing.Size(145, 18);
            this.rdbByItem.TabIndex = 18;
            this.rdbByItem.Text = "根据商品设置商品简称";
            this.rdbByItem.UseVisualStyleBackColor = true;
            this.rdbByItem.Click += new System.EventHandler(this.rdbByItem_Click);
            // 
            // lklLast
            // 
            this.lklLast.AutoSize = true;
            this.lklLast.Location = new System.Drawing.Point(12, 489);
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
            this.lklNext.Location = new System.Drawing.Point(61, 489);
            this.lklNext.Name = "lklNext";
            this.lklNext.Size = new System.Drawing.Size(43, 14);
            this.lklNext.TabIndex = 20;
            this.lklNext.TabStop = true;
            this.lklNext.Text = "下一页";
            this.lklNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklNext_LinkClicked);
            // 
            // lklTurn
            // 
            this.lklTurn.AutoSize = true;
            this.lklTurn.Location = new System.Drawing.Point(158, 489);
            this.lklTurn.Name = "lklTurn";
            this.lklTurn.Size = new System.Drawing.Size(31, 14);
            this.lklTurn.TabIndex = 21;
            this.lklTurn.TabStop = true;
            this.lklTurn.Text = "跳转";
            this.lklTurn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklTurn_LinkClicked);
            // 
            // txtPage
            // 
            this.txtPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPage.Location = new System.Drawing.Point(107, 486);
            this.txtPage.Name = "txtPage";
            this.txtPage.Properties.MaxLength = 255;
            this.txtPage.Size = new System.Drawing.Size(48, 21);
            this.txtPage.TabIndex = 68;
            // 
            // lblPageMessage
            // 
            this.lblPageMessage.AutoSize = true;
            this.lblPageMessage.ForeColor = System.Drawing.Color.Blue;
            this.lblPageMessage.Location = new System.Drawing.Point(195, 489);
            this.lblPageMessage.Name = "lblPageMessage";
            this.lblPageMessage.Size = new System.Drawing.Size(239, 14);
            this.lblPageMessage.TabIndex = 69;
            this.lblPageMessage.Text = "共0页,当前第0页,每页0条订单,总共0条订单";
            // 
            // rbdBySku
            // 
            this.rbdBySku.AutoSize = true;
            this.rbdBySku.Location = new System.Drawing.Point(706, 8);
            this.rbdBySku.Name = "rbdBySku";
            this.rbdBySku.Size = new System.Drawing.Size(208, 18);
            this.rbdBySku.TabIndex = 70;
            this.rbdBySku.Text = "根据商品规格(skuId)设置商品简称";
            this.rbdBySku.UseVisualStyleBackColor = true;
            this.rbdBySku.Click += new System.EventHandler(this.rbdBySku_Click);
            // 
            // chkDownloadBySkuId
            // 
            this.chkDownloadBySkuId.AutoSize = true;
            this.chkDownloadBySkuId.Location = new System.Drawing.Point(729, 515);
            this.chkDownloadBySkuId.Name = "chkDownloadBySkuId";
            this.chkDownloadBySkuId.Size = new System.Drawing.Size(187, 18);
            this.chkDownloadBySkuId.TabIndex = 71;
            this.chkDownloadBySkuId.Text = "下载订单时根据skuId匹配简称";
            this.chkDownloadBySkuId.UseVisualStyleBackColor = true;
            this.chkDownloadBySkuId.CheckedChanged += new System.EventHandler(this.chkDownloadBySkuId_CheckedChanged);
            // 
            // sort
            // 
            this.sort.HeaderText = "";
            this.sort.Name = "sort";
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.Width = 45;
            // 
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店名称";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.shop.Width = 107;
            // 
            // shopId
            // 
            this.shopId.HeaderText = "店铺Id";
            this.shopId.Name = "shopId";
            this.shopId.Visible = false;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // ItemSpecName
            // 
            this.ItemSpecName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ItemSpecName.HeaderText = "商品规格";
            this.ItemSpecName.Name = "itemSpecName";
            this.ItemSpecName.ReadOnly = true;
            // 
            // shortTitle
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.shortTitle.DefaultCellStyle = dataGridViewCellStyle1;
            this.shortTitle.HeaderText = "商品简称(双击可编辑)";
            this.shortTitle.MaxInputLength = 100;
            this.shortTitle.Name = "shortTitle";
            this.shortTitle.Width = 150;
            // 
            // weight
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.weight.DefaultCellStyle = dataGridViewCellStyle2;
            this.weight.HeaderText = "重量(可编辑)";
            this.weight.Name = "weight";
            // 
            // location
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.location.DefaultCellStyle = dataGridViewCellStyle3;
            this.location.HeaderText = "货位(可编辑)";
            this.location.Name = "location";
            // 
            // outerCode
            // 
            this.outerCode.HeaderText = "商家编码";
            this.outerCode.Name = "outerCode";
            this.outerCode.ReadOnly = true;
            this.outerCode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.outerCode.Width = 80;
            // 
            // code
            // 
            this.code.HeaderText = "商品id";
            this.code.Name = "code";
            this.code.ReadOnly = true;
            this.code.Width = 80;
            // 
            // skuId
            // 
            this.skuId.HeaderText = "skuId编码";
            this.skuId.Name = "skuid";
            this.skuId.ReadOnly = true;
            this.skuId.Width = 90;
            // 
            // delete
            // 
            this.delete.HeaderText = "";
            this.delete.Name = "delete";
            this.delete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.delete.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.delete.Width = 55;
            // 
            // productOnlinekey
            // 
            this.productOnlinekey.HeaderText = "商品编码";
            this.productOnlinekey.Name = "productOnlinekey";
            this.productOnlinekey.ReadOnly = true;
            this.productOnlinekey.Visible = false;
            // 
            // ManageShortTitleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 551);
            this.Controls.Add(this.chkDownloadBySkuId);
            this.Controls.Add(this.lblPageMessage);
            this.Controls.Add(this.txtPage);
            this.Controls.Add(this.lklTurn);
            this.Controls.Add(this.lklNext);
            this.Controls.Add(this.lklLast);
            this.Controls.Add(this.dgvShortTitle);
            this.Controls.Add(this.rbdBySku);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.rdbByItem);
            this.Controls.Add(this.rdbByOrder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDownLoadAllGoods);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageShortTitleView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品简称管理";
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortTitle)).EndInit();
            this.contextMenuOrderProduct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPage.Properties)).EndInit();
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
        private DevExpress.XtraEditors.SimpleButton btnDownLoadAllGoods;
        private System.Windows.Forms.RadioButton rdbByOrder;
        private System.Windows.Forms.RadioButton rdbByItem;
        private System.Windows.Forms.LinkLabel lklLast;
        private System.Windows.Forms.LinkLabel lklNext;
        private System.Windows.Forms.LinkLabel lklTurn;
        private DevExpress.XtraEditors.TextEdit txtPage;
        private System.Windows.Forms.Label lblPageMessage;
        private System.Windows.Forms.RadioButton rbdBySku;
        private System.Windows.Forms.CheckBox chkDownloadBySkuId;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemSpecName;
        private System.Windows.Forms.DataGridViewTextBoxColumn shortTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn weight;
        private System.Windows.Forms.DataGridViewTextBoxColumn location;
        private System.Windows.Forms.DataGridViewTextBoxColumn outerCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn code;
        private System.Windows.Forms.DataGridViewTextBoxColumn skuId;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
        private System.Windows.Forms.DataGridViewTextBoxColumn productOnlinekey;
    }
}
