// BillOrderExpressSearchView.Designer: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// BillOrderExpressSearchView: no part of this tool holds it; written after the Pinduoduo order tool's BillOrderExpressSearchView (projects/jalrero.PDDOrderPrint/View/BillOrderExpressSearchView.Designer.cs), in this tool's namespace.
namespace jalrero.KSOrderPrint.View
{
    partial class BillOrderExpressSearchView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvOrders = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.logisticsCompanyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExpressState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExpressUnusaulState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExpressMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.search = new System.Windows.Forms.DataGridViewLinkColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.复制运单号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制订单编号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.cmbExpressUnusualState = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmb3 = new System.Windows.Forms.ComboBox();
            this.cmb2 = new System.Windows.Forms.ComboBox();
            this.cmb1 = new System.Windows.Forms.ComboBox();
            this.chkAutoSearch = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvOrders.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrders.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOrders.CheckBoxColumnVisible = true;
            this.dgvOrders.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.logisticsCompanyId,
            this.shopId,
            this.shop,
            this.orderCode,
            this.logisticsCompany,
            this.logisticsNo,
            this.ExpressState,
            this.ExpressUnusaulState,
            this.ExpressMessage,
            this.search});
            this.dgvOrders.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvOrders.DispalyTotalInfo = true;
            this.dgvOrders.Location = new System.Drawing.Point(5, 211);
            this.dgvOrders.Margin = new System.Windows.Forms.Padding(2);
            this.dgvOrders.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.RowHeadersWidth = 50;
            this.dgvOrders.RowTemplate.Height = 18;
            this.dgvOrders.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(845, 325);
            this.dgvOrders.TabIndex = 76;
            this.dgvOrders.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDown);
            // 
            // logisticsCompanyId
            // 
            this.logisticsCompanyId.HeaderText = "logisticsCompanyId";
            this.logisticsCompanyId.Name = "logisticsCompanyId";
            this.logisticsCompanyId.ReadOnly = true;
            this.logisticsCompanyId.Visible = false;
            // 
            // shopId
            // 
            this.shopId.HeaderText = "shopId";
            this.shopId.Name = "shopId";
            this.shopId.ReadOnly = true;
            this.shopId.Visible = false;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Width = 75;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            this.logisticsCompany.Width = 75;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Width = 75;
            // 
            // ExpressState
            // 
            this.ExpressState.HeaderText = "物流状态";
            this.ExpressState.Name = "ExpressState";
            this.ExpressState.ReadOnly = true;
            // 
            // ExpressUnusaulState
            // 
            this.ExpressUnusaulState.HeaderText = "异常状态";
            this.ExpressUnusaulState.Name = "ExpressUnusaulState";
            this.ExpressUnusaulState.ReadOnly = true;
            // 
            // ExpressMessage
            // 
            this.ExpressMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ExpressMessage.HeaderText = "物流信息";
            this.ExpressMessage.Name = "ExpressMessage";
            this.ExpressMessage.ReadOnly = true;
            // 
            // search
            // 
            this.search.HeaderText = "";
            this.search.Name = "search";
            this.search.ReadOnly = true;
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
            // btRefresh
            // 
            this.btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefresh.Location = new System.Drawing.Point(234, 180);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(124, 26);
            this.btRefresh.TabIndex = 75;
            this.btRefresh.Text = "物流信息查询";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // cmbExpressUnusualState
            // 
            this.cmbExpressUnusualState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressUnusualState.FormattingEnabled = true;
            this.cmbExpressUnusualState.Location = new System.Drawing.Point(90, 183);
            this.cmbExpressUnusualState.Name = "cmbExpressUnusualState";
            this.cmbExpressUnusualState.Size = new System.Drawing.Size(121, 20);
            this.cmbExpressUnusualState.TabIndex = 74;
            this.cmbExpressUnusualState.SelectedIndexChanged += new System.EventHandler(this.cmbExpressUnusualState_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 186);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 14);
            this.label1.TabIndex = 73;
            this.label1.Text = "物流异常状态";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 77;
            this.label2.Text = "退回件：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(453, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 14);
            this.label3.TabIndex = 78;
            this.label3.Text = "疑难件：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(510, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(127, 14);
            this.label4.TabIndex = 79;
            this.label4.Text = "货物寄送过程出了问题";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(75, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(331, 14);
            this.label5.TabIndex = 80;
            this.label5.Text = "即货物由于用户拒签、超区等原因退回，而且发件人已经签收";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 14);
            this.label6.TabIndex = 81;
            this.label6.Text = "异常件：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(76, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 14);
            this.label7.TabIndex = 82;
            this.label7.Text = "发货超过";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(190, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(187, 14);
            this.label8.TabIndex = 84;
            this.label8.Text = "小时，无物流信息，判断为异常件";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(190, 94);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(350, 14);
            this.label9.TabIndex = 87;
            this.label9.Text = "小时，未签收，判断为异常件（以第1条物流信息时间开始计算）";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(64, 94);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 14);
            this.label10.TabIndex = 85;
            this.label10.Text = "揽收后超过";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(190, 127);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(410, 14);
            this.label11.TabIndex = 90;
            this.label11.Text = "小时，物流信息无变化，判断为异常件（以最后1条物流信息时间开始计算）";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(40, 127);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(91, 14);
            this.label12.TabIndex = 88;
            this.label12.Text = "物流更新后超过";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmb3);
            this.groupBox1.Controls.Add(this.cmb2);
            this.groupBox1.Controls.Add(this.cmb1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(5, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(842, 166);
            this.groupBox1.TabIndex = 91;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "物流异常状态说明";
            // 
            // cmb3
            // 
            this.cmb3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb3.FormattingEnabled = true;
            this.cmb3.Location = new System.Drawing.Point(137, 124);
            this.cmb3.Name = "cmb3";
            this.cmb3.Size = new System.Drawing.Size(47, 20);
            this.cmb3.TabIndex = 93;
            this.cmb3.SelectedIndexChanged += new System.EventHandler(this.cmb3_SelectedIndexChanged);
            // 
            // cmb2
            // 
            this.cmb2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb2.FormattingEnabled = true;
            this.cmb2.Location = new System.Drawing.Point(137, 91);
            this.cmb2.Name = "cmb2";
            this.cmb2.Size = new System.Drawing.Size(47, 20);
            this.cmb2.TabIndex = 92;
            this.cmb2.SelectedIndexChanged += new System.EventHandler(this.cmb2_SelectedIndexChanged);
            // 
            // cmb1
            // 
            this.cmb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb1.FormattingEnabled = true;
            this.cmb1.Location = new System.Drawing.Point(137, 58);
            this.cmb1.Name = "cmb1";
            this.cmb1.Size = new System.Drawing.Size(47, 20);
            this.cmb1.TabIndex = 91;
            this.cmb1.SelectedIndexChanged += new System.EventHandler(this.cmb1_SelectedIndexChanged);
            // 
            // chkAutoSearch
            // 
            this.chkAutoSearch.AutoSize = true;
            this.chkAutoSearch.Enabled = false;
            this.chkAutoSearch.Location = new System.Drawing.Point(389, 185);
            this.chkAutoSearch.Name = "chkAutoSearch";
            this.chkAutoSearch.Size = new System.Drawing.Size(302, 18);
            this.chkAutoSearch.TabIndex = 92;
            this.chkAutoSearch.Text = "启动后台自动查询功能（每三个小时自动轮询一次）";
            this.chkAutoSearch.UseVisualStyleBackColor = true;
            this.chkAutoSearch.Visible = false;
            this.chkAutoSearch.CheckedChanged += new System.EventHandler(this.chkAutoCheck_CheckedChanged);
            // 
            // BillOrderExpressSearchView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 547);
            this.Controls.Add(this.chkAutoSearch);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvOrders);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.cmbExpressUnusualState);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillOrderExpressSearchView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "物流跟踪";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BillOrderExpressSearchView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvOrders;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        private System.Windows.Forms.ComboBox cmbExpressUnusualState;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmb3;
        private System.Windows.Forms.ComboBox cmb2;
        private System.Windows.Forms.ComboBox cmb1;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompanyId;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpressState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpressUnusaulState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpressMessage;
        private System.Windows.Forms.DataGridViewLinkColumn search;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 复制运单号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制订单编号ToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkAutoSearch;
    }
}
