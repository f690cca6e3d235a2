/*
 * Describes the token refresh call, which exchanges a refresh token together with the app id and
 * secret for a new access token. All four properties are sent as set.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    /// 刷新access_token
    /// /token/refresh
    /// </summary>
    public class TokenRefreshRequest : IDYXDRequest<TokenRefreshResponse>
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
        /// 刷新凭证
        /// </summary>
        public string refresh_token { get; set; }

        /// <summary>
        /// 固定值 refresh_token
        /// </summary>
        public string grant_type { get; set; }
                
        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/token/refresh";
        }

        public string GetMethod()
        {
            return "token.refresh";
        }

        /// <summary>
        /// This method does not fill in grant_type, so the caller must set it to refresh_token as
        /// its comment says. The value is copied unchanged.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("app_id", app_id);
            dic.Add("app_secret", app_secret);
            // Holds the refresh credential from an earlier token response, sent under the same key
            // name as the fixed grant_type value.
            dic.Add("refresh_token", refresh_token);
            dic.Add("grant_type", grant_type);
            

            return dic;
        }

        #endregion
    }
}
