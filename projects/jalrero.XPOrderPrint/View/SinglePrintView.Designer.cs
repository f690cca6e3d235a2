namespace jalrero.XPOrderPrint.View
{
    partial class SinglePrintView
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
            this.dgvPrintInfo = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.cmbShip = new System.Windows.Forms.ComboBox();
            this.lblShipTmp = new System.Windows.Forms.Label();
            this.cmbPrinter = new System.Windows.Forms.ComboBox();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.panelLoation = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTBLocation = new System.Windows.Forms.ComboBox();
            this.cmbLRLocation = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTB = new System.Windows.Forms.TextBox();
            this.txtLR = new System.Windows.Forms.TextBox();
            this.btnPrintView = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetContent = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.panelLoation.SuspendLayout();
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
            this.Sys,
            this.shop,
            this.orderCode,
            this.productName,
            this.logisticsCompany,
            this.logisticsNo});
            this.dgvPrintInfo.Location = new System.Drawing.Point(-1, -1);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(642, 240);
            this.dgvPrintInfo.TabIndex = 2;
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
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Width = 55;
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(71, 300);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 14);
            this.label5.TabIndex = 22;
            this.label5.Text = "*";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(71, 265);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(14, 14);
            this.lblTip.TabIndex = 21;
            this.lblTip.Text = "*";
            // 
            // cmbShip
            // 
            this.cmbShip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShip.FormattingEnabled = true;
            this.cmbShip.Location = new System.Drawing.Point(87, 294);
            this.cmbShip.Name = "cmbShip";
            this.cmbShip.Size = new System.Drawing.Size(253, 20);
            this.cmbShip.TabIndex = 20;
            // 
            // lblShipTmp
            // 
            this.lblShipTmp.AutoSize = true;
            this.lblShipTmp.Location = new System.Drawing.Point(7, 297);
            this.lblShipTmp.Name = "lblShipTmp";
            this.lblShipTmp.Size = new System.Drawing.Size(67, 14);
            this.lblShipTmp.TabIndex = 19;
            this.lblShipTmp.Text = "物流承运商";
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinter.FormattingEnabled = true;
            this.cmbPrinter.Location = new System.Drawing.Point(87, 259);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new System.Drawing.Size(253, 20);
            this.cmbPrinter.TabIndex = 18;
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(31, 262);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(43, 14);
            this.lblPrinter.TabIndex = 17;
            this.lblPrinter.Text = "打印机";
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
            this.panelLoation.Location = new System.Drawing.Point(10, 328);
            this.panelLoation.Name = "panelLoation";
            this.panelLoation.Size = new System.Drawing.Size(466, 38);
            this.panelLoation.TabIndex = 23;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 5);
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
            this.cmbTBLocation.Location = new System.Drawing.Point(263, 3);
            this.cmbTBLocation.Name = "cmbTBLocation";
            this.cmbTBLocation.Size = new System.Drawing.Size(81, 20);
            this.cmbTBLocation.TabIndex = 26;
            // 
            // cmbLRLocation
            // 
            this.cmbLRLocation.FormattingEnabled = true;
            this.cmbLRLocation.Items.AddRange(new object[] {
            "左偏移",
            "右偏移"});
            this.cmbLRLocation.Location = new System.Drawing.Point(68, 2);
            this.cmbLRLocation.Name = "cmbLRLocation";
            this.cmbLRLocation.Size = new System.Drawing.Size(69, 20);
            this.cmbLRLocation.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.AutoEllipsis = true;
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(424, 5);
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
            this.label10.Location = new System.Drawing.Point(225, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 17);
            this.label10.TabIndex = 24;
            this.label10.Text = "毫米";
            // 
            // txtTB
            // 
            this.txtTB.Location = new System.Drawing.Point(350, 3);
            this.txtTB.Name = "txtTB";
            this.txtTB.Size = new System.Drawing.Size(73, 21);
            this.txtTB.TabIndex = 22;
            this.txtTB.Text = "0";
            // 
            // txtLR
            // 
            this.txtLR.Location = new System.Drawing.Point(141, 2);
            this.txtLR.Name = "txtLR";
            this.txtLR.Size = new System.Drawing.Size(84, 21);
            this.txtLR.TabIndex = 21;
            this.txtLR.Text = "0";
            // 
            // btnPrintView
            // 
            this.btnPrintView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintView.Location = new System.Drawing.Point(354, 401);
            this.btnPrintView.Name = "btnPrintView";
            this.btnPrintView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintView.TabIndex = 26;
            this.btnPrintView.Text = "预览首张";
            this.btnPrintView.Click += new System.EventHandler(this.btnPrintView_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(543, 401);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 25;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(448, 401);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 26);
            this.btnPrint.TabIndex = 24;
            this.btnPrint.Text = "立即打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSetContent
            // 
            this.btnSetContent.Location = new System.Drawing.Point(491, 331);
            this.btnSetContent.Name = "btnSetContent";
            this.btnSetContent.Size = new System.Drawing.Size(95, 23);
            this.btnSetContent.TabIndex = 62;
            this.btnSetContent.Text = "设置商品信息";
            this.btnSetContent.Click += new System.EventHandler(this.btnSetContent_Click);
            // 
            // SinglePrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 448);
            this.Controls.Add(this.btnSetContent);
            this.Controls.Add(this.btnPrintView);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.panelLoation);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.cmbShip);
            this.Controls.Add(this.lblShipTmp);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.dgvPrintInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SinglePrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订单打印";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.panelLoation.ResumeLayout(false);
            this.panelLoation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dgvPrintInfo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.ComboBox cmbShip;
        private System.Windows.Forms.Label lblShipTmp;
        private System.Windows.Forms.ComboBox cmbPrinter;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.Panel panelLoation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbTBLocation;
        private System.Windows.Forms.ComboBox cmbLRLocation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTB;
        private System.Windows.Forms.TextBox txtLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private DevExpress.XtraEditors.SimpleButton btnPrintView;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnSetContent;
    }
}
