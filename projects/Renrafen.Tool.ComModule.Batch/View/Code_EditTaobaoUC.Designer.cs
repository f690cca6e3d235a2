namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class Code_EditTaobaoUC : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Code_EditTaobaoUC()
        {
            InitializeComponent();
            this.txtItemCodePrefix.Text = string.Empty;
            this.numItemCodeSuffixCount.Value = 3;
            this.numItemCodeSuffix.Value = 1;
           
            this.chkEditSellProCode.Checked = false;
            this.txtSellProCodeSeparator.Text = "-";
            this.numSellProCodeSuffixCount.Value = 2;
            this.numSellProCodeSuffix.Value = 1;

            System.Windows.Forms.Control[] controls = new System.Windows.Forms.Control[]{
                this.txtItemCodePrefix,this.numItemCodeSuffixCount,this.numItemCodeSuffix,
               this.grpSellProCode,this.txtSellProCodeSeparator,this.numSellProCodeSuffix,this.numSellProCodeSuffixCount,
               this.chkEditSellProCode
            };
            this.Tag = controls;
        }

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numItemCodeSuffix = new DevExpress.XtraEditors.SpinEdit();
            this.numItemCodeSuffixCount = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtItemCodePrefix = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblItemCodeSuffix = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblItemCodeSuffixCount = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblItemCodePrefix = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.grpSellProCode = new System.Windows.Forms.GroupBox();
            this.numSellProCodeSuffix = new DevExpress.XtraEditors.SpinEdit();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.numSellProCodeSuffixCount = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.renrafenLabel4 = new DevExpress.XtraEditors.LabelControl();
            this.lblSellProCodeSuffix = new DevExpress.XtraEditors.LabelControl();
            this.lblSellProCodeSeparator = new DevExpress.XtraEditors.LabelControl();
            this.txtSellProCodeSeparator = new DevExpress.XtraEditors.TextEdit();
            this.chkEditSellProCode = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numItemCodeSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numItemCodeSuffixCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodePrefix.Properties)).BeginInit();
            this.grpSellProCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSellProCodeSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSellProCodeSuffixCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellProCodeSeparator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numItemCodeSuffix);
            this.groupBox1.Controls.Add(this.numItemCodeSuffixCount);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtItemCodePrefix);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblItemCodeSuffix);
            this.groupBox1.Controls.Add(this.lblItemCodeSuffixCount);
            this.groupBox1.Controls.Add(this.lblItemCodePrefix);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 79);
            this.groupBox1.TabIndex = 116;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本属性商家编码";
            // 
            // numItemCodeSuffix
            // 
            this.numItemCodeSuffix.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numItemCodeSuffix.Location = new System.Drawing.Point(346, 49);
            this.numItemCodeSuffix.Name = "numItemCodeSuffix";
            this.numItemCodeSuffix.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numItemCodeSuffix.Properties.IsFloatValue = false;
            this.numItemCodeSuffix.Properties.Mask.EditMask = "N00";
            this.numItemCodeSuffix.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numItemCodeSuffix.Size = new System.Drawing.Size(75, 21);
            this.numItemCodeSuffix.TabIndex = 116;
            // 
            // numItemCodeSuffixCount
            // 
            this.numItemCodeSuffixCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numItemCodeSuffixCount.Location = new System.Drawing.Point(78, 49);
            this.numItemCodeSuffixCount.Name = "numItemCodeSuffixCount";
            this.numItemCodeSuffixCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numItemCodeSuffixCount.Properties.IsFloatValue = false;
            this.numItemCodeSuffixCount.Properties.Mask.EditMask = "N00";
            this.numItemCodeSuffixCount.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numItemCodeSuffixCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numItemCodeSuffixCount.Size = new System.Drawing.Size(95, 21);
            this.numItemCodeSuffixCount.TabIndex = 115;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(425, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 14);
            this.label2.TabIndex = 114;
            this.label2.Text = "(0-10000)";
            // 
            // txtItemCodePrefix
            // 
            this.txtItemCodePrefix.Location = new System.Drawing.Point(78, 18);
            this.txtItemCodePrefix.Name = "txtItemCodePrefix";
            this.txtItemCodePrefix.Size = new System.Drawing.Size(341, 21);
            this.txtItemCodePrefix.TabIndex = 26;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(179, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 14);
            this.label1.TabIndex = 113;
            this.label1.Text = "(1-9)";
            // 
            // lblItemCodeSuffix
            // 
            this.lblItemCodeSuffix.Location = new System.Drawing.Point(270, 53);
            this.lblItemCodeSuffix.Name = "lblItemCodeSuffix";
            this.lblItemCodeSuffix.ShowSuffix = false;
            this.lblItemCodeSuffix.Size = new System.Drawing.Size(68, 14);
            this.lblItemCodeSuffix.SuffixColor = System.Drawing.Color.Red;
            this.lblItemCodeSuffix.SuffixText = "*";
            this.lblItemCodeSuffix.TabIndex = 104;
            this.lblItemCodeSuffix.Text = "后缀起始值";
            // 
            // lblItemCodeSuffixCount
            // 
            this.lblItemCodeSuffixCount.Location = new System.Drawing.Point(7, 52);
            this.lblItemCodeSuffixCount.Name = "lblItemCodeSuffixCount";
            this.lblItemCodeSuffixCount.ShowSuffix = false;
            this.lblItemCodeSuffixCount.Size = new System.Drawing.Size(62, 14);
            this.lblItemCodeSuffixCount.SuffixColor = System.Drawing.Color.Red;
            this.lblItemCodeSuffixCount.SuffixText = "*";
            this.lblItemCodeSuffixCount.TabIndex = 103;
            this.lblItemCodeSuffixCount.Text = "后缀位数";
            // 
            // lblItemCodePrefix
            // 
            this.lblItemCodePrefix.Location = new System.Drawing.Point(7, 21);
            this.lblItemCodePrefix.Name = "lblItemCodePrefix";
            this.lblItemCodePrefix.ShowSuffix = true;
            this.lblItemCodePrefix.Size = new System.Drawing.Size(68, 14);
            this.lblItemCodePrefix.SuffixColor = System.Drawing.Color.Red;
            this.lblItemCodePrefix.SuffixText = "*";
            this.lblItemCodePrefix.TabIndex = 105;
            this.lblItemCodePrefix.Text = "编码前缀*";
            // 
            // grpSellProCode
            // 
            this.grpSellProCode.Controls.Add(this.numSellProCodeSuffix);
            this.grpSellProCode.Controls.Add(this.renrafenLabel2);
            this.grpSellProCode.Controls.Add(this.numSellProCodeSuffixCount);
            this.grpSellProCode.Controls.Add(this.label3);
            this.grpSellProCode.Controls.Add(this.renrafenLabel4);
            this.grpSellProCode.Controls.Add(this.lblSellProCodeSuffix);
            this.grpSellProCode.Controls.Add(this.lblSellProCodeSeparator);
            this.grpSellProCode.Controls.Add(this.txtSellProCodeSeparator);
            this.grpSellProCode.Enabled = false;
            this.grpSellProCode.Location = new System.Drawing.Point(5, 113);
            this.grpSellProCode.Name = "grpSellProCode";
            this.grpSellProCode.Size = new System.Drawing.Size(570, 90);
            this.grpSellProCode.TabIndex = 118;
            this.grpSellProCode.TabStop = false;
            this.grpSellProCode.Text = "销售属性商家编码";
            // 
            // numSellProCodeSuffix
            // 
            this.numSellProCodeSuffix.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSellProCodeSuffix.Location = new System.Drawing.Point(346, 55);
            this.numSellProCodeSuffix.Name = "numSellProCodeSuffix";
            this.numSellProCodeSuffix.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numSellProCodeSuffix.Properties.IsFloatValue = false;
            this.numSellProCodeSuffix.Properties.Mask.EditMask = "N00";
            this.numSellProCodeSuffix.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numSellProCodeSuffix.Size = new System.Drawing.Size(75, 21);
            this.numSellProCodeSuffix.TabIndex = 118;
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.Location = new System.Drawing.Point(7, 60);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = false;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 116;
            this.renrafenLabel2.Text = "后缀位数";
            // 
            // numSellProCodeSuffixCount
            // 
            this.numSellProCodeSuffixCount.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numSellProCodeSuffixCount.Location = new System.Drawing.Point(78, 55);
            this.numSellProCodeSuffixCount.Name = "numSellProCodeSuffixCount";
            this.numSellProCodeSuffixCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numSellProCodeSuffixCount.Properties.IsFloatValue = false;
            this.numSellProCodeSuffixCount.Properties.Mask.EditMask = "N00";
            this.numSellProCodeSuffixCount.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numSellProCodeSuffixCount.Size = new System.Drawing.Size(95, 21);
            this.numSellProCodeSuffixCount.TabIndex = 117;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(425, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 14);
            this.label3.TabIndex = 115;
            this.label3.Text = "(0-10000)";
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.Location = new System.Drawing.Point(179, 60);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.Size = new System.Drawing.Size(28, 14);
            this.renrafenLabel4.TabIndex = 112;
            this.renrafenLabel4.Text = "(0-9)";
            // 
            // lblSellProCodeSuffix
            // 
            this.lblSellProCodeSuffix.Location = new System.Drawing.Point(270, 59);
            this.lblSellProCodeSuffix.Name = "lblSellProCodeSuffix";
            this.lblSellProCodeSuffix.Size = new System.Drawing.Size(60, 14);
            this.lblSellProCodeSuffix.TabIndex = 108;
            this.lblSellProCodeSuffix.Text = "后缀起始值";
            // 
            // lblSellProCodeSeparator
            // 
            this.lblSellProCodeSeparator.Location = new System.Drawing.Point(10, 30);
            this.lblSellProCodeSeparator.Name = "lblSellProCodeSeparator";
            this.lblSellProCodeSeparator.Size = new System.Drawing.Size(36, 14);
            this.lblSellProCodeSeparator.TabIndex = 107;
            this.lblSellProCodeSeparator.Text = "分割符";
            // 
            // txtSellProCodeSeparator
            // 
            this.txtSellProCodeSeparator.EditValue = "-";
            this.txtSellProCodeSeparator.Location = new System.Drawing.Point(78, 27);
            this.txtSellProCodeSeparator.Name = "txtSellProCodeSeparator";
            this.txtSellProCodeSeparator.Size = new System.Drawing.Size(341, 21);
            this.txtSellProCodeSeparator.TabIndex = 106;
            // 
            // chkEditSellProCode
            // 
            this.chkEditSellProCode.Location = new System.Drawing.Point(3, 88);
            this.chkEditSellProCode.Name = "chkEditSellProCode";
            this.chkEditSellProCode.Properties.Caption = "同时修改销售属性商家编码";
            this.chkEditSellProCode.Size = new System.Drawing.Size(168, 19);
            this.chkEditSellProCode.TabIndex = 117;
            // 
            // Code_EditTaobaoUC
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSellProCode);
            this.Controls.Add(this.chkEditSellProCode);
            this.Controls.Add(this.groupBox1);
            this.Name = "Code_EditTaobaoUC";
            this.Size = new System.Drawing.Size(586, 217);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numItemCodeSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numItemCodeSuffixCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodePrefix.Properties)).EndInit();
            this.grpSellProCode.ResumeLayout(false);
            this.grpSellProCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSellProCodeSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSellProCodeSuffixCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellProCodeSeparator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SpinEdit numItemCodeSuffix;
        private DevExpress.XtraEditors.SpinEdit numItemCodeSuffixCount;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit txtItemCodePrefix;
        private DevExpress.XtraEditors.LabelControl label1;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblItemCodeSuffix;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblItemCodeSuffixCount;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblItemCodePrefix;
        private System.Windows.Forms.GroupBox grpSellProCode;
        private DevExpress.XtraEditors.SpinEdit numSellProCodeSuffix;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.SpinEdit numSellProCodeSuffixCount;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl renrafenLabel4;
        private DevExpress.XtraEditors.LabelControl lblSellProCodeSuffix;
        private DevExpress.XtraEditors.LabelControl lblSellProCodeSeparator;
        private DevExpress.XtraEditors.TextEdit txtSellProCodeSeparator;
        private DevExpress.XtraEditors.CheckEdit chkEditSellProCode;


    }
}
