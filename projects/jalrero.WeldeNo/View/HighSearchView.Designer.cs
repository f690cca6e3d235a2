// HighSearchView.Designer (this tool's copy after the order query tool's): copied from projects/jalrero.OrderPrint/View/HighSearchView.Designer.cs (the same view of another order tool; no part of this tool holds it) and fitted to this tool.
namespace jalrero.WeldeNo.View
{
    partial class HighSearchView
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
            this.groupBoxStateCondition = new System.Windows.Forms.GroupBox();
            this.cb_d = new System.Windows.Forms.ComboBox();
            this.cb_city = new System.Windows.Forms.ComboBox();
            this.cb_p = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbBillOfLoading = new System.Windows.Forms.ComboBox();
            this.lblBillOfLoading = new DevExpress.XtraEditors.LabelControl();
            this.cmbRemarkColor = new System.Windows.Forms.ComboBox();
            this.lblRemarkColor = new System.Windows.Forms.Label();
            this.cmbEvaluateState = new System.Windows.Forms.ComboBox();
            this.cmbRefundState = new System.Windows.Forms.ComboBox();
            this.lblEvaluateState = new DevExpress.XtraEditors.LabelControl();
            this.lblRefundState = new DevExpress.XtraEditors.LabelControl();
            this.cmbSendPrintState = new System.Windows.Forms.ComboBox();
            this.cmbOrderState = new System.Windows.Forms.ComboBox();
            this.lblSendPrintState = new DevExpress.XtraEditors.LabelControl();
            this.lblOrderState = new DevExpress.XtraEditors.LabelControl();
            this.cmbExpressPrintState = new System.Windows.Forms.ComboBox();
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.lblExpressPrintState = new DevExpress.XtraEditors.LabelControl();
            this.lblPayType = new DevExpress.XtraEditors.LabelControl();
            this.lblSearchShop = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
            this.groupBoxTimeCondition = new System.Windows.Forms.GroupBox();
            this.printEndTimepick = new System.Windows.Forms.DateTimePicker();
            this.printStartTimepick = new System.Windows.Forms.DateTimePicker();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbPrintTime = new System.Windows.Forms.ComboBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.sendEndTimepick = new System.Windows.Forms.DateTimePicker();
            this.orderEndTimepick = new System.Windows.Forms.DateTimePicker();
            this.payEndTimepick = new System.Windows.Forms.DateTimePicker();
            this.sendStartTimepick = new System.Windows.Forms.DateTimePicker();
            this.orderStartTimepick = new System.Windows.Forms.DateTimePicker();
            this.payStartTimepick = new System.Windows.Forms.DateTimePicker();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.lblOrderEndTime = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.lblOrderStartTime = new DevExpress.XtraEditors.LabelControl();
            this.cmbSendTime = new System.Windows.Forms.ComboBox();
            this.cmbPayTime = new System.Windows.Forms.ComboBox();
            this.cmbOrderTime = new System.Windows.Forms.ComboBox();
            this.lblSendTime = new DevExpress.XtraEditors.LabelControl();
            this.lblPayTime = new DevExpress.XtraEditors.LabelControl();
            this.lblOrderTime = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.groupBoxProvinceInfo = new System.Windows.Forms.GroupBox();
            this.flpProvince = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbScanText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txbInfoValue = new System.Windows.Forms.TextBox();
            this.cmbInfoName = new System.Windows.Forms.ComboBox();
            this.groupBoxStateCondition.SuspendLayout();
            this.groupBoxBaseInfo.SuspendLayout();
            this.groupBoxTimeCondition.SuspendLayout();
            this.groupBoxProvinceInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxStateCondition
            // 
            this.groupBoxStateCondition.Controls.Add(this.cb_d);
            this.groupBoxStateCondition.Controls.Add(this.cb_city);
            this.groupBoxStateCondition.Controls.Add(this.cb_p);
            this.groupBoxStateCondition.Controls.Add(this.label28);
            this.groupBoxStateCondition.Controls.Add(this.label27);
            this.groupBoxStateCondition.Controls.Add(this.label25);
            this.groupBoxStateCondition.Controls.Add(this.cmbBillOfLoading);
            this.groupBoxStateCondition.Controls.Add(this.lblBillOfLoading);
            this.groupBoxStateCondition.Controls.Add(this.cmbRemarkColor);
            this.groupBoxStateCondition.Controls.Add(this.lblRemarkColor);
            this.groupBoxStateCondition.Controls.Add(this.cmbEvaluateState);
            this.groupBoxStateCondition.Controls.Add(this.cmbRefundState);
            this.groupBoxStateCondition.Controls.Add(this.lblEvaluateState);
            this.groupBoxStateCondition.Controls.Add(this.lblRefundState);
            this.groupBoxStateCondition.Controls.Add(this.cmbSendPrintState);
            this.groupBoxStateCondition.Controls.Add(this.cmbOrderState);
            this.groupBoxStateCondition.Controls.Add(this.lblSendPrintState);
            this.groupBoxStateCondition.Controls.Add(this.lblOrderState);
            this.groupBoxStateCondition.Controls.Add(this.cmbExpressPrintState);
            this.groupBoxStateCondition.Controls.Add(this.cmbPayType);
            this.groupBoxStateCondition.Controls.Add(this.lblExpressPrintState);
            this.groupBoxStateCondition.Controls.Add(this.lblPayType);
            this.groupBoxStateCondition.Location = new System.Drawing.Point(10, 295);
            this.groupBoxStateCondition.Name = "groupBoxStateCondition";
            this.groupBoxStateCondition.Size = new System.Drawing.Size(719, 126);
            this.groupBoxStateCondition.TabIndex = 0;
            this.groupBoxStateCondition.TabStop = false;
            this.groupBoxStateCondition.Text = "状态条件";
            // 
            // cb_d
            // 
            this.cb_d.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_d.FormattingEnabled = true;
            this.cb_d.Location = new System.Drawing.Point(568, 97);
            this.cb_d.Name = "cb_d";
            this.cb_d.Size = new System.Drawing.Size(137, 20);
            this.cb_d.TabIndex = 53;
            // 
            // cb_city
            // 
            this.cb_city.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_city.FormattingEnabled = true;
            this.cb_city.Location = new System.Drawing.Point(326, 98);
            this.cb_city.Name = "cb_city";
            this.cb_city.Size = new System.Drawing.Size(137, 20);
            this.cb_city.TabIndex = 52;
            this.cb_city.SelectedIndexChanged += new System.EventHandler(this.cb_city_SelectedIndexChanged);
            // 
            // cb_p
            // 
            this.cb_p.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_p.FormattingEnabled = true;
            this.cb_p.Location = new System.Drawing.Point(91, 98);
            this.cb_p.Name = "cb_p";
            this.cb_p.Size = new System.Drawing.Size(137, 20);
            this.cb_p.TabIndex = 51;
            this.cb_p.SelectedIndexChanged += new System.EventHandler(this.cb_p_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(242, 101);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(79, 14);
            this.label28.TabIndex = 50;
            this.label28.Text = "收货人所在市";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 98);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(79, 14);
            this.label27.TabIndex = 48;
            this.label27.Text = "收货人所在省";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(471, 100);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(91, 14);
            this.label25.TabIndex = 49;
            this.label25.Text = "收货人所在地区";
            // 
            // cmbBillOfLoading
            // 
            this.cmbBillOfLoading.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBillOfLoading.FormattingEnabled = true;
            this.cmbBillOfLoading.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbBillOfLoading.Location = new System.Drawing.Point(326, 71);
            this.cmbBillOfLoading.Name = "cmbBillOfLoading";
            this.cmbBillOfLoading.Size = new System.Drawing.Size(137, 20);
            this.cmbBillOfLoading.TabIndex = 47;
            // 
            // lblBillOfLoading
            // 
            this.lblBillOfLoading.Location = new System.Drawing.Point(245, 74);
            this.lblBillOfLoading.Name = "lblBillOfLoading";
            this.lblBillOfLoading.Size = new System.Drawing.Size(72, 14);
            this.lblBillOfLoading.TabIndex = 46;
            this.lblBillOfLoading.Text = "提货打印状态";
            // 
            // cmbRemarkColor
            // 
            this.cmbRemarkColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRemarkColor.FormattingEnabled = true;
            this.cmbRemarkColor.Location = new System.Drawing.Point(91, 71);
            this.cmbRemarkColor.Name = "cmbRemarkColor";
            this.cmbRemarkColor.Size = new System.Drawing.Size(137, 20);
            this.cmbRemarkColor.TabIndex = 45;
            // 
            // lblRemarkColor
            // 
            this.lblRemarkColor.AutoSize = true;
            this.lblRemarkColor.Location = new System.Drawing.Point(30, 74);
            this.lblRemarkColor.Name = "lblRemarkColor";
            this.lblRemarkColor.Size = new System.Drawing.Size(55, 14);
            this.lblRemarkColor.TabIndex = 44;
            this.lblRemarkColor.Text = "备注颜色";
            // 
            // cmbEvaluateState
            // 
            this.cmbEvaluateState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEvaluateState.FormattingEnabled = true;
            this.cmbEvaluateState.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbEvaluateState.Location = new System.Drawing.Point(566, 44);
            this.cmbEvaluateState.Name = "cmbEvaluateState";
            this.cmbEvaluateState.Size = new System.Drawing.Size(137, 20);
            this.cmbEvaluateState.TabIndex = 43;
            // 
            // cmbRefundState
            // 
            this.cmbRefundState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRefundState.FormattingEnabled = true;
            this.cmbRefundState.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbRefundState.Location = new System.Drawing.Point(566, 17);
            this.cmbRefundState.Name = "cmbRefundState";
            this.cmbRefundState.Size = new System.Drawing.Size(137, 20);
            this.cmbRefundState.TabIndex = 42;
            // 
            // lblEvaluateState
            // 
            this.lblEvaluateState.Location = new System.Drawing.Point(509, 47);
            this.lblEvaluateState.Name = "lblEvaluateState";
            this.lblEvaluateState.Size = new System.Drawing.Size(48, 14);
            this.lblEvaluateState.TabIndex = 41;
            this.lblEvaluateState.Text = "评价状态";
            // 
            // lblRefundState
            // 
            this.lblRefundState.Location = new System.Drawing.Point(509, 20);
            this.lblRefundState.Name = "lblRefundState";
            this.lblRefundState.Size = new System.Drawing.Size(48, 14);
            this.lblRefundState.TabIndex = 40;
            this.lblRefundState.Text = "退款状态";
            // 
            // cmbSendPrintState
            // 
            this.cmbSendPrintState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSendPrintState.FormattingEnabled = true;
            this.cmbSendPrintState.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbSendPrintState.Location = new System.Drawing.Point(326, 44);
            this.cmbSendPrintState.Name = "cmbSendPrintState";
            this.cmbSendPrintState.Size = new System.Drawing.Size(137, 20);
            this.cmbSendPrintState.TabIndex = 39;
            // 
            // cmbOrderState
            // 
            this.cmbOrderState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderState.FormattingEnabled = true;
            this.cmbOrderState.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbOrderState.Location = new System.Drawing.Point(326, 17);
            this.cmbOrderState.Name = "cmbOrderState";
            this.cmbOrderState.Size = new System.Drawing.Size(137, 20);
            this.cmbOrderState.TabIndex = 38;
            // 
            // lblSendPrintState
            // 
            this.lblSendPrintState.Location = new System.Drawing.Point(245, 47);
            this.lblSendPrintState.Name = "lblSendPrintState";
            this.lblSendPrintState.Size = new System.Drawing.Size(72, 14);
            this.lblSendPrintState.TabIndex = 37;
            this.lblSendPrintState.Text = "发货打印状态";
            // 
            // lblOrderState
            // 
            this.lblOrderState.Location = new System.Drawing.Point(269, 20);
            this.lblOrderState.Name = "lblOrderState";
            this.lblOrderState.Size = new System.Drawing.Size(48, 14);
            this.lblOrderState.TabIndex = 36;
            this.lblOrderState.Text = "订单状态";
            // 
            // cmbExpressPrintState
            // 
            this.cmbExpressPrintState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressPrintState.FormattingEnabled = true;
            this.cmbExpressPrintState.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbExpressPrintState.Location = new System.Drawing.Point(91, 44);
            this.cmbExpressPrintState.Name = "cmbExpressPrintState";
            this.cmbExpressPrintState.Size = new System.Drawing.Size(137, 20);
            this.cmbExpressPrintState.TabIndex = 35;
            // 
            // cmbPayType
            // 
            this.cmbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbPayType.Location = new System.Drawing.Point(91, 17);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(137, 20);
            this.cmbPayType.TabIndex = 34;
            // 
            // lblExpressPrintState
            // 
            this.lblExpressPrintState.Location = new System.Drawing.Point(13, 47);
            this.lblExpressPrintState.Name = "lblExpressPrintState";
            this.lblExpressPrintState.Size = new System.Drawing.Size(72, 14);
            this.lblExpressPrintState.TabIndex = 1;
            this.lblExpressPrintState.Text = "快递打印状态";
            // 
            // lblPayType
            // 
            this.lblPayType.Location = new System.Drawing.Point(37, 20);
            this.lblPayType.Name = "lblPayType";
            this.lblPayType.Size = new System.Drawing.Size(48, 14);
            this.lblPayType.TabIndex = 0;
            this.lblPayType.Text = "付款方式";
            // 
            // lblSearchShop
            // 
            this.lblSearchShop.Location = new System.Drawing.Point(42, 9);
            this.lblSearchShop.Name = "lblSearchShop";
            this.lblSearchShop.Size = new System.Drawing.Size(48, 14);
            this.lblSearchShop.TabIndex = 1;
            this.lblSearchShop.Text = "查询网店";
            // 
            // groupBoxBaseInfo
            // 
            this.groupBoxBaseInfo.Controls.Add(this.label1);
            this.groupBoxBaseInfo.Controls.Add(this.txbInfoValue);
            this.groupBoxBaseInfo.Controls.Add(this.cmbInfoName);
            this.groupBoxBaseInfo.Location = new System.Drawing.Point(10, 427);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new System.Drawing.Size(317, 111);
            this.groupBoxBaseInfo.TabIndex = 2;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "基本信息";
            // 
            // groupBoxTimeCondition
            // 
            this.groupBoxTimeCondition.Controls.Add(this.printEndTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.printStartTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl1);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl2);
            this.groupBoxTimeCondition.Controls.Add(this.cmbPrintTime);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl3);
            this.groupBoxTimeCondition.Controls.Add(this.sendEndTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.orderEndTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.payEndTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.sendStartTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.orderStartTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.payStartTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl25);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl26);
            this.groupBoxTimeCondition.Controls.Add(this.lblOrderEndTime);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl22);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl23);
            this.groupBoxTimeCondition.Controls.Add(this.lblOrderStartTime);
            this.groupBoxTimeCondition.Controls.Add(this.cmbSendTime);
            this.groupBoxTimeCondition.Controls.Add(this.cmbPayTime);
            this.groupBoxTimeCondition.Controls.Add(this.cmbOrderTime);
            this.groupBoxTimeCondition.Controls.Add(this.lblSendTime);
            this.groupBoxTimeCondition.Controls.Add(this.lblPayTime);
            this.groupBoxTimeCondition.Controls.Add(this.lblOrderTime);
            this.groupBoxTimeCondition.Location = new System.Drawing.Point(10, 170);
            this.groupBoxTimeCondition.Name = "groupBoxTimeCondition";
            this.groupBoxTimeCondition.Size = new System.Drawing.Size(719, 124);
            this.groupBoxTimeCondition.TabIndex = 3;
            this.groupBoxTimeCondition.TabStop = false;
            this.groupBoxTimeCondition.Text = "时间条件";
            // 
            // printEndTimepick
            // 
            this.printEndTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.printEndTimepick.Enabled = false;
            this.printEndTimepick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.printEndTimepick.Location = new System.Drawing.Point(566, 98);
            this.printEndTimepick.Name = "printEndTimepick";
            this.printEndTimepick.Size = new System.Drawing.Size(146, 21);
            this.printEndTimepick.TabIndex = 67;
            // 
            // printStartTimepick
            // 
            this.printStartTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.printStartTimepick.Enabled = false;
            this.printStartTimepick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.printStartTimepick.Location = new System.Drawing.Point(326, 98);
            this.printStartTimepick.Name = "printStartTimepick";
            this.printStartTimepick.Size = new System.Drawing.Size(146, 21);
            this.printStartTimepick.TabIndex = 66;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(509, 101);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 65;
            this.labelControl1.Text = "结束时间";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(269, 101);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 64;
            this.labelControl2.Text = "开始时间";
            // 
            // cmbPrintTime
            // 
            this.cmbPrintTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintTime.FormattingEnabled = true;
            this.cmbPrintTime.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbPrintTime.Location = new System.Drawing.Point(92, 98);
            this.cmbPrintTime.Name = "cmbPrintTime";
            this.cmbPrintTime.Size = new System.Drawing.Size(137, 20);
            this.cmbPrintTime.TabIndex = 63;
            this.cmbPrintTime.SelectedIndexChanged += new System.EventHandler(this.cmbPrintTime_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(2, 101);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(84, 14);
            this.labelControl3.TabIndex = 62;
            this.labelControl3.Text = "快递单打印时间";
            // 
            // sendEndTimepick
            // 
            this.sendEndTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.sendEndTimepick.Enabled = false;
            this.sendEndTimepick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.sendEndTimepick.Location = new System.Drawing.Point(566, 73);
            this.sendEndTimepick.Name = "sendEndTimepick";
            this.sendEndTimepick.Size = new System.Drawing.Size(146, 21);
            this.sendEndTimepick.TabIndex = 55;
            // 
            // orderEndTimepick
            // 
            this.orderEndTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.orderEndTimepick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.orderEndTimepick.Location = new System.Drawing.Point(566, 17);
            this.orderEndTimepick.Name = "orderEndTimepick";
            this.orderEndTimepick.Size = new System.Drawing.Size(146, 21);
            this.orderEndTimepick.TabIndex = 54;
            // 
            // payEndTimepick
            // 
            this.payEndTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.payEndTimepick.Enabled = false;
            this.payEndTimepick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.payEndTimepick.Location = new System.Drawing.Point(566, 44);
            this.payEndTimepick.Name = "payEndTimepick";
            this.payEndTimepick.Size = new System.Drawing.Size(146, 21);
            this.payEndTimepick.TabIndex = 53;
            // 
            // sendStartTimepick
            // 
            this.sendStartTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.sendStartTimepick.Enabled = false;
            this.sendStartTimepick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.sendStartTimepick.Location = new System.Drawing.Point(326, 73);
            this.sendStartTimepick.Name = "sendStartTimepick";
            this.sendStartTimepick.Size = new System.Drawing.Size(146, 21);
            this.sendStartTimepick.TabIndex = 52;
            // 
            // orderStartTimepick
            // 
            this.orderStartTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.orderStartTimepick.Enabled = false;
            this.orderStartTimepick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.orderStartTimepick.Location = new System.Drawing.Point(326, 17);
            this.orderStartTimepick.Name = "orderStartTimepick";
            this.orderStartTimepick.Size = new System.Drawing.Size(146, 21);
            this.orderStartTimepick.TabIndex = 51;
            // 
            // payStartTimepick
            // 
            this.payStartTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.payStartTimepick.Enabled = false;
            this.payStartTimepick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.payStartTimepick.Location = new System.Drawing.Point(326, 44);
            this.payStartTimepick.Name = "payStartTimepick";
            this.payStartTimepick.Size = new System.Drawing.Size(146, 21);
            this.payStartTimepick.TabIndex = 50;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(509, 76);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(48, 14);
            this.labelControl25.TabIndex = 48;
            this.labelControl25.Text = "结束时间";
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(509, 48);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(48, 14);
            this.labelControl26.TabIndex = 47;
            this.labelControl26.Text = "结束时间";
            // 
            // lblOrderEndTime
            // 
            this.lblOrderEndTime.Location = new System.Drawing.Point(509, 21);
            this.lblOrderEndTime.Name = "lblOrderEndTime";
            this.lblOrderEndTime.Size = new System.Drawing.Size(48, 14);
            this.lblOrderEndTime.TabIndex = 46;
            this.lblOrderEndTime.Text = "结束时间";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(269, 76);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(48, 14);
            this.labelControl22.TabIndex = 45;
            this.labelControl22.Text = "开始时间";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(269, 48);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(48, 14);
            this.labelControl23.TabIndex = 44;
            this.labelControl23.Text = "开始时间";
            // 
            // lblOrderStartTime
            // 
            this.lblOrderStartTime.Location = new System.Drawing.Point(269, 21);
            this.lblOrderStartTime.Name = "lblOrderStartTime";
            this.lblOrderStartTime.Size = new System.Drawing.Size(48, 14);
            this.lblOrderStartTime.TabIndex = 43;
            this.lblOrderStartTime.Text = "开始时间";
            // 
            // cmbSendTime
            // 
            this.cmbSendTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSendTime.FormattingEnabled = true;
            this.cmbSendTime.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbSendTime.Location = new System.Drawing.Point(91, 73);
            this.cmbSendTime.Name = "cmbSendTime";
            this.cmbSendTime.Size = new System.Drawing.Size(137, 20);
            this.cmbSendTime.TabIndex = 42;
            this.cmbSendTime.SelectedIndexChanged += new System.EventHandler(this.cmbSendTime_SelectedIndexChanged);
            // 
            // cmbPayTime
            // 
            this.cmbPayTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayTime.FormattingEnabled = true;
            this.cmbPayTime.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbPayTime.Location = new System.Drawing.Point(91, 45);
            this.cmbPayTime.Name = "cmbPayTime";
            this.cmbPayTime.Size = new System.Drawing.Size(137, 20);
            this.cmbPayTime.TabIndex = 41;
            this.cmbPayTime.SelectedIndexChanged += new System.EventHandler(this.cmbPayTime_SelectedIndexChanged);
            // 
            // cmbOrderTime
            // 
            this.cmbOrderTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderTime.FormattingEnabled = true;
            this.cmbOrderTime.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbOrderTime.Location = new System.Drawing.Point(91, 18);
            this.cmbOrderTime.Name = "cmbOrderTime";
            this.cmbOrderTime.Size = new System.Drawing.Size(137, 20);
            this.cmbOrderTime.TabIndex = 40;
            this.cmbOrderTime.SelectedIndexChanged += new System.EventHandler(this.cmbOrderTime_SelectedIndexChanged);
            // 
            // lblSendTime
            // 
            this.lblSendTime.Location = new System.Drawing.Point(37, 76);
            this.lblSendTime.Name = "lblSendTime";
            this.lblSendTime.Size = new System.Drawing.Size(48, 14);
            this.lblSendTime.TabIndex = 8;
            this.lblSendTime.Text = "发货时间";
            // 
            // lblPayTime
            // 
            this.lblPayTime.Location = new System.Drawing.Point(37, 48);
            this.lblPayTime.Name = "lblPayTime";
            this.lblPayTime.Size = new System.Drawing.Size(48, 14);
            this.lblPayTime.TabIndex = 7;
            this.lblPayTime.Text = "付款时间";
            // 
            // lblOrderTime
            // 
            this.lblOrderTime.Location = new System.Drawing.Point(37, 21);
            this.lblOrderTime.Name = "lblOrderTime";
            this.lblOrderTime.Size = new System.Drawing.Size(48, 14);
            this.lblOrderTime.TabIndex = 6;
            this.lblOrderTime.Text = "下单时间";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(537, 545);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(645, 545);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbShop
            // 
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(99, 6);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(137, 22);
            this.cmbShop.TabIndex = 33;
            this.cmbShop.ValueMember = "Value";
            // 
            // groupBoxProvinceInfo
            // 
            this.groupBoxProvinceInfo.Controls.Add(this.flpProvince);
            this.groupBoxProvinceInfo.Location = new System.Drawing.Point(10, 29);
            this.groupBoxProvinceInfo.Name = "groupBoxProvinceInfo";
            this.groupBoxProvinceInfo.Size = new System.Drawing.Size(719, 141);
            this.groupBoxProvinceInfo.TabIndex = 35;
            this.groupBoxProvinceInfo.TabStop = false;
            this.groupBoxProvinceInfo.Text = "省份信息";
            // 
            // flpProvince
            // 
            this.flpProvince.Location = new System.Drawing.Point(6, 15);
            this.flpProvince.Name = "flpProvince";
            this.flpProvince.Size = new System.Drawing.Size(707, 120);
            this.flpProvince.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txbScanText);
            this.groupBox1.Location = new System.Drawing.Point(351, 427);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(378, 111);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "扫码枪查询";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(79, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(173, 12);
            this.label3.TabIndex = 41;
            this.label3.Text = "用扫码枪扫描多个运单号后查询";
            // 
            // txbScanText
            // 
            this.txbScanText.Location = new System.Drawing.Point(6, 31);
            this.txbScanText.Multiline = true;
            this.txbScanText.Name = "txbScanText";
            this.txbScanText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbScanText.Size = new System.Drawing.Size(365, 74);
            this.txbScanText.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.DarkViolet;
            this.label1.Location = new System.Drawing.Point(14, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(245, 12);
            this.label1.TabIndex = 45;
            this.label1.Text = "选择要查询的条件名，并在输入框中输入信息";
            // 
            // txbInfoValue
            // 
            this.txbInfoValue.Location = new System.Drawing.Point(155, 57);
            this.txbInfoValue.Name = "txbInfoValue";
            this.txbInfoValue.Size = new System.Drawing.Size(149, 21);
            this.txbInfoValue.TabIndex = 44;
            // 
            // cmbInfoName
            // 
            this.cmbInfoName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInfoName.FormattingEnabled = true;
            this.cmbInfoName.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbInfoName.Location = new System.Drawing.Point(14, 57);
            this.cmbInfoName.Name = "cmbInfoName";
            this.cmbInfoName.Size = new System.Drawing.Size(121, 20);
            this.cmbInfoName.TabIndex = 43;
            // 
            // HighSearchView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 580);
            this.Controls.Add(this.groupBoxProvinceInfo);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBoxTimeCondition);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblSearchShop);
            this.Controls.Add(this.groupBoxStateCondition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HighSearchView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "高级查询";
            this.groupBoxStateCondition.ResumeLayout(false);
            this.groupBoxStateCondition.PerformLayout();
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            this.groupBoxTimeCondition.ResumeLayout(false);
            this.groupBoxTimeCondition.PerformLayout();
            this.groupBoxProvinceInfo.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxStateCondition;
        private DevExpress.XtraEditors.LabelControl lblSearchShop;
        private System.Windows.Forms.GroupBox groupBoxBaseInfo;
        private System.Windows.Forms.GroupBox groupBoxTimeCondition;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.LabelControl lblExpressPrintState;
        private DevExpress.XtraEditors.LabelControl lblPayType;
        private System.Windows.Forms.ComboBox cmbPayType;
        private System.Windows.Forms.ComboBox cmbExpressPrintState;
        private System.Windows.Forms.ComboBox cmbEvaluateState;
        private System.Windows.Forms.ComboBox cmbRefundState;
        private DevExpress.XtraEditors.LabelControl lblEvaluateState;
        private DevExpress.XtraEditors.LabelControl lblRefundState;
        private System.Windows.Forms.ComboBox cmbSendPrintState;
        private System.Windows.Forms.ComboBox cmbOrderState;
        private DevExpress.XtraEditors.LabelControl lblSendPrintState;
        private DevExpress.XtraEditors.LabelControl lblOrderState;
        private DevExpress.XtraEditors.LabelControl lblSendTime;
        private DevExpress.XtraEditors.LabelControl lblPayTime;
        private DevExpress.XtraEditors.LabelControl lblOrderTime;
        private System.Windows.Forms.ComboBox cmbSendTime;
        private System.Windows.Forms.ComboBox cmbPayTime;
        private System.Windows.Forms.ComboBox cmbOrderTime;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl lblOrderStartTime;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl lblOrderEndTime;
        private System.Windows.Forms.DateTimePicker orderStartTimepick;
        private System.Windows.Forms.DateTimePicker payStartTimepick;
        private System.Windows.Forms.DateTimePicker sendStartTimepick;
        private System.Windows.Forms.DateTimePicker sendEndTimepick;
        private System.Windows.Forms.DateTimePicker orderEndTimepick;
        private System.Windows.Forms.DateTimePicker payEndTimepick;
        private System.Windows.Forms.ComboBox cmbRemarkColor;
        private System.Windows.Forms.Label lblRemarkColor;
        private System.Windows.Forms.ComboBox cmbBillOfLoading;
        private DevExpress.XtraEditors.LabelControl lblBillOfLoading;
        private System.Windows.Forms.ComboBox cb_d;
        private System.Windows.Forms.ComboBox cb_city;
        private System.Windows.Forms.ComboBox cb_p;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DateTimePicker printEndTimepick;
        private System.Windows.Forms.DateTimePicker printStartTimepick;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ComboBox cmbPrintTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.GroupBox groupBoxProvinceInfo;
        private System.Windows.Forms.FlowLayoutPanel flpProvince;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbScanText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbInfoValue;
        private System.Windows.Forms.ComboBox cmbInfoName;
    }
}
