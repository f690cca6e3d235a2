using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 店铺服务业务接口（ShopSelveFenService 所实现的成员）
    /// </summary>
    interface IShopSelveFenService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {
    }
}
