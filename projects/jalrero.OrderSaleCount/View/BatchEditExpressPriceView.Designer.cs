namespace jalrero.OrderSaleCount.View
{
    partial class BatchEditExpressPriceView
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
            System.Windows.Forms.DataGridViewCellStyle expressPriceCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvShipTemplate = new System.Windows.Forms.DataGridView();
            this.ExpressCompanyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExpressName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExpressPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btExit = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShipTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvShipTemplate
            // 
            this.dgvShipTemplate.AllowUserToAddRows = false;
            this.dgvShipTemplate.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvShipTemplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShipTemplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ExpressCompanyID,
            this.index,
            this.ExpressName,
            this.ExpressPrice});
            this.dgvShipTemplate.Location = new System.Drawing.Point(12, 12);
            this.dgvShipTemplate.Name = "dgvShipTemplate";
            this.dgvShipTemplate.RowTemplate.Height = 23;
            this.dgvShipTemplate.Size = new System.Drawing.Size(583, 284);
            this.dgvShipTemplate.TabIndex = 0;
            this.dgvShipTemplate.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShipTemplate_CellEndEdit);
            this.dgvShipTemplate.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShipTemplate_CellClick);
            // 
            // ExpressCompanyID
            // 
            this.ExpressCompanyID.HeaderText = "ExpressCompanyID";
            this.ExpressCompanyID.Name = "ExpressCompanyID";
            this.ExpressCompanyID.ReadOnly = true;
            this.ExpressCompanyID.Visible = false;
            // 
            // index
            // 
            this.index.HeaderText = "序号";
            this.index.Name = "index";
            this.index.ReadOnly = true;
            // 
            // ExpressName
            // 
            this.ExpressName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ExpressName.HeaderText = "快递公司";
            this.ExpressName.Name = "ExpressName";
            this.ExpressName.ReadOnly = true;
            // 
            // ExpressPrice
            // 
            expressPriceCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.ExpressPrice.DefaultCellStyle = expressPriceCellStyle;
            this.ExpressPrice.HeaderText = "快递单价（双击修改）";
            this.ExpressPrice.Name = "ExpressPrice";
            this.ExpressPrice.Width = 150;
            // 
            // btExit
            // 
            this.btExit.Location = new System.Drawing.Point(520, 325);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(75, 23);
            this.btExit.TabIndex = 1;
            this.btExit.Text = "取消";
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(395, 325);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 2;
            this.btSave.Text = "确定";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // BatchEditExpressPriceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 370);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.dgvShipTemplate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEditExpressPriceView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "运费成本设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchEditExpressPriceView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvShipTemplate)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvShipTemplate;
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpressCompanyID;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpressName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpressPrice;
    }
}
