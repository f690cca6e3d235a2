/*
 * Declares the shop-category picker view. InitialAndShowViewUseDialog receives a shop id, the
 * categories and a defaultShopIds list, and returns a list of ints. DisplayRefreshedSort passes a
 * new category list to show.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 选择店铺分类窗口，L4
    /// </summary>
    interface ISelectShopSortsView:IViewBase
    {
        /// <summary>
        /// 选择店铺分类窗口的Presenter
        /// </summary>
        ISelectShopSortsPresenter Presenter
        {
            get;
            set;
        }
        IList<int> InitialAndShowViewUseDialog(int shopId, IList<ShopSortViewEntity> listShopSort, IList<int>defaultShopIds);
        void DisplayRefreshedSort(IList<ShopSortViewEntity> listShopSort);
    }
}
