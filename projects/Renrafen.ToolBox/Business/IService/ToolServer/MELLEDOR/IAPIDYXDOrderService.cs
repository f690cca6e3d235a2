/*
 * Groups one platform's calls into order queries and edits, logistics and per-package shipping,
 * product lookups, waybill and template calls, batch encryption, decryption, desensitising and
 * search indexing of sensitive fields, risk-control queries and IOP seller order calls. The
 * interface holds no state, so any order between calls is left to the implementing class and its
 * callers. Five logistics operations are declared twice, once keyed by shop id and once by a
 * string token.
 */
using JALDATRO.Request;
using JALDATRO.Response;
using Renrafen.ToolBox.Common;


namespace Renrafen.ToolBox.Business.IService.ToolServer.MELLEDOR
{
    /// <summary>
    /// Contract for one platform's order, logistics, product and buyer-data calls. Each call is
    /// made for the shop given by shopId, and the request and response types come from JALDATRO.
    /// </summary>
    internal interface IAPIDYXDOrderService : IServiceBase
    {

        /// <summary>
        /// Lists orders through OrderListRequest; OrderSearchList is a separate call with its own
        /// request and response types, so the two are not interchangeable.
        /// </summary>
        OrderListResponse OrdersList(OrderListRequest request, int shopId);

        /// <summary>
        /// Fetches one order's detail; NewOrderDetail is a distinct call that returns
        /// NewOrderDetailResponse, and callers pick between them by request type.
        /// </summary>
        OrderDetailResponse OrderDetail(OrderDetailRequest request, int shopId);

        OrderSearchListResponse OrderSearchList(OrderSearchListRequest request, int shopId);

        NewOrderDetailResponse NewOrderDetail(NewOrderDetailRequest request, int shopId);

        /// <summary>
        /// Adds logistics for an order in one call; the per-package variants are
        /// LogisticsAddSinglePack and LogisticsAddMultiPack, each with its own request type.
        /// </summary>
        OrderLogisticsAddResponse LogAdd(OrderLogisticsAddRequest request, int shopId);

        OrderStockUpResponse OrderStockUp(OrderStockUpRequest request, int shopId);

        /// <summary>
        /// Same name and signature as LogCompanyList in IAPIDYXDCJDDOrderService, so a class
        /// implementing both interfaces can satisfy both with one public method.
        /// </summary>
        OrderLogisticsCompanyListResponse LogCompanyList(OrderLogisticsCompanyListRequest request, int shopId);

        OrderSupplyListResponse OrderSupply(OrderSupplyListRequest request, int shopId);

        /// <summary>
        /// Edits logistics through OrderLogisticsEditRequest; package-level edits go through
        /// LogisticsEditByPack instead.
        /// </summary>
        OrderLogisticsEditResponse OrderLogEdi(OrderLogisticsEditRequest request, int shopId);

        OrderCancelResponse OrderCancel(OrderCancelRequest request, int shopId);

        AfterSaleOrderDetailResponse SaleOrderDetail(AfterSaleOrderDetailRequest request, int shopId);

        //获取商品列表
        ProductListResponse PorductList(ProductListRequest request, int shopId);
        OrderRemarkResponse OrderRemark(OrderRemarkRequest request, int shopId);

        ProductDetailResponse ProductDetail(ProductDetailRequest request, int shopId);

        /// <summary>
        /// Multi-pack and single-pack adds take separate request types, so the caller must choose
        /// the method whose request matches how the order is packed.
        /// </summary>
        OrderLogisticsAddMultiPackResponse LogisticsAddMultiPack(OrderLogisticsAddMultiPackRequest request, int shopId);

        OrderLogisticsAddSinglePackResponse LogisticsAddSinglePack(OrderLogisticsAddSinglePackRequest request, int shopId);

        OrderLogisticsEditByPackResponse LogisticsEditByPack(OrderLogisticsEditByPackRequest request, int shopId);

        // 顺丰包裹地址确认接口
        AddressConfirmResponse AddressConfirm(AddressConfirmRequest request, int shopId);

