using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Taobao
{
    internal partial interface IAPITaobaoWuliuNewService
    {
        /// <summary>
        /// Sorting information (package centre, short address) of waybills already issued.
        /// </summary>
        WlbWaybillIDistributeinfoResponse WlbWaybillIDistributeinfo(WlbWaybillIDistributeinfoRequest request, int shopId);
    }
}

namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
    partial class APITaobaoWuliuNewService
    {
        /// <summary>
        /// 电子面单分拣信息
        /// </summary>
        public WlbWaybillIDistributeinfoResponse WlbWaybillIDistributeinfo(WlbWaybillIDistributeinfoRequest request, int shopId)
        {
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }
    }
}

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Taobao
{
    partial class APITaobaoWuliuNew
    {
        public WlbWaybillIDistributeinfoResponse WlbWaybillIDistributeinfo(WlbWaybillIDistributeinfoRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.WlbWaybillIDistributeinfo(request, shopId);
        }
    }
}
