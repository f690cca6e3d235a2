namespace jalrero.OrderCRM.View
{
    partial class SMSTemplateSelectedView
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
            this.dgvTemplateInfo = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbskutype = new System.Windows.Forms.ComboBox();
            this.btnAddTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.templateId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.templateskuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.templateskuName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.templateMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StateText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modify = new System.Windows.Forms.DataGridViewLinkColumn();
            this.setDefault = new System.Windows.Forms.DataGridViewLinkColumn();
            this.del = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplateInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTemplateInfo
            // 
            this.dgvTemplateInfo.AllowUserToAddRows = false;
            this.dgvTemplateInfo.AllowUserToResizeRows = false;
            this.dgvTemplateInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTemplateInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTemplateInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.templateId,
            this.templateskuid,
            this.State,
            this.templateskuName,
            this.templateMessage,
            this.signature,
            this.StateText,
            this.remark,
            this.modify,
            this.setDefault,
            this.del});
            this.dgvTemplateInfo.Location = new System.Drawing.Point(12, 34);
            this.dgvTemplateInfo.MultiSelect = false;
            this.dgvTemplateInfo.Name = "dgvTemplateInfo";
            this.dgvTemplateInfo.RowHeadersVisible = false;
            this.dgvTemplateInfo.RowTemplate.Height = 23;
            this.dgvTemplateInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplateInfo.Size = new System.Drawing.Size(829, 381);
            this.dgvTemplateInfo.TabIndex = 0;
            this.dgvTemplateInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTemplateInfo_CellMouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "模板分类";
            // 
            // cmbskutype
            // 
            this.cmbskutype.FormattingEnabled = true;
            this.cmbskutype.Location = new System.Drawing.Point(73, 6);
            this.cmbskutype.Name = "cmbskutype";
            this.cmbskutype.Size = new System.Drawing.Size(141, 20);
            this.cmbskutype.TabIndex = 2;
            // 
            // btnAddTemplate
            // 
            this.btnAddTemplate.Location = new System.Drawing.Point(12, 430);
            this.btnAddTemplate.Name = "btnAddTemplate";
            this.btnAddTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnAddTemplate.TabIndex = 3;
            this.btnAddTemplate.Text = "添加新模板";
            this.btnAddTemplate.Click += new System.EventHandler(this.btnAddTemplate_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(654, 430);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "使用";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(766, 430);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "取消";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // templateId
            // 
            this.templateId.HeaderText = "templateId";
            this.templateId.Name = "templateId";
            this.templateId.Visible = false;
            // 
            // templateskuid
            // 
            this.templateskuid.HeaderText = "templateskuid";
            this.templateskuid.Name = "templateskuid";
            this.templateskuid.Visible = false;
            // 
            // State
            // 
            this.State.HeaderText = "State";
            this.State.Name = "State";
            this.State.Visible = false;
            // 
            // templateskuName
            // 
            this.templateskuName.HeaderText = "模板所属分类";
            this.templateskuName.Name = "templateskuName";
            this.templateskuName.ReadOnly = true;
            this.templateskuName.Width = 110;
            // 
            // templateMessage
            // 
            this.templateMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.templateMessage.HeaderText = "模板内容";
            this.templateMessage.Name = "templateMessage";
            this.templateMessage.ReadOnly = true;
            // 
            // signature
            // 
            this.signature.HeaderText = "模板签名";
            this.signature.Name = "signature";
            // 
            // StateText
            // 
            this.StateText.HeaderText = "是否审核通过";
            this.StateText.Name = "StateText";
            this.StateText.ReadOnly = true;
            this.StateText.Width = 120;
            // 
            // remark
            // 
            this.remark.HeaderText = "审核不通过原因";
            this.remark.Name = "remark";
            this.remark.ReadOnly = true;
            this.remark.Width = 120;
            // 
            // modify
            // 
            this.modify.HeaderText = "";
            this.modify.Name = "modify";
            this.modify.ReadOnly = true;
            this.modify.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.modify.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // setDefault
            // 
            this.setDefault.HeaderText = "";
            this.setDefault.Name = "setDefault";
            this.setDefault.ReadOnly = true;
            this.setDefault.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.setDefault.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // del
            // 
            this.del.HeaderText = "";
            this.del.Name = "del";
            this.del.ReadOnly = true;
            this.del.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.del.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.del.Width = 50;
            // 
            // SMSTemplateSelectedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 465);
            this.Controls.Add(this.btnAddTemplate);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbskutype);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvTemplateInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMSTemplateSelectedView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择短信模板";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplateInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvTemplateInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbskutype;
        private DevExpress.XtraEditors.SimpleButton btnAddTemplate;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn templateId;
        private System.Windows.Forms.DataGridViewTextBoxColumn templateskuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn State;
        private System.Windows.Forms.DataGridViewTextBoxColumn templateskuName;
        private System.Windows.Forms.DataGridViewTextBoxColumn templateMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn signature;
        private System.Windows.Forms.DataGridViewTextBoxColumn StateText;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark;
        private System.Windows.Forms.DataGridViewLinkColumn modify;
        private System.Windows.Forms.DataGridViewLinkColumn setDefault;
        private System.Windows.Forms.DataGridViewLinkColumn del;
    }
}
