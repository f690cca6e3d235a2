using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// PQD店铺服务业务接口
    /// </summary>
    interface IShopPQDService : IShopService, IServiceBase
    {
    }
}
