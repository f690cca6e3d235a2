/*
 * Shop add and edit view contract. Unlike the Shop folder views, it does not extend
 * Common.IViewBase, and with no modifier it is internal.
 */
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IPresenter.Shop;
namespace Renrafen.ToolBox.Business.IView
{
    interface IShopSelveFenView
    {
        void OnSaveSuc();
        void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity);
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity);
        IShopSelveFenPresenter Presenter { get; set; }
    }
}
