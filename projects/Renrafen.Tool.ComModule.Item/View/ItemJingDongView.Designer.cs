using Renrafen.Tool.ComModule.Item.View.UCL;

namespace Renrafen.Tool.ComModule.Item.View
{
    partial class ItemJingDongView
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.tabBase = new DevExpress.XtraTab.XtraTabControl();
            this.tabPrdBase = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.baseInfoJingDongUCL1 = new BaseInfoJingDongUCL();
            this.gbProperty = new System.Windows.Forms.GroupBox();
            this.propertyJingDongView1 = new PropertyJingDongView();
            this.tabSellProp = new DevExpress.XtraTab.XtraTabPage();
            this.tabPrdDesc = new DevExpress.XtraTab.XtraTabPage();
            this.btnClearATag = new DevExpress.XtraEditors.SimpleButton();
            this.palDesc = new DevExpress.XtraEditors.PanelControl();
            this.btnRemovePics = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditDesc = new DevExpress.XtraEditors.SimpleButton();
            this.tabDescPreview = new DevExpress.XtraTab.XtraTabPage();
            this.wbDescPreview = new System.Windows.Forms.WebBrowser();
            this.tabIamgeview = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabBase)).BeginInit();
            this.tabBase.SuspendLayout();
            this.tabPrdBase.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbProperty.SuspendLayout();
            this.tabPrdDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.palDesc)).BeginInit();
            this.tabDescPreview.SuspendLayout();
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
            this.tabBase.TabIndex = 3;
            this.tabBase.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPrdBase,
            this.tabSellProp,
            this.tabIamgeview,
            this.tabPrdDesc,
            this.tabDescPreview});
            // 
            // tabPrdBase
            // 
            this.tabPrdBase.Controls.Add(this.splitContainer1);
            this.tabPrdBase.Name = "tabPrdBase";
            this.tabPrdBase.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrdBase.Size = new System.Drawing.Size(855, 455);
            this.tabPrdBase.Text = "商品基本属性";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.baseInfoJingDongUCL1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbProperty);
            this.splitContainer1.Size = new System.Drawing.Size(849, 449);
            this.splitContainer1.SplitterDistance = 603;
            this.splitContainer1.TabIndex = 0;
            // 
            // baseInfoJingDongUCL1
            // 
            this.baseInfoJingDongUCL1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.baseInfoJingDongUCL1.Appearance.Options.UseBackColor = true;
            this.baseInfoJingDongUCL1.Location = new System.Drawing.Point(0, 3);
            this.baseInfoJingDongUCL1.Name = "baseInfoJingDongUCL1";
            this.baseInfoJingDongUCL1.Size = new System.Drawing.Size(601, 443);
            this.baseInfoJingDongUCL1.TabIndex = 0;
            // 
            // gbProperty
            // 
            this.gbProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProperty.Controls.Add(this.propertyJingDongView1);
            this.gbProperty.Location = new System.Drawing.Point(3, 3);
            this.gbProperty.Name = "gbProperty";
            this.gbProperty.Size = new System.Drawing.Size(236, 443);
            this.gbProperty.TabIndex = 0;
            this.gbProperty.TabStop = false;
            this.gbProperty.Text = "分类信息";
            // 
            // propertyJingDongView1
            // 
            this.propertyJingDongView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyJingDongView1.AutoScroll = true;
            this.propertyJingDongView1.Location = new System.Drawing.Point(6, 21);
            this.propertyJingDongView1.Name = "propertyJingDongView1";
            this.propertyJingDongView1.Size = new System.Drawing.Size(230, 416);
            this.propertyJingDongView1.TabIndex = 136;
            // 
            // tabSellProp
            // 
            this.tabSellProp.Name = "tabSellProp";
            this.tabSellProp.Size = new System.Drawing.Size(855, 455);
            this.tabSellProp.Text = "销售属性";
            // 
            // tabPrdDesc
            // 
            this.tabPrdDesc.Controls.Add(this.btnClearATag);
            this.tabPrdDesc.Controls.Add(this.palDesc);
            this.tabPrdDesc.Controls.Add(this.btnRemovePics);
            this.tabPrdDesc.Controls.Add(this.btnEditDesc);
            this.tabPrdDesc.Name = "tabPrdDesc";
            this.tabPrdDesc.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrdDesc.Size = new System.Drawing.Size(855, 455);
            this.tabPrdDesc.Text = "商品描述";
            // 
            // btnClearATag
            // 
            this.btnClearATag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearATag.Location = new System.Drawing.Point(526, 429);
            this.btnClearATag.Name = "btnClearATag";
            this.btnClearATag.Size = new System.Drawing.Size(110, 23);
            this.btnClearATag.TabIndex = 7;
            this.btnClearATag.Text = "一键清除促销商品";
            this.btnClearATag.Click += new System.EventHandler(this.btnClearATag_Click);
            // 
            // palDesc
            // 
            this.palDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.palDesc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palDesc.Location = new System.Drawing.Point(3, 4);
            this.palDesc.Name = "palDesc";
            this.palDesc.Size = new System.Drawing.Size(853, 419);
            this.palDesc.TabIndex = 6;
            // 
            // btnRemovePics
            // 
            this.btnRemovePics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemovePics.Location = new System.Drawing.Point(748, 429);
            this.btnRemovePics.Name = "btnRemovePics";
            this.btnRemovePics.Size = new System.Drawing.Size(100, 23);
            this.btnRemovePics.TabIndex = 5;
            this.btnRemovePics.Text = "清除无效图片";
            // 
            // btnEditDesc
            // 
            this.btnEditDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditDesc.Location = new System.Drawing.Point(642, 429);
            this.btnEditDesc.Name = "btnEditDesc";
            this.btnEditDesc.Size = new System.Drawing.Size(100, 23);
            this.btnEditDesc.TabIndex = 4;
            this.btnEditDesc.Text = "放大编辑描述";
            // 
            // tabDescPreview
            // 
            this.tabDescPreview.Controls.Add(this.wbDescPreview);
            this.tabDescPreview.Name = "tabDescPreview";
            this.tabDescPreview.Padding = new System.Windows.Forms.Padding(3);
            this.tabDescPreview.Size = new System.Drawing.Size(855, 455);
            this.tabDescPreview.Text = "商品描述预览";
            // 
            // wbDescPreview
            // 
            this.wbDescPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbDescPreview.Location = new System.Drawing.Point(3, 3);
            this.wbDescPreview.MinimumSize = new System.Drawing.Size(20, 22);
            this.wbDescPreview.Name = "wbDescPreview";
            this.wbDescPreview.Size = new System.Drawing.Size(849, 449);
            this.wbDescPreview.TabIndex = 0;
            // 
            // tabIamgeview
            // 
            this.tabIamgeview.Name = "tabIamgeview";
            this.tabIamgeview.Size = new System.Drawing.Size(855, 455);
            this.tabIamgeview.Text = "主图管理";
            // 
            // ItemJingDongView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabBase);
            this.Name = "ItemJingDongView";
            this.Size = new System.Drawing.Size(864, 487);
            ((System.ComponentModel.ISupportInitialize)(this.tabBase)).EndInit();
            this.tabBase.ResumeLayout(false);
            this.tabPrdBase.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbProperty.ResumeLayout(false);
            this.tabPrdDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.palDesc)).EndInit();
            this.tabDescPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabBase;
        private DevExpress.XtraTab.XtraTabPage tabPrdBase;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraTab.XtraTabPage tabSellProp;
        private DevExpress.XtraTab.XtraTabPage tabPrdDesc;
        private DevExpress.XtraTab.XtraTabPage tabDescPreview;
        private System.Windows.Forms.WebBrowser wbDescPreview;
        private System.Windows.Forms.GroupBox gbProperty;
        private DevExpress.XtraEditors.SimpleButton btnRemovePics;
        private DevExpress.XtraEditors.SimpleButton btnEditDesc;
        private DevExpress.XtraEditors.PanelControl palDesc;
        private DevExpress.XtraEditors.SimpleButton btnClearATag;
        private BaseInfoJingDongUCL baseInfoJingDongUCL1;
        private PropertyJingDongView propertyJingDongView1;
        private DevExpress.XtraTab.XtraTabPage tabIamgeview;
    }
}
