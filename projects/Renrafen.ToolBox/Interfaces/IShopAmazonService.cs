using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// 店铺服务业务接口（ShopAmazonService 所实现的成员）
    /// </summary>
    interface IShopAmazonService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {

    }
}
