using suning_api_sdk.BizRequest.CustomShopRequest;
using suning_api_sdk.BizResponse.CustomShopResponse;
using PelleVio.Request.Order;
using PelleVio.Request.Product;
using PelleVio.Response.Order;
using PelleVio.Response.Product;
using ShopeeSDK.Response;
using ShopeeSDK.Request;
using SmsSdk.Response.Templ;
using SmsSdk.Response.Send;
using SmsSdk.Response.User;

namespace Renrafen.ToolBox.Tool.SysAPI
{
    /// <summary>
    /// 店铺接口
    /// </summary>
    public interface IAPISuningShop
    {
        /// <summary>
        /// 店铺分类添加
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopcategoryAddResponse ShopcategoryAdd(ShopcategoryAddRequest request, int shopId);

        /// <summary>
        /// 店铺分类查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopcategoryQueryResponse ShopcategoryQuery(ShopcategoryQueryRequest request, int shopId);

        /// <summary>
        /// 店铺分类子项查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopcategoryitemQueryResponse ShopcategoryitemQuery(ShopcategoryitemQueryRequest request, int shopId);

        /// <summary>
        /// 店铺分类子项添加
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopcategoryitemAddResponse ShopcategoryitemAdd(ShopcategoryitemAddRequest request, int shopId);

        /// <summary>
        /// 店铺分类修改
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopcategoryModifyResponse ShopcategoryModify(ShopcategoryModifyRequest request, int shopId);

        /// <summary>
        /// 保存店铺信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopinfoModifyResponse ShopinfoModify(ShopinfoModifyRequest request, int shopId);

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopinfoGetResponse ShopinfoGet(ShopinfoGetRequest request, int shopId);

        /// <summary>
        /// 店铺分类子项删除
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopcategoryitemDeleteResponse ShopcategoryitemDelete(ShopcategoryitemDeleteRequest request, int shopId);
    }

    /// <summary>
    /// 微店
    /// </summary>
    public interface IAPIVDianOrder
    {

        /// <summary>
        /// Every member here takes the platform SDK's own request object together with a shopId
        /// naming the shop the call is made for, so the SDK types leak into callers and changing
        /// the SDK changes this contract.
        /// </summary>
        VOrderDeliverResponse DeliverOrder(VOrderDeliverRequest request, int shopId);


        /// <summary>
        /// Changes the express details of an order through the 微店 SDK request type. It is kept
        /// apart from DeliverOrder so that a caller can correct shipping data without sending a new
        /// delivery.
        /// </summary>
        VOrderExpressModifyResponse ModifyOrderExpress(VOrderExpressModifyRequest request, int shopId);

        VOrderGetResponse GetOrderDetail(VOrderGetRequest request, int shopId);


        /// <summary>
        /// The response type is spelled VorderList1Response while the request is
        /// VOrderList1Request. Both names must match the SDK exactly as they stand.
        /// </summary>
        VorderList1Response GetOrderList(VOrderList1Request request, int shopId);

        /// <summary>
        /// This call changes the order price on the platform, so callers should treat it as a
        /// write, not as a query.
        /// </summary>
        VOrderPriceModifyResponse ModifyOrderPrice(VOrderPriceModifyRequest request, int shopId);

        /// <summary>
        /// This call issues a refund through the platform, so a repeated call is a second write
        /// rather than a harmless lookup.
        /// </summary>
        VOrderRefundResponse RefundOrder(VOrderRefundRequest request, int shopId);


        /// <summary>
        /// 获取商品详细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        VGetProductItemResponse VGetProductItem(VGetProductItemRequest request, int shopId);
        
    }

    /// <summary>
    /// The 唯品会 members use argument types nested in the SDK's generated service helper classes, so
    /// each call depends on the helper's args shape rather than on a plain request class.
    /// </summary>
    public interface IAPIVPHOrder
    {
        /// <summary>
        /// Takes the getOrderList arguments from DvdDeliveryServiceHelper and returns a page of
        /// delivery orders.
        /// </summary>
        vipapis.delivery.GetOrderListResponse GetOrderList(vipapis.delivery.DvdDeliveryServiceHelper.getOrderList_args request, int shopId);

        /// <summary>
        /// Takes the getOrderDetail arguments and returns GetOrderDetailResponse, so callers
        /// receive order detail for the codes they supply.
        /// </summary>
        vipapis.delivery.GetOrderDetailResponse GetOrderListByCode(vipapis.delivery.DvdDeliveryServiceHelper.getOrderDetail_args request, int shopId);

