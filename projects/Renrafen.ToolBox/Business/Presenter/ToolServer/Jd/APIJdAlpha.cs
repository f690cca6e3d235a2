/*
 * Forwards a shop's requests for carrier sites, station stock, waybill dispatch,
 * distribution-centre abbreviations and waybill unbinding to one injected service, and returns its
 * responses unchanged. Each method passes the request object and the shop id through without
 * reading or altering them, so any validation or error handling happens in the service, and its
 * exceptions reach the caller. The request and response types are written with their full
 * BeltaRel.request.alpha and BeltaRel.response.alpha names rather than imported.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.Jd;
using Renrafen.ToolBox.Tool;
using BeltaRel;
namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Jd
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly and outside
    /// code reaches it through IAPIJdAlpha.
    /// </summary>
    class APIJdAlpha : IAPIJdAlpha
    {
        private IAPIJdAlphaService _aPIJdAlphaService = null;
        /// <summary>
        /// The service is stored as given with no null check, so a null argument surfaces as a
        /// NullReferenceException on the first call.
        /// </summary>
        public APIJdAlpha(IAPIJdAlphaService aPIJdAlphaService) {
            this._aPIJdAlphaService = aPIJdAlphaService;
        }

        #region 物流服务
        /// <summary>
        /// jingdong.vender.alpha.provider.query
        /// 根据承运商编码查询配送配载站点
        /// 
        /// jingdong.vender.alpha.provider.query
        /// 提供配送配载站点查询接口，根据承运商编码查询配送配载站点信息，可以查询有效的配送配载站点，根据入参输出站点信息列表
        /// </summary>

        public BeltaRel.response.alpha.ProviderQueryResponse ProviderQuery(BeltaRel.request.alpha.ProviderQueryRequest request, int shopId)
        {
            return _aPIJdAlphaService.ProviderQuery(request, shopId);
        }

        /// <summary>
        /// jingdong.vender.alpha.stock.query
        /// 查询配送配载站/库房库存信息
        /// 
        /// jingdong.vender.alpha.stock.query
        /// 查询配送配载站/库房库存信息
        /// </summary>

        public BeltaRel.response.alpha.VendorStockQueryResponse VendorStockQuery(BeltaRel.request.alpha.VendorStockQueryRequest request, int shopId)
        {
            return _aPIJdAlphaService.VendorStockQuery(request, shopId);
        }

        /// <summary>
        /// jingdong.vender.waybill.receive
        /// 运单号调度接口
        /// 供商家调用京东获取运单号，拿到运单号去京配打单
        /// </summary>

        public BeltaRel.response.alpha.WaybillReceiveResponse WaybillReceive(BeltaRel.request.alpha.WaybillReceiveRequest request, int shopId)
        {
            return _aPIJdAlphaService.WaybillReceive(request, shopId);
        }

        /// <summary>
        /// jingdong.vender.bigshot.query
        /// 分拨中心简称查询接口
        /// 
        /// jingdong.vender.alpha.bigshot.query
        /// 分拨中心简称查询接口
        /// </summary>

        public BeltaRel.response.alpha.VendorBigshotQueryResponse VendorBigshotQuery(BeltaRel.request.alpha.VendorBigshotQueryRequest request, int shopId)
        {
            return _aPIJdAlphaService.VendorBigshotQuery(request, shopId);
        }

        /// <summary>
        /// jingdong.vender.waybill.unbind
        /// 运单号解绑客户订单接口
        /// 
        /// 提供运单号解绑接口，当运单关联的客户订单取消时，做运单解绑操作。
        /// </summary>

        public BeltaRel.response.alpha.WaybillUnbindResponse WaybillUnbind(BeltaRel.request.alpha.WaybillUnbindRequest request, int shopId)
        {
            // WaybillUnbind and WaybillApiUnbind are separate calls with separate request types,
            // and each is routed to the service method of the same name.
            return _aPIJdAlphaService.WaybillUnbind(request, shopId);
        }

        /// <summary>
        /// jingdong.vender.waybill.api.unbind
        /// 运单回收接口
        /// 将已调度的运单，进行回收解绑
        /// </summary>

        public BeltaRel.response.alpha.WaybillApiUnbindResponse WaybillApiUnbind(BeltaRel.request.alpha.WaybillApiUnbindRequest request, int shopId)
        {
            return _aPIJdAlphaService.WaybillApiUnbind(request, shopId);
        }
        #endregion
    }
}
