namespace Renrafen.Tool.ComModule.Item.View
{
    partial class BaseInfoTaobaoUCL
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gbPriceInfo = new System.Windows.Forms.GroupBox();
            this.lblPriceRise = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtPriceRise = new DevExpress.XtraEditors.TextEdit();
            this.lblPriceRiseYuan = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblPrice = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtPrice = new DevExpress.XtraEditors.TextEdit();
            this.lblPriceYuan = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblSellType = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.cmbSellType = new System.Windows.Forms.ComboBox();
            this.gbPhotoInfo = new System.Windows.Forms.GroupBox();
            this.photoUCL = new Renrafen.Tool.ComModule.Item.View.UCL.PhotoUCL();
            this.gbOnSaleInfo = new System.Windows.Forms.GroupBox();
            this.cmbOnSellDay = new System.Windows.Forms.ComboBox();
            this.lblOnSellDay = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btnShouHOuUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.lblShouHouInfo = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btnShouHouEdit = new DevExpress.XtraEditors.SimpleButton();
            this.dtOnSellDate = new System.Windows.Forms.DateTimePicker();
            this.cmbHour = new System.Windows.Forms.ComboBox();
            this.cmbMin = new System.Windows.Forms.ComboBox();
            this.cmbShouHouInfo = new System.Windows.Forms.ComboBox();
            this.cmbCuKunCount = new System.Windows.Forms.ComboBox();
            this.lblKuCunCount = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.gbPrdTradeInfo = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.lblHelp = new System.Windows.Forms.LinkLabel();
            this.lblShipEMSYuan = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblTradeCubage = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblTradeWeight = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblShipFastYuan = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblShipSlowYuan = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtItemSize = new DevExpress.XtraEditors.TextEdit();
            this.txtItemWeight = new DevExpress.XtraEditors.TextEdit();
            this.cmbCity = new System.Windows.Forms.ComboBox();
            this.lblShipTpl = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblProvinceAndCity = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.cmbProvince = new System.Windows.Forms.ComboBox();
            this.cmbShipTpl = new System.Windows.Forms.ComboBox();
            this.txtShipEMS = new DevExpress.XtraEditors.TextEdit();
            this.lblShipEMS = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtShipFast = new DevExpress.XtraEditors.TextEdit();
            this.lblShipFast = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtShipSlow = new DevExpress.XtraEditors.TextEdit();
            this.lblShipSlow = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.cmbShipWay = new System.Windows.Forms.ComboBox();
            this.lblShipWay = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.gbPrdBaseInfo = new System.Windows.Forms.GroupBox();
            this.lbl3CNumber = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.chkCustomMade = new DevExpress.XtraEditors.CheckEdit();
            this.lblPointNum = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtSellPoint = new DevExpress.XtraEditors.TextEdit();
            this.lblSellPoint = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lbnums = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtBarCode = new DevExpress.XtraEditors.TextEdit();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.chkDiscount = new DevExpress.XtraEditors.CheckEdit();
            this.btnSelectShopSort = new DevExpress.XtraEditors.SimpleButton();
            this.lblStockCode = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtShopSort = new DevExpress.XtraEditors.TextEdit();
            this.txtStockCode = new DevExpress.XtraEditors.TextEdit();
            this.lblPrdName = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.cmbNewOrOld = new System.Windows.Forms.ComboBox();
            this.chkIsTicket = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsRmd = new DevExpress.XtraEditors.CheckEdit();
            this.lblShopSort = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblNewOrOld = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.chkIsRepair = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsReturn = new DevExpress.XtraEditors.CheckEdit();
            this.txtNums = new DevExpress.XtraEditors.TextEdit();
            this.lblPrdNums = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txt3CNumber = new DevExpress.XtraEditors.TextEdit();
            this.gbPriceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceRise.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).BeginInit();
            this.gbPhotoInfo.SuspendLayout();
            this.gbOnSaleInfo.SuspendLayout();
            this.gbPrdTradeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipEMS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipFast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipSlow.Properties)).BeginInit();
            this.gbPrdBaseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomMade.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopSort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTicket.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsRmd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsRepair.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt3CNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPriceInfo
            // 
            this.gbPriceInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbPriceInfo.Controls.Add(this.lblPriceRise);
            this.gbPriceInfo.Controls.Add(this.txtPriceRise);
            this.gbPriceInfo.Controls.Add(this.lblPriceRiseYuan);
            this.gbPriceInfo.Controls.Add(this.lblPrice);
            this.gbPriceInfo.Controls.Add(this.txtPrice);
            this.gbPriceInfo.Controls.Add(this.lblPriceYuan);
            this.gbPriceInfo.Controls.Add(this.lblSellType);
            this.gbPriceInfo.Controls.Add(this.cmbSellType);
            this.gbPriceInfo.Location = new System.Drawing.Point(3, 193);
            this.gbPriceInfo.MinimumSize = new System.Drawing.Size(502, 40);
            this.gbPriceInfo.Name = "gbPriceInfo";
            this.gbPriceInfo.Size = new System.Drawing.Size(595, 53);
            this.gbPriceInfo.TabIndex = 79;
            this.gbPriceInfo.TabStop = false;
            this.gbPriceInfo.Text = "价格信息";
            // 
            // lblPriceRise
            // 
            this.lblPriceRise.AutoSize = true;
            this.lblPriceRise.Location = new System.Drawing.Point(381, 28);
            this.lblPriceRise.Name = "lblPriceRise";
            this.lblPriceRise.ShowSuffix = false;
            this.lblPriceRise.Size = new System.Drawing.Size(55, 14);
            this.lblPriceRise.SuffixColor = System.Drawing.Color.Red;
            this.lblPriceRise.SuffixText = "";
            this.lblPriceRise.TabIndex = 63;
            this.lblPriceRise.Text = "加价幅度";
            // 
            // txtPriceRise
            // 
            this.txtPriceRise.Enabled = false;
            this.txtPriceRise.Location = new System.Drawing.Point(437, 24);
            this.txtPriceRise.Name = "txtPriceRise";
            this.txtPriceRise.Properties.MaxLength = 14;
            this.txtPriceRise.Size = new System.Drawing.Size(81, 21);
            this.txtPriceRise.TabIndex = 61;
            this.txtPriceRise.EditValueChanged += new System.EventHandler(this.txtPriceRise_EditValueChanged);
            // 
            // lblPriceRiseYuan
            // 
            this.lblPriceRiseYuan.AutoSize = true;
            this.lblPriceRiseYuan.Enabled = false;
            this.lblPriceRiseYuan.Location = new System.Drawing.Point(524, 27);
            this.lblPriceRiseYuan.Name = "lblPriceRiseYuan";
            this.lblPriceRiseYuan.ShowSuffix = false;
            this.lblPriceRiseYuan.Size = new System.Drawing.Size(19, 14);
            this.lblPriceRiseYuan.SuffixColor = System.Drawing.Color.Red;
            this.lblPriceRiseYuan.SuffixText = "";
            this.lblPriceRiseYuan.TabIndex = 62;
            this.lblPriceRiseYuan.Text = "元";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(230, 28);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.ShowSuffix = true;
            this.lblPrice.Size = new System.Drawing.Size(38, 14);
            this.lblPrice.SuffixColor = System.Drawing.Color.Red;
            this.lblPrice.SuffixText = "*";
            this.lblPrice.TabIndex = 56;
            this.lblPrice.Text = "价格*";
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(268, 24);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Properties.MaxLength = 14;
            this.txtPrice.Size = new System.Drawing.Size(78, 21);
            this.txtPrice.TabIndex = 55;
            this.txtPrice.EditValueChanged += new System.EventHandler(this.txtPrice_EditValueChanged);
            // 
            // lblPriceYuan
            // 
            this.lblPriceYuan.AutoSize = true;
            this.lblPriceYuan.Location = new System.Drawing.Point(349, 28);
            this.lblPriceYuan.Name = "lblPriceYuan";
            this.lblPriceYuan.ShowSuffix = false;
            this.lblPriceYuan.Size = new System.Drawing.Size(19, 14);
            this.lblPriceYuan.SuffixColor = System.Drawing.Color.Red;
            this.lblPriceYuan.SuffixText = "";
            this.lblPriceYuan.TabIndex = 57;
            this.lblPriceYuan.Text = "元";
            // 
            // lblSellType
            // 
            this.lblSellType.AutoSize = true;
            this.lblSellType.Location = new System.Drawing.Point(8, 28);
            this.lblSellType.Name = "lblSellType";
            this.lblSellType.ShowSuffix = true;
            this.lblSellType.Size = new System.Drawing.Size(62, 14);
            this.lblSellType.SuffixColor = System.Drawing.Color.Red;
            this.lblSellType.SuffixText = "*";
            this.lblSellType.TabIndex = 12;
            this.lblSellType.Text = "出售方式*";
            // 
            // cmbSellType
            // 
            this.cmbSellType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSellType.FormattingEnabled = true;
            this.cmbSellType.Location = new System.Drawing.Point(73, 24);
            this.cmbSellType.Name = "cmbSellType";
            this.cmbSellType.Size = new System.Drawing.Size(145, 20);
            this.cmbSellType.TabIndex = 13;
            // 
            // gbPhotoInfo
            // 
            this.gbPhotoInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbPhotoInfo.Controls.Add(this.photoUCL);
            this.gbPhotoInfo.Location = new System.Drawing.Point(376, 248);
            this.gbPhotoInfo.MinimumSize = new System.Drawing.Size(149, 138);
            this.gbPhotoInfo.Name = "gbPhotoInfo";
            this.gbPhotoInfo.Size = new System.Drawing.Size(222, 206);
            this.gbPhotoInfo.TabIndex = 77;
            this.gbPhotoInfo.TabStop = false;
            this.gbPhotoInfo.Text = "商品图片";
            // 
            // photoUCL
            // 
            this.photoUCL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.photoUCL.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.photoUCL.Appearance.Options.UseBackColor = true;
            this.photoUCL.Location = new System.Drawing.Point(4, 14);
            this.photoUCL.MaxPicCount = 5;
            this.photoUCL.Name = "photoUCL";
            this.photoUCL.Size = new System.Drawing.Size(212, 182);
            this.photoUCL.TabIndex = 0;
            // 
            // gbOnSaleInfo
            // 
            this.gbOnSaleInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbOnSaleInfo.Controls.Add(this.cmbOnSellDay);
            this.gbOnSaleInfo.Controls.Add(this.lblOnSellDay);
            this.gbOnSaleInfo.Controls.Add(this.btnShouHOuUpdate);
            this.gbOnSaleInfo.Controls.Add(this.lblShouHouInfo);
            this.gbOnSaleInfo.Controls.Add(this.btnShouHouEdit);
            this.gbOnSaleInfo.Controls.Add(this.dtOnSellDate);
            this.gbOnSaleInfo.Controls.Add(this.cmbHour);
            this.gbOnSaleInfo.Controls.Add(this.cmbMin);
            this.gbOnSaleInfo.Controls.Add(this.cmbShouHouInfo);
            this.gbOnSaleInfo.Controls.Add(this.cmbCuKunCount);
            this.gbOnSaleInfo.Controls.Add(this.lblKuCunCount);
            this.gbOnSaleInfo.Location = new System.Drawing.Point(3, 357);
            this.gbOnSaleInfo.MinimumSize = new System.Drawing.Size(347, 70);
            this.gbOnSaleInfo.Name = "gbOnSaleInfo";
            this.gbOnSaleInfo.Size = new System.Drawing.Size(362, 97);
            this.gbOnSaleInfo.TabIndex = 78;
            this.gbOnSaleInfo.TabStop = false;
            this.gbOnSaleInfo.Text = "上架信息";
            // 
            // cmbOnSellDay
            // 
            this.cmbOnSellDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOnSellDay.FormattingEnabled = true;
            this.cmbOnSellDay.Location = new System.Drawing.Point(73, 43);
            this.cmbOnSellDay.Name = "cmbOnSellDay";
            this.cmbOnSellDay.Size = new System.Drawing.Size(100, 20);
            this.cmbOnSellDay.TabIndex = 21;
            // 
            // lblOnSellDay
            // 
            this.lblOnSellDay.AutoSize = true;
            this.lblOnSellDay.Location = new System.Drawing.Point(8, 46);
            this.lblOnSellDay.Name = "lblOnSellDay";
            this.lblOnSellDay.ShowSuffix = true;
            this.lblOnSellDay.Size = new System.Drawing.Size(62, 14);
            this.lblOnSellDay.SuffixColor = System.Drawing.Color.Red;
            this.lblOnSellDay.SuffixText = "*";
            this.lblOnSellDay.TabIndex = 15;
            this.lblOnSellDay.Text = "上架时间*";
            // 
            // btnShouHOuUpdate
            // 
            this.btnShouHOuUpdate.Enabled = false;
            this.btnShouHOuUpdate.Location = new System.Drawing.Point(305, 15);
            this.btnShouHOuUpdate.Name = "btnShouHOuUpdate";
            this.btnShouHOuUpdate.Size = new System.Drawing.Size(49, 23);
            this.btnShouHOuUpdate.TabIndex = 95;
            this.btnShouHOuUpdate.Text = "更新";
            this.btnShouHOuUpdate.Click += new System.EventHandler(this.btnShouHOuUpdate_Click);
            // 
            // lblShouHouInfo
            // 
            this.lblShouHouInfo.AutoSize = true;
            this.lblShouHouInfo.Location = new System.Drawing.Point(8, 18);
            this.lblShouHouInfo.Name = "lblShouHouInfo";
            this.lblShouHouInfo.ShowSuffix = false;
            this.lblShouHouInfo.Size = new System.Drawing.Size(55, 14);
            this.lblShouHouInfo.SuffixColor = System.Drawing.Color.Red;
            this.lblShouHouInfo.SuffixText = "";
            this.lblShouHouInfo.TabIndex = 94;
            this.lblShouHouInfo.Text = "售后说明";
            // 
            // btnShouHouEdit
            // 
            this.btnShouHouEdit.Enabled = false;
            this.btnShouHouEdit.Location = new System.Drawing.Point(250, 15);
            this.btnShouHouEdit.Name = "btnShouHouEdit";
            this.btnShouHouEdit.Size = new System.Drawing.Size(49, 23);
            this.btnShouHouEdit.TabIndex = 95;
            this.btnShouHouEdit.Text = "编辑";
            this.btnShouHouEdit.Click += new System.EventHandler(this.btnShouHouEdit_Click);
            // 
            // dtOnSellDate
            // 
            this.dtOnSellDate.CustomFormat = "yyyy-MM-dd";
            this.dtOnSellDate.Enabled = false;
            this.dtOnSellDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtOnSellDate.Location = new System.Drawing.Point(179, 42);
            this.dtOnSellDate.Name = "dtOnSellDate";
            this.dtOnSellDate.Size = new System.Drawing.Size(84, 21);
            this.dtOnSellDate.TabIndex = 22;
            this.dtOnSellDate.Value = new System.DateTime(2011, 3, 21, 0, 0, 0, 0);
            // 
            // cmbHour
            // 
            this.cmbHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHour.Enabled = false;
            this.cmbHour.FormattingEnabled = true;
            this.cmbHour.Location = new System.Drawing.Point(269, 42);
            this.cmbHour.Name = "cmbHour";
            this.cmbHour.Size = new System.Drawing.Size(40, 20);
            this.cmbHour.TabIndex = 23;
            // 
            // cmbMin
            // 
            this.cmbMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMin.Enabled = false;
            this.cmbMin.FormattingEnabled = true;
            this.cmbMin.Location = new System.Drawing.Point(315, 42);
            this.cmbMin.Name = "cmbMin";
            this.cmbMin.Size = new System.Drawing.Size(40, 20);
            this.cmbMin.TabIndex = 24;
            // 
            // cmbShouHouInfo
            // 
            this.cmbShouHouInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShouHouInfo.Enabled = false;
            this.cmbShouHouInfo.FormattingEnabled = true;
            this.cmbShouHouInfo.Location = new System.Drawing.Point(73, 16);
            this.cmbShouHouInfo.Name = "cmbShouHouInfo";
            this.cmbShouHouInfo.Size = new System.Drawing.Size(166, 20);
            this.cmbShouHouInfo.TabIndex = 26;
            // 
            // cmbCuKunCount
            // 
            this.cmbCuKunCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCuKunCount.FormattingEnabled = true;
            this.cmbCuKunCount.Location = new System.Drawing.Point(73, 71);
            this.cmbCuKunCount.Name = "cmbCuKunCount";
            this.cmbCuKunCount.Size = new System.Drawing.Size(100, 20);
            this.cmbCuKunCount.TabIndex = 26;
            // 
            // lblKuCunCount
            // 
            this.lblKuCunCount.AutoSize = true;
            this.lblKuCunCount.Location = new System.Drawing.Point(11, 74);
            this.lblKuCunCount.Name = "lblKuCunCount";
            this.lblKuCunCount.ShowSuffix = true;
            this.lblKuCunCount.Size = new System.Drawing.Size(55, 14);
            this.lblKuCunCount.SuffixColor = System.Drawing.Color.Red;
            this.lblKuCunCount.SuffixText = "";
            this.lblKuCunCount.TabIndex = 19;
            this.lblKuCunCount.Text = "库存计数";
            // 
            // gbPrdTradeInfo
            // 
            this.gbPrdTradeInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbPrdTradeInfo.Controls.Add(this.btnRefresh);
            this.gbPrdTradeInfo.Controls.Add(this.lblHelp);
            this.gbPrdTradeInfo.Controls.Add(this.lblShipEMSYuan);
            this.gbPrdTradeInfo.Controls.Add(this.lblTradeCubage);
            this.gbPrdTradeInfo.Controls.Add(this.lblTradeWeight);
            this.gbPrdTradeInfo.Controls.Add(this.lblShipFastYuan);
            this.gbPrdTradeInfo.Controls.Add(this.lblShipSlowYuan);
            this.gbPrdTradeInfo.Controls.Add(this.txtItemSize);
            this.gbPrdTradeInfo.Controls.Add(this.txtItemWeight);
            this.gbPrdTradeInfo.Controls.Add(this.cmbCity);
            this.gbPrdTradeInfo.Controls.Add(this.lblShipTpl);
            this.gbPrdTradeInfo.Controls.Add(this.lblProvinceAndCity);
            this.gbPrdTradeInfo.Controls.Add(this.cmbProvince);
            this.gbPrdTradeInfo.Controls.Add(this.cmbShipTpl);
            this.gbPrdTradeInfo.Controls.Add(this.txtShipEMS);
            this.gbPrdTradeInfo.Controls.Add(this.lblShipEMS);
            this.gbPrdTradeInfo.Controls.Add(this.txtShipFast);
            this.gbPrdTradeInfo.Controls.Add(this.lblShipFast);
            this.gbPrdTradeInfo.Controls.Add(this.txtShipSlow);
            this.gbPrdTradeInfo.Controls.Add(this.lblShipSlow);
            this.gbPrdTradeInfo.Controls.Add(this.cmbShipWay);
            this.gbPrdTradeInfo.Controls.Add(this.lblShipWay);
            this.gbPrdTradeInfo.Location = new System.Drawing.Point(3, 249);
            this.gbPrdTradeInfo.MinimumSize = new System.Drawing.Size(347, 64);
            this.gbPrdTradeInfo.Name = "gbPrdTradeInfo";
            this.gbPrdTradeInfo.Size = new System.Drawing.Size(362, 105);
            this.gbPrdTradeInfo.TabIndex = 76;
            this.gbPrdTradeInfo.TabStop = false;
            this.gbPrdTradeInfo.Text = "物流信息";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(220, 45);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(49, 23);
            this.btnRefresh.TabIndex = 103;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(272, 49);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(79, 14);
            this.lblHelp.TabIndex = 102;
            this.lblHelp.TabStop = true;
            this.lblHelp.Text = "管理运费模板";
            this.lblHelp.Visible = false;
            this.lblHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHelp_LinkClicked);
            // 
            // lblShipEMSYuan
            // 
            this.lblShipEMSYuan.AutoSize = true;
            this.lblShipEMSYuan.Location = new System.Drawing.Point(327, 51);
            this.lblShipEMSYuan.Name = "lblShipEMSYuan";
            this.lblShipEMSYuan.ShowSuffix = false;
            this.lblShipEMSYuan.Size = new System.Drawing.Size(19, 14);
            this.lblShipEMSYuan.SuffixColor = System.Drawing.Color.Red;
            this.lblShipEMSYuan.SuffixText = "";
            this.lblShipEMSYuan.TabIndex = 66;
            this.lblShipEMSYuan.Text = "元";
            // 
            // lblTradeCubage
            // 
            this.lblTradeCubage.AutoSize = true;
            this.lblTradeCubage.Location = new System.Drawing.Point(177, 77);
            this.lblTradeCubage.Name = "lblTradeCubage";
            this.lblTradeCubage.ShowSuffix = false;
            this.lblTradeCubage.Size = new System.Drawing.Size(101, 14);
            this.lblTradeCubage.SuffixColor = System.Drawing.Color.Red;
            this.lblTradeCubage.SuffixText = "";
            this.lblTradeCubage.TabIndex = 94;
            this.lblTradeCubage.Text = "物流体积(立方米)";
            // 
            // lblTradeWeight
            // 
            this.lblTradeWeight.AutoSize = true;
            this.lblTradeWeight.Location = new System.Drawing.Point(7, 77);
            this.lblTradeWeight.Name = "lblTradeWeight";
            this.lblTradeWeight.ShowSuffix = false;
            this.lblTradeWeight.Size = new System.Drawing.Size(89, 14);
            this.lblTradeWeight.SuffixColor = System.Drawing.Color.Red;
            this.lblTradeWeight.SuffixText = "";
            this.lblTradeWeight.TabIndex = 94;
            this.lblTradeWeight.Text = "物流重量(千克)";
            // 
            // lblShipFastYuan
            // 
            this.lblShipFastYuan.AutoSize = true;
            this.lblShipFastYuan.Location = new System.Drawing.Point(214, 51);
            this.lblShipFastYuan.Name = "lblShipFastYuan";
            this.lblShipFastYuan.ShowSuffix = false;
            this.lblShipFastYuan.Size = new System.Drawing.Size(19, 14);
            this.lblShipFastYuan.SuffixColor = System.Drawing.Color.Red;
            this.lblShipFastYuan.SuffixText = "";
            this.lblShipFastYuan.TabIndex = 65;
            this.lblShipFastYuan.Text = "元";
            // 
            // lblShipSlowYuan
            // 
            this.lblShipSlowYuan.AutoSize = true;
            this.lblShipSlowYuan.Location = new System.Drawing.Point(92, 49);
            this.lblShipSlowYuan.Name = "lblShipSlowYuan";
            this.lblShipSlowYuan.ShowSuffix = false;
            this.lblShipSlowYuan.Size = new System.Drawing.Size(19, 14);
            this.lblShipSlowYuan.SuffixColor = System.Drawing.Color.Red;
            this.lblShipSlowYuan.SuffixText = "";
            this.lblShipSlowYuan.TabIndex = 64;
            this.lblShipSlowYuan.Text = "元";
            // 
            // txtItemSize
            // 
            this.txtItemSize.Location = new System.Drawing.Point(283, 74);
            this.txtItemSize.Name = "txtItemSize";
            this.txtItemSize.Properties.MaxLength = 30;
            this.txtItemSize.Size = new System.Drawing.Size(71, 21);
            this.txtItemSize.TabIndex = 92;
            this.txtItemSize.EditValueChanged += new System.EventHandler(this.txtTradeCubage_EditValueChanged);
            // 
            // txtItemWeight
            // 
            this.txtItemWeight.Location = new System.Drawing.Point(100, 74);
            this.txtItemWeight.Name = "txtItemWeight";
            this.txtItemWeight.Properties.MaxLength = 30;
            this.txtItemWeight.Size = new System.Drawing.Size(71, 21);
            this.txtItemWeight.TabIndex = 92;
            this.txtItemWeight.EditValueChanged += new System.EventHandler(this.txtTradeWeight_EditValueChanged);
            // 
            // cmbCity
            // 
            this.cmbCity.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbCity.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCity.FormattingEnabled = true;
            this.cmbCity.Location = new System.Drawing.Point(148, 18);
            this.cmbCity.Name = "cmbCity";
            this.cmbCity.Size = new System.Drawing.Size(70, 20);
            this.cmbCity.TabIndex = 8;
            // 
            // lblShipTpl
            // 
            this.lblShipTpl.AutoSize = true;
            this.lblShipTpl.Location = new System.Drawing.Point(8, 49);
            this.lblShipTpl.Name = "lblShipTpl";
            this.lblShipTpl.ShowSuffix = true;
            this.lblShipTpl.Size = new System.Drawing.Size(62, 14);
            this.lblShipTpl.SuffixColor = System.Drawing.Color.Red;
            this.lblShipTpl.SuffixText = "*";
            this.lblShipTpl.TabIndex = 101;
            this.lblShipTpl.Text = "运费模板*";
            this.lblShipTpl.Visible = false;
            // 
            // lblProvinceAndCity
            // 
            this.lblProvinceAndCity.AutoSize = true;
            this.lblProvinceAndCity.Location = new System.Drawing.Point(17, 21);
            this.lblProvinceAndCity.Name = "lblProvinceAndCity";
            this.lblProvinceAndCity.ShowSuffix = true;
            this.lblProvinceAndCity.Size = new System.Drawing.Size(50, 14);
            this.lblProvinceAndCity.SuffixColor = System.Drawing.Color.Red;
            this.lblProvinceAndCity.SuffixText = "*";
            this.lblProvinceAndCity.TabIndex = 12;
            this.lblProvinceAndCity.Text = "所在地*";
            // 
            // cmbProvince
            // 
            this.cmbProvince.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbProvince.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(73, 18);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(70, 20);
            this.cmbProvince.TabIndex = 7;
            // 
            // cmbShipTpl
            // 
            this.cmbShipTpl.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbShipTpl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbShipTpl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipTpl.FormattingEnabled = true;
            this.cmbShipTpl.Location = new System.Drawing.Point(73, 47);
            this.cmbShipTpl.Name = "cmbShipTpl";
            this.cmbShipTpl.Size = new System.Drawing.Size(145, 20);
            this.cmbShipTpl.TabIndex = 100;
            this.cmbShipTpl.Visible = false;
            // 
            // txtShipEMS
            // 
            this.txtShipEMS.Location = new System.Drawing.Point(285, 46);
            this.txtShipEMS.Name = "txtShipEMS";
            this.txtShipEMS.Properties.MaxLength = 14;
            this.txtShipEMS.Size = new System.Drawing.Size(39, 21);
            this.txtShipEMS.TabIndex = 18;
            // 
            // lblShipEMS
            // 
            this.lblShipEMS.AutoSize = true;
            this.lblShipEMS.Location = new System.Drawing.Point(250, 51);
            this.lblShipEMS.Name = "lblShipEMS";
            this.lblShipEMS.ShowSuffix = true;
            this.lblShipEMS.Size = new System.Drawing.Size(37, 14);
            this.lblShipEMS.SuffixColor = System.Drawing.Color.Red;
            this.lblShipEMS.SuffixText = "*";
            this.lblShipEMS.TabIndex = 27;
            this.lblShipEMS.Text = "EMS*";
            // 
            // txtShipFast
            // 
            this.txtShipFast.Location = new System.Drawing.Point(172, 46);
            this.txtShipFast.Name = "txtShipFast";
            this.txtShipFast.Properties.MaxLength = 14;
            this.txtShipFast.Size = new System.Drawing.Size(39, 21);
            this.txtShipFast.TabIndex = 17;
            // 
            // lblShipFast
            // 
            this.lblShipFast.AutoSize = true;
            this.lblShipFast.Location = new System.Drawing.Point(131, 51);
            this.lblShipFast.Name = "lblShipFast";
            this.lblShipFast.ShowSuffix = true;
            this.lblShipFast.Size = new System.Drawing.Size(38, 14);
            this.lblShipFast.SuffixColor = System.Drawing.Color.Red;
            this.lblShipFast.SuffixText = "*";
            this.lblShipFast.TabIndex = 25;
            this.lblShipFast.Text = "快递*";
            // 
            // txtShipSlow
            // 
            this.txtShipSlow.Location = new System.Drawing.Point(50, 46);
            this.txtShipSlow.Name = "txtShipSlow";
            this.txtShipSlow.Properties.MaxLength = 14;
            this.txtShipSlow.Size = new System.Drawing.Size(39, 21);
            this.txtShipSlow.TabIndex = 16;
            // 
            // lblShipSlow
            // 
            this.lblShipSlow.AutoSize = true;
            this.lblShipSlow.Location = new System.Drawing.Point(9, 50);
            this.lblShipSlow.Name = "lblShipSlow";
            this.lblShipSlow.ShowSuffix = true;
            this.lblShipSlow.Size = new System.Drawing.Size(38, 14);
            this.lblShipSlow.SuffixColor = System.Drawing.Color.Red;
            this.lblShipSlow.SuffixText = "*";
            this.lblShipSlow.TabIndex = 23;
            this.lblShipSlow.Text = "平邮*";
            // 
            // cmbShipWay
            // 
            this.cmbShipWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipWay.FormattingEnabled = true;
            this.cmbShipWay.Location = new System.Drawing.Point(268, 18);
            this.cmbShipWay.Name = "cmbShipWay";
            this.cmbShipWay.Size = new System.Drawing.Size(87, 20);
            this.cmbShipWay.TabIndex = 15;
            // 
            // lblShipWay
            // 
            this.lblShipWay.AutoSize = true;
            this.lblShipWay.Location = new System.Drawing.Point(230, 21);
            this.lblShipWay.Name = "lblShipWay";
            this.lblShipWay.ShowSuffix = true;
            this.lblShipWay.Size = new System.Drawing.Size(38, 14);
            this.lblShipWay.SuffixColor = System.Drawing.Color.Red;
            this.lblShipWay.SuffixText = "*";
            this.lblShipWay.TabIndex = 21;
            this.lblShipWay.Text = "运费*";
            // 
            // gbPrdBaseInfo
            // 
            this.gbPrdBaseInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbPrdBaseInfo.Controls.Add(this.txt3CNumber);
            this.gbPrdBaseInfo.Controls.Add(this.lbl3CNumber);
            this.gbPrdBaseInfo.Controls.Add(this.chkCustomMade);
            this.gbPrdBaseInfo.Controls.Add(this.lblPointNum);
            this.gbPrdBaseInfo.Controls.Add(this.txtSellPoint);
            this.gbPrdBaseInfo.Controls.Add(this.lblSellPoint);
            this.gbPrdBaseInfo.Controls.Add(this.lbnums);
            this.gbPrdBaseInfo.Controls.Add(this.renrafenLabel2);
            this.gbPrdBaseInfo.Controls.Add(this.txtBarCode);
            this.gbPrdBaseInfo.Controls.Add(this.txtName);
            this.gbPrdBaseInfo.Controls.Add(this.chkDiscount);
            this.gbPrdBaseInfo.Controls.Add(this.btnSelectShopSort);
            this.gbPrdBaseInfo.Controls.Add(this.lblStockCode);
            this.gbPrdBaseInfo.Controls.Add(this.txtShopSort);
            this.gbPrdBaseInfo.Controls.Add(this.txtStockCode);
            this.gbPrdBaseInfo.Controls.Add(this.lblPrdName);
            this.gbPrdBaseInfo.Controls.Add(this.cmbNewOrOld);
            this.gbPrdBaseInfo.Controls.Add(this.chkIsTicket);
            this.gbPrdBaseInfo.Controls.Add(this.chkIsRmd);
            this.gbPrdBaseInfo.Controls.Add(this.lblShopSort);
            this.gbPrdBaseInfo.Controls.Add(this.lblNewOrOld);
            this.gbPrdBaseInfo.Controls.Add(this.chkIsRepair);
            this.gbPrdBaseInfo.Controls.Add(this.chkIsReturn);
            this.gbPrdBaseInfo.Controls.Add(this.txtNums);
            this.gbPrdBaseInfo.Controls.Add(this.lblPrdNums);
            this.gbPrdBaseInfo.Location = new System.Drawing.Point(3, 3);
            this.gbPrdBaseInfo.MinimumSize = new System.Drawing.Size(502, 110);
            this.gbPrdBaseInfo.Name = "gbPrdBaseInfo";
            this.gbPrdBaseInfo.Size = new System.Drawing.Size(595, 186);
            this.gbPrdBaseInfo.TabIndex = 75;
            this.gbPrdBaseInfo.TabStop = false;
            this.gbPrdBaseInfo.Text = "基本信息";
            // 
            // lbl3CNumber
            // 
            this.lbl3CNumber.AutoSize = true;
            this.lbl3CNumber.Location = new System.Drawing.Point(370, 132);
            this.lbl3CNumber.Name = "lbl3CNumber";
            this.lbl3CNumber.ShowSuffix = true;
            this.lbl3CNumber.Size = new System.Drawing.Size(76, 14);
            this.lbl3CNumber.SuffixColor = System.Drawing.Color.Red;
            this.lbl3CNumber.SuffixText = "*";
            this.lbl3CNumber.TabIndex = 110;
            this.lbl3CNumber.Text = "3C证书编号*";
            // 
            // chkCustomMade
            // 
            this.chkCustomMade.Location = new System.Drawing.Point(519, 95);
            this.chkCustomMade.Name = "chkCustomMade";
            this.chkCustomMade.Properties.Caption = "支持定制";
            this.chkCustomMade.Size = new System.Drawing.Size(72, 19);
            this.chkCustomMade.TabIndex = 108;
            // 
            // lblPointNum
            // 
            this.lblPointNum.AutoSize = true;
            this.lblPointNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblPointNum.Location = new System.Drawing.Point(534, 163);
            this.lblPointNum.Name = "lblPointNum";
            this.lblPointNum.ShowSuffix = false;
            this.lblPointNum.Size = new System.Drawing.Size(47, 14);
            this.lblPointNum.SuffixColor = System.Drawing.Color.Red;
            this.lblPointNum.SuffixText = "";
            this.lblPointNum.TabIndex = 107;
            this.lblPointNum.Text = "15/150";
            // 
            // txtSellPoint
            // 
            this.txtSellPoint.Location = new System.Drawing.Point(73, 160);
            this.txtSellPoint.Name = "txtSellPoint";
            this.txtSellPoint.Properties.MaxLength = 150;
            this.txtSellPoint.Size = new System.Drawing.Size(445, 21);
            this.txtSellPoint.TabIndex = 106;
            this.txtSellPoint.EditValueChanged += new System.EventHandler(this.txtSellPoint_EditValueChanged);
            // 
            // lblSellPoint
            // 
            this.lblSellPoint.AutoSize = true;
            this.lblSellPoint.Location = new System.Drawing.Point(11, 163);
            this.lblSellPoint.Name = "lblSellPoint";
            this.lblSellPoint.ShowSuffix = false;
            this.lblSellPoint.Size = new System.Drawing.Size(55, 14);
            this.lblSellPoint.SuffixColor = System.Drawing.Color.Red;
            this.lblSellPoint.SuffixText = "";
            this.lblSellPoint.TabIndex = 105;
            this.lblSellPoint.Text = "商品卖点";
            // 
            // lbnums
            // 
            this.lbnums.AutoSize = true;
            this.lbnums.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lbnums.Location = new System.Drawing.Point(534, 26);
            this.lbnums.Name = "lbnums";
            this.lbnums.ShowSuffix = false;
            this.lbnums.Size = new System.Drawing.Size(40, 14);
            this.lbnums.SuffixColor = System.Drawing.Color.Red;
            this.lbnums.SuffixText = "";
            this.lbnums.TabIndex = 104;
            this.lbnums.Text = "15/60";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(166, 132);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = false;
            this.renrafenLabel2.Size = new System.Drawing.Size(67, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "";
            this.renrafenLabel2.TabIndex = 103;
            this.renrafenLabel2.Text = "商品条形码";
            // 
            // txtBarCode
            // 
            this.txtBarCode.Location = new System.Drawing.Point(241, 129);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Properties.MaxLength = 30;
            this.txtBarCode.Size = new System.Drawing.Size(100, 21);
            this.txtBarCode.TabIndex = 102;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(73, 23);
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.Size = new System.Drawing.Size(445, 21);
            this.txtName.TabIndex = 97;
            this.txtName.EditValueChanged += new System.EventHandler(this.txtName_EditValueChanged);
            // 
            // chkDiscount
            // 
            this.chkDiscount.Location = new System.Drawing.Point(441, 96);
            this.chkDiscount.Name = "chkDiscount";
            this.chkDiscount.Properties.Caption = "会员打折";
            this.chkDiscount.Size = new System.Drawing.Size(72, 19);
            this.chkDiscount.TabIndex = 96;
            // 
            // btnSelectShopSort
            // 
            this.btnSelectShopSort.Location = new System.Drawing.Point(285, 57);
            this.btnSelectShopSort.Name = "btnSelectShopSort";
            this.btnSelectShopSort.Size = new System.Drawing.Size(49, 23);
            this.btnSelectShopSort.TabIndex = 95;
            this.btnSelectShopSort.Text = "选择";
            this.btnSelectShopSort.Click += new System.EventHandler(this.btnSelectShopSort_Click);
            // 
            // lblStockCode
            // 
            this.lblStockCode.AutoSize = true;
            this.lblStockCode.Location = new System.Drawing.Point(8, 132);
            this.lblStockCode.Name = "lblStockCode";
            this.lblStockCode.ShowSuffix = false;
            this.lblStockCode.Size = new System.Drawing.Size(55, 14);
            this.lblStockCode.SuffixColor = System.Drawing.Color.Red;
            this.lblStockCode.SuffixText = "";
            this.lblStockCode.TabIndex = 94;
            this.lblStockCode.Text = "商家编码";
            // 
            // txtShopSort
            // 
            this.txtShopSort.Enabled = false;
            this.txtShopSort.Location = new System.Drawing.Point(73, 58);
            this.txtShopSort.Name = "txtShopSort";
            this.txtShopSort.Size = new System.Drawing.Size(206, 21);
            this.txtShopSort.TabIndex = 93;
            // 
            // txtStockCode
            // 
            this.txtStockCode.Location = new System.Drawing.Point(73, 129);
            this.txtStockCode.Name = "txtStockCode";
            this.txtStockCode.Properties.MaxLength = 30;
            this.txtStockCode.Size = new System.Drawing.Size(85, 21);
            this.txtStockCode.TabIndex = 92;
            this.txtStockCode.EditValueChanged += new System.EventHandler(this.txtStockCode_EditValueChanged);
            // 
            // lblPrdName
            // 
            this.lblPrdName.AutoSize = true;
            this.lblPrdName.Location = new System.Drawing.Point(8, 28);
            this.lblPrdName.Name = "lblPrdName";
            this.lblPrdName.ShowSuffix = true;
            this.lblPrdName.Size = new System.Drawing.Size(62, 14);
            this.lblPrdName.SuffixColor = System.Drawing.Color.Red;
            this.lblPrdName.SuffixText = "*";
            this.lblPrdName.TabIndex = 81;
            this.lblPrdName.Text = "商品名称*";
            // 
            // cmbNewOrOld
            // 
            this.cmbNewOrOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewOrOld.FormattingEnabled = true;
            this.cmbNewOrOld.Location = new System.Drawing.Point(73, 93);
            this.cmbNewOrOld.Name = "cmbNewOrOld";
            this.cmbNewOrOld.Size = new System.Drawing.Size(145, 20);
            this.cmbNewOrOld.TabIndex = 82;
            // 
            // chkIsTicket
            // 
            this.chkIsTicket.Location = new System.Drawing.Point(441, 61);
            this.chkIsTicket.Name = "chkIsTicket";
            this.chkIsTicket.Properties.Caption = "发票";
            this.chkIsTicket.Size = new System.Drawing.Size(48, 19);
            this.chkIsTicket.TabIndex = 88;
            // 
            // chkIsRmd
            // 
            this.chkIsRmd.Location = new System.Drawing.Point(354, 61);
            this.chkIsRmd.Name = "chkIsRmd";
            this.chkIsRmd.Properties.Caption = "橱窗推荐";
            this.chkIsRmd.Size = new System.Drawing.Size(72, 19);
            this.chkIsRmd.TabIndex = 91;
            // 
            // lblShopSort
            // 
            this.lblShopSort.AutoSize = true;
            this.lblShopSort.Location = new System.Drawing.Point(7, 62);
            this.lblShopSort.Name = "lblShopSort";
            this.lblShopSort.ShowSuffix = false;
            this.lblShopSort.Size = new System.Drawing.Size(67, 14);
            this.lblShopSort.SuffixColor = System.Drawing.Color.Red;
            this.lblShopSort.SuffixText = "";
            this.lblShopSort.TabIndex = 85;
            this.lblShopSort.Text = "自定义分类";
            // 
            // lblNewOrOld
            // 
            this.lblNewOrOld.AutoSize = true;
            this.lblNewOrOld.Location = new System.Drawing.Point(8, 97);
            this.lblNewOrOld.Name = "lblNewOrOld";
            this.lblNewOrOld.ShowSuffix = true;
            this.lblNewOrOld.Size = new System.Drawing.Size(62, 14);
            this.lblNewOrOld.SuffixColor = System.Drawing.Color.Red;
            this.lblNewOrOld.SuffixText = "*";
            this.lblNewOrOld.TabIndex = 84;
            this.lblNewOrOld.Text = "新旧程度*";
            // 
            // chkIsRepair
            // 
            this.chkIsRepair.Location = new System.Drawing.Point(520, 61);
            this.chkIsRepair.Name = "chkIsRepair";
            this.chkIsRepair.Properties.Caption = "保修";
            this.chkIsRepair.Size = new System.Drawing.Size(48, 19);
            this.chkIsRepair.TabIndex = 89;
            // 
            // chkIsReturn
            // 
            this.chkIsReturn.Location = new System.Drawing.Point(354, 96);
            this.chkIsReturn.Name = "chkIsReturn";
            this.chkIsReturn.Properties.Caption = "退换货承诺";
            this.chkIsReturn.Size = new System.Drawing.Size(84, 19);
            this.chkIsReturn.TabIndex = 90;
            // 
            // txtNums
            // 
            this.txtNums.Location = new System.Drawing.Point(268, 93);
            this.txtNums.Name = "txtNums";
            this.txtNums.Properties.MaxLength = 7;
            this.txtNums.Size = new System.Drawing.Size(73, 21);
            this.txtNums.TabIndex = 83;
            this.txtNums.EditValueChanged += new System.EventHandler(this.txtNums_EditValueChanged);
            // 
            // lblPrdNums
            // 
            this.lblPrdNums.AutoSize = true;
            this.lblPrdNums.Location = new System.Drawing.Point(230, 96);
            this.lblPrdNums.Name = "lblPrdNums";
            this.lblPrdNums.ShowSuffix = true;
            this.lblPrdNums.Size = new System.Drawing.Size(38, 14);
            this.lblPrdNums.SuffixColor = System.Drawing.Color.Red;
            this.lblPrdNums.SuffixText = "*";
            this.lblPrdNums.TabIndex = 87;
            this.lblPrdNums.Text = "数量*";
            // 
            // txt3CNumber
            // 
            this.txt3CNumber.Location = new System.Drawing.Point(452, 129);
            this.txt3CNumber.Name = "txt3CNumber";
            this.txt3CNumber.Properties.MaxLength = 200;
            this.txt3CNumber.Size = new System.Drawing.Size(114, 21);
            this.txt3CNumber.TabIndex = 111;
            // 
            // BaseInfoTaobaoUCL
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPriceInfo);
            this.Controls.Add(this.gbPhotoInfo);
            this.Controls.Add(this.gbOnSaleInfo);
            this.Controls.Add(this.gbPrdTradeInfo);
            this.Controls.Add(this.gbPrdBaseInfo);
            this.Name = "BaseInfoTaobaoUCL";
            this.Size = new System.Drawing.Size(601, 467);
            this.gbPriceInfo.ResumeLayout(false);
            this.gbPriceInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceRise.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).EndInit();
            this.gbPhotoInfo.ResumeLayout(false);
            this.gbOnSaleInfo.ResumeLayout(false);
            this.gbOnSaleInfo.PerformLayout();
            this.gbPrdTradeInfo.ResumeLayout(false);
            this.gbPrdTradeInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipEMS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipFast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShipSlow.Properties)).EndInit();
            this.gbPrdBaseInfo.ResumeLayout(false);
            this.gbPrdBaseInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomMade.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopSort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTicket.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsRmd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsRepair.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt3CNumber.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPriceInfo;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPriceRise;
        private DevExpress.XtraEditors.TextEdit txtPriceRise;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPriceRiseYuan;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPrice;
        private DevExpress.XtraEditors.TextEdit txtPrice;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPriceYuan;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblSellType;
        private System.Windows.Forms.ComboBox cmbSellType;
        private System.Windows.Forms.GroupBox gbPhotoInfo;
        private System.Windows.Forms.GroupBox gbOnSaleInfo;
        private System.Windows.Forms.ComboBox cmbOnSellDay;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblOnSellDay;
        private System.Windows.Forms.DateTimePicker dtOnSellDate;
        private System.Windows.Forms.ComboBox cmbHour;
        private System.Windows.Forms.ComboBox cmbMin;
        private System.Windows.Forms.GroupBox gbPrdTradeInfo;
        private System.Windows.Forms.LinkLabel lblHelp;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShipTpl;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShipEMSYuan;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShipFastYuan;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShipSlowYuan;
        private System.Windows.Forms.ComboBox cmbCity;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblProvinceAndCity;
        private System.Windows.Forms.ComboBox cmbProvince;
        private DevExpress.XtraEditors.TextEdit txtShipEMS;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShipEMS;
        private DevExpress.XtraEditors.TextEdit txtShipFast;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShipFast;
        private DevExpress.XtraEditors.TextEdit txtShipSlow;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShipSlow;
        private System.Windows.Forms.ComboBox cmbShipWay;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShipWay;
        private System.Windows.Forms.GroupBox gbPrdBaseInfo;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.CheckEdit chkDiscount;
        private DevExpress.XtraEditors.SimpleButton btnSelectShopSort;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblStockCode;
        private DevExpress.XtraEditors.TextEdit txtShopSort;
        private DevExpress.XtraEditors.TextEdit txtStockCode;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPrdName;
        private System.Windows.Forms.ComboBox cmbNewOrOld;
        private DevExpress.XtraEditors.CheckEdit chkIsTicket;
        private DevExpress.XtraEditors.CheckEdit chkIsRmd;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShopSort;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblNewOrOld;
        private DevExpress.XtraEditors.CheckEdit chkIsRepair;
        private DevExpress.XtraEditors.CheckEdit chkIsReturn;
        private DevExpress.XtraEditors.TextEdit txtNums;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPrdNums;
        private Renrafen.Tool.ComModule.Item.View.UCL.PhotoUCL photoUCL;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblTradeWeight;
        private DevExpress.XtraEditors.TextEdit txtItemWeight;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblTradeCubage;
        private DevExpress.XtraEditors.TextEdit txtItemSize;
        private DevExpress.XtraEditors.SimpleButton btnShouHouEdit;
        private DevExpress.XtraEditors.SimpleButton btnShouHOuUpdate;
        private System.Windows.Forms.ComboBox cmbCuKunCount;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblKuCunCount;
        private System.Windows.Forms.ComboBox cmbShouHouInfo;
        private System.Windows.Forms.ComboBox cmbShipTpl;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShouHouInfo;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtBarCode;
        private Renrafen.ToolBox.Controls.RenrafenLabel lbnums;
        private DevExpress.XtraEditors.TextEdit txtSellPoint;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblSellPoint;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPointNum;
        private DevExpress.XtraEditors.CheckEdit chkCustomMade;
        private Renrafen.ToolBox.Controls.RenrafenLabel lbl3CNumber;
        private DevExpress.XtraEditors.TextEdit txt3CNumber;
    }
}
