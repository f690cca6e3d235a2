namespace Jalrero.OrderCommon.DzmdInfo.View
{
    partial class WJMultiStoreSetView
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
            this.cmbShipCompany = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtMonthAccount = new System.Windows.Forms.TextBox();
            this.lblMonthAccount = new System.Windows.Forms.Label();
            this.lblProductType = new System.Windows.Forms.Label();
            this.lblPayType = new System.Windows.Forms.Label();
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.cmbProductType = new System.Windows.Forms.ComboBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmbJdShop = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbShipCompany
            // 
            this.cmbShipCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipCompany.FormattingEnabled = true;
            this.cmbShipCompany.Location = new System.Drawing.Point(87, 44);
            this.cmbShipCompany.Name = "cmbShipCompany";
            this.cmbShipCompany.Size = new System.Drawing.Size(244, 20);
            this.cmbShipCompany.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "快递公司";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(87, 79);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(244, 21);
            this.txtValue.TabIndex = 4;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 82);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(79, 14);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "财务结算编码";
            // 
            // txtMonthAccount
            // 
            this.txtMonthAccount.Location = new System.Drawing.Point(87, 116);
            this.txtMonthAccount.Name = "txtMonthAccount";
            this.txtMonthAccount.Size = new System.Drawing.Size(244, 21);
            this.txtMonthAccount.TabIndex = 8;
            // 
            // lblMonthAccount
            // 
            this.lblMonthAccount.AutoSize = true;
            this.lblMonthAccount.Location = new System.Drawing.Point(30, 119);
            this.lblMonthAccount.Name = "lblMonthAccount";
            this.lblMonthAccount.Size = new System.Drawing.Size(55, 14);
            this.lblMonthAccount.TabIndex = 7;
            this.lblMonthAccount.Text = "月结卡号";
            // 
            // lblProductType
            // 
            this.lblProductType.AutoSize = true;
            this.lblProductType.Location = new System.Drawing.Point(184, 159);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(55, 14);
            this.lblProductType.TabIndex = 9;
            this.lblProductType.Text = "产品类型";
            // 
            // lblPayType
            // 
            this.lblPayType.AutoSize = true;
            this.lblPayType.Location = new System.Drawing.Point(6, 159);
            this.lblPayType.Name = "lblPayType";
            this.lblPayType.Size = new System.Drawing.Size(55, 14);
            this.lblPayType.TabIndex = 10;
            this.lblPayType.Text = "支付方式";
            // 
            // cmbPayType
            // 
            this.cmbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Location = new System.Drawing.Point(61, 156);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(117, 20);
            this.cmbPayType.TabIndex = 11;
            // 
            // cmbProductType
            // 
            this.cmbProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductType.FormattingEnabled = true;
            this.cmbProductType.Location = new System.Drawing.Point(240, 156);
            this.cmbProductType.Name = "cmbProductType";
            this.cmbProductType.Size = new System.Drawing.Size(120, 20);
            this.cmbProductType.TabIndex = 12;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(99, 205);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 25);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(188, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 25);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbJdShop
            // 
            this.cmbJdShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJdShop.FormattingEnabled = true;
            this.cmbJdShop.Location = new System.Drawing.Point(87, 12);
            this.cmbJdShop.Name = "cmbJdShop";
            this.cmbJdShop.Size = new System.Drawing.Size(244, 20);
            this.cmbJdShop.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 21;
            this.label2.Text = "京东店铺";
            // 
            // WJMultiStoreSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 243);
            this.Controls.Add(this.cmbJdShop);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbProductType);
            this.Controls.Add(this.cmbPayType);
            this.Controls.Add(this.lblPayType);
            this.Controls.Add(this.lblProductType);
            this.Controls.Add(this.txtMonthAccount);
            this.Controls.Add(this.lblMonthAccount);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.cmbShipCompany);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WJMultiStoreSetView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "京东电子面单配置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cmbShipCompany;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtMonthAccount;
        private System.Windows.Forms.Label lblMonthAccount;
        private System.Windows.Forms.Label lblProductType;
        private System.Windows.Forms.Label lblPayType;
        private System.Windows.Forms.ComboBox cmbPayType;
        private System.Windows.Forms.ComboBox cmbProductType;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.ComboBox cmbJdShop;
        private System.Windows.Forms.Label label2;
    }
}
