namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucSF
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

        private void InitializeComponent()
        {
            this.chkIN59 = new System.Windows.Forms.CheckBox();
            this.txtCheckWord = new System.Windows.Forms.TextBox();
            this.cmbDeclaredValueCurrency = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbShipType = new System.Windows.Forms.ComboBox();
            this.txtDeclaredValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMonthCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkInsure = new System.Windows.Forms.CheckBox();
            this.txtClientCode = new System.Windows.Forms.TextBox();
            this.chkCod = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkFresh = new System.Windows.Forms.CheckBox();
            this.txtTdeliveryRange = new System.Windows.Forms.TextBox();
            this.chkIN98 = new System.Windows.Forms.CheckBox();
            this.txtTdeliveryValue = new System.Windows.Forms.TextBox();
            this.chkIN99 = new System.Windows.Forms.CheckBox();
            this.chkDelivery = new System.Windows.Forms.CheckBox();
            this.txtInsureValue = new System.Windows.Forms.TextBox();
            this.txtPkfeeValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkPkfee = new System.Windows.Forms.CheckBox();
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.txtPhoneValue = new System.Windows.Forms.TextBox();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.chkMsg = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkIN59
            // 
            this.chkIN59.AutoSize = true;
            this.chkIN59.Location = new System.Drawing.Point(317, 250);
            this.chkIN59.Name = "chkIN59";
            this.chkIN59.Size = new System.Drawing.Size(72, 16);
            this.chkIN59.TabIndex = 77;
            this.chkIN59.Text = "口令签收";
            this.chkIN59.UseVisualStyleBackColor = true;
            // 
            // txtCheckWord
            // 
            this.txtCheckWord.Location = new System.Drawing.Point(375, 53);
            this.txtCheckWord.Name = "txtCheckWord";
            this.txtCheckWord.Size = new System.Drawing.Size(154, 21);
            this.txtCheckWord.TabIndex = 70;
            // 
            // cmbDeclaredValueCurrency
            // 
            this.cmbDeclaredValueCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeclaredValueCurrency.FormattingEnabled = true;
            this.cmbDeclaredValueCurrency.Location = new System.Drawing.Point(76, 125);
            this.cmbDeclaredValueCurrency.Name = "cmbDeclaredValueCurrency";
            this.cmbDeclaredValueCurrency.Size = new System.Drawing.Size(154, 20);
            this.cmbDeclaredValueCurrency.TabIndex = 76;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 28;
            this.label1.Text = "快递类型";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 128);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 75;
            this.label9.Text = "跨境币种";
            // 
            // cmbShipType
            // 
            this.cmbShipType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipType.FormattingEnabled = true;
            this.cmbShipType.Location = new System.Drawing.Point(76, 17);
            this.cmbShipType.Name = "cmbShipType";
            this.cmbShipType.Size = new System.Drawing.Size(154, 20);
            this.cmbShipType.TabIndex = 29;
            // 
            // txtDeclaredValue
            // 
            this.txtDeclaredValue.Location = new System.Drawing.Point(375, 89);
            this.txtDeclaredValue.Name = "txtDeclaredValue";
            this.txtDeclaredValue.Size = new System.Drawing.Size(154, 21);
            this.txtDeclaredValue.TabIndex = 74;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 163);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 30;
            this.label2.Text = "服务类型";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(294, 92);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 73;
            this.label8.Text = "跨境货物价值";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 43;
            this.label4.Text = "月结账号";
            // 
            // txtMonthCode
            // 
            this.txtMonthCode.Location = new System.Drawing.Point(76, 89);
            this.txtMonthCode.Name = "txtMonthCode";
            this.txtMonthCode.Size = new System.Drawing.Size(154, 21);
            this.txtMonthCode.TabIndex = 44;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(314, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 69;
            this.label7.Text = "顾客秘钥";
            // 
            // chkInsure
            // 
            this.chkInsure.AutoSize = true;
            this.chkInsure.Location = new System.Drawing.Point(310, 163);
            this.chkInsure.Name = "chkInsure";
            this.chkInsure.Size = new System.Drawing.Size(48, 16);
            this.chkInsure.TabIndex = 45;
            this.chkInsure.Text = "保价";
            this.chkInsure.UseVisualStyleBackColor = true;
            // 
            // txtClientCode
            // 
            this.txtClientCode.Location = new System.Drawing.Point(76, 53);
            this.txtClientCode.Name = "txtClientCode";
            this.txtClientCode.Size = new System.Drawing.Size(154, 21);
            this.txtClientCode.TabIndex = 68;
            // 
            // chkCod
            // 
            this.chkCod.AutoSize = true;
            this.chkCod.Location = new System.Drawing.Point(75, 162);
            this.chkCod.Name = "chkCod";
            this.chkCod.Size = new System.Drawing.Size(72, 16);
            this.chkCod.TabIndex = 46;
            this.chkCod.Text = "代收货款";
            this.chkCod.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 67;
            this.label6.Text = "顾客编码";
            // 
            // chkFresh
            // 
            this.chkFresh.AutoSize = true;
            this.chkFresh.Location = new System.Drawing.Point(75, 250);
            this.chkFresh.Name = "chkFresh";
            this.chkFresh.Size = new System.Drawing.Size(72, 16);
            this.chkFresh.TabIndex = 47;
            this.chkFresh.Text = "保鲜服务";
            this.chkFresh.UseVisualStyleBackColor = true;
            // 
            // txtTdeliveryRange
            // 
            this.txtTdeliveryRange.Location = new System.Drawing.Point(304, 218);
            this.txtTdeliveryRange.Name = "txtTdeliveryRange";
            this.txtTdeliveryRange.Size = new System.Drawing.Size(122, 21);
            this.txtTdeliveryRange.TabIndex = 66;
            // 
            // chkIN98
            // 
            this.chkIN98.AutoSize = true;
            this.chkIN98.Location = new System.Drawing.Point(155, 250);
            this.chkIN98.Name = "chkIN98";
            this.chkIN98.Size = new System.Drawing.Size(60, 16);
            this.chkIN98.TabIndex = 48;
            this.chkIN98.Text = "大闸蟹";
            this.chkIN98.UseVisualStyleBackColor = true;
            // 
            // txtTdeliveryValue
            // 
            this.txtTdeliveryValue.Location = new System.Drawing.Point(151, 218);
            this.txtTdeliveryValue.Name = "txtTdeliveryValue";
            this.txtTdeliveryValue.Size = new System.Drawing.Size(147, 21);
            this.txtTdeliveryValue.TabIndex = 65;
            // 
            // chkIN99
            // 
            this.chkIN99.AutoSize = true;
            this.chkIN99.Location = new System.Drawing.Point(235, 250);
            this.chkIN99.Name = "chkIN99";
            this.chkIN99.Size = new System.Drawing.Size(72, 16);
            this.chkIN99.TabIndex = 49;
            this.chkIN99.Text = "票据专送";
            this.chkIN99.UseVisualStyleBackColor = true;
            // 
            // chkDelivery
            // 
            this.chkDelivery.AutoSize = true;
            this.chkDelivery.Location = new System.Drawing.Point(75, 219);
            this.chkDelivery.Name = "chkDelivery";
            this.chkDelivery.Size = new System.Drawing.Size(72, 16);
            this.chkDelivery.TabIndex = 64;
            this.chkDelivery.Text = "定时派送";
            this.chkDelivery.UseVisualStyleBackColor = true;
            // 
            // txtInsureValue
            // 
            this.txtInsureValue.Location = new System.Drawing.Point(367, 161);
            this.txtInsureValue.Name = "txtInsureValue";
            this.txtInsureValue.Size = new System.Drawing.Size(121, 21);
            this.txtInsureValue.TabIndex = 50;
            // 
            // txtPkfeeValue
            // 
            this.txtPkfeeValue.Location = new System.Drawing.Point(384, 189);
            this.txtPkfeeValue.Name = "txtPkfeeValue";
            this.txtPkfeeValue.Size = new System.Drawing.Size(94, 21);
            this.txtPkfeeValue.TabIndex = 57;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(293, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 51;
            this.label5.Text = "运费支付方式";
            // 
            // chkPkfee
            // 
            this.chkPkfee.AutoSize = true;
            this.chkPkfee.Location = new System.Drawing.Point(310, 191);
            this.chkPkfee.Name = "chkPkfee";
            this.chkPkfee.Size = new System.Drawing.Size(72, 16);
            this.chkPkfee.TabIndex = 56;
            this.chkPkfee.Text = "包装服务";
            this.chkPkfee.UseVisualStyleBackColor = true;
            // 
            // cmbPayType
            // 
            this.cmbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Location = new System.Drawing.Point(375, 17);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(154, 20);
            this.cmbPayType.TabIndex = 52;
            // 
            // txtPhoneValue
            // 
            this.txtPhoneValue.Location = new System.Drawing.Point(151, 188);
            this.txtPhoneValue.Name = "txtPhoneValue";
            this.txtPhoneValue.Size = new System.Drawing.Size(147, 21);
            this.txtPhoneValue.TabIndex = 55;
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(151, 161);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(147, 21);
            this.txtCardNo.TabIndex = 53;
            // 
            // chkMsg
            // 
            this.chkMsg.AutoSize = true;
            this.chkMsg.Location = new System.Drawing.Point(75, 189);
            this.chkMsg.Name = "chkMsg";
            this.chkMsg.Size = new System.Drawing.Size(72, 16);
            this.chkMsg.TabIndex = 54;
            this.chkMsg.Text = "签收通知";
            this.chkMsg.UseVisualStyleBackColor = true;
            // 
            // ucSF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkIN59);
            this.Controls.Add(this.txtCheckWord);
            this.Controls.Add(this.cmbShipType);
            this.Controls.Add(this.cmbDeclaredValueCurrency);
            this.Controls.Add(this.chkMsg);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtPhoneValue);
            this.Controls.Add(this.cmbPayType);
            this.Controls.Add(this.txtDeclaredValue);
            this.Controls.Add(this.chkPkfee);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtPkfeeValue);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtInsureValue);
            this.Controls.Add(this.txtMonthCode);
            this.Controls.Add(this.chkDelivery);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkIN99);
            this.Controls.Add(this.chkInsure);
            this.Controls.Add(this.txtTdeliveryValue);
            this.Controls.Add(this.txtClientCode);
            this.Controls.Add(this.chkIN98);
            this.Controls.Add(this.chkCod);
            this.Controls.Add(this.txtTdeliveryRange);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkFresh);
            this.Name = "ucSF";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkIN59;
        private System.Windows.Forms.TextBox txtCheckWord;
        private System.Windows.Forms.ComboBox cmbDeclaredValueCurrency;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbShipType;
        private System.Windows.Forms.TextBox txtDeclaredValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMonthCode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkInsure;
        private System.Windows.Forms.TextBox txtClientCode;
        private System.Windows.Forms.CheckBox chkCod;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkFresh;
        private System.Windows.Forms.TextBox txtTdeliveryRange;
        private System.Windows.Forms.CheckBox chkIN98;
        private System.Windows.Forms.TextBox txtTdeliveryValue;
        private System.Windows.Forms.CheckBox chkIN99;
        private System.Windows.Forms.CheckBox chkDelivery;
        private System.Windows.Forms.TextBox txtInsureValue;
        private System.Windows.Forms.TextBox txtPkfeeValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkPkfee;
        private System.Windows.Forms.ComboBox cmbPayType;
        private System.Windows.Forms.TextBox txtPhoneValue;
        private System.Windows.Forms.TextBox txtCardNo;
        private System.Windows.Forms.CheckBox chkMsg;
    }
}
