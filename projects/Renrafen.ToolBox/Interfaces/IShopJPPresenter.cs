using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 店铺设置界面业务接口（ShopJPPresenter 所实现的成员）
    /// </summary>
    interface IShopJPPresenter : Renrafen.ToolBox.IPresenter.IShopPresenter, IPresenterBase
    {

    }
}
