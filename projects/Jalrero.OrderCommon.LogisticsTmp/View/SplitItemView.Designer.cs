namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    partial class SplitItemView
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvSplitItem = new System.Windows.Forms.DataGridView();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.lblTip1 = new System.Windows.Forms.Label();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.packageNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.packageNo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnCancelSplit = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSplitItem)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSplitItem
            // 
            this.dgvSplitItem.AllowUserToAddRows = false;
            this.dgvSplitItem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSplitItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSplitItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSplitItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemName,
            this.productId,
            this.orderCode,
            this.ItemNum,
            this.packageNum,
            this.packageNo});
            this.dgvSplitItem.Location = new System.Drawing.Point(12, 36);
            this.dgvSplitItem.Name = "dgvSplitItem";
            this.dgvSplitItem.RowHeadersVisible = false;
            this.dgvSplitItem.RowTemplate.Height = 23;
            this.dgvSplitItem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvSplitItem.Size = new System.Drawing.Size(711, 214);
            this.dgvSplitItem.TabIndex = 1;
            this.dgvSplitItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSplitItem_CellEndEdit);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(630, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(532, 256);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 16;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lblTip1
            // 
            this.lblTip1.AutoSize = true;
            this.lblTip1.ForeColor = System.Drawing.Color.BlueViolet;
            this.lblTip1.Location = new System.Drawing.Point(9, 9);
            this.lblTip1.Name = "lblTip1";
            this.lblTip1.Size = new System.Drawing.Size(571, 14);
            this.lblTip1.TabIndex = 18;
            this.lblTip1.Text = "提示：该项仅会影响到订单打印的商品信息项，非必填项，若不填则拆单的订单中都会显示所有的商品信息";
            // 
            // ItemName
            // 
            this.ItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ItemName.HeaderText = "商品名称";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            // 
            // productId
            // 
            this.productId.HeaderText = "productId";
            this.productId.Name = "productId";
            this.productId.Visible = false;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "orderCode";
            this.orderCode.Name = "orderCode";
            this.orderCode.Visible = false;
            // 
            // ItemNum
            // 
            this.ItemNum.HeaderText = "商品数量";
            this.ItemNum.Name = "ItemNum";
            this.ItemNum.ReadOnly = true;
            // 
            // packageNum
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.packageNum.DefaultCellStyle = dataGridViewCellStyle1;
            this.packageNum.HeaderText = "放入数量";
            this.packageNum.Name = "packageNum";
            // 
            // packageNo
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.packageNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.packageNo.HeaderText = "放入包裹编号";
            this.packageNo.Name = "packageNo";
            // 
            // btnCancelSplit
            // 
            this.btnCancelSplit.Location = new System.Drawing.Point(12, 256);
            this.btnCancelSplit.Name = "btnCancelSplit";
            this.btnCancelSplit.Size = new System.Drawing.Size(93, 23);
            this.btnCancelSplit.TabIndex = 19;
            this.btnCancelSplit.Text = "取消拆分商品";
            this.btnCancelSplit.Click += new System.EventHandler(this.btnCancelSplit_Click);
            // 
            // SplitItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 291);
            this.Controls.Add(this.btnCancelSplit);
            this.Controls.Add(this.lblTip1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.dgvSplitItem);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplitItemView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拆分订单商品";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSplitItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvSplitItem;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private System.Windows.Forms.Label lblTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn productId;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn packageNum;
        private System.Windows.Forms.DataGridViewComboBoxColumn packageNo;
        private DevExpress.XtraEditors.SimpleButton btnCancelSplit;
    }
}
