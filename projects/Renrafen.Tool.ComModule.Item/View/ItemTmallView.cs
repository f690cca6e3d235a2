/*
 * A DevExpress user control for editing one item across six tab pages: base info with item
 * properties, sell properties, description, description preview, food security and wireless
 * preview. It passes button clicks, child-control events and most tab changes to the
 * IItemTmallPresenter set through its property, so that presenter must be assigned before the
 * control is used. Data comes in through FillView, which spreads one view entity over the
 * base-info control, the property panel and the presenter. GetItemViewEntity rebuilds an entity
 * from those same sources. The item id, category id and raw wireless-detail text are kept between
 * calls, and externally built sub-views are docked into their host containers.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IView;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using NetShop.Client;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using System.Text.RegularExpressions;
using System;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// Desc:商品主界面
    /// </summary>
    class ItemTmallView : XtraUserControl, IItemTmallView
    {
        #region 控件声明和构造函数

        /// <summary>
        /// Category id taken from the property entity in FillView and later passed to
        /// GetSellPropertyViewEntity; it stays 0 until FillView receives a non-null entity.
        /// </summary>
        int sortid = 0;//类目id 记录商品类目ID.
        /// <summary>
        /// Item id captured in FillView and passed to OnClearWire when the wireless detail is
        /// cleared.
        /// </summary>
        int _itemid = 0;//商品id

        /// <summary>
        /// 产品无线详情
        /// </summary>
        string WirelessDesc { get; set; }

        /// <summary>
        /// Wires the base-info control's events and the description buttons to presenter calls. The
        /// wireless clear button is wired inside InitializeComponent instead.
        /// </summary>
        public ItemTmallView()
        {
            InitializeComponent();
            this.tabBase.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tabBase_SelectedPageChanged);
            this.baseInfoUCL.SelectShopSort += new ViewEntity.SelectShopSortEventHandle(baseInfoUCL_SelectShopSort);//选择的发布到的店铺分类.
            this.baseInfoUCL.ProvinceChanged += new ViewEntity.ProvinceChangedEventHandle(baseInfoUCL_ProvinceChanged);//地址的省份.
            this.btnEditDesc.Click += new EventHandler(btnEditDesc_Click);
            this.btnRemovePics.Click += new EventHandler(btnRemovePics_Click);
            this.btnClearATag.Click += new EventHandler(btnClearATag_Click);
            // The food security page starts hidden; FillView shows it only when the item's
            // category calls for it.
            this.tabFoodSecurity.PageVisible = false;
        }

        /// <summary>
        /// tab设置
        /// </summary>
        void tabBase_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Each time the base tab is shown, quantity, price and enabled state are re-read from
            // the presenter so the base-info control reflects the presenter's current values.
            if (this.tabBase.SelectedTabPage == this.tabPrdBase)
            {
                this.baseInfoUCL.NumChange(this.ItemTmallPresenter.getNum());
                this.baseInfoUCL.PriceChange(this.ItemTmallPresenter.getPrice());
                this.baseInfoUCL.EnableChange(ItemTmallPresenter.getEnable());
            }

            if (this.tabBase.SelectedTabPage == this.tabDescPreview)
            {
                // The preview is rebuilt from the presenter's BodyHtml on every visit, so edits
                // made on the description tab appear here.
                wbDescPreview.Refresh();
                wbDescPreview.DocumentText = this.ItemTmallPresenter.BodyHtml;
            }
            //加载手机详情
            if (this.tabBase.SelectedTabPage == this.tabWirelessPreview)
            {
                // Wireless detail is stored raw and converted to HTML only when this page is
                // opened.
                webWirlessDesc.Refresh();
                webWirlessDesc.DocumentText = GetWirelessDesc(WirelessDesc);
            }
        }

        /// <summary>
        /// 选择店铺分类.
        /// </summary>
        /// <param name="oldShopSortList">原来店铺分类.</param>
        void baseInfoUCL_SelectShopSort(IList<int> oldShopSortList)
        {
            this.ItemTmallPresenter.OnSelectShopSort(oldShopSortList);
        }

        /// <summary>
        /// 选择地址的省份.
        /// </summary>
        /// <param name="addrCode">地址ID.</param>
        void baseInfoUCL_ProvinceChanged(string addrCode)
        {
            this.ItemTmallPresenter.OnProvinceChanged(addrCode);
        }

        /// <summary>
        /// 放大编辑描述
        /// </summary>
        void btnEditDesc_Click(object sender, EventArgs e)
        {
            this.ItemTmallPresenter.OnEditDesc();
        }

        /// <summary>
        /// 清除无效图片
        /// </summary>
        void btnRemovePics_Click(object sender, EventArgs e)
        {
            this.ItemTmallPresenter.OnRemoveUselessPictures();
        }

        // 实现IView中方法.
        #endregion

        #region IItemTmallView 成员

        public IItemTmallPresenter ItemTmallPresenter { set; get; }

        #region 绑定数据
        public void FillView(ItemTmallViewEntity viewEntity, string FileXml)
        {
            // A null entity leaves the whole view untouched, including the stored ids and wireless
            // text.
            if (viewEntity == null)
            {
                return;
            }
            // These ids feed GetItemViewEntity and btnDelWireless_Click later, so they must be set
            // before the sub-entities are loaded.
            this._itemid = viewEntity.PropertyTmallViewEntity.itemId;
            this.sortid = viewEntity.PropertyTmallViewEntity.SysSortId;
            this.baseInfoUCL.SetControlTipClear();

            //加载基础信息.
            this.baseInfoUCL.LoadBaseInfo(viewEntity.BaseInfoTmallViewEntity);
            //判断是否显示上传附图的按钮.
            this.baseInfoUCL.IsShowAttachImagesBtn(FileXml);

            //设置下size
            viewEntity.SellPropertyTmallViewEntity.TempId = viewEntity.BaseInfoTmallViewEntity.Sp_item.SizeMappingTemplateId;

            //加载销售属性
            this.LoadSellProperty(viewEntity.SellPropertyTmallViewEntity, FileXml);

            //加载商品属性.
            this.LoadProperty(viewEntity.PropertyTmallViewEntity, FileXml);

            //设置食品安全信息的状态（显示或者不显示）
            this.SetFoodSecurityViewState(GetIsFoodSecurity(viewEntity));

            //加载食品安全
            this.LoadFoodSecurity(viewEntity.FoodSecurity);

            //加载商品描述.
            this.ItemTmallPresenter.BodyHtml = viewEntity.Content;
            // Changing BodyHtml does not raise the tab-changed event, so an already open preview
            // page is refreshed here directly; otherwise the tab handler renders it on the next
            // visit.
            if (this.tabBase.SelectedTabPage == this.tabDescPreview)
            {
                wbDescPreview.Refresh();
                wbDescPreview.DocumentText = viewEntity.Content;
            }

            //加载手机详情
            this.WirelessDesc = viewEntity.WirelessDesc;
        }
        private string GetWirelessDesc(string wirelessDesc)
        {
            string wirelessDescHtml = string.Empty;

            // (?is) makes the match case-insensitive and lets '.' cross lines; [^<>]*? skips any
            // element whose content contains angle brackets.
            Regex reg = new Regex(@"(?is)<img>([^<>]*?)</img>");
            if (!string.IsNullOrEmpty(wirelessDesc))
            {
                MatchCollection mc = reg.Matches(wirelessDesc);
                string strJh;
                foreach (Match m in mc)
                {
                    strJh = m.Groups[1].Value.ToString();
                    strJh = "file:///" + strJh;
                    wirelessDescHtml = wirelessDescHtml + "<img src=\"" + strJh + "\">";
                }
            }
            return wirelessDescHtml;
        }
        public void SetBaseInfoForNumAndPrise()
        {
            this.baseInfoUCL.SetBaseInfoForNumAndPrise();
        }
        /// <summary>
        /// 获取是否食品安全IsFoodSecurity
        /// </summary>
        /// <param name="viewEntity">界面实体</param>
        /// <returns>是否显示食品安全信息。</returns>
        private bool GetIsFoodSecurity(ItemTmallViewEntity viewEntity)
        {
            // A missing entity or property entity counts as non-food, so the food security page
            // stays hidden.
            if (viewEntity == null || viewEntity.PropertyTmallViewEntity == null) return false;
            int sortId = viewEntity.PropertyTmallViewEntity.SysSortId;
            // The service is resolved on every call; it decides visibility from the category id
            // alone.
            IEditFoodSecurityService service = ObjectGetter.GetService<IEditFoodSecurityService>();
            return service.GetIsSHoeFoodSecurityBySortId(sortId);
        }
        #endregion

        #region 获取界面信息实体
        /// <summary>
        /// 获取商品信息
        /// </summary>
        public ItemTmallViewEntity GetItemViewEntity(int itemId)
        {
            ItemTmallViewEntity newEntity = new ItemTmallViewEntity();
            newEntity.BaseInfoTmallViewEntity = this.baseInfoUCL.GetBaseInfoViewEntity();
            // A nonzero quantity or price from the presenter overrides the value read from the
            // base-info control; zero keeps the control's value.
            if (this.ItemTmallPresenter.getNum() != 0) newEntity.BaseInfoTmallViewEntity.Sp_item.Nums = this.ItemTmallPresenter.getNum();//外围更新数量 需要重新给数量赋值
            if (this.ItemTmallPresenter.getPrice() != 0) newEntity.BaseInfoTmallViewEntity.Sp_item.Price = (decimal)this.ItemTmallPresenter.getPrice();//外围更新价格 需要重新给价格赋值
            
            newEntity.PropertyTmallViewEntity = this.palProperty.GetPropertyViewEntity();
            // Uses the category id captured in FillView, not one read back from the property
            // panel.
            newEntity.SellPropertyTmallViewEntity = this.ItemTmallPresenter.GetSellPropertyViewEntity(this.sortid);
            // Mirrors FillView, which copied the base item's SizeMappingTemplateId into the
            // sell-property TempId; here the value flows back the other way.
            newEntity.BaseInfoTmallViewEntity.Sp_item.SizeMappingTemplateId = newEntity.SellPropertyTmallViewEntity.TempId;
            // The description comes from the presenter's BodyHtml, not from any control in this
            // view.
            newEntity.Content = this.ItemTmallPresenter.BodyHtml;
            newEntity.FoodSecurity = this.ItemTmallPresenter.GetFoodSecurity();

            return newEntity;
        }
        #endregion

        #region 初始化界面数据
        /// <summary>
        /// Shop categories, provinces and per-shop control setup are all handled by the base-info
        /// control.
        /// </summary>
        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)//填充浙新上架店铺分类.
        {
            this.baseInfoUCL.SetShopSort(sysShopSortList);
        }

        public void InitializeView(ItemTmallInitializeInfo initializeInfo)
        {
            this.baseInfoUCL.InitializeView(initializeInfo);
        }

        public void SetControls(int shopId)
        {
            this.baseInfoUCL.SetControls(shopId);
        }

        #endregion

        #region 设置界面控件数据
        /// <summary>
        /// The description editor is built elsewhere and docked to fill palDesc; each call adds
        /// another child control.
        /// </summary>
        public void LoadDescView(UserControl descView)
        {
            descView.Dock = DockStyle.Fill;
            this.palDesc.Controls.Add(descView);
        }


        /// <summary>
        /// 加载食品安全信息界面
        /// </summary>
        /// <param name="foodSecurityView">食品安全界面控件</param>
        public void LoadFoodSecurityView(UserControl foodSecurityView)
        {
            // The food security editor is hosted on its tab page, which stays hidden until
            // SetFoodSecurityViewState shows it.
            foodSecurityView.Dock = DockStyle.Fill;
            this.tabFoodSecurity.Controls.Add(foodSecurityView);
        }

        /// <summary>
        /// 绑定省份
        /// </summary>
        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            this.baseInfoUCL.BindingCity(cityList);
        }
        #endregion

        #region 销售属性
        public void LoadSellPropertyView(UserControl SellPropertyView)
        {
            // The sell-property view fills the sell-property tab page; its data is loaded through
            // the presenter, not this control.
            SellPropertyView.Dock = DockStyle.Fill;
            this.tabSellProp.Controls.Add(SellPropertyView);
        }
        #endregion
        /// <summary>
        /// 加载食品安全
        /// </summary>
        /// <param name="foodSecurity">食品安全实体</param>
        private void LoadFoodSecurity(Sp_foodSecurity foodSecurity)
        {
            // A null food security entity skips loading, so the presenter keeps whatever it
            // already held.
            if (foodSecurity == null) return;
            this.ItemTmallPresenter.LoadFoodSecurity(foodSecurity);
        }
        /// <summary>
        /// 加载属性.
        /// </summary>
        public void LoadProperty(PropertyTmallViewEntity viewEntity, string FileXml)
        {
            if (viewEntity == null)
            {
                return;
            }

            // A null list is replaced in place, changing the caller's entity, so the property
            // panel always receives a list.
            if (viewEntity.PropertyList == null)
            {
                viewEntity.PropertyList = new List<PropertyItem>();
            }

            this.palProperty.LoadProperty(viewEntity,FileXml);
        }

        public void LoadSellProperty(SellPropertyTmallViewEntity viewEntity, string FileXml)
        {
            // FileXml is passed through unchanged, just as it is to the base-info control and the
            // property panel.
            this.ItemTmallPresenter.LoadSellProperty(viewEntity, FileXml);
        }
        public void ShowErrMsg(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg)
        {
            // Null or empty messages show nothing and leave existing control tips alone.
            if (dicEnumAndMsg == null || dicEnumAndMsg.Count <= 0)
            {
                return;
            }


            // 显示错误.
            ValidateMsgView valMsgView = new ValidateMsgView();
            // Messages are copied in the dictionary's enumeration order; the enum keys are used
            // only for the control tips.
            string[] msgArray = new string[dicEnumAndMsg.Count];
            dicEnumAndMsg.Values.CopyTo(msgArray, 0);
            valMsgView.InitializeView(msgArray);
            // 直接设置开发人员提供的ControlTip
            SetControlTip(dicEnumAndMsg);
            // The dialog is modal, so the control tips set just above are already visible while it
            // is open.
            valMsgView.ShowDialog();
        }

        /// <summary>
        /// 直接设置开发人员提供的ControlTip
        /// </summary>
        /// <param name="dicEnumAndMsg">开发人员提示.</param>
        private void SetControlTip(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg)
        {
            baseInfoUCL.SetControlTip(dicEnumAndMsg);
        }
        #endregion

        /// <summary>
        /// 选属性后销售属性发生变化
        /// </summary>
        /// <param name="sortId">商品类目ID.</param>
        public void ShowSellProperty(int sortId)
        {
            // Called when a property choice changes the category's sell properties; the presenter
            // rebuilds them for sortId.
            this.ItemTmallPresenter.OnShowSellProperty(sortId);
        }


        /// <summary>
        /// 填充价格.
        /// </summary>
        /// <param name="minPrice">小价格.</param>
        /// <param name="maxPrice">大价格.</param>
        public void FillPrice(decimal minPrice, decimal maxPrice)
        {
            // Price range and quantity are shown by the base-info control; the presenter's own
            // values can still override them in GetItemViewEntity.
            this.baseInfoUCL.FillPrice(minPrice, maxPrice);
        }
        /// <summary>
        /// 填充数量.
        /// </summary>
        /// <param name="nums">数量.</param>
        public void FillNums(string nums)
        {
            this.baseInfoUCL.FillNums(nums);
        }
        /// <summary>
        /// 设置数量和价格可编辑状态.
        /// </summary>
        /// <param name="enabled">数量和价格可编辑状态.</param>
        public void ChangePriceAndNumsEnabled(bool enabled)
        {
            // Toggles editing of both price and quantity together in the base-info control.
            this.baseInfoUCL.ChangePriceAndNumsEnabled(enabled);
        }

        /// <summary>
        /// 设置食品安全选项卡页可见性
        /// </summary>
        /// <param name="isFoodSecurity">是否食品类目</param>
        public void SetFoodSecurityViewState(bool isFoodSecurity)
        {
            // Visibility is set per item, so loading a non-food item after a food item hides the
            // page again.
            this.tabFoodSecurity.PageVisible = isFoodSecurity;
        }

        /// <summary>
        /// Changing the selection raises SelectedPageChanged, so the preview pages refresh. There
        /// is no case for the wireless preview, and unknown values leave the current page selected.
        /// </summary>
        public void ShowTab(TabPageTypeEnum tabPageType)
        {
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
                case TabPageTypeEnum.FoodSecurity:
                    this.tabBase.SelectedTabPage = this.tabFoodSecurity;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// 清除描述中的a标签
        /// </summary>
        private void btnClearATag_Click(object sender, EventArgs e)
        {
            // Presenter-side action on the description; this view does not refresh the preview
            // itself.
            this.ItemTmallPresenter.OnClearATag();
        }

        private void btnDelWireless_Click(object sender, EventArgs e)
        {
            // The wireless detail is cleared only after the user confirms with OK; Cancel changes
            // nothing.
            System.Windows.Forms.DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("您确定要清除手机详情吗？", "清除确认", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                // The presenter clears the stored detail by item id. Emptying WirelessDesc makes
                // later visits to the page render nothing.
                this.ItemTmallPresenter.OnClearWire(_itemid);
                this.WirelessDesc = string.Empty;
                this.webWirlessDesc.DocumentText = "";
                this.webWirlessDesc.Refresh();
            }
        }

        #region Spec Designer 设计代码 不要试图编辑此处代码！
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer disposal: components created by the designer are released only when
        /// disposing is true.
        /// </summary>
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
        /// 设计器支持所需的方法 - 不要与代码编辑器一起修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabBase = new DevExpress.XtraTab.XtraTabControl();
            this.tabPrdBase = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.baseInfoUCL = new Renrafen.Tool.ComModule.Item.View.UCL.BaseInfoTmallUCL();
            this.gbProperty = new System.Windows.Forms.GroupBox();
            this.palProperty = new Renrafen.Tool.ComModule.Item.View.PropertyTmallView();
            this.tabSellProp = new DevExpress.XtraTab.XtraTabPage();
            this.tabPrdDesc = new DevExpress.XtraTab.XtraTabPage();
            this.btnClearATag = new DevExpress.XtraEditors.SimpleButton();
            this.palDesc = new DevExpress.XtraEditors.PanelControl();
            this.btnRemovePics = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditDesc = new DevExpress.XtraEditors.SimpleButton();
            this.tabDescPreview = new DevExpress.XtraTab.XtraTabPage();
            this.wbDescPreview = new System.Windows.Forms.WebBrowser();
            this.tabFoodSecurity = new DevExpress.XtraTab.XtraTabPage();
            this.tabWirelessPreview = new DevExpress.XtraTab.XtraTabPage();
            this.btnDelWireless = new DevExpress.XtraEditors.SimpleButton();
            this.webWirlessDesc = new System.Windows.Forms.WebBrowser();
            this.renrafenLabel4 = new Renrafen.ToolBox.Controls.RenrafenLabel();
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
            this.tabWirelessPreview.SuspendLayout();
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
            this.tabBase.Size = new System.Drawing.Size(856, 624);
            this.tabBase.TabIndex = 3;
            this.tabBase.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPrdBase,
            this.tabSellProp,
            this.tabPrdDesc,
            this.tabDescPreview,
            this.tabFoodSecurity,
            this.tabWirelessPreview});
            // 
            // tabPrdBase
            // 
            this.tabPrdBase.Controls.Add(this.splitContainer1);
            this.tabPrdBase.Name = "tabPrdBase";
            this.tabPrdBase.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrdBase.Size = new System.Drawing.Size(847, 592);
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
            this.splitContainer1.Panel1.Controls.Add(this.baseInfoUCL);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbProperty);
            this.splitContainer1.Size = new System.Drawing.Size(841, 586);
            this.splitContainer1.SplitterDistance = 603;
            this.splitContainer1.TabIndex = 0;
            // 
            // baseInfoUCL
            // 
            this.baseInfoUCL.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.baseInfoUCL.Appearance.Options.UseBackColor = true;
            this.baseInfoUCL.Location = new System.Drawing.Point(3, 1);
            this.baseInfoUCL.Name = "baseInfoUCL";
            this.baseInfoUCL.Size = new System.Drawing.Size(600, 582);
            this.baseInfoUCL.TabIndex = 0;
            // 
            // gbProperty
            // 
            this.gbProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProperty.BackColor = System.Drawing.Color.Transparent;
            this.gbProperty.Controls.Add(this.palProperty);
            this.gbProperty.Location = new System.Drawing.Point(3, 3);
            this.gbProperty.Name = "gbProperty";
            this.gbProperty.Size = new System.Drawing.Size(228, 559);
            this.gbProperty.TabIndex = 0;
            this.gbProperty.TabStop = false;
            this.gbProperty.Text = "商品属性";
            // 
            // palProperty
            // 
            this.palProperty.AutoScroll = true;
            this.palProperty.Location = new System.Drawing.Point(6, 21);
            this.palProperty.Name = "palProperty";
            this.palProperty.Size = new System.Drawing.Size(216, 386);
            this.palProperty.TabIndex = 0;
            // 
            // tabSellProp
            // 
            this.tabSellProp.Name = "tabSellProp";
            this.tabSellProp.Size = new System.Drawing.Size(847, 592);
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
            this.tabPrdDesc.Size = new System.Drawing.Size(847, 592);
            this.tabPrdDesc.Text = "商品描述";
            // 
            // btnClearATag
            // 
            this.btnClearATag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearATag.Location = new System.Drawing.Point(511, 566);
            this.btnClearATag.Name = "btnClearATag";
            this.btnClearATag.Size = new System.Drawing.Size(111, 23);
            this.btnClearATag.TabIndex = 7;
            this.btnClearATag.Text = "一键清除促销商品";
            // 
            // palDesc
            // 
            this.palDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palDesc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palDesc.Location = new System.Drawing.Point(3, 4);
            this.palDesc.Name = "palDesc";
            this.palDesc.Size = new System.Drawing.Size(845, 556);
            this.palDesc.TabIndex = 6;
            // 
            // btnRemovePics
            // 
            this.btnRemovePics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemovePics.Location = new System.Drawing.Point(740, 566);
            this.btnRemovePics.Name = "btnRemovePics";
            this.btnRemovePics.Size = new System.Drawing.Size(100, 23);
            this.btnRemovePics.TabIndex = 5;
            this.btnRemovePics.Text = "清除无效图片";
            // 
            // btnEditDesc
            // 
            this.btnEditDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditDesc.Location = new System.Drawing.Point(634, 566);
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
            this.tabDescPreview.Size = new System.Drawing.Size(847, 592);
            this.tabDescPreview.Text = "商品描述预览";
            // 
            // wbDescPreview
            // 
            this.wbDescPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbDescPreview.Location = new System.Drawing.Point(3, 3);
            this.wbDescPreview.MinimumSize = new System.Drawing.Size(20, 22);
            this.wbDescPreview.Name = "wbDescPreview";
            this.wbDescPreview.Size = new System.Drawing.Size(841, 586);
            this.wbDescPreview.TabIndex = 0;
            // 
            // tabFoodSecurity
            // 
            this.tabFoodSecurity.Name = "tabFoodSecurity";
            this.tabFoodSecurity.Size = new System.Drawing.Size(847, 592);
            this.tabFoodSecurity.Text = "食品安全信息";
            // 
            // tabWirelessPreview
            // 
            this.tabWirelessPreview.Controls.Add(this.renrafenLabel4);
            this.tabWirelessPreview.Controls.Add(this.btnDelWireless);
            this.tabWirelessPreview.Controls.Add(this.webWirlessDesc);
            this.tabWirelessPreview.Name = "tabWirelessPreview";
            this.tabWirelessPreview.Size = new System.Drawing.Size(847, 592);
            this.tabWirelessPreview.Text = "手机详情预览";
            // 
            // btnDelWireless
            // 
            this.btnDelWireless.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelWireless.Location = new System.Drawing.Point(714, 566);
            this.btnDelWireless.Name = "btnDelWireless";
            this.btnDelWireless.Size = new System.Drawing.Size(111, 23);
            this.btnDelWireless.TabIndex = 8;
            this.btnDelWireless.Text = "清除手机详情";
            this.btnDelWireless.Click += new System.EventHandler(this.btnDelWireless_Click);
            // 
            // webWirlessDesc
            // 
            this.webWirlessDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webWirlessDesc.Location = new System.Drawing.Point(0, 32);
            this.webWirlessDesc.MinimumSize = new System.Drawing.Size(20, 20);
            this.webWirlessDesc.Name = "webWirlessDesc";
            this.webWirlessDesc.Size = new System.Drawing.Size(847, 530);
            this.webWirlessDesc.TabIndex = 0;
            this.webWirlessDesc.Visible = true;
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.AutoSize = true;
            this.renrafenLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.renrafenLabel4.Location = new System.Drawing.Point(-2, 11);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.ShowSuffix = false;
            this.renrafenLabel4.Size = new System.Drawing.Size(858, 14);
            this.renrafenLabel4.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel4.SuffixText = "";
            this.renrafenLabel4.TabIndex = 113;
            this.renrafenLabel4.Text = "当前无线手机详情根据商品描述自动生成，请确保商品描述中至少包含一张图片，图片类型支持png,jpg,jpeg。单个图片宽度为750px~1242px，高度≤1546px。";
            // 
            // ItemTmallView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabBase);
            this.Name = "ItemTmallView";
            this.Size = new System.Drawing.Size(856, 624);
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
            this.tabWirelessPreview.ResumeLayout(false);
            this.tabWirelessPreview.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region 控件声明

        /// <summary>
        /// Designer-created controls. tabBase hosts all six pages, and its SelectedPageChanged
        /// event drives the preview refreshes.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabBase;
        private DevExpress.XtraTab.XtraTabPage tabPrdBase;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraTab.XtraTabPage tabSellProp;
        private DevExpress.XtraTab.XtraTabPage tabPrdDesc;
        private DevExpress.XtraTab.XtraTabPage tabDescPreview;
        private System.Windows.Forms.WebBrowser wbDescPreview;
        private System.Windows.Forms.GroupBox gbProperty;
        /// <summary>
        /// Base-info child control that most base-data calls in this view go to, and that raises
        /// the shop-category and province events.
        /// </summary>
        private UCL.BaseInfoTmallUCL baseInfoUCL;
        private SimpleButton btnRemovePics;
        private SimpleButton btnEditDesc;
        private PanelControl palDesc;
        private XtraTabPage tabFoodSecurity;
        private SimpleButton btnClearATag;
        private XtraTabPage tabWirelessPreview;
        private System.Windows.Forms.WebBrowser webWirlessDesc;
        /// <summary>
        /// Property panel that loads the property entity in LoadProperty and returns it in
        /// GetItemViewEntity.
        /// </summary>
        private Tool.ComModule.Item.View.PropertyTmallView palProperty;
        private SimpleButton btnDelWireless;
        private RenrafenLabel renrafenLabel4;
        #endregion
    }
}
