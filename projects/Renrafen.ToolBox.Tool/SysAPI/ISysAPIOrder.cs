using BeiKeSDK.request;
using BeiKeSDK.response;
using DangDangSDK.Request.Item;
using DangDangSDK.Request.Order;
using DangDangSDK.Response.Item;
using DangDangSDK.Response.Order;
using JALDATRO;
using JALDATRO.Request;
using JALDATRO.Request.IOP;
using JALDATRO.Response;
using JALDATRO.Response.IOP;
using ELMSDK.Request;
using ELMSDK.Response;
using FCCSDK;
using ZALLEFEN.request;
using ZALLEFEN.Response;
using KSSDK.Request;
using KSSDK.Response;
using NORDANEX.Request.Order;
using NORDANEX.Response.Order;
using System;

namespace Renrafen.ToolBox.Tool.SysAPI
{
    /// <summary>
    /// Every marketplace call here takes the SDK request object plus the local shopId. The
    /// implementation uses shopId to choose which shop's platform credentials apply. This BeiKe
    /// interface, like FCC, qualifies OrderGet types with their full namespace because other SDKs
    /// imported in this file use the same names.
    /// </summary>
    public interface IAPIBeiKeOrder
    {
        /// <summary>
        /// 订单查询接口
        /// </summary>
        OrdersGetResponse OrdersGet(OrdersGetRequest request, Int32 shopId);

        /// <summary>
        /// 订单详情查询接口
        /// </summary>
        BeiKeSDK.response.OrderGetResponse OrderGet(BeiKeSDK.request.OrderGetRequest request, Int32 shopId);

        /// <summary>
        /// 订单发货接口
        /// </summary>
        OrderLogisticsShipResponse OrderLogisticsShip(OrderLogisticsShipRequest request, Int32 shopId);

        /// <summary>
        /// 获取定义物流公司列表
        /// </summary>
        LogisticsCompanyGetResponse LogisticsCompanyGet(LogisticsCompanyGetRequest request, Int32 shopId);
    }

    /// <summary>
    /// The DangDang calls take shopId as the last argument, like most interfaces here. Item and
    /// order requests live in separate SDK namespaces, which is why ItemGet is fully qualified.
    /// </summary>
    public interface IAPIDDOrder
    {
        #region 商品接口

        /// <summary>
        /// 商品详情获取
        /// </summary>
        DangDangSDK.Response.Item.ItemGetResponse ItemGet(DangDangSDK.Request.Item.ItemGetRequest request, Int32 shopId);

        #endregion

        #region 订单接口

        /// <summary>
        /// 用于获取订单详细信息。
        /// </summary>
        OrderDetailsGetResponse OrderDetailsGet(OrderDetailsGetRequest request, Int32 shopId);

        /// <summary>
        ///  发送订单发货服务。
        /// </summary>
        OrderGoodsSendResponse OrderGoodsSend(OrderGoodsSendRequest request, int shopId);

        /// <summary>
        /// 当当网配货接口。
        /// </summary>
        OrderGoodsDdsendResponse OrderGoodsDdsend(OrderGoodsDdsendRequest request, int shopId);

        /// <summary>
        /// 用于获取订单列表
        /// </summary>
        OrdersListGetResponse OrdersListGet(OrdersListGetRequest request, int shopId);

        /// <summary>
        /// 获取订单物流信息
        /// </summary>
        OrdersShippingInfoGetResponse OrdersShippingInfoGet(OrdersShippingInfoGetRequest request, int shopId);

        /// <summary>
        /// Decrypts encrypted order content for the given shop. Callers have to pass the shopId
        /// that owns the order, since the shop decides whose credentials are used.
        /// </summary>
        OrdersContentDecryptResponse OrdersContentDecrypt(OrdersContentDecryptRequest request, int shopId);
        #endregion
    }

