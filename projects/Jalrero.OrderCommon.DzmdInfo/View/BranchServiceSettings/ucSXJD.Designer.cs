namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucSXJD
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtsxjd_codValue;
        private System.Windows.Forms.CheckBox chksxjd_cod;
        private System.Windows.Forms.TextBox txtsxjd_insureValue;
        private System.Windows.Forms.CheckBox chksxjd_insure;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox cmbsxjd_signType;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox cmbsxjd_payType;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ComboBox cmbsxjd_deliveryType;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox cmbsxjd_receiverType;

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
        private void InitializeComponent()
        {
            this.txtsxjd_codValue = new System.Windows.Forms.TextBox();
            this.chksxjd_cod = new System.Windows.Forms.CheckBox();
            this.txtsxjd_insureValue = new System.Windows.Forms.TextBox();
            this.chksxjd_insure = new System.Windows.Forms.CheckBox();
            this.label53 = new System.Windows.Forms.Label();
            this.cmbsxjd_signType = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.cmbsxjd_payType = new System.Windows.Forms.ComboBox();
            this.label50 = new System.Windows.Forms.Label();
            this.cmbsxjd_deliveryType = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.cmbsxjd_receiverType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtsxjd_codValue
            // 
            this.txtsxjd_codValue.Location = new System.Drawing.Point(336, 83);
            this.txtsxjd_codValue.Name = "txtsxjd_codValue";
            this.txtsxjd_codValue.Size = new System.Drawing.Size(168, 21);
            this.txtsxjd_codValue.TabIndex = 100;
            // 
            // chksxjd_cod
            // 
            this.chksxjd_cod.AutoSize = true;
            this.chksxjd_cod.Location = new System.Drawing.Point(279, 85);
            this.chksxjd_cod.Name = "chksxjd_cod";
            this.chksxjd_cod.Size = new System.Drawing.Size(48, 16);
            this.chksxjd_cod.TabIndex = 99;
            this.chksxjd_cod.Text = "代收";
            this.chksxjd_cod.UseVisualStyleBackColor = true;
            // 
            // txtsxjd_insureValue
            // 
            this.txtsxjd_insureValue.Location = new System.Drawing.Point(77, 83);
            this.txtsxjd_insureValue.Name = "txtsxjd_insureValue";
            this.txtsxjd_insureValue.Size = new System.Drawing.Size(168, 21);
            this.txtsxjd_insureValue.TabIndex = 98;
            // 
            // chksxjd_insure
            // 
            this.chksxjd_insure.AutoSize = true;
            this.chksxjd_insure.Location = new System.Drawing.Point(19, 85);
            this.chksxjd_insure.Name = "chksxjd_insure";
            this.chksxjd_insure.Size = new System.Drawing.Size(48, 16);
            this.chksxjd_insure.TabIndex = 97;
            this.chksxjd_insure.Text = "保价";
            this.chksxjd_insure.UseVisualStyleBackColor = true;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(274, 53);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(53, 12);
            this.label53.TabIndex = 96;
            this.label53.Text = "签单方式";
            // 
            // cmbsxjd_signType
            // 
            this.cmbsxjd_signType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsxjd_signType.FormattingEnabled = true;
            this.cmbsxjd_signType.Location = new System.Drawing.Point(336, 50);
            this.cmbsxjd_signType.Name = "cmbsxjd_signType";
            this.cmbsxjd_signType.Size = new System.Drawing.Size(168, 20);
            this.cmbsxjd_signType.TabIndex = 95;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(15, 53);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(53, 12);
            this.label49.TabIndex = 94;
            this.label49.Text = "付款方式";
            // 
            // cmbsxjd_payType
            // 
            this.cmbsxjd_payType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsxjd_payType.FormattingEnabled = true;
            this.cmbsxjd_payType.Location = new System.Drawing.Point(77, 50);
            this.cmbsxjd_payType.Name = "cmbsxjd_payType";
            this.cmbsxjd_payType.Size = new System.Drawing.Size(168, 20);
            this.cmbsxjd_payType.TabIndex = 93;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(274, 20);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(53, 12);
            this.label50.TabIndex = 92;
            this.label50.Text = "送货方式";
            // 
            // cmbsxjd_deliveryType
            // 
            this.cmbsxjd_deliveryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsxjd_deliveryType.FormattingEnabled = true;
            this.cmbsxjd_deliveryType.Location = new System.Drawing.Point(336, 17);
            this.cmbsxjd_deliveryType.Name = "cmbsxjd_deliveryType";
            this.cmbsxjd_deliveryType.Size = new System.Drawing.Size(168, 20);
            this.cmbsxjd_deliveryType.TabIndex = 91;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(15, 20);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(53, 12);
            this.label51.TabIndex = 90;
            this.label51.Text = "接货方式";
            // 
            // cmbsxjd_receiverType
            // 
            this.cmbsxjd_receiverType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsxjd_receiverType.FormattingEnabled = true;
            this.cmbsxjd_receiverType.Location = new System.Drawing.Point(77, 17);
            this.cmbsxjd_receiverType.Name = "cmbsxjd_receiverType";
            this.cmbsxjd_receiverType.Size = new System.Drawing.Size(168, 20);
            this.cmbsxjd_receiverType.TabIndex = 83;
            // 
            // ucSXJD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtsxjd_codValue);
            this.Controls.Add(this.chksxjd_cod);
            this.Controls.Add(this.cmbsxjd_receiverType);
            this.Controls.Add(this.txtsxjd_insureValue);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.chksxjd_insure);
            this.Controls.Add(this.cmbsxjd_deliveryType);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.cmbsxjd_signType);
            this.Controls.Add(this.cmbsxjd_payType);
            this.Controls.Add(this.label49);
            this.Name = "ucSXJD";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
