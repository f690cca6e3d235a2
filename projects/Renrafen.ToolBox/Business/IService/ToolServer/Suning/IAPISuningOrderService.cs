/*
 * Declares the Suning transaction contract: shop logistics news and history scan records, order
 * listing and lookup, order notes, delivery notices and their changes, delay notices, remaining
 * ship time, logistics company lookups, return and exchange queries, unpaid orders, direct-mail
 * waybill entry, complaint handling, overseas-purchase registration, and, in a separate region,
 * encryption and decryption. Most methods use types from the SDK's CustomTransactionRequest and
 * CustomTransactionResponse namespaces; three names (OrderQuery, OrderGet, OrdQuery) are
 * overloaded with a second form built on CustomCustomRequest and CustomCustomResponse types, and
 * DecryptGet and EncryptGet use the CustomCommon types. Every call also takes an int shopId.
 */
using Renrafen.ToolBox.Common;
using suning_api_sdk.BizResponse.CustomTransactionResponse;
using suning_api_sdk.BizRequest.CustomTransactionRequest;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Suning
{
    /// <summary>
    /// Internal to its assembly since no access modifier is given, and it extends IServiceBase.
    /// Because each overload pair differs only by request type, the compiler picks the form from
    /// the static type of the request argument: a CustomCustomRequest.OrderQueryRequest selects the
    /// form returning CustomCustomResponse.OrderQueryResponse, while a
    /// CustomTransactionRequest.OrderQueryRequest selects the other. A bare null argument converts
    /// to both request types, so the call is ambiguous and fails to compile unless the null is
    /// cast. Writing the full namespace in each signature keeps the same-named request and response
    /// types of the two families apart.
    /// </summary>
    interface IAPISuningOrderService : IServiceBase
    {
        #region 物流商相关
        /// <summary>
        /// 店铺物流信息查询接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticsnewsQueryResponse LogisticsnewsQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.LogisticsnewsQueryRequest request, int shopId);
        /// <summary>
        /// 历史扫描记录接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.HistoryorderQueryResponse HistoryorderQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.HistoryorderQueryRequest request, int shopId);

        /// <summary>
        /// 订单列表查询接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrderQueryResponse OrderQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderQueryRequest request, int shopId);


        /// <summary>
        /// 新-半托检索订单列表接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse OrderQuery(suning_api_sdk.BizRequest.CustomCustomRequest.OrderQueryRequest request, int shopId);


        /// <summary>
        /// 订单编码查询接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercodeQueryResponse OrdercodeQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdercodeQueryRequest request, int shopId);
        /// <summary>
        /// 查看单条订单信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrderGetResponse OrderGet(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderGetRequest request, int shopId);
        /// <summary>
        /// 新-半托管查看单条订单信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomCustomResponse.orderGetGetResponse OrderGet(suning_api_sdk.BizRequest.CustomCustomRequest.orderGetGetRequest request, int shopId);
        /// <summary>
        /// 订单备注
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteModifyResponse OrdernoteModify(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdernoteModifyRequest request, int shopId);
        /// <summary>
        /// 批量备注信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteGetResponse OrdernoteGet(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdernoteGetRequest request, int shopId);
        /// <summary>
        /// 发货通知/批量发货
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryAddResponse OrderdeliveryAdd(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdeliveryAddRequest request, int shopId);
        /// <summary>
        /// 发货信息修改通知
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryModifyResponse OrderdeliveryModify(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdeliveryModifyRequest request, int shopId);
        /// <summary>
        /// 延迟发货通知
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdelayModifyResponse OrderdelayModify(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdelayModifyRequest request, int shopId);
        /// <summary>
        /// 剩余发货时间查询接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercountdownQueryResponse OrdercountdownQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdercountdownQueryRequest request, int shopId);
        /// <summary>
        /// 物流商信息检索接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyGetResponse LogisticcompanyGet(suning_api_sdk.BizRequest.CustomTransactionRequest.LogisticcompanyGetRequest request, int shopId);
        /// <summary>
        /// 物流商信息查询接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyQueryResponse LogisticcompanyQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.LogisticcompanyQueryRequest request, int shopId);
        /// <summary>
        /// 退换单集合查询接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrdQueryResponse OrdQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdQueryRequest request, int shopId);


        /// <summary>
        /// 新-查询售后单接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse OrdQuery(suning_api_sdk.BizRequest.CustomCustomRequest.orderQueryQueryRequest request, int shopId);

        /// <summary>
        /// 未付款订单检索接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.UnpaidorderQueryResponse UnpaidorderQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.UnpaidorderQueryRequest request, int shopId);

        /// <summary>
        /// 直邮物流单录入
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrderselfdistAddResponse OrderselfdistAdd(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderselfdistAddRequest request, int shopId);

        /// <summary>
        /// 投诉单商家处理
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleAddResponse ComphandleAdd(suning_api_sdk.BizRequest.CustomTransactionRequest.ComphandleAddRequest request, int shopId);

        /// <summary>
        /// 投诉单商家处理查询
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleGetResponse ComphandleGet(suning_api_sdk.BizRequest.CustomTransactionRequest.ComphandleGetRequest request, int shopId);
        /// <summary>
        /// 投诉单详情
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintGetResponse ComplaintGet(suning_api_sdk.BizRequest.CustomTransactionRequest.ComplaintGetRequest request, int shopId);
        /// <summary>
        /// 投诉单列表查询
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintQueryResponse ComplaintQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.ComplaintQueryRequest request, int shopId);
        /// <summary>
        /// 苏宁海外购进口商店铺商品登记
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomTransactionResponse.SeaOrderDeliveryAddResponse SeaOrderDeliveryAdd(suning_api_sdk.BizRequest.CustomTransactionRequest.SeaOrderDeliveryAddRequest request, int shopId);
        #endregion

        #region 加解密商相关

        /// <summary>
        /// 获取解密信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomCommonResponse.DecryptGetResponse DecryptGet(suning_api_sdk.BizRequest.CustomCommonRequest.DecryptGetRequest request, int shopId);

        /// <summary>
        /// 获取加密信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomCommonResponse.EncryptGetResponse EncryptGet(suning_api_sdk.BizRequest.CustomCommonRequest.EncryptGetRequest request, int shopId);
        #endregion

       

    }
}
