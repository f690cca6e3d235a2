namespace jalrero.RepeatItem.View
{
    partial class CheckResultView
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnDeleteByOneKey = new DevExpress.XtraEditors.BaseButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvRepeatRecordList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dgvRepeatItemList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnReStartCheck = new DevExpress.XtraEditors.BaseButton();
            this.btnBatchDelete = new DevExpress.XtraEditors.BaseButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRepeatRecordList)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRepeatItemList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblMessage.Appearance.Options.UseForeColor = true;
            this.lblMessage.Location = new System.Drawing.Point(11, 6);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(248, 14);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "重复商品检测完成，共检测发现N条商品记录，";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(259, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(384, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "请选中以下重复商品的记录数，然后根据修改建议对重复的商品进行处理";
            // 
            // btnDeleteByOneKey
            // 
            this.btnDeleteByOneKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteByOneKey.Enabled = false;
            this.btnDeleteByOneKey.Location = new System.Drawing.Point(771, 2);
            this.btnDeleteByOneKey.Name = "btnDeleteByOneKey";
            this.btnDeleteByOneKey.Size = new System.Drawing.Size(146, 23);
            this.btnDeleteByOneKey.TabIndex = 9;
            this.btnDeleteByOneKey.Text = "一键删除选中重复商品";
            this.btnDeleteByOneKey.Click += new System.EventHandler(this.btnDeleteByOneKey_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgvRepeatRecordList);
            this.splitContainer1.Panel1.Controls.Add(this.btnDeleteByOneKey);
            this.splitContainer1.Panel1.Controls.Add(this.lblMessage);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(920, 550);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 10;
            // 
            // dgvRepeatRecordList
            // 
            this.dgvRepeatRecordList.AllowUserToAddRows = false;
            this.dgvRepeatRecordList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvRepeatRecordList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRepeatRecordList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRepeatRecordList.BackgroundColor = System.Drawing.Color.White;
            this.dgvRepeatRecordList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvRepeatRecordList.CheckBoxColumnVisible = true;
            this.dgvRepeatRecordList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRepeatRecordList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRepeatRecordList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvRepeatRecordList.DispalyTotalInfo = true;
            this.dgvRepeatRecordList.Location = new System.Drawing.Point(2, 26);
            this.dgvRepeatRecordList.Margin = new System.Windows.Forms.Padding(2);
            this.dgvRepeatRecordList.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvRepeatRecordList.Name = "dgvRepeatRecordList";
            this.dgvRepeatRecordList.ReadOnly = true;
            this.dgvRepeatRecordList.RowHeadersWidth = 50;
            this.dgvRepeatRecordList.RowTemplate.Height = 18;
            this.dgvRepeatRecordList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRepeatRecordList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRepeatRecordList.Size = new System.Drawing.Size(916, 272);
            this.dgvRepeatRecordList.TabIndex = 43;
            this.dgvRepeatRecordList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvRepeatRecordList_DataError);
            this.dgvRepeatRecordList.SelectionChanged += new System.EventHandler(this.dgvRepeatRecordList_SelectionChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dgvRepeatItemList);
            this.splitContainer2.Panel1.Controls.Add(this.labelControl3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnReStartCheck);
            this.splitContainer2.Panel2.Controls.Add(this.btnBatchDelete);
            this.splitContainer2.Size = new System.Drawing.Size(920, 248);
            this.splitContainer2.SplitterDistance = 219;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 47;
            this.splitContainer2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer2_Paint);
            // 
            // dgvRepeatItemList
            // 
            this.dgvRepeatItemList.AllowUserToAddRows = false;
            this.dgvRepeatItemList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Info;
            this.dgvRepeatItemList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRepeatItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRepeatItemList.BackgroundColor = System.Drawing.Color.White;
            this.dgvRepeatItemList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvRepeatItemList.CheckBoxColumnVisible = true;
            this.dgvRepeatItemList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRepeatItemList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvRepeatItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvRepeatItemList.DispalyTotalInfo = true;
            this.dgvRepeatItemList.Location = new System.Drawing.Point(2, 21);
            this.dgvRepeatItemList.Margin = new System.Windows.Forms.Padding(2);
            this.dgvRepeatItemList.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvRepeatItemList.Name = "dgvRepeatItemList";
            this.dgvRepeatItemList.ReadOnly = true;
            this.dgvRepeatItemList.RowHeadersWidth = 50;
            this.dgvRepeatItemList.RowTemplate.Height = 18;
            this.dgvRepeatItemList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRepeatItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRepeatItemList.Size = new System.Drawing.Size(916, 194);
            this.dgvRepeatItemList.TabIndex = 44;
            this.dgvRepeatItemList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRepeatItemList_CellMouseClick);
            this.dgvRepeatItemList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvRepeatRecordList_DataError);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(11, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "重复商品详情";
            // 
            // btnReStartCheck
            // 
            this.btnReStartCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnReStartCheck.Location = new System.Drawing.Point(419, -1);
            this.btnReStartCheck.Name = "btnReStartCheck";
            this.btnReStartCheck.Size = new System.Drawing.Size(100, 23);
            this.btnReStartCheck.TabIndex = 46;
            this.btnReStartCheck.Text = "重新检测";
            this.btnReStartCheck.Click += new System.EventHandler(this.btnReStartCheck_Click);
            // 
            // btnBatchDelete
            // 
            this.btnBatchDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBatchDelete.Enabled = false;
            this.btnBatchDelete.Location = new System.Drawing.Point(10, -1);
            this.btnBatchDelete.Name = "btnBatchDelete";
            this.btnBatchDelete.Size = new System.Drawing.Size(100, 23);
            this.btnBatchDelete.TabIndex = 45;
            this.btnBatchDelete.Text = "批量删除";
            this.btnBatchDelete.Click += new System.EventHandler(this.btnBatchDelete_Click);
            // 
            // CheckResultView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "CheckResultView";
            this.Size = new System.Drawing.Size(920, 550);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRepeatRecordList)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRepeatItemList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.BaseButton btnDeleteByOneKey;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvRepeatRecordList;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvRepeatItemList;
        private DevExpress.XtraEditors.BaseButton btnBatchDelete;
        private DevExpress.XtraEditors.BaseButton btnReStartCheck;
        private System.Windows.Forms.SplitContainer splitContainer2;
    }
}
