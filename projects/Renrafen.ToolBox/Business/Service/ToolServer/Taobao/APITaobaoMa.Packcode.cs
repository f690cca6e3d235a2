using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    partial class APITaobaoMaService
    {
        /// <summary>
        /// 生成包裹码
        /// </summary>
        public MaPackcodeCreateResponse MaPackcodeCreate(MaPackcodeCreateRequest request, int shopId)
        {
            var client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }
    }
}

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    partial class APITaobaoMa
    {
        public MaPackcodeCreateResponse MaPackcodeCreate(MaPackcodeCreateRequest request, int shopId)
        {
            return _aPITaobaoMaService.MaPackcodeCreate(request, shopId);
        }
    }
}
