namespace jalrero.PDDOrderPrint.View
{
    partial class ScanCodeSendItemView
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle logisticsCompanyCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle logisticsNoCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.shopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isDelete = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Errors = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productNums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.del = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lbCannotSend = new System.Windows.Forms.Label();
            this.lblMes = new System.Windows.Forms.Label();
            this.lbResult = new System.Windows.Forms.Label();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.txtLogisticNo = new System.Windows.Forms.TextBox();
            this.lbMatchOrderTips = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrders.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.shopId,
            this.orderId,
            this.stateId,
            this.logisticsType,
            this.isDelete,
            this.sort,
            this.Sys,
            this.shop,
            this.orderCode,
            this.state,
            this.Errors,
            this.logisticsCompany,
            this.logisticsNo,
            this.productName,
            this.buyerNick,
            this.receiverName,
            this.isLogisticsPrinted,
            this.productNums,
            this.del});
            this.dgvOrders.Location = new System.Drawing.Point(10, 35);
            this.dgvOrders.MultiSelect = false;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowTemplate.Height = 23;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(829, 399);
            this.dgvOrders.TabIndex = 1;
            this.dgvOrders.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDown);
            // 
            // shopId
            // 
            this.shopId.HeaderText = "店铺Id";
            this.shopId.Name = "shopId";
            this.shopId.Visible = false;
            // 
            // orderId
            // 
            this.orderId.HeaderText = "订单Id";
            this.orderId.Name = "orderId";
            this.orderId.Visible = false;
            // 
            // stateId
            // 
            this.stateId.HeaderText = "状态Id";
            this.stateId.Name = "stateId";
            this.stateId.Visible = false;
            // 
            // logisticsType
            // 
            this.logisticsType.HeaderText = "快递公司类型";
            this.logisticsType.Name = "logisticsType";
            this.logisticsType.ReadOnly = true;
            this.logisticsType.Visible = false;
            // 
            // isDelete
            // 
            this.isDelete.HeaderText = "是否作废";
            this.isDelete.Name = "isDelete";
            this.isDelete.Visible = false;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Width = 60;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Width = 45;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 65;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 85;
            // 
            // state
            // 
            this.state.HeaderText = "订单状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            this.state.Width = 110;
            // 
            // Errors
            // 
            this.Errors.HeaderText = "错误信息";
            this.Errors.Name = "Errors";
            this.Errors.ReadOnly = true;
            this.Errors.Visible = false;
            // 
            // logisticsCompany
            // 
            logisticsCompanyCellStyle.BackColor = System.Drawing.Color.White;
            this.logisticsCompany.DefaultCellStyle = logisticsCompanyCellStyle;
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            this.logisticsCompany.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.logisticsCompany.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.logisticsCompany.Width = 115;
            // 
            // logisticsNo
            // 
            logisticsNoCellStyle.BackColor = System.Drawing.Color.White;
            this.logisticsNo.DefaultCellStyle = logisticsNoCellStyle;
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.Width = 115;
            // 
            // productName
            // 
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            this.productName.Width = 83;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 85;
            // 
            // receiverName
            // 
            this.receiverName.HeaderText = "收货人";
            this.receiverName.Name = "receiverName";
            this.receiverName.ReadOnly = true;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 85;
            // 
            // productNums
            // 
            this.productNums.HeaderText = "商品数量";
            this.productNums.Name = "productNums";
            this.productNums.Width = 105;
            // 
            // del
            // 
            this.del.HeaderText = "";
            this.del.Name = "del";
            this.del.Width = 85;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(764, 456);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbCannotSend
            // 
            this.lbCannotSend.AutoSize = true;
            this.lbCannotSend.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCannotSend.ForeColor = System.Drawing.Color.Blue;
            this.lbCannotSend.Location = new System.Drawing.Point(10, 442);
            this.lbCannotSend.Name = "lbCannotSend";
            this.lbCannotSend.Size = new System.Drawing.Size(158, 14);
            this.lbCannotSend.TabIndex = 7;
            this.lbCannotSend.Text = "共有5条订单不符合批量发货";
            // 
            // lblMes
            // 
            this.lblMes.AutoSize = true;
            this.lblMes.ForeColor = System.Drawing.Color.Blue;
            this.lblMes.Location = new System.Drawing.Point(12, 507);
            this.lblMes.Name = "lblMes";
            this.lblMes.Size = new System.Drawing.Size(0, 14);
            this.lblMes.TabIndex = 8;
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.ForeColor = System.Drawing.Color.Blue;
            this.lbResult.Location = new System.Drawing.Point(10, 465);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(165, 14);
            this.lbResult.TabIndex = 9;
            this.lbResult.Text = "总共5条订单待发货，成功3条";
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(10, 11);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(91, 14);
            this.lblPrinter.TabIndex = 10;
            this.lblPrinter.Text = "扫描输入运单号";
            // 
            // txtLogisticNo
            // 
            this.txtLogisticNo.Location = new System.Drawing.Point(108, 8);
            this.txtLogisticNo.Name = "txtLogisticNo";
            this.txtLogisticNo.Size = new System.Drawing.Size(163, 21);
            this.txtLogisticNo.TabIndex = 15;
            this.txtLogisticNo.TextChanged += new System.EventHandler(this.txtLogisticNo_TextChanged);
            this.txtLogisticNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLogisticNo_KeyDown);
            // 
            // lbMatchOrderTips
            // 
            this.lbMatchOrderTips.AutoSize = true;
            this.lbMatchOrderTips.ForeColor = System.Drawing.Color.DarkViolet;
            this.lbMatchOrderTips.Location = new System.Drawing.Point(284, 11);
            this.lbMatchOrderTips.Name = "lbMatchOrderTips";
            this.lbMatchOrderTips.Size = new System.Drawing.Size(199, 14);
            this.lbMatchOrderTips.TabIndex = 17;
            this.lbMatchOrderTips.Text = "可将运单号匹配的订单添加到列表中";
            // 
            // ScanCodeSendItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 494);
            this.Controls.Add(this.lbMatchOrderTips);
            this.Controls.Add(this.txtLogisticNo);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.lblMes);
            this.Controls.Add(this.lbCannotSend);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgvOrders);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanCodeSendItemView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "扫描发货";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanCodeSendItemView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvOrders;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label lbCannotSend;
        private System.Windows.Forms.Label lblMes;
        private System.Windows.Forms.Label lbResult;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.TextBox txtLogisticNo;
        private System.Windows.Forms.Label lbMatchOrderTips;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateId;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsType;
        private System.Windows.Forms.DataGridViewTextBoxColumn isDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn Errors;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverName;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;
        private System.Windows.Forms.DataGridViewTextBoxColumn productNums;
        private System.Windows.Forms.DataGridViewLinkColumn del;
    }
}
