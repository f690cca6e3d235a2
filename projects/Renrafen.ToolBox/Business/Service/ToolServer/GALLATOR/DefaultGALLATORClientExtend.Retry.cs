// The missing half of the partial DefaultGALLATORClientExtend of the first commit: the retrying call that
// ExecuteWithRetryTime(request) and (request, authCode) hand on to, and the single checking call the shop presenter makes.
using ELVIVEL.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.GALLATOR
{
    partial class DefaultGALLATORClientExtend
    {
        /// <summary>
        /// 执行请求：调用出错或没有返回结果时重试，直到调用过 RetryNum 次；最后一次的错误抛给调用方
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="authCode">授权码（客户端构造时已带上 access_token，这里不用）</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetryTime<T>(IMTTHHRequest<T> request, string authCode, int tried) where T : GALLATORResponse
        {
            return ClientRetry.Execute(() => Execute(request), RetryNum, tried, request.GetApiName());
        }

        /// <summary>
        /// 校验权限用的调用：只调用一次，不重试，接口的错误信息原样留在返回结果里
        /// </summary>
        /// <param name="request">请求</param>
        public T ExecuteYZG<T>(IMTTHHRequest<T> request) where T : GALLATORResponse
        {
            return Execute(request);
        }
    }
}
