/*
 * Extends the SDK's DefaultSuningClient so that failed requests are retried instead of throwing.
 * The constructor fixes the response format to XML and sets RetryTimes. The public
 * ExecuteWithRetry starts a private recursive overload at zero retries. That overload calls the
 * base Execute, logs any exception, pauses and recurses until RetryTimes is reached, then returns
 * default(T).
 */
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;
using suning_api_sdk;
using suning_api_sdk.BizRequest;
using suning_api_sdk.BizResponse;
using System;
using System.Threading;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
    /// <summary>
    /// 自定义苏宁API客户端（扩展连接失败时的重试次数）
    /// </summary>
    internal class DefaultSuningClientExtend : DefaultSuningClient
    {
        internal DefaultSuningClientExtend(string serverUrl, string appKey, string appSecret, string token)
            : base(serverUrl, appKey, appSecret, RespFormat.XML, token)
        {
            // A default of 3 allows up to four attempts per call: one initial attempt plus three
            // retries.
            RetryTimes = 3;
        }

        /// <summary>
        /// 请求失败时重试的次数
        /// </summary>
        public int RetryTimes { get; set; }

        /// <summary>
        /// 请求API，并处理失败时重试
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T ExecuteWithRetry<T>(ISuningRequest<T> request) where T : ISuningResponse
        {
            return ExecuteWithRetry(request, 0);
        }

        /// <summary>
        /// 请求API，并处理失败时重试
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="retryNum">已重试次数</param>
        /// <returns></returns>
        private T ExecuteWithRetry<T>(ISuningRequest<T> request, int retryNum) where T : ISuningResponse
        {
            ISuningResponse response = null;
            try
            {
                response = Execute(request);

                // A null result is turned into an exception so it is logged and retried like a
                // transport failure.
                if (response == null)
                    throw new Exception("调用苏宁API失败");
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                if (retryNum < RetryTimes)
                {
                    // Waits 1001 ms between attempts; a call that always fails sleeps about 3
                    // seconds before returning default(T).
                    Thread.Sleep(1000 + 1);
                    return ExecuteWithRetry(request, retryNum + 1);
                }
                else
                    return default(T);
            }

            if (response == null)
                return default(T);

            try
            {
                // If the response is not of type T the cast throws, and the exception is logged
                // and turned into default(T).
                return (T)response;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return default(T);
        }
    }
}