    /// <summary>
    /// This interface covers the distribution-platform (IOP) order and waybill calls.
    /// LogCompanyList is written with the JALDATRO.Request type so it does not bind to a same-named
    /// type from the IOP namespace.
    /// </summary>
    public interface IAPIDYXDCJDDOrder
    {
        /// <summary>
        /// 获取分销开放平台订单列表
        /// </summary>
        IopOrderListResponse IopOrderList(IopOrderListRequest request, int shopId);

        /// <summary>
        /// 获取分销开放平台订单详情
        /// </summary>
        IopOrderInfoResponse IopOrderInfo(IopOrderInfoRequest request, int shopId);

        /// <summary>
        /// 新的获取快递电子面单号接口
        /// </summary>
        IopWaybillGetResponse IopWaybillGet(IopWaybillGetRequest request, int shopId);

        /// <summary>
        /// 申请取消电子面单号
        /// </summary>
        IopWaybillCancelResponse IopWaybillCancel(IopWaybillCancelRequest request, int shopId);

        /// <summary>
        /// 订单退货时申请返单号
        /// </summary>
        IopWaybillReturnResponse IopWaybillReturn(IopWaybillReturnRequest request, int shopId);

        /// <summary>
        /// 更新订单物流信息
        /// </summary>
        IopWaybillUpdateResponse IopWaybillUpdate(IopWaybillUpdateRequest request, int shopId);

        /// <summary>
        /// 获取当前用户所以支持自动打单的物流公司以及对应的网点
        /// </summary>
        JALDATRO.Response.OrderLogisticsCompanyListResponse LogCompanyList(JALDATRO.Request.OrderLogisticsCompanyListRequest request, int shopId);

    }

    /// <summary>
    /// Most members are keyed by shopId. The last region repeats five logistics calls as overloads
    /// that take a raw token string instead. Those overloads let a caller act without a shop
    /// record, so the token must already be valid for the target account. Changing the second
    /// parameter's type changes which overload a call binds to. The batch decrypt, encrypt,
    /// search-index and sensitive calls act on protected buyer data. Each one needs the shopId
    /// whose authorization covers the orders in the request. This type also declares
    /// LogCompanyList, just like the CJDD interface. The two stay separate contracts even though
    /// their names match.
    /// </summary>
    public interface IAPIDYXDOrder
    {
        /// <summary>
        /// 获取订单列表
        /// </summary>
        JALDATRO.Response.OrderListResponse OrdersList(JALDATRO.Request.OrderListRequest request, int shopId);

        /// <summary>
        /// 获取订单详情
        /// </summary>
        JALDATRO.Response.OrderDetailResponse OrderDetail(JALDATRO.Request.OrderDetailRequest request, int shopId);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        OrderSearchListResponse OrderSearchList(OrderSearchListRequest request, int shopId);

        /// <summary>
        /// 获取订单普通详情
        /// </summary>
        NewOrderDetailResponse NewOrderDetail(NewOrderDetailRequest request, int shopId);

        /// <summary>
        /// 订单打单发货接口
        /// </summary>
        OrderLogisticsAddResponse LogAdd(OrderLogisticsAddRequest request, int shopId);

        /// <summary>
        /// 订单备货接口
        /// </summary>
        OrderStockUpResponse OrderStockUp(OrderStockUpRequest request, int shopId);

        /// <summary>
        /// 获取物流信息
        /// </summary>
        JALDATRO.Response.OrderLogisticsCompanyListResponse LogCompanyList(JALDATRO.Request.OrderLogisticsCompanyListRequest request, int shopId);

        /// <summary>
        /// 供应商订单列表
        /// </summary>
        OrderSupplyListResponse OrderSupply(OrderSupplyListRequest request, int shopId);

        /// <summary>
        /// 订单修改物流信息
        /// </summary>
        OrderLogisticsEditResponse OrderLogEdi(OrderLogisticsEditRequest request, int shopId);

        /// <summary>
        /// 取消订单接口
        /// </summary>
        OrderCancelResponse OrderCancel(OrderCancelRequest request, int shopId);

