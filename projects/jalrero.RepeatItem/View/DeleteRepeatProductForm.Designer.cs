namespace jalrero.RepeatItem.View
{
    partial class DeleteRepeatProductForm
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnDelete = new DevExpress.XtraEditors.BaseButton();
            this.btnCancel = new DevExpress.XtraEditors.BaseButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.dgvRepeatItemList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRepeatItemList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(726, 476);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(109, 23);
            this.btnDelete.TabIndex = 46;
            this.btnDelete.Text = "确定删除商品";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(841, 476);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 47;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(4, 401);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(920, 74);
            this.renrafenProgressBar.TabIndex = 48;
            this.renrafenProgressBar.Visible = false;
            // 
            // dgvRepeatItemList
            // 
            this.dgvRepeatItemList.AllowUserToAddRows = false;
            this.dgvRepeatItemList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvRepeatItemList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRepeatItemList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRepeatItemList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvRepeatItemList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvRepeatItemList.CheckBoxColumnVisible = true;
            this.dgvRepeatItemList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRepeatItemList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRepeatItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRepeatItemList.DispalyTotalInfo = true;
            this.dgvRepeatItemList.Location = new System.Drawing.Point(10, 5);
            this.dgvRepeatItemList.Margin = new System.Windows.Forms.Padding(2);
            this.dgvRepeatItemList.Name = "dgvRepeatItemList";
            this.dgvRepeatItemList.ReadOnly = true;
            this.dgvRepeatItemList.RowHeadersWidth = 40;
            this.dgvRepeatItemList.RowTemplate.Height = 18;
            this.dgvRepeatItemList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRepeatItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRepeatItemList.Size = new System.Drawing.Size(913, 380);
            this.dgvRepeatItemList.TabIndex = 49;
            this.dgvRepeatItemList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvRepeatItemList_DataError);
            // 
            // DeleteRepeatProductForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(928, 512);
            this.Controls.Add(this.dgvRepeatItemList);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteRepeatProductForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "删除重复商品";
            ((System.ComponentModel.ISupportInitialize)(this.dgvRepeatItemList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.BaseButton btnDelete;
        private DevExpress.XtraEditors.BaseButton btnCancel;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvRepeatItemList;
    }
}
