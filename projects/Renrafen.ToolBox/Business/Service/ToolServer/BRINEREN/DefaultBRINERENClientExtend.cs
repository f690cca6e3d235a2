/*
 * Wraps the BRINEREN API client so that it carries a retry count starting at 1. It also exposes a
 * one-argument execute call that forwards to a two-argument overload, passing 0 as the second
 * value.
 */
using BRINEREN.Api;
using BRINEREN.Api.Request;
using BRINEREN.Api.Response;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BRINEREN
{
    /// <summary>
    /// HSQ客户端扩展
    /// </summary>
    internal partial class DefaultBRINERENClientExtend : BrinerenClient
    {
        #region 属性
        public int RetryNum { get; set; }
        #endregion

        #region 构造函数
        internal DefaultBRINERENClientExtend(string serverUrl, string appKey, string appSecret)
            : base(serverUrl, appKey, appSecret)
        {
            // RetryNum has no initializer, so it is 0 here and this check always sets it to 1;
            // callers can change it after construction.
            if (!(RetryNum > 0))
            {
                RetryNum = 1;
            }
        }

        internal DefaultBRINERENClientExtend(string serverUrl, string appKey, string appSecret, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            if (!(RetryNum > 0))
            {
                RetryNum = 1;
            }
        }
        #endregion

        #region 方法
        public T ExecuteWithRetryTime<T>(IBrinerenRequest<T> request) where T : BrinerenResponse
        {
            return ExecuteWithRetryTime<T>(request, 0);
        }
        #endregion
    }
}