        /// <summary>
        /// Returns a ShipResult rather than a response wrapper, so callers read the shipping
        /// outcome from that type directly.
        /// </summary>
        vipapis.delivery.ShipResult Ship(vipapis.delivery.DvdDeliveryServiceHelper.ship_args request, int shopId);

        /// <summary>
        /// Reads product SKUs from the product service helper, not the delivery one, yet it still
        /// sits on the order interface.
        /// </summary>
        vipapis.product.MultiGetProductSkuResponse GetProductSku(vipapis.product.VendorProductServiceHelper.multiGetProductSkuInfo_args request, int shopId);

    }

    /// <summary>
    /// Several Shopee calls come in pairs, one with a session string and one without. An
    /// implementation must supply both overloads of each pair.
    /// </summary>
    public interface IAPIXPOrder
    {
        /// <summary>
        /// The request and response types are fully qualified to pick the ShopeeSDK types, because
        /// other SDKs in scope define types with the same names.
        /// </summary>
        ShopeeSDK.Response.GetOrderListResponse GetOrders(ShopeeSDK.Request.GetOrderListRequest request, int shopId);

        GetOrdersByStatusResponse GetOrderStatus(GetOrdersByStatusRequest request, int shopId);
        /// <summary>
        /// This overload lets a caller pass the session string explicitly. The overload above has
        /// no session parameter.
        /// </summary>
        GetOrdersByStatusResponse GetOrderStatus(GetOrdersByStatusRequest request, int shopId, string session);

        GetOrderDetailsResponse GetOrdersDetails(GetOrderDetailsRequest request, int shopId);
        /// <summary>
        /// This overload takes the session string explicitly, like the other session overloads on
        /// this interface.
        /// </summary>
        GetOrderDetailsResponse GetOrdersDetails(GetOrderDetailsRequest request, int shopId, string session);

        /// <summary>
        /// Reads escrow details for an order. It has no session overload.
        /// </summary>
        GetEscrowDetailsResponse GetEscrowDetail(GetEscrowDetailsRequest request, int shopId);

        AddOrderNoteResponse AddOrderNote(AddOrderNoteRequest request, int shopId);

        /// <summary>
        /// Cancels an order on the platform, which is a write that changes the order's state.
        /// </summary>
        CancelOrderResponse CancelOrder(CancelOrderRequest request, int shopId);

        /// <summary>
        /// Accepting and rejecting a buyer cancellation are separate calls with separate request
        /// types. A caller picks one of them, not both.
        /// </summary>
        AcceptBuyerCancellationResponse AcceptBuyerCancellation(AcceptBuyerCancellationRequest request, int shopId);

        RejectBuyerCancellationResponse RejectBuyerCancellation(RejectBuyerCancellationRequest request, int shopId);

        /// <summary>
        /// The request type is qualified with ShopeeSDK.Request to keep it apart from same-named
        /// types elsewhere.
        /// </summary>
        GetForderInfoResponse GetForderInfo(ShopeeSDK.Request.GetForderInfoRequest request, int shopId);

        GetEscrowReleasedOrdersResponse GetEscrowReleasedOrders(GetEscrowReleasedOrdersRequest request, int shopId);

        /// <summary>
        /// SplitOrder and UndoSplitOrder are paired. The undo call uses its own request type.
        /// </summary>
        SplitOrderResponse SplitOrder(SplitOrderRequest request, int shopId);

        UndoSplitOrderResponse UndoSplitOrder(UndoSplitOrderRequest request, int shopId);

        /// <summary>
        /// Init has a second overload that takes a session string, in the same way as the other
        /// paired calls.
        /// </summary>
        InitResponse Init(InitRequest request, int shopId);

        InitResponse Init(InitRequest request, int shopId, string session);

        /// <summary>
        /// Reads logistics data for an order, with or without an explicit session.
        /// </summary>
        GetOrderLogisticsResponse GetOrderLogistics(GetOrderLogisticsRequest request, int shopId);
        GetOrderLogisticsResponse GetOrderLogistics(GetOrderLogisticsRequest request, int shopId, string session);

        /// <summary>
        /// Reads the parameters used by Init. Like Init, it has an overload that takes a session
        /// string.
        /// </summary>
        GetParameterForInitResponse GetParameterForInit(GetParameterForInitRequest request, int shopId);
        GetParameterForInitResponse GetParameterForInit(GetParameterForInitRequest request, int shopId, string session);

