/*
 * Groups carrier, address and waybill calls into one interface. Each method maps a request object
 * to its paired response type. The carrier query and every call in the logistics region take an
 * int shopId next to the request. The five Area methods take only the request.
 */
using BeltaRel.Request.Address;
using BeltaRel.Request.Category;
using BeltaRel.Request.Delivery;
using BeltaRel.Request.Seller;
using BeltaRel.Request.Sellercat;
using BeltaRel.Request.Wms;
using BeltaRel.Response.Address;
using BeltaRel.Response.Category;
using BeltaRel.Response.Delivery;
using BeltaRel.Response.Seller;
using BeltaRel.Response.Sellercat;
using BeltaRel.Response.Wms;
using BeltaRel.response.delivery;
using BeltaRel.response.vender;
using BeltaRel.request.delivery;
using Renrafen.ToolBox.Common;


namespace Renrafen.ToolBox.IService.ToolServer.Jd
{
    /// <summary>
    /// It is internal, like its sibling service interfaces. Implementations must also meet
    /// IServiceBase.
    /// </summary>
    interface IAPIJdWuliuService : IServiceBase
    {
        #region 物流公司查询
        
        /// <summary>
        /// This is the only member of the carrier-query region, and it needs a shopId, unlike the
        /// address calls that follow it.
        /// </summary>
        DeliveryLogisticsGetResponse DeliveryLogisticsGet(DeliveryLogisticsGetRequest request, int shopId);

        #endregion

        #region 地址服务API

        /// <summary>
        /// These four lookups follow the province, city, county and town levels named in their
        /// types. AreaIpQuery sits beside them and, like them, takes no shopId.
        /// </summary>
        AreaProvinceGetResponse AreaProvinceGet(AreaProvinceGetRequest request);
        AreaCityGetResponse AreaCityGet(AreaCityGetRequest request);
        AreaCountyGetResponse AreaCountyGet(AreaCountyGetRequest request);
        AreaTownGetResponse AreaTownGet(AreaTownGetRequest request);
        AreaIpQueryResponse AreaIpQuery(AreaIpQueryRequest request);

        #endregion

        #region 物流服务API
        /// <summary>
        /// 根据商家ID获取已经签约的物流公司的快递员列表
        /// </summary>
        LogisticsCarriersListResponse LogisticsCarriersList(LogisticsCarriersListRequest request, int shopId);
        /// <summary>
        /// 根据商家ID获取仓库
        /// </summary>
        LogisticsWarehouseListResponse LogisticsWarehouseList(LogisticsWarehouseListRequest request, int shopId);
        /// <summary>
        /// 获取电子面单号
        /// </summary>
        EtmsWaybillcodeGetResponse EtmsWaybillcodeGet(EtmsWaybillcodeGetRequest request, int shopId);
        /// <summary>
        /// 回传电子面单数据
        /// </summary>
        EtmsWaybillSendResponse EtmsWaybillSend(EtmsWaybillSendRequest request, int shopId);
        /// <summary>
        /// 物流轨迹查询
        /// </summary>
        EtmsTraceGetResponse EtmsTraceGet(EtmsTraceGetRequest request, int shopId);
        /// <summary>
        /// Like the Etms waybill and trace calls above it, this takes an int shopId along with its
        /// request object.
        /// </summary>
        EtmsRangeCheckResponse EtmsRangeCheck(EtmsRangeCheckRequest request, int shopId);
        
        #endregion
    }
}
