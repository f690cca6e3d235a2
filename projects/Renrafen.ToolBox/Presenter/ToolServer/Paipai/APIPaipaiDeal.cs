/*
 * Forwards each order-related marketplace call unchanged to the injected service, passing the
 * request object and the shop id through and returning the service's response as is. The calls
 * cover deal details, deal search, buyer notes, refund details, consignment, seller notes and
 * shipping address. It keeps no state beyond that one service reference. It adds no validation,
 * caching or error handling, so whatever the service does with a bad shopId or a null request is
 * exactly what callers see.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍订单数据实现
    /// </summary>
    class APIPaipaiDeal : IAPIPaipaiDeal
    {
        /// <summary>
        /// 变量：拍拍订单数据服务
        /// </summary>
        private IAPIPaipaiDealService _service = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="service">拍拍订单数据服务</param>
        public APIPaipaiDeal(IAPIPaipaiDealService service)
        {
            // The service is stored without a null check. A null here surfaces only as a
            // NullReferenceException on the first forwarded call.
            this._service = service;
        }

        #region IAPIPaipaiDeal 成员
        /// <summary>
        /// 获取交易记录详细接口
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <param name="shopId">网店标识（请从Sys_shop表中的Id字段获取）</param>
        /// <returns>拍拍交易记录列表</returns>
        public DealDetailResponse GetDealDetail(DealDetailRequest request, int shopId)
        {
            // The shopId is passed through untouched. Choosing the right shop row is entirely up
            // to the caller.
            return this._service.GetDealDetail(request, shopId);
        }

        /// <summary>
        /// 根据条件搜索交易ID列表
        /// http://wiki.open.paipai.com/index.php/接口文档/SellerSearchDealList
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <param name="shopId">网店标识（请从Sys_shop表中的Id字段获取）</param>
        /// <returns>拍拍交易记录列表</returns>
        public SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, int shopId)
        {
            return this._service.SellerSearchDealList(request, shopId); 
        }

        /// <summary>
        /// 获取用户交易备注列表
        /// http://wiki.open.paipai.com/index.php/接口文档/SellerGetLeaveWordFromDeal
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <param name="shopId">网店标识（请从Sys_shop表中的Id字段获取）</param>
        /// <returns>拍拍交易记录列表</returns>
        public SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, int shopId)
        { 
            return this._service.SellerGetLeaveWordFromDeal(request, shopId);
        }

        /// <summary>
        /// 获取退款明细数据
        /// http://wiki.open.paipai.com/index.php/接口文档/GetDealRefundDetailInfo
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <param name="shopId">网店标识（请从Sys_shop表中的Id字段获取）</param>
        /// <returns>拍拍交易记录列表</returns>
        public GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, int shopId)
        { 
            return this._service.GetDealRefundDetailInfo(request, shopId);
        }

        /// <summary>
        /// 批量物流订单发货
        /// http://wiki.open.paipai.com/index.php/接口文档/SellerConsignDealItem
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <param name="shopId">网店标识（请从Sys_shop表中的Id字段获取）</param>
        /// <returns>拍拍交易记录列表</returns>
        public SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, int shopId)
        {
            // The Get prefix matches the service method it calls, but the request it forwards is a
            // consignment request.
            return this._service.GetSellerConsignDealItemResponse(request, shopId);
        }

        /// <summary>
        /// 批量处理订单添加备注接口
        /// </summary>
        /// <param name="request">调用接口ModifySellerNote请求实体</param>
        /// <param name="shopId">网店标识（请从Sys_shop表中的Id字段获取）</param>
        /// <returns>调用接口ModifySellerNote返回实体</returns>
        public ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, int shopId)
        {
            return this._service.ModifySellerNote(request, shopId);
        }

        /// <summary>
        /// 查询商家发货地址
        /// </summary>
        /// <param name="request">调用接口GetWuliuAddress请求实体</param>
        /// <param name="shopId">网店标识（请从Sys_shop表中的Id字段获取）</param>
        /// <returns>调用接口GetWuliuAddress返回实体</returns>
        public GetWuliuAddressResponse GetWuliuAddress(GetWuliuAddressRequest request, int shopId)
        { 
            return this._service.GetWuliuAddress(request, shopId);
        }
        #endregion
    }
}
