namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucBSKY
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
            this.label34 = new System.Windows.Forms.Label();
            this.cmb_bsRefundType = new System.Windows.Forms.ComboBox();
            this.txt_bsAccount = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txt_bsName = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txt_bsPrice = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.chk_bsReceivedPay = new System.Windows.Forms.CheckBox();
            this.txt_bsReceiverPay = new System.Windows.Forms.TextBox();
            this.chk_bsReceiverPay = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.cmb_bsReceipt = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cmb_bsSendType = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cmb_bsTransport = new System.Windows.Forms.ComboBox();
            this.cmb_bsZZ = new System.Windows.Forms.ComboBox();
            this.txt_bsInsure = new System.Windows.Forms.TextBox();
            this.chk_bsInsure = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(289, 184);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(53, 12);
            this.label34.TabIndex = 101;
            this.label34.Text = "退款方式";
            // 
            // cmb_bsRefundType
            // 
            this.cmb_bsRefundType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_bsRefundType.FormattingEnabled = true;
            this.cmb_bsRefundType.Location = new System.Drawing.Point(350, 181);
            this.cmb_bsRefundType.Name = "cmb_bsRefundType";
            this.cmb_bsRefundType.Size = new System.Drawing.Size(154, 20);
            this.cmb_bsRefundType.TabIndex = 102;
            // 
            // txt_bsAccount
            // 
            this.txt_bsAccount.Location = new System.Drawing.Point(76, 182);
            this.txt_bsAccount.Name = "txt_bsAccount";
            this.txt_bsAccount.Size = new System.Drawing.Size(154, 21);
            this.txt_bsAccount.TabIndex = 100;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(14, 185);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(53, 12);
            this.label35.TabIndex = 99;
            this.label35.Text = "开户账户";
            // 
            // txt_bsName
            // 
            this.txt_bsName.Location = new System.Drawing.Point(350, 146);
            this.txt_bsName.Name = "txt_bsName";
            this.txt_bsName.Size = new System.Drawing.Size(154, 21);
            this.txt_bsName.TabIndex = 98;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(300, 149);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(41, 12);
            this.label36.TabIndex = 97;
            this.label36.Text = "开户名";
            // 
            // txt_bsPrice
            // 
            this.txt_bsPrice.Location = new System.Drawing.Point(75, 146);
            this.txt_bsPrice.Name = "txt_bsPrice";
            this.txt_bsPrice.Size = new System.Drawing.Size(154, 21);
            this.txt_bsPrice.TabIndex = 96;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(37, 149);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(29, 12);
            this.label37.TabIndex = 95;
            this.label37.Text = "金额";
            // 
            // chk_bsReceivedPay
            // 
            this.chk_bsReceivedPay.AutoSize = true;
            this.chk_bsReceivedPay.Location = new System.Drawing.Point(19, 119);
            this.chk_bsReceivedPay.Name = "chk_bsReceivedPay";
            this.chk_bsReceivedPay.Size = new System.Drawing.Size(72, 16);
            this.chk_bsReceivedPay.TabIndex = 94;
            this.chk_bsReceivedPay.Text = "货到付款";
            this.chk_bsReceivedPay.UseVisualStyleBackColor = true;
            this.chk_bsReceivedPay.Click += new System.EventHandler(this.chk_bsReceivedPay_Click);
            // 
            // txt_bsReceiverPay
            // 
            this.txt_bsReceiverPay.Location = new System.Drawing.Point(77, 85);
            this.txt_bsReceiverPay.Name = "txt_bsReceiverPay";
            this.txt_bsReceiverPay.Size = new System.Drawing.Size(127, 21);
            this.txt_bsReceiverPay.TabIndex = 92;
            // 
            // chk_bsReceiverPay
            // 
            this.chk_bsReceiverPay.AutoSize = true;
            this.chk_bsReceiverPay.Location = new System.Drawing.Point(19, 87);
            this.chk_bsReceiverPay.Name = "chk_bsReceiverPay";
            this.chk_bsReceiverPay.Size = new System.Drawing.Size(48, 16);
            this.chk_bsReceiverPay.TabIndex = 91;
            this.chk_bsReceiverPay.Text = "到付";
            this.chk_bsReceiverPay.UseVisualStyleBackColor = true;
            this.chk_bsReceiverPay.Click += new System.EventHandler(this.chk_bsReceiverPay_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 20);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 90;
            this.label26.Text = "增值服务";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(273, 53);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(53, 12);
            this.label29.TabIndex = 89;
            this.label29.Text = "签收回单";
            // 
            // cmb_bsReceipt
            // 
            this.cmb_bsReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_bsReceipt.FormattingEnabled = true;
            this.cmb_bsReceipt.Location = new System.Drawing.Point(336, 51);
            this.cmb_bsReceipt.Name = "cmb_bsReceipt";
            this.cmb_bsReceipt.Size = new System.Drawing.Size(168, 20);
            this.cmb_bsReceipt.TabIndex = 88;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(14, 54);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 12);
            this.label28.TabIndex = 87;
            this.label28.Text = "配送类型";
            // 
            // cmb_bsSendType
            // 
            this.cmb_bsSendType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_bsSendType.FormattingEnabled = true;
            this.cmb_bsSendType.Location = new System.Drawing.Point(77, 52);
            this.cmb_bsSendType.Name = "cmb_bsSendType";
            this.cmb_bsSendType.Size = new System.Drawing.Size(168, 20);
            this.cmb_bsSendType.TabIndex = 86;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(273, 18);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 85;
            this.label27.Text = "运输类型";
            // 
            // cmb_bsTransport
            // 
            this.cmb_bsTransport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_bsTransport.FormattingEnabled = true;
            this.cmb_bsTransport.Location = new System.Drawing.Point(336, 16);
            this.cmb_bsTransport.Name = "cmb_bsTransport";
            this.cmb_bsTransport.Size = new System.Drawing.Size(168, 20);
            this.cmb_bsTransport.TabIndex = 84;
            // 
            // cmb_bsZZ
            // 
            this.cmb_bsZZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_bsZZ.FormattingEnabled = true;
            this.cmb_bsZZ.Location = new System.Drawing.Point(77, 17);
            this.cmb_bsZZ.Name = "cmb_bsZZ";
            this.cmb_bsZZ.Size = new System.Drawing.Size(168, 20);
            this.cmb_bsZZ.TabIndex = 83;
            // 
            // txt_bsInsure
            // 
            this.txt_bsInsure.Location = new System.Drawing.Point(336, 85);
            this.txt_bsInsure.Name = "txt_bsInsure";
            this.txt_bsInsure.Size = new System.Drawing.Size(127, 21);
            this.txt_bsInsure.TabIndex = 57;
            // 
            // chk_bsInsure
            // 
            this.chk_bsInsure.AutoSize = true;
            this.chk_bsInsure.Location = new System.Drawing.Point(278, 87);
            this.chk_bsInsure.Name = "chk_bsInsure";
            this.chk_bsInsure.Size = new System.Drawing.Size(48, 16);
            this.chk_bsInsure.TabIndex = 52;
            this.chk_bsInsure.Text = "保价";
            this.chk_bsInsure.UseVisualStyleBackColor = true;
            this.chk_bsInsure.Click += new System.EventHandler(this.chk_bsInsure_Click);
            // 
            // ucBSKY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label34);
            this.Controls.Add(this.cmb_bsRefundType);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.txt_bsAccount);
            this.Controls.Add(this.chk_bsInsure);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.txt_bsInsure);
            this.Controls.Add(this.txt_bsName);
            this.Controls.Add(this.cmb_bsZZ);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.cmb_bsTransport);
            this.Controls.Add(this.txt_bsPrice);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.cmb_bsSendType);
            this.Controls.Add(this.chk_bsReceivedPay);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.txt_bsReceiverPay);
            this.Controls.Add(this.cmb_bsReceipt);
            this.Controls.Add(this.chk_bsReceiverPay);
            this.Controls.Add(this.label29);
            this.Name = "ucBSKY";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox cmb_bsRefundType;
        private System.Windows.Forms.TextBox txt_bsAccount;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txt_bsName;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txt_bsPrice;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.CheckBox chk_bsReceivedPay;
        private System.Windows.Forms.TextBox txt_bsReceiverPay;
        private System.Windows.Forms.CheckBox chk_bsReceiverPay;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmb_bsReceipt;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmb_bsSendType;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cmb_bsTransport;
        private System.Windows.Forms.ComboBox cmb_bsZZ;
        private System.Windows.Forms.TextBox txt_bsInsure;
        private System.Windows.Forms.CheckBox chk_bsInsure;
    }
}