        GetItemDetailResponse GetItemDetail(GetItemDetailRequest request, int shopId);
        /// <summary>
        /// The parameter is spelled sessoin here, but it plays the same role as session in the
        /// other overloads. Callers using named arguments must use this spelling.
        /// </summary>
        GetItemDetailResponse GetItemDetail(GetItemDetailRequest request, int shopId, string sessoin);

        /// <summary>
        /// Uploads an image through the shop's connection.
        /// </summary>
        UploadImgResponse UploadImg(UploadImgRequest request, int shopId);


        // 云仓
        GetShopInfoResponse ShopInfo(GetShopInfoRequest request, int shopId);
        /// <summary>
        /// GetAddressRequest and GetTimeSlotRequest live directly in the ShopeeSDK namespace, not
        /// in ShopeeSDK.Request, so the qualification must stay as written.
        /// </summary>
        GetAddressResponse GetAddress(ShopeeSDK.GetAddressRequest request, int shopId);
        /// <summary>
        /// Reads time slots through the same shop connection as the other 云仓 calls.
        /// </summary>
        GetTimeSlotResponse GetTimeSlot(ShopeeSDK.GetTimeSlotRequest request, int shopId);
    }

    /// <summary>
    /// The 一号店 calls use fully qualified Yhd.Api types, because names such as OrdersGetRequest also
    /// exist in other SDKs used in this file.
    /// </summary>
    public interface IAPIYHDOrder
    {
        /// <summary>
        /// Returns a list of orders. OrderDetailGet below reads a single order.
        /// </summary>
        Yhd.Api.Response.OrdersGetResponse GetOrders(Yhd.Api.Request.OrdersGetRequest request, int shopId);

        Yhd.Api.Response.OrderDetailGetResponse GetOrderDetail(Yhd.Api.Request.OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// DummySend, OfflineSend and OrderSend are three separate shipping calls, each with its
        /// own request type. A caller chooses one according to how the goods are sent.
        /// </summary>
        Yhd.Api.Response.LogisticsDummySendResponse DummySend(Yhd.Api.Request.LogisticsDummySendRequest request, int shopId);

        /// <summary>
        /// This is an offline send with its own request type, separate from DummySend and
        /// OrderSend.
        /// </summary>
        Yhd.Api.Response.LogisticsOfflineSendResponse OfflineSend(Yhd.Api.Request.LogisticsOfflineSendRequest request, int shopId);

        /// <summary>
        /// This call updates shipments on an order through LogisticsOrderShipmentsUpdateRequest.
        /// </summary>
        Yhd.Api.Response.LogisticsOrderShipmentsUpdateResponse OrderSend(Yhd.Api.Request.LogisticsOrderShipmentsUpdateRequest request, int shopId);


        /// <summary>
        /// 获取卖家账户信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Yhd.Api.Response.SbyUserGetResponse SbyUserGet(Yhd.Api.Request.SbyUserGetRequest request, int shopId);


        /// <summary>
        /// 获取卖家APP信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Yhd.Api.Response.SbyUserAppGetResponse SbyUserAppGet(Yhd.Api.Request.SbyUserAppGetRequest request, int shopId);


        /// <summary>
        /// 获取订单详细信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Yhd.Api.Response.OrdersDetailGetResponse OrdersDetailGet(Yhd.Api.Request.OrdersDetailGetRequest request, int shopId);

        /// <summary>
        /// 搜索商品接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Yhd.Api.Response.GeneralProductsSearchResponse GeneralProductsSearch(Yhd.Api.Request.GeneralProductsSearchRequest request, int shopId);


        /// <summary>
        /// 更新订单备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Yhd.Api.Response.OrderMerchantRemarkUpdateResponse OrderMerchantRemarkUpdate(Yhd.Api.Request.OrderMerchantRemarkUpdateRequest request, int shopId);


        /// <summary>
        /// 批量获取串码信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Yhd.Api.Response.SerialChildproductsGetResponse SerialChildproductsGet(Yhd.Api.Request.SerialChildproductsGetRequest request, int shopId);

        /// <summary>
        /// 物流API-单号查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        YhdSdk.response.logistics.LogisticsTraceSearchResponse LogisticsTraceSearch(YhdSdk.request.logistics.LogisticsTraceSearchRequest request, int shopId);

    }


