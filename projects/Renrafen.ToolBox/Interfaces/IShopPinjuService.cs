using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// 店铺服务业务接口（ShopPinjuService 所实现的成员）
    /// </summary>
    interface IShopPinjuService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {

    }
}