        /// <summary>
        /// 售后订单详情接口
        /// </summary>
        AfterSaleOrderDetailResponse SaleOrderDetail(AfterSaleOrderDetailRequest request, int shopId);

        /// <summary>
        /// 商品信息列表
        /// </summary>
        ProductListResponse PorductList(ProductListRequest request, int shopId);
        JALDATRO.Response.OrderRemarkResponse OrderRemark(JALDATRO.Request.OrderRemarkRequest request, int shopId);

        /// <summary>
        /// 商品信息详情
        /// </summary>
        ProductDetailResponse ProductDetail(ProductDetailRequest request, int shopId);

        /// <summary>
        /// 订单发货接口
        /// </summary>
        OrderLogisticsAddMultiPackResponse LogisticsAddMultiPack(OrderLogisticsAddMultiPackRequest request, int shopId);

        /// <summary>
        /// 订单单包裹发货接口
        /// </summary>
        OrderLogisticsAddSinglePackResponse LogisticsAddSinglePack(OrderLogisticsAddSinglePackRequest request, int shopId);
        /// <summary>
        /// 订单单包裹修改物流信息接口
        /// </summary>
        OrderLogisticsEditByPackResponse LogisticsEditByPack(OrderLogisticsEditByPackRequest request, int shopId);
        /// <summary>
        /// 地址确认接口
        /// </summary>
        AddressConfirmResponse AddressConfirm(AddressConfirmRequest request, int shopId);
        /// <summary>
        /// 打印面单前申请取消单号接口
        /// </summary>
        LogisticsCancelOrderResponse LogisticsCancelOrder(LogisticsCancelOrderRequest request, int shopId);
        /// <summary>
        ///顺丰下单请求接口
        /// </summary>
        LogisticsCreateSFOrderResponse LogisticsCreateSFOrder(LogisticsCreateSFOrderRequest request, int shopId);
        /// <summary>
        /// 平台获取非授权网点请求接口
        /// </summary>
        LogisticsGetOutRangeResponse LogisticsGetOutRange(LogisticsGetOutRangeRequest request, int shopId);
        /// <summary>
        /// 平台申请的网点列表查询请求接口
        /// </summary>
        LogisticsListShopNetsiteResponse LogisticsListShopNetsite(LogisticsListShopNetsiteRequest request, int shopId);
        /// <summary>
        /// 新建并发货订单请求接口
        /// </summary>
        LogisticsNewCreateOrderResponse LogisticsNewCreateOrder(LogisticsNewCreateOrderRequest request, int shopId);
        /// <summary>
        /// 申请面单请求接口
        /// </summary>
        LogisticsWaybillApplyResponse LogisticsWaybillApply(LogisticsWaybillApplyRequest request, int shopId);
        /// <summary>
        /// 获取物流公司排版数据请求接口
        /// </summary>
        LogisticsTemplatelistResponse LogisticsTemplatelist(LogisticsTemplatelistRequest request, int shopId);
        /// <summary>
        /// 订单批量查看明文信息
        /// </summary>
        OrderBatchDecryptResponse OrderBatchDecrypt(OrderBatchDecryptRequest request, int shopId);
        /// <summary>
        /// 订单批量加密信息
        /// </summary>
        OrderBatchEncryptResponse OrderBatchEncrypt(OrderBatchEncryptRequest request, int shopId);
        /// <summary>
        /// 订单批量查看索引信息
        /// </summary>
        OrderBatchSearchIndexResponse OrderBatchSearchIndex(OrderBatchSearchIndexRequest request, int shopId);
        /// <summary>
        /// 订单批量查看脱敏信息
        /// </summary>
        OrderBatchSensitiveResponse OrderBatchSensitive(OrderBatchSensitiveRequest request, int shopId);
        /// <summary>
        /// 防刷单认证登录
        /// </summary>
        AntispamUserLoginResponse AntispamUserLogin(AntispamUserLoginRequest request, int shopId);
        /// <summary>
        /// 防刷单中的订单查询接口
        /// </summary>
        AntispamOrderQueryResponse AntispamOrderQuery(AntispamOrderQueryRequest request, int shopId);