    /// <summary>
    /// The ZZPT calls use the ZZPTSDK request and response namespaces in lowercase, exactly as that
    /// SDK names them.
    /// </summary>
    public interface IAPIZZPTOrder
    {
        /// <summary>
        /// Delivers an order through OrderLogisticsShipRequest. The method name differs from the
        /// SDK type name.
        /// </summary>
        ZZPTSDK.response.OrderLogisticsShipResponse OrderDeliver(ZZPTSDK.request.OrderLogisticsShipRequest request, int shopId);

        /// <summary>
        /// Returns a list of orders. OrderDetailGet below reads a single order.
        /// </summary>
        ZZPTSDK.response.OrdersGetResponse OrderListGet(ZZPTSDK.request.OrdersGetRequest request, int shopId);

        /// <summary>
        /// Reads one order's detail through OrderGetRequest.
        /// </summary>
        ZZPTSDK.response.OrderGetResponse OrderDetailGet(ZZPTSDK.request.OrderGetRequest request, int shopId);
    }

    /// <summary>
    /// 折800订单接口
    /// </summary>
    public interface IAPIZhe800Order
    {
        /// <summary>
        /// Delivers an order through the 折800 SDK.
        /// </summary>
        Zhe800Sdk.Response.Order.OrderDeliverResponse OrderDeliver(Zhe800Sdk.Request.Order.OrderDeliverRequest request, int shopId);

        /// <summary>
        /// Reads one order's detail through the 折800 SDK.
        /// </summary>
        Zhe800Sdk.Response.Order.OrderDetailGetResponse OrderDetailGet(Zhe800Sdk.Request.Order.OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// Returns a list of orders through the 折800 SDK.
        /// </summary>
        Zhe800Sdk.Response.Order.OrderListGetResponse OrderListGet(Zhe800Sdk.Request.Order.OrderListGetRequest request, int shopId);
    }

    /// <summary>
    /// 贝贝订单接口
    /// </summary>
    public interface IBBOrder
    {
        /// <summary>
        /// Delivers an order through the 贝贝 SDK.
        /// </summary>
        BBSdk.Response.Order.OrderDeliverResponse OrderDeliver(BBSdk.Request.Order.OrderDeliverRequest request, int shopId);
        /// <summary>
        /// Returns a list of orders through the 贝贝 SDK.
        /// </summary>
        BBSdk.Response.Order.OrderListGetResponse OrderListGet(BBSdk.Request.Order.OrderListGetRequest request, int shopId);
        /// <summary>
        /// Reads one order's detail through the 贝贝 SDK.
        /// </summary>
        BBSdk.Response.Order.OrderDetailGetResponse OrderDetailGet(BBSdk.Request.Order.OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// 批量获取贝贝订单信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        BBSdk.Response.OrderBatchGetResponse OrderBatchGet(BBSdk.Request.OrderBactchGetRequest request, int shopId);


        /// <summary>
        /// 更新订单发货更改单号
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        BBSdk.Response.OrderDeliverChangeReshipResponse OrderDeliverChangeReship(BBSdk.Request.OrderDeliverChangeReshipRequest request, int shopId);

        /// <summary>
        /// 根据售后单号查订单售后信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        BBSdk.Response.OrderRefundGetResponse OrderRefundGet(BBSdk.Request.OrderRefundGetRequest request, int shopId);


        /// <summary>
        /// 根据时间查售后单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        BBSdk.Response.OrderRefundListGetResponse OrderRefundListGet(BBSdk.Request.OrderRefundListGetRequest request, int shopId);

        /// <summary>
        /// 根据订单号查订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        BBSdk.Response.OrderStatusGetResponse OrderStatusGet(BBSdk.Request.OrderStatusGetRequest request, int shopId);


    }

    /// <summary>
    /// 下单通订单接口
    /// </summary>
    public interface ICCJOrder
    {
        /// <summary>
        /// 下单通 and 正统 expose the same three member names but use different SDK types, so one class
        /// cannot serve both without implementing each set separately.
        /// </summary>
        CCJ.Api.Response.OrderDeliveryResponse OrderDeliver(CCJ.Api.Request.OrderDeliveryRequest request, int shopId);

        /// <summary>
        /// Returns a list of orders through CCJ.Api.
        /// </summary>
        CCJ.Api.Response.OrdersGetResponse OrderListGet(CCJ.Api.Request.OrdersGetRequest request, int shopId);

