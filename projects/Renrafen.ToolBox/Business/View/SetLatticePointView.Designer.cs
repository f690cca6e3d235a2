namespace Renrafen.ToolBox.Business.View
{
    partial class SetLatticePointView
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.dgvLatticePointInfo = new System.Windows.Forms.DataGridView();
            this.cpCode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pointName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senderName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senderMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.getpoint = new System.Windows.Forms.DataGridViewLinkColumn();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLatticePointInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(389, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "忽略";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(273, 373);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 26;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgvLatticePointInfo
            // 
            this.dgvLatticePointInfo.AllowUserToAddRows = false;
            this.dgvLatticePointInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLatticePointInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvLatticePointInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvLatticePointInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLatticePointInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cpCode,
            this.pointName,
            this.senderName,
            this.senderMobile,
            this.getpoint});
            this.dgvLatticePointInfo.Location = new System.Drawing.Point(14, 41);
            this.dgvLatticePointInfo.Name = "dgvLatticePointInfo";
            this.dgvLatticePointInfo.RowHeadersVisible = false;
            this.dgvLatticePointInfo.RowTemplate.Height = 23;
            this.dgvLatticePointInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvLatticePointInfo.Size = new System.Drawing.Size(742, 288);
            this.dgvLatticePointInfo.TabIndex = 28;
            this.dgvLatticePointInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLatticePointInfo_CellMouseDown);
            // 
            // cpCode
            // 
            this.cpCode.HeaderText = "快递公司";
            this.cpCode.Name = "cpCode";
            this.cpCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cpCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // pointName
            // 
            this.pointName.HeaderText = "网点名称";
            this.pointName.Name = "pointName";
            // 
            // senderName
            // 
            this.senderName.HeaderText = "发货人名称";
            this.senderName.Name = "senderName";
            // 
            // senderMobile
            // 
            this.senderMobile.HeaderText = "发货人手机";
            this.senderMobile.Name = "senderMobile";
            // 
            // getpoint
            // 
            this.getpoint.HeaderText = "";
            this.getpoint.Name = "getpoint";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.DarkViolet;
            this.label2.Location = new System.Drawing.Point(12, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(429, 17);
            this.label2.TabIndex = 29;
            this.label2.Text = "说明：为保证运费结算信息正确性，请填写您真实的网点信息";
            // 
            // SetLatticePointView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            this.ClientSize = new System.Drawing.Size(771, 418);
            this.Controls.Add(this.dgvLatticePointInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetLatticePointView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快递鸟发货商户合作网点信息设置";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLatticePointInfo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgvLatticePointInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewComboBoxColumn cpCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn pointName;
        private System.Windows.Forms.DataGridViewTextBoxColumn senderName;
        private System.Windows.Forms.DataGridViewTextBoxColumn senderMobile;
        private System.Windows.Forms.DataGridViewLinkColumn getpoint;
    }
}
