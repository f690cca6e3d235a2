namespace jalrero.AliC2MOrderPrint.View
{
    partial class BillOrderExpressCheckView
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbExpressState = new System.Windows.Forms.ComboBox();
            this.lblMes1 = new System.Windows.Forms.Label();
            this.lblMes = new System.Windows.Forms.Label();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.复制运单号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制订单编号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvOrders = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.orderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompanyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommittedDeliveryTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExrepressState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Errors = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.del = new System.Windows.Forms.DataGridViewLinkColumn();
            this.cmbCommittedDeliveryTime = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAutoCheck = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "物流状态";
            // 
            // cmbExpressState
            // 
            this.cmbExpressState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressState.FormattingEnabled = true;
            this.cmbExpressState.Location = new System.Drawing.Point(64, 9);
            this.cmbExpressState.Name = "cmbExpressState";
            this.cmbExpressState.Size = new System.Drawing.Size(121, 20);
            this.cmbExpressState.TabIndex = 4;
            // 
            // lblMes1
            // 
            this.lblMes1.AutoSize = true;
            this.lblMes1.ForeColor = System.Drawing.Color.Blue;
            this.lblMes1.Location = new System.Drawing.Point(12, 529);
            this.lblMes1.Name = "lblMes1";
            this.lblMes1.Size = new System.Drawing.Size(165, 14);
            this.lblMes1.TabIndex = 67;
            this.lblMes1.Text = "总共5条订单待发货，成功3条";
            // 
            // lblMes
            // 
            this.lblMes.AutoSize = true;
            this.lblMes.ForeColor = System.Drawing.Color.Blue;
            this.lblMes.Location = new System.Drawing.Point(17, 515);
            this.lblMes.Name = "lblMes";
            this.lblMes.Size = new System.Drawing.Size(0, 14);
            this.lblMes.TabIndex = 66;
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.renrafenProgressBar.Location = new System.Drawing.Point(3, 447);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(954, 70);
            this.renrafenProgressBar.TabIndex = 64;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSend.Location = new System.Drawing.Point(749, 540);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(81, 23);
            this.btnSend.TabIndex = 62;
            this.btnSend.Text = "发货";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btRefresh.Location = new System.Drawing.Point(461, 6);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(124, 23);
            this.btRefresh.TabIndex = 68;
            this.btRefresh.Text = "物流状态检测";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(852, 540);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 23);
            this.btnCancel.TabIndex = 70;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage.Location = new System.Drawing.Point(12, 430);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(129, 14);
            this.lblMessage.TabIndex = 71;
            this.lblMessage.Text = "总共5条订单，3条符合";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制运单号ToolStripMenuItem,
            this.复制订单编号ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 48);
            // 
            // 复制运单号ToolStripMenuItem
            // 
            this.复制运单号ToolStripMenuItem.Name = "复制运单号ToolStripMenuItem";
            this.复制运单号ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.复制运单号ToolStripMenuItem.Text = "复制运单号";
            this.复制运单号ToolStripMenuItem.Click += new System.EventHandler(this.复制运单号ToolStripMenuItem_Click);
            // 
            // 复制订单编号ToolStripMenuItem
            // 
            this.复制订单编号ToolStripMenuItem.Name = "复制订单编号ToolStripMenuItem";
            this.复制订单编号ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.复制订单编号ToolStripMenuItem.Text = "复制订单编号";
            this.复制订单编号ToolStripMenuItem.Click += new System.EventHandler(this.复制订单编号ToolStripMenuItem_Click);
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            alternatingRowStyle.BackColor = System.Drawing.SystemColors.Info;
            this.dgvOrders.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgvOrders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvOrders.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOrders.CheckBoxColumnVisible = true;
            this.dgvOrders.CheckedChangedWithRowSelected = true;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrders.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.orderId,
            this.logisticsCompanyId,
            this.logisticsType,
            this.shopId,
            this.stateId,
            this.shop,
            this.orderCode,
            this.CommittedDeliveryTime,
            this.ExrepressState,
            this.state,
            this.Errors,
            this.logisticsCompany,
            this.logisticsNo,
            this.receiverName,
            this.isLogisticsPrinted,
            this.del});
            this.dgvOrders.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvOrders.DispalyTotalInfo = true;
            this.dgvOrders.Location = new System.Drawing.Point(6, 34);
            this.dgvOrders.Margin = new System.Windows.Forms.Padding(2);
            this.dgvOrders.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.RowHeadersWidth = 50;
            this.dgvOrders.RowTemplate.Height = 18;
            this.dgvOrders.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(951, 394);
            this.dgvOrders.TabIndex = 72;
            this.dgvOrders.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDown);
            // 
            // orderId
            // 
            this.orderId.HeaderText = "orderId ";
            this.orderId.Name = "orderId";
            this.orderId.ReadOnly = true;
            this.orderId.Visible = false;
            // 
            // logisticsCompanyId
            // 
            this.logisticsCompanyId.HeaderText = "logisticsCompanyId";
            this.logisticsCompanyId.Name = "logisticsCompanyId";
            this.logisticsCompanyId.ReadOnly = true;
            this.logisticsCompanyId.Visible = false;
            // 
            // logisticsType
            // 
            this.logisticsType.HeaderText = "logisticsType";
            this.logisticsType.Name = "logisticsType";
            this.logisticsType.ReadOnly = true;
            this.logisticsType.Visible = false;
            // 
            // shopId
            // 
            this.shopId.HeaderText = "shopId";
            this.shopId.Name = "shopId";
            this.shopId.ReadOnly = true;
            this.shopId.Visible = false;
            // 
            // stateId
            // 
            this.stateId.HeaderText = "stateId";
            this.stateId.Name = "stateId";
            this.stateId.ReadOnly = true;
            this.stateId.Visible = false;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            // 
            // CommittedDeliveryTime
            // 
            this.CommittedDeliveryTime.HeaderText = "承诺发货时间";
            this.CommittedDeliveryTime.Name = "CommittedDeliveryTime";
            this.CommittedDeliveryTime.ReadOnly = true;
            // 
            // ExrepressState
            // 
            this.ExrepressState.HeaderText = "物流状态";
            this.ExrepressState.Name = "ExrepressState";
            this.ExrepressState.ReadOnly = true;
            // 
            // state
            // 
            this.state.HeaderText = "发货状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            // 
            // Errors
            // 
            this.Errors.HeaderText = "错误信息";
            this.Errors.Name = "Errors";
            this.Errors.ReadOnly = true;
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
            // receiverName
            // 
            this.receiverName.HeaderText = "收货人 ";
            this.receiverName.Name = "receiverName";
            this.receiverName.ReadOnly = true;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            // 
            // del
            // 
            this.del.HeaderText = "";
            this.del.Name = "del";
            this.del.ReadOnly = true;
            // 
            // cmbCommittedDeliveryTime
            // 
            this.cmbCommittedDeliveryTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommittedDeliveryTime.FormattingEnabled = true;
            this.cmbCommittedDeliveryTime.Location = new System.Drawing.Point(298, 9);
            this.cmbCommittedDeliveryTime.Name = "cmbCommittedDeliveryTime";
            this.cmbCommittedDeliveryTime.Size = new System.Drawing.Size(121, 20);
            this.cmbCommittedDeliveryTime.TabIndex = 74;
            this.cmbCommittedDeliveryTime.SelectedIndexChanged += new System.EventHandler(this.cmbCommittedDeliveryTime_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(213, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 14);
            this.label2.TabIndex = 73;
            this.label2.Text = "承诺发货时间";
            // 
            // chkAutoCheck
            // 
            this.chkAutoCheck.AutoSize = true;
            this.chkAutoCheck.Enabled = false;
            this.chkAutoCheck.Location = new System.Drawing.Point(615, 11);
            this.chkAutoCheck.Name = "chkAutoCheck";
            this.chkAutoCheck.Size = new System.Drawing.Size(302, 18);
            this.chkAutoCheck.TabIndex = 93;
            this.chkAutoCheck.Text = "启动后台自动查询功能（每三个小时自动轮询一次）";
            this.chkAutoCheck.UseVisualStyleBackColor = true;
            this.chkAutoCheck.Visible = false;
            this.chkAutoCheck.CheckedChanged += new System.EventHandler(this.chkAutoCheck_CheckedChanged);
            // 
            // BillOrderExpressCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 575);
            this.Controls.Add(this.chkAutoCheck);
            this.Controls.Add(this.cmbCommittedDeliveryTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvOrders);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.lblMes1);
            this.Controls.Add(this.lblMes);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.cmbExpressState);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillOrderExpressCheckView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订单预发货检测";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BillOrderExpressCheckView_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbExpressState;
        private System.Windows.Forms.Label lblMes1;
        private System.Windows.Forms.Label lblMes;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 复制运单号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制订单编号ToolStripMenuItem;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvOrders;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompanyId;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsType;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateId;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommittedDeliveryTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExrepressState;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn Errors;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverName;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;
        private System.Windows.Forms.DataGridViewLinkColumn del;
        private System.Windows.Forms.ComboBox cmbCommittedDeliveryTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkAutoCheck;
    }
}
