/*
 * Declares order calls grouped by fulfilment mode. Sop, Sopl and Lbp each have their own print
 * data, outstorage and waybill update calls, while Fbp has only search and get. The later methods
 * reach into lower-case BeltaRel namespaces for mobile number decrypt, print templates, pull data
 * and reverse waybill cancel. Every method takes the shopId that picks the shop.
 */
using BeltaRel.Response.Order;
using BeltaRel.Request.Order;
using BeltaRel.Response.Sku;
using BeltaRel.Request.Sku;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIJdOrder//订单
    {
        /// <summary>
        /// OrderSearch lists orders and OrderGet fetches one. The Fbp pair below mirrors them with
        /// its own request and response types.
        /// </summary>
        OrderSearchResponse OrderSearch(OrderSearchRequest request, int shopId);

        OrderGetResponse OrderGet(OrderGetRequest request, int shopId);

        OrderFbpSearchResponse OrderFbpSearch(OrderFbpSearchRequest request, int shopId);

        OrderFbpGetResponse OrderFbpGet(OrderFbpGetRequest request, int shopId);

        /// <summary>
        /// 批量打印订单
        /// </summary>
        OrderPrintResponse OrderPrint(OrderPrintRequest request, int shopId);

        /// <summary>
        /// OrderPrintDataGet carries no mode in its name, unlike the three mode-specific print data
        /// calls that follow.
        /// </summary>
        OrderPrintDataGetResponse OrderPrintDataGet(OrderPrintDataGetRequest request, int shopId);

        OrderSopPrintDataGetResponse OrderSopPrintDataGet(OrderSopPrintDataGetRequest request, int shopId);

        OrderLbpPrintDataGetResponse OrderLbpPrintDataGet(OrderLbpPrintDataGetRequest request, int shopId);

        OrderSoplPrintDataGetResponse OrderSoplPrintDataGet(OrderSoplPrintDataGetRequest request, int shopId);

        /// <summary>
        /// Each outstorage call takes its own request type, so which mode is used is fixed by the
        /// request the caller builds.
        /// </summary>
        OrderSopOutstorageResponse OrderSopOutstorage(OrderSopOutstorageRequest request, int shopId);

        OrderLbpOutstorageResponse OrderLbpOutstorage(OrderLbpOutstorageRequest request, int shopId);

        OrderSoplOutstorageResponse OrderSoplOutstorage(OrderSoplOutstorageRequest request, int shopId);

        OrderShipmentResponse OrderShipMent(OrderShipmentRequest request, int shopId);

        /// <summary>
        /// The overseas Sop path has two steps, outstorage and delivery, where the domestic Sop
        /// path has only outstorage.
        /// </summary>
        OverseasOrderSopOutstorageResponse OverseasOrderSopOutstorage(OverseasOrderSopOutstorageRequest request, int shopId);

        OverseasOrderSopDeliveryResponse OverseasOrderSopDelivery(OverseasOrderSopDeliveryRequest request, int shopId);

        /// <summary>
        /// Waybill updates again come one per mode, matching the Sop, Sopl and Lbp outstorage calls
        /// above.
        /// </summary>
        OrderSopWaybillUpdateResponse OrderSopWaybillUpdate(OrderSopWaybillUpdateRequest request, int shopId);

        OrderSoplWaybillUpdateResponse OrderSoplWaybillUpdate(OrderSoplWaybillUpdateRequest request, int shopId);

        OrderLbpWaybillUpdateResponse OrderLbpWaybillUpdate(OrderLbpWaybillUpdateRequest request, int shopId);

        OrderVenderRemarkUpdateResponse OrderVenderRemarkUpdate(OrderVenderRemarkUpdateRequest request, int shopId);

        OrderVenderRemarkQueryByOrderIdResponse OrderVenderRemarkQueryByOrderId(OrderVenderRemarkQueryByOrderIdRequest request, int shopId);

        /// <summary>
        /// OrderOrderDeleteApply and OrderOrderDeleteCancelApply form an apply and withdraw pair
        /// for order deletion.
        /// </summary>
        OrderOrderDeleteApplyResponse OrderOrderDeleteApply(OrderOrderDeleteApplyRequest request, int shopId);

        OrderOrderDeleteCancelApplyResponse OrderOrderDeleteCancelApply(OrderOrderDeleteCancelApplyRequest request, int shopId);

        OrderOrderSplitCommitXmlResponse OrderOrderSplitCommitXml(OrderOrderSplitCommitXmlRequest request, int shopId);

        /// <summary>
        /// 修改订单物流
        /// </summary>
        OrdersoplogisticsUpdateResponse OrdersoplogisticsUpdate(OrdersoplogisticsUpdateRequest request, int shopId);

        /// <summary>
        /// 解密号码
        /// </summary>
        BeltaRel.response.order.OrderEncryptMobileNumResponse OrderEncryptMobileNum(BeltaRel.request.order.OrderEncryptMobileNumRequest request, int shopId);

        /// <summary>
        /// 批量解密订单收货人和收货人电话
        /// </summary>
        BeltaRel.response.order.OrderGetMobileListResponse OrderGetMobileList(BeltaRel.request.order.OrderGetMobileListRequest request, int shopId);

        /// <summary>
        /// 获取运单的查询模板列表
        /// </summary>
        BeltaRel.response.print.GetTemplateListResponse GetTemplateList(BeltaRel.request.print.GetTemplateListRequest request, int shopId);

        /// <summary>
        /// 打印数据拉取接口
        /// </summary>
        BeltaRel.response.print.PullDataResponse PullData(BeltaRel.request.print.PullDataRequest request, int shopId);

        /// <summary>
        /// 取消反向物流运单单号
        /// </summary>
        BeltaRel.response.delivery.DeliveryProviderCancelWayBillResponse DeliveryProviderCancelWayBill(BeltaRel.request.delivery.DeliveryProviderCancelWayBillRequest request, int shopId);
    }
}
