/*
 * Declares the order, shipping, refund, goods, logistics, electronic waybill and data encryption
 * contract over OBLALIA request and response types. Most members take a request plus an int shop
 * id. The waybill and print-template operations come in three overload sets that share one name
 * each: a shop id form, a form taking an access token and a refresh token, and that token form
 * with an extra bool isShop. The client-code and access-token calls take only their request.
 * Overloads differ in parameter types or count and never in return type alone, which C# would not
 * allow.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using OBLALIA.Request;
    using OBLALIA.Request.dzmd;
    using OBLALIA.Response.dzmd;
    using OBLALIA.Response.fds;
    using OBLALIA.Request.fds;
    using OBLALIA.Response;

    /// <summary>
    /// An implementer must supply every overload, so a parameter added to one waybill form must
    /// still leave its parameter list different from the other forms with the same name.
    /// </summary>
    public interface IAPINewPDDOrder
    {
        CheckOrdersAfterSaleResponse CheckOrdersAfterSale(CheckOrdersAfterSaleRequest request, int shopId);
        GetGoodsResponse GetGoods(GetGoodsRequest request, int shopId);//单品商品详情
        GetOrderStatusResponse GetOrderStatus(GetOrderStatusRequest request, int shopId);
        GetSkuStockResponse GetSkuStock(GetSkuStockRequest request, int shopId);//库存获取
        GoodsInformationGetResponse GoodsInformationGet(GoodsInformationGetRequest request, int shopId);//商品列表
        OrderGetResponse OrderGet(OrderGetRequest request, int shopId);
        /// <summary>
        /// OrderListGet is overloaded: this form takes OrderListGetRequest and returns
        /// OrderListGetResponse, while the next takes PddOrderListGetRequest and returns
        /// PddOrderListGetResponse. The compiler picks the form from the argument's static type, so
        /// the variable's declared request type decides which one runs.
        /// </summary>
        OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId);
        PddOrderListGetResponse OrderListGet(PddOrderListGetRequest request, int shopId);//获取拼多多(新商城)订单列表
        /// <summary>
        /// 批量获取订单详情：order.number.list.increment.get
        /// </summary>
        OrderNumberListIncrementGetResponse OrderNumberListIncrementGet(OrderNumberListIncrementGetRequest request, int shopId);//批量获取订单详情
        /// <summary>
        /// SendGood ships with a shop id, and its cancel counterpart, SendGoodCancel, is declared
        /// further down with the same shop id parameter.
        /// </summary>
        SendGoodResponse SendGood(SendGoodRequest request, int shopId);
        /// <summary>
        /// OrderSync and OnlineCreate both take the shop id, and their trailing notes mark an apply
        /// step and an execute step. Nothing in these signatures links the two requests, so callers
        /// carry any shared values across themselves.
        /// </summary>
        OrderSyncResponse OrderSync(OrderSyncRequest request, int shopId);//商家在线下单申请
        OnlineCreateResponse OnlineCreate(OnlineCreateRequest request, int shopId);//在线下单执行接口
        /// <summary>
        /// RefundAddressListGet, LogisticsAddressGet and RefundListIncrementGet are separate reads,
        /// and each carries only its request and the shop id.
        /// </summary>
        RefundAddressListGetResponse RefundAddressListGet(RefundAddressListGetRequest request, int shopId);//获取退货l退款信息
        LogisticsAddressGetResponse LogisticsAddressGet(LogisticsAddressGetRequest request, int shopId);
        RefundListIncrementGetResponse RefundListIncrementGet(RefundListIncrementGetRequest request, int shopId);//增量api获取退款信息
        /// <summary>
        /// 电子面单标准模版查询
        /// </summary>
        PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(PddCloudprintStdtemplatesGetRequest request, int shopId);
        /// <summary>
        /// 取消电子面单
        /// </summary>
        PddWaybillCancelResponse PddWaybillCancel(PddWaybillCancelRequest request, int shopId);
        /// <summary>
        /// 获取电子面单列表
        /// </summary>
        PddWaybillGetResponse PddWaybillGet(PddWaybillGetRequest request, int shopId);
        /// <summary>
        /// These three waybill members complete the shop id set begun by the three documented ones
        /// above, and the same six names appear again later as token overloads.
        /// </summary>
        PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(PddWaybillQueryByWaybillcodeRequest request, int shopId);
        PddWaybillSearchResponse PddWaybillSearch(PddWaybillSearchRequest request, int shopId);
        PddWaybillUpdateResponse PddWaybillUpdate(PddWaybillUpdateRequest request, int shopId);

        /// <summary>
        /// 批量查看物流轨迹接口
        /// </summary>
        LogisticsOrderTraceGetResposne LogisticsOrderTraceGet(OBLALIA.Request.LogisticsOrdertraceGetRequest request, int shopId);
        /// <summary>
        /// 订单发货取消接口
        /// </summary>
        SendGoodCancelResponse SendGoodCancel(SendGoodCancelRequest request, int shopId);

        /// <summary>
        /// Token overload set: the six waybill and template names are repeated, taking access token
        /// and refresh token strings in place of a shop id, with every request type written out
        /// from the dzmd namespace.
        /// </summary>
        PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request, string token, string refreshToken);
        /// <summary>
        /// Fully qualified request and response names tie these forms to the dzmd types, whatever
        /// other types the imported namespaces define with the same names.
        /// </summary>
        OBLALIA.Response.dzmd.PddWaybillCancelResponse PddWaybillCancel(OBLALIA.Request.dzmd.PddWaybillCancelRequest request, string token, string refreshToken);
        OBLALIA.Response.dzmd.PddWaybillGetResponse PddWaybillGet(OBLALIA.Request.dzmd.PddWaybillGetRequest request, string token, string refreshToken);
        OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(OBLALIA.Request.dzmd.PddWaybillQueryByWaybillcodeRequest request, string token, string refreshToken);
        OBLALIA.Response.dzmd.PddWaybillSearchResponse PddWaybillSearch(OBLALIA.Request.dzmd.PddWaybillSearchRequest request, string token, string refreshToken);
        OBLALIA.Response.dzmd.PddWaybillUpdateResponse PddWaybillUpdate(OBLALIA.Request.dzmd.PddWaybillUpdateRequest request, string token, string refreshToken);
        #region[官方增量]

        /// <summary>
        /// 获取微服务营销底单已签收运单
        /// </summary>
        PddVasOrderSearchResponse PddVasOrderSearch(OBLALIA.Request.PddVasOrderSearchRequest request, int shopId);
      
        /// <summary>
        /// 电子面单标准模板明细查询
        /// </summary>
        PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request, string token, string refreshToken, bool isShop);
        /// <summary>
        /// 取消电子面单
        /// </summary>
        PddWaybillCancelResponse PddWaybillCancel(OBLALIA.Request.dzmd.PddWaybillCancelRequest request, string token, string refreshToken, bool isShop);
        /// <summary>
        /// 电子面单号获取
        /// </summary>
        PddWaybillGetResponse PddWaybillGet(OBLALIA.Request.dzmd.PddWaybillGetRequest request, string token, string refreshToken, bool isShop);
        /// <summary>
        /// Takes the same token arguments plus isShop. The extra bool is all that separates this
        /// set from the token-only overloads, so a call passing three arguments after the request
        /// resolves here.
        /// </summary>
        PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(OBLALIA.Request.dzmd.PddWaybillQueryByWaybillcodeRequest request, string token, string refreshToken, bool isShop);
        /// <summary>
        /// Also takes the dzmd request type, so the same request object can go to either token
        /// form.
        /// </summary>
        PddWaybillSearchResponse PddWaybillSearch(OBLALIA.Request.dzmd.PddWaybillSearchRequest request, string token, string refreshToken, bool isShop);
        /// <summary>
        /// Last of the isShop overloads. The members after it go back to the shop id parameter,
        /// apart from the client-code and access-token calls, which take only their request.
        /// </summary>
        PddWaybillUpdateResponse PddWaybillUpdate(OBLALIA.Request.dzmd.PddWaybillUpdateRequest request, string token, string refreshToken, bool isShop);
        /// <summary>
        /// 批量数据信息解密服务
        /// </summary>
        PddOpenDecryptMaskBatchResponse PddOpenDecryptMaskBatch(OBLALIA.Request.PddOpenDecryptMaskBatchRequest request, int shopId);
        /// <summary>
        /// 批量数据解密接口
        /// </summary>
        PddOpenDecryptBatchResponse PddOpenDecryptBatch(OBLALIA.Request.PddOpenDecryptBatchRequest request, int shopId);
        /// <summary>
        /// 批量数据脱敏服务
        /// </summary>
        PddOpenKmsEncryptBatchResposne PddOpenKmsEncryptBatch(OBLALIA.Request.PddOpenKmsEncryptBatchRequest request, int shopId);
        /// <summary>
        /// 批量数据脱密服务
        /// </summary>
        PddOpenKmsSearchBatchResponse PddOpenKmsSearchBatch(OBLALIA.Request.PddOpenKmsSearchBatchRequest request, int shopId);
        /// <summary>
        /// 加密数据解密接口
        /// </summary>
        PddGatewayDecryptResponse PddGatewayDecrypt(OBLALIA.Request.PddGatewayDecryptRequest request, int shopId);
        /// <summary>
        /// 获取client_code
        /// </summary>
        PddGetClientCodeResponse PddGetCode(OBLALIA.Request.PddGetClientCodeRequest request);
        /// <summary>
        /// 获取授权令牌access_token
        /// </summary>
        PddVerifyAuthTokenResponse pddGetVerifyAuthToken(OBLALIA.Request.PddVerifyAuthTokenRequest request);
        /// <summary>
        /// 进行电子面单类型上报
        /// </summary>
        PddOpenWaybillTypeReportResponse PddOpenWaybillTypeReport(OBLALIA.Request.PddOpenWaybillTypeReportRequest request, int shopId);
        /// <summary>
        ///约定配送信息查询
        /// </summary>
        PddOrderPromiseInfoGetResponse PddOrderPromiseInfoGet(OBLALIA.Request.PddOrderPromiseInfoGetRequest request, int shopId);
        /// <summary>
        /// 检查订单配送关系
        /// </summary>
        PddOpenLogisticsPreCheckResponse PddOpenLogisticsPreCheck(OBLALIA.Request.PddOpenLogisticsPreCheckRequest request, int shopId);
        /// <summary>
        /// 修改备注
        /// </summary>
        OrderNoteUpdateResponse OrderNoteUpdate(OBLALIA.Request.OrderNoteUpdateRequest request, int shopId);
        /// <summary>
        /// 订单同步修改地址接口
        /// </summary>
        PddOrderUpdateAddressResponse PddOrderUpdateAddress(OBLALIA.Request.PddOrderUpdateAddressRequest request, int shopId);
        /// <summary>
        /// 通过余额支付面单费用发货
        /// </summary>
        PddOrderUploadextralogisticsResponse PddOrderUploadextralogistics(OBLALIA.Request.PddOrderUploadextralogisticsRequest request, int shopId);
        /// <summary>
        /// 关联支持退货的物流公司
        /// </summary>
        PddOrderUploadRelationLogisticsResponse PddOrderUploadRelationLogistics(OBLALIA.Request.PddOrderUploadRelationLogisticsRequest request, int shopId);
        /// <summary>
        /// 获取订单可能使用的物流公司
        /// </summary>
        LogisticsAvailableCompanyRecommendResponse logisticsAvailableCompanyRecommend(OBLALIA.Request.LogisticsAvailableCompanyRecommendRequest request, int shopId);
        /// <summary>
        /// 查询拼多多所有快递公司编码列表
        /// </summary>
        OBLALIA.Response.CompaniesGetResponse PddCompaniesGet(OBLALIA.Request.CompaniesGetRequest request, int shopId);
        #endregion
    }
}
