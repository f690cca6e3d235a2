/*
 * Declares order and shipping calls over Top.Api types, and every member takes a request plus an
 * int shopId. For shipping, SendDummy handles orders that need no logistics. SendOffline and the
 * ASCP LogisticsOfflineSend handle carriers the seller arranges. SendOnline handles carrier
 * pickup, and ConfirmOnline then confirms the contact. The other calls read sold trades,
 * increments, single-trade detail and logistics orders, and handle memos, ratings, the seller
 * address library, e-invoices, OAID decrypt and merge, and the receiver address.
 * GetTradesSoldIncrement's summary selects by modification time, while GetTradesSoldIncrementv's
 * summary does not.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    /// <summary>
    /// Early method names shorten their request type: SendDummy takes LogisticsDummySendRequest.
    /// Later members such as TradesSoldQuery, TopOaidMerge and TradeShippingaddressUpdate keep the
    /// request type's own name, so search by request type to locate a call.
    /// </summary>
    interface IAPITaobaoTradeService : IServiceBase
    {
        /// <summary>
        /// 虚拟发货（无需物流）
        /// </summary>
        LogisticsDummySendResponse SendDummy(LogisticsDummySendRequest request, int shopId);

        /// <summary>
        /// 自己联系物流填写订单物流信息(不通知物流)
        /// </summary>
        LogisticsOfflineSendResponse SendOffline(LogisticsOfflineSendRequest request, int shopId);

        /// <summary>
        /// 自己联系物流填写订单物流信息（ASCP接口）
        /// </summary>
        IxvonexAscpLogisticsOfflineSendResponse LogisticsOfflineSend(IxvonexAscpLogisticsOfflineSendRequest request, int shopId);

        /// <summary>
        /// 填写物流，并通知物流公司上门揽件
        /// </summary>
        LogisticsOnlineSendResponse SendOnline(LogisticsOnlineSendRequest request, int shopId);

        /// <summary>
        /// 确认物流已经联系成功
        /// </summary>
        LogisticsOnlineConfirmResponse ConfirmOnline(LogisticsOnlineConfirmRequest request, int shopId);

        /// <summary>
        /// 修改交易备注
        /// </summary>
        TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest request, int shopId);

        /// <summary>
        /// 新增单个评价
        /// </summary>
        TraderateAddResponse RateAdd(TraderateAddRequest request, int shopId);

        /// <summary>
        /// 批量添加订单评价
        /// </summary>
        TraderateListAddResponse RateListAdd(TraderateListAddRequest request, int shopId);

        /// <summary>
        /// 获取卖家已卖出的交易记录
        /// </summary>
        TradesSoldGetResponse GetTradesSold(TradesSoldGetRequest request, int shopId);

        /// <summary>
        /// 查询物流订单列表
        /// </summary>
        LogisticsOrdersDetailGetResponse GetLogisticsOrdersDetail(LogisticsOrdersDetailGetRequest request, int shopId);

        /// <summary>
        /// 查询卖家已卖出的增量交易数据(根据修改时间)
        /// </summary>
        TradesSoldIncrementGetResponse GetTradesSoldIncrement(TradesSoldIncrementGetRequest request, int shopId);

        /// <summary>
        /// 查询卖家已卖出的增量交易数据
        /// </summary>
        TradesSoldIncrementvGetResponse GetTradesSoldIncrementv(TradesSoldIncrementvGetRequest request, int shopId);

        /// <summary>
        /// 获取单笔交易的详细信息
        /// </summary>
        TradeFullinfoGetResponse GetTradeFullinfo(TradeFullinfoGetRequest request, int shopId);

        /// <summary>
        /// 获取单笔交易的部分信息
        /// </summary>
        TradeGetResponse GetTrade(TradeGetRequest request, int shopId);

        /// <summary>
        /// 查询卖家地址库
        /// </summary>
        LogisticsAddressSearchResponse SearchLogisticsAddress(LogisticsAddressSearchRequest request, int shopId);

        /// <summary>
        /// 获取电子发票申请记录
        /// </summary>
        IxvonexEinvoiceApplyGetResponse IxvonexEinvoiceApplyGet(IxvonexEinvoiceApplyGetRequest request, int shopId);

        /// <summary>
        /// 查询卖家已卖出的交易
        /// </summary>
        TradesSoldQueryResponse TradesSoldQuery(TradesSoldQueryRequest request, int shopId);

        /// <summary>
        /// OAID解密
        /// </summary>
        TopOaidDecryptResponse TopOaidDecrypt(TopOaidDecryptRequest request, int shopId);

        /// <summary>
        /// OAID合并（地址合单）
        /// </summary>
        TopOaidMergeResponse TopOaidMerge(TopOaidMergeRequest request, int shopId);

        /// <summary>
        /// 修改收货人地址
        /// </summary>
        TradeShippingaddressUpdateResponse TradeShippingaddressUpdate(TradeShippingaddressUpdateRequest request, int shopId);
    }
}
