/*
 * Declares one call that fetches buyer evaluations. Its name, GetDealDetail, repeats the deal
 * interface's method, but it takes EvaluateDealRequest.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiEvaluationService : IServiceBase
    {
        /// <summary>
        /// 获取买家评价信息
        /// </summary>
        EvaluateDealResponse GetDealDetail(EvaluateDealRequest request, int shopId);
    }
}
