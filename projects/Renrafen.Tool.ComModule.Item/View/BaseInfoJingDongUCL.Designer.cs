namespace Renrafen.Tool.ComModule.Item.View
{
    public partial class BaseInfoJingDongUCL
    {
        /// <summary> 
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理正在使用的所有资源.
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
            this.gbPriceInfo = new System.Windows.Forms.GroupBox();
            this.chIscanvat = new DevExpress.XtraEditors.CheckEdit();
            this.lblIscanvat = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblJDPrice = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtJDPrice = new DevExpress.XtraEditors.TextEdit();
            this.lblPriceYuan = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.gbPrdTradeInfo = new System.Windows.Forms.GroupBox();
            this.txtAfteralesService = new System.Windows.Forms.TextBox();
            this.lblAfteralesService = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtPackinglist = new System.Windows.Forms.TextBox();
            this.lblPackinglist = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.gbPrdBaseInfo = new System.Windows.Forms.GroupBox();
            this.photoJingDongUCL1 = new Renrafen.Tool.ComModule.Item.View.UCL.PhotoJingDongUCL();
            this.lblDiscount = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblStock = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtStock = new DevExpress.XtraEditors.TextEdit();
            this.lblUPCEncoding = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtUPCEncoding = new DevExpress.XtraEditors.TextEdit();
            this.lblCargoNum = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtCargoNum = new DevExpress.XtraEditors.TextEdit();
            this.lblPackagingHeigth = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtPackagingHeigth = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel15 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblPackagingWidth = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtPackagingWidth = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel9 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblPackagingLength = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtPackagingLength = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel11 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblProductweight = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtProductweight = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel13 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txAdcontent = new DevExpress.XtraEditors.TextEdit();
            this.lblAdcontent = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblCostPrice = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtCostPrice = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel6 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtDiscount = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel4 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblMarketPrice = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtMarketPrice = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.lblPrdName = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.gbPriceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chIscanvat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJDPrice.Properties)).BeginInit();
            this.gbPrdTradeInfo.SuspendLayout();
            this.gbPrdBaseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUPCEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCargoNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPackagingHeigth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPackagingWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPackagingLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductweight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txAdcontent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMarketPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPriceInfo
            // 
            this.gbPriceInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbPriceInfo.Controls.Add(this.chIscanvat);
            this.gbPriceInfo.Controls.Add(this.lblIscanvat);
            this.gbPriceInfo.Location = new System.Drawing.Point(3, 217);
            this.gbPriceInfo.MinimumSize = new System.Drawing.Size(502, 40);
            this.gbPriceInfo.Name = "gbPriceInfo";
            this.gbPriceInfo.Size = new System.Drawing.Size(595, 53);
            this.gbPriceInfo.TabIndex = 79;
            this.gbPriceInfo.TabStop = false;
            this.gbPriceInfo.Text = "功能设置";
            // 
            // chIscanvat
            // 
            this.chIscanvat.Location = new System.Drawing.Point(112, 22);
            this.chIscanvat.Name = "chIscanvat";
            this.chIscanvat.Properties.Caption = "限制开增值税发票";
            this.chIscanvat.Size = new System.Drawing.Size(125, 19);
            this.chIscanvat.TabIndex = 92;
            // 
            // lblIscanvat
            // 
            this.lblIscanvat.AutoSize = true;
            this.lblIscanvat.Location = new System.Drawing.Point(43, 24);
            this.lblIscanvat.Name = "lblIscanvat";
            this.lblIscanvat.ShowSuffix = true;
            this.lblIscanvat.Size = new System.Drawing.Size(55, 14);
            this.lblIscanvat.SuffixColor = System.Drawing.Color.Red;
            this.lblIscanvat.SuffixText = "";
            this.lblIscanvat.TabIndex = 109;
            this.lblIscanvat.Text = "发票限制";
            // 
            // lblJDPrice
            // 
            this.lblJDPrice.AutoSize = true;
            this.lblJDPrice.Location = new System.Drawing.Point(8, 117);
            this.lblJDPrice.Name = "lblJDPrice";
            this.lblJDPrice.ShowSuffix = true;
            this.lblJDPrice.Size = new System.Drawing.Size(50, 14);
            this.lblJDPrice.SuffixColor = System.Drawing.Color.Red;
            this.lblJDPrice.SuffixText = "*";
            this.lblJDPrice.TabIndex = 56;
            this.lblJDPrice.Text = "京东价*";
            // 
            // txtJDPrice
            // 
            this.txtJDPrice.Location = new System.Drawing.Point(58, 113);
            this.txtJDPrice.Name = "txtJDPrice";
            this.txtJDPrice.Properties.MaxLength = 14;
            this.txtJDPrice.Size = new System.Drawing.Size(65, 21);
            this.txtJDPrice.TabIndex = 55;
            this.txtJDPrice.EditValueChanged += new System.EventHandler(this.txtJDPrice_EditValueChanged);
            this.txtJDPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // lblPriceYuan
            // 
            this.lblPriceYuan.AutoSize = true;
            this.lblPriceYuan.Location = new System.Drawing.Point(125, 117);
            this.lblPriceYuan.Name = "lblPriceYuan";
            this.lblPriceYuan.ShowSuffix = false;
            this.lblPriceYuan.Size = new System.Drawing.Size(19, 14);
            this.lblPriceYuan.SuffixColor = System.Drawing.Color.Red;
            this.lblPriceYuan.SuffixText = "";
            this.lblPriceYuan.TabIndex = 57;
            this.lblPriceYuan.Text = "元";
            // 
            // gbPrdTradeInfo
            // 
            this.gbPrdTradeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPrdTradeInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbPrdTradeInfo.Controls.Add(this.txtAfteralesService);
            this.gbPrdTradeInfo.Controls.Add(this.lblAfteralesService);
            this.gbPrdTradeInfo.Controls.Add(this.txtPackinglist);
            this.gbPrdTradeInfo.Controls.Add(this.lblPackinglist);
            this.gbPrdTradeInfo.Location = new System.Drawing.Point(3, 277);
            this.gbPrdTradeInfo.MinimumSize = new System.Drawing.Size(347, 64);
            this.gbPrdTradeInfo.Name = "gbPrdTradeInfo";
            this.gbPrdTradeInfo.Size = new System.Drawing.Size(592, 187);
            this.gbPrdTradeInfo.TabIndex = 76;
            this.gbPrdTradeInfo.TabStop = false;
            this.gbPrdTradeInfo.Text = "其它商品信息";
            // 
            // txtAfteralesService
            // 
            this.txtAfteralesService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAfteralesService.Location = new System.Drawing.Point(303, 41);
            this.txtAfteralesService.Multiline = true;
            this.txtAfteralesService.Name = "txtAfteralesService";
            this.txtAfteralesService.Size = new System.Drawing.Size(284, 140);
            this.txtAfteralesService.TabIndex = 134;
            // 
            // lblAfteralesService
            // 
            this.lblAfteralesService.AutoSize = true;
            this.lblAfteralesService.Location = new System.Drawing.Point(300, 21);
            this.lblAfteralesService.Name = "lblAfteralesService";
            this.lblAfteralesService.ShowSuffix = true;
            this.lblAfteralesService.Size = new System.Drawing.Size(67, 14);
            this.lblAfteralesService.SuffixColor = System.Drawing.Color.Red;
            this.lblAfteralesService.SuffixText = "";
            this.lblAfteralesService.TabIndex = 133;
            this.lblAfteralesService.Text = "售后服务：";
            // 
            // txtPackinglist
            // 
            this.txtPackinglist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPackinglist.Location = new System.Drawing.Point(6, 41);
            this.txtPackinglist.Multiline = true;
            this.txtPackinglist.Name = "txtPackinglist";
            this.txtPackinglist.Size = new System.Drawing.Size(286, 140);
            this.txtPackinglist.TabIndex = 132;
            // 
            // lblPackinglist
            // 
            this.lblPackinglist.AutoSize = true;
            this.lblPackinglist.Location = new System.Drawing.Point(3, 21);
            this.lblPackinglist.Name = "lblPackinglist";
            this.lblPackinglist.ShowSuffix = true;
            this.lblPackinglist.Size = new System.Drawing.Size(67, 14);
            this.lblPackinglist.SuffixColor = System.Drawing.Color.Red;
            this.lblPackinglist.SuffixText = "";
            this.lblPackinglist.TabIndex = 131;
            this.lblPackinglist.Text = "包装清单：";
            // 
            // gbPrdBaseInfo
            // 
            this.gbPrdBaseInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbPrdBaseInfo.Controls.Add(this.photoJingDongUCL1);
            this.gbPrdBaseInfo.Controls.Add(this.lblDiscount);
            this.gbPrdBaseInfo.Controls.Add(this.lblStock);
            this.gbPrdBaseInfo.Controls.Add(this.txtStock);
            this.gbPrdBaseInfo.Controls.Add(this.lblUPCEncoding);
            this.gbPrdBaseInfo.Controls.Add(this.txtUPCEncoding);
            this.gbPrdBaseInfo.Controls.Add(this.lblCargoNum);
            this.gbPrdBaseInfo.Controls.Add(this.txtCargoNum);
            this.gbPrdBaseInfo.Controls.Add(this.lblPackagingHeigth);
            this.gbPrdBaseInfo.Controls.Add(this.txtPackagingHeigth);
            this.gbPrdBaseInfo.Controls.Add(this.renrafenLabel15);
            this.gbPrdBaseInfo.Controls.Add(this.lblPackagingWidth);
            this.gbPrdBaseInfo.Controls.Add(this.txtPackagingWidth);
            this.gbPrdBaseInfo.Controls.Add(this.renrafenLabel9);
            this.gbPrdBaseInfo.Controls.Add(this.lblPackagingLength);
            this.gbPrdBaseInfo.Controls.Add(this.txtPackagingLength);
            this.gbPrdBaseInfo.Controls.Add(this.renrafenLabel11);
            this.gbPrdBaseInfo.Controls.Add(this.lblProductweight);
            this.gbPrdBaseInfo.Controls.Add(this.txtProductweight);
            this.gbPrdBaseInfo.Controls.Add(this.renrafenLabel13);
            this.gbPrdBaseInfo.Controls.Add(this.txAdcontent);
            this.gbPrdBaseInfo.Controls.Add(this.lblAdcontent);
            this.gbPrdBaseInfo.Controls.Add(this.lblCostPrice);
            this.gbPrdBaseInfo.Controls.Add(this.txtCostPrice);
            this.gbPrdBaseInfo.Controls.Add(this.renrafenLabel6);
            this.gbPrdBaseInfo.Controls.Add(this.txtDiscount);
            this.gbPrdBaseInfo.Controls.Add(this.renrafenLabel4);
            this.gbPrdBaseInfo.Controls.Add(this.lblMarketPrice);
            this.gbPrdBaseInfo.Controls.Add(this.txtMarketPrice);
            this.gbPrdBaseInfo.Controls.Add(this.renrafenLabel2);
            this.gbPrdBaseInfo.Controls.Add(this.txtName);
            this.gbPrdBaseInfo.Controls.Add(this.lblPrdName);
            this.gbPrdBaseInfo.Controls.Add(this.lblJDPrice);
            this.gbPrdBaseInfo.Controls.Add(this.txtJDPrice);
            this.gbPrdBaseInfo.Controls.Add(this.lblPriceYuan);
            this.gbPrdBaseInfo.Location = new System.Drawing.Point(3, 3);
            this.gbPrdBaseInfo.MinimumSize = new System.Drawing.Size(502, 110);
            this.gbPrdBaseInfo.Name = "gbPrdBaseInfo";
            this.gbPrdBaseInfo.Size = new System.Drawing.Size(595, 208);
            this.gbPrdBaseInfo.TabIndex = 75;
            this.gbPrdBaseInfo.TabStop = false;
            this.gbPrdBaseInfo.Text = "基本信息";
            // 
            // photoJingDongUCL1
            // 
            this.photoJingDongUCL1.Location = new System.Drawing.Point(433, 13);
            this.photoJingDongUCL1.Name = "photoJingDongUCL1";
            this.photoJingDongUCL1.Size = new System.Drawing.Size(155, 193);
            this.photoJingDongUCL1.TabIndex = 138;
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(10, 184);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.ShowSuffix = false;
            this.lblDiscount.Size = new System.Drawing.Size(31, 14);
            this.lblDiscount.SuffixColor = System.Drawing.Color.Red;
            this.lblDiscount.SuffixText = "";
            this.lblDiscount.TabIndex = 137;
            this.lblDiscount.Text = "折扣";
            // 
            // lblStock
            // 
            this.lblStock.AutoSize = true;
            this.lblStock.Location = new System.Drawing.Point(312, 150);
            this.lblStock.Name = "lblStock";
            this.lblStock.ShowSuffix = true;
            this.lblStock.Size = new System.Drawing.Size(50, 14);
            this.lblStock.SuffixColor = System.Drawing.Color.Red;
            this.lblStock.SuffixText = "*";
            this.lblStock.TabIndex = 135;
            this.lblStock.Text = "库存量*";
            // 
            // txtStock
            // 
            this.txtStock.Location = new System.Drawing.Point(363, 147);
            this.txtStock.Name = "txtStock";
            this.txtStock.Properties.MaxLength = 14;
            this.txtStock.Size = new System.Drawing.Size(63, 21);
            this.txtStock.TabIndex = 134;
            this.txtStock.EditValueChanged += new System.EventHandler(this.txtNums_EditValueChanged);
            this.txtStock.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNums_KeyPress);
            // 
            // lblUPCEncoding
            // 
            this.lblUPCEncoding.AutoSize = true;
            this.lblUPCEncoding.Location = new System.Drawing.Point(305, 115);
            this.lblUPCEncoding.Name = "lblUPCEncoding";
            this.lblUPCEncoding.ShowSuffix = true;
            this.lblUPCEncoding.Size = new System.Drawing.Size(57, 14);
            this.lblUPCEncoding.SuffixColor = System.Drawing.Color.Red;
            this.lblUPCEncoding.SuffixText = "";
            this.lblUPCEncoding.TabIndex = 132;
            this.lblUPCEncoding.Text = "UPC 编码";
            // 
            // txtUPCEncoding
            // 
            this.txtUPCEncoding.Location = new System.Drawing.Point(363, 110);
            this.txtUPCEncoding.Name = "txtUPCEncoding";
            this.txtUPCEncoding.Properties.MaxLength = 14;
            this.txtUPCEncoding.Size = new System.Drawing.Size(63, 21);
            this.txtUPCEncoding.TabIndex = 131;
            // 
            // lblCargoNum
            // 
            this.lblCargoNum.AutoSize = true;
            this.lblCargoNum.Location = new System.Drawing.Point(331, 81);
            this.lblCargoNum.Name = "lblCargoNum";
            this.lblCargoNum.ShowSuffix = true;
            this.lblCargoNum.Size = new System.Drawing.Size(31, 14);
            this.lblCargoNum.SuffixColor = System.Drawing.Color.Red;
            this.lblCargoNum.SuffixText = "";
            this.lblCargoNum.TabIndex = 129;
            this.lblCargoNum.Text = "货号";
            // 
            // txtCargoNum
            // 
            this.txtCargoNum.Location = new System.Drawing.Point(363, 77);
            this.txtCargoNum.Name = "txtCargoNum";
            this.txtCargoNum.Properties.MaxLength = 14;
            this.txtCargoNum.Size = new System.Drawing.Size(63, 21);
            this.txtCargoNum.TabIndex = 128;
            // 
            // lblPackagingHeigth
            // 
            this.lblPackagingHeigth.AutoSize = true;
            this.lblPackagingHeigth.Location = new System.Drawing.Point(147, 184);
            this.lblPackagingHeigth.Name = "lblPackagingHeigth";
            this.lblPackagingHeigth.ShowSuffix = true;
            this.lblPackagingHeigth.Size = new System.Drawing.Size(60, 14);
            this.lblPackagingHeigth.SuffixColor = System.Drawing.Color.Red;
            this.lblPackagingHeigth.SuffixText = "*";
            this.lblPackagingHeigth.TabIndex = 126;
            this.lblPackagingHeigth.Text = "[包装]高*";
            // 
            // txtPackagingHeigth
            // 
            this.txtPackagingHeigth.Location = new System.Drawing.Point(207, 181);
            this.txtPackagingHeigth.Name = "txtPackagingHeigth";
            this.txtPackagingHeigth.Properties.MaxLength = 14;
            this.txtPackagingHeigth.Size = new System.Drawing.Size(63, 21);
            this.txtPackagingHeigth.TabIndex = 125;
            this.txtPackagingHeigth.EditValueChanged += new System.EventHandler(this.txtNums_EditValueChanged);
            this.txtPackagingHeigth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNums_KeyPress);
            // 
            // renrafenLabel15
            // 
            this.renrafenLabel15.AutoSize = true;
            this.renrafenLabel15.Location = new System.Drawing.Point(271, 185);
            this.renrafenLabel15.Name = "renrafenLabel15";
            this.renrafenLabel15.ShowSuffix = false;
            this.renrafenLabel15.Size = new System.Drawing.Size(27, 14);
            this.renrafenLabel15.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel15.SuffixText = "";
            this.renrafenLabel15.TabIndex = 127;
            this.renrafenLabel15.Text = "mm";
            // 
            // lblPackagingWidth
            // 
            this.lblPackagingWidth.AutoSize = true;
            this.lblPackagingWidth.Location = new System.Drawing.Point(147, 146);
            this.lblPackagingWidth.Name = "lblPackagingWidth";
            this.lblPackagingWidth.ShowSuffix = true;
            this.lblPackagingWidth.Size = new System.Drawing.Size(60, 14);
            this.lblPackagingWidth.SuffixColor = System.Drawing.Color.Red;
            this.lblPackagingWidth.SuffixText = "*";
            this.lblPackagingWidth.TabIndex = 123;
            this.lblPackagingWidth.Text = "[包装]宽*";
            // 
            // txtPackagingWidth
            // 
            this.txtPackagingWidth.Location = new System.Drawing.Point(207, 145);
            this.txtPackagingWidth.Name = "txtPackagingWidth";
            this.txtPackagingWidth.Properties.MaxLength = 14;
            this.txtPackagingWidth.Size = new System.Drawing.Size(63, 21);
            this.txtPackagingWidth.TabIndex = 122;
            this.txtPackagingWidth.EditValueChanged += new System.EventHandler(this.txtNums_EditValueChanged);
            this.txtPackagingWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNums_KeyPress);
            // 
            // renrafenLabel9
            // 
            this.renrafenLabel9.AutoSize = true;
            this.renrafenLabel9.Location = new System.Drawing.Point(271, 147);
            this.renrafenLabel9.Name = "renrafenLabel9";
            this.renrafenLabel9.ShowSuffix = false;
            this.renrafenLabel9.Size = new System.Drawing.Size(27, 14);
            this.renrafenLabel9.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel9.SuffixText = "";
            this.renrafenLabel9.TabIndex = 124;
            this.renrafenLabel9.Text = "mm";
            // 
            // lblPackagingLength
            // 
            this.lblPackagingLength.AutoSize = true;
            this.lblPackagingLength.Location = new System.Drawing.Point(147, 115);
            this.lblPackagingLength.Name = "lblPackagingLength";
            this.lblPackagingLength.ShowSuffix = true;
            this.lblPackagingLength.Size = new System.Drawing.Size(60, 14);
            this.lblPackagingLength.SuffixColor = System.Drawing.Color.Red;
            this.lblPackagingLength.SuffixText = "*";
            this.lblPackagingLength.TabIndex = 120;
            this.lblPackagingLength.Text = "[包装]长*";
            // 
            // txtPackagingLength
            // 
            this.txtPackagingLength.Location = new System.Drawing.Point(207, 111);
            this.txtPackagingLength.Name = "txtPackagingLength";
            this.txtPackagingLength.Properties.MaxLength = 14;
            this.txtPackagingLength.Size = new System.Drawing.Size(63, 21);
            this.txtPackagingLength.TabIndex = 119;
            this.txtPackagingLength.EditValueChanged += new System.EventHandler(this.txtNums_EditValueChanged);
            this.txtPackagingLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNums_KeyPress);
            // 
            // renrafenLabel11
            // 
            this.renrafenLabel11.AutoSize = true;
            this.renrafenLabel11.Location = new System.Drawing.Point(271, 115);
            this.renrafenLabel11.Name = "renrafenLabel11";
            this.renrafenLabel11.ShowSuffix = false;
            this.renrafenLabel11.Size = new System.Drawing.Size(27, 14);
            this.renrafenLabel11.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel11.SuffixText = "";
            this.renrafenLabel11.TabIndex = 121;
            this.renrafenLabel11.Text = "mm";
            // 
            // lblProductweight
            // 
            this.lblProductweight.AutoSize = true;
            this.lblProductweight.Location = new System.Drawing.Point(145, 83);
            this.lblProductweight.Name = "lblProductweight";
            this.lblProductweight.ShowSuffix = true;
            this.lblProductweight.Size = new System.Drawing.Size(62, 14);
            this.lblProductweight.SuffixColor = System.Drawing.Color.Red;
            this.lblProductweight.SuffixText = "*";
            this.lblProductweight.TabIndex = 117;
            this.lblProductweight.Text = "商品毛重*";
            // 
            // txtProductweight
            // 
            this.txtProductweight.Location = new System.Drawing.Point(207, 77);
            this.txtProductweight.Name = "txtProductweight";
            this.txtProductweight.Properties.MaxLength = 14;
            this.txtProductweight.Size = new System.Drawing.Size(63, 21);
            this.txtProductweight.TabIndex = 116;
            this.txtProductweight.EditValueChanged += new System.EventHandler(this.txtPrice_EditValueChanged);
            this.txtProductweight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // renrafenLabel13
            // 
            this.renrafenLabel13.AutoSize = true;
            this.renrafenLabel13.Location = new System.Drawing.Point(273, 81);
            this.renrafenLabel13.Name = "renrafenLabel13";
            this.renrafenLabel13.ShowSuffix = false;
            this.renrafenLabel13.Size = new System.Drawing.Size(31, 14);
            this.renrafenLabel13.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel13.SuffixText = "";
            this.renrafenLabel13.TabIndex = 118;
            this.renrafenLabel13.Text = "公斤";
            // 
            // txAdcontent
            // 
            this.txAdcontent.Location = new System.Drawing.Point(69, 49);
            this.txAdcontent.Name = "txAdcontent";
            this.txAdcontent.Properties.MaxLength = 45;
            this.txAdcontent.Size = new System.Drawing.Size(357, 21);
            this.txAdcontent.TabIndex = 115;
            // 
            // lblAdcontent
            // 
            this.lblAdcontent.AutoSize = true;
            this.lblAdcontent.Location = new System.Drawing.Point(4, 52);
            this.lblAdcontent.Name = "lblAdcontent";
            this.lblAdcontent.ShowSuffix = true;
            this.lblAdcontent.Size = new System.Drawing.Size(67, 14);
            this.lblAdcontent.SuffixColor = System.Drawing.Color.Red;
            this.lblAdcontent.SuffixText = "";
            this.lblAdcontent.TabIndex = 114;
            this.lblAdcontent.Text = "商品广告词";
            // 
            // lblCostPrice
            // 
            this.lblCostPrice.AutoSize = true;
            this.lblCostPrice.Location = new System.Drawing.Point(6, 82);
            this.lblCostPrice.Name = "lblCostPrice";
            this.lblCostPrice.ShowSuffix = false;
            this.lblCostPrice.Size = new System.Drawing.Size(43, 14);
            this.lblCostPrice.SuffixColor = System.Drawing.Color.Red;
            this.lblCostPrice.SuffixText = "";
            this.lblCostPrice.TabIndex = 113;
            this.lblCostPrice.Text = "成本价";
            // 
            // txtCostPrice
            // 
            this.txtCostPrice.Location = new System.Drawing.Point(58, 80);
            this.txtCostPrice.Name = "txtCostPrice";
            this.txtCostPrice.Properties.MaxLength = 14;
            this.txtCostPrice.Size = new System.Drawing.Size(63, 21);
            this.txtCostPrice.TabIndex = 111;
            this.txtCostPrice.EditValueChanged += new System.EventHandler(this.txtPrice_EditValueChanged);
            this.txtCostPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // renrafenLabel6
            // 
            this.renrafenLabel6.AutoSize = true;
            this.renrafenLabel6.Location = new System.Drawing.Point(123, 84);
            this.renrafenLabel6.Name = "renrafenLabel6";
            this.renrafenLabel6.ShowSuffix = false;
            this.renrafenLabel6.Size = new System.Drawing.Size(19, 14);
            this.renrafenLabel6.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel6.SuffixText = "";
            this.renrafenLabel6.TabIndex = 112;
            this.renrafenLabel6.Text = "元";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(59, 180);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Properties.MaxLength = 14;
            this.txtDiscount.Properties.ReadOnly = true;
            this.txtDiscount.Size = new System.Drawing.Size(64, 21);
            this.txtDiscount.TabIndex = 108;
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.AutoSize = true;
            this.renrafenLabel4.Location = new System.Drawing.Point(125, 183);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.ShowSuffix = false;
            this.renrafenLabel4.Size = new System.Drawing.Size(19, 14);
            this.renrafenLabel4.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel4.SuffixText = "";
            this.renrafenLabel4.TabIndex = 110;
            this.renrafenLabel4.Text = "%";
            // 
            // lblMarketPrice
            // 
            this.lblMarketPrice.AutoSize = true;
            this.lblMarketPrice.Location = new System.Drawing.Point(7, 150);
            this.lblMarketPrice.Name = "lblMarketPrice";
            this.lblMarketPrice.ShowSuffix = true;
            this.lblMarketPrice.Size = new System.Drawing.Size(50, 14);
            this.lblMarketPrice.SuffixColor = System.Drawing.Color.Red;
            this.lblMarketPrice.SuffixText = "*";
            this.lblMarketPrice.TabIndex = 106;
            this.lblMarketPrice.Text = "市场价*";
            // 
            // txtMarketPrice
            // 
            this.txtMarketPrice.Location = new System.Drawing.Point(59, 145);
            this.txtMarketPrice.Name = "txtMarketPrice";
            this.txtMarketPrice.Properties.MaxLength = 14;
            this.txtMarketPrice.Size = new System.Drawing.Size(64, 21);
            this.txtMarketPrice.TabIndex = 105;
            this.txtMarketPrice.EditValueChanged += new System.EventHandler(this.txtMarketPrice_EditValueChanged);
            this.txtMarketPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(125, 149);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = false;
            this.renrafenLabel2.Size = new System.Drawing.Size(19, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "";
            this.renrafenLabel2.TabIndex = 107;
            this.renrafenLabel2.Text = "元";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(69, 23);
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 45;
            this.txtName.Size = new System.Drawing.Size(357, 21);
            this.txtName.TabIndex = 97;
            // 
            // lblPrdName
            // 
            this.lblPrdName.AutoSize = true;
            this.lblPrdName.Location = new System.Drawing.Point(6, 28);
            this.lblPrdName.Name = "lblPrdName";
            this.lblPrdName.ShowSuffix = true;
            this.lblPrdName.Size = new System.Drawing.Size(62, 14);
            this.lblPrdName.SuffixColor = System.Drawing.Color.Red;
            this.lblPrdName.SuffixText = "*";
            this.lblPrdName.TabIndex = 81;
            this.lblPrdName.Text = "商品名称*";
            // 
            // BaseInfoJingDongUCL
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPriceInfo);
            this.Controls.Add(this.gbPrdTradeInfo);
            this.Controls.Add(this.gbPrdBaseInfo);
            this.Name = "BaseInfoJingDongUCL";
            this.Size = new System.Drawing.Size(601, 467);
            this.gbPriceInfo.ResumeLayout(false);
            this.gbPriceInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chIscanvat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJDPrice.Properties)).EndInit();
            this.gbPrdTradeInfo.ResumeLayout(false);
            this.gbPrdTradeInfo.PerformLayout();
            this.gbPrdBaseInfo.ResumeLayout(false);
            this.gbPrdBaseInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUPCEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCargoNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPackagingHeigth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPackagingWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPackagingLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductweight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txAdcontent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMarketPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox gbPriceInfo;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblJDPrice;
        private DevExpress.XtraEditors.TextEdit txtJDPrice;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPriceYuan;
        private System.Windows.Forms.GroupBox gbPrdTradeInfo;
        private System.Windows.Forms.GroupBox gbPrdBaseInfo;
        private DevExpress.XtraEditors.TextEdit txtName;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPrdName;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblStock;
        private DevExpress.XtraEditors.TextEdit txtStock;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblUPCEncoding;
        private DevExpress.XtraEditors.TextEdit txtUPCEncoding;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblCargoNum;
        private DevExpress.XtraEditors.TextEdit txtCargoNum;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPackagingHeigth;
        private DevExpress.XtraEditors.TextEdit txtPackagingHeigth;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel15;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPackagingWidth;
        private DevExpress.XtraEditors.TextEdit txtPackagingWidth;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel9;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPackagingLength;
        private DevExpress.XtraEditors.TextEdit txtPackagingLength;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel11;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblProductweight;
        private DevExpress.XtraEditors.TextEdit txtProductweight;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel13;
        private DevExpress.XtraEditors.TextEdit txAdcontent;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblAdcontent;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblCostPrice;
        private DevExpress.XtraEditors.TextEdit txtCostPrice;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel6;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblIscanvat;
        private DevExpress.XtraEditors.TextEdit txtDiscount;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel4;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblMarketPrice;
        private DevExpress.XtraEditors.TextEdit txtMarketPrice;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.CheckEdit chIscanvat;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPackinglist;
        private System.Windows.Forms.TextBox txtAfteralesService;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblAfteralesService;
        private System.Windows.Forms.TextBox txtPackinglist;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblDiscount;
        private UCL.PhotoJingDongUCL photoJingDongUCL1;
    }
}
