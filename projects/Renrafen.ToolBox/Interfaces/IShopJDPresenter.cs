using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 店铺设置界面业务接口（ShopJDPresenter 所实现的成员）
    /// </summary>
    interface IShopJDPresenter : Renrafen.ToolBox.IPresenter.IShopPresenter, IPresenterBase
    {

    }
}
