namespace Renrafen.ToolBox.Business.IView.Shop
{
    using Renrafen.ToolBox.Business.IPresenter.Shop;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.ViewEntity;

    /// <summary>
    /// Contract for the GALLATOR shop dialog. The Show methods return a bool, and OnSaveFail receives
    /// the entity that failed to save.
    /// </summary>
    internal interface IShopGALLATORView : IViewBase
    {
        void OnSaveFail(ShopViewEntity viewEntity);
        void OnSaveSuc();
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopViewEntity viewEntity);

        IShopGALLATORPresenter Presenter { get; set; }
    }
}
