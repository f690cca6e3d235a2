/*
 * Forwards JD logistics, address and warehouse queries to the JD API, all using the same two-step
 * pattern. A client is taken from DefaultJdClientFactory with the third argument false, and the
 * request is run through ExecuteWithRetry. If that gives null or an error response, a client is
 * taken again with the third argument true, the same request is run once more, and the second
 * response is returned whatever it holds. Shop-bound calls pass the caller's shopId, while the
 * address lookups pass 0.
 */
using BeltaRel;
using BeltaRel.http;
using BeltaRel.internals;
using BeltaRel.Request.Address;
using BeltaRel.Request.Delivery;
using BeltaRel.Request.Wms;
using BeltaRel.Response.Address;
using BeltaRel.Response.Delivery;
using BeltaRel.Response.Wms;
using BeltaRel.request.delivery;
using BeltaRel.response.delivery;
using BeltaRel.Util;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Service.ToolServer.Jd;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Jd
{
    /// <summary>
    /// Holds no fields; each call gets its own clients from the factory, so nothing carries over
    /// between calls.
    /// </summary>
    internal class APIJdWuliuService : IAPIJdWuliuService, IServiceBase
    {
        #region delivery
        /// <summary>
        /// LogisticsType字典值   1-上门自提;2-自营配送;3-第三方配送;4-到店自提;5-自营物流;6-第三方物流;16-service4.0分摊;99-其他
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DeliveryLogisticsGetResponse DeliveryLogisticsGet(DeliveryLogisticsGetRequest request, int shopId)
        {
            // The shopId picks which shop's client the factory returns; the second argument is
            // true in every call of this class.
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            // ExecuteWithRetry belongs to the client; this class only adds the second-client
            // fallback on top of it.
            DeliveryLogisticsGetResponse response = jd.ExecuteWithRetry<DeliveryLogisticsGetResponse>(request);
            // Null and IsError both count as failure; a response that is not an error is returned
            // straight away without building a second client.
            if (response == null || response.IsError)
            {
                // Only the third argument changes on the fallback, and no delay or further attempt
                // follows in this method.
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<DeliveryLogisticsGetResponse>(request);
            }
            // Can still be null or an error when the second attempt also fails, so callers must
            // check it.
            return response;
        }

        #endregion

        #region address
        /// <summary>
        /// 省列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AreaProvinceGetResponse AreaProvinceGet(AreaProvinceGetRequest request)
        {
            // This method takes no shopId and passes 0 to the factory for both attempts.
            var jd = DefaultJdClientFactory.GetClient(0, true, false);
            AreaProvinceGetResponse response = jd.ExecuteWithRetry<AreaProvinceGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(0, true, true);
                response = jd.ExecuteWithRetry<AreaProvinceGetResponse>(request);
            }
            return response;
        }
        /// <summary>
        /// 市列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AreaCityGetResponse AreaCityGet(AreaCityGetRequest request)
        {
            // Same fallback as the province list: shopId 0, second argument true, third argument
            // false and then true.
            var jd = DefaultJdClientFactory.GetClient(0, true, false);
            AreaCityGetResponse response = jd.ExecuteWithRetry<AreaCityGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(0, true, true);
                response = jd.ExecuteWithRetry<AreaCityGetResponse>(request);
            }
            return response;
        }
        /// <summary>
        /// 区列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AreaCountyGetResponse AreaCountyGet(AreaCountyGetRequest request)
        {
            // County list: one attempt with the third argument false, then a second with it true
            // only when the first yields null or IsError.
            var jd = DefaultJdClientFactory.GetClient(0, true, false);
            AreaCountyGetResponse response = jd.ExecuteWithRetry<AreaCountyGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(0, true, true);
                response = jd.ExecuteWithRetry<AreaCountyGetResponse>(request);
            }
            return response;
        }
        /// <summary>
        /// 城镇列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AreaTownGetResponse AreaTownGet(AreaTownGetRequest request)
        {
            // Town list follows the same path; the request object is reused unchanged for the
            // second call.
            var jd = DefaultJdClientFactory.GetClient(0, true, false);
            AreaTownGetResponse response = jd.ExecuteWithRetry<AreaTownGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(0, true, true);
                response = jd.ExecuteWithRetry<AreaTownGetResponse>(request);
            }
            return response;
        }
        /// <summary>
        /// 通过ip获取区域信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AreaIpQueryResponse AreaIpQuery(AreaIpQueryRequest request)
        {
            // The IP lookup uses shopId 0 too, and the same request instance goes to both clients,
            // so any fields set on it before the call apply to both attempts.
            var jd = DefaultJdClientFactory.GetClient(0, true, false);
            AreaIpQueryResponse response = jd.ExecuteWithRetry<AreaIpQueryResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(0, true, true);
                response = jd.ExecuteWithRetry<AreaIpQueryResponse>(request);
            }
            return response;
        }
        #endregion

        #region wms
        /// <summary>
        /// 物流商查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LogisticsCarriersListResponse LogisticsCarriersList(LogisticsCarriersListRequest request, int shopId)
        {
            // The carrier list is shop-bound: the caller's shopId reaches the factory in both
            // attempts.
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            LogisticsCarriersListResponse response = jd.ExecuteWithRetry<LogisticsCarriersListResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<LogisticsCarriersListResponse>(request);
            }
            return response;
        }
        /// <summary>
        /// 仓库列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LogisticsWarehouseListResponse LogisticsWarehouseList(LogisticsWarehouseListRequest request, int shopId)
        {
            // The warehouse list uses the shop's client; a null second response is passed to the
            // caller unchanged.
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            LogisticsWarehouseListResponse response = jd.ExecuteWithRetry<LogisticsWarehouseListResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<LogisticsWarehouseListResponse>(request);
            }
            return response;
        }
        #endregion

        #region new delivery
        /// <summary>
        /// 运单号获取
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public EtmsWaybillcodeGetResponse EtmsWaybillcodeGet(EtmsWaybillcodeGetRequest request, int shopId)
        {
            // Waybill code request with the caller's shopId; on fallback the second response
            // replaces the first, which is discarded.
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            EtmsWaybillcodeGetResponse response = jd.ExecuteWithRetry<EtmsWaybillcodeGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<EtmsWaybillcodeGetResponse>(request);
            }
            return response;
        }
        /// <summary>
        /// 运单数据契约对象
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public EtmsWaybillSendResponse EtmsWaybillSend(EtmsWaybillSendRequest request, int shopId)
        {
            // The same request object is executed again on fallback, so the waybill data is
            // submitted a second time when the first response is null or an error.
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            EtmsWaybillSendResponse response = jd.ExecuteWithRetry<EtmsWaybillSendResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<EtmsWaybillSendResponse>(request);
            }
            return response;
        }
        /// <summary>
        /// 订单物流跟踪信息查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public EtmsTraceGetResponse EtmsTraceGet(EtmsTraceGetRequest request, int shopId)
        {
            // Trace query for an order; the shopId selects the client in both attempts.
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            EtmsTraceGetResponse response = jd.ExecuteWithRetry<EtmsTraceGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<EtmsTraceGetResponse>(request);
            }
            return response;
        }
        /// <summary>
        /// 电子面单校验规则接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public EtmsRangeCheckResponse EtmsRangeCheck(EtmsRangeCheckRequest request, int shopId)
        {
            // The range check follows the same pattern; its response is returned as is, leaving
            // the check result for the caller to read.
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            EtmsRangeCheckResponse response = jd.ExecuteWithRetry<EtmsRangeCheckResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<EtmsRangeCheckResponse>(request);
            }
            return response;
        }
        #endregion
    }
}
