// Missing member of the BELTETRA API client (part 225): the retrying execute that the shell's DefaultBELTETRAClientExtend calls.
using BELTETRA.Api.Request;
using BELTETRA.Api.Response;

namespace BELTETRA.Api
{
    public partial class BeltetraClient
    {
        /// <summary>
        /// 最多重试次数（不含第一次）
        /// </summary>
        private const int MaxRetryTime = 2;

        /// <summary>
        /// 执行请求；发送失败或应答为空（解析结果为 null）时重试，最多重试 MaxRetryTime 次
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="retryTime">已重试的次数</param>
        public T ExecuteWithRetryTime<T>(IBeltetraRequest<T> request, int retryTime) where T : BeltetraResponse
        {
            T rsp = Execute(request);
            if (rsp == null && retryTime < MaxRetryTime)
            {
                return ExecuteWithRetryTime(request, retryTime + 1);
            }
            return rsp;
        }
    }
}
