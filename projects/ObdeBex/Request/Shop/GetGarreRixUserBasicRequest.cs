/*
 * Builds the request for one user's basic information, identified by YzOpenId and sent under the
 * key yz_open_id alongside any extra business parameters.
 */
namespace ObdeBex.Request.Shop
{
    using System.Collections.Generic;
    using ObdeBex.Response.Shop;

    /// <summary>
    /// 获取有赞用户基本信息
    /// https://uicdocs.youzanyun.com/page/SERVERDOCSAPI-API-4FA9DFB2.html
    /// </summary>
    public class GetGarreRixUserBasicRequest : BaseRequest<GetGarreRixUserBasicResponse>
    {
        /// <summary>
        /// 用户的标识，通过新版oauth2授权接口返回的yz_open_id，该参数为必须参数，原来的kdt_id和user_id在消息推送中不再提供。
        /// </summary>
        public string YzOpenId { get; set; }

        public override string GetApiName()
        {
            return "garrerix.user.basic.get/3.0.1";
        }

        public override string GetApiVsersion()
        {
            return "4.0";
        }

        public override void Validate()
        {
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary parameters = new MDictionary();
            if (this.BusinessParams != null)
            {
                parameters.AddAll(this.BusinessParams);
            }
            // Added after the extra parameters, the reverse of the batch decryption request's
            // order; the value goes in as is, since Validate has an empty body and checks nothing.
            parameters.Add("yz_open_id", this.YzOpenId);
            return parameters;
        }
    }
}
