/*
 * Builds a form for request type 8301. The raw Data is URL-encoded as RequestData, and it is also
 * signed with AppKey through KdClient.Encrypt. That signature is URL-encoded as DataSign.
 * EBusinessID and IPAddress pass through as given, and DataType is fixed to "2".
 */
namespace KdSDK.request
{
    using KD.Api;
    using KD.Api.Request;
    using KdSDK.response;
    using System.Collections.Generic;
    using System.Web;

    public class BuyOrderRequest : IKdRequest<BuyOrderResponse>
    {
        public string Data { get; set; }

        public string EBusinessID { get; set; }

        public string AppKey { get; set; }

        public string IPAddress { get; set; }

        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            KdDictionary ps = new KdDictionary();
            var requestData = this.Data;
           
            ps.Add("RequestData", HttpUtility.UrlEncode(requestData, System.Text.Encoding.UTF8));
            ps.Add("EBusinessID", this.EBusinessID);
            ps.Add("RequestType", "8301");
            ps.Add("IPAddress", this.IPAddress);
            // The signature is computed over the raw Data, not the URL-encoded copy, so both
            // values must come from the same string.
            string dataSign = KdClient.Encrypt(requestData, this.AppKey, "UTF-8");
            ps.Add("DataSign", HttpUtility.UrlEncode(dataSign, System.Text.Encoding.UTF8));
            ps.Add("DataType", "2");
            return ps;
        }
    }
}
