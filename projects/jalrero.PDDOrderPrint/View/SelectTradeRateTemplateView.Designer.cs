namespace jalrero.PDDOrderPrint.View
{
    partial class SelectTradeRateTemplateView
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
            this.dgvTemplate = new System.Windows.Forms.DataGridView();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.templatedId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.apraiselevels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.choice = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.edit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.setDefault = new System.Windows.Forms.DataGridViewLinkColumn();
            this.apraisecontent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.apraiseLevelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTemplate
            // 
            this.dgvTemplate.AllowUserToAddRows = false;
            this.dgvTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTemplate.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTemplate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvTemplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTemplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.templatedId,
            this.isDefault,
            this.apraiselevels,
            this.choice,
            this.edit,
            this.delete,
            this.setDefault,
            this.apraisecontent,
            this.apraiseLevelName});
            this.dgvTemplate.Location = new System.Drawing.Point(10, 8);
            this.dgvTemplate.MultiSelect = false;
            this.dgvTemplate.Name = "dgvTemplate";
            this.dgvTemplate.RowHeadersVisible = false;
            this.dgvTemplate.RowTemplate.Height = 23;
            this.dgvTemplate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplate.Size = new System.Drawing.Size(640, 323);
            this.dgvTemplate.TabIndex = 3;
            this.dgvTemplate.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTemplate_CellClick);
            this.dgvTemplate.SelectionChanged += new System.EventHandler(this.dgvTemplate_SelectionChanged);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(12, 350);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 4;
            this.btnNew.Text = "新建评价";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(480, 350);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(575, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // templatedId
            // 
            this.templatedId.HeaderText = "templatedId";
            this.templatedId.Name = "templatedId";
            this.templatedId.Visible = false;
            // 
            // isDefault
            // 
            this.isDefault.HeaderText = "isDefault";
            this.isDefault.Name = "isDefault";
            this.isDefault.Visible = false;
            // 
            // apraiselevels
            // 
            this.apraiselevels.HeaderText = "apraiselevels";
            this.apraiselevels.Name = "apraiselevels";
            this.apraiselevels.Visible = false;
            // 
            // choice
            // 
            this.choice.HeaderText = "选择";
            this.choice.Name = "choice";
            this.choice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.choice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.choice.Width = 60;
            // 
            // edit
            // 
            this.edit.HeaderText = "";
            this.edit.Name = "edit";
            this.edit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.edit.Width = 60;
            // 
            // delete
            // 
            this.delete.HeaderText = "";
            this.delete.Name = "delete";
            this.delete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.delete.Width = 60;
            // 
            // setDefault
            // 
            this.setDefault.HeaderText = "是否为为默认好评";
            this.setDefault.Name = "setDefault";
            this.setDefault.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.setDefault.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.setDefault.Width = 145;
            // 
            // apraisecontent
            // 
            this.apraisecontent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.apraisecontent.HeaderText = "评价内容";
            this.apraisecontent.Name = "apraisecontent";
            // 
            // apraiseLevelName
            // 
            this.apraiseLevelName.HeaderText = "评价";
            this.apraiseLevelName.Name = "apraiseLevelName";
            // 
            // SelectTradeRateTemplateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 383);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.dgvTemplate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTradeRateTemplateView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择评价模板";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplate)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvTemplate;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn templatedId;
        private System.Windows.Forms.DataGridViewTextBoxColumn isDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn apraiselevels;
        private System.Windows.Forms.DataGridViewCheckBoxColumn choice;
        private System.Windows.Forms.DataGridViewLinkColumn edit;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
        private System.Windows.Forms.DataGridViewLinkColumn setDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn apraisecontent;
        private System.Windows.Forms.DataGridViewTextBoxColumn apraiseLevelName;
    }
}
