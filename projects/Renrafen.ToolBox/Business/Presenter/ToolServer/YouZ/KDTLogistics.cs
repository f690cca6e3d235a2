/*
 * Forwards logistics requests for a shop, a freight template lookup and a trace search, to the
 * injected IKDTLogisticsService. Its responses are returned as is, and the class keeps only that
 * service reference.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.YouZ;
using ObdeBex.Request.Logistics;
using ObdeBex.Response.Logistics;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.YouZ
{
    class KDTLogistics : Renrafen.ToolBox.Tool.SysAPI.IKDTLogistics
    {
        IKDTLogisticsService _service = null;
        public KDTLogistics(IKDTLogisticsService service)
        {
            _service = service;
        }

        public LogisticsFreightTemplatesGetResponse LogisticsFreightTemplatesGet(LogisticsFreightTemplatesGetRequest request, int shopId)
        {
            return _service.LogisticsFreightTemplatesGet(request, shopId);
        }

        public LogisticsTraceSearchResponse LogisticsTraceSearch(LogisticsTraceSearchRequest request, int shopId)
        {
            return _service.LogisticsTraceSearch(request, shopId);
        }
    }
}
