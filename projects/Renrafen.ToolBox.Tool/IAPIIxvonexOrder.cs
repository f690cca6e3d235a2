/*
 * Declares order, logistics and settlement calls, each with the shopId that picks the shop. Order
 * detail and order list come in new and old forms with different request and response types. A
 * caller therefore picks one pair and keeps to it, since results of one form do not fit the other.
 * From ixvonexTradeGetSellerView onward, most methods spell their DalreTro.Request and
 * DalreTro.Response types in full. That pins them to DalreTro even though Ixvonex.Api is imported
 * too.
 */
using Ixvonex.Api.Response;
using Ixvonex.Api.Request;
using DalreTro.Response;
using DalreTro.Request;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Shipping has parallel paths on two type families. SendLogisticsOffline and
    /// SendLogisticsVirtual use Ixvonex.Api types, while ixvonexLogisticsOpDeliverySendOrderOffline
    /// and ixvonexLogisticsOpDeliverySendOrderDummy use DalreTro types. Send-goods address lookup
    /// and logistics trace are split the same way, between GetTradeFreightSendGoodsAddressList and
    /// ixvonexLogisticsMySendGoodsAddressListGet, and between GetLogisticsTrace and
    /// ixvonexTradeEcGetLogisticsInfosSellerView. ixvonexTradeSoldOrderIdGetList is the only method
    /// after GetSellerOrderList whose types are not written in full. Its request and response
    /// resolve through the usings, so moving it or changing those usings can change which types it
    /// binds to.
    /// </summary>
    public interface IAPIIxvonexOrder //1688
    {
        /// <summary>
        /// 订单详情查询(新)
        /// </summary>
        TradeOrderDetailGetResponse GetTradeOrderDetailNew(TradeOrderDetailGetRequest request, int shopId);

        /// <summary>
        /// 订单列表查询(新)
        /// </summary>
        TradeOrderListGetResponse GetTradeOrderListNew(TradeOrderListGetRequest request, int shopId);

        /// <summary>
        /// 订单列表查询(旧)
        /// </summary>
        OldTradeOrderListGetResponse GetTradeOrderListOld(OldTradeOrderListGetRequest request, int shopId);

        /// <summary>
        /// 批量订单评价
        /// </summary>
        TradeOrderBatchRateResponse TradeOrderBatchRate(TradeOrderBatchRateRequest request, int shopId);

        /// <summary>
        /// 发货地址查询
        /// </summary>
        TradeFreightSendGoodsAddressListGetResponse GetTradeFreightSendGoodsAddressList(TradeFreightSendGoodsAddressListGetRequest request, int shopId);

        /// <summary>
        /// 物流路由查询
        /// </summary>
        LogisticsTraceGetResponse GetLogisticsTrace(LogisticsTraceGetRequest request, int shopId);

        /// <summary>
        /// 在线下单(线下发货)
        /// </summary>
        LogisticsOfflineSendResponse SendLogisticsOffline(LogisticsOfflineSendRequest request, int shopId);

        /// <summary>
        /// 物流公司查询
        /// </summary>
        LogisticsCompaniesGetResponse GetLogisticsCompanies(LogisticsCompaniesGetRequest request, int shopId);

        /// <summary>
        /// 在线下单(虚拟发货)
        /// </summary>
        LogisticsDummySendResponse SendLogisticsVirtual(LogisticsDummySendRequest request, int shopId);

        /// <summary>
        /// 物流订单详情批量查询
        /// </summary>
        LogisticsOrdersGetResponse GetLogisticsOrders(LogisticsOrdersGetRequest request, int shopId);

        /// <summary>
        /// 订单详情查询(旧)
        /// </summary>
        OldTradeOrderDetailGetResponse GetOldTradeDetailOrder(OldTradeOrderDetailGetRequest request, int shopId);

        /// <summary>
        /// 淘工厂同步订单给1688
        /// </summary>
        GetSellerOrderListResponse GetSellerOrderList(GetSellerOrderListRequest request, int shopId);

        // <summary>
        /// 1688批发分销商订单查询接口-获取订单详情
        /// </summary>
        DalreTro.Response.ixvonexTradeGetSellerViewResponse ixvonexTradeGetSellerView(DalreTro.Request.ixvonexTradeGetSellerViewRequest request, int shopId);
        /// <summary>
        /// 1688批发分销商订单查询接口-在线下单(线下物流)
        /// </summary>
        DalreTro.Response.ixvonexLogisticsOpDeliverySendOrderOfflineResponse ixvonexLogisticsOpDeliverySendOrderOffline(DalreTro.Request.ixvonexLogisticsOpDeliverySendOrderOfflineRequest request, int shopId);
        /// <summary>
        /// 1688批发分销商订单查询接口-在线下单(虚拟物流)
        /// </summary>
        DalreTro.Response.ixvonexLogisticsOpDeliverySendOrderDummyResponse ixvonexLogisticsOpDeliverySendOrderDummy(DalreTro.Request.ixvonexLogisticsOpDeliverySendOrderDummyRequest request, int shopId);
        /// <summary>
        /// 1688批发分销商订单查询接口-发货地址查询
        /// </summary>
        DalreTro.Response.ixvonexLogisticsMySendGoodsAddressListGetResponse ixvonexLogisticsMySendGoodsAddressListGet(DalreTro.Request.ixvonexLogisticsMySendGoodsAddressListGetRequest request, int shopId);
        /// <summary>
        /// 1688批发分销商订单查询接口-订单详情
        /// </summary>
        DalreTro.Response.ixvonexTradeEcGetOrderSellerViewResponse ixvonexTradeEcGetOrderSellerView(DalreTro.Request.ixvonexTradeEcGetOrderSellerViewRequest request, int shopId);
        // <summary>
        /// 1688批发分销商订单查询接口-订单列表
        /// </summary>
        DalreTro.Response.ixvonexTradeEcGetOrderListSellerViewResponse ixvonexTradeEcGetOrderListSellerView(DalreTro.Request.ixvonexTradeEcGetOrderListSellerViewRequest request, int shopId);
        /// <summary>
        /// 1688批发分销商订单查询接口-获取物流路由信息
        /// </summary>
        DalreTro.Response.ixvonexTradeEcGetLogisticsInfosSellerViewResponse ixvonexTradeEcGetLogisticsInfosSellerView(DalreTro.Request.ixvonexTradeEcGetLogisticsInfosSellerViewRequest request, int shopId);
        /// <summary>
        /// 1688批发分销商订单查询接口-获取解密信息
        /// </summary>
        DalreTro.Response.ixvonexTradeLogisticsRecevierDecryptResponse ixvonexTradeLogisticsRecevierDecrypt(DalreTro.Request.ixvonexTradeLogisticsRecevierDecryptRequest request, int shopId);

        /// <summary>
        /// 批发经销-卖家真实订单ID查询（ODPS）
        /// </summary>
        ixvonexTradeSoldOrderIdGetListResponse ixvonexTradeSoldOrderIdGetList(ixvonexTradeSoldOrderIdGetListRequest request, int shopId);

        /// <summary>
        /// 批发经销-订单资金汇总接口（ODPS）
        /// </summary>
        DalreTro.Response.ixvonexTradeSoldOrderIdMergeResponse ixvonexTradeSoldOrderIdMerge(DalreTro.Request.ixvonexTradeSoldOrderIdMergeRequest request, int shopId);
    }
}
