// Stand-in for the TMS e-waybill client SDK: the client, posting each request to the marketplace stand-in (<MarketServer.Url>tms/<msg_type>).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SdkSupport;
using TMSSDK.request;

namespace TMSSDK
{
    /// <summary>
    /// Each call posts msg_type, logistic_provider_id and logistics_interface (the request's JSON Content) as a form
    /// and gives back the answer's JSON text.
    /// </summary>
    public static class TMSClient
    {
        public static string QuerySubmit(WaybillSubscriptionQueryRequest request)
        {
            return Submit("TMS_WAYBILL_SUBSCRIPTION_QUERY", request);
        }

        public static string GetSubmit(WaybillGetRequest request)
        {
            return Submit("TMS_WAYBILL_GET", request);
        }

        public static string DiscardSubmit(WaybillDiscardRequest request)
        {
            return Submit("TMS_WAYBILL_DISCARD", request);
        }

        public static object JsonStringToEntity(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        private static string Submit(string msgType, TmsRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "msg_type", msgType },
                { "logistic_provider_id", request.LogisticProviderId ?? string.Empty },
                { "logistics_interface", request.Content ?? string.Empty }
            };
            return FormPost.Post(MarketUrl.Root + "tms/" + msgType, form);
        }
    }
}

namespace TMSSDK.request
{
    /// <summary>
    /// logistics_interface: the call's JSON, and the caller's provider id (token)
    /// </summary>
    public abstract class TmsRequest
    {
        public string LogisticProviderId { get; set; }

        public string Content { get; set; }
    }

    public class WaybillSubscriptionQueryRequest : TmsRequest
    {
    }

    public class WaybillGetRequest : TmsRequest
    {
    }

    public class WaybillDiscardRequest : TmsRequest
    {
    }
}

namespace TMSSDK.response
{
    using System.Collections.Generic;

    public abstract class TmsResponse
    {
        public bool Success { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMsg { get; set; }
    }

    public class WaybillSubscriptionQueryResponse : TmsResponse
    {
        public List<WaybillApplySubscriptionInfo> WaybillApplySubscriptionCols { get; set; }
    }

    /// <summary>
    /// One courier's subscription: its type and branch accounts
    /// </summary>
    public class WaybillApplySubscriptionInfo
    {
        public string CpCode { get; set; }

        public int CpType { get; set; }

        public List<WaybillBranchAccount> BranchAccountCols { get; set; }
    }

    /// <summary>
    /// A branch account: its branch, the numbers left and its shipping addresses
    /// </summary>
    public class WaybillBranchAccount
    {
        public string BranchCode { get; set; }

        public string BranchName { get; set; }

        public long Quantity { get; set; }

        public List<AddressDto> ShippAddressCols { get; set; }
    }

    public class AddressDto
    {
        public string Province { get; set; }

        public string City { get; set; }

        public string District { get; set; }

        public string Detail { get; set; }
    }

    public class WaybillGetResponse : TmsResponse
    {
        public List<WaybillCloudPrintResponse> WaybillCloudPrintResponseList { get; set; }
    }

    /// <summary>
    /// A number handed out: the order it is for, the number and its print data (JSON text)
    /// </summary>
    public class WaybillCloudPrintResponse
    {
        public string ObjectId { get; set; }

        public string WaybillCode { get; set; }

        public string PrintData { get; set; }
    }

    public class WaybillDiscardResponse : TmsResponse
    {
        public bool DiscardResult { get; set; }
    }
}
