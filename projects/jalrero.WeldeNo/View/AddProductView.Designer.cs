namespace jalrero.WeldeNo.View
{
    partial class AddProductView
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.dgvNewProduct = new System.Windows.Forms.DataGridView();
            this.btnAddRow = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.libTip = new System.Windows.Forms.Label();
            this.del = new System.Windows.Forms.DataGridViewLinkColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sellProperty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.outerCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adjustfee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.thirdPartySysCode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.thirdPartyShopID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.thirdPartyCodeOrUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.dgvNewProduct);
            this.flowLayoutPanel1.Controls.Add(this.btnAddRow);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 44);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(858, 368);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // dgvNewProduct
            // 
            this.dgvNewProduct.AllowUserToAddRows = false;
            this.dgvNewProduct.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvNewProduct.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNewProduct.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.del,
            this.productName,
            this.sellProperty,
            this.outerCode,
            this.position,
            this.price,
            this.nums,
            this.adjustfee,
            this.payment,
            this.thirdPartySysCode,
            this.thirdPartyShopID,
            this.thirdPartyCodeOrUrl,
            this.ID});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNewProduct.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvNewProduct.Location = new System.Drawing.Point(3, 3);
            this.dgvNewProduct.Name = "dgvNewProduct";
            this.dgvNewProduct.RowHeadersVisible = false;
            this.dgvNewProduct.RowTemplate.Height = 26;
            this.dgvNewProduct.Size = new System.Drawing.Size(850, 45);
            this.dgvNewProduct.TabIndex = 0;
            this.dgvNewProduct.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvNewProduct_CellMouseDown);
            this.dgvNewProduct.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNewProduct_CellEndEdit);
            this.dgvNewProduct.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvNewProduct_EditingControlShowing);
            // 
            // btnAddRow
            // 
            this.btnAddRow.Location = new System.Drawing.Point(3, 54);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(75, 23);
            this.btnAddRow.TabIndex = 15;
            this.btnAddRow.Text = "新增";
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(780, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(682, 428);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 14;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(13, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 80;
            this.label4.Text = "全网销量说明：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(13, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(815, 12);
            this.label5.TabIndex = 81;
            this.label5.Text = "如需把销量累计到您指定的拼多多店铺内的商品，请使用该店铺的拼多多电子面单账号打单,且必须填写第三方平台信息（如无需全网同步销量，请忽略）";
            // 
            // libTip
            // 
            this.libTip.AutoSize = true;
            this.libTip.ForeColor = System.Drawing.Color.DarkViolet;
            this.libTip.Location = new System.Drawing.Point(12, 435);
            this.libTip.Name = "libTip";
            this.libTip.Size = new System.Drawing.Size(179, 12);
            this.libTip.TabIndex = 82;
            this.libTip.Text = "提示:点击单元格可编辑商品信息";
            // 
            // del
            // 
            this.del.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.del.HeaderText = "";
            this.del.Name = "del";
            this.del.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.del.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.del.Width = 50;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.MinimumWidth = 200;
            this.productName.Name = "productName";
            this.productName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // sellProperty
            // 
            this.sellProperty.HeaderText = "销售属性";
            this.sellProperty.Name = "sellProperty";
            // 
            // outerCode
            // 
            this.outerCode.HeaderText = "商家编码";
            this.outerCode.Name = "outerCode";
            // 
            // position
            // 
            this.position.HeaderText = "货位";
            this.position.Name = "position";
            this.position.Width = 60;
            // 
            // price
            // 
            this.price.HeaderText = "单价";
            this.price.Name = "price";
            this.price.Width = 60;
            // 
            // nums
            // 
            this.nums.HeaderText = "数量";
            this.nums.Name = "nums";
            this.nums.Width = 60;
            // 
            // adjustfee
            // 
            this.adjustfee.HeaderText = "调价";
            this.adjustfee.Name = "adjustfee";
            this.adjustfee.Width = 60;
            // 
            // payment
            // 
            this.payment.HeaderText = "金额";
            this.payment.Name = "payment";
            this.payment.ReadOnly = true;
            // 
            // thirdPartySysCode
            // 
            this.thirdPartySysCode.HeaderText = "第三方平台编码";
            this.thirdPartySysCode.Name = "thirdPartySysCode";
            this.thirdPartySysCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.thirdPartySysCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // thirdPartyShopID
            // 
            this.thirdPartyShopID.HeaderText = "第三方平台店铺ID";
            this.thirdPartyShopID.Name = "thirdPartyShopID";
            // 
            // thirdPartyCodeOrUrl
            // 
            this.thirdPartyCodeOrUrl.HeaderText = "第三方平台商品编码/链接";
            this.thirdPartyCodeOrUrl.Name = "thirdPartyCodeOrUrl";
            // 
            // ID
            // 
            this.ID.HeaderText = "商品ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // AddProductView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(882, 465);
            this.Controls.Add(this.libTip);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddProductView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增商品";
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewProduct)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.DataGridView dgvNewProduct;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnAddRow;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label libTip;
        private System.Windows.Forms.DataGridViewLinkColumn del;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn sellProperty;
        private System.Windows.Forms.DataGridViewTextBoxColumn outerCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn position;
        private System.Windows.Forms.DataGridViewTextBoxColumn price;
        private System.Windows.Forms.DataGridViewTextBoxColumn nums;
        private System.Windows.Forms.DataGridViewTextBoxColumn adjustfee;
        private System.Windows.Forms.DataGridViewTextBoxColumn payment;
        private System.Windows.Forms.DataGridViewComboBoxColumn thirdPartySysCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn thirdPartyShopID;
        private System.Windows.Forms.DataGridViewTextBoxColumn thirdPartyCodeOrUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
    }
}