        /// <summary>
        /// Searches products through CCJ.Api.
        /// </summary>
        CCJ.Api.Response.ProductSearchListResponse ProductSearchListGet(CCJ.Api.Request.ProductSearchListRequest request, int shopId);
    }

    /// <summary>
    /// 正统订单接口
    /// </summary>
    public interface ICCTOrder
    {
        /// <summary>
        /// Has the same shape as ICCJOrder but is bound to BELTETRA.Api types.
        /// </summary>
        BELTETRA.Api.Response.OrderDeliveryResponse OrderDeliver(BELTETRA.Api.Request.OrderDeliveryRequest request, int shopId);

        /// <summary>
        /// Returns a list of orders through BELTETRA.Api.
        /// </summary>
        BELTETRA.Api.Response.OrdersGetResponse OrderListGet(BELTETRA.Api.Request.OrdersGetRequest request, int shopId);

        /// <summary>
        /// Searches products through BELTETRA.Api.
        /// </summary>
        BELTETRA.Api.Response.ProductSearchListResponse ProductSearchListGet(BELTETRA.Api.Request.ProductSearchListRequest request, int shopId);
    }

    /// <summary>
    /// 飞牛网订单接口
    /// </summary>
    public interface IFLWOrder
    {
        /// <summary>
        /// Adds a delivery for an order. OrderDeliverUpdate below changes a delivery that already
        /// exists.
        /// </summary>
        Pelrenix.Api.Response.OrderDeliveryAddResponse OrderDeliver(Pelrenix.Api.Request.OrderDeliveryAddRequest request, int shopId);

        /// <summary>
        /// Updates a delivery that has already been added.
        /// </summary>
        Pelrenix.Api.Response.OrderDeliveryUpdateResponse OrderDeliverUpdate(Pelrenix.Api.Request.OrderDeliveryUpdateRequest request, int shopId);

        /// <summary>
        /// Adds deliveries for several orders in one call.
        /// </summary>
        Pelrenix.Api.Response.OrdersDeliveryAddBatchResponse OrdersDeliveryAddBatch(Pelrenix.Api.Request.OrdersDeliveryAddBatchRequest request, int shopId);

        /// <summary>
        /// Reads one order's detail through the 飞牛网 SDK.
        /// </summary>
        Pelrenix.Api.Response.OrdersDetailGetResponse OrderDetailGet(Pelrenix.Api.Request.OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// Returns a list of orders through the 飞牛网 SDK.
        /// </summary>
        Pelrenix.Api.Response.OrdersGetResponse OrderListGet(Pelrenix.Api.Request.OrdersGetRequest request, int shopId);

        /// <summary>
        /// Returns a list of refunds.
        /// </summary>
        Pelrenix.Api.Response.OrderRefundGetListResponse OrderRefundGetList(Pelrenix.Api.Request.OrderRefundGetListRequest request, int shopId);

        /// <summary>
        /// Reads a single refund.
        /// </summary>
        Pelrenix.Api.Response.OrderRefundGetResponse OrderRefundGet(Pelrenix.Api.Request.OrderRefundGetRequest request, int shopId);

        /// <summary>
        /// The seller confirms a refund, which is a write that changes the refund's state.
        /// </summary>
        Pelrenix.Api.Response.OrderRefundSellerConFirmResponse OrderRefundSellerConFirm(Pelrenix.Api.Request.OrderRefundSellerConFirmRequest request, int shopId);

        /// <summary>
        /// Searches products through the 飞牛网 SDK.
        /// </summary>
        Pelrenix.Api.Response.ProductSearchListResponse ProductSearchListGet(Pelrenix.Api.Request.ProductSearchListRequest request, int shopId);
    }

    /// <summary>
    /// 好衣库订单接口
    /// </summary>
    public interface IHSQOrder
    {
        /// <summary>
        /// Delivers an order through BRINEREN.Api.
        /// </summary>
        BRINEREN.Api.Response.OrderDeliveryResponse OrderDeliver(BRINEREN.Api.Request.OrderDeliveryRequest request, int shopId);

        /// <summary>
        /// Reads information for one order.
        /// </summary>
        BRINEREN.Api.Response.OrderInfoGetResponse OrderInfoGet(BRINEREN.Api.Request.OrderInfoGetRequest request, int shopId);

