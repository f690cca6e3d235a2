/*
 * Extends the MELLEDOR client so service code can read back the app key, secret and access token
 * it was built with, and run requests through a retry wrapper whose attempt count defaults to 1.
 */
using JALDATRO;
using JALDATRO.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MELLEDOR
{
    internal partial class DefaultMELLEDORClientExtend : MELLEDORClient
    {
        public int RetryNum { get; set; }
        public string defaultAuthcode { get; set; }
        public string appKey { get; set; }
        public string appSecret { get; set; }
        public string access_token { get; set; }

        internal DefaultMELLEDORClientExtend(string serverUrl, string appKey, string appSecret, string access_token)
            : base(serverUrl, appKey, appSecret, access_token)
        {
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.access_token = access_token;
            // RetryNum is still 0 when each constructor body runs, so it becomes 1; callers can
            // raise it afterwards.
            if (this.RetryNum <= 0)
            {
                this.RetryNum = 1;
            }
        }

        internal DefaultMELLEDORClientExtend(string serverUrl, string appKey, string appSecret, string access_token, string format)
            : base(serverUrl, appKey, appSecret, access_token, format)
        {
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.access_token = access_token;
            if (this.RetryNum <= 0)
            {
                this.RetryNum = 1;
            }
        }

        public T ExecuteWithRetryTime<T>(IDYXDRequest<T> request) where T : MELLEDORResponse
        {
            // Forwards with a null auth code, so both single-request overloads share one path.
            return ExecuteWithRetryTime<T>(request, null);
        }

        /// <summary>
        /// The authCode argument is passed on. Both overloads end in the same call with the auth code and 0.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IDYXDRequest<T> request, string authCode)
             where T : MELLEDORResponse
        {
            return ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }
}
