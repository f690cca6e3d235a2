namespace jalrero.YHDOrderPrint.View
{
    partial class SetBillOrderUnitView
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
            this.chkDisplay = new System.Windows.Forms.CheckBox();
            this.chkUnite = new System.Windows.Forms.CheckBox();
            this.btOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkDisplay
            // 
            this.chkDisplay.AutoSize = true;
            this.chkDisplay.Location = new System.Drawing.Point(37, 80);
            this.chkDisplay.Name = "chkDisplay";
            this.chkDisplay.Size = new System.Drawing.Size(122, 18);
            this.chkDisplay.TabIndex = 1;
            this.chkDisplay.Text = "开启合并提示功能";
            this.chkDisplay.UseVisualStyleBackColor = true;
            this.chkDisplay.CheckedChanged += new System.EventHandler(this.chkDisplay_CheckedChanged);
            // 
            // chkUnite
            // 
            this.chkUnite.AutoSize = true;
            this.chkUnite.Location = new System.Drawing.Point(37, 37);
            this.chkUnite.Name = "chkUnite";
            this.chkUnite.Size = new System.Drawing.Size(182, 18);
            this.chkUnite.TabIndex = 3;
            this.chkUnite.Text = "开启自动分拣可合并订单功能";
            this.chkUnite.UseVisualStyleBackColor = true;
            this.chkUnite.CheckedChanged += new System.EventHandler(this.chkUnite_CheckedChanged);
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(181, 147);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 4;
            this.btOk.Text = "确定";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // SetBillOrderUnitView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 194);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.chkUnite);
            this.Controls.Add(this.chkDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetBillOrderUnitView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "合并功能设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox chkDisplay;
        private System.Windows.Forms.CheckBox chkUnite;
        private System.Windows.Forms.Button btOk;
    }
}
