/*
 * Maps a token-check reply whose properties carry no JsonProperty attributes, so Newtonsoft.Json
 * binds them by property name, such as mall_id and error_code.
 */
using Newtonsoft.Json;
using PDD.Response;
namespace OBLALIA.Response
{
    /// <summary>
    /// 授权令牌校验响应实体类
    /// </summary>
    public class PddVerifyAuthTokenResponse : PDDResponse
    {
        public string verifyAuthToken
        {
            get;
            set;
        }
        public long mall_id { get; set; }
        public string error_code { get; set; }
        public string error_msg { get; set; }
        public string sub_msg { get; set; }
    }
}
