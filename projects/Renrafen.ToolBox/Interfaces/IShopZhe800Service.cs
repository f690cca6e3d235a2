using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 折800店铺服务业务接口
    /// </summary>
    interface IShopZhe800Service : IShopService, IServiceBase
    {
    }
}
