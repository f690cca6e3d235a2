namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucYMDD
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
            this.label52 = new System.Windows.Forms.Label();
            this.cmbymdd_time = new System.Windows.Forms.ComboBox();
            this.lbl = new System.Windows.Forms.Label();
            this.cmbymdd_paytype = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.cmbymdd_sendtype = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(15, 53);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(53, 12);
            this.label52.TabIndex = 94;
            this.label52.Text = "时效服务";
            // 
            // cmbymdd_time
            // 
            this.cmbymdd_time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbymdd_time.FormattingEnabled = true;
            this.cmbymdd_time.Location = new System.Drawing.Point(77, 50);
            this.cmbymdd_time.Name = "cmbymdd_time";
            this.cmbymdd_time.Size = new System.Drawing.Size(168, 20);
            this.cmbymdd_time.TabIndex = 93;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(274, 20);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(53, 12);
            this.lbl.TabIndex = 92;
            this.lbl.Text = "支付类型";
            // 
            // cmbymdd_paytype
            // 
            this.cmbymdd_paytype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbymdd_paytype.FormattingEnabled = true;
            this.cmbymdd_paytype.Location = new System.Drawing.Point(336, 17);
            this.cmbymdd_paytype.Name = "cmbymdd_paytype";
            this.cmbymdd_paytype.Size = new System.Drawing.Size(168, 20);
            this.cmbymdd_paytype.TabIndex = 91;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(15, 20);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(53, 12);
            this.label54.TabIndex = 90;
            this.label54.Text = "提货方式";
            // 
            // cmbymdd_sendtype
            // 
            this.cmbymdd_sendtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbymdd_sendtype.FormattingEnabled = true;
            this.cmbymdd_sendtype.Location = new System.Drawing.Point(77, 17);
            this.cmbymdd_sendtype.Name = "cmbymdd_sendtype";
            this.cmbymdd_sendtype.Size = new System.Drawing.Size(168, 20);
            this.cmbymdd_sendtype.TabIndex = 83;
            // 
            // ucYMDD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label52);
            this.Controls.Add(this.cmbymdd_time);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.cmbymdd_sendtype);
            this.Controls.Add(this.cmbymdd_paytype);
            this.Name = "ucYMDD";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbymdd_time;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.ComboBox cmbymdd_paytype;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox cmbymdd_sendtype;
    }
}
