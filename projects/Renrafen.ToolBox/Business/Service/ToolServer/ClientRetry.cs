// The retry loop shared by the missing halves (*.Retry.cs) of the first commit's partial platform clients
// (DYXDCJDD, ELM, GALLATOR, KS, MELLEDOR, MT, PELRENIX), whose ExecuteWithRetryTime overloads hand on to it.
using System;
using System.Threading;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    internal static class ClientRetry
    {
        /// <summary>
        /// 执行调用：出错或没有返回结果时重试，直到共调用过 retryNum 次（已调用过 tried 次）；最后一次的错误抛给调用方
        /// </summary>
        public static T Execute<T>(Func<T> call, int retryNum, int tried, string apiName) where T : class
        {
            for (; ; tried++)
            {
                T rsp = null;
                try
                {
                    rsp = call();
                }
                catch (Exception ex)
                {
                    if (tried + 1 >= Math.Max(1, retryNum))
                    {
                        throw;
                    }
                    Log.WriteLog("接口" + apiName + "调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                }
                if (rsp != null || tried + 1 >= Math.Max(1, retryNum))
                {
                    return rsp;
                }
                Thread.Sleep(500);
            }
        }
    }
}
