#region

using System.Windows.Forms;

#endregion

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class LogisticsSplitSinglePrintView
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvPrintInfo = new System.Windows.Forms.DataGridView();
            this.btnChooseDiffPeople = new DevExpress.XtraEditors.SimpleButton();
            this.txtInfo = new DevExpress.XtraEditors.MemoEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrintView = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbPrintTool = new System.Windows.Forms.ComboBox();
            this.cmbDzmdID = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbPrintByDY = new System.Windows.Forms.RadioButton();
            this.rdbPrintByKdn = new System.Windows.Forms.RadioButton();
            this.rdbPrintByJdAlpha = new System.Windows.Forms.RadioButton();
            this.rdbPrintByCNAccount = new System.Windows.Forms.RadioButton();
            this.rdbPrintByShop = new System.Windows.Forms.RadioButton();
            this.rdbPrintByNotPDD = new System.Windows.Forms.RadioButton();
            this.rdbPrintByPDD = new System.Windows.Forms.RadioButton();
            this.btnSendGoodsAddressManage = new DevExpress.XtraEditors.SimpleButton();
            this.btnCanDzmdManage = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetShipTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.panelLoation = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTBLocation = new System.Windows.Forms.ComboBox();
            this.cmbLRLocation = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTB = new System.Windows.Forms.TextBox();
            this.txtLR = new System.Windows.Forms.TextBox();
            this.cmbShipTemplate = new System.Windows.Forms.ComboBox();
            this.lblShipTmp = new System.Windows.Forms.Label();
            this.cmbPrinter = new System.Windows.Forms.ComboBox();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.lblTip1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txbBachEdit = new System.Windows.Forms.TextBox();
            this.btnBachedit = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetSplitNum = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.chkSfzm = new System.Windows.Forms.CheckBox();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SplitNums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitItem = new System.Windows.Forms.DataGridViewButtonColumn();
            this.nums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isPrinted = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.logisticsCompanyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Shopid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelLoation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrintInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrintInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.Id,
            this.shop,
            this.SplitNums,
            this.splitItem,
            this.nums,
            this.orderCode,
            this.productName,
            this.logisticsCompany,
            this.logisticsNo,
            this.isLogisticsPrinted,
            this.isPrinted,
            this.logisticsCompanyId,
            this.buyerNick,
            this.Shopid});
            this.dgvPrintInfo.Location = new System.Drawing.Point(12, 36);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(831, 222);
            this.dgvPrintInfo.TabIndex = 3;
            this.dgvPrintInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrintInfo_CellContentClick);
            // 
            // btnChooseDiffPeople
            // 
            this.btnChooseDiffPeople.Location = new System.Drawing.Point(639, 20);
            this.btnChooseDiffPeople.Name = "btnChooseDiffPeople";
            this.btnChooseDiffPeople.Size = new System.Drawing.Size(103, 27);
            this.btnChooseDiffPeople.TabIndex = 11;
            this.btnChooseDiffPeople.Text = "选择发货人";
            this.btnChooseDiffPeople.Click += new System.EventHandler(this.btnChooseDiffPeople_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(85, 20);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtInfo.Properties.Appearance.Options.UseBackColor = true;
            this.txtInfo.Properties.ReadOnly = true;
            this.txtInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtInfo.Size = new System.Drawing.Size(548, 51);
            this.txtInfo.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "发货人";
            // 
            // btnPrintView
            // 
            this.btnPrintView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintView.Location = new System.Drawing.Point(585, 478);
            this.btnPrintView.Name = "btnPrintView";
            this.btnPrintView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintView.TabIndex = 12;
            this.btnPrintView.Text = "打印预览";
            this.btnPrintView.Click += new System.EventHandler(this.btnPrintView_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(761, 478);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 11;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(673, 478);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 26);
            this.btnPrint.TabIndex = 10;
            this.btnPrint.Text = "立即打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cmbPrintTool);
            this.groupBox1.Controls.Add(this.cmbDzmdID);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.btnSendGoodsAddressManage);
            this.groupBox1.Controls.Add(this.btnCanDzmdManage);
            this.groupBox1.Controls.Add(this.btnSetShipTemplate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblTip);
            this.groupBox1.Controls.Add(this.panelLoation);
            this.groupBox1.Controls.Add(this.cmbShipTemplate);
            this.groupBox1.Controls.Add(this.lblShipTmp);
            this.groupBox1.Controls.Add(this.cmbPrinter);
            this.groupBox1.Controls.Add(this.lblPrinter);
            this.groupBox1.Controls.Add(this.btnChooseDiffPeople);
            this.groupBox1.Controls.Add(this.txtInfo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 268);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 205);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(268, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 14);
            this.label6.TabIndex = 76;
            this.label6.Text = "电子面单：";
            // 
            // cmbPrintTool
            // 
            this.cmbPrintTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintTool.FormattingEnabled = true;
            this.cmbPrintTool.Location = new System.Drawing.Point(696, 120);
            this.cmbPrintTool.Name = "cmbPrintTool";
            this.cmbPrintTool.Size = new System.Drawing.Size(129, 20);
            this.cmbPrintTool.TabIndex = 75;
            // 
            // cmbDzmdID
            // 
            this.cmbDzmdID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDzmdID.FormattingEnabled = true;
            this.cmbDzmdID.Location = new System.Drawing.Point(373, 119);
            this.cmbDzmdID.Name = "cmbDzmdID";
            this.cmbDzmdID.Size = new System.Drawing.Size(98, 20);
            this.cmbDzmdID.TabIndex = 73;
            this.cmbDzmdID.Visible = false;
            this.cmbDzmdID.SelectedIndexChanged += new System.EventHandler(this.cmbDzmdID_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbPrintByDY);
            this.panel1.Controls.Add(this.rdbPrintByKdn);
            this.panel1.Controls.Add(this.rdbPrintByJdAlpha);
            this.panel1.Controls.Add(this.rdbPrintByCNAccount);
            this.panel1.Controls.Add(this.rdbPrintByShop);
            this.panel1.Controls.Add(this.rdbPrintByNotPDD);
            this.panel1.Controls.Add(this.rdbPrintByPDD);
            this.panel1.Location = new System.Drawing.Point(340, 85);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(470, 30);
            this.panel1.TabIndex = 74;
            // 
            // rdbPrintByDY
            // 
            this.rdbPrintByDY.AutoSize = true;
            this.rdbPrintByDY.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdbPrintByDY.Location = new System.Drawing.Point(414, 0);
            this.rdbPrintByDY.Name = "rdbPrintByDY";
            this.rdbPrintByDY.Size = new System.Drawing.Size(49, 30);
            this.rdbPrintByDY.TabIndex = 77;
            this.rdbPrintByDY.Text = "抖音";
            this.rdbPrintByDY.UseVisualStyleBackColor = true;
            this.rdbPrintByDY.Visible = false;
            this.rdbPrintByDY.Click += new System.EventHandler(this.rdbPrintByDY_Click);
            // 
            // rdbPrintByKdn
            // 
            this.rdbPrintByKdn.AutoSize = true;
            this.rdbPrintByKdn.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdbPrintByKdn.Location = new System.Drawing.Point(365, 0);
            this.rdbPrintByKdn.Name = "rdbPrintByKdn";
            this.rdbPrintByKdn.Size = new System.Drawing.Size(49, 30);
            this.rdbPrintByKdn.TabIndex = 68;
            this.rdbPrintByKdn.Text = "网点";
            this.rdbPrintByKdn.UseVisualStyleBackColor = true;
            this.rdbPrintByKdn.Visible = false;
            this.rdbPrintByKdn.Click += new System.EventHandler(this.rdbPrintByKdn_Click);
            // 
            // rdbPrintByJdAlpha
            // 
            this.rdbPrintByJdAlpha.AutoSize = true;
            this.rdbPrintByJdAlpha.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdbPrintByJdAlpha.Location = new System.Drawing.Point(316, 0);
            this.rdbPrintByJdAlpha.Name = "rdbPrintByJdAlpha";
            this.rdbPrintByJdAlpha.Size = new System.Drawing.Size(49, 30);
            this.rdbPrintByJdAlpha.TabIndex = 67;
            this.rdbPrintByJdAlpha.Text = "无界";
            this.rdbPrintByJdAlpha.UseVisualStyleBackColor = true;
            this.rdbPrintByJdAlpha.Click += new System.EventHandler(this.rdbPrintByJdAlpha_Click);
            // 
            // rdbPrintByCNAccount
            // 
            this.rdbPrintByCNAccount.AutoSize = true;
            this.rdbPrintByCNAccount.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdbPrintByCNAccount.Location = new System.Drawing.Point(243, 0);
            this.rdbPrintByCNAccount.Name = "rdbPrintByCNAccount";
            this.rdbPrintByCNAccount.Size = new System.Drawing.Size(73, 30);
            this.rdbPrintByCNAccount.TabIndex = 65;
            this.rdbPrintByCNAccount.Text = "无淘宝店";
            this.rdbPrintByCNAccount.UseVisualStyleBackColor = true;
            this.rdbPrintByCNAccount.Click += new System.EventHandler(this.rdbPrintByCNAccount_Click);
            // 
            // rdbPrintByShop
            // 
            this.rdbPrintByShop.AutoSize = true;
            this.rdbPrintByShop.Checked = true;
            this.rdbPrintByShop.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdbPrintByShop.Location = new System.Drawing.Point(170, 0);
            this.rdbPrintByShop.Name = "rdbPrintByShop";
            this.rdbPrintByShop.Size = new System.Drawing.Size(73, 30);
            this.rdbPrintByShop.TabIndex = 64;
            this.rdbPrintByShop.TabStop = true;
            this.rdbPrintByShop.Text = "有淘宝店";
            this.rdbPrintByShop.UseVisualStyleBackColor = true;
            this.rdbPrintByShop.Click += new System.EventHandler(this.rdbPrintByShop_Click);
            // 
            // rdbPrintByNotPDD
            // 
            this.rdbPrintByNotPDD.AutoSize = true;
            this.rdbPrintByNotPDD.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdbPrintByNotPDD.Location = new System.Drawing.Point(85, 0);
            this.rdbPrintByNotPDD.Name = "rdbPrintByNotPDD";
            this.rdbPrintByNotPDD.Size = new System.Drawing.Size(85, 30);
            this.rdbPrintByNotPDD.TabIndex = 63;
            this.rdbPrintByNotPDD.Text = "无拼多多店";
            this.rdbPrintByNotPDD.UseVisualStyleBackColor = true;
            this.rdbPrintByNotPDD.Click += new System.EventHandler(this.rdbPrintByNotPDD_Click);
            // 
            // rdbPrintByPDD
            // 
            this.rdbPrintByPDD.AutoSize = true;
            this.rdbPrintByPDD.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdbPrintByPDD.Location = new System.Drawing.Point(0, 0);
            this.rdbPrintByPDD.Name = "rdbPrintByPDD";
            this.rdbPrintByPDD.Size = new System.Drawing.Size(85, 30);
            this.rdbPrintByPDD.TabIndex = 62;
            this.rdbPrintByPDD.Text = "有拼多多店";
            this.rdbPrintByPDD.UseVisualStyleBackColor = true;
            this.rdbPrintByPDD.Click += new System.EventHandler(this.rdbPrintByPDD_Click);
            // 
            // btnSendGoodsAddressManage
            // 
            this.btnSendGoodsAddressManage.Location = new System.Drawing.Point(590, 118);
            this.btnSendGoodsAddressManage.Name = "btnSendGoodsAddressManage";
            this.btnSendGoodsAddressManage.Size = new System.Drawing.Size(100, 23);
            this.btnSendGoodsAddressManage.TabIndex = 71;
            this.btnSendGoodsAddressManage.Text = "切换网点";
            this.btnSendGoodsAddressManage.Click += new System.EventHandler(this.btnSendGoodsAddressManage_Click);
            // 
            // btnCanDzmdManage
            // 
            this.btnCanDzmdManage.Location = new System.Drawing.Point(372, 117);
            this.btnCanDzmdManage.Name = "btnCanDzmdManage";
            this.btnCanDzmdManage.Size = new System.Drawing.Size(100, 23);
            this.btnCanDzmdManage.TabIndex = 70;
            this.btnCanDzmdManage.Text = "可用面单数管理";
            this.btnCanDzmdManage.Click += new System.EventHandler(this.btnCanDzmdManage_Click);
            // 
            // btnSetShipTemplate
            // 
            this.btnSetShipTemplate.Location = new System.Drawing.Point(481, 118);
            this.btnSetShipTemplate.Name = "btnSetShipTemplate";
            this.btnSetShipTemplate.Size = new System.Drawing.Size(101, 23);
            this.btnSetShipTemplate.TabIndex = 69;
            this.btnSetShipTemplate.Text = "快递单模板管理";
            this.btnSetShipTemplate.Click += new System.EventHandler(this.btnSetShipTemplate_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(69, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 14);
            this.label5.TabIndex = 68;
            this.label5.Text = "*";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(70, 98);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(14, 14);
            this.lblTip.TabIndex = 67;
            this.lblTip.Text = "*";
            // 
            // panelLoation
            // 
            this.panelLoation.Controls.Add(this.label4);
            this.panelLoation.Controls.Add(this.cmbTBLocation);
            this.panelLoation.Controls.Add(this.cmbLRLocation);
            this.panelLoation.Controls.Add(this.label9);
            this.panelLoation.Controls.Add(this.label10);
            this.panelLoation.Controls.Add(this.txtTB);
            this.panelLoation.Controls.Add(this.txtLR);
            this.panelLoation.Location = new System.Drawing.Point(7, 146);
            this.panelLoation.Name = "panelLoation";
            this.panelLoation.Size = new System.Drawing.Size(591, 38);
            this.panelLoation.TabIndex = 66;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 27;
            this.label4.Text = "偏移设置";
            // 
            // cmbTBLocation
            // 
            this.cmbTBLocation.FormattingEnabled = true;
            this.cmbTBLocation.Items.AddRange(new object[] {
            "上偏移",
            "下偏移"});
            this.cmbTBLocation.Location = new System.Drawing.Point(345, 7);
            this.cmbTBLocation.Name = "cmbTBLocation";
            this.cmbTBLocation.Size = new System.Drawing.Size(100, 20);
            this.cmbTBLocation.TabIndex = 26;
            // 
            // cmbLRLocation
            // 
            this.cmbLRLocation.FormattingEnabled = true;
            this.cmbLRLocation.Items.AddRange(new object[] {
            "左偏移",
            "右偏移"});
            this.cmbLRLocation.Location = new System.Drawing.Point(83, 6);
            this.cmbLRLocation.Name = "cmbLRLocation";
            this.cmbLRLocation.Size = new System.Drawing.Size(105, 20);
            this.cmbLRLocation.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.AutoEllipsis = true;
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(556, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 17);
            this.label9.TabIndex = 23;
            this.label9.Text = "毫米";
            // 
            // label10
            // 
            this.label10.AutoEllipsis = true;
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(298, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 17);
            this.label10.TabIndex = 24;
            this.label10.Text = "毫米";
            // 
            // txtTB
            // 
            this.txtTB.Location = new System.Drawing.Point(463, 7);
            this.txtTB.Name = "txtTB";
            this.txtTB.Size = new System.Drawing.Size(93, 21);
            this.txtTB.TabIndex = 22;
            this.txtTB.Text = "0";
            // 
            // txtLR
            // 
            this.txtLR.Location = new System.Drawing.Point(202, 6);
            this.txtLR.Name = "txtLR";
            this.txtLR.Size = new System.Drawing.Size(93, 21);
            this.txtLR.TabIndex = 21;
            this.txtLR.Text = "0";
            // 
            // cmbShipTemplate
            // 
            this.cmbShipTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipTemplate.FormattingEnabled = true;
            this.cmbShipTemplate.Location = new System.Drawing.Point(85, 120);
            this.cmbShipTemplate.Name = "cmbShipTemplate";
            this.cmbShipTemplate.Size = new System.Drawing.Size(281, 20);
            this.cmbShipTemplate.TabIndex = 64;
            this.cmbShipTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbShipTemplate_SelectedIndexChanged);
            // 
            // lblShipTmp
            // 
            this.lblShipTmp.AutoSize = true;
            this.lblShipTmp.Location = new System.Drawing.Point(5, 123);
            this.lblShipTmp.Name = "lblShipTmp";
            this.lblShipTmp.Size = new System.Drawing.Size(67, 14);
            this.lblShipTmp.TabIndex = 63;
            this.lblShipTmp.Text = "快递单模板";
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinter.FormattingEnabled = true;
            this.cmbPrinter.Location = new System.Drawing.Point(86, 92);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new System.Drawing.Size(164, 20);
            this.cmbPrinter.TabIndex = 62;
            this.cmbPrinter.SelectedIndexChanged += new System.EventHandler(this.cmbPrinter_SelectedIndexChanged);
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(29, 94);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(43, 14);
            this.lblPrinter.TabIndex = 61;
            this.lblPrinter.Text = "打印机";
            // 
            // lblTip1
            // 
            this.lblTip1.AutoSize = true;
            this.lblTip1.ForeColor = System.Drawing.Color.BlueViolet;
            this.lblTip1.Location = new System.Drawing.Point(12, 9);
            this.lblTip1.Name = "lblTip1";
            this.lblTip1.Size = new System.Drawing.Size(439, 14);
            this.lblTip1.TabIndex = 13;
            this.lblTip1.Text = "提示：拆分商品非必填，若不填写，则每个拆分的快递单都会显示所有的商品信息";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.BlueViolet;
            this.label1.Location = new System.Drawing.Point(12, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 14);
            this.label1.TabIndex = 14;
            // 
            // txbBachEdit
            // 
            this.txbBachEdit.Location = new System.Drawing.Point(574, 5);
            this.txbBachEdit.Name = "txbBachEdit";
            this.txbBachEdit.Size = new System.Drawing.Size(43, 21);
            this.txbBachEdit.TabIndex = 15;
            // 
            // btnBachedit
            // 
            this.btnBachedit.Location = new System.Drawing.Point(623, 2);
            this.btnBachedit.Name = "btnBachedit";
            this.btnBachedit.Size = new System.Drawing.Size(39, 28);
            this.btnBachedit.TabIndex = 74;
            this.btnBachedit.Text = "确定";
            this.btnBachedit.Click += new System.EventHandler(this.btnBachedit_Click);
            // 
            // btnSetSplitNum
            // 
            this.btnSetSplitNum.Location = new System.Drawing.Point(694, 2);
            this.btnSetSplitNum.Name = "btnSetSplitNum";
            this.btnSetSplitNum.Size = new System.Drawing.Size(149, 28);
            this.btnSetSplitNum.TabIndex = 75;
            this.btnSetSplitNum.Text = "设置拆分包裹数为商品数";
            this.btnSetSplitNum.Click += new System.EventHandler(this.btnSetSplitNum_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(455, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 14);
            this.label3.TabIndex = 76;
            this.label3.Text = "一键设置拆分包裹数";
            // 
            // chkSfzm
            // 
            this.chkSfzm.AutoSize = true;
            this.chkSfzm.Location = new System.Drawing.Point(37, 481);
            this.chkSfzm.Name = "chkSfzm";
            this.chkSfzm.Size = new System.Drawing.Size(182, 18);
            this.chkSfzm.TabIndex = 77;
            this.chkSfzm.Text = "使用子母件方式获取多个单号";
            this.chkSfzm.UseVisualStyleBackColor = true;
            this.chkSfzm.CheckedChanged += new System.EventHandler(this.chkSfzm_CheckedChanged);
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Width = 60;
            // 
            // Id
            // 
            this.Id.HeaderText = "订单表Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 75;
            // 
            // SplitNums
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.SplitNums.DefaultCellStyle = dataGridViewCellStyle1;
            this.SplitNums.HeaderText = "拆分包裹数(可编辑)";
            this.SplitNums.MaxInputLength = 100;
            this.SplitNums.Name = "SplitNums";
            this.SplitNums.Width = 140;
            // 
            // splitItem
            // 
            this.splitItem.HeaderText = "拆分商品";
            this.splitItem.Name = "splitItem";
            this.splitItem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.splitItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.splitItem.Text = "拆分商品";
            this.splitItem.UseColumnTextForButtonValue = true;
            // 
            // nums
            // 
            this.nums.HeaderText = "商品数量";
            this.nums.Name = "nums";
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 95;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.MinimumWidth = 85;
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            this.logisticsCompany.Width = 105;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Width = 105;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 85;
            // 
            // isPrinted
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle2.NullValue = false;
            this.isPrinted.DefaultCellStyle = dataGridViewCellStyle2;
            this.isPrinted.HeaderText = "是否曾经打单";
            this.isPrinted.Name = "isPrinted";
            // 
            // logisticsCompanyId
            // 
            this.logisticsCompanyId.HeaderText = "logisticsCompanyId";
            this.logisticsCompanyId.Name = "logisticsCompanyId";
            this.logisticsCompanyId.Visible = false;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Visible = false;
            this.buyerNick.Width = 95;
            // 
            // Shopid
            // 
            this.Shopid.HeaderText = "Shopid";
            this.Shopid.Name = "Shopid";
            this.Shopid.Visible = false;
            // 
            // LogisticsSplitSinglePrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 515);
            this.Controls.Add(this.chkSfzm);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSetSplitNum);
            this.Controls.Add(this.btnBachedit);
            this.Controls.Add(this.txbBachEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTip1);
            this.Controls.Add(this.btnPrintView);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvPrintInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogisticsSplitSinglePrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拆分打印电子面单";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelLoation.ResumeLayout(false);
            this.panelLoation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