        #region 分销开放接口

        /// <summary>
        /// 获取分销开放平台订单列表
        /// </summary>
        IopSellerOrderlistResponse IopSellerOrderlist(IopSellerOrderlistRequest request, int shopId);

        /// <summary>
        /// 获取分销开放平台订单详情
        /// </summary>
        IopSellerOrderlnfoResponse IopSellerOrderlnfo(IopSellerOrderlnfoRequest request, int shopId);

        /// <summary>
        /// 获得供应商列表
        /// </summary>
        IopSellerSupplierListResponse IopSellerSupplierList(IopSellerSupplierListRequest request, int shopId);

        /// <summary>
        /// 分销订单分发接口
        /// </summary>
        IopSellerDistributeResponse IopSellerDistribute(IopSellerDistributeRequest request, int shopId);

        /// <summary>
        /// 取消分销订单分发接口
        /// </summary>
        IopSellerCancleDistributeResponse IopSellerCancleDistribute(IopSellerCancleDistributeRequest request, int shopId);

        #endregion

        #region 东方购物供应商新增接口

        /// <summary>
        /// 平台申请的网点列表查询请求接口
        /// </summary>
        LogisticsListShopNetsiteResponse LogisticsListShopNetsite(LogisticsListShopNetsiteRequest request, string token);

        /// <summary>
        /// 新建并发货订单请求接口
        /// </summary>
        LogisticsNewCreateOrderResponse LogisticsNewCreateOrder(LogisticsNewCreateOrderRequest request, string token);

        /// <summary>
        /// 面单申请请求接口
        /// </summary>
        LogisticsWaybillApplyResponse LogisticsWaybillApply(LogisticsWaybillApplyRequest request, string token);

        /// <summary>
        /// 获取物流排版数据请求接口
        /// </summary>
        LogisticsTemplatelistResponse LogisticsTemplatelist(LogisticsTemplatelistRequest request, string token);

        /// <summary>
        /// 打印面单前申请撤单接口
        /// </summary>
        LogisticsCancelOrderResponse LogisticsCancelOrder(LogisticsCancelOrderRequest request, string token);

        #endregion

    }

    /// <summary>
    /// Unlike every other interface in this file, the ELM members take shopId first and the request
    /// second. Swapping the order will not compile, because the parameter types differ. Any new
    /// member should keep this order so the interface stays consistent. OrderStatusGet only covers
    /// orders from the last 15 days, as its summary states. Older orders are outside what this call
    /// is documented to return.
    /// </summary>
    public interface IAPIELMOrder
    {
        /// <summary>
        /// 物流拉单接口
        /// </summary>
        LpdspUpdStatusResponse LpdspUpdStatus(Int32 shopId, LpdspUpdStatusRequest request);

        /// <summary>
        /// 订单详情接口
        /// </summary>
        ELMSDK.Response.OrderDetailResponse OrderDetail(Int32 shopId, ELMSDK.Request.OrderDetailRequest request);

        /// <summary>
        /// 订单列表查询接口
        /// </summary>
        ELMSDK.Response.OrderListResponse OrderList(Int32 shopId, ELMSDK.Request.OrderListRequest request);

        /// <summary>
        /// 订单状态查询(只能查询15天以内的订单)
        /// </summary>
        OrderStatusGetResponse OrderStatusGet(Int32 shopId, OrderStatusGetRequest request);

        /// <summary>
        /// 店铺状态查询
        /// </summary>
        ShopStatusGetResponse ShopStatusGet(Int32 shopId, ShopStatusGetRequest request);

        /// <summary>
        /// 订单部分退款单查询
        /// </summary>
        OrderPartRefundGetResponse OrderPartRefundGet(Int32 shopId, OrderPartRefundGetRequest request);
    }

