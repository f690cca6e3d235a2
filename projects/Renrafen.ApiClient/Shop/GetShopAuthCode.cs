// Client of the vendor's shop-authorization server (exchanges the verification code a user copied after authorizing a shop for its authorization code), written from the shell's callers; the server itself is not rebuilt.
using System.Collections.Generic;
using Renrafen.ApiClient.Response.Shop;

namespace Renrafen.ApiClient.Request.Shop
{
    /// <summary>
    /// 以授权验证码换取网店授权码：表单 POST 到 {domain}/Shop/GetShopAuthCode，应答为 JSON
    /// </summary>
    public class GetShopAuthCodeRequest
    {
        private string _domainName;

        public GetShopAuthCodeRequest(string domainName)
        {
            _domainName = domainName;
        }

        /// <summary>
        /// 授权验证码（用户授权后复制得到）
        /// </summary>
        public string GetCode { get; set; }

        /// <summary>
        /// 网店所属平台的系统ID
        /// </summary>
        public int SysId { get; set; }

        public GetShopAuthCodeResponse GetResponse()
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["GetCode"] = this.GetCode;
            parms["SysId"] = this.SysId.ToString();
            string text = string.Empty;
            GetShopAuthCodeResponse response;
            try
            {
                text = ApiInvoker.Post(ApiInvoker.GetUrl(_domainName, "Shop/GetShopAuthCode"), parms);
                if (text.StartsWith(ApiInvoker.ErrorPrefix))
                {
                    response = BaseResponse.Error<GetShopAuthCodeResponse>("1", text.Substring(ApiInvoker.ErrorPrefix.Length));
                }
                else
                {
                    response = Newtonsoft.Json.JsonConvert.DeserializeObject<GetShopAuthCodeResponse>(text)
                        ?? BaseResponse.Error<GetShopAuthCodeResponse>("1", "服务器没有返回数据");
                }
            }
            catch (System.Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取网店授权码失败", ex);
                response = BaseResponse.Error<GetShopAuthCodeResponse>("1", ex.Message);
            }
            response.Body = text;
            return response;
        }
    }
}

namespace Renrafen.ApiClient.Response.Shop
{
    /// <summary>
    /// 换取网店授权码的应答
    /// </summary>
    public class GetShopAuthCodeResponse : BaseResponse
    {
        /// <summary>
        /// 网店授权码
        /// </summary>
        public string AuthCode { get; set; }

        /// <summary>
        /// 服务器应答的原文
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Body { get; set; }
    }
}
