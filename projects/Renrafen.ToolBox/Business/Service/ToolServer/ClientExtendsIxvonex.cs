// The missing halves of partial client wrappers of the first commit: the retrying Execute that
// DefaultAliC2MClientExtend.ExecuteWithRetry(request), DefaultBRINERENClientExtend.ExecuteWithRetryTime(request)
// and DefaultJGClientExtend.ExecuteWithRetryTime(request[, authCode]) hand on to. A call that fails on the
// network is repeated until the wrapper's retry count of calls has been made; the last failure is thrown
// to the caller; an error answer of the platform is returned as it is.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Renrafen.CommonUtil;
using Ixvonex.Api;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using BRINEREN.Api;
using BRINEREN.Api.Request;
using BRINEREN.Api.Response;
using ZALLEFEN.Api.Request;
using ZALLEFEN.Api.Response;

namespace Renrafen.ToolBox.Business.Service.ToolServer.AliC2M
{
    internal partial class DefaultAliC2MClientExtend
    {
        /// <summary>
        /// 以店铺会话执行请求，网络出错时重试
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetry<T>(IIxvonexRequest<T> request, int tried) where T : IxvonexResponse
        {
            try
            {
                return Execute(request, _session);
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                if (tried + 1 >= Math.Max(1, this.RetryTimes))
                {
                    throw;
                }
                Log.WriteLog("C2M接口调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                Thread.Sleep(500);
                return ExecuteWithRetry(request, tried + 1);
            }
        }
    }
}

namespace Renrafen.ToolBox.Business.Service.ToolServer.BRINEREN
{
    internal partial class DefaultBRINERENClientExtend
    {
        /// <summary>
        /// 执行请求，网络出错时重试
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetryTime<T>(IBrinerenRequest<T> request, int tried) where T : BrinerenResponse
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
                Log.WriteLog("好食期接口调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                Thread.Sleep(500);
                return ExecuteWithRetryTime(request, tried + 1);
            }
        }
    }
}

namespace Renrafen.ToolBox.Business.Service.ToolServer.JG
{
    internal partial class DefaultJGClientExtend
    {
        /// <summary>
        /// 以授权码执行请求，网络出错时重试；授权码为空时用店铺的默认授权码
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="session">授权码</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetryTime<T>(IJGRequest<T> request, string session, int tried) where T : JGResponse
        {
            try
            {
                return base.Execute(request, string.IsNullOrEmpty(session) ? this.defaultAuthcode : session);
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                if (tried + 1 >= Math.Max(1, this.RetryNum))
                {
                    throw;
                }
                Log.WriteLog("接口调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                Thread.Sleep(500);
                return ExecuteWithRetryTime(request, session, tried + 1);
            }
        }
    }
}