        /// <summary>
        /// Returns a list of orders through BRINEREN.Api.
        /// </summary>
        BRINEREN.Api.Response.OrdersGetResponse OrderListGet(BRINEREN.Api.Request.OrdersGetRequest request, int shopId);
    }

    /// <summary>
    /// 聚谱订单接口
    /// </summary>
    public interface IJPOrder
    {
        /// <summary>
        /// Delivers an order through the 聚谱 SDK.
        /// </summary>
        CaldeRel.Response.OrderDeliverResponse OrderDeliver(CaldeRel.Request.OrderDeliverRequest request, int shopId);
        /// <summary>
        /// Returns a list of orders through the 聚谱 SDK.
        /// </summary>
        CaldeRel.Response.OrderListGetResponse OrderListGet(CaldeRel.Request.OrderListGetRequest request, int shopId);
        /// <summary>
        /// Reads one order's detail through the 聚谱 SDK.
        /// </summary>
        CaldeRel.Response.OrderDetailGetResponse OrderDetailGet(CaldeRel.Request.OrderDetailGetRequest request, int shopId);
        /// <summary>
        /// Reads the detail of one after-sale case.
        /// </summary>
        CaldeRel.Response.AfterSaleDetailGetResponse AfterSaleDetailGet(CaldeRel.Request.AfterSaleDetailGetRequest request, int shopId);
        /// <summary>
        /// Returns a list of after-sale cases.
        /// </summary>
        CaldeRel.Response.AfterSaleListGetResponse AfterSaleListGet(CaldeRel.Request.AfterSaleListGetRequest request, int shopId);
        /// <summary>
        /// Reads goods together with their SKU information.
        /// </summary>
        CaldeRel.Response.GoodsAndSkuInfoResponse GoodsAndSkuInfo(CaldeRel.Request.GoodsAndSkuInfoRequest request, int shopId);
        /// <summary>
        /// Reads goods inventory.
        /// </summary>
        CaldeRel.Response.GoodsInventoryResponse GoodsInventory(CaldeRel.Request.GoodsInventoryRequest request, int shopId);
        /// <summary>
        /// Writes goods inventory, which changes stock on the platform.
        /// </summary>
        CaldeRel.Response.GoodsInventoryUpdateResponse GoodsInventoryUpdate(CaldeRel.Request.GoodsInventoryUpdateRequest request, int shopId);
        /// <summary>
        /// Returns a list of goods.
        /// </summary>
        CaldeRel.Response.GoodsListGetResponse GoodsListGet(CaldeRel.Request.GoodsListGetRequest request, int shopId);
        /// <summary>
        /// Calls UnidGet through the 聚谱 SDK.
        /// </summary>
        CaldeRel.Response.UnidGetResponse UnidGet(CaldeRel.Request.UnidGetRequest request, int shopId);
    }

    /// <summary>
    /// 快递通物流（系统物流）接口
    /// </summary>
    public interface IKDTLogistics
    {
        /// <summary>
        /// 获取模板
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ObdeBex.Response.Logistics.LogisticsFreightTemplatesGetResponse LogisticsFreightTemplatesGet(ObdeBex.Request.Logistics.LogisticsFreightTemplatesGetRequest request, int shopId);

        /// <summary>
        /// 物流单号查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ObdeBex.Response.Logistics.LogisticsTraceSearchResponse LogisticsTraceSearch(ObdeBex.Request.Logistics.LogisticsTraceSearchRequest request, int shopId);
    }

    /// <summary>
    /// 快递通订单接口
    /// </summary>
    public interface IKDTOrder
    {
        /// <summary>
        /// Delivers an order through the ObdeBex order types.
        /// </summary>
        ObdeBex.Response.Order.OrderDeliverResponse OrderDeliver(ObdeBex.Request.Order.OrderDeliverRequest request, int shopId);
        /// <summary>
        /// Reads one order's detail through ObdeBex.
        /// </summary>
        ObdeBex.Response.Order.OrderDetailGetResponse OrderDetailGet(ObdeBex.Request.Order.OrderDetailGetRequest request, int shopId);
        /// <summary>
        /// Returns a list of orders through ObdeBex.
        /// </summary>
        ObdeBex.Response.Order.OrderListGetResponse OrderListGet(ObdeBex.Request.Order.OrderListGetRequest request, int shopId);
        /// <summary>
        /// Confirms an order through ObdeBex.
        /// </summary>
        ObdeBex.Response.Order.OrderConfirmResponse OrderConfirm(ObdeBex.Request.Order.OrderConfirmRequest request, int shopId);
        /// <summary>
        /// Updates an order's memo, which is a write on the platform.
        /// </summary>
        ObdeBex.Response.Order.OrderMemoUpdateResponse OrderMemoUpdate(ObdeBex.Request.Order.OrderMemoUpdateRequest request, int shopId);
        /// <summary>
        /// Reads an item through the ObdeBex item types, even though it sits on the order
        /// interface.
        /// </summary>
        ObdeBex.Response.Item.ItemGetResponse ItemGet(ObdeBex.Request.Item.ItemGetRequest request, int shopId);

