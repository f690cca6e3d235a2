/*
 * Describes the token create call, which exchanges an authorization code together with the app id
 * and secret for a token. All four properties are sent as set.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    public class TokenCreateRequest : IDYXDRequest<TokenCreateResponse>
    {
        /// <summary>
        /// 应用ID 联系技术支持获得
        /// </summary>
        public string app_id { get; set; }

        /// <summary>
        /// 应用秘钥 联系技术支持获得
        /// </summary>
        public string app_secret { get; set; }

        /// <summary>
        ///  授权码返回的 code  
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 固定值 auth_code
        /// </summary>
        public string grant_type { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/token/create";
        }

        public string GetMethod()
        {
            return "token.create";
        }

        /// <summary>
        /// This method does not fill in grant_type, so the caller must set it to auth_code as its
        /// comment says. The value is copied unchanged.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("app_id", app_id);
            dic.Add("app_secret", app_secret);
            dic.Add("code", code);
            dic.Add("grant_type", grant_type);

            return dic;
        }

        #endregion

    }
}
