namespace Renrafen.Tool.ComModule.Item.View
{
    partial class PropertyTaobaoView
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wbProperty = new System.Windows.Forms.WebBrowser();
            this.lblLoading = new DevExpress.XtraEditors.LabelControl();
            this.btnSelectSort = new DevExpress.XtraEditors.SimpleButton();
            this.cobSort = new System.Windows.Forms.ComboBox();
            this.fullNameToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // wbProperty
            // 
            this.wbProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wbProperty.Location = new System.Drawing.Point(3, 33);
            this.wbProperty.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbProperty.Name = "wbProperty";
            this.wbProperty.Size = new System.Drawing.Size(221, 253);
            this.wbProperty.TabIndex = 0;
            // 
            // lblLoading
            // 
            this.lblLoading.Appearance.BackColor = System.Drawing.Color.White;
            this.lblLoading.Appearance.Options.UseBackColor = true;
            this.lblLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoading.Location = new System.Drawing.Point(0, 0);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(88, 14);
            this.lblLoading.TabIndex = 3;
            this.lblLoading.Text = "正在加载属性....";
            this.lblLoading.Visible = false;
            // 
            // btnSelectSort
            // 
            this.btnSelectSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectSort.Location = new System.Drawing.Point(184, 6);
            this.btnSelectSort.Name = "btnSelectSort";
            this.btnSelectSort.Size = new System.Drawing.Size(40, 21);
            this.btnSelectSort.TabIndex = 7;
            this.btnSelectSort.Text = "选择";
            // 
            // cobSort
            // 
            this.cobSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cobSort.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cobSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSort.FormattingEnabled = true;
            this.cobSort.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.cobSort.Location = new System.Drawing.Point(3, 7);
            this.cobSort.Name = "cobSort";
            this.cobSort.Size = new System.Drawing.Size(178, 22);
            this.cobSort.TabIndex = 6;
            this.cobSort.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cobSort_DrawItem);
            this.cobSort.DropDownClosed += new System.EventHandler(this.cobSort_DropDownClosed);
            // 
            // PropertyTaobaoView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnSelectSort);
            this.Controls.Add(this.cobSort);
            this.Controls.Add(this.wbProperty);
            this.Controls.Add(this.lblLoading);
            this.Name = "PropertyTaobaoView";
            this.Size = new System.Drawing.Size(231, 289);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.WebBrowser wbProperty;
        private DevExpress.XtraEditors.LabelControl lblLoading;
        private DevExpress.XtraEditors.SimpleButton btnSelectSort;
        private System.Windows.Forms.ComboBox cobSort;
        private System.Windows.Forms.ToolTip fullNameToolTip;

    }
}
