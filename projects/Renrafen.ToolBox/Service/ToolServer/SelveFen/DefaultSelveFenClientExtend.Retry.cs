// The missing half of the partial DefaultSelveFenClientExtend of the first commit: the retrying Execute that
// ExecuteWithRetryTime(request) hands on to. A null authCode sends the client's defaultAuthcode; a call that
// fails on the network is repeated until RetryNum calls have been made, the last failure is thrown to the caller.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.ToolServer.SelveFen
{
    partial class DefaultSelveFenClientExtend
    {
        /// <summary>
        /// 执行请求，网络出错时重试
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="authCode">授权码，为空时用默认授权码</param>
        /// <param name="tried">已经调用过的次数</param>
        public T ExecuteWithRetryTime<T>(PelleVio.IRequest<T> request, string authCode, int tried) where T : PelleVio.VResponse
        {
            string session = authCode ?? this.defaultAuthcode;
            try
            {
                return base.Execute(request, session);
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                if (tried + 1 >= Math.Max(1, this.RetryNum))
                {
                    throw;
                }
                Log.WriteLog("微店接口调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                Thread.Sleep(500);
                return ExecuteWithRetryTime(request, authCode, tried + 1);
            }
        }
    }
}
