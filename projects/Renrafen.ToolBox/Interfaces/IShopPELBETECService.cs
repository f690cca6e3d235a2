using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 店铺服务业务接口（ShopPELBETECService 所实现的成员）
    /// </summary>
    interface IShopPELBETECService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {

    }
}
