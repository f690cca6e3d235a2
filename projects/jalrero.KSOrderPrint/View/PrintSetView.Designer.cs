namespace jalrero.KSOrderPrint.View
{
    partial class PrintSetView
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rtbShipTemplate = new System.Windows.Forms.RichTextBox();
            this.btnShip = new DevExpress.XtraEditors.SimpleButton();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbShipTemplate = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbDeliver = new System.Windows.Forms.ComboBox();
            this.btnDeliver = new DevExpress.XtraEditors.SimpleButton();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbInvoicePrint = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbInvoceTmp = new System.Windows.Forms.ComboBox();
            this.btnInvoice = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelMatch = new System.Windows.Forms.Panel();
            this.btnSetPrinter = new DevExpress.XtraEditors.SimpleButton();
            this.rtbMatchShip = new System.Windows.Forms.RichTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.rdbFixed = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.rdbNoFixed = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.rdbOnePrint = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPrinter = new System.Windows.Forms.ComboBox();
            this.rdbMultiPrint = new System.Windows.Forms.RadioButton();
            this.rtbPrinter = new System.Windows.Forms.RichTextBox();
            this.btnSelectPrinter = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.chkNotMess = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.panelChoiceShop = new System.Windows.Forms.Panel();
            this.rdbSetTBShop = new System.Windows.Forms.RadioButton();
            this.rdbAllTBShop = new System.Windows.Forms.RadioButton();
            this.btnSetShop = new DevExpress.XtraEditors.SimpleButton();
            this.cmbChoiceShop = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panelPddChoiceShop = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.btnSetPddShop = new DevExpress.XtraEditors.SimpleButton();
            this.rdbPddSetMore = new System.Windows.Forms.RadioButton();
            this.rdbPddSetOnly = new System.Windows.Forms.RadioButton();
            this.cmbPddShop = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbAllJDShop = new System.Windows.Forms.CheckBox();
            this.cmbWJChoiceShop = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panelMatch.SuspendLayout();
            this.panelChoiceShop.SuspendLayout();
            this.panelPddChoiceShop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "A: 快递单打印设置";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(10, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(278, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "请在开始打印之前，先完成以下打印设置";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "B: 常用快递单模板";
            // 
            // rtbShipTemplate
            // 
            this.rtbShipTemplate.Location = new System.Drawing.Point(72, 133);
            this.rtbShipTemplate.Name = "rtbShipTemplate";
            this.rtbShipTemplate.Size = new System.Drawing.Size(492, 41);
            this.rtbShipTemplate.TabIndex = 10;
            this.rtbShipTemplate.Text = "";
            // 
            // btnShip
            // 
            this.btnShip.Location = new System.Drawing.Point(570, 133);
            this.btnShip.Name = "btnShip";
            this.btnShip.Size = new System.Drawing.Size(105, 23);
            this.btnShip.TabIndex = 11;
            this.btnShip.Text = "选择快递单模板";
            this.btnShip.Click += new System.EventHandler(this.btnShip_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(69, 183);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 14);
            this.label6.TabIndex = 12;
            this.label6.Text = "最常用的快递单模板为";
            // 
            // cmbShipTemplate
            // 
            this.cmbShipTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipTemplate.FormattingEnabled = true;
            this.cmbShipTemplate.Location = new System.Drawing.Point(202, 182);
            this.cmbShipTemplate.Name = "cmbShipTemplate";
            this.cmbShipTemplate.Size = new System.Drawing.Size(362, 20);
            this.cmbShipTemplate.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(10, 212);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(132, 17);
            this.label7.TabIndex = 14;
            this.label7.Text = "C: 默认发货人信息";
            // 
            // cmbDeliver
            // 
            this.cmbDeliver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeliver.FormattingEnabled = true;
            this.cmbDeliver.Location = new System.Drawing.Point(167, 213);
            this.cmbDeliver.Name = "cmbDeliver";
            this.cmbDeliver.Size = new System.Drawing.Size(397, 20);
            this.cmbDeliver.TabIndex = 15;
            // 
            // btnDeliver
            // 
            this.btnDeliver.Location = new System.Drawing.Point(570, 214);
            this.btnDeliver.Name = "btnDeliver";
            this.btnDeliver.Size = new System.Drawing.Size(105, 23);
            this.btnDeliver.TabIndex = 16;
            this.btnDeliver.Text = "管理发货人信息";
            this.btnDeliver.Click += new System.EventHandler(this.btnDeliver_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(10, 244);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(147, 17);
            this.label8.TabIndex = 17;
            this.label8.Text = "D: 默认发货单打印机";
            // 
            // cmbInvoicePrint
            // 
            this.cmbInvoicePrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoicePrint.FormattingEnabled = true;
            this.cmbInvoicePrint.Location = new System.Drawing.Point(167, 244);
            this.cmbInvoicePrint.Name = "cmbInvoicePrint";
            this.cmbInvoicePrint.Size = new System.Drawing.Size(397, 20);
            this.cmbInvoicePrint.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(10, 276);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 17);
            this.label9.TabIndex = 19;
            this.label9.Text = "E: 默认发货单";
            // 
            // cmbInvoceTmp
            // 
            this.cmbInvoceTmp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoceTmp.FormattingEnabled = true;
            this.cmbInvoceTmp.Location = new System.Drawing.Point(167, 276);
            this.cmbInvoceTmp.Name = "cmbInvoceTmp";
            this.cmbInvoceTmp.Size = new System.Drawing.Size(397, 20);
            this.cmbInvoceTmp.TabIndex = 20;
            // 
            // btnInvoice
            // 
            this.btnInvoice.Location = new System.Drawing.Point(570, 273);
            this.btnInvoice.Name = "btnInvoice";
            this.btnInvoice.Size = new System.Drawing.Size(105, 23);
            this.btnInvoice.TabIndex = 21;
            this.btnInvoice.Text = "管理发货单模板";
            this.btnInvoice.Click += new System.EventHandler(this.btnInvoice_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(573, 687);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 29;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(662, 686);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelMatch
            // 
            this.panelMatch.Controls.Add(this.btnSetPrinter);
            this.panelMatch.Controls.Add(this.rtbMatchShip);
            this.panelMatch.Controls.Add(this.label12);
            this.panelMatch.Controls.Add(this.rdbFixed);
            this.panelMatch.Controls.Add(this.label13);
            this.panelMatch.Controls.Add(this.rdbNoFixed);
            this.panelMatch.Controls.Add(this.label11);
            this.panelMatch.Controls.Add(this.label10);
            this.panelMatch.Location = new System.Drawing.Point(3, 541);
            this.panelMatch.Name = "panelMatch";
            this.panelMatch.Size = new System.Drawing.Size(729, 134);
            this.panelMatch.TabIndex = 31;
            this.panelMatch.Visible = false;
            // 
            // btnSetPrinter
            // 
            this.btnSetPrinter.Location = new System.Drawing.Point(560, 100);
            this.btnSetPrinter.Name = "btnSetPrinter";
            this.btnSetPrinter.Size = new System.Drawing.Size(105, 23);
            this.btnSetPrinter.TabIndex = 32;
            this.btnSetPrinter.Text = "分配打印机";
            this.btnSetPrinter.Click += new System.EventHandler(this.btnSetPrinter_Click);
            // 
            // rtbMatchShip
            // 
            this.rtbMatchShip.Location = new System.Drawing.Point(71, 90);
            this.rtbMatchShip.Name = "rtbMatchShip";
            this.rtbMatchShip.Size = new System.Drawing.Size(486, 38);
            this.rtbMatchShip.TabIndex = 35;
            this.rtbMatchShip.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(68, 85);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0, 14);
            this.label12.TabIndex = 34;
            // 
            // rdbFixed
            // 
            this.rdbFixed.AutoSize = true;
            this.rdbFixed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbFixed.Location = new System.Drawing.Point(47, 67);
            this.rdbFixed.Name = "rdbFixed";
            this.rdbFixed.Size = new System.Drawing.Size(293, 18);
            this.rdbFixed.TabIndex = 33;
            this.rdbFixed.TabStop = true;
            this.rdbFixed.Text = "有固定,我现在就要分配各打印机对应的快递单模板";
            this.rdbFixed.UseVisualStyleBackColor = true;
            this.rdbFixed.Click += new System.EventHandler(this.rdbFixed_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(68, 58);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 14);
            this.label13.TabIndex = 32;
            // 
            // rdbNoFixed
            // 
            this.rdbNoFixed.AutoSize = true;
            this.rdbNoFixed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbNoFixed.Location = new System.Drawing.Point(47, 47);
            this.rdbNoFixed.Name = "rdbNoFixed";
            this.rdbNoFixed.Size = new System.Drawing.Size(165, 18);
            this.rdbNoFixed.TabIndex = 31;
            this.rdbNoFixed.TabStop = true;
            this.rdbNoFixed.Text = "不固定,随机分配,随便打印";
            this.rdbNoFixed.UseVisualStyleBackColor = true;
            this.rdbNoFixed.Click += new System.EventHandler(this.rdbNoFixed_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(27, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(495, 17);
            this.label11.TabIndex = 30;
            this.label11.Text = "示例: A打印机总是打印圆通快递的快递单，B打印机总是打印申通快递的快递单";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(9, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(463, 17);
            this.label10.TabIndex = 29;
            this.label10.Text = "J: 打印快递单时,每台打印机都是固定打印指定快递公司的快递单吗？";
            // 
            // rdbOnePrint
            // 
            this.rdbOnePrint.AutoSize = true;
            this.rdbOnePrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbOnePrint.Location = new System.Drawing.Point(39, 52);
            this.rdbOnePrint.Name = "rdbOnePrint";
            this.rdbOnePrint.Size = new System.Drawing.Size(244, 18);
            this.rdbOnePrint.TabIndex = 2;
            this.rdbOnePrint.TabStop = true;
            this.rdbOnePrint.Text = "我只用1台打印机,打印快递单,该打印机为";
            this.rdbOnePrint.UseVisualStyleBackColor = true;
            this.rdbOnePrint.Click += new System.EventHandler(this.rdbOnePrint_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(60, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 14);
            this.label3.TabIndex = 3;
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinter.FormattingEnabled = true;
            this.cmbPrinter.Location = new System.Drawing.Point(309, 49);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new System.Drawing.Size(349, 20);
            this.cmbPrinter.TabIndex = 4;
            // 
            // rdbMultiPrint
            // 
            this.rdbMultiPrint.AutoSize = true;
            this.rdbMultiPrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbMultiPrint.Location = new System.Drawing.Point(39, 79);
            this.rdbMultiPrint.Name = "rdbMultiPrint";
            this.rdbMultiPrint.Size = new System.Drawing.Size(261, 18);
            this.rdbMultiPrint.TabIndex = 5;
            this.rdbMultiPrint.TabStop = true;
            this.rdbMultiPrint.Text = "我用多台打印机,同时打印快递单,该打印机有";
            this.rdbMultiPrint.UseVisualStyleBackColor = true;
            this.rdbMultiPrint.Click += new System.EventHandler(this.rdbMultiPrint_Click);
            // 
            // rtbPrinter
            // 
            this.rtbPrinter.Location = new System.Drawing.Point(309, 79);
            this.rtbPrinter.Name = "rtbPrinter";
            this.rtbPrinter.Size = new System.Drawing.Size(349, 23);
            this.rtbPrinter.TabIndex = 7;
            this.rtbPrinter.Text = "";
            // 
            // btnSelectPrinter
            // 
            this.btnSelectPrinter.Location = new System.Drawing.Point(664, 79);
            this.btnSelectPrinter.Name = "btnSelectPrinter";
            this.btnSelectPrinter.Size = new System.Drawing.Size(75, 23);
            this.btnSelectPrinter.TabIndex = 8;
            this.btnSelectPrinter.Text = "选择打印机";
            this.btnSelectPrinter.Click += new System.EventHandler(this.btnSelectPrinter_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 302);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 17);
            this.label4.TabIndex = 32;
            this.label4.Text = "F: 系统设置";
            // 
            // chkNotMess
            // 
            this.chkNotMess.AutoSize = true;
            this.chkNotMess.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkNotMess.Location = new System.Drawing.Point(167, 303);
            this.chkNotMess.Name = "chkNotMess";
            this.chkNotMess.Size = new System.Drawing.Size(170, 18);
            this.chkNotMess.TabIndex = 34;
            this.chkNotMess.Text = "打印时，是否进行备注提醒";
            this.chkNotMess.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(7, 9);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(162, 17);
            this.label14.TabIndex = 35;
            this.label14.Text = "G: 多店铺电子面单设置";
            // 
            // panelChoiceShop
            // 
            this.panelChoiceShop.Controls.Add(this.rdbSetTBShop);
            this.panelChoiceShop.Controls.Add(this.rdbAllTBShop);
            this.panelChoiceShop.Controls.Add(this.btnSetShop);
            this.panelChoiceShop.Controls.Add(this.cmbChoiceShop);
            this.panelChoiceShop.Controls.Add(this.label15);
            this.panelChoiceShop.Controls.Add(this.label14);
            this.panelChoiceShop.Location = new System.Drawing.Point(3, 325);
            this.panelChoiceShop.Name = "panelChoiceShop";
            this.panelChoiceShop.Size = new System.Drawing.Size(729, 93);
            this.panelChoiceShop.TabIndex = 37;
            // 
            // rdbSetTBShop
            // 
            this.rdbSetTBShop.AutoSize = true;
            this.rdbSetTBShop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSetTBShop.Location = new System.Drawing.Point(32, 60);
            this.rdbSetTBShop.Name = "rdbSetTBShop";
            this.rdbSetTBShop.Size = new System.Drawing.Size(205, 18);
            this.rdbSetTBShop.TabIndex = 43;
            this.rdbSetTBShop.TabStop = true;
            this.rdbSetTBShop.Text = "设置不同店铺用不同淘宝店铺打印";
            this.rdbSetTBShop.UseVisualStyleBackColor = true;
            this.rdbSetTBShop.Click += new System.EventHandler(this.rdbSetTBShop_Click);
            // 
            // rdbAllTBShop
            // 
            this.rdbAllTBShop.AutoSize = true;
            this.rdbAllTBShop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbAllTBShop.Location = new System.Drawing.Point(32, 36);
            this.rdbAllTBShop.Name = "rdbAllTBShop";
            this.rdbAllTBShop.Size = new System.Drawing.Size(229, 18);
            this.rdbAllTBShop.TabIndex = 42;
            this.rdbAllTBShop.TabStop = true;
            this.rdbAllTBShop.Text = "设置所有店铺都用同一个淘宝店铺打印";
            this.rdbAllTBShop.UseVisualStyleBackColor = true;
            this.rdbAllTBShop.Click += new System.EventHandler(this.rdbAllTBShop_Click);
            // 
            // btnSetShop
            // 
            this.btnSetShop.Location = new System.Drawing.Point(267, 60);
            this.btnSetShop.Name = "btnSetShop";
            this.btnSetShop.Size = new System.Drawing.Size(125, 23);
            this.btnSetShop.TabIndex = 40;
            this.btnSetShop.Text = "分配可打印店铺";
            this.btnSetShop.Click += new System.EventHandler(this.btnSetShop_Click);
            // 
            // cmbChoiceShop
            // 
            this.cmbChoiceShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChoiceShop.FormattingEnabled = true;
            this.cmbChoiceShop.Location = new System.Drawing.Point(267, 34);
            this.cmbChoiceShop.Name = "cmbChoiceShop";
            this.cmbChoiceShop.Size = new System.Drawing.Size(137, 20);
            this.cmbChoiceShop.TabIndex = 36;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label15.ForeColor = System.Drawing.Color.DarkViolet;
            this.label15.Location = new System.Drawing.Point(175, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(325, 17);
            this.label15.TabIndex = 38;
            this.label15.Text = "备注：所有订单的电子面单信息从当前分配的网店中获取";
            // 
            // panelPddChoiceShop
            // 
            this.panelPddChoiceShop.Controls.Add(this.label18);
            this.panelPddChoiceShop.Controls.Add(this.btnSetPddShop);
            this.panelPddChoiceShop.Controls.Add(this.rdbPddSetMore);
            this.panelPddChoiceShop.Controls.Add(this.rdbPddSetOnly);
            this.panelPddChoiceShop.Controls.Add(this.cmbPddShop);
            this.panelPddChoiceShop.Controls.Add(this.label19);
            this.panelPddChoiceShop.Location = new System.Drawing.Point(3, 423);
            this.panelPddChoiceShop.Name = "panelPddChoiceShop";
            this.panelPddChoiceShop.Size = new System.Drawing.Size(729, 77);
            this.panelPddChoiceShop.TabIndex = 48;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label18.ForeColor = System.Drawing.Color.DarkViolet;
            this.label18.Location = new System.Drawing.Point(175, 7);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(295, 14);
            this.label18.TabIndex = 44;
            this.label18.Text = "备注：所有订单的电子面单信息从当前分配的网店中获取";
            // 
            // btnSetPddShop
            // 
            this.btnSetPddShop.Location = new System.Drawing.Point(275, 52);
            this.btnSetPddShop.Name = "btnSetPddShop";
            this.btnSetPddShop.Size = new System.Drawing.Size(125, 23);
            this.btnSetPddShop.TabIndex = 43;
            this.btnSetPddShop.Text = "分配可打印店铺";
            this.btnSetPddShop.Click += new System.EventHandler(this.btnSetPddShop_Click);
            // 
            // rdbPddSetMore
            // 
            this.rdbPddSetMore.AutoSize = true;
            this.rdbPddSetMore.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbPddSetMore.Location = new System.Drawing.Point(32, 52);
            this.rdbPddSetMore.Name = "rdbPddSetMore";
            this.rdbPddSetMore.Size = new System.Drawing.Size(217, 18);
            this.rdbPddSetMore.TabIndex = 43;
            this.rdbPddSetMore.TabStop = true;
            this.rdbPddSetMore.Text = "设置不同店铺用不同拼多多店铺打印";
            this.rdbPddSetMore.UseVisualStyleBackColor = true;
            this.rdbPddSetMore.Click += new System.EventHandler(this.rdbPddSetMore_Click);
            // 
            // rdbPddSetOnly
            // 
            this.rdbPddSetOnly.AutoSize = true;
            this.rdbPddSetOnly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbPddSetOnly.Location = new System.Drawing.Point(32, 28);
            this.rdbPddSetOnly.Name = "rdbPddSetOnly";
            this.rdbPddSetOnly.Size = new System.Drawing.Size(241, 18);
            this.rdbPddSetOnly.TabIndex = 42;
            this.rdbPddSetOnly.TabStop = true;
            this.rdbPddSetOnly.Text = "设置所有店铺都用同一个拼多多店铺打印";
            this.rdbPddSetOnly.UseVisualStyleBackColor = true;
            this.rdbPddSetOnly.Click += new System.EventHandler(this.rdbPddSetOnly_Click);
            // 
            // cmbPddShop
            // 
            this.cmbPddShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPddShop.FormattingEnabled = true;
            this.cmbPddShop.Location = new System.Drawing.Point(275, 28);
            this.cmbPddShop.Name = "cmbPddShop";
            this.cmbPddShop.Size = new System.Drawing.Size(157, 20);
            this.cmbPddShop.TabIndex = 40;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(9, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(159, 17);
            this.label19.TabIndex = 38;
            this.label19.Text = "H:拼多多电子面单设置";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbAllJDShop);
            this.panel1.Controls.Add(this.cmbWJChoiceShop);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Location = new System.Drawing.Point(3, 506);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(729, 29);
            this.panel1.TabIndex = 50;
            // 
            // cbAllJDShop
            // 
            this.cbAllJDShop.AutoSize = true;
            this.cbAllJDShop.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAllJDShop.Location = new System.Drawing.Point(186, 3);
            this.cbAllJDShop.Name = "cbAllJDShop";
            this.cbAllJDShop.Size = new System.Drawing.Size(265, 21);
            this.cbAllJDShop.TabIndex = 48;
            this.cbAllJDShop.Text = "设置所有店铺都用同一个京东店铺打印";
            this.cbAllJDShop.UseVisualStyleBackColor = true;
            // 
            // cmbWJChoiceShop
            // 
            this.cmbWJChoiceShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWJChoiceShop.FormattingEnabled = true;
            this.cmbWJChoiceShop.Location = new System.Drawing.Point(457, 3);
            this.cmbWJChoiceShop.Name = "cmbWJChoiceShop";
            this.cmbWJChoiceShop.Size = new System.Drawing.Size(157, 20);
            this.cmbWJChoiceShop.TabIndex = 47;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(9, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(170, 17);
            this.label16.TabIndex = 45;
            this.label16.Text = "I:京东无界电子面单设置";
            // 
            // PrintSetView
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 718);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelPddChoiceShop);
            this.Controls.Add(this.panelChoiceShop);
            this.Controls.Add(this.chkNotMess);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panelMatch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnInvoice);
            this.Controls.Add(this.cmbInvoceTmp);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cmbInvoicePrint);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnDeliver);
            this.Controls.Add(this.cmbDeliver);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbShipTemplate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnShip);
            this.Controls.Add(this.rtbShipTemplate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnSelectPrinter);
            this.Controls.Add(this.rtbPrinter);
            this.Controls.Add(this.rdbMultiPrint);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rdbOnePrint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintSetView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印设置";
            this.Load += new System.EventHandler(this.PrintSetView_Load);
            this.panelMatch.ResumeLayout(false);
            this.panelMatch.PerformLayout();
            this.panelChoiceShop.ResumeLayout(false);
            this.panelChoiceShop.PerformLayout();
            this.panelPddChoiceShop.ResumeLayout(false);
            this.panelPddChoiceShop.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox rtbShipTemplate;
        private DevExpress.XtraEditors.SimpleButton btnShip;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbShipTemplate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbDeliver;
        private DevExpress.XtraEditors.SimpleButton btnDeliver;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbInvoicePrint;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbInvoceTmp;
        private DevExpress.XtraEditors.SimpleButton btnInvoice;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Panel panelMatch;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.SimpleButton btnSetPrinter;
        private System.Windows.Forms.RichTextBox rtbMatchShip;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton rdbFixed;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rdbNoFixed;
        private System.Windows.Forms.RadioButton rdbOnePrint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPrinter;
        private System.Windows.Forms.RadioButton rdbMultiPrint;
        private System.Windows.Forms.RichTextBox rtbPrinter;
        private DevExpress.XtraEditors.SimpleButton btnSelectPrinter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkNotMess;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panelChoiceShop;
        private System.Windows.Forms.ComboBox cmbChoiceShop;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.SimpleButton btnSetShop;
        private System.Windows.Forms.RadioButton rdbSetTBShop;
        private System.Windows.Forms.RadioButton rdbAllTBShop;
        private System.Windows.Forms.Panel panelPddChoiceShop;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraEditors.SimpleButton btnSetPddShop;
        private System.Windows.Forms.RadioButton rdbPddSetMore;
        private System.Windows.Forms.RadioButton rdbPddSetOnly;
        private System.Windows.Forms.ComboBox cmbPddShop;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cbAllJDShop;
        private System.Windows.Forms.ComboBox cmbWJChoiceShop;
        private System.Windows.Forms.Label label16;
    }
}
