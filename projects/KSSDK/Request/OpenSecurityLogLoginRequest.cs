/*
 * Builds a login security-log call sent by POST. The caller sets six public fields, which are then
 * copied key for key into the string map from GetParameters and the object map from
 * GetParametersForObj. No field is parsed or checked, so both maps hold exactly what was assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSecurityLogLoginRequest : IKSRequest<OpenSecurityLogLoginResponse>
    {
        /// <summary>
        /// 商家openId
        /// </summary>
        public string openId;
        /// <summary>
        /// 商家id
        /// </summary>
        public string sellerId;
        /// <summary>
        /// 登录IP
        /// </summary>
        public string userIp;
        /// <summary>
        /// 登录结果。成功：SUCCESS；失败：FAILURE
        /// </summary>
        public string loginResult;
        /// <summary>
        /// 登录信息
        /// </summary>
        public string loginMessage;
        /// <summary>
        /// 操作发生时间，Unix时间戳，单位：毫秒
        /// </summary>
        public long time;

        public string GetApiName()
        {
            return "/open/security/log/login";
        }

        public string GetMethod()
        {
            return "open.security.log.login";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            // Keys match the field names exactly, and the same six keys appear in both maps.
            parameters.Add("openId", this.openId);
            parameters.Add("sellerId", this.sellerId);
            parameters.Add("userIp", this.userIp);
            parameters.Add("loginResult", this.loginResult);
            parameters.Add("loginMessage", this.loginMessage);
            // time is a long and goes to KSDictionary's Add as it is, with no ToString here.
            parameters.Add("time", this.time);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("openId", this.openId);
            parameters.Add("sellerId", this.sellerId);
            parameters.Add("userIp", this.userIp);
            parameters.Add("loginResult", this.loginResult);
            parameters.Add("loginMessage", this.loginMessage);
            // In the object map time keeps its long type rather than becoming text.
            parameters.Add("time", this.time);
            return parameters;
        }
    }
}
