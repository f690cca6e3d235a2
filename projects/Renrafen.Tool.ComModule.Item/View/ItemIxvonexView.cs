/*
 * Provides a DevExpress user control for editing an Ixvonex item in three tabs (basic info, sales
 * info and description), plus two comparers for sorting property lists. The control keeps its
 * presenter in the designer field cc through the ItemIxvonexPresenter property. Most calls pass
 * straight to that presenter, so the property must be set before any data, tab or entity method
 * runs. InitializeView places the child views into the tabs, and GetItemViewEntity builds its
 * result from the presenter rather than from any controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections;
using NetShop.Client;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
namespace Renrafen.Tool.ComModule.Item.View
{
    public class MyComparer : IComparer<PropertyJingDongItem>
    {
        public int Compare(PropertyJingDongItem x, PropertyJingDongItem y)
        {
            // The arguments are swapped to sort in descending order, so items with the greater
            // IsWill come first.
            return y.IsWill.CompareTo(x.IsWill);
        }
    }

    public class NewMyCompar : IComparer<Sys_sysProperty>
    {
        public int Compare(Sys_sysProperty x, Sys_sysProperty y)
        {
            // Sorts in ascending order on Allownull, so the item with the smaller Allownull value
            // comes first.
            return x.Allownull.CompareTo(y.Allownull);
        }
    }

    [ComVisible(true)]
    public partial class ItemIxvonexView : XtraUserControl, IItemIxvonexView, IViewBase
    {
        public ItemIxvonexView()
        {
            // Builds only the empty tab control; the child views arrive later through
            // InitializeView.
            InitializeComponent();
        }
        public IItemIxvonexPresenter ItemIxvonexPresenter
        {
            get { return cc; }
            set { cc = value; }
        }

        public void FillView(ItemIxvonexViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
        }

        public void SetBaseInfoForNumAndPrise()
        {
        }
        public ItemIxvonexViewEntity GetItemViewEntity()
        {
            ItemIxvonexViewEntity entity = new ItemIxvonexViewEntity();
            // All three parts come from the presenter, so this throws if the presenter has not
            // been set.
            entity.PropertyIxvonexViewEntity = ItemIxvonexPresenter.GetPropertyViewEntity();
            entity.SellPropertyIxvonexViewEntity = ItemIxvonexPresenter.GetSellPropertyViewEntity();
            entity.Content = ItemIxvonexPresenter.BodyHtml;
            return entity;
        }

        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
        }

        public void InitializeView(ItemIxvonexInitializeInfo initializeInfo)
        {
            // Each child view is docked to fill its tab page before it is added, so it resizes
            // with the tab.
            initializeInfo.PropertyIxvonexView.Dock = DockStyle.Fill;
            tabPrdBase.Controls.Add(initializeInfo.PropertyIxvonexView);
            initializeInfo.SellInfoIxvonexView.Dock = DockStyle.Fill;
            tabSellProp.Controls.Add(initializeInfo.SellInfoIxvonexView);
            initializeInfo.SellInfoIxvonexView.Dock = DockStyle.Fill;
            tabPrdDesc.Controls.Add(initializeInfo.IxvonexDescView);
        }

        public void LoadDescView(UserControl descView)
        {
        }

        public void LoadProperty(IList<Sp_property> PropertyList)
        {
            if (PropertyList == null)
                return;
            ItemIxvonexPresenter.LoadProperty(PropertyList);
        }
        public void ShowErrMsg(Dictionary<ValidatorIxvonexEnum, string> dicEnumAndMsg)
        {
            if (dicEnumAndMsg == null || dicEnumAndMsg.Count <= 0)
                return;
            // The dialog shows only the dictionary's values, in the dictionary's enumeration
            // order; the enum keys are not passed to it.
            ValidateMsgView errMsg = new ValidateMsgView();

            string[] arrMsg = new string[dicEnumAndMsg.Count];

            dicEnumAndMsg.Values.CopyTo(arrMsg, 0);

            errMsg.InitializeView(arrMsg);

            // Tips are set before ShowDialog, because ShowDialog blocks until the dialog is
            // closed.
            SetControlTip(dicEnumAndMsg);

            errMsg.ShowDialog();
        }

        private void SetControlTip(Dictionary<ValidatorIxvonexEnum, string> dicEnumAndMsg)
        {
            // The dictionary is not read here; existing tips are only cleared.
            SetControlTipClear();
        }

        public void SetControlTipClear()
        {
        }

        public void ShowSellProperty(int sortId)
        {
            ItemIxvonexPresenter.OnShowSellProperty(sortId);
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
        }
        private void tabBase_TabIndexChanged(object sender, EventArgs e)
        {
        }

        private void tabBase_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Dispatch relies on the page Name strings set in the designer. Any other page, which
            // here means tabPrdBase, triggers SaveCurrentInfo, so renaming a page changes which
            // branch runs.
            if (tabBase.SelectedTabPage.Name == "tabSellProp")
            {
                ItemIxvonexPresenter.LoadSpecificCountInfo();
            }
            else if (tabBase.SelectedTabPage.Name == "tabPrdDesc")
            {
                ItemIxvonexPresenter.FillDetails();
            }
            else
            {
                ItemIxvonexPresenter.SaveCurrentInfo();
            }
        }
    }
}
