namespace jalrero.PDDOrderPrint.View
{
    partial class BatchEditShipInfoView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.rdoDefault = new System.Windows.Forms.RadioButton();
            this.rdoAdd = new System.Windows.Forms.RadioButton();
            this.grpLogisticNo = new System.Windows.Forms.GroupBox();
            this.chkUnite = new System.Windows.Forms.CheckBox();
            this.cmbAutoType = new System.Windows.Forms.ComboBox();
            this.lblPic = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.txtLogisticNo = new System.Windows.Forms.TextBox();
            this.cmbRule = new System.Windows.Forms.ComboBox();
            this.lblLogisticNo = new System.Windows.Forms.Label();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.cmbShipTemplate = new System.Windows.Forms.ComboBox();
            this.lblShipTmp = new System.Windows.Forms.Label();
            this.grpLogisticNo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(232, 173);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 16;
            this.btnEdit.Text = "确定";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(326, 173);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rdoDefault
            // 
            this.rdoDefault.AutoSize = true;
            this.rdoDefault.Location = new System.Drawing.Point(422, 48);
            this.rdoDefault.Name = "rdoDefault";
            this.rdoDefault.Size = new System.Drawing.Size(97, 18);
            this.rdoDefault.TabIndex = 22;
            this.rdoDefault.TabStop = true;
            this.rdoDefault.Text = "特殊规则联想";
            this.rdoDefault.UseVisualStyleBackColor = true;
            this.rdoDefault.Visible = false;
            // 
            // rdoAdd
            // 
            this.rdoAdd.AutoSize = true;
            this.rdoAdd.Checked = true;
            this.rdoAdd.Location = new System.Drawing.Point(423, 24);
            this.rdoAdd.Name = "rdoAdd";
            this.rdoAdd.Size = new System.Drawing.Size(14, 13);
            this.rdoAdd.TabIndex = 21;
            this.rdoAdd.TabStop = true;
            this.rdoAdd.UseVisualStyleBackColor = true;
            // 
            // grpLogisticNo
            // 
            this.grpLogisticNo.Controls.Add(this.rdoDefault);
            this.grpLogisticNo.Controls.Add(this.rdoAdd);
            this.grpLogisticNo.Controls.Add(this.chkUnite);
            this.grpLogisticNo.Controls.Add(this.cmbAutoType);
            this.grpLogisticNo.Controls.Add(this.lblPic);
            this.grpLogisticNo.Controls.Add(this.lblAdd);
            this.grpLogisticNo.Controls.Add(this.txtLogisticNo);
            this.grpLogisticNo.Controls.Add(this.cmbRule);
            this.grpLogisticNo.Controls.Add(this.lblLogisticNo);
            this.grpLogisticNo.Controls.Add(this.chkAuto);
            this.grpLogisticNo.Location = new System.Drawing.Point(14, 49);
            this.grpLogisticNo.Name = "grpLogisticNo";
            this.grpLogisticNo.Size = new System.Drawing.Size(633, 109);
            this.grpLogisticNo.TabIndex = 76;
            this.grpLogisticNo.TabStop = false;
            this.grpLogisticNo.Text = "运单号设置";
            // 
            // chkUnite
            // 
            this.chkUnite.AutoSize = true;
            this.chkUnite.Location = new System.Drawing.Point(274, 48);
            this.chkUnite.Name = "chkUnite";
            this.chkUnite.Size = new System.Drawing.Size(86, 18);
            this.chkUnite.TabIndex = 20;
            this.chkUnite.Text = "合并运单号";
            this.chkUnite.UseVisualStyleBackColor = true;
            // 
            // cmbAutoType
            // 
            this.cmbAutoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoType.FormattingEnabled = true;
            this.cmbAutoType.Items.AddRange(new object[] {
            "没有运单号时，自动生成运单号",
            "总是为订单生成新的运单号"});
            this.cmbAutoType.Location = new System.Drawing.Point(84, 46);
            this.cmbAutoType.Name = "cmbAutoType";
            this.cmbAutoType.Size = new System.Drawing.Size(178, 20);
            this.cmbAutoType.TabIndex = 19;
            // 
            // lblPic
            // 
            this.lblPic.AutoSize = true;
            this.lblPic.ForeColor = System.Drawing.Color.Red;
            this.lblPic.Location = new System.Drawing.Point(257, 25);
            this.lblPic.Name = "lblPic";
            this.lblPic.Size = new System.Drawing.Size(14, 14);
            this.lblPic.TabIndex = 18;
            this.lblPic.Text = "*";
            // 
            // lblAdd
            // 
            this.lblAdd.AutoSize = true;
            this.lblAdd.Location = new System.Drawing.Point(438, 23);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(55, 14);
            this.lblAdd.TabIndex = 15;
            this.lblAdd.Text = "顺序递增";
            // 
            // txtLogisticNo
            // 
            this.txtLogisticNo.Location = new System.Drawing.Point(274, 20);
            this.txtLogisticNo.Name = "txtLogisticNo";
            this.txtLogisticNo.Size = new System.Drawing.Size(143, 21);
            this.txtLogisticNo.TabIndex = 14;
            // 
            // cmbRule
            // 
            this.cmbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRule.FormattingEnabled = true;
            this.cmbRule.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbRule.Location = new System.Drawing.Point(499, 20);
            this.cmbRule.Name = "cmbRule";
            this.cmbRule.Size = new System.Drawing.Size(87, 20);
            this.cmbRule.TabIndex = 13;
            // 
            // lblLogisticNo
            // 
            this.lblLogisticNo.AutoSize = true;
            this.lblLogisticNo.Location = new System.Drawing.Point(195, 23);
            this.lblLogisticNo.Name = "lblLogisticNo";
            this.lblLogisticNo.Size = new System.Drawing.Size(67, 14);
            this.lblLogisticNo.TabIndex = 12;
            this.lblLogisticNo.Text = "起始运单号";
            // 
            // chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.Checked = true;
            this.chkAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAuto.Location = new System.Drawing.Point(84, 21);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(114, 18);
            this.chkAuto.TabIndex = 11;
            this.chkAuto.Text = "自动生成运单号:";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // cmbShipTemplate
            // 
            this.cmbShipTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipTemplate.FormattingEnabled = true;
            this.cmbShipTemplate.Location = new System.Drawing.Point(98, 16);
            this.cmbShipTemplate.Name = "cmbShipTemplate";
            this.cmbShipTemplate.Size = new System.Drawing.Size(253, 20);
            this.cmbShipTemplate.TabIndex = 78;
            this.cmbShipTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbShipTemplate_SelectedIndexChanged);
            // 
            // lblShipTmp
            // 
            this.lblShipTmp.AutoSize = true;
            this.lblShipTmp.Location = new System.Drawing.Point(20, 19);
            this.lblShipTmp.Name = "lblShipTmp";
            this.lblShipTmp.Size = new System.Drawing.Size(67, 14);
            this.lblShipTmp.TabIndex = 77;
            this.lblShipTmp.Text = "快递单模板";
            // 
            // BatchEditShipInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(659, 209);
            this.Controls.Add(this.cmbShipTemplate);
            this.Controls.Add(this.lblShipTmp);
            this.Controls.Add(this.grpLogisticNo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEditShipInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改快递发货信息";
            this.grpLogisticNo.ResumeLayout(false);
            this.grpLogisticNo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.RadioButton rdoDefault;
        private System.Windows.Forms.RadioButton rdoAdd;
        private System.Windows.Forms.GroupBox grpLogisticNo;
        private System.Windows.Forms.CheckBox chkUnite;
        private System.Windows.Forms.ComboBox cmbAutoType;
        private System.Windows.Forms.Label lblPic;
        private System.Windows.Forms.Label lblAdd;
        private System.Windows.Forms.TextBox txtLogisticNo;
        private System.Windows.Forms.ComboBox cmbRule;
        private System.Windows.Forms.Label lblLogisticNo;
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.ComboBox cmbShipTemplate;
        private System.Windows.Forms.Label lblShipTmp;
    }
}
