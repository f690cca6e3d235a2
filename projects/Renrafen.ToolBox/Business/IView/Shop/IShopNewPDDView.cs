/*
 * Contract for the NewPDD shop dialog, declaring the same members as the other shop views.
 */
namespace Renrafen.ToolBox.Business.IView.Shop
{
    using Renrafen.ToolBox.Business.IPresenter.Shop;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.ViewEntity;

    internal interface IShopNewPDDView : IViewBase
    {
        void OnSaveFail(ShopViewEntity viewEntity);
        void OnSaveSuc();
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopViewEntity viewEntity);

        /// <summary>
        /// Typed as IShopPDDPresenter, the same presenter type that IShopPDDView declares.
        /// </summary>
        IShopPDDPresenter Presenter { get; set; }
    }
}
