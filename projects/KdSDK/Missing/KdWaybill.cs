// the e-waybill number request and cancel of the courier service, used by part 140's KdnWaybillCodeGetPresenter and CancelLogiscticsNoPresenter.
namespace KD.Api.Request
{
    using System.Collections.Generic;
    using System.Web;
    using KD.Api.Response;

    /// <summary>
    /// 以 Data（JSON）为内容的请求：RequestData、EBusinessID、RequestType、DataSign = Encrypt(Data, AppKey)、DataType=2
    /// </summary>
    public abstract class KdDataRequest<T> : IKdRequest<T> where T : KdResponse
    {
        public string Data { get; set; }

        public string EBusinessID { get; set; }

        public string AppKey { get; set; }

        /// <summary>
        /// 接口编码（不用时为 null）
        /// </summary>
        protected abstract string RequestType { get; }

        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            KdDictionary ps = new KdDictionary();
            ps.Add("RequestData", HttpUtility.UrlEncode(this.Data, System.Text.Encoding.UTF8));
            ps.Add("EBusinessID", this.EBusinessID);
            ps.Add("RequestType", this.RequestType);
            ps.Add("DataSign", HttpUtility.UrlEncode(KdClient.Encrypt(this.Data, this.AppKey, "UTF-8"), System.Text.Encoding.UTF8));
            ps.Add("DataType", "2");
            return ps;
        }
    }

    /// <summary>
    /// 电子面单取号（RequestType 1007）：Data 为订单、收寄件人与快递账号的 JSON，用 AppKey 签名
    /// </summary>
    public class KdWaybillGetRequest : KdDataRequest<KdWaybillGetResponse>
    {
        protected override string RequestType
        {
            get { return "1007"; }
        }
    }
}

namespace KD.Api.Response
{
    /// <summary>
    /// 结果：Success、ResultCode，失败时 Reason 为原因
    /// </summary>
    public abstract class KdResultResponse : KdResponse
    {
        public bool Success { get; set; }

        public string ResultCode { get; set; }

        public string Reason { get; set; }
    }

    /// <summary>
    /// 取号结果：成功时 Order 带回面单号与分拣信息
    /// </summary>
    public class KdWaybillGetResponse : KdResultResponse
    {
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
    using KD.Api.Request;
    using KdSDK.response;

    /// <summary>
    /// 电子面单取消（RequestType 1147）：Data 为快递公司、订单号、面单号与快递账号的 JSON
    /// </summary>
    public class KdWaybillCancelRequest : KdDataRequest<KdWaybillCancelResponse>
    {
        protected override string RequestType
        {
            get { return "1147"; }
        }
    }
}

namespace KdSDK.response
{
    using KD.Api.Response;

    public class KdWaybillCancelResponse : KdResultResponse
    {
    }
}
