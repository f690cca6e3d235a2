namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucDEBANGWULIU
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
            this.label61 = new System.Windows.Forms.Label();
            this.cmb_TRANSPORTTYPE = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.chkdebangwuliu_insure = new System.Windows.Forms.CheckBox();
            this.txtdeebangwuliu_insurevalue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.ForeColor = System.Drawing.Color.DarkViolet;
            this.label61.Location = new System.Drawing.Point(12, 249);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(227, 12);
            this.label61.TabIndex = 91;
            this.label61.Text = "提示:德邦物流目前仅打印拼多多配置有效";
            // 
            // cmb_TRANSPORTTYPE
            // 
            this.cmb_TRANSPORTTYPE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_TRANSPORTTYPE.FormattingEnabled = true;
            this.cmb_TRANSPORTTYPE.Location = new System.Drawing.Point(85, 17);
            this.cmb_TRANSPORTTYPE.Name = "cmb_TRANSPORTTYPE";
            this.cmb_TRANSPORTTYPE.Size = new System.Drawing.Size(168, 20);
            this.cmb_TRANSPORTTYPE.TabIndex = 83;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(15, 20);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(53, 12);
            this.label60.TabIndex = 90;
            this.label60.Text = "时效类型";
            // 
            // chkdebangwuliu_insure
            // 
            this.chkdebangwuliu_insure.AutoSize = true;
            this.chkdebangwuliu_insure.Location = new System.Drawing.Point(268, 18);
            this.chkdebangwuliu_insure.Name = "chkdebangwuliu_insure";
            this.chkdebangwuliu_insure.Size = new System.Drawing.Size(48, 16);
            this.chkdebangwuliu_insure.TabIndex = 99;
            this.chkdebangwuliu_insure.Text = "保价";
            this.chkdebangwuliu_insure.UseVisualStyleBackColor = true;
            // 
            // txtdeebangwuliu_insurevalue
            // 
            this.txtdeebangwuliu_insurevalue.Location = new System.Drawing.Point(333, 17);
            this.txtdeebangwuliu_insurevalue.Name = "txtdeebangwuliu_insurevalue";
            this.txtdeebangwuliu_insurevalue.Size = new System.Drawing.Size(168, 21);
            this.txtdeebangwuliu_insurevalue.TabIndex = 100;
            // 
            // ucDEBANGWULIU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtdeebangwuliu_insurevalue);
            this.Controls.Add(this.chkdebangwuliu_insure);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.label61);
            this.Controls.Add(this.cmb_TRANSPORTTYPE);
            this.Name = "ucDEBANGWULIU";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.ComboBox cmb_TRANSPORTTYPE;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.CheckBox chkdebangwuliu_insure;
        private System.Windows.Forms.TextBox txtdeebangwuliu_insurevalue;
    }
}
