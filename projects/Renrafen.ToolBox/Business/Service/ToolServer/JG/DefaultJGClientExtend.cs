/*
 * Wraps JGClient with a per-shop default session string and a retry count, and exposes overloads
 * that forward requests to ExecuteWithRetryTime with extra arguments.
 */
using ZALLEFEN;
using ZALLEFEN.Api.Request;
using ZALLEFEN.Api;
using ZALLEFEN.Common;
using ZALLEFEN.Api.Response;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer.JG
{
    internal partial class DefaultJGClientExtend : JGClient
    { 
        /// <summary>
        /// 重试次数
        /// </summary>
        public int RetryNum { get; set; }
        public string defaultAuthcode{get;set;}

        internal DefaultJGClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
                defaultAuthcode = defaultSession;   
            // RetryNum starts at 0 on a new object, so this always makes it 1.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        internal DefaultJGClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret)
        {
             // Same setup as the other constructor.
             defaultAuthcode = defaultSession;   
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        public T ExecuteWithRetryTime<T>(IJGRequest<T> request) where T : JGResponse
        {
            // Forwards with a null second argument and 0 as the third.
            return ExecuteWithRetryTime<T>(request, null, 0);
        }

        public T ExecuteWithRetryTime<T>(IJGRequest<T> request, string authCode) where T : JGResponse
        {
            return ExecuteWithRetryTime<T>(request, null, 0);
        }
    }
}
