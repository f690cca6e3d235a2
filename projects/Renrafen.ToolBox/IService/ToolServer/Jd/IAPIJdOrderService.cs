/*
 * Declares order operations for a Jd shop, each taking a BeltaRel request object plus the shop id
 * and returning the matching BeltaRel response. The regions group order search and fetch, delivery
 * printing and outstorage, waybill updates, vendor remarks, delete and split requests, mobile
 * number and print template calls, and waybill cancellation. Request and response types come from
 * several namespaces that differ only by letter case, such as BeltaRel.Request.Order and
 * BeltaRel.request.order, which C# treats as distinct namespaces.
 */
using BeltaRel.Request.Order;
using BeltaRel.Response.Order;
using Renrafen.ToolBox.Common;
using BeltaRel.request.order;
using BeltaRel.response.order;
using BeltaRel.request.delivery;
using BeltaRel.response.delivery;

namespace Renrafen.ToolBox.IService.ToolServer.Jd
{
    interface IAPIJdOrderService : IServiceBase
    {
        #region 订单查询

        OrderSearchResponse OrderSearch(OrderSearchRequest request, int shopId);

        OrderGetResponse OrderGet(OrderGetRequest request, int shopId);

        OrderFbpSearchResponse OrderFbpSearch(OrderFbpSearchRequest request, int shopId);

        OrderFbpGetResponse OrderFbpGet(OrderFbpGetRequest request, int shopId);
        #endregion

        #region  订单配送
        /// <summary>
        /// Print, outstorage and waybill methods come in parallel Sop, Lbp and Sopl forms, each
        /// with its own request and response types, so switching form means switching both types at
        /// the call site.
        /// </summary>
        OrderPrintResponse OrderPrint(OrderPrintRequest request, int shopId);

        OrderPrintDataGetResponse OrderPrintDataGet(OrderPrintDataGetRequest request, int shopId);

        OrderSopPrintDataGetResponse OrderSopPrintDataGet(OrderSopPrintDataGetRequest request, int shopId);

        OrderLbpPrintDataGetResponse OrderLbpPrintDataGet(OrderLbpPrintDataGetRequest request, int shopId);

        OrderSoplPrintDataGetResponse OrderSoplPrintDataGet(OrderSoplPrintDataGetRequest request, int shopId);

        OrderSopOutstorageResponse OrderSopOutstorage(OrderSopOutstorageRequest request, int shopId);

        OrderLbpOutstorageResponse OrderLbpOutstorage(OrderLbpOutstorageRequest request, int shopId);

        OrderSoplOutstorageResponse OrderSoplOutstorage(OrderSoplOutstorageRequest request, int shopId);

        OrderShipmentResponse OrderShipMent(OrderShipmentRequest request, int shopId);

        /// <summary>
        /// The overseas methods have request and response types of their own, separate from those
        /// of OrderSopOutstorage.
        /// </summary>
        OverseasOrderSopOutstorageResponse OverseasOrderSopOutstorage(OverseasOrderSopOutstorageRequest request, int shopId);

        OverseasOrderSopDeliveryResponse OverseasOrderSopDelivery(OverseasOrderSopDeliveryRequest request, int shopId);

        OrderSopWaybillUpdateResponse OrderSopWaybillUpdate(OrderSopWaybillUpdateRequest request, int shopId);

        OrderSoplWaybillUpdateResponse OrderSoplWaybillUpdate(OrderSoplWaybillUpdateRequest request, int shopId);

        OrderLbpWaybillUpdateResponse OrderLbpWaybillUpdate(OrderLbpWaybillUpdateRequest request, int shopId);
        #endregion

        #region 备注
        /// <summary>
        /// 订单备注添加和修改
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OrderVenderRemarkUpdateResponse OrderVenderRemarkUpdate(OrderVenderRemarkUpdateRequest request, int shopId);

        /// <summary>
        /// The remark query and the delete apply and cancel types are written with full names from
        /// BeltaRel.Request.Sku and BeltaRel.Response.Sku, because those namespaces are not
        /// imported by the using directives.
        /// </summary>
        BeltaRel.Response.Sku.OrderVenderRemarkQueryByOrderIdResponse OrderVenderRemarkQueryByOrderId(BeltaRel.Request.Sku.OrderVenderRemarkQueryByOrderIdRequest request, int shopId);
        #endregion

        #region 订单拆分和删除
        BeltaRel.Response.Sku.OrderOrderDeleteApplyResponse OrderOrderDeleteApply(BeltaRel.Request.Sku.OrderOrderDeleteApplyRequest request, int shopId);

        BeltaRel.Response.Sku.OrderOrderDeleteCancelApplyResponse OrderOrderDeleteCancelApply(BeltaRel.Request.Sku.OrderOrderDeleteCancelApplyRequest request, int shopId);

        OrderOrderSplitCommitXmlResponse OrderOrderSplitCommitXml(OrderOrderSplitCommitXmlRequest request, int shopId);

        OrdersoplogisticsUpdateResponse OrdersoplogisticsUpdate(OrdersoplogisticsUpdateRequest request, int shopId);
        #endregion

        #region 易联云订单接口

        OrderEncryptMobileNumResponse OrderEncryptMobileNum(OrderEncryptMobileNumRequest request, int shopId);

        OrderGetMobileListResponse OrderGetMobileList(OrderGetMobileListRequest request, int shopId);

        /// <summary>
        /// Print template and pull-data types come from BeltaRel.request.print and
        /// BeltaRel.response.print, referenced by full name.
        /// </summary>
        BeltaRel.response.print.GetTemplateListResponse GetTemplateList(BeltaRel.request.print.GetTemplateListRequest request, int shopId);

        BeltaRel.response.print.PullDataResponse PullData(BeltaRel.request.print.PullDataRequest request, int shopId);
        #endregion

        #region 取消物流单
        /// <summary>
        /// Cancellation types resolve through the BeltaRel.request.delivery and
        /// BeltaRel.response.delivery using directives.
        /// </summary>
        DeliveryProviderCancelWayBillResponse DeliveryProviderCancelWayBill(DeliveryProviderCancelWayBillRequest request, int shopId);

        #endregion
    }
}
