// The missing half of DefaultMTClientExtend of the first commit: the retrying call that ExecuteWithRetryTime(request)
// and (request, authCode) hand on to; it sends the client's own session when no other is given.
using RALVENIX.Api.Request;
using RALVENIX.Api.Response;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MT
{
    partial class DefaultMTClientExtend
    {
        /// <summary>
        /// 执行请求：调用出错或没有返回结果时重试，直到调用过 RetryNum 次；最后一次的错误抛给调用方
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="authCode">会话码，为空时用本客户端的 defaultAuthcode</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetryTime<T>(IMTRequest<T> request, string authCode, int tried) where T : MTResponse
        {
            string session = string.IsNullOrEmpty(authCode) ? this.defaultAuthcode : authCode;
            return ClientRetry.Execute(() => Execute(request, session), RetryNum, tried, request.GetApiName());
        }
    }
}
