// the courier account registration request and its answer, used by the shell's and part 140's KdnRegPresenter.
namespace KdSDK.request
{
    using KD.Api;
    using KD.Api.Request;
    using KdSDK.response;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// 快递鸟账号注册：Data 为会员信息（MemberCode、Name、Mobile、SiteUrl、JoinTime）的 JSON，用 AppKey 签名
    /// </summary>
    public class KdNiaoRegRequest : IKdRequest<KdNiaoRegResponse>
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
            string dataSign = KdClient.Encrypt(requestData, this.AppKey, "UTF-8");
            ps.Add("DataSign", HttpUtility.UrlEncode(dataSign, System.Text.Encoding.UTF8));
            ps.Add("DataType", "2");
            return ps;
        }
    }
}

namespace KdSDK.response
{
    using KD.Api.Response;

    /// <summary>
    /// 注册结果：成功时带回注册用户的 EBusinessID 与 AppKey，失败时 Reason 为原因
    /// </summary>
    public class KdNiaoRegResponse : KdResponse
    {
        public bool Success { get; set; }

        public string EBusinessID { get; set; }

        public string AppKey { get; set; }

        public string Reason { get; set; }
    }
}
