namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucSURE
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.chksinsure = new System.Windows.Forms.CheckBox();
            this.txtsinsure = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbDeliveryReceipt = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbTransportType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbPaymentType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbDeliveryType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // chksinsure
            // 
            this.chksinsure.AutoSize = true;
            this.chksinsure.Location = new System.Drawing.Point(20, 91);
            this.chksinsure.Name = "chksinsure";
            this.chksinsure.Size = new System.Drawing.Size(48, 16);
            this.chksinsure.TabIndex = 51;
            this.chksinsure.Text = "保价";
            this.chksinsure.UseVisualStyleBackColor = true;
            // 
            // txtsinsure
            // 
            this.txtsinsure.Location = new System.Drawing.Point(77, 89);
            this.txtsinsure.Name = "txtsinsure";
            this.txtsinsure.Size = new System.Drawing.Size(121, 21);
            this.txtsinsure.TabIndex = 52;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(301, 56);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 36;
            this.label13.Text = "签收单";
            // 
            // cmbDeliveryReceipt
            // 
            this.cmbDeliveryReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeliveryReceipt.FormattingEnabled = true;
            this.cmbDeliveryReceipt.Location = new System.Drawing.Point(350, 53);
            this.cmbDeliveryReceipt.Name = "cmbDeliveryReceipt";
            this.cmbDeliveryReceipt.Size = new System.Drawing.Size(154, 20);
            this.cmbDeliveryReceipt.TabIndex = 37;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 56);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 34;
            this.label12.Text = "运输方式";
            // 
            // cmbTransportType
            // 
            this.cmbTransportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransportType.FormattingEnabled = true;
            this.cmbTransportType.Location = new System.Drawing.Point(76, 53);
            this.cmbTransportType.Name = "cmbTransportType";
            this.cmbTransportType.Size = new System.Drawing.Size(154, 20);
            this.cmbTransportType.TabIndex = 35;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(289, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 32;
            this.label11.Text = "付款方式";
            // 
            // cmbPaymentType
            // 
            this.cmbPaymentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaymentType.FormattingEnabled = true;
            this.cmbPaymentType.Location = new System.Drawing.Point(350, 17);
            this.cmbPaymentType.Name = "cmbPaymentType";
            this.cmbPaymentType.Size = new System.Drawing.Size(154, 20);
            this.cmbPaymentType.TabIndex = 33;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 30;
            this.label10.Text = "交货方式";
            // 
            // cmbDeliveryType
            // 
            this.cmbDeliveryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeliveryType.FormattingEnabled = true;
            this.cmbDeliveryType.Location = new System.Drawing.Point(76, 17);
            this.cmbDeliveryType.Name = "cmbDeliveryType";
            this.cmbDeliveryType.Size = new System.Drawing.Size(154, 20);
            this.cmbDeliveryType.TabIndex = 31;
            // 
            // ucSURE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chksinsure);
            this.Controls.Add(this.txtsinsure);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cmbDeliveryType);
            this.Controls.Add(this.cmbDeliveryReceipt);
            this.Controls.Add(this.cmbPaymentType);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cmbTransportType);
            this.Name = "ucSURE";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chksinsure;
        private System.Windows.Forms.TextBox txtsinsure;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbDeliveryReceipt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbTransportType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbPaymentType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbDeliveryType;
    }
}
