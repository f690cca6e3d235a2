namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucDBKY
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
            this.label25 = new System.Windows.Forms.Label();
            this.cmbdb_refundType = new System.Windows.Forms.ComboBox();
            this.txtdb_account = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtdb_name = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtdb_price = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.chkCashOnDelivery = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbdb_receiptType = new System.Windows.Forms.ComboBox();
            this.ckdb_insure = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbdb_transportType = new System.Windows.Forms.ComboBox();
            this.txtdb_insure = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbdb_payType = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbdb_sendType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(289, 190);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 62;
            this.label25.Text = "退款方式";
            // 
            // cmbdb_refundType
            // 
            this.cmbdb_refundType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdb_refundType.FormattingEnabled = true;
            this.cmbdb_refundType.Location = new System.Drawing.Point(350, 187);
            this.cmbdb_refundType.Name = "cmbdb_refundType";
            this.cmbdb_refundType.Size = new System.Drawing.Size(154, 20);
            this.cmbdb_refundType.TabIndex = 63;
            // 
            // txtdb_account
            // 
            this.txtdb_account.Location = new System.Drawing.Point(76, 188);
            this.txtdb_account.Name = "txtdb_account";
            this.txtdb_account.Size = new System.Drawing.Size(154, 21);
            this.txtdb_account.TabIndex = 61;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(14, 191);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 60;
            this.label24.Text = "开户账户";
            // 
            // txtdb_name
            // 
            this.txtdb_name.Location = new System.Drawing.Point(350, 152);
            this.txtdb_name.Name = "txtdb_name";
            this.txtdb_name.Size = new System.Drawing.Size(154, 21);
            this.txtdb_name.TabIndex = 59;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(300, 155);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 58;
            this.label23.Text = "开户名";
            // 
            // txtdb_price
            // 
            this.txtdb_price.Location = new System.Drawing.Point(75, 152);
            this.txtdb_price.Name = "txtdb_price";
            this.txtdb_price.Size = new System.Drawing.Size(154, 21);
            this.txtdb_price.TabIndex = 57;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(37, 155);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(29, 12);
            this.label22.TabIndex = 56;
            this.label22.Text = "金额";
            // 
            // chkCashOnDelivery
            // 
            this.chkCashOnDelivery.AutoSize = true;
            this.chkCashOnDelivery.Location = new System.Drawing.Point(17, 124);
            this.chkCashOnDelivery.Name = "chkCashOnDelivery";
            this.chkCashOnDelivery.Size = new System.Drawing.Size(72, 16);
            this.chkCashOnDelivery.TabIndex = 55;
            this.chkCashOnDelivery.Text = "货到付款";
            this.chkCashOnDelivery.UseVisualStyleBackColor = true;
            this.chkCashOnDelivery.Click += new System.EventHandler(this.chkCashOnDelivery_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(289, 57);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 53;
            this.label18.Text = "签收回单";
            // 
            // cmbdb_receiptType
            // 
            this.cmbdb_receiptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdb_receiptType.FormattingEnabled = true;
            this.cmbdb_receiptType.Location = new System.Drawing.Point(350, 54);
            this.cmbdb_receiptType.Name = "cmbdb_receiptType";
            this.cmbdb_receiptType.Size = new System.Drawing.Size(154, 20);
            this.cmbdb_receiptType.TabIndex = 54;
            // 
            // ckdb_insure
            // 
            this.ckdb_insure.AutoSize = true;
            this.ckdb_insure.Location = new System.Drawing.Point(18, 91);
            this.ckdb_insure.Name = "ckdb_insure";
            this.ckdb_insure.Size = new System.Drawing.Size(48, 16);
            this.ckdb_insure.TabIndex = 51;
            this.ckdb_insure.Text = "保价";
            this.ckdb_insure.UseVisualStyleBackColor = true;
            this.ckdb_insure.Click += new System.EventHandler(this.ckdb_insure_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 56);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 34;
            this.label19.Text = "运输类型";
            // 
            // cmbdb_transportType
            // 
            this.cmbdb_transportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdb_transportType.FormattingEnabled = true;
            this.cmbdb_transportType.Location = new System.Drawing.Point(76, 53);
            this.cmbdb_transportType.Name = "cmbdb_transportType";
            this.cmbdb_transportType.Size = new System.Drawing.Size(154, 20);
            this.cmbdb_transportType.TabIndex = 35;
            // 
            // txtdb_insure
            // 
            this.txtdb_insure.Location = new System.Drawing.Point(75, 89);
            this.txtdb_insure.Name = "txtdb_insure";
            this.txtdb_insure.Size = new System.Drawing.Size(154, 21);
            this.txtdb_insure.TabIndex = 52;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(289, 20);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 32;
            this.label20.Text = "支付类型";
            // 
            // cmbdb_payType
            // 
            this.cmbdb_payType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdb_payType.FormattingEnabled = true;
            this.cmbdb_payType.Location = new System.Drawing.Point(350, 17);
            this.cmbdb_payType.Name = "cmbdb_payType";
            this.cmbdb_payType.Size = new System.Drawing.Size(154, 20);
            this.cmbdb_payType.TabIndex = 33;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 20);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 30;
            this.label21.Text = "配送类型";
            // 
            // cmbdb_sendType
            // 
            this.cmbdb_sendType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdb_sendType.FormattingEnabled = true;
            this.cmbdb_sendType.Location = new System.Drawing.Point(76, 17);
            this.cmbdb_sendType.Name = "cmbdb_sendType";
            this.cmbdb_sendType.Size = new System.Drawing.Size(154, 20);
            this.cmbdb_sendType.TabIndex = 31;
            // 
            // ucDBKY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label25);
            this.Controls.Add(this.cmbdb_refundType);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.txtdb_account);
            this.Controls.Add(this.cmbdb_sendType);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.cmbdb_payType);
            this.Controls.Add(this.txtdb_name);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtdb_insure);
            this.Controls.Add(this.txtdb_price);
            this.Controls.Add(this.cmbdb_transportType);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.chkCashOnDelivery);
            this.Controls.Add(this.ckdb_insure);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.cmbdb_receiptType);
            this.Name = "ucDBKY";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbdb_refundType;
        private System.Windows.Forms.TextBox txtdb_account;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtdb_name;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtdb_price;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox chkCashOnDelivery;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbdb_receiptType;
        private System.Windows.Forms.CheckBox ckdb_insure;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbdb_transportType;
        private System.Windows.Forms.TextBox txtdb_insure;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbdb_payType;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbdb_sendType;
    }
}
