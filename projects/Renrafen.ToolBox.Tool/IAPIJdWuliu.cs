/*
 * Declares delivery, address and waybill calls. AreaProvinceGet, AreaCityGet, AreaCountyGet,
 * AreaTownGet and AreaIpQuery take only a request and no shopId, so they are not tied to a shop.
 * The remaining methods each take one.
 */
using BeltaRel.Response.Delivery;
using BeltaRel.Request.Delivery;
using BeltaRel.Response.Address;
using BeltaRel.Request.Address;
using BeltaRel.Request.Wms;
using BeltaRel.Response.Wms;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// The area calls walk down a tree from provinces to cities, counties and towns. Each lower
    /// level is queried by its parent's id, so a caller needs the level above first. The Etms calls
    /// form a waybill flow: EtmsWaybillcodeGet yields a code, EtmsWaybillSend pushes the order and
    /// EtmsTraceGet follows it. EtmsRangeCheck alone takes its types from the lower-case BeltaRel
    /// namespaces.
    /// </summary>
    public interface IAPIJdWuliu//物流
    {
        /// <summary>
        /// 物流服务商全量查询接口
        /// </summary>
        DeliveryLogisticsGetResponse DeliveryLogisticsGet(DeliveryLogisticsGetRequest request, int shopId);

        /// <summary>
        /// 查询京东POP地址库省信息
        /// </summary>
        AreaProvinceGetResponse AreaProvinceGet(AreaProvinceGetRequest request);

        /// <summary>
        /// 根据parentId(省：0)查询京东地址库信息
        /// </summary>
        AreaCityGetResponse AreaCityGet(AreaCityGetRequest request);

        /// <summary>
        /// 根据parentId(省：0)查询京东地址库信息
        /// </summary>
        AreaCountyGetResponse AreaCountyGet(AreaCountyGetRequest request);

        /// <summary>
        /// 根据parentId(省：0)查询京东地址库信息
        /// </summary>
        AreaTownGetResponse AreaTownGet(AreaTownGetRequest request);

        /// <summary>
        /// ip地址查询
        /// </summary>
        AreaIpQueryResponse AreaIpQuery(AreaIpQueryRequest request);

        /// <summary>
        /// 物流承运商列表查询
        /// </summary>
        LogisticsCarriersListResponse LogisticsCarriersList(LogisticsCarriersListRequest request, int shopId);

        /// <summary>
        /// 仓库查询
        /// </summary>
        LogisticsWarehouseListResponse LogisticsWarehouseList(LogisticsWarehouseListRequest request, int shopId);

        /// <summary>
        /// 运单号获取
        /// </summary>
        EtmsWaybillcodeGetResponse EtmsWaybillcodeGet(EtmsWaybillcodeGetRequest request, int shopId);

        /// <summary>
        /// 商家订单推送订单系统
        /// </summary>
        EtmsWaybillSendResponse EtmsWaybillSend(EtmsWaybillSendRequest request, int shopId);

        /// <summary>
        /// 订单全程跟踪
        /// </summary>
        EtmsTraceGetResponse EtmsTraceGet(EtmsTraceGetRequest request, int shopId);

        /// <summary>
        ///判断京东自营范围
        /// </summary>
        BeltaRel.response.delivery.EtmsRangeCheckResponse EtmsRangeCheck(BeltaRel.request.delivery.EtmsRangeCheckRequest request, int shopId);
    }
}
