using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 店铺设置界面业务接口（ShopMTPresenter 所实现的成员）
    /// </summary>
    interface IShopMTPresenter : Renrafen.ToolBox.IPresenter.IShopPresenter, IPresenterBase
    {

    }
}
