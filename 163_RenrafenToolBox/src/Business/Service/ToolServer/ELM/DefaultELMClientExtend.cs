using ELMSDK.Common;
using ELMSDK.Util;

namespace Renrafen.ToolBox.Business.Service.ToolServer.ELM
{
    public partial class DefaultELMClientExtend : ELMSDK.ELMClient
    {
        /// <summary>
        /// 重连次数
        /// </summary>
        public int RetryNum { get; set; }


        public string uid { get; set; }
        public string appKey { get; set; }
        public string appSecret { get; set; }
        public string access_token { get; set; }

        public DefaultELMClientExtend(string serverUrl, string appkey, string app_secret, string access_token)
            : base(serverUrl, appkey, app_secret, access_token)
        {
            this.uid = uid;
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.access_token = access_token;
            // Auto-properties start at 0, so this always sets RetryNum to 1 at construction. The
            // assignments above copy each property onto itself, so they have no effect.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        public DefaultELMClientExtend(string serverUrl, string appkey, string app_secret, string access_token, string format)
            : base(serverUrl, appkey, app_secret, access_token)
        {
            this.uid = uid;
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.access_token = access_token;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }


        /// <summary>
        /// Both overloads hide the base methods with "new". A call made through an ELMClient-typed
        /// reference goes to the base version instead.
        /// </summary>
        public new T ExecuteWithRetryTime<T>(IELMRequest<T> request) where T : ELMResponse
        {
            return ExecuteWithRetryTime(request, null);
        }

        public new T ExecuteWithRetryTime<T>(IELMRequest<T> request, string authCode) where T : ELMResponse
        {
            // The authCode argument is ignored. Both overloads forward null and 0 to the
            // three-argument base method.
            return ExecuteWithRetryTime(request, null, 0);
        }
    }
}