        /// <summary>
        /// The three Secret calls work on batches or lists of values through ObdeBex. Decrypt and
        /// encrypt take separate request types.
        /// </summary>
        ObdeBex.Response.Secret.SecretDecryptBatchResponse SecretDecryptBatch(ObdeBex.Request.Secret.SecretDecryptBatchRequest request, int shopId);
        /// <summary>
        /// Encrypts a batch of values through ObdeBex.
        /// </summary>
        ObdeBex.Response.Secret.SecretEncryptBatchResponse SecretEncryptBatch(ObdeBex.Request.Secret.SecretEncryptBatchRequest request, int shopId);
        /// <summary>
        /// Checks a list of values to tell whether each one is already encrypted.
        /// </summary>
        ObdeBex.Response.Secret.SecretVerifyIsEncryptListResponse SecretVerifyIsEncryptList(ObdeBex.Request.Secret.SecretVerifyIsEncryptListRequest request, int shopId);
    }


    /// <summary>
    /// 微铺订单接口
    /// </summary>
    public interface IMDOrder
    {
        /// <summary>
        /// 订单物流发货（支持批量，一次最多100条）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        TaltaRen.Response.Order.OrderDeliverResponse OrderDeliver(TaltaRen.Request.Order.OrderDeliverRequest request, int shopId);

        /// <summary>
        /// 订单详情查询（单个订单查询）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        TaltaRen.Response.Order.OrderDetailGetResponse OrderDetailGet(TaltaRen.Request.Order.OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// 获取符合条件的订单列表（POST 方式，支持根据订单号批量查询，每次最多查询100条订单信息）
        /// 对于非下面提及SPU模式的查询，如果需要查询到订单SKU即子订单及子订单的退货退款价格信息，服务市场应用需要单独向微铺索取 OrderSkusInfo_Get_Query对应的 scope权限。
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        TaltaRen.Response.Order.OrderListGetResponse OrderListGet(TaltaRen.Request.Order.OrderListGetRequest request, int shopId);

        /// <summary>
        /// 订单备注更新（POST 方式）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        TaltaRen.Response.Order.OrderMemoUpdateResponse OrderMemoUpdate(TaltaRen.Request.Order.OrderMemoUpdateRequest request, int shopId);

        /// <summary>
        /// 订单信息全量查询（已过滤覆盖写需求参数，同时支持按照更新时间筛选）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        TaltaRen.Response.Order.OrderFullInfoGetPagingResponse OrderFullInfoGet(TaltaRen.Request.Order.OrderFullInfoGetPagingRequest request, int shopId);

        /// <summary>
        /// 订单信息全量查询（已过滤覆盖写需求参数，同时支持按照更新时间筛选）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        TaltaRen.Response.Order.OrderFullInfoGetHighlyResponse OrderFullInfoGetHighly(TaltaRen.Request.Order.OrderFullInfoGetHighlyRequest request, int shopId);

        /// <summary>
        /// 订单SPU信息查询(通过订单状态、订单更新范围进行订单查询，只返回有符合条件订单的SPU聚合信息)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        TaltaRen.Response.Order.OrderSpuGetResponse OrderSpuGet(TaltaRen.Request.Order.OrderSpuGetRequest request, int shopId);
    }

    /// <summary>
    /// 赠送短信接口
    /// </summary>
    public interface ISMSOrder
    {
        /// <summary>
        /// 适配线上线下账号
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        string SmscAdapter(string userName);

