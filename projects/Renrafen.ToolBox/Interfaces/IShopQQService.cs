using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// QQ商城店铺服务业务接口
    /// </summary>
    interface IShopQQService : IShopService, IServiceBase
    {
    }
}
