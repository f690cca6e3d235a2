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
            this.appKey = appkey;
            this.appSecret = app_secret;
            this.access_token = access_token;
            // Auto-properties start at 0, so this always sets RetryNum to 1 at construction. The
            // uid assignment above copies the property onto itself, so it has no effect.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        public DefaultELMClientExtend(string serverUrl, string appkey, string app_secret, string access_token, string format)
            : base(serverUrl, appkey, app_secret, access_token)
        {
            this.uid = uid;
            this.appKey = appkey;
            this.appSecret = app_secret;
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
            // The authCode argument is forwarded with 0 to the
            // three-argument base method.
            return ExecuteWithRetryTime(request, authCode, 0);
        }
    }
}
