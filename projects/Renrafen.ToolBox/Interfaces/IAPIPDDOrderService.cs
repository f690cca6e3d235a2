using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.PDD
{
    /// <summary>
    /// API服务接口（APIPDDOrderService 所实现的成员）
    /// </summary>
    interface IAPIPDDOrderService : IServiceBase
    {

    }
}
