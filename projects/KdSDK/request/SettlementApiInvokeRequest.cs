/*
 * Builds a form for request type 1801, the one signed request here without an IPAddress field.
 * Data is URL-encoded as RequestData and signed with AppKey through KdClient.Encrypt, and the
 * signature is URL-encoded as DataSign.
 */
namespace KdSDK.request
{
    using KD.Api;
    using KD.Api.Request;
    using KdSDK.response;
    using System.Collections.Generic;
    using System.Web;

    public class SettlementApiInvokeRequest : IKdRequest<SettlementApiInvokeResponse>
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
            KdDictionary ps = new KdDictionary();
            var requestData = this.Data;
           
            ps.Add("RequestData", HttpUtility.UrlEncode(requestData, System.Text.Encoding.UTF8));
            ps.Add("EBusinessID", this.EBusinessID);
            ps.Add("RequestType", "1801");
            // The signature is taken over the raw Data before URL-encoding.
            string dataSign = KdClient.Encrypt(requestData, this.AppKey, "UTF-8");
            ps.Add("DataSign", HttpUtility.UrlEncode(dataSign, System.Text.Encoding.UTF8));
            ps.Add("DataType", "2");
            return ps;
        }
    }
}
