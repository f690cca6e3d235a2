/*
 * Contract for the PDD shop dialog; IShopNewPDDView declares the same presenter type.
 */
namespace Renrafen.ToolBox.Business.IView.Shop
{
    using Renrafen.ToolBox.Business.IPresenter.Shop;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.ViewEntity;

    internal interface IShopPDDView : IViewBase
    {
        void OnSaveFail(ShopViewEntity viewEntity);
        void OnSaveSuc();
        bool ShowViewForAddShop();
        /// <summary>
        /// Takes the ShopViewEntity to edit and returns a bool, like the add entry point.
        /// </summary>
        bool ShowViewForEditShop(ShopViewEntity viewEntity);

        IShopPDDPresenter Presenter { get; set; }
    }
}
