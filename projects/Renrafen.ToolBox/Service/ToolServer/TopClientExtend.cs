// The missing half of the partial DefaultTopClientExtend of the first commit: the retrying Execute
// that ExecuteWithRetry(request[, session]) hands on to. A call that fails on the network is
// repeated up to RetryTimes; an error answer is returned after OperateError put the shell's own
// text for the code into SubErrMsg.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    internal partial class DefaultTopClientExtend
    {
        private T ExecuteWithRetry<T>(Top.Api.ITopRequest<T> request, string session, int tried) where T : Top.Api.TopResponse
        {
            try
            {
                T response = base.Execute(request, string.IsNullOrEmpty(session) ? this.DefaultSession : session);
                OperateError(response);
                return response;
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                if (tried + 1 >= Math.Max(1, this.RetryTimes))
                {
                    throw;
                }
                Log.WriteLog("淘宝接口调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                Thread.Sleep(500);
                return ExecuteWithRetry(request, session, tried + 1);
            }
        }
    }
}
