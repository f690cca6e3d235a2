// The missing halves of partial client wrappers of the first commit: the retrying Execute that
// DefaultIxvonexClientExtend.ExecuteWithRetry(request) and DefaultJdClientExtend.ExecuteWithRetry(request)
// hand on to. A call that fails on the network is repeated up to RetryTimes; an error answer of the
// platform is returned as it is.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Renrafen.CommonUtil;
using Ixvonex.Api;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using BeltaRel;
using BeltaRel.Request;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex
{
    internal partial class DefaultIxvonexClientExtend
    {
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
                Log.WriteLog("接口调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                Thread.Sleep(500);
                return ExecuteWithRetry(request, tried + 1);
            }
        }
    }
}

namespace Renrafen.ToolBox.Service.ToolServer.Jd
{
    internal partial class DefaultJdClientExtend
    {
        public T ExecuteWithRetry<T>(IJdRequest<T> request, int tried) where T : JdResponse
        {
            try
            {
                return Execute(request);
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                if (tried + 1 >= Math.Max(1, this.RetryTimes))
                {
                    throw;
                }
                Log.WriteLog("京东接口调用失败，重试第" + (tried + 1) + "次：" + ex.Message);
                Thread.Sleep(500);
                return ExecuteWithRetry(request, tried + 1);
            }
        }
    }

    /// <summary>
    /// Platform ids DefaultJdClientFactory checks shops against (shop.Sysid == (int)SysShopManager.Jd);
    /// the id is the shop table's JD id (Tool SysEnum.JD = 9).
    /// </summary>
    internal enum SysShopManager
    {
        Jd = 9
    }
}
