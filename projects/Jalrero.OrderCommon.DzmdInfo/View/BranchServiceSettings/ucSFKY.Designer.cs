namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucSFKY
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
            this.label42 = new System.Windows.Forms.Label();
            this.cmbsfky_timeDelivery = new System.Windows.Forms.ComboBox();
            this.txtsfky_insure = new System.Windows.Forms.TextBox();
            this.chksfky_insure = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHeigth = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkPkfee = new System.Windows.Forms.CheckBox();
            this.chkInstall = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkCargoStorage = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(78, 54);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(53, 12);
            this.label42.TabIndex = 90;
            this.label42.Text = "时效服务";
            // 
            // cmbsfky_timeDelivery
            // 
            this.cmbsfky_timeDelivery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsfky_timeDelivery.FormattingEnabled = true;
            this.cmbsfky_timeDelivery.Location = new System.Drawing.Point(139, 50);
            this.cmbsfky_timeDelivery.Name = "cmbsfky_timeDelivery";
            this.cmbsfky_timeDelivery.Size = new System.Drawing.Size(135, 20);
            this.cmbsfky_timeDelivery.TabIndex = 83;
            // 
            // txtsfky_insure
            // 
            this.txtsfky_insure.Location = new System.Drawing.Point(350, 50);
            this.txtsfky_insure.Name = "txtsfky_insure";
            this.txtsfky_insure.Size = new System.Drawing.Size(127, 21);
            this.txtsfky_insure.TabIndex = 57;
            // 
            // chksfky_insure
            // 
            this.chksfky_insure.AutoSize = true;
            this.chksfky_insure.Location = new System.Drawing.Point(292, 52);
            this.chksfky_insure.Name = "chksfky_insure";
            this.chksfky_insure.Size = new System.Drawing.Size(48, 16);
            this.chksfky_insure.TabIndex = 52;
            this.chksfky_insure.Text = "保价";
            this.chksfky_insure.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(78, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 91;
            this.label1.Text = "长(cm)";
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(124, 16);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(50, 21);
            this.txtLength.TabIndex = 92;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(244, 16);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(50, 21);
            this.txtWidth.TabIndex = 94;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(197, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 93;
            this.label2.Text = "宽(cm)";
            // 
            // txtHeigth
            // 
            this.txtHeigth.Location = new System.Drawing.Point(364, 16);
            this.txtHeigth.Name = "txtHeigth";
            this.txtHeigth.Size = new System.Drawing.Size(50, 21);
            this.txtHeigth.TabIndex = 96;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(316, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 95;
            this.label3.Text = "高(cm)";
            // 
            // chkPkfee
            // 
            this.chkPkfee.AutoSize = true;
            this.chkPkfee.Location = new System.Drawing.Point(168, 84);
            this.chkPkfee.Name = "chkPkfee";
            this.chkPkfee.Size = new System.Drawing.Size(72, 16);
            this.chkPkfee.TabIndex = 97;
            this.chkPkfee.Text = "包装服务";
            this.chkPkfee.UseVisualStyleBackColor = true;
            // 
            // chkInstall
            // 
            this.chkInstall.AutoSize = true;
            this.chkInstall.Location = new System.Drawing.Point(78, 84);
            this.chkInstall.Name = "chkInstall";
            this.chkInstall.Size = new System.Drawing.Size(72, 16);
            this.chkInstall.TabIndex = 99;
            this.chkInstall.Text = "安装服务";
            this.chkInstall.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 101;
            this.label4.Text = "服务类型";
            // 
            // chkCargoStorage
            // 
            this.chkCargoStorage.AutoSize = true;
            this.chkCargoStorage.Location = new System.Drawing.Point(258, 84);
            this.chkCargoStorage.Name = "chkCargoStorage";
            this.chkCargoStorage.Size = new System.Drawing.Size(72, 16);
            this.chkCargoStorage.TabIndex = 102;
            this.chkCargoStorage.Text = "货物保管";
            this.chkCargoStorage.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 104;
            this.label5.Text = "包裹尺寸";
            // 
            // ucSFKY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chkCargoStorage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkInstall);
            this.Controls.Add(this.chkPkfee);
            this.Controls.Add(this.txtHeigth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.cmbsfky_timeDelivery);
            this.Controls.Add(this.txtsfky_insure);
            this.Controls.Add(this.chksfky_insure);
            this.Name = "ucSFKY";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cmbsfky_timeDelivery;
        private System.Windows.Forms.TextBox txtsfky_insure;
        private System.Windows.Forms.CheckBox chksfky_insure;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLength;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHeigth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkPkfee;
        private System.Windows.Forms.CheckBox chkInstall;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkCargoStorage;
        private System.Windows.Forms.Label label5;
    }
}
