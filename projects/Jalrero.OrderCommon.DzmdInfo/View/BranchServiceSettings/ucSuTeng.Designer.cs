namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucSuTeng
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtSuTeng_insure;
        private System.Windows.Forms.CheckBox chkSuTeng_insure;
        private System.Windows.Forms.ComboBox cmbSignType;
        private System.Windows.Forms.Label label1;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.txtSuTeng_insure = new System.Windows.Forms.TextBox();
            this.chkSuTeng_insure = new System.Windows.Forms.CheckBox();
            this.cmbSignType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtSuTeng_insure
            //
            this.txtSuTeng_insure.Location = new System.Drawing.Point(334, 18);
            this.txtSuTeng_insure.Name = "txtSuTeng_insure";
            this.txtSuTeng_insure.Size = new System.Drawing.Size(127, 21);
            this.txtSuTeng_insure.TabIndex = 57;
            // 
            // chkSuTeng_insure
            // 
            this.chkSuTeng_insure.AutoSize = true;
            this.chkSuTeng_insure.Location = new System.Drawing.Point(284, 20);
            this.chkSuTeng_insure.Name = "chkSuTeng_insure";
            this.chkSuTeng_insure.Size = new System.Drawing.Size(48, 16);
            this.chkSuTeng_insure.TabIndex = 52;
            this.chkSuTeng_insure.Text = "保价";
            this.chkSuTeng_insure.UseVisualStyleBackColor = true;
            // 
            // cmbSignType
            //
            this.cmbSignType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSignType.FormattingEnabled = true;
            this.cmbSignType.Location = new System.Drawing.Point(76, 17);
            this.cmbSignType.Name = "cmbSignType";
            this.cmbSignType.Size = new System.Drawing.Size(154, 20);
            this.cmbSignType.TabIndex = 59;
            // 
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 58;
            this.label1.Text = "代签回单";
            // 
            // ucSuTeng
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbSignType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkSuTeng_insure);
            this.Controls.Add(this.txtSuTeng_insure);
            this.Name = "ucSuTeng";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
