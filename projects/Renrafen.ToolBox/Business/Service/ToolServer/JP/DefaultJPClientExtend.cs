/*
 * Wraps DefaultClient with a retry count and a held session string, and adds short
 * ExecuteWithRetryTime overloads that forward to the three-argument form with a null auth code and
 * 0.
 */
using CaldeRel;

namespace Renrafen.ToolBox.Business.Service.ToolServer.JP
{
    /// <summary>
    /// 默认卷皮客户端扩展
    /// </summary>
    internal partial class DefaultJPClientExtend :  DefaultClient
    {

        /// <summary>
        /// 重试次数
        /// </summary>
        public int RetryNum { get; set; }
        /// <summary>
        /// Receives the defaultSession argument of either constructor.
        /// </summary>
        public string defaultAuthcode { get; set; }

        internal DefaultJPClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            defaultAuthcode = defaultSession;
            // No initializer sets RetryNum, so it is still 0 here and each constructor sets it to
            // 1.
            if (!(RetryNum > 0))
            {
                RetryNum = 1;
            }
        }

        internal DefaultJPClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            defaultAuthcode = defaultSession;
            if (!(RetryNum > 0))
            {
                RetryNum = 1;
            }
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request)
                            where T : MResponse
        {
            return this.ExecuteWithRetryTime<T>(request, null, 0);
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request, string authCode)
                                      where T : MResponse
        {
            return this.ExecuteWithRetryTime<T>(request, null, 0);
        }

    }
}
