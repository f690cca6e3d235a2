/*
 * Declares a presenter for the shop list view that adds shops, optionally limited to given system
 * ids, and views, deletes or refreshes one by shop id.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IShopSetPresenter : IPresenterBase
    {
        UserControl ShopSetView { get; }

        void InitialView();

        bool AddNewShop();

        bool AddNewShopBySys(int[] sysIds);

        void OnViewShop(int shopId);

        void OnDelShop(int shopId);//删除本地店铺

        void OnRefreshShop(int shopId);//刷新店铺
    }
}
