using KSSDK.Request;
using KSSDK.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.KS
{
    /// <summary>
    /// Contract for order, CPS, refund, service-market, security-log and buyer-data calls. The shop
    /// parameter is spelled shopid here, but it plays the same role as shopId in the other
    /// contracts. Methods group into three areas: plain order operations first, then
    /// sensitive-information logs, then sensitive-data handling. The last area covers cursor-based
    /// batch listing, batch detail, decryption, encryption, masking and index import. Closing an
    /// order, updating logistics numbers and changing an order SKU are write operations on live
    /// orders, while the remaining members are reads. Two listing styles appear, the cart-order
    /// cursor list and the batch cursor list, and each has its own request type, so one cursor
    /// cannot be handed to the other. Decrypt, encrypt and desensitise are separate members, so a
    /// caller chooses explicitly whether buyer data comes back in plain, encrypted or masked form.
    /// </summary>
    internal interface IAPIKSOrderServer:IServiceBase
    {
        /// <summary>
        /// 商家订单作废
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderCloseResponse OpenSellerOrderClose(OpenSellerOrderCloseRequest request, int shopid);
        /// <summary>
        /// 商家分销CPS商品详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderCpsDetailResponse OpenSellerOrderCpsDetail(OpenSellerOrderCpsDetailRequest request, int shopid);
        /// <summary>
        /// 商家已交易CPS商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderCpsListResponse OpenSellerOrderCpsList(OpenSellerOrderCpsListRequest request, int shopid);
        /// <summary>
        /// 商家订单详情接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderDetailResponse OpenSellerOrderDetail(OpenSellerOrderDetailRequest request, int shopid);
        /// <summary>
        /// 原有订单发货接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderGoodsDeliverResponse OpenSellerOrderGoodsDeliver(OpenSellerOrderGoodsDeliverRequest request, int shopid);
        /// <summary>
        /// 修改物流单号
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderLogisticsUpdateResponse OpenSellerOrderLogisticsUpdate(OpenSellerOrderLogisticsUpdateRequest request, int shopid);
        /// <summary>
        /// 购物车订单查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderPcursorListResponse OpenSellerOrderPcursorList(OpenSellerOrderPcursorListRequest request, int shopid);
        /// <summary>
        /// 商家退款商品详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderRefundDetailResponse OpenSellerOrderRefundDetail(OpenSellerOrderRefundDetailRequest request, int shopid);
        /// <summary>
        /// 修改订单SKU
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSellerOrderSkuUpdateResponse OpenSellerOrderSkuUpdate(OpenSellerOrderSkuUpdateRequest request, int shopid);
        /// <summary>
        /// 商家服务市场-查询买家导购服务信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenServiceMarketBuyerServiceInfoResponse OpenServiceMarketBuyerServiceInfo(OpenServiceMarketBuyerServiceInfoRequest request, int shopid);
        /// <summary>
        /// 商家服务市场-商业化请求服务商订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenServiceMarketOrderDetailResponse OpenServiceMarketOrderDetail(OpenServiceMarketOrderDetailRequest request, int shopid);
        /// <summary>
        /// 商家服务市场-订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenServiceMarketOrderListResponse OpenServiceMarketOrderList(OpenServiceMarketOrderListRequest request, int shopid);

        #region 敏感信息日志
        /// <summary>
        /// 商家敏感信息日志:登录日志
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSecurityLogLoginResponse OpenSecurityLogLogin(OpenSecurityLogLoginRequest request, int shopid);
        /// <summary>
        /// 商家敏感信息日志:访问日志
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSecurityLogOpenResponse OpenSecurityLogOpen(OpenSecurityLogOpenRequest request, int shopid);
        /// <summary>
        /// 商家敏感信息日志
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSecurityLogOrderResponse OpenSecurityLogOrder(OpenSecurityLogOrderRequest request, int shopid);
        /// <summary>
        /// 通过请求SQL获取敏感操作日志
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenSecurityLogSqlResponse OpenSecurityLogSql(OpenSecurityLogSqlRequest request, int shopid);
        #endregion

        #region 敏感数据相关
        /// <summary>
        /// 批量订单获得游标列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenOrderCursorListResponse OpenOrderCursorList(OpenOrderCursorListRequest request, int shopid);
        /// <summary>
        /// 批量订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenOrderDetailResponse OpenOrderDetail(OpenOrderDetailRequest request, int shopid);
        /// <summary>
        /// 批量订单解密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenOrderDecryptBatchResponse OpenOrderDecryptBatch(OpenOrderDecryptBatchRequest request, int shopid);
        /// <summary>
        /// 订单敏感字段加密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenOrderEncryptBatchResponse OpenOrderEncryptBatch(OpenOrderEncryptBatchRequest request, int shopid);
        /// <summary>
        /// 对订单敏感信息脱敏
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenOrderDesensitiseBatchResponse OpenOrderDesensitiseBatch(OpenOrderDesensitiseBatchRequest request, int shopid);
        /// <summary>
        /// import 接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        OpenOrderSearchIndexBatchResponse OpenOrderSearchIndexBatch(OpenOrderSearchIndexBatchRequest request, int shopid);
        #endregion
    }
}
