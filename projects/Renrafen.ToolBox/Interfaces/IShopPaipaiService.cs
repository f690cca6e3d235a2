using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// 店铺服务业务接口（ShopPaipaiService 所实现的成员）
    /// </summary>
    interface IShopPaipaiService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {

    }
}
