namespace Renrafen.Tool.ComModule.Item.View
{
    partial class ItemIxvonexView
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
            this.tabBase = new DevExpress.XtraTab.XtraTabControl();
            this.tabPrdBase = new DevExpress.XtraTab.XtraTabPage();
            this.tabSellProp = new DevExpress.XtraTab.XtraTabPage();
            this.tabPrdDesc = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabBase)).BeginInit();
            this.tabBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabBase
            // 
            this.tabBase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBase.Location = new System.Drawing.Point(0, 0);
            this.tabBase.Margin = new System.Windows.Forms.Padding(0);
            this.tabBase.Name = "tabBase";
            this.tabBase.SelectedTabPage = this.tabPrdBase;
            this.tabBase.Size = new System.Drawing.Size(864, 487);
            this.tabBase.TabIndex = 4;
            this.tabBase.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPrdBase,
            this.tabSellProp,
            this.tabPrdDesc});
            this.tabBase.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabBase_SelectedPageChanged);
            // 
            // tabPrdBase
            // 
            this.tabPrdBase.Name = "tabPrdBase";
            this.tabPrdBase.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrdBase.Size = new System.Drawing.Size(855, 455);
            this.tabPrdBase.Text = "基本信息";
            // 
            // tabSellProp
            // 
            this.tabSellProp.Name = "tabSellProp";
            this.tabSellProp.Size = new System.Drawing.Size(855, 455);
            this.tabSellProp.Text = "销售信息";
            // 
            // tabPrdDesc
            // 
            this.tabPrdDesc.Name = "tabPrdDesc";
            this.tabPrdDesc.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrdDesc.Size = new System.Drawing.Size(855, 455);
            this.tabPrdDesc.Text = "商品描述";
            // 
            // ItemIxvonexView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabBase);
            this.Name = "ItemIxvonexView";
            this.Size = new System.Drawing.Size(864, 487);
            ((System.ComponentModel.ISupportInitialize)(this.tabBase)).EndInit();
            this.tabBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraTab.XtraTabControl tabBase;
        private DevExpress.XtraTab.XtraTabPage tabSellProp;
        private DevExpress.XtraTab.XtraTabPage tabPrdDesc;
        private DevExpress.XtraTab.XtraTabPage tabPrdBase;

        private IPresenter.IItemIxvonexPresenter cc;
    }
}
