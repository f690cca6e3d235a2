using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    /// <summary>
    /// API服务接口（APITaobaoMaService 所实现的成员）
    /// </summary>
    interface IAPITaobaoMaService : IServiceBase
    {
        Top.Api.Response.MaPackcodeCreateResponse MaPackcodeCreate(Top.Api.Request.MaPackcodeCreateRequest request, int shopId);
    }
}
