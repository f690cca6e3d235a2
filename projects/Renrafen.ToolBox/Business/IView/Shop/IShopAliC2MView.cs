/*
 * Shop add and edit view contract. The two show methods return a bool, OnSaveFail receives the
 * ShopViewEntity back, and Presenter links the view to IShopAliC2MPresenter.
 */
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IView.Shop
{
    /// <summary>
    /// 阿里C2M店铺视图
    /// </summary>
    internal interface IShopAliC2MView : Common.IViewBase
    {
        void OnSaveSuc();
        void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity);
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity);
        IShopAliC2MPresenter Presenter { get; set; }
    }
}
