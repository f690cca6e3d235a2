namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    partial class ucZTIEKY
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
            this.label63 = new System.Windows.Forms.Label();
            this.cmbztieky_paisong = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(15, 20);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(53, 12);
            this.label63.TabIndex = 90;
            this.label63.Text = "派送方式";
            // 
            // cmbztieky_paisong
            // 
            this.cmbztieky_paisong.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbztieky_paisong.FormattingEnabled = true;
            this.cmbztieky_paisong.Location = new System.Drawing.Point(77, 17);
            this.cmbztieky_paisong.Name = "cmbztieky_paisong";
            this.cmbztieky_paisong.Size = new System.Drawing.Size(168, 20);
            this.cmbztieky_paisong.TabIndex = 83;
            // 
            // ucZTIEKY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label63);
            this.Controls.Add(this.cmbztieky_paisong);
            this.Name = "ucZTIEKY";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.ComboBox cmbztieky_paisong;
    }
}
