namespace Jalrero.OrderCommon.DzmdInfo.View
{
    partial class LogisticsNoCountView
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
            this.dgvDzmdInfo = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.shopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zxcl = new System.Windows.Forms.DataGridViewLinkColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.waybillCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cancelWaybillCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.contextMenuOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopyOrderCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOrderCode = new System.Windows.Forms.TextBox();
            this.btnSearchByOrdercode = new System.Windows.Forms.Button();
            this.txtlogisticsno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.selectAll = new System.Windows.Forms.LinkLabel();
            this.selectDiff = new System.Windows.Forms.LinkLabel();
            this.allSelectFalse = new System.Windows.Forms.LinkLabel();
            this.lkLastPage = new System.Windows.Forms.LinkLabel();
            this.lkNextPage = new System.Windows.Forms.LinkLabel();
            this.txtTurnPage = new System.Windows.Forms.TextBox();
            this.lkTurn = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDzmdInfo)).BeginInit();
            this.contextMenuOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDzmdInfo
            // 
            this.dgvDzmdInfo.AllowUserToAddRows = false;
            this.dgvDzmdInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDzmdInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDzmdInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDzmdInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDzmdInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDzmdInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.select,
            this.shopId,
            this.zxcl,
            this.shop,
            this.orderCode,
            this.waybillCode,
            this.cancelWaybillCode});
            this.dgvDzmdInfo.Location = new System.Drawing.Point(12, 50);
            this.dgvDzmdInfo.MultiSelect = false;
            this.dgvDzmdInfo.Name = "dgvDzmdInfo";
            this.dgvDzmdInfo.RowHeadersVisible = false;
            this.dgvDzmdInfo.RowTemplate.Height = 23;
            this.dgvDzmdInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDzmdInfo.Size = new System.Drawing.Size(652, 253);
            this.dgvDzmdInfo.TabIndex = 3;
            this.dgvDzmdInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvDzmdInfo_MouseDown);
            this.dgvDzmdInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDzmdInfo_CellMouseDown);
            // 
            // sort
            // 
            this.sort.FillWeight = 38.96258F;
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            // 
            // select
            // 
            this.select.FillWeight = 38.96258F;
            this.select.HeaderText = "选择";
            this.select.Name = "select";
            // 
            // shopId
            // 
            this.shopId.HeaderText = "网店ID";
            this.shopId.Name = "shopId";
            this.shopId.ReadOnly = true;
            this.shopId.Visible = false;
            // 
            // zxcl
            // 
            this.zxcl.FillWeight = 85.83006F;
            this.zxcl.HeaderText = "";
            this.zxcl.Name = "zxcl";
            this.zxcl.ReadOnly = true;
            this.zxcl.Text = "在线处理";
            // 
            // shop
            // 
            this.shop.FillWeight = 69.41741F;
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            // 
            // orderCode
            // 
            this.orderCode.FillWeight = 154.8578F;
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            // 
            // waybillCode
            // 
            this.waybillCode.FillWeight = 159.5616F;
            this.waybillCode.HeaderText = "电子面单号";
            this.waybillCode.Name = "waybillCode";
            this.waybillCode.ReadOnly = true;
            // 
            // cancelWaybillCode
            // 
            this.cancelWaybillCode.FillWeight = 91.37057F;
            this.cancelWaybillCode.HeaderText = "";
            this.cancelWaybillCode.Name = "cancelWaybillCode";
            this.cancelWaybillCode.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(592, 313);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // contextMenuOrder
            // 
            this.contextMenuOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopyWaybillCode,
            this.tsCopyOrderCode,
            this.tsDelete,
            this.tsBatchDelete});
            this.contextMenuOrder.Name = "contextMenuOrderProduct";
            this.contextMenuOrder.Size = new System.Drawing.Size(324, 92);
            // 
            // tsCopyWaybillCode
            // 
            this.tsCopyWaybillCode.Name = "tsCopyWaybillCode";
            this.tsCopyWaybillCode.Size = new System.Drawing.Size(323, 22);
            this.tsCopyWaybillCode.Text = "复制电子面单号";
            this.tsCopyWaybillCode.Click += new System.EventHandler(this.tsCopyWaybillCode_Click);
            // 
            // tsCopyOrderCode
            // 
            this.tsCopyOrderCode.Name = "tsCopyOrderCode";
            this.tsCopyOrderCode.Size = new System.Drawing.Size(323, 22);
            this.tsCopyOrderCode.Text = "复制订单编号";
            this.tsCopyOrderCode.Click += new System.EventHandler(this.tsCopyOrderCode_Click);
            // 
            // tsDelete
            // 
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(323, 22);
            this.tsDelete.Text = "删除拆单记录";
            this.tsDelete.Click += new System.EventHandler(this.tsDelete_Click);
            // 
            // tsBatchDelete
            // 
            this.tsBatchDelete.Name = "tsBatchDelete";
            this.tsBatchDelete.Size = new System.Drawing.Size(323, 22);
            this.tsBatchDelete.Text = "批量删除拆单记录（默认删除2个月前的数据）";
            this.tsBatchDelete.Click += new System.EventHandler(this.tsBatchDelete_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "订单编号";
            // 
            // txtOrderCode
            // 
            this.txtOrderCode.Location = new System.Drawing.Point(67, 15);
            this.txtOrderCode.Name = "txtOrderCode";
            this.txtOrderCode.Size = new System.Drawing.Size(172, 21);
            this.txtOrderCode.TabIndex = 15;
            // 
            // btnSearchByOrdercode
            // 
            this.btnSearchByOrdercode.Location = new System.Drawing.Point(498, 15);
            this.btnSearchByOrdercode.Name = "btnSearchByOrdercode";
            this.btnSearchByOrdercode.Size = new System.Drawing.Size(75, 23);
            this.btnSearchByOrdercode.TabIndex = 16;
            this.btnSearchByOrdercode.Text = "查询";
            this.btnSearchByOrdercode.UseVisualStyleBackColor = true;
            this.btnSearchByOrdercode.Click += new System.EventHandler(this.btnSearchByOrdercode_Click);
            // 
            // txtlogisticsno
            // 
            this.txtlogisticsno.Location = new System.Drawing.Point(307, 15);
            this.txtlogisticsno.Name = "txtlogisticsno";
            this.txtlogisticsno.Size = new System.Drawing.Size(172, 21);
            this.txtlogisticsno.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(262, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 17;
            this.label2.Text = "运单号";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(589, 14);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 19;
            this.btnExport.Text = "导出Excel";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // selectAll
            // 
            this.selectAll.AutoSize = true;
            this.selectAll.Location = new System.Drawing.Point(451, 317);
            this.selectAll.Name = "selectAll";
            this.selectAll.Size = new System.Drawing.Size(31, 14);
            this.selectAll.TabIndex = 20;
            this.selectAll.TabStop = true;
            this.selectAll.Text = "全选";
            this.selectAll.VisitedLinkColor = System.Drawing.Color.Blue;
            this.selectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAll_LinkClicked);
            // 
            // selectDiff
            // 
            this.selectDiff.AutoSize = true;
            this.selectDiff.Location = new System.Drawing.Point(488, 317);
            this.selectDiff.Name = "selectDiff";
            this.selectDiff.Size = new System.Drawing.Size(31, 14);
            this.selectDiff.TabIndex = 21;
            this.selectDiff.TabStop = true;
            this.selectDiff.Text = "反选";
            this.selectDiff.VisitedLinkColor = System.Drawing.Color.Blue;
            this.selectDiff.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectDiff_LinkClicked);
            // 
            // allSelectFalse
            // 
            this.allSelectFalse.AutoSize = true;
            this.allSelectFalse.Location = new System.Drawing.Point(525, 317);
            this.allSelectFalse.Name = "allSelectFalse";
            this.allSelectFalse.Size = new System.Drawing.Size(43, 14);
            this.allSelectFalse.TabIndex = 22;
            this.allSelectFalse.TabStop = true;
            this.allSelectFalse.Text = "全不选";
            this.allSelectFalse.VisitedLinkColor = System.Drawing.Color.Blue;
            this.allSelectFalse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.allSelectFalse_LinkClicked);
            // 
            // lkLastPage
            // 
            this.lkLastPage.AutoSize = true;
            this.lkLastPage.Location = new System.Drawing.Point(9, 317);
            this.lkLastPage.Name = "lkLastPage";
            this.lkLastPage.Size = new System.Drawing.Size(43, 14);
            this.lkLastPage.TabIndex = 23;
            this.lkLastPage.TabStop = true;
            this.lkLastPage.Text = "上一页";
            this.lkLastPage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkLastPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkLastPage_LinkClicked);
            // 
            // lkNextPage
            // 
            this.lkNextPage.AutoSize = true;
            this.lkNextPage.Location = new System.Drawing.Point(58, 317);
            this.lkNextPage.Name = "lkNextPage";
            this.lkNextPage.Size = new System.Drawing.Size(43, 14);
            this.lkNextPage.TabIndex = 24;
            this.lkNextPage.TabStop = true;
            this.lkNextPage.Text = "下一页";
            this.lkNextPage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkNextPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkNextPage_LinkClicked);
            // 
            // txtTurnPage
            // 
            this.txtTurnPage.Location = new System.Drawing.Point(109, 314);
            this.txtTurnPage.Name = "txtTurnPage";
            this.txtTurnPage.Size = new System.Drawing.Size(37, 21);
            this.txtTurnPage.TabIndex = 25;
            this.txtTurnPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTurnPage_KeyPress);
            // 
            // lkTurn
            // 
            this.lkTurn.AutoSize = true;
            this.lkTurn.Location = new System.Drawing.Point(154, 317);
            this.lkTurn.Name = "lkTurn";
            this.lkTurn.Size = new System.Drawing.Size(31, 14);
            this.lkTurn.TabIndex = 26;
            this.lkTurn.TabStop = true;
            this.lkTurn.Text = "跳转";
            this.lkTurn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkTurn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkTurn_LinkClicked);
            // 
            // LogisticsNoCountView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 344);
            this.Controls.Add(this.lkTurn);
            this.Controls.Add(this.txtTurnPage);
            this.Controls.Add(this.lkNextPage);
            this.Controls.Add(this.lkLastPage);
            this.Controls.Add(this.allSelectFalse);
            this.Controls.Add(this.selectDiff);
            this.Controls.Add(this.selectAll);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.txtlogisticsno);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOrderCode);
            this.Controls.Add(this.btnSearchByOrdercode);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvDzmdInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogisticsNoCountView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "电子面单号查询";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDzmdInfo)).EndInit();
            this.contextMenuOrder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dgvDzmdInfo;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsCopyWaybillCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOrderCode;
        private System.Windows.Forms.Button btnSearchByOrdercode;
        private System.Windows.Forms.ToolStripMenuItem tsCopyOrderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewCheckBoxColumn select;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopId;
        private System.Windows.Forms.DataGridViewLinkColumn zxcl;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn waybillCode;
        private System.Windows.Forms.DataGridViewLinkColumn cancelWaybillCode;
        private System.Windows.Forms.TextBox txtlogisticsno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.LinkLabel selectAll;
        private System.Windows.Forms.LinkLabel selectDiff;
        private System.Windows.Forms.LinkLabel allSelectFalse;
        private System.Windows.Forms.LinkLabel lkLastPage;
        private System.Windows.Forms.LinkLabel lkNextPage;
        private System.Windows.Forms.TextBox txtTurnPage;
        private System.Windows.Forms.LinkLabel lkTurn;
        private System.Windows.Forms.ToolStripMenuItem tsDelete;
        private System.Windows.Forms.ToolStripMenuItem tsBatchDelete;
    }
}
