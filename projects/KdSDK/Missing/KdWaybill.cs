// the e-waybill number request and cancel of the courier service, used by part 140's KdnWaybillCodeGetPresenter and CancelLogiscticsNoPresenter.
namespace KD.Api.Request
{
    using System.Collections.Generic;
    using System.Web;
    using KD.Api.Response;

    /// <summary>
    /// 电子面单取号（RequestType 1007）：Data 为订单、收寄件人与快递账号的 JSON，用 AppKey 签名
    /// </summary>
    public class KdWaybillGetRequest : IKdRequest<KdWaybillGetResponse>
    {
        public string Data { get; set; }

        public string EBusinessID { get; set; }

        public string AppKey { get; set; }

        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            return KdWaybillForm.Build(this.Data, "1007", this.EBusinessID, this.AppKey);
        }
    }

    internal static class KdWaybillForm
    {
        /// <summary>
        /// RequestData、EBusinessID、RequestType、DataSign、DataType=2（JSON）
        /// </summary>
        public static IDictionary<string, string> Build(string data, string requestType, string eBusinessID, string appKey)
        {
            KdDictionary ps = new KdDictionary();
            ps.Add("RequestData", HttpUtility.UrlEncode(data, System.Text.Encoding.UTF8));
            ps.Add("EBusinessID", eBusinessID);
            ps.Add("RequestType", requestType);
            ps.Add("DataSign", HttpUtility.UrlEncode(KdClient.Encrypt(data, appKey, "UTF-8"), System.Text.Encoding.UTF8));
            ps.Add("DataType", "2");
            return ps;
        }
    }
}

namespace KD.Api.Response
{
    /// <summary>
    /// 取号结果：成功时 Order 带回面单号与分拣信息，失败时 Reason 为原因
    /// </summary>
    public class KdWaybillGetResponse : KdResponse
    {
        public bool Success { get; set; }

        public string ResultCode { get; set; }

        public string Reason { get; set; }

        public Order Order { get; set; }
    }

    /// <summary>
    /// 面单：单号、大头笔、集包地、始发与目的网点
    /// </summary>
    public class Order
    {
        public string OrderCode { get; set; }

        public string ShipperCode { get; set; }

        public string LogisticCode { get; set; }

        public string MarkDestination { get; set; }

        public string DestinatioCode { get; set; }

        public string DestinatioName { get; set; }

        public string PackageCode { get; set; }

        public string PackageName { get; set; }

        public string OriginCode { get; set; }

        public string OriginName { get; set; }
    }
}

namespace KdSDK.request
{
    using System.Collections.Generic;
    using KD.Api.Request;
    using KdSDK.response;

    /// <summary>
    /// 电子面单取消（RequestType 1147）：Data 为快递公司、订单号、面单号与快递账号的 JSON
    /// </summary>
    public class KdWaybillCancelRequest : IKdRequest<KdWaybillCancelResponse>
    {
        public string Data { get; set; }

        public string EBusinessID { get; set; }

        public string AppKey { get; set; }

        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            return KdWaybillForm.Build(this.Data, "1147", this.EBusinessID, this.AppKey);
        }
    }
}

namespace KdSDK.response
{
    using KD.Api.Response;

    /// <summary>
    /// 取消结果：失败时 Reason 为原因
    /// </summary>
    public class KdWaybillCancelResponse : KdResponse
    {
        public bool Success { get; set; }

        public string ResultCode { get; set; }

        public string Reason { get; set; }
    }
}
