namespace jalrero.OrderCRM.View
{
    partial class OrderListView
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.panelSearch = new System.Windows.Forms.Panel();
            this.btnSmsdescription = new System.Windows.Forms.PictureBox();
            this.btnDoleSms = new System.Windows.Forms.PictureBox();
            this.btChange = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblSmsSurplusCount = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnTurnSmsC = new System.Windows.Forms.Button();
            this.lblUserMessage = new System.Windows.Forms.Label();
            this.picPerson = new System.Windows.Forms.PictureBox();
            this.lblDescribe = new System.Windows.Forms.Label();
            this.lblFunction = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsPrintLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintTogher = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.批量修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchEditPrintInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchEditSellerRemark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchSenderInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSetLogisticsPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetLogisticsNotPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetDeliveryPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDeliveryNotPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCancelWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCancelMailNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGetNewWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsReverseSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsClearSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuSelectOrderForOnePerson = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txMenuCopyOrderCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopylogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDeleteOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAbandonOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRecoveryOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPruIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPurOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsNewDownloadTask1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNewUploadTask1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsStockSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPurchaseIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPurchaseOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSaleOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSaleIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbLogisticsTmp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmStockDeliveryTmpSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbStocksSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSysSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtSmsSend = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripBtnHomePage = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnMemberManage = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnMobileSend = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnThoughts = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnSendLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSmsdescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDoleSms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPerson)).BeginInit();
            this.panel1.SuspendLayout();
            this.contextMenuOrderProduct.SuspendLayout();
            this.contextMenuOrder.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PaintStyleName = "OfficeXP";
            // 
            // panelSearch
            // 
            this.panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearch.BackColor = System.Drawing.SystemColors.Window;
            this.panelSearch.Controls.Add(this.btnSmsdescription);
            this.panelSearch.Controls.Add(this.btnDoleSms);
            this.panelSearch.Controls.Add(this.btChange);
            this.panelSearch.Controls.Add(this.pictureBox1);
            this.panelSearch.Controls.Add(this.lblUser);
            this.panelSearch.Controls.Add(this.lblSmsSurplusCount);
            this.panelSearch.Controls.Add(this.btnRefresh);
            this.panelSearch.Controls.Add(this.btnTurnSmsC);
            this.panelSearch.Controls.Add(this.lblUserMessage);
            this.panelSearch.Controls.Add(this.picPerson);
            this.panelSearch.Location = new System.Drawing.Point(0, 0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(965, 49);
            this.panelSearch.TabIndex = 40;
            // 
            // btnSmsdescription
            // 
            this.btnSmsdescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSmsdescription.Image = global::jalrero.OrderCRM.View.Properties.Resources.短信使用说明;
            this.btnSmsdescription.Location = new System.Drawing.Point(780, 3);
            this.btnSmsdescription.Name = "btnSmsdescription";
            this.btnSmsdescription.Size = new System.Drawing.Size(112, 42);
            this.btnSmsdescription.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnSmsdescription.TabIndex = 12;
            this.btnSmsdescription.TabStop = false;
            this.btnSmsdescription.Click += new System.EventHandler(this.picSmsdescription_Click);
            // 
            // btnDoleSms
            // 
            this.btnDoleSms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDoleSms.Image = global::jalrero.OrderCRM.View.Properties.Resources.免费领取;
            this.btnDoleSms.Location = new System.Drawing.Point(660, 3);
            this.btnDoleSms.Name = "btnDoleSms";
            this.btnDoleSms.Size = new System.Drawing.Size(97, 42);
            this.btnDoleSms.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnDoleSms.TabIndex = 11;
            this.btnDoleSms.TabStop = false;
            this.btnDoleSms.Click += new System.EventHandler(this.btnDoleSms_Click);
            // 
            // btChange
            // 
            this.btChange.AutoSize = true;
            this.btChange.BackColor = System.Drawing.SystemColors.Window;
            this.btChange.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btChange.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btChange.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChange.ForeColor = System.Drawing.Color.Blue;
            this.btChange.Location = new System.Drawing.Point(148, 11);
            this.btChange.Name = "btChange";
            this.btChange.Size = new System.Drawing.Size(51, 28);
            this.btChange.TabIndex = 10;
            this.btChange.Text = "更改";
            this.btChange.UseVisualStyleBackColor = false;
            this.btChange.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::jalrero.OrderCRM.View.Properties.Resources.短信__3_;
            this.pictureBox1.Location = new System.Drawing.Point(212, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "点击进入短信设置中心");
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUser.ForeColor = System.Drawing.SystemColors.MenuText;
            this.lblUser.Location = new System.Drawing.Point(46, 17);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(0, 17);
            this.lblUser.TabIndex = 7;
            // 
            // lblSmsSurplusCount
            // 
            this.lblSmsSurplusCount.ForeColor = System.Drawing.Color.Red;
            this.lblSmsSurplusCount.Location = new System.Drawing.Point(380, 15);
            this.lblSmsSurplusCount.Name = "lblSmsSurplusCount";
            this.lblSmsSurplusCount.Size = new System.Drawing.Size(130, 19);
            this.lblSmsSurplusCount.TabIndex = 4;
            this.lblSmsSurplusCount.Text = "短信余额不足提醒设置";
            this.lblSmsSurplusCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSmsSurplusCount.MouseLeave += new System.EventHandler(this.lblSmsSurplusCount_MouseLeave);
            this.lblSmsSurplusCount.Click += new System.EventHandler(this.lblSmsSurplusCount_Click);
            this.lblSmsSurplusCount.MouseHover += new System.EventHandler(this.lblSmsSurplusCount_MouseHover);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoSize = true;
            this.btnRefresh.BackColor = System.Drawing.SystemColors.Window;
            this.btnRefresh.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnRefresh.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRefresh.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.ForeColor = System.Drawing.Color.Blue;
            this.btnRefresh.Location = new System.Drawing.Point(586, 10);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(51, 28);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnTurnSmsC
            // 
            this.btnTurnSmsC.AutoSize = true;
            this.btnTurnSmsC.BackColor = System.Drawing.SystemColors.Window;
            this.btnTurnSmsC.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTurnSmsC.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnTurnSmsC.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnTurnSmsC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTurnSmsC.ForeColor = System.Drawing.Color.Blue;
            this.btnTurnSmsC.Location = new System.Drawing.Point(516, 10);
            this.btnTurnSmsC.Name = "btnTurnSmsC";
            this.btnTurnSmsC.Size = new System.Drawing.Size(51, 28);
            this.btnTurnSmsC.TabIndex = 5;
            this.btnTurnSmsC.Text = "充值";
            this.btnTurnSmsC.UseVisualStyleBackColor = false;
            this.btnTurnSmsC.Click += new System.EventHandler(this.btnTurnSmsC_Click);
            // 
            // lblUserMessage
            // 
            this.lblUserMessage.AutoSize = true;
            this.lblUserMessage.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserMessage.ForeColor = System.Drawing.SystemColors.MenuText;
            this.lblUserMessage.Location = new System.Drawing.Point(242, 16);
            this.lblUserMessage.Name = "lblUserMessage";
            this.lblUserMessage.Size = new System.Drawing.Size(124, 17);
            this.lblUserMessage.TabIndex = 1;
            this.lblUserMessage.Text = "共 0 条，剩余 0 条";
            // 
            // picPerson
            // 
            this.picPerson.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPerson.Image = global::jalrero.OrderCRM.View.Properties.Resources.user__2_;
            this.picPerson.Location = new System.Drawing.Point(16, 12);
            this.picPerson.Name = "picPerson";
            this.picPerson.Size = new System.Drawing.Size(24, 24);
            this.picPerson.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPerson.TabIndex = 0;
            this.picPerson.TabStop = false;
            this.toolTip1.SetToolTip(this.picPerson, "点击进入短信设置中心");
            this.picPerson.MouseLeave += new System.EventHandler(this.picPerson_MouseLeave);
            this.picPerson.Click += new System.EventHandler(this.picPerson_Click);
            this.picPerson.MouseHover += new System.EventHandler(this.picPerson_MouseHover);
            // 
            // lblDescribe
            // 
            this.lblDescribe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescribe.AutoSize = true;
            this.lblDescribe.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblDescribe.Location = new System.Drawing.Point(43, 10);
            this.lblDescribe.Name = "lblDescribe";
            this.lblDescribe.Size = new System.Drawing.Size(0, 12);
            this.lblDescribe.TabIndex = 1;
            // 
            // lblFunction
            // 
            this.lblFunction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFunction.AutoSize = true;
            this.lblFunction.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(192)))), ((int)(((byte)(68)))));
            this.lblFunction.Location = new System.Drawing.Point(5, 5);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Size = new System.Drawing.Size(0, 19);
            this.lblFunction.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.panelSearch);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 52);
            this.panel1.TabIndex = 41;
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
            // 
            // contextMenuOrder
            // 
            this.contextMenuOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPrintLogistics,
            this.tsPrintDelivery,
            this.tsPrintTogher,
            this.toolStripSeparator1,
            this.批量修改ToolStripMenuItem,
            this.tsbExport,
            this.toolStripSeparator12,
            this.tsCancelWaybillCode,
            this.tsCancelMailNo,
            this.tsGetNewWaybillCode,
            this.toolStripSeparator10,
            this.tsSelectAll,
            this.tsReverseSelect,
            this.tsClearSelect,
            this.tsMenuSelectOrderForOnePerson,
            this.toolStripSeparator2,
            this.txMenuCopyOrderCode,
            this.tsCopylogisticsNo,
            this.toolStripSeparator9,
            this.tsDeleteOrder,
            this.tsAbandonOrder,
            this.tsRecoveryOrder});
            this.contextMenuOrder.Name = "contextMenuOrder";
            this.contextMenuOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuOrder.Size = new System.Drawing.Size(209, 408);
            // 
            // tsPrintLogistics
            // 
            this.tsPrintLogistics.Name = "tsPrintLogistics";
            this.tsPrintLogistics.Size = new System.Drawing.Size(208, 22);
            this.tsPrintLogistics.Text = "打印快递单";
            // 
            // tsPrintDelivery
            // 
            this.tsPrintDelivery.Name = "tsPrintDelivery";
            this.tsPrintDelivery.Size = new System.Drawing.Size(208, 22);
            this.tsPrintDelivery.Text = "打印发货单";
            this.tsPrintDelivery.Visible = false;
            // 
            // tsPrintTogher
            // 
            this.tsPrintTogher.Name = "tsPrintTogher";
            this.tsPrintTogher.Size = new System.Drawing.Size(208, 22);
            this.tsPrintTogher.Text = "套打";
            this.tsPrintTogher.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
            // 
            // 批量修改ToolStripMenuItem
            // 
            this.批量修改ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBatchEditPrintInfo,
            this.tsBatchEditSellerRemark,
            this.tsBatchSenderInfo,
            this.toolStripSeparator11,
            this.tsSetLogisticsPrinted,
            this.tsSetLogisticsNotPrinted,
            this.tsSetDeliveryPrinted,
            this.tsDeliveryNotPrint});
            this.批量修改ToolStripMenuItem.Name = "批量修改ToolStripMenuItem";
            this.批量修改ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.批量修改ToolStripMenuItem.Text = "批量修改";
            // 
            // tsBatchEditPrintInfo
            // 
            this.tsBatchEditPrintInfo.Name = "tsBatchEditPrintInfo";
            this.tsBatchEditPrintInfo.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEditPrintInfo.Text = "打印信息";
            // 
            // tsBatchEditSellerRemark
            // 
            this.tsBatchEditSellerRemark.Name = "tsBatchEditSellerRemark";
            this.tsBatchEditSellerRemark.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEditSellerRemark.Text = "卖家备注";
            this.tsBatchEditSellerRemark.Visible = false;
            // 
            // tsBatchSenderInfo
            // 
            this.tsBatchSenderInfo.Name = "tsBatchSenderInfo";
            this.tsBatchSenderInfo.Size = new System.Drawing.Size(172, 22);
            this.tsBatchSenderInfo.Text = "发货人信息";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(169, 6);
            // 
            // tsSetLogisticsPrinted
            // 
            this.tsSetLogisticsPrinted.Name = "tsSetLogisticsPrinted";
            this.tsSetLogisticsPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetLogisticsPrinted.Text = "设置快递单已打印";
            // 
            // tsSetLogisticsNotPrinted
            // 
            this.tsSetLogisticsNotPrinted.Name = "tsSetLogisticsNotPrinted";
            this.tsSetLogisticsNotPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetLogisticsNotPrinted.Text = "设置快递单未打印";
            // 
            // tsSetDeliveryPrinted
            // 
            this.tsSetDeliveryPrinted.Name = "tsSetDeliveryPrinted";
            this.tsSetDeliveryPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetDeliveryPrinted.Text = "设置发货单已打印";
            // 
            // tsDeliveryNotPrint
            // 
            this.tsDeliveryNotPrint.Name = "tsDeliveryNotPrint";
            this.tsDeliveryNotPrint.Size = new System.Drawing.Size(172, 22);
            this.tsDeliveryNotPrint.Text = "设置发货单未打印";
            // 
            // tsbExport
            // 
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(208, 22);
            this.tsbExport.Text = "导出订单";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(205, 6);
            // 
            // tsCancelWaybillCode
            // 
            this.tsCancelWaybillCode.Name = "tsCancelWaybillCode";
            this.tsCancelWaybillCode.Size = new System.Drawing.Size(208, 22);
            this.tsCancelWaybillCode.Text = "取消电子面单号";
            // 
            // tsCancelMailNo
            // 
            this.tsCancelMailNo.Name = "tsCancelMailNo";
            this.tsCancelMailNo.Size = new System.Drawing.Size(208, 22);
            this.tsCancelMailNo.Text = "取消网点账号电子面单号";
            // 
            // tsGetNewWaybillCode
            // 
            this.tsGetNewWaybillCode.Name = "tsGetNewWaybillCode";
            this.tsGetNewWaybillCode.Size = new System.Drawing.Size(208, 22);
            this.tsGetNewWaybillCode.Text = "获取新的电子面单号";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(205, 6);
            // 
            // tsSelectAll
            // 
            this.tsSelectAll.Name = "tsSelectAll";
            this.tsSelectAll.Size = new System.Drawing.Size(208, 22);
            this.tsSelectAll.Text = "全选";
            // 
            // tsReverseSelect
            // 
            this.tsReverseSelect.Name = "tsReverseSelect";
            this.tsReverseSelect.Size = new System.Drawing.Size(208, 22);
            this.tsReverseSelect.Text = "反选";
            // 
            // tsClearSelect
            // 
            this.tsClearSelect.Name = "tsClearSelect";
            this.tsClearSelect.Size = new System.Drawing.Size(208, 22);
            this.tsClearSelect.Text = "全不选";
            // 
            // tsMenuSelectOrderForOnePerson
            // 
            this.tsMenuSelectOrderForOnePerson.Name = "tsMenuSelectOrderForOnePerson";
            this.tsMenuSelectOrderForOnePerson.Size = new System.Drawing.Size(208, 22);
            this.tsMenuSelectOrderForOnePerson.Text = "选中该买家所有订单";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(205, 6);
            // 
            // txMenuCopyOrderCode
            // 
            this.txMenuCopyOrderCode.Name = "txMenuCopyOrderCode";
            this.txMenuCopyOrderCode.Size = new System.Drawing.Size(208, 22);
            this.txMenuCopyOrderCode.Text = "复制订单编号";
            // 
            // tsCopylogisticsNo
            // 
            this.tsCopylogisticsNo.Name = "tsCopylogisticsNo";
            this.tsCopylogisticsNo.Size = new System.Drawing.Size(208, 22);
            this.tsCopylogisticsNo.Text = "复制运单号";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(205, 6);
            // 
            // tsDeleteOrder
            // 
            this.tsDeleteOrder.Name = "tsDeleteOrder";
            this.tsDeleteOrder.Size = new System.Drawing.Size(208, 22);
            this.tsDeleteOrder.Text = "删除订单";
            // 
            // tsAbandonOrder
            // 
            this.tsAbandonOrder.Name = "tsAbandonOrder";
            this.tsAbandonOrder.Size = new System.Drawing.Size(208, 22);
            this.tsAbandonOrder.Text = "作废订单";
            // 
            // tsRecoveryOrder
            // 
            this.tsRecoveryOrder.Name = "tsRecoveryOrder";
            this.tsRecoveryOrder.Size = new System.Drawing.Size(208, 22);
            this.tsRecoveryOrder.Text = "恢复订单";
            // 
            // tsPruIn
            // 
            this.tsPruIn.Name = "tsPruIn";
            this.tsPruIn.Size = new System.Drawing.Size(160, 22);
            this.tsPruIn.Text = "新建采购入库单";
            // 
            // tsPurOut
            // 
            this.tsPurOut.Name = "tsPurOut";
            this.tsPurOut.Size = new System.Drawing.Size(160, 22);
            this.tsPurOut.Text = "新建采购退货单";
            // 
            // tsSOut
            // 
            this.tsSOut.Name = "tsSOut";
            this.tsSOut.Size = new System.Drawing.Size(160, 22);
            this.tsSOut.Text = "新建销售出库单";
            // 
            // tsSIn
            // 
            this.tsSIn.Name = "tsSIn";
            this.tsSIn.Size = new System.Drawing.Size(160, 22);
            this.tsSIn.Text = "新建退货入库单";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(157, 6);
            // 
            // tsNewDownloadTask1
            // 
            this.tsNewDownloadTask1.Name = "tsNewDownloadTask1";
            this.tsNewDownloadTask1.Size = new System.Drawing.Size(160, 22);
            this.tsNewDownloadTask1.Text = "新建下载任务";
            // 
            // tsNewUploadTask1
            // 
            this.tsNewUploadTask1.Name = "tsNewUploadTask1";
            this.tsNewUploadTask1.Size = new System.Drawing.Size(160, 22);
            this.tsNewUploadTask1.Text = "新建上传任务";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem13.Text = "新建网店";
            // 
            // tsStockSearch
            // 
            this.tsStockSearch.AutoSize = false;
            this.tsStockSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsStockSearch.Name = "tsStockSearch";
            this.tsStockSearch.Size = new System.Drawing.Size(170, 22);
            this.tsStockSearch.Text = "库存查询";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(121, 6);
            // 
            // tsPurchaseIn
            // 
            this.tsPurchaseIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsPurchaseIn.Name = "tsPurchaseIn";
            this.tsPurchaseIn.Size = new System.Drawing.Size(124, 22);
            this.tsPurchaseIn.Text = "采购入库";
            // 
            // tsPurchaseOut
            // 
            this.tsPurchaseOut.Name = "tsPurchaseOut";
            this.tsPurchaseOut.Size = new System.Drawing.Size(124, 22);
            this.tsPurchaseOut.Text = "采购退货";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(121, 6);
            // 
            // tsSaleOut
            // 
            this.tsSaleOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsSaleOut.Name = "tsSaleOut";
            this.tsSaleOut.Size = new System.Drawing.Size(124, 22);
            this.tsSaleOut.Text = "销售出库";
            // 
            // tsSaleIn
            // 
            this.tsSaleIn.Name = "tsSaleIn";
            this.tsSaleIn.Size = new System.Drawing.Size(124, 22);
            this.tsSaleIn.Text = "销售退货";
            // 
            // tsbLogisticsTmp
            // 
            this.tsbLogisticsTmp.AutoSize = false;
            this.tsbLogisticsTmp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbLogisticsTmp.Name = "tsbLogisticsTmp";
            this.tsbLogisticsTmp.Size = new System.Drawing.Size(170, 22);
            this.tsbLogisticsTmp.Text = "快递单模板设置";
            this.tsbLogisticsTmp.ToolTipText = "个性化设置可供打印的快递单模板";
            // 
            // tsmStockDeliveryTmpSet
            // 
            this.tsmStockDeliveryTmpSet.Name = "tsmStockDeliveryTmpSet";
            this.tsmStockDeliveryTmpSet.Size = new System.Drawing.Size(160, 22);
            this.tsmStockDeliveryTmpSet.Text = "发货单模板设置";
            // 
            // tsbStocksSetting
            // 
            this.tsbStocksSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbStocksSetting.Name = "tsbStocksSetting";
            this.tsbStocksSetting.Size = new System.Drawing.Size(160, 22);
            this.tsbStocksSetting.Text = "进销存设置";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(157, 6);
            // 
            // tsbSysSetting
            // 
            this.tsbSysSetting.Name = "tsbSysSetting";
            this.tsbSysSetting.Size = new System.Drawing.Size(160, 22);
            this.tsbSysSetting.Text = "系统设置";
            this.tsbSysSetting.ToolTipText = "系统设置";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Location = new System.Drawing.Point(0, 51);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(965, 502);
            this.panel2.TabIndex = 43;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tsMain);
            this.splitContainer1.Panel1MinSize = 140;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel5);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Panel2MinSize = 140;
            this.splitContainer1.Size = new System.Drawing.Size(965, 502);
            this.splitContainer1.SplitterDistance = 161;
            this.splitContainer1.TabIndex = 0;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackColor = System.Drawing.SystemColors.Window;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsMain.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripBtSmsSend,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton7});
            this.tsMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMain.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsMain.Size = new System.Drawing.Size(161, 502);
            this.tsMain.TabIndex = 39;
            this.tsMain.Text = "toolStrip1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(192)))), ((int)(((byte)(68)))));
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::jalrero.OrderCRM.View.Properties.Resources.首页11;
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(159, 50);
            this.toolStripButton2.Text = "首页";
            this.toolStripButton2.MouseLeave += new System.EventHandler(this.toolStripBtSmsSend_MouseLeave);
            this.toolStripButton2.MouseEnter += new System.EventHandler(this.toolStripBtSmsSend_MouseEnter);
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripBtnHomePage_Click);
            // 
            // toolStripBtSmsSend
            // 
            this.toolStripBtSmsSend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtSmsSend.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_03;
            this.toolStripBtSmsSend.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtSmsSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtSmsSend.Name = "toolStripBtSmsSend";
            this.toolStripBtSmsSend.Size = new System.Drawing.Size(159, 50);
            this.toolStripBtSmsSend.Text = "短信群发";
            this.toolStripBtSmsSend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripBtSmsSend.MouseLeave += new System.EventHandler(this.toolStripBtSmsSend_MouseLeave);
            this.toolStripBtSmsSend.MouseEnter += new System.EventHandler(this.toolStripBtSmsSend_MouseEnter);
            this.toolStripBtSmsSend.Click += new System.EventHandler(this.toolStripBtSmsSend_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_06;
            this.toolStripButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(159, 50);
            this.toolStripButton4.Text = "订单通知";
            this.toolStripButton4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton4.MouseLeave += new System.EventHandler(this.toolStripBtSmsSend_MouseLeave);
            this.toolStripButton4.MouseEnter += new System.EventHandler(this.toolStripBtSmsSend_MouseEnter);
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripBtnThoughts_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_08;
            this.toolStripButton5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(159, 50);
            this.toolStripButton5.Text = "指定号码发送";
            this.toolStripButton5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton5.MouseLeave += new System.EventHandler(this.toolStripBtSmsSend_MouseLeave);
            this.toolStripButton5.MouseEnter += new System.EventHandler(this.toolStripBtSmsSend_MouseEnter);
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripBtnMobileSend_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_10;
            this.toolStripButton6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(159, 50);
            this.toolStripButton6.Text = "会员管理";
            this.toolStripButton6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton6.MouseLeave += new System.EventHandler(this.toolStripBtSmsSend_MouseLeave);
            this.toolStripButton6.MouseEnter += new System.EventHandler(this.toolStripBtSmsSend_MouseEnter);
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_12;
            this.toolStripButton7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(159, 50);
            this.toolStripButton7.Text = "发送记录";
            this.toolStripButton7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton7.MouseLeave += new System.EventHandler(this.toolStripBtSmsSend_MouseLeave);
            this.toolStripButton7.MouseEnter += new System.EventHandler(this.toolStripBtSmsSend_MouseEnter);
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.Controls.Add(this.lblDescribe);
            this.panel5.Controls.Add(this.lblFunction);
            this.panel5.Location = new System.Drawing.Point(3, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(794, 28);
            this.panel5.TabIndex = 41;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(0, 28);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 474);
            this.panel3.TabIndex = 40;
            this.panel3.Click += new System.EventHandler(this.toolStripBtnHomePage_Click);
            // 
            // toolStripBtnHomePage
            // 
            this.toolStripBtnHomePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnHomePage.Image = global::jalrero.OrderCRM.View.Properties.Resources.首页11;
            this.toolStripBtnHomePage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripBtnHomePage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnHomePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnHomePage.Margin = new System.Windows.Forms.Padding(5, 20, 10, 10);
            this.toolStripBtnHomePage.Name = "toolStripBtnHomePage";
            this.toolStripBtnHomePage.Size = new System.Drawing.Size(144, 50);
            this.toolStripBtnHomePage.Text = "首页";
            this.toolStripBtnHomePage.Click += new System.EventHandler(this.toolStripBtnHomePage_Click);
            // 
            // toolStripBtnMemberManage
            // 
            this.toolStripBtnMemberManage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnMemberManage.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_03;
            this.toolStripBtnMemberManage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripBtnMemberManage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnMemberManage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnMemberManage.Margin = new System.Windows.Forms.Padding(5, 10, 10, 10);
            this.toolStripBtnMemberManage.Name = "toolStripBtnMemberManage";
            this.toolStripBtnMemberManage.Size = new System.Drawing.Size(144, 50);
            this.toolStripBtnMemberManage.Text = "会员营销";
            this.toolStripBtnMemberManage.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripBtnMobileSend
            // 
            this.toolStripBtnMobileSend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnMobileSend.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_06;
            this.toolStripBtnMobileSend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripBtnMobileSend.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnMobileSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnMobileSend.Margin = new System.Windows.Forms.Padding(5, 10, 10, 10);
            this.toolStripBtnMobileSend.Name = "toolStripBtnMobileSend";
            this.toolStripBtnMobileSend.Size = new System.Drawing.Size(144, 50);
            this.toolStripBtnMobileSend.Text = "指定号码发送";
            this.toolStripBtnMobileSend.Click += new System.EventHandler(this.toolStripBtnMobileSend_Click);
            // 
            // toolStripBtnThoughts
            // 
            this.toolStripBtnThoughts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnThoughts.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_08;
            this.toolStripBtnThoughts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripBtnThoughts.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnThoughts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnThoughts.Margin = new System.Windows.Forms.Padding(5, 10, 10, 10);
            this.toolStripBtnThoughts.Name = "toolStripBtnThoughts";
            this.toolStripBtnThoughts.Size = new System.Drawing.Size(144, 50);
            this.toolStripBtnThoughts.Text = "客户关怀";
            this.toolStripBtnThoughts.Click += new System.EventHandler(this.toolStripBtnThoughts_Click);
            // 
            // toolStripBtnSendLog
            // 
            this.toolStripBtnSendLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnSendLog.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_12;
            this.toolStripBtnSendLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripBtnSendLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnSendLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnSendLog.Margin = new System.Windows.Forms.Padding(5, 10, 10, 10);
            this.toolStripBtnSendLog.Name = "toolStripBtnSendLog";
            this.toolStripBtnSendLog.Size = new System.Drawing.Size(144, 50);
            this.toolStripBtnSendLog.Text = "发送日志";
            this.toolStripBtnSendLog.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::jalrero.OrderCRM.View.Properties.Resources.da1_10;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(205, 50);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // OrderListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 556);
            this.BackColorChanged += new System.EventHandler(this.OrderListView_BackColorChanged);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSmsdescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDoleSms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPerson)).EndInit();
            this.panel1.ResumeLayout(false);
            this.contextMenuOrderProduct.ResumeLayout(false);
            this.contextMenuOrder.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        private System.Windows.Forms.ToolStripMenuItem tsbExport;
        private System.Windows.Forms.ToolStripMenuItem txMenuCopyOrderCode;
        private System.Windows.Forms.ToolStripMenuItem tsCopylogisticsNo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsReverseSelect;
        private System.Windows.Forms.ToolStripMenuItem tsClearSelect;
        private System.Windows.Forms.ToolStripMenuItem tsPruIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurOut;
        private System.Windows.Forms.ToolStripMenuItem tsSOut;
        private System.Windows.Forms.ToolStripMenuItem tsSIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem tsNewDownloadTask1;
        private System.Windows.Forms.ToolStripMenuItem tsNewUploadTask1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tsStockSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseOut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tsSaleOut;
        private System.Windows.Forms.ToolStripMenuItem tsSaleIn;
        private System.Windows.Forms.ToolStripMenuItem tsbLogisticsTmp;
        private System.Windows.Forms.ToolStripMenuItem tsmStockDeliveryTmpSet;
        private System.Windows.Forms.ToolStripMenuItem tsbStocksSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem tsbSysSetting;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOrder;
        private System.Windows.Forms.ToolStripMenuItem tsAbandonOrder;
        private System.Windows.Forms.ToolStripMenuItem tsRecoveryOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem 批量修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSenderInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintTogher;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsDeliveryNotPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem tsCancelWaybillCode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsGetNewWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsCancelMailNo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picPerson;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.Button btnTurnSmsC;
        private System.Windows.Forms.Label lblUserMessage;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblFunction;
        private System.Windows.Forms.Label lblDescribe;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label lblSmsSurplusCount;
        private System.Windows.Forms.ToolStripButton toolStripBtnHomePage;
        private System.Windows.Forms.ToolStripButton toolStripBtnMemberManage;
        private System.Windows.Forms.ToolStripButton toolStripBtnMobileSend;
        private System.Windows.Forms.ToolStripButton toolStripBtnThoughts;
        private System.Windows.Forms.ToolStripButton toolStripBtnSendLog;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Button btChange;
        private System.Windows.Forms.PictureBox btnDoleSms;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripBtSmsSend;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox btnSmsdescription;
    }
}
