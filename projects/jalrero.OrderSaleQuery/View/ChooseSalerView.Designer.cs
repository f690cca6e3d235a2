namespace jalrero.OrderSaleQuery.View
{
    partial class ChooseSalerView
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
            this.btnChoosePeople = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInfo = new DevExpress.XtraEditors.MemoEdit();
            this.btnChooseDiffPeople = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnChoosePeople
            // 
            this.btnChoosePeople.Location = new System.Drawing.Point(607, 37);
            this.btnChoosePeople.Name = "btnChoosePeople";
            this.btnChoosePeople.Size = new System.Drawing.Size(103, 27);
            this.btnChoosePeople.TabIndex = 6;
            this.btnChoosePeople.Text = "选择同一发货人";
            this.btnChoosePeople.Visible = false;
            this.btnChoosePeople.Click += new System.EventHandler(this.btnChoosePeople_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "发货人";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(53, 10);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtInfo.Properties.Appearance.Options.UseBackColor = true;
            this.txtInfo.Properties.ReadOnly = true;
            this.txtInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtInfo.Size = new System.Drawing.Size(548, 51);
            this.txtInfo.TabIndex = 7;
            // 
            // btnChooseDiffPeople
            // 
            this.btnChooseDiffPeople.Location = new System.Drawing.Point(607, 10);
            this.btnChooseDiffPeople.Name = "btnChooseDiffPeople";
            this.btnChooseDiffPeople.Size = new System.Drawing.Size(103, 27);
            this.btnChooseDiffPeople.TabIndex = 8;
            this.btnChooseDiffPeople.Text = "选择发货人";
            this.btnChooseDiffPeople.Click += new System.EventHandler(this.btnChooseDiffPeople_Click);
            // 
            // ChooseSalerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnChooseDiffPeople);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnChoosePeople);
            this.Controls.Add(this.label2);
            this.Name = "ChooseSalerView";
            this.Size = new System.Drawing.Size(716, 67);
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnChoosePeople;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.MemoEdit txtInfo;
        private DevExpress.XtraEditors.SimpleButton btnChooseDiffPeople;
    }
}
