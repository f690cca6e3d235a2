/*
 * Declares the suning_api_sdk order contract, covering logistics news, history and current order
 * queries, order notes, delivery add and modify, delay and countdown, logistics companies, unpaid
 * orders, complaints and their handling, sea-order delivery, and decrypt and encrypt reads. Types
 * come from six imported namespaces, and OrderQuery, OrderGet and OrdQuery are each overloaded.
 * Every member takes its request plus an int shop id.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using suning_api_sdk.BizRequest.CustomCommonRequest;
    using suning_api_sdk.BizRequest.CustomCustomRequest;
    using suning_api_sdk.BizRequest.CustomTransactionRequest;
    using suning_api_sdk.BizResponse.CustomCommonResponse;
    using suning_api_sdk.BizResponse.CustomCustomResponse;
    using suning_api_sdk.BizResponse.CustomTransactionResponse;

    public interface IAPISuningOrder
    {
        LogisticsnewsQueryResponse LogisticsnewsQuery(LogisticsnewsQueryRequest request, int shopId);
        HistoryorderQueryResponse HistoryorderQuery(HistoryorderQueryRequest request, int shopId);
        /// <summary>
        /// Both OrderQuery overloads use fully qualified types because the transaction and custom
        /// namespaces each define OrderQueryRequest and OrderQueryResponse. With both namespaces
        /// imported, an unqualified name would be ambiguous, and the namespace of the request
        /// decides which overload runs.
        /// </summary>
        suning_api_sdk.BizResponse.CustomTransactionResponse.OrderQueryResponse OrderQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderQueryRequest request, int shopId);
        suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse OrderQuery(suning_api_sdk.BizRequest.CustomCustomRequest.OrderQueryRequest request, int shopId);
        OrdercodeQueryResponse OrdercodeQuery(OrdercodeQueryRequest request, int shopId);
        OrderGetResponse OrderGet(OrderGetRequest request, int shopId);
        /// <summary>
        /// The second OrderGet overload runs when the argument is an orderGetGetRequest, and its
        /// response type is qualified to the custom namespace.
        /// </summary>
        suning_api_sdk.BizResponse.CustomCustomResponse.orderGetGetResponse OrderGet(orderGetGetRequest request, int shopId);
        OrdernoteModifyResponse OrdernoteModify(OrdernoteModifyRequest request, int shopId);
        OrdernoteGetResponse OrdernoteGet(OrdernoteGetRequest request, int shopId);
        OrderdeliveryAddResponse OrderdeliveryAdd(OrderdeliveryAddRequest request, int shopId);
        OrderdeliveryModifyResponse OrderdeliveryModify(OrderdeliveryModifyRequest request, int shopId);
        OrderdelayModifyResponse OrderdelayModify(OrderdelayModifyRequest request, int shopId);
        OrdercountdownQueryResponse OrdercountdownQuery(OrdercountdownQueryRequest request, int shopId);
        LogisticcompanyGetResponse LogisticcompanyGet(LogisticcompanyGetRequest request, int shopId);
        LogisticcompanyQueryResponse LogisticcompanyQuery(LogisticcompanyQueryRequest request, int shopId);
        OrdQueryResponse OrdQuery(OrdQueryRequest request, int shopId);
         /// <summary>
         /// OrdQuery likewise accepts either an OrdQueryRequest or an orderQueryQueryRequest and
         /// returns a different response type for each.
         /// </summary>
         suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse OrdQuery(orderQueryQueryRequest request, int shopId);
       
        UnpaidorderQueryResponse UnpaidorderQuery(UnpaidorderQueryRequest request, int shopId);
        OrderselfdistAddResponse OrderselfdistAdd(OrderselfdistAddRequest request, int shopId);
        /// <summary>
        /// The complaint-handling add and get calls are followed by complaint get and query, and
        /// each of the four has its own request type.
        /// </summary>
        ComphandleAddResponse ComphandleAdd(ComphandleAddRequest request, int shopId);
        ComphandleGetResponse ComphandleGet(ComphandleGetRequest request, int shopId);
        ComplaintGetResponse ComplaintGet(ComplaintGetRequest request, int shopId);
        ComplaintQueryResponse ComplaintQuery(ComplaintQueryRequest request, int shopId);
        SeaOrderDeliveryAddResponse SeaOrderDeliveryAdd(SeaOrderDeliveryAddRequest request, int shopId);
         DecryptGetResponse DecryptGet(DecryptGetRequest request, int shopId);
         EncryptGetResponse EncryptGet(EncryptGetRequest request, int shopId);
    }
}
