/*
 * Maps the token-creation reply. The wrapper object holds the access token, the refresh token, and
 * expires_in, the token's lifetime in seconds.
 */
using Newtonsoft.Json.Linq;

namespace OBLALIA.Response
{
    /// <summary>
    /// 通过授权码获取访问令牌<see cref="OBLALIA.Response.PddPopAuthTokenCreateResponse"/>
    /// </summary>
    public partial class PddPopAuthTokenCreateResponse : PDDResponse
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("pdd_pop_auth_token_create_response")]
        public PddPopAuthTokenCreateData pdd_pop_auth_token_create_response
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 数据
    /// </summary>
    public class PddPopAuthTokenCreateData
    {
        /// <summary>
        /// 访问令牌有效期，单位：秒
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("expires_in")]
        public string expires_in
        {
            // expires_in is declared as a string, so a JSON number arrives as its text. It must be
            // parsed before it can be added to a time to find the expiry.
            get;
            set;
        }
        /// <summary>
        /// 授权令牌
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("access_token")]
        public string access_token
        {
            get;
            set;
        }
        /// <summary>
        /// 刷新令牌
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("refresh_token")]
        public string refresh_token
        {
            get;
            set;
        }
    }
}
