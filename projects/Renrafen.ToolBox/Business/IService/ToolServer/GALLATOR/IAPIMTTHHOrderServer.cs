using ELVIVEL.Request;
using ELVIVEL.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.GALLATOR
{
    /// <summary>
    /// Contract for order, status, refund, shipping and buyer-data calls, each taking shopid for
    /// the shop. Refund info and status can be fetched for one order or in batches, and the batch
    /// and single members use separate request and response types. OrderPerform ships orders in a
    /// batch, so one request can touch several orders. OrderBatchDecrypt and OrderBatchEncrypt are
    /// separate members, which keeps the direction of a conversion explicit at the call site.
    /// </summary>
    internal interface IAPIMTTHHOrderServer:IServiceBase
    {
        /// <summary>
        /// 批量获取订单退款信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OrderBatchGetRefundInfoResponse OrderBatchGetRefundInfo(OrderBatchGetRefundInfoRequest request,int shopid);
        /// <summary>
        /// 批量获取订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OrderBatchGetStatusResponse OrderBatchGetStatus(OrderBatchGetStatusRequest request,int shopid);
        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OrderDetailResponse OrderDetail(OrderDetailRequest request,int shopid);
        /// <summary>
        /// 获取订单退款信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OrderGetRefundInfoResponse OrderGetRefundInfo(OrderGetRefundInfoRequest request,int shopid);
        /// <summary>
        /// 订单列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OrderListResponse OrderList(OrderListRequest request,int shopid);
        /// <summary>
        /// 订单批量发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OrderPerformResponse OrderPerform(OrderPerformRequest request,int shopid);

		/// <summary>
		/// 订单批量解密sdk
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopid"></param>
		/// <returns></returns>
		OrderBatchDecryptResponse OrderBatchDecrypt(OrderBatchDecryptRequest request, int shopid);

		/// <summary>
		/// 订单批量加密接口
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopid"></param>
		/// <returns></returns>
		OrderBatchEncryptResponse OrderBatchEncrypt(OrderBatchEncryptRequest request, int shopid);
	}
}
