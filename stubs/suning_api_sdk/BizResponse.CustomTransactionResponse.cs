// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizResponse.CustomTransactionResponse
{
    /// <summary>ComphandleAddResponse</summary>
    public class ComphandleAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ComphandleGetResponse</summary>
    public class ComphandleGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ComplaintGetResponse</summary>
    public class ComplaintGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ComplaintQueryResponse</summary>
    public class ComplaintQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>HistoryorderQueryResponse</summary>
    public class HistoryorderQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>LogisticcompanyGetResponse</summary>
    public class LogisticcompanyGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>LogisticcompanyQueryResponse</summary>
    public class LogisticcompanyQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>LogisticsnewsQueryResponse</summary>
    public partial class LogisticsnewsQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrdQueryResponse</summary>
    public class OrdQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrderGetResponse</summary>
    public partial class OrderGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrderQueryResponse</summary>
    public partial class OrderQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrdercodeQueryResponse</summary>
    public class OrdercodeQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrdercountdownQueryResponse</summary>
    public class OrdercountdownQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrderdelayModifyResponse</summary>
    public class OrderdelayModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrderdeliveryAddResponse</summary>
    public class OrderdeliveryAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrderdeliveryModifyResponse</summary>
    public class OrderdeliveryModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrdernoteGetResponse</summary>
    public partial class OrdernoteGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrdernoteModifyResponse</summary>
    public class OrdernoteModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>OrderselfdistAddResponse</summary>
    public class OrderselfdistAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>SeaOrderDeliveryAddResponse</summary>
    public class SeaOrderDeliveryAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>UnpaidorderQueryResponse</summary>
    public class UnpaidorderQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }
}
