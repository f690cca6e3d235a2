namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    partial class BatchRemoveView
    {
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.RemoveOtherInfoLabel = new System.Windows.Forms.Label();
            this.chkIsReturn = new DevExpress.XtraEditors.CheckEdit();
            this.butOKSave = new DevExpress.XtraEditors.SimpleButton();
            this.butReturnProductDescribe = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listBox1 = new DevExpress.XtraEditors.ListBoxControl();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblChecked = new System.Windows.Forms.Label();
            this.OperationExplain = new System.Windows.Forms.Label();
            this.htmlEditor = new Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor();
            this.cmbRemoveMethods = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblRemoveMethods = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsReturn.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRemoveMethods.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // RemoveOtherInfoLabel
            // 
            this.RemoveOtherInfoLabel.AutoSize = true;
            this.RemoveOtherInfoLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RemoveOtherInfoLabel.ForeColor = System.Drawing.Color.Red;
            this.RemoveOtherInfoLabel.Location = new System.Drawing.Point(10, 4);
            this.RemoveOtherInfoLabel.Name = "label1";
            this.RemoveOtherInfoLabel.Size = new System.Drawing.Size(393, 19);
            this.RemoveOtherInfoLabel.TabIndex = 1;
            this.RemoveOtherInfoLabel.Text = "请检查批量去除促销广告后的各商品的描述是否正确！";
            // 
            // chkIsReturn
            // 
            this.chkIsReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIsReturn.EditValue = true;
            this.chkIsReturn.Location = new System.Drawing.Point(4, 487);
            this.chkIsReturn.Name = "chkIsReturn";
            this.chkIsReturn.Properties.Caption = "保存后自动选择下一条商品";
            this.chkIsReturn.Size = new System.Drawing.Size(171, 19);
            this.chkIsReturn.TabIndex = 91;
            // 
            // butOKSave
            // 
            this.butOKSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOKSave.Location = new System.Drawing.Point(516, 483);
            this.butOKSave.Name = "butOKSave";
            this.butOKSave.Size = new System.Drawing.Size(90, 23);
            this.butOKSave.TabIndex = 92;
            this.butOKSave.Text = "保存去除结果";
            this.butOKSave.Click += new System.EventHandler(this.butOKSave_Click);
            this.butOKSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.butOKSave_KeyDown);
            // 
            // butReturnProductDescribe
            // 
            this.butReturnProductDescribe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butReturnProductDescribe.Location = new System.Drawing.Point(616, 483);
            this.butReturnProductDescribe.Name = "butReturnProductDescribe";
            this.butReturnProductDescribe.Size = new System.Drawing.Size(90, 23);
            this.butReturnProductDescribe.TabIndex = 93;
            this.butReturnProductDescribe.Text = "还原商品描述";
            this.butReturnProductDescribe.Click += new System.EventHandler(this.butReturnProductDescribe_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(5, 54);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblProduct);
            this.splitContainer1.Panel2.Controls.Add(this.htmlEditor);
            this.splitContainer1.Panel2.Controls.Add(this.lblChecked);
            this.splitContainer1.Size = new System.Drawing.Size(714, 419);
            this.splitContainer1.SplitterDistance = 128;
            this.splitContainer1.TabIndex = 0;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(126, 416);
            this.listBox1.TabIndex = 1;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(92, 394);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(62, 14);
            this.lblProduct.TabIndex = 3;
            this.lblProduct.Text = "商品名称1";
            // 
            // lblChecked
            // 
            this.lblChecked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblChecked.AutoSize = true;
            this.lblChecked.Location = new System.Drawing.Point(5, 394);
            this.lblChecked.Name = "lblChecked";
            this.lblChecked.Size = new System.Drawing.Size(91, 14);
            this.lblChecked.TabIndex = 2;
            this.lblChecked.Text = "当前选中商品：";
            // 
            // OperationExplain
            // 
            this.OperationExplain.AutoSize = true;
            this.OperationExplain.Location = new System.Drawing.Point(12, 29);
            this.OperationExplain.Name = "label2";
            this.OperationExplain.Size = new System.Drawing.Size(615, 14);
            this.OperationExplain.TabIndex = 94;
            this.OperationExplain.Text = "如果无问题，请单击\"保存去除结果\"按钮；如果描述去除有误，请单击“还原商品描述”按钮，然后手动去除并保存。";
            // 
            // htmlEditor
            // 
            this.htmlEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlEditor.BodyHtml = null;
            this.htmlEditor.BodyText = null;
            this.htmlEditor.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.htmlEditor.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.htmlEditor.FontName = null;
            this.htmlEditor.FontSize = Renrafen.Tool.ComModule.Commom.HtmlEditor.FontSize.Xx_Small;
            this.htmlEditor.Location = new System.Drawing.Point(4, 0);
            this.htmlEditor.Name = "htmlEditor";
            this.htmlEditor.Size = new System.Drawing.Size(578, 384);
            this.htmlEditor.TabIndex = 1;
            // 
            // cmbRemoveMethods
            // 
            this.cmbRemoveMethods.Location = new System.Drawing.Point(318, 485);
            this.cmbRemoveMethods.Name = "cmbRemoveMethods";
            this.cmbRemoveMethods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRemoveMethods.Properties.Items.AddRange(new object[] {
            "请选择方法",
            "使用方法一去除",
            "使用方法二去除",
            ""});
            this.cmbRemoveMethods.Size = new System.Drawing.Size(159, 21);
            this.cmbRemoveMethods.TabIndex = 98;
            // 
            // lblRemoveMethods
            // 
            this.lblRemoveMethods.AutoSize = true;
            this.lblRemoveMethods.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemoveMethods.Location = new System.Drawing.Point(199, 487);
            this.lblRemoveMethods.Name = "lblRemoveMethods";
            this.lblRemoveMethods.Size = new System.Drawing.Size(113, 17);
            this.lblRemoveMethods.TabIndex = 97;
            this.lblRemoveMethods.Text = "去除错误?请尝试";
            // 
            // BatchRemoveView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 513);
            this.Controls.Add(this.cmbRemoveMethods);
            this.Controls.Add(this.lblRemoveMethods);
            this.Controls.Add(this.OperationExplain);
            this.Controls.Add(this.butReturnProductDescribe);
            this.Controls.Add(this.butOKSave);
            this.Controls.Add(this.chkIsReturn);
            this.Controls.Add(this.RemoveOtherInfoLabel);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchRemoveView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量去除促销信息";
            this.Load += new System.EventHandler(this.BatchRemoveView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchRemoveView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsReturn.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRemoveMethods.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.ListBoxControl listBox1;
        private Commom.HtmlEditor.HtmlEditor htmlEditor;
        private System.Windows.Forms.Label RemoveOtherInfoLabel;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblChecked;
        private DevExpress.XtraEditors.CheckEdit chkIsReturn;
        private DevExpress.XtraEditors.SimpleButton butOKSave;
        private DevExpress.XtraEditors.SimpleButton butReturnProductDescribe;
        private System.Windows.Forms.Label OperationExplain;
        private DevExpress.XtraEditors.ComboBoxEdit cmbRemoveMethods;
        private System.Windows.Forms.Label lblRemoveMethods;
    }
}
