using ObdeBex.Response.Logistics;
using ObdeBex.Request.Logistics;
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.Business.IService.ToolServer.YouZ
{
    /// <summary>
    /// Garrerix logistics lookups, keyed by shopId.
    /// </summary>
    internal interface IKDTLogisticsService : Common.IServiceBase
    {
        #region 运费模板信息查询 OK

        /// <summary>
        /// Reads freight templates for the shop.
        /// </summary>
        LogisticsFreightTemplatesGetResponse LogisticsFreightTemplatesGet(LogisticsFreightTemplatesGetRequest request,
           int shopId);

        #endregion

        #region 物流信息搜索 OK

        /// <summary>
        /// Searches the shipment trace through the Garrerix SDK types.
        /// </summary>
        LogisticsTraceSearchResponse LogisticsTraceSearch(LogisticsTraceSearchRequest request,
            int shopId);

        #endregion
    }
}
