using DangDangSDK;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer.DD
{
    partial class DefaultDDClientExtend : DefaultClient
    {
        /// <summary>
        /// 重试次数
        /// </summary>
        public int RetryNum { get; set; }
        /// <summary>
        /// 默认授权码
        /// </summary>
        public string defaultAuthcode { get; set; }

        /// <summary>
        /// RetryNum always starts at 0 in a new object, so both constructors set it to 1.
        /// </summary>
        internal DefaultDDClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            this.defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        internal DefaultDDClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            this.defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        /// <summary>
        /// 请求带重试次数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T ExecuteWithRetryTime<T>(IRequest<T> request) where T : MResponse
        {
            // Passes a null auth code and 0 to the three-argument overload.
            return this.ExecuteWithRetryTime(request, null, 0);
        }

        /// <summary>
        /// 请求带重试次数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="authCode"></param>
        /// <returns></returns>
        public T ExecuteWithRetryTime<T>(IRequest<T> request, string authCode) where T : MResponse
        {
            // The authCode argument is forwarded to the three-argument overload.
            return this.ExecuteWithRetryTime(request, authCode, 0);
        }

    }
}
