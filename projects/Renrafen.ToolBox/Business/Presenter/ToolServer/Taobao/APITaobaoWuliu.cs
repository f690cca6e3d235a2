/*
 * Forwards five logistics calls, each with a shopId, to IAPITaobaoWuliuService and returns the
 * service's response unchanged.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Taobao
{
    /// <summary>
    /// Adapter for the older Taobao logistics service, kept apart from APITaobaoWuliuNew. Its
    /// interface comes from the Renrafen.ToolBox.IService namespace rather than Business.IService.
    /// </summary>
    class APITaobaoWuliu :IAPITaobaoWuliu
    {
        /// <summary>
        /// The only state of the class; it is assigned in the constructor and never changed
        /// afterwards.
        /// </summary>
        private IAPITaobaoWuliuService _aPITaobaoWuliuService = null;
        public APITaobaoWuliu(IAPITaobaoWuliuService aPITaobaoWuliuService)
        {
            _aPITaobaoWuliuService = aPITaobaoWuliuService;
        }
        /// <summary>
        /// APITaobaoWuliuNew exposes a method with the same name and types, but that one routes
        /// through IAPITaobaoWuliuNewService, so changing one does not affect the other.
        /// </summary>
        public LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.LogisticsAddressReachable(request,shopId);
        }

        public WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.WlbWlborderGet(request, shopId);
        }

        public WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.WlbOrderCancel(request,shopId);
        }

        /// <summary>
        /// This Wlb-prefixed name wraps the DeliveryTemplateGet request and response types, and
        /// WlbTemplateAdd below does the same for DeliveryTemplateAdd.
        /// </summary>
        public DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.WlbTemplateGet(request, shopId);
        }

        public DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.WlbTemplateAdd(request,shopId);
        }
    }
}
