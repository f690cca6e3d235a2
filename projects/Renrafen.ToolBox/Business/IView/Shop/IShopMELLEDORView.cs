/*
 * Declares bool-returning add and edit dialogs, a success callback without data, and a failure
 * callback carrying the ShopViewEntity for this shop view.
 */
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IView.Shop
{
    /// <summary>
    /// 抖音小店店铺视图
    /// </summary>
    internal interface IShopMELLEDORView : Common.IViewBase
    {
        void OnSaveSuc();
        void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity);
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity);
        /// <summary>
        /// The Presenter property is read-write and typed IShopMELLEDORPresenter.
        /// </summary>
        IShopMELLEDORPresenter Presenter { get; set; }
    }
}
