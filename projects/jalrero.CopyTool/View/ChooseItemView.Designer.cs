namespace jalrero.CopyTool.View
{
    partial class ChooseItemView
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.dgvChooseItem = new System.Windows.Forms.DataGridView();
            this.linkClearAll = new System.Windows.Forms.LinkLabel();
            this.btnChooseSearch = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtChooseName = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.btnClearHistory = new DevExpress.XtraEditors.SimpleButton();
            this.ckExcludeHistoryData = new System.Windows.Forms.CheckBox();
            this.linkAllFalse = new System.Windows.Forms.LinkLabel();
            this.linkReverse = new System.Windows.Forms.LinkLabel();
            this.linkAll = new System.Windows.Forms.LinkLabel();
            this.dgvListingItem = new System.Windows.Forms.DataGridView();
            this.btnHiSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.tbName = new DevExpress.XtraEditors.TextEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.linkContact = new System.Windows.Forms.LinkLabel();
            this.linkTip = new System.Windows.Forms.LinkLabel();
            this.lblTip = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.lblHeader = new DevExpress.XtraEditors.LabelControl();
            this.SysIdListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ItemNameListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailurlListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.url = new System.Windows.Forms.DataGridViewLinkColumn();
            this.OnlineKeyListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopSortNamesListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateListing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sysIdChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemNameChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailurlChoose = new System.Windows.Forms.DataGridViewLinkColumn();
            this.OnlineKeyChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.codeChoose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChooseItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChooseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListingItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.splitContainer2.Size = new System.Drawing.Size(950, 556);
            this.splitContainer2.SplitterDistance = 506;
            this.splitContainer2.TabIndex = 0;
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
            this.groupBox2.Location = new System.Drawing.Point(624, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(323, 494);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.Text = "已选择的商品";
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChooseItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvChooseItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChooseItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sysIdChoose,
            this.ItemNameChoose,
            this.DetailurlChoose,
            this.OnlineKeyChoose,
            this.codeChoose,
            this.delete});
            this.dgvChooseItem.Location = new System.Drawing.Point(0, 56);
            this.dgvChooseItem.Name = "dgvChooseItem";
            this.dgvChooseItem.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChooseItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvChooseItem.RowHeadersWidth = 50;
            this.dgvChooseItem.RowTemplate.Height = 23;
            this.dgvChooseItem.Size = new System.Drawing.Size(323, 411);
            this.dgvChooseItem.TabIndex = 17;
            this.dgvChooseItem.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvChooseItem_CellMouseUp);
            this.dgvChooseItem.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvChooseItem_CellMouseDown);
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
            this.txtChooseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtChooseName_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnClearHistory);
            this.groupBox1.Controls.Add(this.ckExcludeHistoryData);
            this.groupBox1.Controls.Add(this.linkAllFalse);
            this.groupBox1.Controls.Add(this.linkReverse);
            this.groupBox1.Controls.Add(this.linkAll);
            this.groupBox1.Controls.Add(this.dgvListingItem);
            this.groupBox1.Controls.Add(this.btnHiSearch);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.tbName);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Location = new System.Drawing.Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(615, 494);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.Text = "待复制的商品";
            // 
            // btnClearHistory
            // 
            this.btnClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearHistory.Location = new System.Drawing.Point(525, 26);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new System.Drawing.Size(83, 23);
            this.btnClearHistory.TabIndex = 31;
            this.btnClearHistory.Text = "清除复制历史";
            this.btnClearHistory.Click += new System.EventHandler(this.btnClearHistory_Click);
            // 
            // ckExcludeHistoryData
            // 
            this.ckExcludeHistoryData.AutoSize = true;
            this.ckExcludeHistoryData.Location = new System.Drawing.Point(238, 28);
            this.ckExcludeHistoryData.Name = "ckExcludeHistoryData";
            this.ckExcludeHistoryData.Size = new System.Drawing.Size(86, 18);
            this.ckExcludeHistoryData.TabIndex = 30;
            this.ckExcludeHistoryData.Text = "排除已复制";
            this.ckExcludeHistoryData.UseVisualStyleBackColor = true;
            this.ckExcludeHistoryData.Click += new System.EventHandler(this.ckExcludeHistoryData_Click);
            // 
            // linkAllFalse
            // 
            this.linkAllFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAllFalse.AutoSize = true;
            this.linkAllFalse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAllFalse.Location = new System.Drawing.Point(88, 470);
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
            this.linkReverse.Location = new System.Drawing.Point(52, 470);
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
            this.linkAll.Location = new System.Drawing.Point(16, 470);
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
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListingItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvListingItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SysIdListing,
            this.checkBox,
            this.ItemNameListing,
            this.DetailurlListing,
            this.url,
            this.OnlineKeyListing,
            this.code,
            this.shopSortNamesListing,
            this.stateListing});
            this.dgvListingItem.Location = new System.Drawing.Point(0, 56);
            this.dgvListingItem.Name = "dgvListingItem";
            this.dgvListingItem.ReadOnly = true;
            this.dgvListingItem.RowHeadersWidth = 60;
            this.dgvListingItem.RowTemplate.Height = 23;
            this.dgvListingItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListingItem.Size = new System.Drawing.Size(615, 411);
            this.dgvListingItem.TabIndex = 26;
            this.dgvListingItem.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListingItem_CellMouseUp);
            this.dgvListingItem.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListingItem_CellMouseDown);
            // 
            // btnHiSearch
            // 
            this.btnHiSearch.Location = new System.Drawing.Point(426, 26);
            this.btnHiSearch.Name = "btnHiSearch";
            this.btnHiSearch.Size = new System.Drawing.Size(83, 23);
            this.btnHiSearch.TabIndex = 25;
            this.btnHiSearch.Text = "高级搜索";
            this.btnHiSearch.Click += new System.EventHandler(this.btnHiSearch_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(329, 25);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(83, 23);
            this.btnSearch.TabIndex = 25;
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(79, 27);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(153, 21);
            this.tbName.TabIndex = 24;
            this.tbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbName_KeyPress);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(13, 30);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(60, 14);
            this.lblName.TabIndex = 23;
            this.lblName.Text = "名称或编码";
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
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.panel1.Controls.Add(this.btnNextStep);
            this.panel1.Location = new System.Drawing.Point(325, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 40);
            this.panel1.TabIndex = 3;
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.btnNextStep.Location = new System.Drawing.Point(100, 9);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(101, 23);
            this.btnNextStep.TabIndex = 2;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Size = new System.Drawing.Size(950, 1);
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
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.lblHeader);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(950, 600);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 11;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(950, 1);
            this.pictureEdit1.TabIndex = 15;
            // 
            // lblHeader
            // 
            this.lblHeader.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHeader.Appearance.Options.UseFont = true;
            this.lblHeader.Location = new System.Drawing.Point(10, 14);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(104, 12);
            this.lblHeader.TabIndex = 14;
            this.lblHeader.Text = "请选择待复制商品";
            // 
            // SysIdListing
            // 
            this.SysIdListing.HeaderText = "sysId";
            this.SysIdListing.Name = "SysIdListing";
            this.SysIdListing.ReadOnly = true;
            this.SysIdListing.Visible = false;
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
            // ItemNameListing
            // 
            this.ItemNameListing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.ItemNameListing.DefaultCellStyle = dataGridViewCellStyle4;
            this.ItemNameListing.FillWeight = 150F;
            this.ItemNameListing.HeaderText = "商品名称";
            this.ItemNameListing.MinimumWidth = 250;
            this.ItemNameListing.Name = "ItemNameListing";
            this.ItemNameListing.ReadOnly = true;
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
            // url
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.url.DefaultCellStyle = dataGridViewCellStyle5;
            this.url.HeaderText = "详情";
            this.url.Name = "url";
            this.url.ReadOnly = true;
            this.url.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.url.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.url.Width = 40;
            // 
            // OnlineKeyListing
            // 
            this.OnlineKeyListing.HeaderText = "onlinekey";
            this.OnlineKeyListing.Name = "OnlineKeyListing";
            this.OnlineKeyListing.ReadOnly = true;
            this.OnlineKeyListing.Visible = false;
            this.OnlineKeyListing.Width = 85;
            // 
            // code
            // 
            this.code.HeaderText = "编码";
            this.code.Name = "code";
            this.code.ReadOnly = true;
            // 
            // shopSortNamesListing
            // 
            this.shopSortNamesListing.HeaderText = "分类";
            this.shopSortNamesListing.Name = "shopSortNamesListing";
            this.shopSortNamesListing.ReadOnly = true;
            this.shopSortNamesListing.Width = 40;
            // 
            // stateListing
            // 
            this.stateListing.HeaderText = "状态";
            this.stateListing.Name = "stateListing";
            this.stateListing.ReadOnly = true;
            this.stateListing.Width = 40;
            // 
            // sysIdChoose
            // 
            this.sysIdChoose.HeaderText = "SysId";
            this.sysIdChoose.Name = "sysIdChoose";
            this.sysIdChoose.ReadOnly = true;
            this.sysIdChoose.Visible = false;
            // 
            // ItemNameChoose
            // 
            this.ItemNameChoose.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.ItemNameChoose.DefaultCellStyle = dataGridViewCellStyle6;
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
            // OnlineKeyChoose
            // 
            this.OnlineKeyChoose.HeaderText = "Onlinekey";
            this.OnlineKeyChoose.Name = "OnlineKeyChoose";
            this.OnlineKeyChoose.ReadOnly = true;
            this.OnlineKeyChoose.Visible = false;
            this.OnlineKeyChoose.Width = 85;
            // 
            // codeChoose
            // 
            this.codeChoose.HeaderText = "编码";
            this.codeChoose.Name = "codeChoose";
            this.codeChoose.ReadOnly = true;
            // 
            // delete
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.delete.DefaultCellStyle = dataGridViewCellStyle7;
            this.delete.HeaderText = "删除";
            this.delete.MinimumWidth = 30;
            this.delete.Name = "delete";
            this.delete.ReadOnly = true;
            this.delete.Text = "";
            this.delete.Width = 50;
            // 
            // ChooseItemView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ChooseItemView";
            this.Size = new System.Drawing.Size(950, 600);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChooseItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChooseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListingItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl lblHeader;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private System.Windows.Forms.DataGridView dgvChooseItem;
        private System.Windows.Forms.LinkLabel linkClearAll;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.LinkLabel linkAllFalse;
        private System.Windows.Forms.LinkLabel linkReverse;
        private System.Windows.Forms.LinkLabel linkAll;
        private System.Windows.Forms.DataGridView dgvListingItem;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.TextEdit tbName;
        private DevExpress.XtraEditors.LabelControl lblName;
        private System.Windows.Forms.LinkLabel linkContact;
        private System.Windows.Forms.LinkLabel linkTip;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.CheckBox ckExcludeHistoryData;
        private DevExpress.XtraEditors.SimpleButton btnHiSearch;
        private DevExpress.XtraEditors.SimpleButton btnChooseSearch;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtChooseName;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnClearHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn SysIdListing;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNameListing;
        private System.Windows.Forms.DataGridViewTextBoxColumn DetailurlListing;
        private System.Windows.Forms.DataGridViewLinkColumn url;
        private System.Windows.Forms.DataGridViewTextBoxColumn OnlineKeyListing;
        private System.Windows.Forms.DataGridViewTextBoxColumn code;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopSortNamesListing;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateListing;
        private System.Windows.Forms.DataGridViewTextBoxColumn sysIdChoose;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNameChoose;
        private System.Windows.Forms.DataGridViewLinkColumn DetailurlChoose;
        private System.Windows.Forms.DataGridViewTextBoxColumn OnlineKeyChoose;
        private System.Windows.Forms.DataGridViewTextBoxColumn codeChoose;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
    }
}
