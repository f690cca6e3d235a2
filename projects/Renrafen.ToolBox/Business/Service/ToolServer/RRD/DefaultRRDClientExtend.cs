/*
 * Extends the RRD SDK client with a session fixed at construction and a retry count, so callers
 * can send requests without passing a session each time. Both constructors store the session and
 * raise RetryNum from its default of 0 to 1. The short ExecuteWithRetryTime overloads then forward
 * to the three-argument form, passing 0 as the last argument.
 */
using Rrd.Api;
using Rrd.Api.Request;
using Rrd.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer.RRD
{
    internal partial class DefaultRRDClientExtend : RrdClient
    {
        /// <summary>
        /// 重试次数
        /// </summary>
        public Int32 RetryNum { set; get; }

        /// <summary>
        /// This is the session used by the one-argument overload, and it is null when the shop had
        /// no Authcode, in which case it is forwarded as is.
        /// </summary>
        public String defaultAuthcode { set; get; }

        internal DefaultRRDClientExtend(String serverUrl, String appKey, string appSecret, string defaultSession) :
            base(serverUrl, appKey, appSecret)
        {
            this.defaultAuthcode = defaultSession;
            // RetryNum is always 0 at this point, so this check always sets it to 1.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        internal DefaultRRDClientExtend(String serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            this.defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        /// <summary>
        /// Delegates to the base three-argument overload with the shop's session (defaultAuthcode) and 0.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IRrdRequest<T> request) where T : RrdResponse
        {
            return this.ExecuteWithRetryTime<T>(request, this.defaultAuthcode, 0);
        }

        /// <summary>
        /// Lets a caller use another session for one request without changing defaultAuthcode.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IRrdRequest<T> request, string authCode) where T : RrdResponse
        {
            return this.ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }
}