        //取消订单
        LogisticsCancelOrderResponse LogisticsCancelOrder(LogisticsCancelOrderRequest request, int shopId);
        //顺丰物流订单创建单号接口
        LogisticsCreateSFOrderResponse LogisticsCreateSFOrder(LogisticsCreateSFOrderRequest request, int shopId);
        //【顺丰】查询地址库是否在配送范围
        LogisticsGetOutRangeResponse LogisticsGetOutRange(LogisticsGetOutRangeRequest request, int shopId);
        //【顺丰】随单地址打印
        LogisticsListShopNetsiteResponse LogisticsListShopNetsite(LogisticsListShopNetsiteRequest request, int shopId);
        //【顺丰】下单
        LogisticsNewCreateOrderResponse LogisticsNewCreateOrder(LogisticsNewCreateOrderRequest request, int shopId);
        //【顺丰】顺丰菜鸟电子面单
        LogisticsWaybillApplyResponse LogisticsWaybillApply(LogisticsWaybillApplyRequest request, int shopId);
        //随单地址面单模板
        LogisticsTemplatelistResponse LogisticsTemplatelist(LogisticsTemplatelistRequest request, int shopId);

        //敏感信息解密
        OrderBatchDecryptResponse OrderBatchDecrypt(OrderBatchDecryptRequest request, int shopId);
        //【加密】批量订单加密敏感字段
        OrderBatchEncryptResponse OrderBatchEncrypt(OrderBatchEncryptRequest request, int shopId);
        //addIndex  import 接口
        OrderBatchSearchIndexResponse OrderBatchSearchIndex(OrderBatchSearchIndexRequest request, int shopId);
        //【脱敏】批量订单对敏感字段按用户权限脱敏
        OrderBatchSensitiveResponse OrderBatchSensitive(OrderBatchSensitiveRequest request, int shopId);
        //【风控】获取反欺诈服务token
        AntispamUserLoginResponse AntispamUserLogin(AntispamUserLoginRequest request, int shopId);
        //【风控】批量查询订单风控结果
        AntispamOrderQueryResponse AntispamOrderQuery(AntispamOrderQueryRequest request, int shopId);

        //【京东】京喜移动-查询订单
        JALDATRO.Response.IOP.IopSellerOrderlistResponse IopSellerOrderlist(JALDATRO.Request.IOP.IopSellerOrderlistRequest request, int shopId);
        //【京东】京喜移动-查询订单详情
        JALDATRO.Response.IOP.IopSellerOrderlnfoResponse IopSellerOrderlnfo(JALDATRO.Request.IOP.IopSellerOrderlnfoRequest request, int shopId);
        //【京东】京喜移动-查询订单列表-供应商险种
        JALDATRO.Response.IOP.IopSellerSupplierListResponse IopSellerSupplierList(JALDATRO.Request.IOP.IopSellerSupplierListRequest request, int shopId);
        //【京东】京喜移动-推送批量订单-企业客户
        JALDATRO.Response.IOP.IopSellerDistributeResponse IopSellerDistribute(JALDATRO.Request.IOP.IopSellerDistributeRequest request, int shopId);
        //【京东】京喜移动-撤回批量订单-企业客户
        JALDATRO.Response.IOP.IopSellerCancleDistributeResponse IopSellerCancleDistribute(JALDATRO.Request.IOP.IopSellerCancleDistributeRequest request, int shopId);

        /// <summary>
        /// From here on, five logistics calls repeat earlier ones with the same request types but
        /// take a string token in place of the shop id; C# picks the overload from the second
        /// argument's type, so passing an int reaches the shop-based version.
        /// </summary>
        LogisticsListShopNetsiteResponse LogisticsListShopNetsite(LogisticsListShopNetsiteRequest request, string token);

        LogisticsNewCreateOrderResponse LogisticsNewCreateOrder(LogisticsNewCreateOrderRequest request, string token);

        /// <summary>
        /// Token-keyed counterpart of the shop-keyed LogisticsWaybillApply.
        /// </summary>
        LogisticsWaybillApplyResponse LogisticsWaybillApply(LogisticsWaybillApplyRequest request, string token);

        LogisticsTemplatelistResponse LogisticsTemplatelist(LogisticsTemplatelistRequest request, string token);

        /// <summary>
        /// Token-keyed counterpart of LogisticsCancelOrder; an implementing class must supply both
        /// overloads.
        /// </summary>
        LogisticsCancelOrderResponse LogisticsCancelOrder(LogisticsCancelOrderRequest request, string token);
    }
}
