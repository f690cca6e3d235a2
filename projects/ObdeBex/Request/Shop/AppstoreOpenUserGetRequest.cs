/*
 * Names the API that looks up the merchant behind a session token, together with its version.
 * GetBusinessParams builds the parameters sent with the request: any extra BusinessParams first,
 * then user_token.
 */
using System.Collections.Generic;
using ObdeBex.Response.Shop;

namespace ObdeBex.Request.Shop
{
    /// <summary>
    /// 已淘汰二方应用-店铺独立版用拉取商家授权店铺信息接口（应用-店铺独立版），用于查询该会话属于那一个商家，返回商家信息主要包括：kdtId，手机号码等接口
    /// </summary>
    public class AppstoreOpenUserGetRequest : BaseRequest<AppstoreOpenUserGetResponse>
    {
        /// <summary>
        /// 会话令牌
        /// </summary>
        public string user_token { get; set; }

        public override string GetApiName()
        {
            return "garrerix.appstore.open.user.get/1.0.0";
        }

        public override string GetApiVsersion()
        {
            return "1.0.0";
        }

        public override void Validate()
        {

        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary dic = new MDictionary();

            // Unlike the batch encrypt request, extra params go in before the named field here.
            if (this.BusinessParams != null)
            {
                dic.AddAll(this.BusinessParams);
            }
            // Added after BusinessParams, so if both hold user_token, MDictionary.Add decides
            // which value is kept.
            dic.Add("user_token", this.user_token);
            return dic;
        }
    }
}
