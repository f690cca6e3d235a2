namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class Code_EditForAddTaobaoUC
    {
        private DevExpress.XtraEditors.CheckEdit chkEditSellProCode;
        private DevExpress.XtraEditors.LabelControl lblSuffix;
        private DevExpress.XtraEditors.LabelControl lblPrefix;
        private DevExpress.XtraEditors.TextEdit txtSuffix;
        private DevExpress.XtraEditors.TextEdit txtPrefix;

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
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
            this.lblSuffix.Location = new System.Drawing.Point(236, 31);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.Size = new System.Drawing.Size(36, 14);
            this.lblSuffix.TabIndex = 38;
            this.lblSuffix.Text = "后缀：";
            // 
            // lblPrefix
            // 
            this.lblPrefix.Location = new System.Drawing.Point(19, 29);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(36, 14);
            this.lblPrefix.TabIndex = 37;
            this.lblPrefix.Text = "前缀：";
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(278, 28);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(127, 21);
            this.txtSuffix.TabIndex = 35;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(61, 28);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(127, 21);
            this.txtPrefix.TabIndex = 36;
            // 
            // chkEditSellProCode
            // 
            this.chkEditSellProCode.Location = new System.Drawing.Point(17, 92);
            this.chkEditSellProCode.Name = "chkEditSellProCode";
            this.chkEditSellProCode.Properties.Caption = "同时修改销售属性商家编码";
            this.chkEditSellProCode.Size = new System.Drawing.Size(168, 19);
            this.chkEditSellProCode.TabIndex = 101;
            // 
            // Code_EditForAddTaobaoUC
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
            this.Name = "Code_EditForAddTaobaoUC";
            this.Size = new System.Drawing.Size(586, 111);
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
