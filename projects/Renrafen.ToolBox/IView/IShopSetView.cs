/*
 * Declares the shop management view: the presenter is set on it, and DisplayShops passes the
 * ShopViewEntity list to show.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 店铺管理窗口接口，L4
    /// </summary>
    interface IShopSetView : IViewBase
    {
        /// <summary>
        /// 店铺管理窗口的Presenter
        /// </summary>
        IShopSetPresenter Presenter
        {
            get;
            set;
        }
        void DisplayShops(IList<ShopViewEntity> listShop);
    }
}
