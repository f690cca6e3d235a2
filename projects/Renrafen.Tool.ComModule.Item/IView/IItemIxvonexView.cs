/*
 * View contract for the item editor. FillView loads an ItemIxvonexViewEntity and GetItemViewEntity
 * returns one. The view also takes shop sorts, initialization info, a description UserControl and
 * a property list, and shows validation errors and tabs.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;


namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// Ixvonex item view. Errors arrive keyed by ValidatorIxvonexEnum, so each message belongs to
    /// one check.
    /// </summary>
    public interface IItemIxvonexView : IViewBase
    {
        IItemIxvonexPresenter ItemIxvonexPresenter { get; set; }

        void FillView(ItemIxvonexViewEntity viewEntity);
        ItemIxvonexViewEntity GetItemViewEntity();
        void SetShopSort(IList<Sys_shopSort> sysShopSortList);
        void InitializeView(ItemIxvonexInitializeInfo initializeInfo);
        /// <summary>
        /// Takes a description editor as a UserControl, the same way IEditDescView.LoadView does.
        /// </summary>
        void LoadDescView(UserControl descView);
        void LoadProperty(IList<Sp_property> PropertyList);
        void ShowErrMsg(Dictionary<ValidatorIxvonexEnum, string> dicEnumAndMsg);
        void SetControlTipClear();
        void ShowTab(TabPageTypeEnum tabPageType);
        void SetBaseInfoForNumAndPrise();
    }
}
