namespace jalrero.OrderPrint.View
{
    partial class BatchUpdateLogisticsInfoView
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
            this.btUpdate = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.dgvOrderlist = new System.Windows.Forms.DataGridView();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sysName = new System.Windows.Forms.DataGridViewImageColumn();
            this.shopName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.lblMes1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderlist)).BeginInit();
            this.SuspendLayout();
            // 
            // btUpdate
            // 
            this.btUpdate.Location = new System.Drawing.Point(494, 382);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(85, 24);
            this.btUpdate.TabIndex = 9;
            this.btUpdate.Text = "发货";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(620, 382);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(85, 24);
            this.btCancel.TabIndex = 10;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // dgvOrderlist
            // 
            this.dgvOrderlist.AllowUserToAddRows = false;
            this.dgvOrderlist.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrderlist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.index,
            this.orderid,
            this.shopid,
            this.sysName,
            this.shopName,
            this.orderCode,
            this.logisticsName,
            this.logisticsNo,
            this.errMessage});
            this.dgvOrderlist.Location = new System.Drawing.Point(3, 1);
            this.dgvOrderlist.Name = "dgvOrderlist";
            this.dgvOrderlist.RowHeadersVisible = false;
            this.dgvOrderlist.RowTemplate.Height = 23;
            this.dgvOrderlist.Size = new System.Drawing.Size(709, 282);
            this.dgvOrderlist.TabIndex = 11;
            // 
            // index
            // 
            this.index.FillWeight = 50F;
            this.index.Frozen = true;
            this.index.HeaderText = "序号";
            this.index.MinimumWidth = 55;
            this.index.Name = "index";
            this.index.ReadOnly = true;
            this.index.Width = 55;
            // 
            // orderid
            // 
            this.orderid.Frozen = true;
            this.orderid.HeaderText = "orderid";
            this.orderid.Name = "orderid";
            this.orderid.Visible = false;
            // 
            // shopid
            // 
            this.shopid.Frozen = true;
            this.shopid.HeaderText = "shopid";
            this.shopid.Name = "shopid";
            this.shopid.Visible = false;
            // 
            // sysName
            // 
            this.sysName.FillWeight = 55F;
            this.sysName.Frozen = true;
            this.sysName.HeaderText = "平台";
            this.sysName.MinimumWidth = 55;
            this.sysName.Name = "sysName";
            this.sysName.ReadOnly = true;
            this.sysName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sysName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.sysName.Width = 55;
            // 
            // shopName
            // 
            this.shopName.HeaderText = "网店";
            this.shopName.Name = "shopName";
            this.shopName.ReadOnly = true;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            // 
            // logisticsName
            // 
            this.logisticsName.FillWeight = 150F;
            this.logisticsName.HeaderText = "物流公司";
            this.logisticsName.Name = "logisticsName";
            this.logisticsName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.logisticsName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.logisticsName.Width = 150;
            // 
            // logisticsNo
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SandyBrown;
            this.logisticsNo.DefaultCellStyle = dataGridViewCellStyle1;
            this.logisticsNo.FillWeight = 150F;
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.Width = 150;
            // 
            // errMessage
            // 
            this.errMessage.HeaderText = "错误信息";
            this.errMessage.Name = "errMessage";
            this.errMessage.ReadOnly = true;
            this.errMessage.Width = 200;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(12, 297);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(427, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "在重新发货前，请先确认您输入的物流公司以及运单号是正确并且是更新了的。";
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.renrafenProgressBar.Location = new System.Drawing.Point(3, 311);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(702, 52);
            this.renrafenProgressBar.TabIndex = 13;
            // 
            // lblMes1
            // 
            this.lblMes1.AutoSize = true;
            this.lblMes1.ForeColor = System.Drawing.Color.Blue;
            this.lblMes1.Location = new System.Drawing.Point(12, 382);
            this.lblMes1.Name = "lblMes1";
            this.lblMes1.Size = new System.Drawing.Size(165, 14);
            this.lblMes1.TabIndex = 14;
            this.lblMes1.Text = "总共5条订单待发货，成功3条";
            // 
            // BatchUpdateLogisticsInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 417);
            this.Controls.Add(this.lblMes1);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvOrderlist);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchUpdateLogisticsInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "重新发货";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchUpdateLogisticsInfoView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderlist)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

     
        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.DataGridView dgvOrderlist;
        private System.Windows.Forms.Label label1;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.Label lblMes1;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderid;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopid;
        private System.Windows.Forms.DataGridViewImageColumn sysName;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopName;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewComboBoxColumn logisticsName;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn errMessage;
    }
}
