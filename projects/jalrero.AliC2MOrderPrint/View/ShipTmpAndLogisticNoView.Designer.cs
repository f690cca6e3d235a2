// ShipTmpAndLogisticNoView: no part of this tool holds it; written after the Taobao order tool's ShipTmpAndLogisticNoView (projects/jalrero.OrderPrint/View/ShipTmpAndLogisticNoView.Designer.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.View
{
    partial class ShipTmpAndLogisticNoView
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

        private void InitializeComponent()
        {
            this.lblPrinter = new System.Windows.Forms.Label();
            this.cmbPrinter = new System.Windows.Forms.ComboBox();
            this.lblShipTmp = new System.Windows.Forms.Label();
            this.cmbShipTemplate = new System.Windows.Forms.ComboBox();
            this.btnShipTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.grpLogisticNo = new System.Windows.Forms.GroupBox();
            this.rdoDefault = new System.Windows.Forms.RadioButton();
            this.rdoAdd = new System.Windows.Forms.RadioButton();
            this.chkUnite = new System.Windows.Forms.CheckBox();
            this.cmbAutoType = new System.Windows.Forms.ComboBox();
            this.lblPic = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.txtLogisticNo = new System.Windows.Forms.TextBox();
            this.cmbRule = new System.Windows.Forms.ComboBox();
            this.lblLogisticNo = new System.Windows.Forms.Label();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.panelLoation = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTBLocation = new System.Windows.Forms.ComboBox();
            this.cmbLRLocation = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTB = new System.Windows.Forms.TextBox();
            this.txtLR = new System.Windows.Forms.TextBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSetShipTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCanDzmdManage = new DevExpress.XtraEditors.SimpleButton();
            this.btnSendGoodsAddressManage = new DevExpress.XtraEditors.SimpleButton();
            this.cmbDzmdID = new System.Windows.Forms.ComboBox();
            this.btnSetContent = new DevExpress.XtraEditors.SimpleButton();
            this.rdbThree = new System.Windows.Forms.RadioButton();
            this.rdbTwo = new System.Windows.Forms.RadioButton();
            this.cmbJDShop = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbPrintByKdn = new System.Windows.Forms.RadioButton();
            this.rdbPrintByShop = new System.Windows.Forms.RadioButton();
            this.chkNotStandardTemplate = new System.Windows.Forms.CheckBox();
            this.cmbMoreTemp = new System.Windows.Forms.ComboBox();
            this.cmbPrintTool = new System.Windows.Forms.ComboBox();
            this.rdbFirst = new System.Windows.Forms.RadioButton();
            this.grpLogisticNo.SuspendLayout();
            this.panelLoation.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(31, 13);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(43, 14);
            this.lblPrinter.TabIndex = 0;
            this.lblPrinter.Text = "打印机";
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinter.FormattingEnabled = true;
            this.cmbPrinter.Location = new System.Drawing.Point(87, 10);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new System.Drawing.Size(263, 20);
            this.cmbPrinter.TabIndex = 1;
            this.cmbPrinter.SelectedIndexChanged += new System.EventHandler(this.cmbPrinter_SelectedIndexChanged);
            // 
            // lblShipTmp
            // 
            this.lblShipTmp.AutoSize = true;
            this.lblShipTmp.Location = new System.Drawing.Point(7, 41);
            this.lblShipTmp.Name = "lblShipTmp";
            this.lblShipTmp.Size = new System.Drawing.Size(67, 14);
            this.lblShipTmp.TabIndex = 2;
            this.lblShipTmp.Text = "快递单模板";
            // 
            // cmbShipTemplate
            // 
            this.cmbShipTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipTemplate.FormattingEnabled = true;
            this.cmbShipTemplate.Location = new System.Drawing.Point(87, 38);
            this.cmbShipTemplate.Name = "cmbShipTemplate";
            this.cmbShipTemplate.Size = new System.Drawing.Size(263, 20);
            this.cmbShipTemplate.TabIndex = 3;
            this.cmbShipTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbShipTemplate_SelectedIndexChanged);
            // 
            // btnShipTemplate
            // 
            this.btnShipTemplate.Location = new System.Drawing.Point(454, 36);
            this.btnShipTemplate.Name = "btnShipTemplate";
            this.btnShipTemplate.Size = new System.Drawing.Size(86, 23);
            this.btnShipTemplate.TabIndex = 4;
            this.btnShipTemplate.Text = "常用模板设置";
            this.btnShipTemplate.Click += new System.EventHandler(this.btnShipTemplate_Click);
            // 
            // grpLogisticNo
            // 
            this.grpLogisticNo.Controls.Add(this.rdoDefault);
            this.grpLogisticNo.Controls.Add(this.rdoAdd);
            this.grpLogisticNo.Controls.Add(this.chkUnite);
            this.grpLogisticNo.Controls.Add(this.cmbAutoType);
            this.grpLogisticNo.Controls.Add(this.lblPic);
            this.grpLogisticNo.Controls.Add(this.lblAdd);
            this.grpLogisticNo.Controls.Add(this.txtLogisticNo);
            this.grpLogisticNo.Controls.Add(this.cmbRule);
            this.grpLogisticNo.Controls.Add(this.lblLogisticNo);
            this.grpLogisticNo.Controls.Add(this.chkAuto);
            this.grpLogisticNo.Location = new System.Drawing.Point(3, 105);
            this.grpLogisticNo.Name = "grpLogisticNo";
            this.grpLogisticNo.Size = new System.Drawing.Size(592, 72);
            this.grpLogisticNo.TabIndex = 11;
            this.grpLogisticNo.TabStop = false;
            this.grpLogisticNo.Text = "运单号设置";
            // 
            // rdoDefault
            // 
            this.rdoDefault.AutoSize = true;
            this.rdoDefault.Location = new System.Drawing.Point(422, 48);
            this.rdoDefault.Name = "rdoDefault";
            this.rdoDefault.Size = new System.Drawing.Size(97, 18);
            this.rdoDefault.TabIndex = 22;
            this.rdoDefault.TabStop = true;
            this.rdoDefault.Text = "特殊规则联想";
            this.rdoDefault.UseVisualStyleBackColor = true;
            // 
            // rdoAdd
            // 
            this.rdoAdd.AutoSize = true;
            this.rdoAdd.Checked = true;
            this.rdoAdd.Location = new System.Drawing.Point(423, 24);
            this.rdoAdd.Name = "rdoAdd";
            this.rdoAdd.Size = new System.Drawing.Size(14, 13);
            this.rdoAdd.TabIndex = 21;
            this.rdoAdd.TabStop = true;
            this.rdoAdd.UseVisualStyleBackColor = true;
            // 
            // chkUnite
            // 
            this.chkUnite.AutoSize = true;
            this.chkUnite.Location = new System.Drawing.Point(274, 48);
            this.chkUnite.Name = "chkUnite";
            this.chkUnite.Size = new System.Drawing.Size(86, 18);
            this.chkUnite.TabIndex = 20;
            this.chkUnite.Text = "合并运单号";
            this.chkUnite.UseVisualStyleBackColor = true;
            // 
            // cmbAutoType
            // 
            this.cmbAutoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoType.FormattingEnabled = true;
            this.cmbAutoType.Items.AddRange(new object[] {
            "没有运单号时，自动生成运单号",
            "总是为订单生成新的运单号"});
            this.cmbAutoType.Location = new System.Drawing.Point(84, 46);
            this.cmbAutoType.Name = "cmbAutoType";
            this.cmbAutoType.Size = new System.Drawing.Size(178, 20);
            this.cmbAutoType.TabIndex = 19;
            // 
            // lblPic
            // 
            this.lblPic.AutoSize = true;
            this.lblPic.ForeColor = System.Drawing.Color.Red;
            this.lblPic.Location = new System.Drawing.Point(257, 25);
            this.lblPic.Name = "lblPic";
            this.lblPic.Size = new System.Drawing.Size(14, 14);
            this.lblPic.TabIndex = 18;
            this.lblPic.Text = "*";
            // 
            // lblAdd
            // 
            this.lblAdd.AutoSize = true;
            this.lblAdd.Location = new System.Drawing.Point(438, 23);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(55, 14);
            this.lblAdd.TabIndex = 15;
            this.lblAdd.Text = "顺序递增";
            // 
            // txtLogisticNo
            // 
            this.txtLogisticNo.Location = new System.Drawing.Point(274, 20);
            this.txtLogisticNo.Name = "txtLogisticNo";
            this.txtLogisticNo.Size = new System.Drawing.Size(143, 21);
            this.txtLogisticNo.TabIndex = 14;
            // 
            // cmbRule
            // 
            this.cmbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRule.FormattingEnabled = true;
            this.cmbRule.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            this.cmbRule.Location = new System.Drawing.Point(499, 20);
            this.cmbRule.Name = "cmbRule";
            this.cmbRule.Size = new System.Drawing.Size(87, 20);
            this.cmbRule.TabIndex = 13;
            // 
            // lblLogisticNo
            // 
            this.lblLogisticNo.AutoSize = true;
            this.lblLogisticNo.Location = new System.Drawing.Point(195, 23);
            this.lblLogisticNo.Name = "lblLogisticNo";
            this.lblLogisticNo.Size = new System.Drawing.Size(67, 14);
            this.lblLogisticNo.TabIndex = 12;
            this.lblLogisticNo.Text = "起始运单号";
            // 
            // chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.Checked = true;
            this.chkAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAuto.Location = new System.Drawing.Point(84, 21);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(114, 18);
            this.chkAuto.TabIndex = 11;
            this.chkAuto.Text = "自动生成运单号:";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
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
            this.panelLoation.Location = new System.Drawing.Point(4, 67);
            this.panelLoation.Name = "panelLoation";
            this.panelLoation.Size = new System.Drawing.Size(438, 38);
            this.panelLoation.TabIndex = 14;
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
            this.cmbTBLocation.Location = new System.Drawing.Point(261, 7);
            this.cmbTBLocation.Name = "cmbTBLocation";
            this.cmbTBLocation.Size = new System.Drawing.Size(69, 20);
            this.cmbTBLocation.TabIndex = 26;
            // 
            // cmbLRLocation
            // 
            this.cmbLRLocation.FormattingEnabled = true;
            this.cmbLRLocation.Items.AddRange(new object[] {
            "左偏移",
            "右偏移"});
            this.cmbLRLocation.Location = new System.Drawing.Point(85, 6);
            this.cmbLRLocation.Name = "cmbLRLocation";
            this.cmbLRLocation.Size = new System.Drawing.Size(68, 20);
            this.cmbLRLocation.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.AutoEllipsis = true;
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(404, 9);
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
            this.label10.Location = new System.Drawing.Point(227, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 17);
            this.label10.TabIndex = 24;
            this.label10.Text = "毫米";
            // 
            // txtTB
            // 
            this.txtTB.Location = new System.Drawing.Point(333, 6);
            this.txtTB.Name = "txtTB";
            this.txtTB.Size = new System.Drawing.Size(65, 21);
            this.txtTB.TabIndex = 22;
            this.txtTB.Text = "0";
            // 
            // txtLR
            // 
            this.txtLR.Location = new System.Drawing.Point(156, 6);
            this.txtLR.Name = "txtLR";
            this.txtLR.Size = new System.Drawing.Size(70, 21);
            this.txtLR.TabIndex = 21;
            this.txtLR.Text = "0";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(71, 16);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(14, 14);
            this.lblTip.TabIndex = 15;
            this.lblTip.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(71, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 14);
            this.label5.TabIndex = 16;
            this.label5.Text = "*";
            // 
            // btnSetShipTemplate
            // 
            this.btnSetShipTemplate.Location = new System.Drawing.Point(542, 36);
            this.btnSetShipTemplate.Name = "btnSetShipTemplate";
            this.btnSetShipTemplate.Size = new System.Drawing.Size(97, 23);
            this.btnSetShipTemplate.TabIndex = 18;
            this.btnSetShipTemplate.Text = "快递单模板管理";
            this.btnSetShipTemplate.Click += new System.EventHandler(this.btnSetShipTemplate_Click);
            // 
            // btnCanDzmdManage
            // 
            this.btnCanDzmdManage.Location = new System.Drawing.Point(351, 37);
            this.btnCanDzmdManage.Name = "btnCanDzmdManage";
            this.btnCanDzmdManage.Size = new System.Drawing.Size(100, 23);
            this.btnCanDzmdManage.TabIndex = 19;
            this.btnCanDzmdManage.Text = "可用面单数管理";
            this.btnCanDzmdManage.Click += new System.EventHandler(this.btnCanDzmdManage_Click);
            // 
            // btnSendGoodsAddressManage
            // 
            this.btnSendGoodsAddressManage.Location = new System.Drawing.Point(642, 35);
            this.btnSendGoodsAddressManage.Name = "btnSendGoodsAddressManage";
            this.btnSendGoodsAddressManage.Size = new System.Drawing.Size(64, 23);
            this.btnSendGoodsAddressManage.TabIndex = 20;
            this.btnSendGoodsAddressManage.Text = "切换网点";
            this.btnSendGoodsAddressManage.Click += new System.EventHandler(this.btnSendGoodsAddressManage_Click);
            // 
            // cmbDzmdID
            // 
            this.cmbDzmdID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDzmdID.FormattingEnabled = true;
            this.cmbDzmdID.Location = new System.Drawing.Point(351, 38);
            this.cmbDzmdID.Name = "cmbDzmdID";
            this.cmbDzmdID.Size = new System.Drawing.Size(98, 20);
            this.cmbDzmdID.TabIndex = 60;
            this.cmbDzmdID.Visible = false;
            this.cmbDzmdID.SelectedIndexChanged += new System.EventHandler(this.cmbDzmdID_SelectedIndexChanged);
            // 
            // btnSetContent
            // 
            this.btnSetContent.Location = new System.Drawing.Point(709, 73);
            this.btnSetContent.Name = "btnSetContent";
            this.btnSetContent.Size = new System.Drawing.Size(88, 23);
            this.btnSetContent.TabIndex = 62;
            this.btnSetContent.Text = "设置商品信息";
            this.btnSetContent.Click += new System.EventHandler(this.btnSetContent_Click);
            // 
            // rdbThree
            // 
            this.rdbThree.AutoSize = true;
            this.rdbThree.Location = new System.Drawing.Point(551, 75);
            this.rdbThree.Name = "rdbThree";
            this.rdbThree.Size = new System.Drawing.Size(49, 18);
            this.rdbThree.TabIndex = 65;
            this.rdbThree.Text = "三联";
            this.rdbThree.UseVisualStyleBackColor = true;
            this.rdbThree.Click += new System.EventHandler(this.rdbThree_Click);
            // 
            // rdbTwo
            // 
            this.rdbTwo.AutoSize = true;
            this.rdbTwo.Checked = true;
            this.rdbTwo.Location = new System.Drawing.Point(498, 75);
            this.rdbTwo.Name = "rdbTwo";
            this.rdbTwo.Size = new System.Drawing.Size(49, 18);
            this.rdbTwo.TabIndex = 64;
            this.rdbTwo.TabStop = true;
            this.rdbTwo.Text = "二联";
            this.rdbTwo.UseVisualStyleBackColor = true;
            this.rdbTwo.Click += new System.EventHandler(this.rdbTwo_Click);
            // 
            // cmbJDShop
            // 
            this.cmbJDShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJDShop.FormattingEnabled = true;
            this.cmbJDShop.Location = new System.Drawing.Point(352, 38);
            this.cmbJDShop.Name = "cmbJDShop";
            this.cmbJDShop.Size = new System.Drawing.Size(98, 20);
            this.cmbJDShop.TabIndex = 70;
            this.cmbJDShop.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbPrintByKdn);
            this.panel1.Controls.Add(this.rdbPrintByShop);
            this.panel1.Location = new System.Drawing.Point(353, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(417, 30);
            this.panel1.TabIndex = 71;
            // 
            // rdbPrintByKdn
            // 
            this.rdbPrintByKdn.AutoSize = true;
            this.rdbPrintByKdn.Location = new System.Drawing.Point(154, 6);
            this.rdbPrintByKdn.Name = "rdbPrintByKdn";
            this.rdbPrintByKdn.Size = new System.Drawing.Size(121, 18);
            this.rdbPrintByKdn.TabIndex = 66;
            this.rdbPrintByKdn.Text = "使用网点账号打印";
            this.rdbPrintByKdn.UseVisualStyleBackColor = true;
            this.rdbPrintByKdn.Click += new System.EventHandler(this.rdbPrintByKdn_Click);
            // 
            // rdbPrintByShop
            // 
            this.rdbPrintByShop.AutoSize = true;
            this.rdbPrintByShop.Checked = true;
            this.rdbPrintByShop.Location = new System.Drawing.Point(3, 6);
            this.rdbPrintByShop.Name = "rdbPrintByShop";
            this.rdbPrintByShop.Size = new System.Drawing.Size(145, 18);
            this.rdbPrintByShop.TabIndex = 64;
            this.rdbPrintByShop.TabStop = true;
            this.rdbPrintByShop.Text = "有淘宝店打印电子面单";
            this.rdbPrintByShop.UseVisualStyleBackColor = true;
            this.rdbPrintByShop.Click += new System.EventHandler(this.rdbPrintByShop_Click);
            // 
            // chkNotStandardTemplate
            // 
            this.chkNotStandardTemplate.AutoSize = true;
            this.chkNotStandardTemplate.Location = new System.Drawing.Point(665, 151);
            this.chkNotStandardTemplate.Name = "chkNotStandardTemplate";
            this.chkNotStandardTemplate.Size = new System.Drawing.Size(116, 18);
            this.chkNotStandardTemplate.TabIndex = 72;
            this.chkNotStandardTemplate.Text = "百世快运100*80";
            this.chkNotStandardTemplate.UseVisualStyleBackColor = true;
            this.chkNotStandardTemplate.Visible = false;
            this.chkNotStandardTemplate.CheckedChanged += new System.EventHandler(this.chkNotStandardTemplate_CheckedChanged);
            // 
            // cmbMoreTemp
            // 
            this.cmbMoreTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMoreTemp.FormattingEnabled = true;
            this.cmbMoreTemp.Location = new System.Drawing.Point(599, 75);
            this.cmbMoreTemp.Name = "cmbMoreTemp";
            this.cmbMoreTemp.Size = new System.Drawing.Size(105, 20);
            this.cmbMoreTemp.TabIndex = 73;
            this.cmbMoreTemp.SelectedIndexChanged += new System.EventHandler(this.cmbMoreTemp_SelectedIndexChanged);
            // 
            // cmbPrintTool
            // 
            this.cmbPrintTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintTool.FormattingEnabled = true;
            this.cmbPrintTool.Location = new System.Drawing.Point(708, 36);
            this.cmbPrintTool.Name = "cmbPrintTool";
            this.cmbPrintTool.Size = new System.Drawing.Size(92, 20);
            this.cmbPrintTool.TabIndex = 74;
            // 
            // rdbFirst
            // 
            this.rdbFirst.AutoSize = true;
            this.rdbFirst.Location = new System.Drawing.Point(448, 74);
            this.rdbFirst.Name = "rdbFirst";
            this.rdbFirst.Size = new System.Drawing.Size(49, 18);
            this.rdbFirst.TabIndex = 75;
            this.rdbFirst.Text = "一联";
            this.rdbFirst.UseVisualStyleBackColor = true;
            this.rdbFirst.Click += new System.EventHandler(this.rdbFirst_Click);
            // 
            // ShipTmpAndLogisticNoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdbFirst);
            this.Controls.Add(this.cmbPrintTool);
            this.Controls.Add(this.cmbMoreTemp);
            this.Controls.Add(this.chkNotStandardTemplate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmbJDShop);
            this.Controls.Add(this.rdbThree);
            this.Controls.Add(this.rdbTwo);
            this.Controls.Add(this.btnSetContent);
            this.Controls.Add(this.cmbDzmdID);
            this.Controls.Add(this.btnSendGoodsAddressManage);
            this.Controls.Add(this.btnCanDzmdManage);
            this.Controls.Add(this.btnSetShipTemplate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.panelLoation);
            this.Controls.Add(this.grpLogisticNo);
            this.Controls.Add(this.btnShipTemplate);
            this.Controls.Add(this.cmbShipTemplate);
            this.Controls.Add(this.lblShipTmp);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.lblPrinter);
            this.Name = "ShipTmpAndLogisticNoView";
            this.Size = new System.Drawing.Size(800, 180);
            this.grpLogisticNo.ResumeLayout(false);
            this.grpLogisticNo.PerformLayout();
            this.panelLoation.ResumeLayout(false);
            this.panelLoation.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.ComboBox cmbPrinter;
        private System.Windows.Forms.Label lblShipTmp;
        private System.Windows.Forms.ComboBox cmbShipTemplate;
        private DevExpress.XtraEditors.SimpleButton btnShipTemplate;
        private System.Windows.Forms.GroupBox grpLogisticNo;
        private System.Windows.Forms.Label lblAdd;
        private System.Windows.Forms.TextBox txtLogisticNo;
        private System.Windows.Forms.ComboBox cmbRule;
        private System.Windows.Forms.Label lblLogisticNo;
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.Panel panelLoation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbTBLocation;
        private System.Windows.Forms.ComboBox cmbLRLocation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTB;
        private System.Windows.Forms.TextBox txtLR;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPic;
        private System.Windows.Forms.ComboBox cmbAutoType;
        private System.Windows.Forms.CheckBox chkUnite;
        private DevExpress.XtraEditors.SimpleButton btnSetShipTemplate;
        private DevExpress.XtraEditors.SimpleButton btnCanDzmdManage;
        private System.Windows.Forms.RadioButton rdoDefault;
        private System.Windows.Forms.RadioButton rdoAdd;
        private DevExpress.XtraEditors.SimpleButton btnSendGoodsAddressManage;
        private System.Windows.Forms.ComboBox cmbDzmdID;
        private DevExpress.XtraEditors.SimpleButton btnSetContent;
        private System.Windows.Forms.RadioButton rdbThree;
        private System.Windows.Forms.RadioButton rdbTwo;
        private System.Windows.Forms.ComboBox cmbJDShop;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdbPrintByKdn;
        private System.Windows.Forms.RadioButton rdbPrintByShop;
        private System.Windows.Forms.CheckBox chkNotStandardTemplate;
        private System.Windows.Forms.ComboBox cmbMoreTemp;
        private System.Windows.Forms.ComboBox cmbPrintTool;
        private System.Windows.Forms.RadioButton rdbFirst;
    }
}
