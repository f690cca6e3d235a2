/*
 * Declares order calls built on the Open.Paipai request and response types. Every method takes a
 * request object and an int shopId and returns the response type paired with that request. Reads
 * such as GetDealDetail sit beside writes such as ModifySellerNote. The shipping call is named
 * GetSellerConsignDealItemResponse even though it performs the consign action.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    /// <summary>
    /// It is internal to this assembly, and implementations must also meet IServiceBase.
    /// </summary>
    interface IAPIPaipaiDealService : IServiceBase
    {
        /// <summary>
        /// 获取拍拍交易详细
        /// </summary>
        DealDetailResponse GetDealDetail(DealDetailRequest request, int shopId);
        /// <summary>
        /// 卖家获取订单信息列表
        /// </summary>
        SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, int shopId);

        /// <summary>
        /// 获取买家留言
        /// </summary>
        SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, int shopId);
        /// <summary>
        /// 卖家查询订单退单信息-买家维权逻辑
        /// </summary>
        GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, int shopId);
        /// <summary>
        /// 卖家订单发货
        /// </summary>
        SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, int shopId);
        /// <summary>
        /// 修改拍拍交易卖家备注
        /// </summary>
        ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, int shopId);
        /// <summary>
        /// 获取买家默认配送信息
        /// </summary>
        GetWuliuAddressResponse GetWuliuAddress(GetWuliuAddressRequest request, int shopId);
    }
}
