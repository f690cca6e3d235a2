namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucTDHY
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txttdhy_codValue = new System.Windows.Forms.TextBox();
            this.chktdhy_cod = new System.Windows.Forms.CheckBox();
            this.txttdhy_insurevalue = new System.Windows.Forms.TextBox();
            this.chktdhy_insure = new System.Windows.Forms.CheckBox();
            this.label56 = new System.Windows.Forms.Label();
            this.cmbtdhy_deliverytype = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.cmbtdhy_payType = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.cmbtdhy_transporttype = new System.Windows.Forms.ComboBox();
            this.label59 = new System.Windows.Forms.Label();
            this.cmbtdhy_deliveryreceipt = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txttdhy_codValue
            // 
            this.txttdhy_codValue.Location = new System.Drawing.Point(336, 80);
            this.txttdhy_codValue.Name = "txttdhy_codValue";
            this.txttdhy_codValue.Size = new System.Drawing.Size(168, 21);
            this.txttdhy_codValue.TabIndex = 101;
            // 
            // chktdhy_cod
            // 
            this.chktdhy_cod.AutoSize = true;
            this.chktdhy_cod.Location = new System.Drawing.Point(275, 83);
            this.chktdhy_cod.Name = "chktdhy_cod";
            this.chktdhy_cod.Size = new System.Drawing.Size(48, 16);
            this.chktdhy_cod.TabIndex = 100;
            this.chktdhy_cod.Text = "代收";
            this.chktdhy_cod.UseVisualStyleBackColor = true;
            // 
            // txttdhy_insurevalue
            // 
            this.txttdhy_insurevalue.Location = new System.Drawing.Point(77, 83);
            this.txttdhy_insurevalue.Name = "txttdhy_insurevalue";
            this.txttdhy_insurevalue.Size = new System.Drawing.Size(168, 21);
            this.txttdhy_insurevalue.TabIndex = 98;
            // 
            // chktdhy_insure
            // 
            this.chktdhy_insure.AutoSize = true;
            this.chktdhy_insure.Location = new System.Drawing.Point(19, 85);
            this.chktdhy_insure.Name = "chktdhy_insure";
            this.chktdhy_insure.Size = new System.Drawing.Size(48, 16);
            this.chktdhy_insure.TabIndex = 97;
            this.chktdhy_insure.Text = "保价";
            this.chktdhy_insure.UseVisualStyleBackColor = true;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(274, 53);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(53, 12);
            this.label56.TabIndex = 96;
            this.label56.Text = "交货方式";
            // 
            // cmbtdhy_deliverytype
            // 
            this.cmbtdhy_deliverytype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtdhy_deliverytype.FormattingEnabled = true;
            this.cmbtdhy_deliverytype.Location = new System.Drawing.Point(336, 50);
            this.cmbtdhy_deliverytype.Name = "cmbtdhy_deliverytype";
            this.cmbtdhy_deliverytype.Size = new System.Drawing.Size(168, 20);
            this.cmbtdhy_deliverytype.TabIndex = 95;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(15, 53);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(53, 12);
            this.label57.TabIndex = 94;
            this.label57.Text = "付款方式";
            // 
            // cmbtdhy_payType
            // 
            this.cmbtdhy_payType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtdhy_payType.FormattingEnabled = true;
            this.cmbtdhy_payType.Location = new System.Drawing.Point(77, 50);
            this.cmbtdhy_payType.Name = "cmbtdhy_payType";
            this.cmbtdhy_payType.Size = new System.Drawing.Size(168, 20);
            this.cmbtdhy_payType.TabIndex = 93;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(274, 20);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(53, 12);
            this.label58.TabIndex = 92;
            this.label58.Text = "运输方式";
            // 
            // cmbtdhy_transporttype
            // 
            this.cmbtdhy_transporttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtdhy_transporttype.FormattingEnabled = true;
            this.cmbtdhy_transporttype.Location = new System.Drawing.Point(336, 17);
            this.cmbtdhy_transporttype.Name = "cmbtdhy_transporttype";
            this.cmbtdhy_transporttype.Size = new System.Drawing.Size(168, 20);
            this.cmbtdhy_transporttype.TabIndex = 91;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(15, 20);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(41, 12);
            this.label59.TabIndex = 90;
            this.label59.Text = "签收单";
            // 
            // cmbtdhy_deliveryreceipt
            // 
            this.cmbtdhy_deliveryreceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtdhy_deliveryreceipt.FormattingEnabled = true;
            this.cmbtdhy_deliveryreceipt.Location = new System.Drawing.Point(77, 17);
            this.cmbtdhy_deliveryreceipt.Name = "cmbtdhy_deliveryreceipt";
            this.cmbtdhy_deliveryreceipt.Size = new System.Drawing.Size(168, 20);
            this.cmbtdhy_deliveryreceipt.TabIndex = 83;
            // 
            // ucTDHY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txttdhy_codValue);
            this.Controls.Add(this.chktdhy_cod);
            this.Controls.Add(this.cmbtdhy_deliveryreceipt);
            this.Controls.Add(this.txttdhy_insurevalue);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.chktdhy_insure);
            this.Controls.Add(this.cmbtdhy_transporttype);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.cmbtdhy_deliverytype);
            this.Controls.Add(this.cmbtdhy_payType);
            this.Controls.Add(this.label57);
            this.Name = "ucTDHY";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txttdhy_codValue;
        private System.Windows.Forms.CheckBox chktdhy_cod;
        private System.Windows.Forms.TextBox txttdhy_insurevalue;
        private System.Windows.Forms.CheckBox chktdhy_insure;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.ComboBox cmbtdhy_deliverytype;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.ComboBox cmbtdhy_payType;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.ComboBox cmbtdhy_transporttype;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.ComboBox cmbtdhy_deliveryreceipt;
    }
}
