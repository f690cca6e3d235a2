/*
 * A find-and-replace panel with find and replace text boxes and two options, ignore case and also
 * change the sales-property codes. The constructor builds the layout and then exposes the four
 * input controls to the host through Tag as an array.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 查找/替换UserControl
    /// </summary>
    public class Code_FindReplaceTaobaoUC : XtraUserControl
    {
        #region 控件

        private DevExpress.XtraEditors.LabelControl lblFind;
        private DevExpress.XtraEditors.LabelControl lblReplace;
        private DevExpress.XtraEditors.TextEdit txtFind;
        private DevExpress.XtraEditors.TextEdit txtReplace;
        private DevExpress.XtraEditors.CheckEdit chkEditSellProCode;
        private DevExpress.XtraEditors.CheckEdit checkIgnoreCase;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 构造

        /// <summary>
        /// ..ctor
        /// </summary>
        public Code_FindReplaceTaobaoUC()
        {
            // The controls must be created before the Tag array references them.
            InitializeComponent();
            chkEditSellProCode.Checked = false;
            // The array order (find, replace, sales-property option, ignore case) is how a reader
            // of Tag tells the controls apart. Reordering it changes which control sits at each
            // index.
            base.Tag = new Control[] 
            {
                txtFind, txtReplace, chkEditSellProCode, checkIgnoreCase
            };
        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the labels, editors and check boxes. The BeginInit/EndInit pairs and
        /// SuspendLayout/ResumeLayout defer property and layout processing until every control is
        /// configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFind = new DevExpress.XtraEditors.LabelControl();
            this.lblReplace = new DevExpress.XtraEditors.LabelControl();
            this.txtFind = new DevExpress.XtraEditors.TextEdit();
            this.txtReplace = new DevExpress.XtraEditors.TextEdit();
            this.chkEditSellProCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreCase = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIgnoreCase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFind
            // 
            this.lblFind.Location = new System.Drawing.Point(19, 29);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(36, 14);
            this.lblFind.TabIndex = 31;
            this.lblFind.Text = "查找：";
            // 
            // lblReplace
            // 
            this.lblReplace.Location = new System.Drawing.Point(256, 29);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Size = new System.Drawing.Size(48, 14);
            this.lblReplace.TabIndex = 32;
            this.lblReplace.Text = "替换为：";
            // 
            // txtFind
            // 
            this.txtFind.Location = new System.Drawing.Point(61, 26);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(127, 21);
            this.txtFind.TabIndex = 29;
            // 
            // txtReplace
            // 
            this.txtReplace.Location = new System.Drawing.Point(310, 26);
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(127, 21);
            this.txtReplace.TabIndex = 30;
            // 
            // chkEditSellProCode
            // 
            this.chkEditSellProCode.Location = new System.Drawing.Point(17, 89);
            this.chkEditSellProCode.Name = "chkEditSellProCode";
            this.chkEditSellProCode.Properties.Caption = "同时修改销售属性商家编码";
            this.chkEditSellProCode.Size = new System.Drawing.Size(168, 19);
            this.chkEditSellProCode.TabIndex = 101;
            // 
            // checkIgnoreCase
            // 
            this.checkIgnoreCase.Location = new System.Drawing.Point(59, 53);
            this.checkIgnoreCase.Name = "checkIgnoreCase";
            this.checkIgnoreCase.Properties.Caption = "忽略大小写";
            this.checkIgnoreCase.Size = new System.Drawing.Size(83, 19);
            this.checkIgnoreCase.TabIndex = 103;
            // 
            // Code_FindReplaceTaobaoUC
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkIgnoreCase);
            this.Controls.Add(this.chkEditSellProCode);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.lblReplace);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.txtReplace);
            this.Name = "Code_FindReplaceTaobaoUC";
            this.Size = new System.Drawing.Size(586, 111);
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIgnoreCase.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
