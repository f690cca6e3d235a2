namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucYDKY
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
            this.label48 = new System.Windows.Forms.Label();
            this.cmbyd_cargoType = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.cmbyd_businessType = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbyd_HWType = new System.Windows.Forms.ComboBox();
            this.chkyd_insure = new System.Windows.Forms.CheckBox();
            this.txtyd_insure = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbyd_productType = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbyd_payType = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbyd_sendType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(289, 92);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(53, 12);
            this.label48.TabIndex = 57;
            this.label48.Text = "货物类型";
            // 
            // cmbyd_cargoType
            // 
            this.cmbyd_cargoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbyd_cargoType.FormattingEnabled = true;
            this.cmbyd_cargoType.Location = new System.Drawing.Point(350, 89);
            this.cmbyd_cargoType.Name = "cmbyd_cargoType";
            this.cmbyd_cargoType.Size = new System.Drawing.Size(154, 20);
            this.cmbyd_cargoType.TabIndex = 58;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(15, 92);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(53, 12);
            this.label47.TabIndex = 55;
            this.label47.Text = "业务类型";
            // 
            // cmbyd_businessType
            // 
            this.cmbyd_businessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbyd_businessType.FormattingEnabled = true;
            this.cmbyd_businessType.Location = new System.Drawing.Point(76, 89);
            this.cmbyd_businessType.Name = "cmbyd_businessType";
            this.cmbyd_businessType.Size = new System.Drawing.Size(154, 20);
            this.cmbyd_businessType.TabIndex = 56;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(289, 57);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 53;
            this.label14.Text = "签回单";
            // 
            // cmbyd_HWType
            // 
            this.cmbyd_HWType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbyd_HWType.FormattingEnabled = true;
            this.cmbyd_HWType.Location = new System.Drawing.Point(350, 54);
            this.cmbyd_HWType.Name = "cmbyd_HWType";
            this.cmbyd_HWType.Size = new System.Drawing.Size(154, 20);
            this.cmbyd_HWType.TabIndex = 54;
            // 
            // chkyd_insure
            // 
            this.chkyd_insure.AutoSize = true;
            this.chkyd_insure.Location = new System.Drawing.Point(18, 127);
            this.chkyd_insure.Name = "chkyd_insure";
            this.chkyd_insure.Size = new System.Drawing.Size(48, 16);
            this.chkyd_insure.TabIndex = 51;
            this.chkyd_insure.Text = "保价";
            this.chkyd_insure.UseVisualStyleBackColor = true;
            // 
            // txtyd_insure
            // 
            this.txtyd_insure.Location = new System.Drawing.Point(75, 125);
            this.txtyd_insure.Name = "txtyd_insure";
            this.txtyd_insure.Size = new System.Drawing.Size(154, 21);
            this.txtyd_insure.TabIndex = 52;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 56);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 34;
            this.label15.Text = "产品类型";
            // 
            // cmbyd_productType
            // 
            this.cmbyd_productType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbyd_productType.FormattingEnabled = true;
            this.cmbyd_productType.Location = new System.Drawing.Point(76, 53);
            this.cmbyd_productType.Name = "cmbyd_productType";
            this.cmbyd_productType.Size = new System.Drawing.Size(154, 20);
            this.cmbyd_productType.TabIndex = 35;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(289, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 32;
            this.label16.Text = "付款方式";
            // 
            // cmbyd_payType
            // 
            this.cmbyd_payType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbyd_payType.FormattingEnabled = true;
            this.cmbyd_payType.Location = new System.Drawing.Point(350, 17);
            this.cmbyd_payType.Name = "cmbyd_payType";
            this.cmbyd_payType.Size = new System.Drawing.Size(154, 20);
            this.cmbyd_payType.TabIndex = 33;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 30;
            this.label17.Text = "派送方式";
            // 
            // cmbyd_sendType
            // 
            this.cmbyd_sendType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbyd_sendType.FormattingEnabled = true;
            this.cmbyd_sendType.Location = new System.Drawing.Point(76, 17);
            this.cmbyd_sendType.Name = "cmbyd_sendType";
            this.cmbyd_sendType.Size = new System.Drawing.Size(154, 20);
            this.cmbyd_sendType.TabIndex = 31;
            // 
            // ucYDKY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label48);
            this.Controls.Add(this.cmbyd_cargoType);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.cmbyd_sendType);
            this.Controls.Add(this.cmbyd_businessType);
            this.Controls.Add(this.cmbyd_payType);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.cmbyd_HWType);
            this.Controls.Add(this.cmbyd_productType);
            this.Controls.Add(this.chkyd_insure);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtyd_insure);
            this.Name = "ucYDKY";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ComboBox cmbyd_cargoType;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox cmbyd_businessType;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbyd_HWType;
        private System.Windows.Forms.CheckBox chkyd_insure;
        private System.Windows.Forms.TextBox txtyd_insure;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbyd_productType;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbyd_payType;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbyd_sendType;
    }
}
