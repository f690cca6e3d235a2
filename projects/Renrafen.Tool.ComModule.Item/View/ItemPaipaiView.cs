/*
 * A tabbed WinForms editor for one Paipai item: base info, sale properties, description and a
 * description preview. The control handles layout only and hands nearly every action to the
 * IItemPaipaiPresenter in ItemPaipaiPresenter, which must be set before any handler or public
 * method runs. The description HTML is kept in the presenter's BodyHtml, and the preview tab reads
 * it from there. InitializeView should run before FillView, so the property and sale-property
 * editors are hosted before data is loaded into them through the presenter.
 */
using NetShop.Client;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.View
{
    public class ItemPaipaiView : XtraUserControl, IItemPaipaiView, IViewBase
    {
        private IContainer components = null;
        private XtraTabControl tabBase;
        private XtraTabPage tabPrdBase;
        private SplitContainer splitContainer1;
        private BaseInfoPaipaiUCL baseInfoUCL;
        private XtraTabPage tabSellProp;
        private XtraTabPage tabPrdDesc;
        private XtraTabPage tabDescPreview;
        private WebBrowser wbDescPreview;
        /// <summary>
        /// Copied from the item's Ispaipainewstock field on each FillView call.
        /// </summary>
        private int isPaipaiNewStock = 0;
        private GroupBox gbProperty;

        public ItemPaipaiView()
        {
            // Controls exist only after InitializeComponent, so these handlers must be attached
            // after it; the sort-property and clear-tag buttons are wired inside
            // InitializeComponent instead.
            InitializeComponent();
            this.tabBase.SelectedPageChanged += new TabPageChangedEventHandler(this.tabBase_SelectedPageChanged);
            this.baseInfoUCL.SelectShopSort += new SelectShopSortEventHandle(this.baseInfoUCL_SelectShopSort);
            this.baseInfoUCL.ProvinceChanged += new ProvinceChangedEventHandle(this.baseInfoUCL_ProvinceChanged);
            this.btnEditProperty.Click += new EventHandler(this.btnEditProperty_Click);
            this.btnEditDesc.Click += new EventHandler(this.btnEditDesc_Click);
            this.btnRemovePics.Click += new EventHandler(this.btnRemovePics_Click);
        }

        private void tabBase_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The browser is reloaded only when the preview page becomes the selected one, so the
            // preview shows the BodyHtml held at that moment rather than tracking every edit.
            if (this.tabBase.SelectedTabPage == this.tabDescPreview)
            {
                this.wbDescPreview.Refresh();
                this.wbDescPreview.DocumentText = this.ItemPaipaiPresenter.BodyHtml;
            }
        }
        /// <summary>
        /// Set from Sp_item.Id in FillView; stays 0 until a view entity has been loaded.
        /// </summary>
        private int itemId = 0;
        private SimpleButton btnRemovePics;
        private SimpleButton btnEditDesc;
        private SimpleButton btnEditProperty;
        private PanelControl palDesc;
        private PanelControl palProperty;
        private SimpleButton btnUpdateSortProperty;
        private SimpleButton btnClearATag;

        /// <summary>
        /// 拍拍上传类目回调
        /// </summary>
        /// <param name="oldShopSortList"></param>
        private void baseInfoUCL_SelectShopSort(IList<int> oldShopSortList)
        {
            // Both base-info callbacks only pass their argument to the presenter, which owns the
            // category and freight-template logic.
            this.ItemPaipaiPresenter.OnSelectShopSort(oldShopSortList);
        }

        /// <summary>
        /// 省变更时运费模板变更
        /// </summary>
        /// <param name="addrCode"></param>
        private void baseInfoUCL_ProvinceChanged(string addrCode)
        {
            this.ItemPaipaiPresenter.OnProvinceChanged(addrCode);
        }

        private void btnEditProperty_Click(object sender, EventArgs e)
        {
            var view = new EditPropertyPaipaiView();
            // The modal editor starts from the presenter's current property entity; on OK its Tag
            // is cast with 'as', so a Tag of any other type gives null and LoadProperty then does
            // nothing.
            view.FillView(this.ItemPaipaiPresenter.GetPropertyViewEntity());
            if (DialogResult.OK == view.ShowDialog())
            {
                LoadProperty(view.Tag as PropertyPaipaiViewEntity);
            }
        }

        private void btnEditDesc_Click(object sender, EventArgs e)
        {
            this.ItemPaipaiPresenter.OnEditDesc();
        }

        private void btnRemovePics_Click(object sender, EventArgs e)
        {
            this.ItemPaipaiPresenter.OnRemoveUselessPictures();
        }

        #region IItemPaipaiView 成员

        public IItemPaipaiPresenter ItemPaipaiPresenter { get; set; }

        public void FillView(ItemPaipaiViewEntity viewEntity)
        {
            // A null entity leaves the view unchanged, but BaseInfoPaipaiViewEntity and its
            // Sp_item are dereferenced below, so they must be non-null.
            if (viewEntity == null)
                return;
            this.baseInfoUCL.SetControlTipClear();
            // Base info is loaded before the property lists because LoadProperty and
            // LoadSellProperty read the price from baseInfoUCL.
            this.baseInfoUCL.LoadBaseInfo(viewEntity.BaseInfoPaipaiViewEntity);
            this.itemId = viewEntity.BaseInfoPaipaiViewEntity.Sp_item.Id;
            this.LoadProperty(viewEntity.PropertyPaipaiViewEntity);
            this.LoadSellProperty(viewEntity.SellPropertyPaipaiViewEntity);
            this.ItemPaipaiPresenter.BodyHtml = viewEntity.Content;
            this.isPaipaiNewStock = viewEntity.BaseInfoPaipaiViewEntity.Sp_item.Ispaipainewstock;

            // If the preview tab is already showing, SelectedPageChanged will not fire, so the
            // browser is refreshed here with the new content.
            if (this.tabBase.SelectedTabPage == this.tabDescPreview)
            {
                this.wbDescPreview.Refresh();
                this.wbDescPreview.DocumentText = viewEntity.Content;
            }
        }

        public void SetBaseInfoForNumAndPrise()
        {
            baseInfoUCL.SetBaseInfoForNumAndPrise();
        }

        public ItemPaipaiViewEntity GetItemViewEntity()
        {
            // Base info is read from the control, while both property entities and the HTML come
            // from the presenter, which holds the edited state.
            return new ItemPaipaiViewEntity
                {
                    BaseInfoPaipaiViewEntity = this.baseInfoUCL.GetBaseInfoViewEntity(),
                    PropertyPaipaiViewEntity = this.ItemPaipaiPresenter.GetPropertyViewEntity(),
                    SellPropertyPaipaiViewEntity = this.ItemPaipaiPresenter.GetSellPropertyViewEntity(),
                    Content = this.ItemPaipaiPresenter.BodyHtml,
                   
                };
        }

        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            this.baseInfoUCL.SetShopSort(sysShopSortList);
        }

        public void InitializeView(ItemPaipaiInitializeInfo initializeInfo)
        {
            this.baseInfoUCL.InitializeView(initializeInfo);
            // Each call adds another child, so a second call would stack a second editor inside
            // the same container.
            initializeInfo.PropertyPaipaiView.Dock = DockStyle.Fill;
            this.palProperty.Controls.Add(initializeInfo.PropertyPaipaiView);

            initializeInfo.SellPropertyPaipaiView.Dock = DockStyle.Fill;
            this.tabSellProp.Controls.Add(initializeInfo.SellPropertyPaipaiView);
        }

        public void SetControls(int shopId)
        {
            baseInfoUCL.SetControls(shopId);
        }

        public void LoadDescView(UserControl descView)
        {
            // Added the same way as the property editors; the description editor fills the panel
            // above the description buttons.
            descView.Dock = DockStyle.Fill;
            this.palDesc.Controls.Add(descView);
        }

        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            this.baseInfoUCL.BindingCity(cityList);
        }

        /// <summary>
        /// 加载普通属性
        /// </summary>
        /// <param name="viewEntity"></param>
        public void LoadProperty(PropertyPaipaiViewEntity viewEntity)
        {
            // The caller's entity is modified in place: a null list is replaced with an empty one
            // and two marker items are added.
            if (viewEntity == null)
                return;
            if (viewEntity.PropertyList == null)
            {
                viewEntity.PropertyList = new List<PropertyItem>();
            }

            // The marker items have PropertyId 0 and carry the current price and the application
            // directory. In the normal list they are appended, so a list of 3 items becomes 5,
            // with the markers at indices 3 and 4. Loading the same entity twice appends them
            // twice.
            var propertyPriceItem = new PropertyItem
                {
                    PropertyId = 0,
                    Name = "*价格*",
                    Value = this.baseInfoUCL.GetPrice()
                };

            var propertyUrlItem = new PropertyItem
                {
                    PropertyId = 0,
                    Name = "*目录*",
                    Value = AppConfig.CurrentDomainDirectory
                };

            viewEntity.PropertyList.Add(propertyPriceItem);
            viewEntity.PropertyList.Add(propertyUrlItem);

            this.ItemPaipaiPresenter.LoadProperty(viewEntity);
        }

        /// <summary>
        /// 加载销售属性
        /// </summary>
        /// <param name="viewEntity"></param>
        public void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity)
        {
            // The same marker items as in LoadProperty, but here they are inserted at the front.
            if (viewEntity == null)
                return;
            if (viewEntity.SellPropertyList == null)
            {
                viewEntity.SellPropertyList = new List<PropertyItem>();
            }
            var propertyPriceItem = new PropertyItem
            {
                PropertyId = 0,
                Name = "*价格*",
                Value = this.baseInfoUCL.GetPrice()
            };

            var propertyUrlItem = new PropertyItem
            {
                PropertyId = 0,
                Name = "*目录*",
                Value = AppConfig.CurrentDomainDirectory
            };
            // The order matters: inserting at index 0 and then at index 1 turns [A, B] into
            // [price, directory, A, B].
            viewEntity.SellPropertyList.Insert(0, propertyPriceItem);
            viewEntity.SellPropertyList.Insert(1, propertyUrlItem);
            this.ItemPaipaiPresenter.LoadSellProperty(viewEntity);
        }

        public void ShowErrMsg(Dictionary<ValidatorPaipaiEnum, string> dicEnumAndMsg)
        {
            // Messages are copied in the dictionary's enumeration order. The field tips are set
            // before the modal dialog opens, so the marked fields are already visible behind it.
            if (dicEnumAndMsg == null || dicEnumAndMsg.Count <= 0)
                return;
            ValidateMsgView view = new ValidateMsgView();
            var msgArray = new string[dicEnumAndMsg.Count];
            dicEnumAndMsg.Values.CopyTo(msgArray, 0);
            view.InitializeView(msgArray);
            SetControlTip(dicEnumAndMsg);
            view.ShowDialog();
        }

        private void SetControlTip(Dictionary<ValidatorPaipaiEnum, string> dicEnumAndMsg)
        {
            // Clearing first removes marks left by earlier validation, so only the current errors
            // stay highlighted.
            SetControlTipClear();
            baseInfoUCL.SetControlTip(dicEnumAndMsg);
         
        }

        public void SetControlTipClear()
        {
            this.baseInfoUCL.SetControlTipClear();
            // Clearing also asks the presenter to recheck the properties and sale properties
            // against the current base-info price.
            this.ItemPaipaiPresenter.CheckPropertyAndSellProperty(this.baseInfoUCL.GetPrice());
        }

        public void ShowSellProperty(int sortId)
        {
            this.ItemPaipaiPresenter.OnShowSellProperty(sortId);
        }

        public void FillPrice(string price)
        {
            this.baseInfoUCL.FillPrice(price);
        }

        public void FillPrice(decimal minPrice, decimal maxPrice)
        {
            this.baseInfoUCL.FillPrice(minPrice, maxPrice);
        }

        public void FillNums(string nums)
        {
            this.baseInfoUCL.FillNums(nums);
        }

        public void ChangePriceAndNumsEnabled(bool enabled)
        {
            this.baseInfoUCL.ChangePriceAndNumsEnabled(enabled);
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            // Any enum value other than the four listed leaves the selected tab unchanged.
            // Selecting DescPreview from another tab raises SelectedPageChanged, which reloads the
            // preview.
            switch (tabPageType)
            {
                case TabPageTypeEnum.BaseInfo:
                    this.tabBase.SelectedTabPage = this.tabPrdBase;
                    break;
                case TabPageTypeEnum.SellProperty:
                    this.tabBase.SelectedTabPage = this.tabSellProp;
                    break;
                case TabPageTypeEnum.Desc:
                    this.tabBase.SelectedTabPage = this.tabPrdDesc;
                    break;
                case TabPageTypeEnum.DescPreview:
                    this.tabBase.SelectedTabPage = this.tabDescPreview;
                    break;
                default:
                    break;
            }
        }
        #endregion

        private void btnUpdateSortProperty_Click(object sender, EventArgs e)
        {
            PropertyPaipaiViewEntity viewEntity = this.ItemPaipaiPresenter.GetPropertyViewEntity();

            // A null entity or a SysSortId of zero or less skips the re-download, so a category id
            // must be set before this button does anything.
            if (viewEntity != null && viewEntity.SysSortId > 0)
            {
                ProductData.ReDownloadSortProperty(viewEntity.SysSortId);
            }
        }

        private void btnClearATag_Click(object sender, EventArgs e)
        {
            ItemPaipaiPresenter.OnClearATag();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls are released by
            // base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each BeginInit and SuspendLayout near the top is paired with an EndInit
        /// or ResumeLayout(false) at the end, so layout runs once after all controls are
        /// configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabBase = new XtraTabControl();
            this.tabPrdBase = new XtraTabPage();
            this.splitContainer1 = new SplitContainer();
            this.baseInfoUCL = new BaseInfoPaipaiUCL();
            this.btnUpdateSortProperty = new SimpleButton();
            this.btnEditProperty = new SimpleButton();
            this.gbProperty = new GroupBox();
            this.palProperty = new PanelControl();
            this.tabSellProp = new XtraTabPage();
            this.tabPrdDesc = new XtraTabPage();
            this.palDesc = new PanelControl();
            this.btnRemovePics = new SimpleButton();
            this.btnEditDesc = new SimpleButton();
            this.tabDescPreview = new XtraTabPage();
            this.wbDescPreview = new WebBrowser();
            this.btnClearATag = new SimpleButton();
            ((ISupportInitialize)this.tabBase).BeginInit();
            this.tabBase.SuspendLayout();
            this.tabPrdBase.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbProperty.SuspendLayout();
            ((ISupportInitialize)this.palProperty).BeginInit();
            this.tabPrdDesc.SuspendLayout();
            ((ISupportInitialize)this.palDesc).BeginInit();
            this.tabDescPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabBase
            // 
            this.tabBase.BorderStyle = BorderStyles.NoBorder;
            this.tabBase.Dock = DockStyle.Fill;
            this.tabBase.Location = new Point(0, 0);
            this.tabBase.Margin = new Padding(0);
            this.tabBase.Name = "tabBase";
            this.tabBase.SelectedTabPage = this.tabPrdBase;
            this.tabBase.Size = new Size(864, 487);
            this.tabBase.TabIndex = 3;
            this.tabBase.TabPages.AddRange(new XtraTabPage[] {
                this.tabPrdBase,
                this.tabSellProp,
                this.tabPrdDesc,
                this.tabDescPreview});
            // 
            // tabPrdBase
            // 
            this.tabPrdBase.Controls.Add(this.splitContainer1);
            this.tabPrdBase.Name = "tabPrdBase";
            this.tabPrdBase.Padding = new Padding(3);
            this.tabPrdBase.Size = new Size(855, 455);
            this.tabPrdBase.Text = "商品基本属性";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.baseInfoUCL);
            this.splitContainer1.Panel2.Controls.Add(this.btnUpdateSortProperty);
            this.splitContainer1.Panel2.Controls.Add(this.btnEditProperty);
            this.splitContainer1.Panel2.Controls.Add(this.gbProperty);
            this.splitContainer1.Size = new Size(849, 449);
            this.splitContainer1.SplitterDistance = 603;
            this.splitContainer1.TabIndex = 0;
            // 
            // baseInfoUCL
            // 
            this.baseInfoUCL.Appearance.BackColor = SystemColors.Window;
            this.baseInfoUCL.Appearance.Options.UseBackColor = true;
            this.baseInfoUCL.Location = new Point(3, 1);
            this.baseInfoUCL.Name = "baseInfoUCL";
            this.baseInfoUCL.Size = new Size(600, 454);
            this.baseInfoUCL.TabIndex = 0;
            // 
            // btnUpdateSortProperty
            // 
            this.btnUpdateSortProperty.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnUpdateSortProperty.Location = new Point(9, 417);
            this.btnUpdateSortProperty.Name = "btnUpdateSortProperty";
            this.btnUpdateSortProperty.Size = new Size(113, 23);
            this.btnUpdateSortProperty.TabIndex = 8;
            this.btnUpdateSortProperty.Text = "更新类目基础数据";
            this.btnUpdateSortProperty.Click += new EventHandler(this.btnUpdateSortProperty_Click);
            // 
            // btnEditProperty
            // 
            this.btnEditProperty.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnEditProperty.Location = new Point(138, 417);
            this.btnEditProperty.Name = "btnEditProperty";
            this.btnEditProperty.Size = new Size(100, 23);
            this.btnEditProperty.TabIndex = 7;
            this.btnEditProperty.Text = "放大编辑属性";
            // 
            // gbProperty
            // 
            this.gbProperty.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbProperty.Controls.Add(this.palProperty);
            this.gbProperty.Location = new Point(3, 3);
            this.gbProperty.Name = "gbProperty";
            this.gbProperty.Size = new Size(236, 408);
            this.gbProperty.TabIndex = 0;
            this.gbProperty.TabStop = false;
            this.gbProperty.Text = "商品属性";
            // 
            // palProperty
            // 
            this.palProperty.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.palProperty.BorderStyle = BorderStyles.NoBorder;
            this.palProperty.Location = new Point(6, 16);
            this.palProperty.Name = "palProperty";
            this.palProperty.Size = new Size(224, 386);
            this.palProperty.TabIndex = 1;
            // 
            // tabSellProp
            // 
            this.tabSellProp.Name = "tabSellProp";
            this.tabSellProp.Size = new Size(855, 455);
            this.tabSellProp.Text = "销售属性";
            // 
            // tabPrdDesc
            // 
            this.tabPrdDesc.Controls.Add(this.btnClearATag);
            this.tabPrdDesc.Controls.Add(this.palDesc);
            this.tabPrdDesc.Controls.Add(this.btnRemovePics);
            this.tabPrdDesc.Controls.Add(this.btnEditDesc);
            this.tabPrdDesc.Name = "tabPrdDesc";
            this.tabPrdDesc.Padding = new Padding(3);
            this.tabPrdDesc.Size = new Size(855, 455);
            this.tabPrdDesc.Text = "商品描述";
            // 
            // palDesc
            // 
            this.palDesc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.palDesc.BorderStyle = BorderStyles.NoBorder;
            this.palDesc.Location = new Point(3, 4);
            this.palDesc.Name = "palDesc";
            this.palDesc.Size = new Size(853, 419);
            this.palDesc.TabIndex = 6;
            // 
            // btnRemovePics
            // 
            this.btnRemovePics.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRemovePics.Location = new Point(748, 429);
            this.btnRemovePics.Name = "btnRemovePics";
            this.btnRemovePics.Size = new Size(100, 23);
            this.btnRemovePics.TabIndex = 5;
            this.btnRemovePics.Text = "清除无效图片";
            // 
            // btnEditDesc
            // 
            this.btnEditDesc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnEditDesc.Location = new Point(642, 429);
            this.btnEditDesc.Name = "btnEditDesc";
            this.btnEditDesc.Size = new Size(100, 23);
            this.btnEditDesc.TabIndex = 4;
            this.btnEditDesc.Text = "放大编辑描述";
            // 
            // tabDescPreview
            // 
            this.tabDescPreview.Controls.Add(this.wbDescPreview);
            this.tabDescPreview.Name = "tabDescPreview";
            this.tabDescPreview.Padding = new Padding(3);
            this.tabDescPreview.Size = new Size(855, 455);
            this.tabDescPreview.Text = "商品描述预览";
            // 
            // wbDescPreview
            // 
            this.wbDescPreview.Dock = DockStyle.Fill;
            this.wbDescPreview.Location = new Point(3, 3);
            this.wbDescPreview.MinimumSize = new Size(20, 22);
            this.wbDescPreview.Name = "wbDescPreview";
            this.wbDescPreview.Size = new Size(849, 449);
            this.wbDescPreview.TabIndex = 0;
            // 
            // btnClearATag
            // 
            this.btnClearATag.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClearATag.Location = new Point(526, 429);
            this.btnClearATag.Name = "btnClearATag";
            this.btnClearATag.Size = new Size(110, 23);
            this.btnClearATag.TabIndex = 7;
            this.btnClearATag.Text = "一键清除促销商品";
            this.btnClearATag.Click += new EventHandler(this.btnClearATag_Click);
            // 
            // ItemPaipaiView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.tabBase);
            this.Name = "ItemPaipaiView";
            this.Size = new Size(864, 487);
            ((ISupportInitialize)this.tabBase).EndInit();
            this.tabBase.ResumeLayout(false);
            this.tabPrdBase.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbProperty.ResumeLayout(false);
            ((ISupportInitialize)this.palProperty).EndInit();
            this.tabPrdDesc.ResumeLayout(false);
            ((ISupportInitialize)this.palDesc).EndInit();
            this.tabDescPreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
