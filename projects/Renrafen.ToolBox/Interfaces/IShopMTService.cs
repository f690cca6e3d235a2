using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 店铺服务业务接口（ShopMTService 所实现的成员）
    /// </summary>
    interface IShopMTService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {

    }
}
