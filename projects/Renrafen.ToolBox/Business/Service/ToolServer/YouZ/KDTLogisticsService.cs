/*
 * Serves YouZ logistics calls, namely freight templates and parcel traces, for a shop. Each method
 * gets a client from DefaultYouZClientExtendFactory without forcing a refresh and runs the
 * request. If the reply body contains one of three token-error messages, the method asks the
 * factory again with isRefresh true, which rewrites the shop's stored tokens. It then resends the
 * request and returns that second reply as is.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.YouZ;
using Renrafen.ToolBox.Common;
using System;
using System.Linq;
using ObdeBex;
using ObdeBex.Request.Logistics;
using ObdeBex.Response.Logistics;

namespace Renrafen.ToolBox.Business.Service.ToolServer.YouZ
{
    /// <summary>
    /// 有赞物流API服务
    /// </summary>
    internal class KDTLogisticsService : IKDTLogisticsService, IServiceBase
    {
        /// <summary>
        /// 获取运费模板信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsFreightTemplatesGetResponse LogisticsFreightTemplatesGet(LogisticsFreightTemplatesGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            LogisticsFreightTemplatesGetResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                // The three texts mean credential expired, credential not found and token not
                // found. The check is a plain substring test on the body, so any other failure
                // text is returned without a retry.
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 获取快递单轨迹信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsTraceSearchResponse LogisticsTraceSearch(ObdeBex.Request.Logistics.LogisticsTraceSearchRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            LogisticsTraceSearchResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                // This is the same single retry as above, and a null response skips the check and
                // is returned.
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }
    }
}
