namespace jalrero.BatchEdit.View
{
    partial class SecondStepSelectEditItemView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.onlineKeyListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.checkBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.shopIdListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemNameListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sysIdListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.linkClearHistory = new System.Windows.Forms.LinkLabel();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.DetailurlListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnBatchEdit = new DevExpress.XtraEditors.SimpleButton();
            this.url = new System.Windows.Forms.DataGridViewLinkColumn();
            this.linkContact = new System.Windows.Forms.LinkLabel();
            this.linkTip = new System.Windows.Forms.LinkLabel();
            this.ItemCodeListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTip = new System.Windows.Forms.Label();
            this.shopSortNamesListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ckExcludeHistoryData = new System.Windows.Forms.CheckBox();
            this.stateListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbName = new DevExpress.XtraEditors.TextEdit();
            this.sysIdChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.onlineKeyChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.dgvChooseItem = new System.Windows.Forms.DataGridView();
            this.shopIdChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemNameChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailurlChoose = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ItemCodeChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.linkClearAll = new System.Windows.Forms.LinkLabel();
            this.btnChooseSearch = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtChooseName = new DevExpress.XtraEditors.TextEdit();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.btnHighSearch = new DevExpress.XtraEditors.SimpleButton();
            this.linkAllFalse = new System.Windows.Forms.LinkLabel();
            this.linkReverse = new System.Windows.Forms.LinkLabel();
            this.linkAll = new System.Windows.Forms.LinkLabel();
            this.dgvListingItem = new System.Windows.Forms.DataGridView();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChooseItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtChooseName.Properties)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListingItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // onlineKeyListing
            // 
            this.onlineKeyListing.HeaderText = "onlineKeyListing";
            this.onlineKeyListing.Name = "onlineKeyListing";
            this.onlineKeyListing.ReadOnly = true;
            this.onlineKeyListing.Visible = false;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(1001, 1);
            this.pictureEdit1.TabIndex = 15;
            // 
            // checkBox
            // 
            this.checkBox.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.checkBox.FalseValue = "false";
            this.checkBox.HeaderText = "";
            this.checkBox.Name = "checkBox";
            this.checkBox.ReadOnly = true;
            this.checkBox.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.checkBox.TrueValue = "true";
            this.checkBox.Width = 30;
            // 
            // shopIdListing
            // 
            this.shopIdListing.HeaderText = "shopIdListing";
            this.shopIdListing.Name = "shopIdListing";
            this.shopIdListing.ReadOnly = true;
            this.shopIdListing.Visible = false;
            // 
            // ItemNameListing
            // 
            this.ItemNameListing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.ItemNameListing.DefaultCellStyle = dataGridViewCellStyle1;
            this.ItemNameListing.FillWeight = 150F;
            this.ItemNameListing.HeaderText = "商品名称";
            this.ItemNameListing.MinimumWidth = 250;
            this.ItemNameListing.Name = "ItemNameListing";
            this.ItemNameListing.ReadOnly = true;
            // 
            // sysIdListing
            // 
            this.sysIdListing.HeaderText = "sysIdListing";
            this.sysIdListing.Name = "sysIdListing";
            this.sysIdListing.ReadOnly = true;
            this.sysIdListing.Visible = false;
            // 
            // linkClearHistory
            // 
            this.linkClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkClearHistory.AutoSize = true;
            this.linkClearHistory.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkClearHistory.Location = new System.Drawing.Point(573, 30);
            this.linkClearHistory.Name = "linkClearHistory";
            this.linkClearHistory.Size = new System.Drawing.Size(79, 14);
            this.linkClearHistory.TabIndex = 44;
            this.linkClearHistory.TabStop = true;
            this.linkClearHistory.Text = "清除修改历史";
            this.linkClearHistory.Click += new System.EventHandler(this.btnClearHistory_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(210, 25);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            this.btnSearch.TabIndex = 40;
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // DetailurlListing
            // 
            this.DetailurlListing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DetailurlListing.HeaderText = "商品网址";
            this.DetailurlListing.MinimumWidth = 80;
            this.DetailurlListing.Name = "DetailurlListing";
            this.DetailurlListing.ReadOnly = true;
            this.DetailurlListing.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DetailurlListing.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnBatchEdit);
            this.panel1.Location = new System.Drawing.Point(350, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 40);
            this.panel1.TabIndex = 3;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(3, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(108, 23);
            this.btnBack.TabIndex = 42;
            this.btnBack.Text = "重新开始";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnBatchEdit
            // 
            this.btnBatchEdit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBatchEdit.Location = new System.Drawing.Point(135, 6);
            this.btnBatchEdit.Name = "btnBatchEdit";
            this.btnBatchEdit.Size = new System.Drawing.Size(148, 23);
            this.btnBatchEdit.TabIndex = 43;
            this.btnBatchEdit.Text = "下一步：批量修改商品";
            this.btnBatchEdit.Click += new System.EventHandler(this.btnBatchEdit_Click);
            // 
            // url
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            this.url.DefaultCellStyle = dataGridViewCellStyle2;
            this.url.HeaderText = "详情";
            this.url.Name = "url";
            this.url.ReadOnly = true;
            this.url.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.url.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.url.Width = 40;
            // 
            // linkContact
            // 
            this.linkContact.AutoSize = true;
            this.linkContact.Location = new System.Drawing.Point(136, 6);
            this.linkContact.Name = "linkContact";
            this.linkContact.Size = new System.Drawing.Size(55, 14);
            this.linkContact.TabIndex = 17;
            this.linkContact.TabStop = true;
            this.linkContact.Text = "联系客服";
            this.linkContact.Visible = false;
            // 
            // linkTip
            // 
            this.linkTip.AutoSize = true;
            this.linkTip.Location = new System.Drawing.Point(66, 6);
            this.linkTip.Name = "linkTip";
            this.linkTip.Size = new System.Drawing.Size(55, 14);
            this.linkTip.TabIndex = 16;
            this.linkTip.TabStop = true;
            this.linkTip.Text = "链接提示";
            this.linkTip.Visible = false;
            // 
            // ItemCodeListing
            // 
            this.ItemCodeListing.HeaderText = "编码";
            this.ItemCodeListing.Name = "ItemCodeListing";
            this.ItemCodeListing.ReadOnly = true;
            this.ItemCodeListing.Width = 85;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Black;
            this.lblTip.Location = new System.Drawing.Point(17, 6);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(31, 14);
            this.lblTip.TabIndex = 15;
            this.lblTip.Text = "提示";
            this.lblTip.Visible = false;
            // 
            // shopSortNamesListing
            // 
            this.shopSortNamesListing.HeaderText = "分类";
            this.shopSortNamesListing.Name = "shopSortNamesListing";
            this.shopSortNamesListing.ReadOnly = true;
            this.shopSortNamesListing.Width = 80;
            // 
            // ckExcludeHistoryData
            // 
            this.ckExcludeHistoryData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckExcludeHistoryData.AutoSize = true;
            this.ckExcludeHistoryData.Location = new System.Drawing.Point(486, 27);
            this.ckExcludeHistoryData.Name = "ckExcludeHistoryData";
            this.ckExcludeHistoryData.Size = new System.Drawing.Size(86, 18);
            this.ckExcludeHistoryData.TabIndex = 43;
            this.ckExcludeHistoryData.Text = "排除已修改";
            this.ckExcludeHistoryData.UseVisualStyleBackColor = true;
            this.ckExcludeHistoryData.Click += new System.EventHandler(this.ckExcludeHistoryData_Click);
            // 
            // stateListing
            // 
            this.stateListing.HeaderText = "状态";
            this.stateListing.Name = "stateListing";
            this.stateListing.ReadOnly = true;
            this.stateListing.Width = 60;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(79, 27);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(111, 21);
            this.tbName.TabIndex = 24;
            // 
            // sysIdChoose
            // 
            this.sysIdChoose.HeaderText = "sysIdChoose";
            this.sysIdChoose.Name = "sysIdChoose";
            this.sysIdChoose.ReadOnly = true;
            this.sysIdChoose.Visible = false;
            // 
            // onlineKeyChoose
            // 
            this.onlineKeyChoose.HeaderText = "onlineKeyChoose";
            this.onlineKeyChoose.Name = "onlineKeyChoose";
            this.onlineKeyChoose.ReadOnly = true;
            this.onlineKeyChoose.Visible = false;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(13, 30);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(60, 14);
            this.lblName.TabIndex = 23;
            this.lblName.Text = "名称或编码";
            // 
            // dgvChooseItem
            // 
            this.dgvChooseItem.AllowUserToAddRows = false;
            this.dgvChooseItem.AllowUserToDeleteRows = false;
            this.dgvChooseItem.AllowUserToResizeRows = false;
            this.dgvChooseItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvChooseItem.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvChooseItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChooseItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvChooseItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChooseItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.onlineKeyChoose,
            this.sysIdChoose,
            this.shopIdChoose,
            this.ItemNameChoose,
            this.DetailurlChoose,
            this.ItemCodeChoose,
            this.delete});
            this.dgvChooseItem.Location = new System.Drawing.Point(0, 56);
            this.dgvChooseItem.Name = "dgvChooseItem";
            this.dgvChooseItem.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChooseItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvChooseItem.RowHeadersWidth = 50;
            this.dgvChooseItem.RowTemplate.Height = 23;
            this.dgvChooseItem.Size = new System.Drawing.Size(323, 474);
            this.dgvChooseItem.TabIndex = 17;
            this.dgvChooseItem.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvChooseItem_CellMouseUp);
            this.dgvChooseItem.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvChooseItem_CellMouseDown);
            // 
            // shopIdChoose
            // 
            this.shopIdChoose.HeaderText = "shopIdChoose";
            this.shopIdChoose.Name = "shopIdChoose";
            this.shopIdChoose.ReadOnly = true;
            this.shopIdChoose.Visible = false;
            // 
            // ItemNameChoose
            // 
            this.ItemNameChoose.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.ItemNameChoose.DefaultCellStyle = dataGridViewCellStyle5;
            this.ItemNameChoose.HeaderText = "商品名称";
            this.ItemNameChoose.MinimumWidth = 70;
            this.ItemNameChoose.Name = "ItemNameChoose";
            this.ItemNameChoose.ReadOnly = true;
            // 
            // DetailurlChoose
            // 
            this.DetailurlChoose.HeaderText = "商品网址";
            this.DetailurlChoose.Name = "DetailurlChoose";
            this.DetailurlChoose.ReadOnly = true;
            this.DetailurlChoose.Visible = false;
            // 
            // ItemCodeChoose
            // 
            this.ItemCodeChoose.HeaderText = "编码";
            this.ItemCodeChoose.Name = "ItemCodeChoose";
            this.ItemCodeChoose.ReadOnly = true;
            this.ItemCodeChoose.Width = 85;
            // 
            // delete
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.delete.DefaultCellStyle = dataGridViewCellStyle6;
            this.delete.HeaderText = "删除";
            this.delete.MinimumWidth = 30;
            this.delete.Name = "delete";
            this.delete.ReadOnly = true;
            this.delete.Text = "";
            this.delete.Width = 50;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.dgvChooseItem);
            this.groupBox2.Controls.Add(this.linkClearAll);
            this.groupBox2.Controls.Add(this.btnChooseSearch);
            this.groupBox2.Controls.Add(this.labelControl1);
            this.groupBox2.Controls.Add(this.txtChooseName);
            this.groupBox2.Location = new System.Drawing.Point(675, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(323, 557);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.Text = "已选择的商品";
            // 
            // linkClearAll
            // 
            this.linkClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkClearAll.AutoSize = true;
            this.linkClearAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkClearAll.Location = new System.Drawing.Point(264, 30);
            this.linkClearAll.Name = "linkClearAll";
            this.linkClearAll.Size = new System.Drawing.Size(55, 14);
            this.linkClearAll.TabIndex = 16;
            this.linkClearAll.TabStop = true;
            this.linkClearAll.Text = "全部清除";
            this.linkClearAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClearAll_LinkClicked);
            // 
            // btnChooseSearch
            // 
            this.btnChooseSearch.Location = new System.Drawing.Point(211, 26);
            this.btnChooseSearch.Name = "btnChooseSearch";
            this.btnChooseSearch.Size = new System.Drawing.Size(51, 23);
            this.btnChooseSearch.TabIndex = 25;
            this.btnChooseSearch.Text = "搜索";
            this.btnChooseSearch.Click += new System.EventHandler(this.btnChooseSearch_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 23;
            this.labelControl1.Text = "名称或编码";
            // 
            // txtChooseName
            // 
            this.txtChooseName.Location = new System.Drawing.Point(72, 27);
            this.txtChooseName.Name = "txtChooseName";
            this.txtChooseName.Size = new System.Drawing.Size(133, 21);
            this.txtChooseName.TabIndex = 24;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel1.Controls.Add(this.linkContact);
            this.splitContainer2.Panel1.Controls.Add(this.linkTip);
            this.splitContainer2.Panel1.Controls.Add(this.lblTip);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.pictureEdit2);
            this.splitContainer2.Size = new System.Drawing.Size(1001, 619);
            this.splitContainer2.SplitterDistance = 569;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnHighSearch);
            this.groupBox1.Controls.Add(this.linkClearHistory);
            this.groupBox1.Controls.Add(this.ckExcludeHistoryData);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.linkAllFalse);
            this.groupBox1.Controls.Add(this.linkReverse);
            this.groupBox1.Controls.Add(this.linkAll);
            this.groupBox1.Controls.Add(this.dgvListingItem);
            this.groupBox1.Controls.Add(this.tbName);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Location = new System.Drawing.Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(666, 557);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.Text = "所有可以修改的商品";
            // 
            // btnHighSearch
            // 
            this.btnHighSearch.Location = new System.Drawing.Point(278, 25);
            this.btnHighSearch.Name = "btnHighSearch";
            this.btnHighSearch.Size = new System.Drawing.Size(62, 23);
            this.btnHighSearch.TabIndex = 45;
            this.btnHighSearch.Text = "高级搜索";
            this.btnHighSearch.Click += new System.EventHandler(this.btnHiSearch_Click);
            // 
            // linkAllFalse
            // 
            this.linkAllFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAllFalse.AutoSize = true;
            this.linkAllFalse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAllFalse.Location = new System.Drawing.Point(88, 533);
            this.linkAllFalse.Name = "linkAllFalse";
            this.linkAllFalse.Size = new System.Drawing.Size(43, 14);
            this.linkAllFalse.TabIndex = 29;
            this.linkAllFalse.TabStop = true;
            this.linkAllFalse.Text = "全不选";
            this.linkAllFalse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAllFalse_LinkClicked);
            // 
            // linkReverse
            // 
            this.linkReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkReverse.AutoSize = true;
            this.linkReverse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkReverse.Location = new System.Drawing.Point(52, 533);
            this.linkReverse.Name = "linkReverse";
            this.linkReverse.Size = new System.Drawing.Size(31, 14);
            this.linkReverse.TabIndex = 28;
            this.linkReverse.TabStop = true;
            this.linkReverse.Text = "反选";
            this.linkReverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReverse_LinkClicked);
            // 
            // linkAll
            // 
            this.linkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAll.AutoSize = true;
            this.linkAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAll.Location = new System.Drawing.Point(16, 533);
            this.linkAll.Name = "linkAll";
            this.linkAll.Size = new System.Drawing.Size(31, 14);
            this.linkAll.TabIndex = 27;
            this.linkAll.TabStop = true;
            this.linkAll.Text = "全选";
            this.linkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAll_LinkClicked);
            // 
            // dgvListingItem
            // 
            this.dgvListingItem.AllowUserToAddRows = false;
            this.dgvListingItem.AllowUserToDeleteRows = false;
            this.dgvListingItem.AllowUserToResizeRows = false;
            this.dgvListingItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvListingItem.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvListingItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListingItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvListingItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sysIdListing,
            this.shopIdListing,
            this.onlineKeyListing,
            this.checkBox,
            this.ItemNameListing,
            this.DetailurlListing,
            this.url,
            this.ItemCodeListing,
            this.shopSortNamesListing,
            this.stateListing});
            this.dgvListingItem.Location = new System.Drawing.Point(0, 56);
            this.dgvListingItem.Name = "dgvListingItem";
            this.dgvListingItem.ReadOnly = true;
            this.dgvListingItem.RowHeadersWidth = 60;
            this.dgvListingItem.RowTemplate.Height = 23;
            this.dgvListingItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListingItem.Size = new System.Drawing.Size(666, 474);
            this.dgvListingItem.TabIndex = 26;
            this.dgvListingItem.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListingItem_CellMouseUp);
            this.dgvListingItem.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListingItem_CellMouseDown);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Size = new System.Drawing.Size(1001, 1);
            this.pictureEdit2.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1001, 663);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(5, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(266, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "共4步，当前第2步，选择需要批量修改的商品";
            // 
            // SecondStepSelectEditItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SecondStepSelectEditItemView";
            this.Size = new System.Drawing.Size(1001, 663);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChooseItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtChooseName.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListingItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn onlineKeyListing;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopIdListing;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNameListing;
        private System.Windows.Forms.DataGridViewTextBoxColumn sysIdListing;
        private System.Windows.Forms.LinkLabel linkClearHistory;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn DetailurlListing;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnBack;
        private System.Windows.Forms.DataGridViewLinkColumn url;
        private System.Windows.Forms.LinkLabel linkContact;
        private System.Windows.Forms.LinkLabel linkTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemCodeListing;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopSortNamesListing;
        private System.Windows.Forms.CheckBox ckExcludeHistoryData;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateListing;
        private DevExpress.XtraEditors.TextEdit tbName;
        private System.Windows.Forms.DataGridViewTextBoxColumn sysIdChoose;
        private System.Windows.Forms.DataGridViewTextBoxColumn onlineKeyChoose;
        private DevExpress.XtraEditors.LabelControl lblName;
        private System.Windows.Forms.DataGridView dgvChooseItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopIdChoose;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNameChoose;
        private System.Windows.Forms.DataGridViewLinkColumn DetailurlChoose;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemCodeChoose;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private System.Windows.Forms.LinkLabel linkClearAll;
        private DevExpress.XtraEditors.SimpleButton btnChooseSearch;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtChooseName;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.LinkLabel linkAllFalse;
        private System.Windows.Forms.LinkLabel linkReverse;
        private System.Windows.Forms.LinkLabel linkAll;
        private System.Windows.Forms.DataGridView dgvListingItem;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        private DevExpress.XtraEditors.SimpleButton btnBatchEdit;
    }
}
