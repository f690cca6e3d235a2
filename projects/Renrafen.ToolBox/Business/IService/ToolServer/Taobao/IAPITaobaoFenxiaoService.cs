/*
 * Declares the distribution calls of the Top.Api SDK for the implementing service. Every method
 * takes one Top.Api request object and an int shopId and returns the matching Top.Api response, so
 * the contract holds no state of its own.
 */
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝分销接口服务
    /// </summary>
    internal interface IAPITaobaoFenxiaoService : Common.IServiceBase
    {
        #region 保存淘宝分销订单

        /// <summary>
        /// The login-user lookup sits in the order region, next to the order fetch, the paid
        /// confirmation and the remark update calls.
        /// </summary>
        FenxiaoLoginUserGetResponse FenxiaoLoginUserGet(FenxiaoLoginUserGetRequest request, int shopId);

        FenxiaoOrdersGetResponse GetFenxiaoOrders(FenxiaoOrdersGetRequest request, int shopId);

        ScitemOutercodeGetResponse GetScitemOutercode(ScitemOutercodeGetRequest request, int shopId);

        FenxiaoOrderConfirmPaidResponse ConfirmPaidFenxiaoOrder(FenxiaoOrderConfirmPaidRequest request, int shopId);

        FenxiaoOrderRemarkUpdateResponse UpdateFenxiaoOrderRemark(FenxiaoOrderRemarkUpdateRequest request, int shopId);

        #endregion

        #region 采购单

        /// <summary>
        /// Product category and product queries open the purchase-order region, ahead of the two
        /// requisition order calls.
        /// </summary>
        FenxiaoProductcatsGetResponse GetFenxiaoProductcats(FenxiaoProductcatsGetRequest request, int shopId);

        FenxiaoProductsGetResponse GetFenxiaoProducts(FenxiaoProductsGetRequest request, int shopId);

        /// <summary>
        /// 获取代销采购单的列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        FenxiaoDealerRequisitionorderGetResponse GetDealerRequisitionorder(FenxiaoDealerRequisitionorderGetRequest request, int shopId);

        /// <summary>
        /// 分销商采购单详情查询。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        FenxiaoDealerRequisitionorderQueryResponse QueryDealerRequisitionorder(FenxiaoDealerRequisitionorderQueryRequest request, int shopId);

        #endregion

    }
}
