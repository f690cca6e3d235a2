using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 店铺服务业务接口（ShopCCJService 所实现的成员）
    /// </summary>
    interface IShopCCJService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {

    }
}
