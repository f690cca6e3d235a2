namespace Jalrero.OrderCommon.SubPlatformModule.View
{
    partial class ExpressReconciliationSettingView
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.plAreaSet = new System.Windows.Forms.Panel();
            this.rbtBySpecification = new System.Windows.Forms.RadioButton();
            this.rbtByWeight = new System.Windows.Forms.RadioButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.dgvSetFareByArea = new System.Windows.Forms.DataGridView();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.update = new System.Windows.Forms.DataGridViewLinkColumn();
            this.fare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valuationMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.areaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.areaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reconciliationId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.plAreaSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetFareByArea)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // plAreaSet
            // 
            this.plAreaSet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plAreaSet.Controls.Add(this.btnClose);
            this.plAreaSet.Controls.Add(this.dgvSetFareByArea);
            this.plAreaSet.Controls.Add(this.btnAdd);
            this.plAreaSet.Controls.Add(this.rbtByWeight);
            this.plAreaSet.Controls.Add(this.rbtBySpecification);
            this.plAreaSet.Location = new System.Drawing.Point(0, 29);
            this.plAreaSet.Name = "plAreaSet";
            this.plAreaSet.Size = new System.Drawing.Size(761, 489);
            this.plAreaSet.TabIndex = 1;
            this.plAreaSet.Paint += new System.Windows.Forms.PaintEventHandler(this.plAreaSet_Paint);
            this.plAreaSet.SizeChanged += new System.EventHandler(this.plAreaSet_SizeChanged);
            // 
            // rbtBySpecification
            // 
            this.rbtBySpecification.AutoSize = true;
            this.rbtBySpecification.Checked = true;
            this.rbtBySpecification.Location = new System.Drawing.Point(32, 11);
            this.rbtBySpecification.Name = "rbtBySpecification";
            this.rbtBySpecification.Size = new System.Drawing.Size(61, 18);
            this.rbtBySpecification.TabIndex = 0;
            this.rbtBySpecification.TabStop = true;
            this.rbtBySpecification.Text = "按件数";
            this.rbtBySpecification.UseVisualStyleBackColor = true;
            this.rbtBySpecification.Click += new System.EventHandler(this.rbtBySpecification_Click);
            // 
            // rbtByWeight
            // 
            this.rbtByWeight.AutoSize = true;
            this.rbtByWeight.Location = new System.Drawing.Point(110, 11);
            this.rbtByWeight.Name = "rbtByWeight";
            this.rbtByWeight.Size = new System.Drawing.Size(61, 18);
            this.rbtByWeight.TabIndex = 1;
            this.rbtByWeight.Text = "按重量";
            this.rbtByWeight.UseVisualStyleBackColor = true;
            this.rbtByWeight.Click += new System.EventHandler(this.rbtByWeight_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(571, 452);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(74, 25);
            this.btnAdd.TabIndex = 54;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgvSetFareByArea
            // 
            this.dgvSetFareByArea.AllowUserToAddRows = false;
            this.dgvSetFareByArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSetFareByArea.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dgvSetFareByArea.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSetFareByArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSetFareByArea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSetFareByArea.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.reconciliationId,
            this.areaId,
            this.areaName,
            this.valuationMethod,
            this.fare,
            this.update,
            this.delete});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSetFareByArea.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSetFareByArea.Location = new System.Drawing.Point(32, 35);
            this.dgvSetFareByArea.Name = "dgvSetFareByArea";
            this.dgvSetFareByArea.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(2);
            this.dgvSetFareByArea.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSetFareByArea.RowTemplate.Height = 40;
            this.dgvSetFareByArea.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSetFareByArea.Size = new System.Drawing.Size(697, 409);
            this.dgvSetFareByArea.TabIndex = 55;
            this.dgvSetFareByArea.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSetFareByArea_CellMouseDown);
            // 
            // delete
            // 
            this.delete.HeaderText = "";
            this.delete.Name = "delete";
            this.delete.Width = 50;
            // 
            // update
            // 
            this.update.HeaderText = "";
            this.update.Name = "update";
            this.update.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.update.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.update.Width = 50;
            // 
            // fare
            // 
            this.fare.HeaderText = "运费";
            this.fare.Name = "fare";
            this.fare.Width = 180;
            // 
            // valuationMethod
            // 
            this.valuationMethod.HeaderText = "计价方式";
            this.valuationMethod.Name = "valuationMethod";
            this.valuationMethod.ReadOnly = true;
            // 
            // areaName
            // 
            this.areaName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.areaName.HeaderText = "地区";
            this.areaName.Name = "areaName";
            this.areaName.ReadOnly = true;
            // 
            // areaId
            // 
            this.areaId.HeaderText = "地区Id";
            this.areaId.Name = "areaId";
            this.areaId.Visible = false;
            // 
            // reconciliationId
            // 
            this.reconciliationId.HeaderText = "id";
            this.reconciliationId.Name = "reconciliationId";
            this.reconciliationId.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "按地区配置运费";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.plAreaSet);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(761, 518);
            this.panel2.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(655, 452);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(74, 25);
            this.btnClose.TabIndex = 63;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ExpressReconciliationSettingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 518);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpressReconciliationSettingView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快递对账设置";
            this.plAreaSet.ResumeLayout(false);
            this.plAreaSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetFareByArea)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel plAreaSet;
        private System.Windows.Forms.DataGridView dgvSetFareByArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn reconciliationId;
        private System.Windows.Forms.DataGridViewTextBoxColumn areaId;
        private System.Windows.Forms.DataGridViewTextBoxColumn areaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn valuationMethod;
        private System.Windows.Forms.DataGridViewTextBoxColumn fare;
        private System.Windows.Forms.DataGridViewLinkColumn update;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private System.Windows.Forms.RadioButton rbtByWeight;
        private System.Windows.Forms.RadioButton rbtBySpecification;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
