/*
 * Has the same members as IShopAmazonView: add and edit entry points that return a bool, plus
 * OnSaveSuc and OnSaveFail with the ShopViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    interface IShopJDView:IViewBase
    {
        /// <summary>
        /// 该窗口的Presenter
        /// </summary>
        IShopJDPresenter Presenter
        {
            get;
            set;
        }
        void OnSaveSuc();
        void OnSaveFail(ShopViewEntity viewEntity);
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopViewEntity viewEntity);
    }
}
