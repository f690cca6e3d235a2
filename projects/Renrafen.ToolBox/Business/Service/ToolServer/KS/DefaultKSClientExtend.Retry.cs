// The missing half of the partial DefaultKSClientExtend of the first commit: the retrying call that
// ExecuteWithRetryTime(request) and (request, authCode) hand on to.
using KSSDK.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.KS
{
    partial class DefaultKSClientExtend
    {
        /// <summary>
        /// 执行请求：调用出错或没有返回结果时重试，直到调用过 RetryNum 次；最后一次的错误抛给调用方
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="authCode">授权码（客户端构造时已带上 access_token，这里不用）</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetryTime<T>(IKSRequest<T> request, string authCode, int tried) where T : KSResponse
        {
            return ClientRetry.Execute(() => Execute(request), RetryNum, tried, request.GetApiName());
        }
    }
}
