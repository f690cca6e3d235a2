// LogisticsPluralityPrintView: no part of this tool holds it; written after the Taobao order tool's LogisticsPluralityPrintView (projects/jalrero.OrderPrint/View/LogisticsPluralityPrintView.Designer.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.View
{
    partial class LogisticsPluralityPrintView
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chooseSalerView2 = new ChooseSalerView();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintView = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkAllFalse = new System.Windows.Forms.LinkLabel();
            this.linkReverse = new System.Windows.Forms.LinkLabel();
            this.linkAll = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSetPrint = new DevExpress.XtraEditors.SimpleButton();
            this.dgvPrintInfo = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.Logisticsprinttmpid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetPrint = new System.Windows.Forms.DataGridViewLinkColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Logisticscompanyid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chooseSalerView2);
            this.groupBox1.Location = new System.Drawing.Point(10, 390);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 120);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // chooseSalerView2
            // 
            this.chooseSalerView2.Location = new System.Drawing.Point(21, 31);
            this.chooseSalerView2.Name = "chooseSalerView2";
            this.chooseSalerView2.Presenter = null;
            this.chooseSalerView2.Size = new System.Drawing.Size(716, 67);
            this.chooseSalerView2.TabIndex = 0;
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(757, 526);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 14;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(660, 526);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 26);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "立即打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintView
            // 
            this.btnPrintView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintView.Location = new System.Drawing.Point(560, 526);
            this.btnPrintView.Name = "btnPrintView";
            this.btnPrintView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintView.TabIndex = 15;
            this.btnPrintView.Text = "打印预览";
            this.btnPrintView.Click += new System.EventHandler(this.btnPrintView_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(7, 531);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(175, 14);
            this.linkLabel1.TabIndex = 16;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "切换到单台打印机同时打印模式";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkAllFalse
            // 
            this.linkAllFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAllFalse.AutoSize = true;
            this.linkAllFalse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAllFalse.Location = new System.Drawing.Point(85, 362);
            this.linkAllFalse.Name = "linkAllFalse";
            this.linkAllFalse.Size = new System.Drawing.Size(43, 14);
            this.linkAllFalse.TabIndex = 32;
            this.linkAllFalse.TabStop = true;
            this.linkAllFalse.Text = "全不选";
            this.linkAllFalse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAllFalse_LinkClicked);
            // 
            // linkReverse
            // 
            this.linkReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkReverse.AutoSize = true;
            this.linkReverse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkReverse.Location = new System.Drawing.Point(49, 362);
            this.linkReverse.Name = "linkReverse";
            this.linkReverse.Size = new System.Drawing.Size(31, 14);
            this.linkReverse.TabIndex = 31;
            this.linkReverse.TabStop = true;
            this.linkReverse.Text = "反选";
            this.linkReverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReverse_LinkClicked);
            // 
            // linkAll
            // 
            this.linkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAll.AutoSize = true;
            this.linkAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAll.Location = new System.Drawing.Point(13, 362);
            this.linkAll.Name = "linkAll";
            this.linkAll.Size = new System.Drawing.Size(31, 14);
            this.linkAll.TabIndex = 30;
            this.linkAll.TabStop = true;
            this.linkAll.Text = "全选";
            this.linkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAll_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 14);
            this.label1.TabIndex = 33;
            this.label1.Text = "打印信息设置";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(98, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(319, 14);
            this.label3.TabIndex = 59;
            this.label3.Text = "打印快递单前，请先为订单设置好打印机和快递模版等信息";
            // 
            // btnSetPrint
            // 
            this.btnSetPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetPrint.Location = new System.Drawing.Point(423, 4);
            this.btnSetPrint.Name = "btnSetPrint";
            this.btnSetPrint.Size = new System.Drawing.Size(117, 26);
            this.btnSetPrint.TabIndex = 61;
            this.btnSetPrint.Text = "批量设置打印信息";
            this.btnSetPrint.Click += new System.EventHandler(this.btnSetPrint_Click);
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvPrintInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrintInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrintInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintInfo.CheckBoxColumnVisible = true;
            this.dgvPrintInfo.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPrintInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Logisticsprinttmpid,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.SetPrint,
            this.buyerNick,
            this.printer,
            this.logisticsCompany,
            this.logisticsNo,
            this.Logisticscompanyid,
            this.isLogisticsPrinted,
            this.productName});
            this.dgvPrintInfo.DispalyTotalInfo = true;
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 37);
            this.dgvPrintInfo.Margin = new System.Windows.Forms.Padding(2);
            this.dgvPrintInfo.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersWidth = 50;
            this.dgvPrintInfo.RowTemplate.Height = 18;
            this.dgvPrintInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(831, 311);
            this.dgvPrintInfo.TabIndex = 62;
            this.dgvPrintInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPrintInfo_CellMouseDown);
            // 
            // Logisticsprinttmpid
            // 
            this.Logisticsprinttmpid.HeaderText = "Logisticsprinttmpid";
            this.Logisticsprinttmpid.Name = "Logisticsprinttmpid";
            this.Logisticsprinttmpid.ReadOnly = true;
            this.Logisticsprinttmpid.Visible = false;
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Sys.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Sys.Width = 55;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Width = 85;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            // 
            // SetPrint
            // 
            this.SetPrint.HeaderText = "设置打印信息";
            this.SetPrint.Name = "SetPrint";
            this.SetPrint.ReadOnly = true;
            this.SetPrint.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SetPrint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SetPrint.Width = 95;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 85;
            // 
            // printer
            // 
            this.printer.HeaderText = "打印机";
            this.printer.Name = "printer";
            this.printer.ReadOnly = true;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            // 
            // Logisticscompanyid
            // 
            this.Logisticscompanyid.HeaderText = "Logisticscompanyid";
            this.Logisticscompanyid.Name = "Logisticscompanyid";
            this.Logisticscompanyid.ReadOnly = true;
            this.Logisticscompanyid.Visible = false;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 90;
            // 
            // productName
            // 
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // LogisticsPluralityPrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 563);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.btnSetPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkAllFalse);
            this.Controls.Add(this.linkReverse);
            this.Controls.Add(this.linkAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPrintView);
            this.Controls.Add(this.linkLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogisticsPluralityPrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印快递单（多台打印机）";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnPrintView;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkAllFalse;
        private System.Windows.Forms.LinkLabel linkReverse;
        private System.Windows.Forms.LinkLabel linkAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnSetPrint;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvPrintInfo;
        private ChooseSalerView chooseSalerView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Logisticsprinttmpid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewLinkColumn SetPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn printer;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Logisticscompanyid;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
    }
}