        /// <summary>
        /// 获取发送记录
        /// </summary>
        /// <param name="account"></param>
        /// <param name="batchNo"></param>
        /// <param name="Status"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="queryData"></param>
        /// <param name="cTemp"></param>
        /// <param name="mobile"></param>
        /// <param name="productId"></param>
        /// <param name="pTemp"></param>
        /// <returns></returns>
        ZTSendRecordResponse GetSendRecord(string account,string batchNo, int Status, int currentPage, int pageSize,  string queryData, string cTemp = "", string mobile = "", string productId = "", string pTemp="");

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        SmsUserResponse GetUserMessage(string account);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        int GetUserMessageCount(string account);

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="account"></param>
        /// <param name="batchNo"></param>
        /// <param name="content"></param>
        /// <param name="cTemp"></param>
        /// <param name="mobile"></param>
        /// <param name="productId"></param>
        /// <param name="pTemp"></param>
        /// <returns></returns>
        bool SendMessage(string account, string batchNo, string content, string cTemp="", string mobile="", string productId="", string pTemp="");

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="account"></param>
        /// <param name="batchNo"></param>
        /// <param name="content"></param>
        /// <param name="cTemp"></param>
        /// <param name="mobile"></param>
        /// <param name="productId"></param>
        /// <param name="pTemp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool SendMessage(string account, string batchNo, string content, string cTemp, string mobile, string productId, string pTemp, out string msg);

        /// <summary>
        /// 5>赠送短信接口
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        SmsUserResponse GetUserFreeToReceive(string account, int count);

        /// <summary>
        /// 变量短信模板查询接口
        /// </summary>
        /// <param name="account"></param>
        /// <param name="templateProductId"></param>
        /// <param name="templateType"></param>
        /// <param name="templateContext"></param>
        /// <returns></returns>
        ZuTongTemplateResponse GetZuTongTempplate(string account, string templateProductId, string templateType, string templateContext );

        /// <summary>
        /// 更新自研模板
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        ZyTemplateUpdateResponse UpdateZyTemplate(string account, string templateProductId, string templateType, string templateContext);


        /// <summary>
        /// 获取购买记录
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        SmsBuyRecordResponse GetSmsBuyRecord(string account);


        /// <summary>
        /// 获取自研模板或自定义签名支持数据
        /// </summary>
        /// <param name="account"></param>
        /// <param name="templateId"></param>
        /// <param name="smsType"></param>
        /// <returns></returns>
        ZyTempAndSignQueryResponse GetZyTemplateOrSign(string account, string templateId, string smsType);
    }

    /// <summary>
    /// 微盟订单接口
    /// </summary>
    public interface IWMOrder
    {
        /// <summary>
        /// These are the same TaltaRen request and response types as on the 微铺 interface, so one class
        /// can implement both interfaces with a single set of methods.
        /// </summary>
        TaltaRen.Response.Order.OrderDeliverResponse OrderDeliver(TaltaRen.Request.Order.OrderDeliverRequest request, int shopId);

        /// <summary>
        /// Reads one order's detail with the same TaltaRen types as the 微铺 interface.
        /// </summary>
        TaltaRen.Response.Order.OrderDetailGetResponse OrderDetailGet(TaltaRen.Request.Order.OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// Returns a list of orders with the same TaltaRen types as the 微铺 interface.
        /// </summary>
        TaltaRen.Response.Order.OrderListGetResponse OrderListGet(TaltaRen.Request.Order.OrderListGetRequest request, int shopId);

        /// <summary>
        /// Updates an order's memo with the same TaltaRen types as the 微铺 interface.
        /// </summary>
        TaltaRen.Response.Order.OrderMemoUpdateResponse OrderMemoUpdate(TaltaRen.Request.Order.OrderMemoUpdateRequest request, int shopId);

        /// <summary>
        /// Uses the paging request type. OrderFullInfoGetHighly below uses a different request type
        /// for full order information.
        /// </summary>
        TaltaRen.Response.Order.OrderFullInfoGetPagingResponse OrderFullInfoGet(TaltaRen.Request.Order.OrderFullInfoGetPagingRequest request, int shopId);

        /// <summary>
        /// Reads full order information through OrderFullInfoGetHighlyRequest.
        /// </summary>
        TaltaRen.Response.Order.OrderFullInfoGetHighlyResponse OrderFullInfoGetHighly(TaltaRen.Request.Order.OrderFullInfoGetHighlyRequest request, int shopId);

        /// <summary>
        /// Reads SPU information through the same TaltaRen types as the 微铺 interface.
        /// </summary>
        TaltaRen.Response.Order.OrderSpuGetResponse OrderSpuGet(TaltaRen.Request.Order.OrderSpuGetRequest request, int shopId);
    }
}
