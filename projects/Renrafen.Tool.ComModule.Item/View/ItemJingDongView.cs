/*
 * A user control that edits one product across five tabs and hands every button click, tab switch
 * and category change to the presenter in ItemJingDongPresenter. FillView pushes a view entity
 * into the base-info control, the property view and the presenter, and GetItemViewEntity collects
 * the same parts back. The description HTML lives in the presenter's BodyHtml, which is the state
 * shared by FillView, the preview tab and GetItemViewEntity. The presenter must be assigned before
 * FillView, tab switches or clicks, because all of them dereference it. The Load*View methods dock
 * controls supplied from outside into the sell-property tab, the image tab and the description
 * panel.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.ComModule.DbEntity;
using jalrero.Controls.TztControls;
using jalrero.DbEntity;
using NetShop.Client;
using NetShop.Client.Item.Controls;
using jalrero.ComModule.Item.CommUtils;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.Model;
using Renrafen.Tool.ComModule.Item.View.UCL;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.View
{
    public partial class ItemJingDongView : XtraUserControl, IItemJingDongView, IViewBase
    {
        private int isJingDongNewStock = 0;
        private int itemId = 0;
        public ItemJingDongView()
        {
            InitializeComponent();
            this.tabBase.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabBase_SelectedPageChanged);
            this.btnEditDesc.Click += new EventHandler(btnEditDesc_Click);
            // When the category changes in the property view, the presenter reloads the sell
            // properties for the new sort id.
            propertyJingDongView1.sortIdOnChangeClick += new PropertyJingDongView.SortIdOnChangeClik(propertyJingDongView1_sortIdOnChangeClick);
        }

        void propertyJingDongView1_sortIdOnChangeClick(int sortId)
        {
            ItemJingDongPresenter.SorIdChangeLoadSellProperty(sortId);
        }

        void tabBase_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The preview is rebuilt from BodyHtml on every visit, so HTML the presenter changed
            // after FillView still shows up.
            if (this.tabBase.SelectedTabPage == tabDescPreview)
            {
                this.wbDescPreview.Refresh();
                this.wbDescPreview.DocumentText = ItemJingDongPresenter.BodyHtml;
            }
            if (this.tabBase.SelectedTabPage == tabIamgeview)
            {
                // Each visit to the main-image tab asks the presenter to load its combo box again.
                ItemJingDongPresenter.LoadComBoxBox();
            }
        }
        #region 描述操作
        void btnEditDesc_Click(object sender, EventArgs e)
        {
            ItemJingDongPresenter.OnEditDesc();
        }

        void btnRemovePics_Click(object sender, EventArgs e)
        {
            ItemJingDongPresenter.OnRemoveUselessPictures();
        }
        #endregion

        public Renrafen.Tool.ComModule.Item.IPresenter.IItemJingDongPresenter ItemJingDongPresenter { get; set; }
        public void FillView(ItemJingDongViewEntity viewEntity)
        {
            // A null entity returns before anything happens, so the current values and tips stay
            // as they were.
            if (viewEntity == null)
                return;
            // Tips are cleared first so validation marks from the previous item do not carry over.
            this.baseInfoJingDongUCL1.SetControlTipClear();
            this.baseInfoJingDongUCL1.LoadBaseInfo(viewEntity.BaseInfoJingDongViewEntity);
            // This dereferences BaseInfoJingDongViewEntity and its Sp_jdItem, so both must be
            // non-null.
            this.itemId = viewEntity.BaseInfoJingDongViewEntity.Sp_jdItem.Itemid;
           
            LoadProperty(viewEntity.PropertyJingDongViewEntity);
            LoadSellProperty(viewEntity.SellPropertyJingDongViewEntity);
            this.ItemJingDongPresenter.LoadMainPicUpdateView(viewEntity.MainPicJingDongViewEntity);

            // Storing the HTML in the presenter lets the preview tab and GetItemViewEntity read
            // this same value later.
            this.ItemJingDongPresenter.BodyHtml = viewEntity.Content;
            this.ItemJingDongPresenter.BodyHtml = viewEntity.Content;
            // Both branches set DocumentText; the branch for the visible preview tab also calls
            // Refresh first.
            if (this.tabBase.SelectedTabPage == tabDescPreview)
            {
                this.wbDescPreview.Refresh();
                this.wbDescPreview.DocumentText = viewEntity.Content;
            }
            else
                this.wbDescPreview.DocumentText = viewEntity.Content;
        }

        public void SetBaseInfoForNumAndPrise()
        {
        }



        public Renrafen.Tool.ComModule.Item.ViewEntity.ItemJingDongViewEntity GetItemViewEntity()
        {
            Renrafen.Tool.ComModule.Item.ViewEntity.ItemJingDongViewEntity viewEntity = new Renrafen.Tool.ComModule.Item.ViewEntity.ItemJingDongViewEntity();
            viewEntity.BaseInfoJingDongViewEntity = this.baseInfoJingDongUCL1.GetBaseInfoViewEntity();
            viewEntity.PropertyJingDongViewEntity = this.propertyJingDongView1.GetPropertyViewEntity();
            viewEntity.MainPicJingDongViewEntity = ItemJingDongPresenter.GetMainPicJingDongViewEntity();
            viewEntity.SellPropertyJingDongViewEntity = ItemJingDongPresenter.GetSellPropertyJingDongViewEntity();
            // The description comes from the presenter's BodyHtml, not from the browser control.
            viewEntity.Content = ItemJingDongPresenter.BodyHtml;
            return viewEntity;
        }

        public void InitializeView()
        {

        }

        /// <summary>
        /// 设置商品编辑窗口控件可见性
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        public void SetControls(int shopId)
        {
            // The shop id is passed only to the base-info control.
            this.baseInfoJingDongUCL1.SetControls(shopId);
        }

        public void LoadMainPicUpdateView(UserControl mainPicUpdateView)
        {
            // Docking with Fill makes the supplied control take up the whole tab; each call adds
            // one more control to the tab.
            mainPicUpdateView.Dock = DockStyle.Fill;
            this.tabIamgeview.Controls.Add(mainPicUpdateView);
        }
        public void LoadSellPropertyView(UserControl SellPropertyView)
        {
            SellPropertyView.Dock = DockStyle.Fill;
            this.tabSellProp.Controls.Add(SellPropertyView);
        }

        public void LoadDescView(UserControl descView)
        {
            descView.Dock = DockStyle.Fill;
            this.palDesc.Controls.Add(descView);
        }



        public void LoadProperty(PropertyJingDongViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            // A null PropertyList is replaced with an empty list on the caller's entity before the
            // property view gets it.
            if (viewEntity.PropertyList == null)
                viewEntity.PropertyList = new List<PropertyJingDongItem>();
            this.propertyJingDongView1.LoadProperty(viewEntity);
        }

        public void LoadSellProperty(SellPropertyJingDongViewEntity viewEntity)
        {
            // Sell properties are handed to the presenter; this control keeps none of its own.
            ItemJingDongPresenter.LoadSellProperty(viewEntity);
        }




        public void ShowErrMsg(Dictionary<ValidatorJingDongEnum, string> dicEnumAndMsg)
        {
            // A null or empty dictionary shows no dialog and leaves the existing tips untouched.
            if (dicEnumAndMsg == null)
                return;
            if (dicEnumAndMsg.Count <= 0)
                return;
            ValidateMsgView msg = new ValidateMsgView();
            // The messages are copied in the dictionary's enumeration order. For example, two
            // entries give a two-element array in that order.
            string[] str = new string[dicEnumAndMsg.Count];
            dicEnumAndMsg.Values.CopyTo(str, 0);
            msg.InitializeView(str);
            // Tips are set before ShowDialog, which blocks, so the marked controls are already
            // updated while the dialog is open.
            SetControlTip(dicEnumAndMsg);
            msg.ShowDialog();
        }

        private void SetControlTip(Dictionary<ValidatorJingDongEnum, string> dicEnumAndMsg)
        {
            // Clearing before setting means only the controls named in this dictionary stay
            // marked.
            SetControlTipClear();
            this.baseInfoJingDongUCL1.SetControlTip(dicEnumAndMsg);

        }
        public void SetControlTipClear()
        {
            this.baseInfoJingDongUCL1.SetControlTipClear();
        }

        public void ShowSellProperty(int sortId)
        {
        }



        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            // A value with no case leaves the selected tab unchanged, and no case here selects the
            // main-image tab.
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
            }
        }

        private void btnClearATag_Click(object sender, EventArgs e)
        {
            ItemJingDongPresenter.OnClearATag();
        }

    }
}
