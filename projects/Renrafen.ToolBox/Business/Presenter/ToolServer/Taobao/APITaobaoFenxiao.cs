/*
 * Exposes the Fenxiao Top.Api calls to the presenter layer. Each call hands its request, together
 * with a shopId, to an IAPITaobaoFenxiaoService and returns that service's response object as it
 * is.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Taobao
{
    /// <summary>
    /// Holds no state besides the injected service reference, and no method changes that reference
    /// after construction.
    /// </summary>
    class APITaobaoFenxiao: IAPITaobaoFenxiao
    {
        private IAPITaobaoFenxiaoService _aPITaobaoFenxiaoService = null;
        /// <summary>
        /// Stores the service without checking it, so a null argument surfaces as a
        /// NullReferenceException on the first forwarded call.
        /// </summary>
        public APITaobaoFenxiao(IAPITaobaoFenxiaoService aPITaobaoFenxiaoService)
        {
            _aPITaobaoFenxiaoService = aPITaobaoFenxiaoService;
        }
        /// <summary>
        /// The order queries and the order changes below (confirm paid, remark update) all follow
        /// the same one-line pass-through. Nothing here retries a call or inspects a response for
        /// errors.
        /// </summary>
        public FenxiaoOrdersGetResponse GetFenxiaoOrders(FenxiaoOrdersGetRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.GetFenxiaoOrders(request,shopId);
        }

        public ScitemOutercodeGetResponse GetScitemOutercode(ScitemOutercodeGetRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.GetScitemOutercode(request, shopId);
        }

        /// <summary>
        /// Forwards the confirm-paid request in a single call. Whether the remote change succeeded
        /// must be read from the returned response, because this method does not examine it.
        /// </summary>
        public FenxiaoOrderConfirmPaidResponse ConfirmPaidFenxiaoOrder(FenxiaoOrderConfirmPaidRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.ConfirmPaidFenxiaoOrder(request,shopId);
        }

        public FenxiaoOrderRemarkUpdateResponse UpdateFenxiaoOrderRemark(FenxiaoOrderRemarkUpdateRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.UpdateFenxiaoOrderRemark(request,shopId);
        }

        public FenxiaoProductcatsGetResponse GetFenxiaoProductcats(FenxiaoProductcatsGetRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.GetFenxiaoProductcats(request,shopId);
        }

        public FenxiaoProductsGetResponse GetFenxiaoProducts(FenxiaoProductsGetRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.GetFenxiaoProducts(request,shopId);
        }

        public FenxiaoDealerRequisitionorderGetResponse GetDealerRequisitionorder(FenxiaoDealerRequisitionorderGetRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.GetDealerRequisitionorder(request,shopId);
        }

        public FenxiaoDealerRequisitionorderQueryResponse QueryDealerRequisitionorder(FenxiaoDealerRequisitionorderQueryRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.QueryDealerRequisitionorder(request,shopId);
        }

        /// <summary>
        /// The method name keeps the Top.Api request naming (FenxiaoLoginUserGet) rather than the
        /// Get... style the other methods use, and callers must use it as written.
        /// </summary>
        public FenxiaoLoginUserGetResponse FenxiaoLoginUserGet(FenxiaoLoginUserGetRequest request, int shopId)
        {
            return _aPITaobaoFenxiaoService.FenxiaoLoginUserGet(request,shopId);
        }
    }
}
