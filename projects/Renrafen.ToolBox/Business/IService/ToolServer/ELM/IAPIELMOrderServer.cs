using ELMSDK.Request;
using ELMSDK.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.ELM
{
    /// <summary>
    /// Contract for order, refund and shop-status calls. Unlike most contracts here, shopId comes
    /// first and the request second, so arguments cannot be copied over from the other interfaces
    /// unchanged.
    /// </summary>
    internal interface IAPIELMOrderServer:IServiceBase
    {
        /// <summary>
        /// 蜂鸟严选物流上报
        /// </summary>
        /// <returns></returns>
        LpdspUpdStatusResponse LpdspUpdStatus(int shopId, LpdspUpdStatusRequest request);
        /// <summary>
        /// 单个订单详情获取
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        OrderDetailResponse OrderDetail(int shopId, OrderDetailRequest request);
        /// <summary>
        /// 批量订单详情获取
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        OrderListResponse OrderList(int shopId, OrderListRequest request);
        /// <summary>
        ///订单已读状态读取接口（订单下载）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        OrderStatusGetResponse OrderStatusGet(int shopId, OrderStatusGetRequest request);
        /// <summary>
        ///店铺状态获取接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ShopStatusGetResponse ShopStatusGet(int shopId, ShopStatusGetRequest request);
		/// <summary>
		/// 部分退款申请列表接口
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
        OrderPartRefundGetResponse OrderPartRefundGet(int shopId, OrderPartRefundGetRequest request);
    }
}
