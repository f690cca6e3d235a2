using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 店铺设置界面业务接口（ShopPaipaiPresenter 所实现的成员）
    /// </summary>
    interface IShopPaipaiPresenter : Renrafen.ToolBox.IPresenter.IShopPresenter, IPresenterBase
    {

    }
}
