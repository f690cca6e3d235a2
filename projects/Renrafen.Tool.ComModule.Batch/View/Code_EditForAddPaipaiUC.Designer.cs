namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class Code_EditForAddPaipaiUC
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
            this.lblSuffix = new DevExpress.XtraEditors.LabelControl();
            this.lblPrefix = new DevExpress.XtraEditors.LabelControl();
            this.txtSuffix = new DevExpress.XtraEditors.TextEdit();
            this.txtPrefix = new DevExpress.XtraEditors.TextEdit();
            this.chkEditSellProCode = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSuffix
            // 
            this.lblSuffix.Location = new System.Drawing.Point(253, 29);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.Size = new System.Drawing.Size(36, 14);
            this.lblSuffix.TabIndex = 34;
            this.lblSuffix.Text = "后缀：";
            // 
            // lblPrefix
            // 
            this.lblPrefix.Location = new System.Drawing.Point(19, 29);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(36, 14);
            this.lblPrefix.TabIndex = 33;
            this.lblPrefix.Text = "前缀：";
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(295, 26);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(127, 21);
            this.txtSuffix.TabIndex = 31;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(61, 26);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(127, 21);
            this.txtPrefix.TabIndex = 32;
            // 
            // chkEditSellProCode
            // 
            this.chkEditSellProCode.Location = new System.Drawing.Point(17, 89);
            this.chkEditSellProCode.Name = "chkEditSellProCode";
            this.chkEditSellProCode.Properties.Caption = "同时修改销售属性商家编码";
            this.chkEditSellProCode.Size = new System.Drawing.Size(168, 19);
            this.chkEditSellProCode.TabIndex = 101;
            // 
            // Code_EditForAddPaipaiUC
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkEditSellProCode);
            this.Controls.Add(this.lblSuffix);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.txtSuffix);
            this.Controls.Add(this.txtPrefix);
            this.Name = "Code_EditForAddPaipaiUC";
            this.Size = new System.Drawing.Size(586, 111);
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblSuffix;
        private DevExpress.XtraEditors.LabelControl lblPrefix;
        private DevExpress.XtraEditors.TextEdit txtSuffix;
        private DevExpress.XtraEditors.TextEdit txtPrefix;
        private DevExpress.XtraEditors.CheckEdit chkEditSellProCode;
    }
}