    /// <summary>
    /// FCC defines its own OrderGet request and response types in the root FCCSDK namespace. They
    /// are fully qualified to keep them apart from the BeiKe types with the same names.
    /// </summary>
    public interface IAPIFCCOrder
    {
        /// <summary>
        /// 订单发货
        /// </summary>
        SendGoodResponse SendGood(SendGoodRequest request, Int32 shopId);

        /// <summary>
        /// 订单查询
        /// </summary>
        FCCSDK.OrderGetResponse OrderGet(FCCSDK.OrderGetRequest request, Int32 shopId);
    }

    /// <summary>
    /// Here SendGood is the JG shipping call, and OrderGet actually returns an order list. The
    /// names line up with FCC's members, but the types come from ZALLEFEN.
    /// </summary>
    public interface IAPIJGOrder
    {
        /// <summary>
        /// 发货接口
        /// </summary>
        OrderSendResponse SendGood(OrderSendRequest request, Int32 shopId);

        /// <summary>
        /// 查询订单列表接口
        /// </summary>
        ZALLEFEN.Response.OrderListResponse OrderGet(ZALLEFEN.request.OrderListRequest request, Int32 shopId);
    }

    /// <summary>
    /// These members name the shop parameter shopid in lower case. Callers using named arguments
    /// must write it that way for this interface. The regions group the alliance/trade,
    /// security-log and batch data-masking calls. The batch decrypt, encrypt, desensitise and
    /// search-index calls handle protected order fields for the given shop.
    /// </summary>
    public interface IAPIKSOrder
    {
        #region 联盟

        ///<summary>
        ///商品联盟关闭订单接口
        ///@param request 请求
        ///</summary>
        OpenSellerOrderCloseResponse OpenSellerOrderClose(OpenSellerOrderCloseRequest request, int shopid);

        ///<summary>
        ///联盟分销订单信息接口
        ///@param request 请求
        ///</summary>
        OpenSellerOrderCpsDetailResponse OpenSellerOrderCpsDetail(OpenSellerOrderCpsDetailRequest request, int shopid);

        ///<summary>
        ///联盟分销订单列表接口，返回有序列表
        ///@param request 请求
        ///</summary>
        OpenSellerOrderCpsListResponse OpenSellerOrderCpsList(OpenSellerOrderCpsListRequest request, int shopid);

        ///<summary>
        ///商品交易订单详情接口
        ///@param request 请求
        ///</summary>
        OpenSellerOrderDetailResponse OpenSellerOrderDetail(OpenSellerOrderDetailRequest request, int shopid);

        ///<summary>
        ///商品交易订单发货接口
        ///@param request 请求
        ///</summary>
        OpenSellerOrderGoodsDeliverResponse OpenSellerOrderGoodsDeliver(OpenSellerOrderGoodsDeliverRequest request, int shopid);

        ///<summary>
        ///商品联盟订单物流信息修改接口
        ///@param request 请求
        ///</summary>
        OpenSellerOrderLogisticsUpdateResponse OpenSellerOrderLogisticsUpdate(OpenSellerOrderLogisticsUpdateRequest request, int shopid);

        ///<summary>
        ///商品交易订单返回有序列表接口
        ///@param request 请求
        ///</summary>
        OpenSellerOrderPcursorListResponse OpenSellerOrderPcursorList(OpenSellerOrderPcursorListRequest request, int shopid);

        ///<summary>
        ///获取商品交易退款订单信息详情接口
        ///@param request 请求
        ///</summary>
        OpenSellerOrderRefundDetailResponse OpenSellerOrderRefundDetail(OpenSellerOrderRefundDetailRequest request, int shopid);

        ///<summary>
        ///修改订单SKU接口
        ///@param request 请求
        ///</summary>
        OpenSellerOrderSkuUpdateResponse OpenSellerOrderSkuUpdate(OpenSellerOrderSkuUpdateRequest request, int shopid);

        ///<summary>
        ///根据Ks获取买家快服务信息接口
        ///@param request 请求
        ///</summary>
        OpenServiceMarketBuyerServiceInfoResponse OpenServiceMarketBuyerServiceInfo(OpenServiceMarketBuyerServiceInfoRequest request, int shopid);

