using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 店铺服务业务接口（ShopFCCService 所实现的成员）
    /// </summary>
    interface IShopFCCService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {

    }
}
