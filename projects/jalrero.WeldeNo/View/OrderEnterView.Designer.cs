namespace jalrero.WeldeNo.View
{
    partial class OrderEnterView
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.dgvNewOrder = new System.Windows.Forms.DataGridView();
            this.buyerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerAdd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverZip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddProduct = new System.Windows.Forms.DataGridViewButtonColumn();
            this.addAlreadyProduct = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnAddRow = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnMergeEnter = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnter = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.dgvNewOrder);
            this.flowLayoutPanel1.Controls.Add(this.btnAddRow);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.btnMergeEnter);
            this.flowLayoutPanel1.Controls.Add(this.btnEnter);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(984, 400);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // dgvNewOrder
            // 
            this.dgvNewOrder.AllowUserToAddRows = false;
            this.dgvNewOrder.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvNewOrder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvNewOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNewOrder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.buyerName,
            this.buyerPhone,
            this.buyerAdd,
            this.buyerAddress,
            this.receiverZip,
            this.remark,
            this.AddProduct,
            this.addAlreadyProduct});
            this.dgvNewOrder.Location = new System.Drawing.Point(3, 3);
            this.dgvNewOrder.Name = "dgvNewOrder";
            this.dgvNewOrder.RowHeadersVisible = false;
            this.dgvNewOrder.RowTemplate.Height = 23;
            this.dgvNewOrder.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvNewOrder.Size = new System.Drawing.Size(972, 45);
            this.dgvNewOrder.TabIndex = 0;
            this.dgvNewOrder.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNewOrder_CellClick);
            this.dgvNewOrder.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNewOrder_CellContentClick);
            this.dgvNewOrder.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvNewOrder_EditingControlShowing);
            // 
            // buyerName
            // 
            this.buyerName.HeaderText = "收件人姓名";
            this.buyerName.Name = "buyerName";
            // 
            // buyerPhone
            // 
            this.buyerPhone.HeaderText = "收件人电话";
            this.buyerPhone.Name = "buyerPhone";
            // 
            // buyerAdd
            // 
            this.buyerAdd.HeaderText = "收货人地区";
            this.buyerAdd.Name = "buyerAdd";
            this.buyerAdd.ReadOnly = true;
            // 
            // buyerAddress
            // 
            this.buyerAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.buyerAddress.HeaderText = "收件人详细地址";
            this.buyerAddress.Name = "buyerAddress";
            // 
            // receiverZip
            // 
            this.receiverZip.HeaderText = "邮编";
            this.receiverZip.Name = "receiverZip";
            this.receiverZip.Width = 70;
            // 
            // remark
            // 
            this.remark.HeaderText = "留言/备注";
            this.remark.Name = "remark";
            this.remark.Width = 170;
            // 
            // AddProduct
            // 
            this.AddProduct.HeaderText = "添加新商品";
            this.AddProduct.Name = "AddProduct";
            this.AddProduct.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AddProduct.Text = "编辑";
            this.AddProduct.UseColumnTextForButtonValue = true;
            // 
            // addAlreadyProduct
            // 
            this.addAlreadyProduct.HeaderText = "添加已有商品";
            this.addAlreadyProduct.Name = "addAlreadyProduct";
            this.addAlreadyProduct.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.addAlreadyProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.addAlreadyProduct.Text = "选择";
            this.addAlreadyProduct.UseColumnTextForButtonValue = true;
            // 
            // btnAddRow
            // 
            this.btnAddRow.Location = new System.Drawing.Point(3, 54);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(96, 23);
            this.btnAddRow.TabIndex = 15;
            this.btnAddRow.Text = "新增行";
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(105, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(377, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "                                                              ";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(488, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(260, 23);
            this.label2.TabIndex = 18;
            // 
            // btnMergeEnter
            // 
            this.btnMergeEnter.Location = new System.Drawing.Point(754, 54);
            this.btnMergeEnter.Name = "btnMergeEnter";
            this.btnMergeEnter.Size = new System.Drawing.Size(103, 23);
            this.btnMergeEnter.TabIndex = 19;
            this.btnMergeEnter.Text = "录入合并订单";
            this.btnMergeEnter.Visible = false;
            this.btnMergeEnter.Click += new System.EventHandler(this.btnMergeEnter_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point(863, 54);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(103, 23);
            this.btnEnter.TabIndex = 16;
            this.btnEnter.Text = "快速录入订单";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(912, 430);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(814, 430);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 14;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // OrderEnterView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(1008, 465);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderEnterView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新建订单";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewOrder)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.DataGridView dgvNewOrder;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnAddRow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnEnter;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerAdd;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverZip;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark;
        private System.Windows.Forms.DataGridViewButtonColumn AddProduct;
        private System.Windows.Forms.DataGridViewButtonColumn addAlreadyProduct;
        private DevExpress.XtraEditors.SimpleButton btnMergeEnter;
    }
}
