// The missing half of the partial DefaultPelrenixClientExtend of the first commit: the retrying call that
// ExecuteWithRetryTime(request) hands on to.
using Pelrenix.Api.Request;
using Pelrenix.Api.Response;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PELRENIX
{
    partial class DefaultPelrenixClientExtend
    {
        /// <summary>
        /// 执行请求：调用出错或没有返回结果时重试，直到调用过 RetryNum 次；最后一次的错误抛给调用方
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetryTime<T>(IPelrenixRequest<T> request, int tried) where T : PelrenixResponse
        {
            return ClientRetry.Execute(() => Execute(request), RetryNum, tried, request.GetApiName());
        }
    }
}
