namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class DescriptionFindReplaceTaobaoUC
    {
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.MemoEdit rtxtReplaced;
        private DevExpress.XtraEditors.MemoEdit rtxtFragment;
        private DevExpress.XtraEditors.CheckEdit chkIgnoreLineBreak;
        private DevExpress.XtraEditors.CheckEdit chkIgnoreBlank;
        private DevExpress.XtraEditors.SimpleButton btnLookAtRes;
        private DevExpress.XtraEditors.CheckEdit chkIgnoreDBC;
        private DevExpress.XtraEditors.CheckEdit chkIgnoreCase;
        private DevExpress.XtraEditors.LabelControl label1;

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
        private void InitializeComponent()
        {
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.rtxtReplaced = new DevExpress.XtraEditors.MemoEdit();
            this.rtxtFragment = new DevExpress.XtraEditors.MemoEdit();
            this.chkIgnoreLineBreak = new DevExpress.XtraEditors.CheckEdit();
            this.chkIgnoreBlank = new DevExpress.XtraEditors.CheckEdit();
            this.btnLookAtRes = new DevExpress.XtraEditors.SimpleButton();
            this.chkIgnoreDBC = new DevExpress.XtraEditors.CheckEdit();
            this.chkIgnoreCase = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtReplaced.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtFragment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreLineBreak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreBlank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreDBC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreCase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 14);
            this.label4.TabIndex = 27;
            this.label4.Text = "替换为Html源码:";
            // 
            // label3
            // 
            this.label3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label3.Appearance.Options.UseForeColor = true;
            this.label3.Location = new System.Drawing.Point(3, 193);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(369, 14);
            this.label3.TabIndex = 25;
            this.label3.Text = "提示：使用此高级功能,面向Html源码,操作不慎可能导至页面显示异常";
            // 
            // rtxtReplaced
            // 
            this.rtxtReplaced.EditValue = "";
            this.rtxtReplaced.Location = new System.Drawing.Point(1, 113);
            this.rtxtReplaced.Name = "rtxtReplaced";
            this.rtxtReplaced.Size = new System.Drawing.Size(574, 69);
            this.rtxtReplaced.TabIndex = 24;
            // 
            // rtxtFragment
            // 
            this.rtxtFragment.EditValue = "";
            this.rtxtFragment.Location = new System.Drawing.Point(1, 26);
            this.rtxtFragment.Name = "rtxtFragment";
            this.rtxtFragment.Size = new System.Drawing.Size(573, 69);
            this.rtxtFragment.TabIndex = 23;
            // 
            // chkIgnoreLineBreak
            // 
            this.chkIgnoreLineBreak.EditValue = true;
            this.chkIgnoreLineBreak.Location = new System.Drawing.Point(365, 4);
            this.chkIgnoreLineBreak.Name = "chkIgnoreLineBreak";
            this.chkIgnoreLineBreak.Properties.Caption = "忽略换行符";
            this.chkIgnoreLineBreak.Size = new System.Drawing.Size(86, 19);
            this.chkIgnoreLineBreak.TabIndex = 22;
            // 
            // chkIgnoreBlank
            // 
            this.chkIgnoreBlank.EditValue = true;
            this.chkIgnoreBlank.Location = new System.Drawing.Point(271, 4);
            this.chkIgnoreBlank.Name = "chkIgnoreBlank";
            this.chkIgnoreBlank.Properties.Caption = "忽略空格符";
            this.chkIgnoreBlank.Size = new System.Drawing.Size(86, 19);
            this.chkIgnoreBlank.TabIndex = 18;
            // 
            // btnLookAtRes
            // 
            this.btnLookAtRes.Location = new System.Drawing.Point(488, 188);
            this.btnLookAtRes.Name = "btnLookAtRes";
            this.btnLookAtRes.Size = new System.Drawing.Size(86, 23);
            this.btnLookAtRes.TabIndex = 26;
            this.btnLookAtRes.Text = "查看匹配情况";
            // 
            // chkIgnoreDBC
            // 
            this.chkIgnoreDBC.EditValue = true;
            this.chkIgnoreDBC.Location = new System.Drawing.Point(177, 4);
            this.chkIgnoreDBC.Name = "chkIgnoreDBC";
            this.chkIgnoreDBC.Properties.Caption = "忽略全半角";
            this.chkIgnoreDBC.Size = new System.Drawing.Size(86, 19);
            this.chkIgnoreDBC.TabIndex = 21;
            // 
            // chkIgnoreCase
            // 
            this.chkIgnoreCase.EditValue = true;
            this.chkIgnoreCase.Location = new System.Drawing.Point(83, 4);
            this.chkIgnoreCase.Name = "chkIgnoreCase";
            this.chkIgnoreCase.Properties.Caption = "忽略大小写";
            this.chkIgnoreCase.Size = new System.Drawing.Size(86, 19);
            this.chkIgnoreCase.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 19;
            this.label1.Text = "查找Html源码:";
            // 
            // DescriptionFindReplaceTaobaoUC
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rtxtReplaced);
            this.Controls.Add(this.rtxtFragment);
            this.Controls.Add(this.chkIgnoreLineBreak);
            this.Controls.Add(this.chkIgnoreBlank);
            this.Controls.Add(this.btnLookAtRes);
            this.Controls.Add(this.chkIgnoreDBC);
            this.Controls.Add(this.chkIgnoreCase);
            this.Controls.Add(this.label1);
            this.Name = "DescriptionFindReplaceTaobaoUC";
            this.Size = new System.Drawing.Size(577, 214);
            ((System.ComponentModel.ISupportInitialize)(this.rtxtReplaced.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtFragment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreLineBreak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreBlank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreDBC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreCase.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
