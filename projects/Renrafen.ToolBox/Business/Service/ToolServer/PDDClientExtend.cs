// The missing half of the partial DefaultPDDClientExtend of the first commit: the retrying Execute that
// ExecuteWithRetryTime(request) hands on to. A call that fails on the network is repeated until
// RetryNum calls have been made; the last failure is thrown to the caller.
using System;
using System.IO;
using System.Net;
using System.Threading;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PDD
{
    internal partial class DefaultPDDClientExtend
    {
        /// <summary>
        /// 执行请求，网络出错时重试
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetryTime<T>(IPDDRequest<T> request, int tried) where T : PDDResponse
        {
            try
            {
                return base.Execute(request);
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                if (tried + 1 >= Math.Max(1, this.RetryNum))
                {
                    throw;
                }
                Log.WriteLog("拼多多接口调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                Thread.Sleep(500);
                return ExecuteWithRetryTime(request, tried + 1);
            }
        }
    }
}
