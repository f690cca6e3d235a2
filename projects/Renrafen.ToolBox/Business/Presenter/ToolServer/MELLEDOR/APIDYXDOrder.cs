/*
 * Routes the JALDATRO order, logistics, waybill, encryption and IOP supplier calls from the
 * internal IAPIDYXDOrder interface to IAPIDYXDOrderService. Most methods take a request and an int
 * shopId. Five logistics methods near the end are overloaded with a string token in place of
 * shopId, so the same operation can be reached either by shop or by token. Every method passes its
 * arguments through unchanged and returns the service's response as it is. Only the injected
 * service is kept, so nothing here links one call to another or enforces an order between them.
 */
using Renrafen.ToolBox.Business.BLL.ToolServer.MELLEDOR;
using Renrafen.ToolBox.Business.IService.Authentication;
using Renrafen.ToolBox.Business.IService.ToolServer.MELLEDOR;
using Renrafen.ToolBox.Tool.SysAPI;
using JALDATRO.Request;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.MELLEDOR
{
   internal class APIDYXDOrder : IAPIDYXDOrder
    {
        /// <summary>
        /// Assigned once by the constructor. With a null service, each call throws
        /// NullReferenceException instead of returning a response.
        /// </summary>
        IAPIDYXDOrderService _service = null;
        public APIDYXDOrder(IAPIDYXDOrderService service)
        {
            this._service = service;
        }
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderListResponse OrdersList(JALDATRO.Request.OrderListRequest request, int shopId)
        {
            // OrdersList and OrderSearchList are separate service calls with their own request
            // types. This class neither picks between them nor merges their results.
            return _service.OrdersList(request, shopId);
        }
        /// <summary>
        /// 查看订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderDetailResponse OrderDetail(JALDATRO.Request.OrderDetailRequest request, int shopId)
        {
            // OrderDetail and NewOrderDetail take different request types and return different
            // response types. Neither falls back to the other when one fails.
            return _service.OrderDetail(request, shopId);
        }
        /// <summary>
        /// 条件搜索订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderSearchListResponse OrderSearchList(JALDATRO.Request.OrderSearchListRequest request, int shopId)
        {
            // Search conditions travel inside the OrderSearchListRequest and are not inspected
            // here. An empty request is forwarded as it is.
            return _service.OrderSearchList(request, shopId);
        }
        /// <summary>
        /// 搜索订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.NewOrderDetailResponse NewOrderDetail(JALDATRO.Request.NewOrderDetailRequest request, int shopId)
        {
            // NewOrderDetail gives no link to OrderSearchList results. The caller must copy any
            // ids from one response into the next request.
            return _service.NewOrderDetail(request, shopId);
        }
        /// <summary>
        /// 创建物流订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderLogisticsAddResponse LogAdd(JALDATRO.Request.OrderLogisticsAddRequest request, int shopId)
        {
            // LogAdd, LogisticsAddMultiPack and LogisticsAddSinglePack each forward to a different
            // service method. Which one applies to an order is the caller's choice.
            return _service.LogAdd(request, shopId);
        }
        /// <summary>
        /// 订单补货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderStockUpResponse OrderStockUp(JALDATRO.Request.OrderStockUpRequest request, int shopId)
        {
            // Restocking is forwarded once with no retry, so calling it twice sends two requests
            // to the service.
            return _service.OrderStockUp(request, shopId);
        }
        /// <summary>
        /// 获取物流公司列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderLogisticsCompanyListResponse LogCompanyList(JALDATRO.Request.OrderLogisticsCompanyListRequest request, int shopId)
        {
            // The APIDYXDCJDDOrder wrapper's LogCompanyList uses this same request and response
            // pair, so both routes return the same response type.
            return _service.LogCompanyList(request, shopId);
        }
        /// <summary>
        /// 订单配货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderSupplyListResponse OrderSupply(JALDATRO.Request.OrderSupplyListRequest request, int shopId)
        {
            // OrderSupply forwards an OrderSupplyListRequest and returns an
            // OrderSupplyListResponse. The method name differs from the type names, so searches by
            // type name will not find it.
            return _service.OrderSupply(request, shopId);
        }
        /// <summary>
        /// 修改订单物流
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderLogisticsEditResponse OrderLogEdi(JALDATRO.Request.OrderLogisticsEditRequest request, int shopId)
        {
            // OrderLogEdi forwards an OrderLogisticsEditRequest. LogisticsEditByPack further down
            // is a separate service call with its own request type.
            return _service.OrderLogEdi(request, shopId);
        }
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderCancelResponse OrderCancel(JALDATRO.Request.OrderCancelRequest request, int shopId)
        {
            // Cancellation is forwarded once, with no confirmation step or retry. The caller must
            // check the response to learn whether it took effect.
            return _service.OrderCancel(request, shopId);
        }
        /// <summary>
        /// 查询限时退货订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public  JALDATRO.Response.AfterSaleOrderDetailResponse SaleOrderDetail(JALDATRO.Request.AfterSaleOrderDetailRequest request, int shopId)
        {
            // SaleOrderDetail is the method name used here and on the service, while the request
            // and response types are named AfterSaleOrderDetail.
            return _service.SaleOrderDetail(request, shopId);
        }
        /// <summary>
        /// 商品列表获取
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.ProductListResponse PorductList(JALDATRO.Request.ProductListRequest request, int shopId)
        {
            // This forwards to the service method of the same spelling, PorductList, with the
            // ProductListRequest unchanged.
            return _service.PorductList(request, shopId);
        }
        /// <summary>
        /// OrderRemark has no documentation block but follows the same pattern as the others: the
        /// OrderRemarkRequest and shopId go in, and the service's OrderRemarkResponse comes out
        /// unchanged.
        /// </summary>
        public JALDATRO.Response.OrderRemarkResponse OrderRemark(JALDATRO.Request.OrderRemarkRequest request, int shopId)
        {
            return _service.OrderRemark(request, shopId);
        }
        /// <summary>
        /// 根据商品SKUid批量查询货品信息列表详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.ProductDetailResponse ProductDetail(JALDATRO.Request.ProductDetailRequest request, int shopId)
        {
            // One request can carry several SKU ids. Any limit on how many ids it holds is not
            // checked here.
            return _service.ProductDetail(request, shopId);
        }
        /// <summary>
        /// 批量设置物流订单号(可建包商)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderLogisticsAddMultiPackResponse LogisticsAddMultiPack(JALDATRO.Request.OrderLogisticsAddMultiPackRequest request, int shopId)
        {
            // The multi-package and single-package variants share no code here. Each forwards to
            // its own service method with its own request type.
            return _service.LogisticsAddMultiPack(request, shopId);
        }
        /// <summary>
        /// 单笔设置物流订单号(可建包商)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderLogisticsAddSinglePackResponse LogisticsAddSinglePack(JALDATRO.Request.OrderLogisticsAddSinglePackRequest request, int shopId)
        {
            return _service.LogisticsAddSinglePack(request, shopId);
        }
        /// <summary>
        /// 根据包裹单号修改物流单号
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderLogisticsEditByPackResponse LogisticsEditByPack(JALDATRO.Request.OrderLogisticsEditByPackRequest request, int shopId)
        {
            // Editing by package is a separate service call from OrderLogEdi, so a change made
            // through one does not call the other.
            return _service.LogisticsEditByPack(request, shopId);
        }
        /// <summary>
        /// 打印电子面单地址联数据（需二次加解密）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.AddressConfirmResponse AddressConfirm(JALDATRO.Request.AddressConfirmRequest request, int shopId)
        {
            // This method does no decryption itself, so the data comes back in whatever encrypted
            // form the service returns.
            return _service.AddressConfirm(request, shopId);
        }
        /// <summary>
        /// 装车扫描取消接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsCancelOrderResponse LogisticsCancelOrder(JALDATRO.Request.LogisticsCancelOrderRequest request, int shopId)
        {
            // This overload selects the shop by int shopId. The LogisticsCancelOrder overload at
            // the end takes the same request with a string token instead.
            return _service.LogisticsCancelOrder(request, shopId);
        }
        /// <summary>
        /// 创建顺丰订单（需二次加解密）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsCreateSFOrderResponse LogisticsCreateSFOrder(JALDATRO.Request.LogisticsCreateSFOrderRequest request, int shopId)
        {
            // No encryption or decryption happens in this method. The request must already be
            // prepared by the caller, and the response is returned as received.
            return _service.LogisticsCreateSFOrder(request, shopId);
        }
        /// <summary>
        /// 查询快递公司超区类型
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsGetOutRangeResponse LogisticsGetOutRange(JALDATRO.Request.LogisticsGetOutRangeRequest request, int shopId)
        {
            // The out-of-range result is returned as the service produces it. No decision is made
            // on it here.
            return _service.LogisticsGetOutRange(request, shopId);
        }
        /// <summary>
        /// 关联揽件网点列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsListShopNetsiteResponse LogisticsListShopNetsite(JALDATRO.Request.LogisticsListShopNetsiteRequest request, int shopId)
        {
            // This shopId overload and the token overload below share a name and a request type.
            // C# chooses by the second argument: LogisticsListShopNetsite(req, 12) binds here,
            // while LogisticsListShopNetsite(req, "abc") or a bare null binds to the token
            // version, because null cannot convert to int.
            return _service.LogisticsListShopNetsite(request, shopId);
        }
        /// <summary>
        /// 批量新生成电子面单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsNewCreateOrderResponse LogisticsNewCreateOrder(JALDATRO.Request.LogisticsNewCreateOrderRequest request, int shopId)
        {
            // Batch creation is sent as one request. Whether one bad entry fails the whole batch
            // is up to the service and shows only in the response.
            return _service.LogisticsNewCreateOrder(request, shopId);
        }
        /// <summary>
        /// 电子面单取号
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsWaybillApplyResponse LogisticsWaybillApply(JALDATRO.Request.LogisticsWaybillApplyRequest request, int shopId)
        {
            // Number assignment is forwarded once. A repeated call sends a fresh request, and this
            // class does not detect duplicates.
            return _service.LogisticsWaybillApply(request, shopId);
        }
        /// <summary>
        /// 查询菜鸟绑定的物流模板信息列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsTemplatelistResponse LogisticsTemplatelist(JALDATRO.Request.LogisticsTemplatelistRequest request, int shopId)
        {
            // Template listing uses the same forward-and-return pattern, and its token overload
            // appears at the end.
            return _service.LogisticsTemplatelist(request, shopId);
        }
        /// <summary>
        /// 订单批量解密
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderBatchDecryptResponse OrderBatchDecrypt(JALDATRO.Request.OrderBatchDecryptRequest request, int shopId)
        {
            // OrderBatchDecrypt, OrderBatchEncrypt, OrderBatchSearchIndex and OrderBatchSensitive
            // are four independent forwards. No data passes between them here, so a caller that
            // encrypts and later decrypts must carry the values itself.
            return _service.OrderBatchDecrypt(request, shopId);
        }
        /// <summary>
        /// 订单批量加密
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderBatchEncryptResponse OrderBatchEncrypt(JALDATRO.Request.OrderBatchEncryptRequest request, int shopId)
        {
            // Encrypted output stays in the response object. This class does not cache it for a
            // later decrypt call.
            return _service.OrderBatchEncrypt(request, shopId);
        }
        /// <summary>
        /// 订单批量加密索引（大头笔）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderBatchSearchIndexResponse OrderBatchSearchIndex(JALDATRO.Request.OrderBatchSearchIndexRequest request, int shopId)
        {
            // The search-index result is returned as it is and is not combined with
            // OrderBatchEncrypt output here.
            return _service.OrderBatchSearchIndex(request, shopId);
        }
        /// <summary>
        /// 订单批量脱敏
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderBatchSensitiveResponse OrderBatchSensitive(JALDATRO.Request.OrderBatchSensitiveRequest request, int shopId)
        {
            // Masking is done by the service. This method only hands over the request and returns
            // the response.
            return _service.OrderBatchSensitive(request, shopId);
        }
        /// <summary>
        /// 拆单用户登录接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.AntispamUserLoginResponse AntispamUserLogin(JALDATRO.Request.AntispamUserLoginRequest request, int shopId)
        {
            // AntispamUserLogin and AntispamOrderQuery are forwarded independently. Nothing here
            // keeps a login result for the later query, so any such dependency rests with the
            // caller or the service.
            return _service.AntispamUserLogin(request, shopId);
        }
        /// <summary>
        ///  【拆单】拆单子订单及大头笔信息查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.AntispamOrderQueryResponse AntispamOrderQuery(JALDATRO.Request.AntispamOrderQueryRequest request, int shopId)
        {
            // The query does not check for an earlier AntispamUserLogin call. Calling it first is
            // not enforced here.
            return _service.AntispamOrderQuery(request, shopId);
        }
        /// <summary>
        /// 获取供应商待铺货列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopSellerOrderlistResponse IopSellerOrderlist(JALDATRO.Request.IOP.IopSellerOrderlistRequest request, int shopId)
        {
            // The IOP calls use the JALDATRO.Request.IOP and Response.IOP types, which are distinct
            // from the same-named non-IOP types.
            return _service.IopSellerOrderlist(request, shopId);
        }
        /// <summary>
        /// 获取供应商铺货详情信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopSellerOrderlnfoResponse IopSellerOrderlnfo(JALDATRO.Request.IOP.IopSellerOrderlnfoRequest request, int shopId)
        {
            // The method name and types spell Orderlnfo with a lowercase l, and the service method
            // uses the same spelling.
            return _service.IopSellerOrderlnfo(request, shopId);
        }
        /// <summary>
        /// 获取供应商供应品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopSellerSupplierListResponse IopSellerSupplierList(JALDATRO.Request.IOP.IopSellerSupplierListRequest request, int shopId)
        {
            // The supplier list is returned unchanged, and no filtering is applied by this class.
            return _service.IopSellerSupplierList(request, shopId);
        }
        /// <summary>
        /// 供应商选择铺货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopSellerDistributeResponse IopSellerDistribute(JALDATRO.Request.IOP.IopSellerDistributeRequest request, int shopId)
        {
            // IopSellerDistribute and IopSellerCancleDistribute are opposite operations forwarded
            // as they are. Calling one neither checks nor undoes the state left by the other.
            return _service.IopSellerDistribute(request, shopId);
        }
        /// <summary>
        /// 供应商取消铺货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopSellerCancleDistributeResponse IopSellerCancleDistribute(JALDATRO.Request.IOP.IopSellerCancleDistributeRequest request, int shopId)
        {
            // The cancel request is forwarded once, and the response alone shows whether anything
            // was cancelled.
            return _service.IopSellerCancleDistribute(request, shopId);
        }
        /// <summary>
        /// 关联揽件网点列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsListShopNetsiteResponse LogisticsListShopNetsite(JALDATRO.Request.LogisticsListShopNetsiteRequest request, string token)
        {
            // Token overloads pass the string straight to the service's matching overload in place
            // of shopId. The token is not checked for null or empty here.
            return _service.LogisticsListShopNetsite(request, token);
        }
        /// <summary>
        /// 批量新生成电子面单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsNewCreateOrderResponse LogisticsNewCreateOrder(JALDATRO.Request.LogisticsNewCreateOrderRequest request, string token)
        {
            // This is the token counterpart of the shopId LogisticsNewCreateOrder above. Both take
            // the same request type, so only the second argument's type decides which one runs.
            return _service.LogisticsNewCreateOrder(request, token);
        }
        /// <summary>
        /// 电子面单取号
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsWaybillApplyResponse LogisticsWaybillApply(JALDATRO.Request.LogisticsWaybillApplyRequest request, string token)
        {
            // Like the other token overloads, this does not check the token and never involves
            // shopId.
            return _service.LogisticsWaybillApply(request, token);
        }
        /// <summary>
        /// 查询菜鸟绑定的物流模板信息列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsTemplatelistResponse LogisticsTemplatelist(JALDATRO.Request.LogisticsTemplatelistRequest request, string token)
        {
            // This is the token counterpart of the shopId LogisticsTemplatelist, with an identical
            // request and response type.
            return _service.LogisticsTemplatelist(request, token);
        }
        /// <summary>
        /// 装车扫描/运单状态推送取消接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public JALDATRO.Response.LogisticsCancelOrderResponse LogisticsCancelOrder(JALDATRO.Request.LogisticsCancelOrderRequest request, string token)
        {
            // This uses the same request type as the shopId LogisticsCancelOrder above. For
            // example, an int variable as the second argument reaches the shopId version, and a
            // string variable reaches this one.
            return _service.LogisticsCancelOrder(request, token);
        }
    }
}
