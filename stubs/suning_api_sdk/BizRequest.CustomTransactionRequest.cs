// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizRequest.CustomTransactionRequest
{
    /// <summary>ComphandleAddRequest</summary>
    public class ComphandleAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleAddResponse>
    {
    }

    /// <summary>ComphandleGetRequest</summary>
    public class ComphandleGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleGetResponse>
    {
    }

    /// <summary>ComplaintGetRequest</summary>
    public class ComplaintGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintGetResponse>
    {
    }

    /// <summary>ComplaintQueryRequest</summary>
    public class ComplaintQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintQueryResponse>
    {
    }

    /// <summary>HistoryorderQueryRequest</summary>
    public class HistoryorderQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.HistoryorderQueryResponse>
    {
    }

    /// <summary>LogisticcompanyGetRequest</summary>
    public class LogisticcompanyGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyGetResponse>
    {
    }

    /// <summary>LogisticcompanyQueryRequest</summary>
    public class LogisticcompanyQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyQueryResponse>
    {
    }

    /// <summary>LogisticsnewsQueryRequest</summary>
    public partial class LogisticsnewsQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticsnewsQueryResponse>
    {
    }

    /// <summary>OrdQueryRequest</summary>
    public class OrdQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdQueryResponse>
    {
    }

    /// <summary>OrderGetRequest</summary>
    public partial class OrderGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderGetResponse>
    {
    }

    /// <summary>OrderQueryRequest</summary>
    public partial class OrderQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderQueryResponse>
    {
    }

    /// <summary>OrdercodeQueryRequest</summary>
    public class OrdercodeQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercodeQueryResponse>
    {
    }

    /// <summary>OrdercountdownQueryRequest</summary>
    public class OrdercountdownQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercountdownQueryResponse>
    {
    }

    /// <summary>OrderdelayModifyRequest</summary>
    public class OrderdelayModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdelayModifyResponse>
    {
    }

    /// <summary>OrderdeliveryAddRequest</summary>
    public partial class OrderdeliveryAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryAddResponse>
    {
    }

    /// <summary>OrderdeliveryModifyRequest</summary>
    public partial class OrderdeliveryModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryModifyResponse>
    {
    }

    /// <summary>OrdernoteGetRequest</summary>
    public partial class OrdernoteGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteGetResponse>
    {
    }

    /// <summary>OrdernoteModifyRequest</summary>
    public partial class OrdernoteModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteModifyResponse>
    {
    }

    /// <summary>OrderselfdistAddRequest</summary>
    public partial class OrderselfdistAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderselfdistAddResponse>
    {
    }

    /// <summary>SeaOrderDeliveryAddRequest</summary>
    public partial class SeaOrderDeliveryAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.SeaOrderDeliveryAddResponse>
    {
    }

    /// <summary>UnpaidorderQueryRequest</summary>
    public class UnpaidorderQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomTransactionResponse.UnpaidorderQueryResponse>
    {
    }
}
