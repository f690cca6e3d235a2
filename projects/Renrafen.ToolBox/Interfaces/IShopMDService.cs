using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 店铺服务业务接口（ShopMDService 所实现的成员）
    /// </summary>
    interface IShopMDService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {

    }
}