        ///<summary>
        ///订单详情
        ///@param request 请求
        ///</summary>
        OpenServiceMarketOrderDetailResponse OpenServiceMarketOrderDetail(OpenServiceMarketOrderDetailRequest request, int shopid);

        ///<summary>
        ///查询首页服务列表
        ///@param request 请求
        ///</summary>
        OpenServiceMarketOrderListResponse OpenServiceMarketOrderList(OpenServiceMarketOrderListRequest request, int shopid);
        #endregion

        #region 安全设置

        ///<summary>
        ///登录日志查询接口接口
        ///@param request 请求
        ///</summary>
        OpenSecurityLogLoginResponse OpenSecurityLogLogin(OpenSecurityLogLoginRequest request, int shopid);

        ///<summary>
        ///日志查询接口接口
        ///@param request 请求
        ///</summary>
        OpenSecurityLogOpenResponse OpenSecurityLogOpen(OpenSecurityLogOpenRequest request, int shopid);

        ///<summary>
        ///订单访问情况接口
        ///@param request 请求
        ///</summary>
        OpenSecurityLogOrderResponse OpenSecurityLogOrder(OpenSecurityLogOrderRequest request, int shopid);

        ///<summary>
        ///订单接口访问情况
        ///@param request 请求
        ///</summary>
        OpenSecurityLogSqlResponse OpenSecurityLogSql(OpenSecurityLogSqlRequest request, int shopid);

        #endregion

        #region 批量数据脱敏接口

        ///<summary>
        ///订单指针查询
        ///@param request 请求
        ///</summary>
        OpenOrderCursorListResponse OpenOrderCursorList(OpenOrderCursorListRequest request, int shopid);

        ///<summary>
        ///订单详情查询
        ///@param request 请求
        ///</summary>
        OpenOrderDetailResponse OpenOrderDetail(OpenOrderDetailRequest request, int shopid);

        ///<summary>
        ///订单批量解密
        ///@param request 请求
        ///</summary>
        OpenOrderDecryptBatchResponse OpenOrderDecryptBatch(OpenOrderDecryptBatchRequest request, int shopid);

        ///<summary>
        ///订单批量加密
        ///@param request 请求
        ///</summary>
        OpenOrderEncryptBatchResponse OpenOrderEncryptBatch(OpenOrderEncryptBatchRequest request, int shopid);

        ///<summary>
        ///订单批量脱敏
        ///@param request 请求
        ///</summary>
        OpenOrderDesensitiseBatchResponse OpenOrderDesensitiseBatch(OpenOrderDesensitiseBatchRequest request, int shopid);

        ///<summary>
        ///订单批量查询索引值
        ///@param request 请求
        ///</summary>
        OpenOrderSearchIndexBatchResponse OpenOrderSearchIndexBatch(OpenOrderSearchIndexBatchRequest request, int shopid);

        #endregion
    }

    /// <summary>
    /// PELBETEC calls take the request first and shopId second. GetItem comes from the NORDANEX order
    /// namespace and is fully qualified to avoid a clash with the DangDang ItemGet types.
    /// </summary>
    public interface IAPIMGJTrade
    {
        /// <summary>
        /// 订单发货接口
        /// </summary>
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, Int32 shopId);

        /// <summary>
        /// 查询订单详情接口
        /// </summary>
        OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, Int32 shopId);

        /// <summary>
        /// 查询订单列表接口
        /// </summary>
        OrderListGetResponse GetOrderList(OrderListGetRequest request, Int32 shopId);

        /// <summary>
        /// 商品编辑
        /// </summary>
        NORDANEX.Response.Order.ItemGetResponse GetItem(NORDANEX.Request.Order.ItemGetRequest request, Int32 shopId);

        /// <summary>
        /// Fetches shop information through the same per-shop credential lookup as the order calls.
        /// </summary>
        ShopGetResponse GetShop(ShopGetRequest request, Int32 shopId);

    }


}
