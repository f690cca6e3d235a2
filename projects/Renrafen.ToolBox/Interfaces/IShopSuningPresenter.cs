using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 店铺设置界面业务接口（ShopSuningPresenter 所实现的成员）
    /// </summary>
    interface IShopSuningPresenter : Renrafen.ToolBox.IPresenter.IShopPresenter, IPresenterBase
    {

    }
}
