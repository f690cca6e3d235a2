/*
 * Declares the add/edit shop view. ShowViewForAddShop or ShowViewForEditShop opens it and returns
 * a bool. OnSaveSuc or OnSaveFail then tells it how saving went, and the failure case passes back
 * the ShopViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// L4 该窗口也用于“修改店铺”
    /// </summary>
    interface IShopAmazonView:IViewBase
    {
        /// <summary>
        /// 该窗口的Presenter
        /// </summary>
        IShopAmazonPresenter Presenter
        {
            get;
            set;
        }
        void OnSaveSuc();
        void OnSaveFail(ShopViewEntity viewEntity);
        /// <summary>
        /// 添加店铺模式的显示方法，成功则返回True，失败或取消返回False
        /// </summary>
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopViewEntity viewEntity);
    }
}
