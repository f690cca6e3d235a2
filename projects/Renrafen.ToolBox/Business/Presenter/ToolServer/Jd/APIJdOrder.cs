/*
 * Exposes a shop's order operations and waybill-print operations. On the order side these cover
 * order search and detail, each in normal and FBP form; print data and outbound, each in Sop, Lbp
 * and Sopl variants; overseas outbound and delivery; waybill updates; vendor remarks; delete
 * applications; order splitting; logistics updates; and phone-number queries. On the print side
 * they cover template lists, print-data pulls and waybill cancellation. Every method forwards its
 * request and shop id to one injected order service and returns the response unchanged. The class
 * keeps no state besides that reference and needs no particular call order, and its types come
 * from both the capitalised and the lower-case BeltaRel namespaces imported above.
 */
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Tool;
using BeltaRel.Response.Order;
using BeltaRel.Response.Sku;
using BeltaRel.Request.Order;
using BeltaRel.Request.Sku;
using BeltaRel.response.print;
using BeltaRel.request.print;
using BeltaRel.response.delivery;
using BeltaRel.request.delivery;
using BeltaRel.response.order;
using BeltaRel.request.order;
namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Jd
{
    /// <summary>
    /// Internal by default, since no access modifier is written, and it is used through
    /// IAPIJdOrder.
    /// </summary>
    class APIJdOrder : IAPIJdOrder
    {
        /// <summary>
        /// The only field: assigned in the constructor and read by every method, including the
        /// print-service methods in the second region.
        /// </summary>
        private IAPIJdOrderService _aPIJdOrderService = null;
        /// <summary>
        /// A null service is stored as given and fails only at the first forwarded call, with a
        /// NullReferenceException.
        /// </summary>
        public APIJdOrder(IAPIJdOrderService aPIJdOrderService) {
            this._aPIJdOrderService = aPIJdOrderService;
        }
        #region 订单服务
        /// <summary>
        /// jingdong.order.search
        /// 查询订单列表
        /// 
        /// 订单查询接口，用来：主动查询自己名下待处理订单或者获取自己的已完成订单列表。<br />注意：1、查询过程中返回500响应码时一般是京东平台流控，需要间隔一段时间后再尝试；2、POP京配自建仓订单不在此接口提供范围内，默认该接口不返回京配自建仓订单信息；
        /// </summary>

        public OrderSearchResponse OrderSearch(OrderSearchRequest request, int shopId)
        {
            // No retry or delay happens in this method. A rate-limited search, which the summary
            // above says returns code 500, comes back to the caller just as the service returns
            // it, so any waiting and retrying is up to the caller.
            return _aPIJdOrderService.OrderSearch(request, shopId);
        }

        /// <summary>
        /// jingdong.order.get
        /// 根据订单号查询订单详情
        /// 
        /// 该方法用于查询订单详情<br /><br />
        /// </summary>

        public OrderGetResponse OrderGet(OrderGetRequest request, int shopId)
        {
            // Order detail by id: besides the shop id, the request is the only input, and the
            // result is the service's own response object, returned without any copy being made
            // here.
            return _aPIJdOrderService.OrderGet(request, shopId);
        }

        /// <summary>
        /// jingdong.order.fbp.search
        /// 查询订单列表
        /// 
        /// 订单查询接口，用来：主动查询自己名下待处理FBP订单或者获取自己的已完成FBP订单列表。<br />注意：1、查询过程中返回500响应码时一般是京东平台流控，需要间隔一段时间后再尝试；2、此接口仅支持查询FBP订单
        /// </summary>

        public OrderFbpSearchResponse OrderFbpSearch(OrderFbpSearchRequest request, int shopId)
        {
            // The FBP search and get calls use their own request and response types and service
            // methods, and they are not routed through OrderSearch or OrderGet.
            return _aPIJdOrderService.OrderFbpSearch(request, shopId);
        }

        /// <summary>
        /// jingdong.order.fbp.get
        /// 根据订单号查询FBP订单详情
        /// 
        /// 订单查询接口，用来根据订单号查询FBP订单详情
        /// </summary>

        public OrderFbpGetResponse OrderFbpGet(OrderFbpGetRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderFbpGet(request, shopId);
        }

        /// <summary>
        /// jingdong.order.print
        /// 商品打印
        /// 
        /// 商品打印
        /// </summary>

        public OrderPrintResponse OrderPrint(OrderPrintRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderPrint(request, shopId);
        }

        /// <summary>
        /// jingdong.order.PrintData.get
        /// 打印数据获取
        /// 
        /// 调用方法：jingdong.order.PrintData.get  参数：  1、orderId：订单ID   2、waybill：面单模板下载后的打印标签号   返回值：  1、订单表的商品信息   2、获取打印数据模板(静态,固定值用)   3、获取打印数据模板(动态,变化值用，将要打印出来的值)
        /// </summary>

        public OrderPrintDataGetResponse OrderPrintDataGet(OrderPrintDataGetRequest request, int shopId)
        {
            // The Print, Sop, Lbp and Sopl print-data methods are four separate service calls. The
            // presenter does not choose among them, so the caller picks the one that matches the
            // order type.
            return _aPIJdOrderService.OrderPrintDataGet(request, shopId);
        }

        /// <summary>
        /// jingdong.order.SopPrintData.get
        /// 打印数据获取
        /// 
        /// 调用方法：jingdong.order.SopPrintData.get  参数：  1、orderId：订单ID   2、waybill：面单模板下载后的打印标签号   返回值：  1、订单表的商品信息   2、获取静态数据模板   3、获取动态数据模板
        /// </summary>

        public OrderSopPrintDataGetResponse OrderSopPrintDataGet(OrderSopPrintDataGetRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderSopPrintDataGet(request, shopId);
        }

        /// <summary>
        /// jingdong.order.LbpPrintData.get
        /// 打印数据获取
        /// 
        /// 调用方法：jingdong.order.LbpPrintData.get  参数：  1、orderId：订单ID   2、waybill：面单模板下载后的打印标签号   返回值：  1、订单表的商品信息   2、获取静态数据模板   3、获取动态数据模板
        /// </summary>

        public OrderLbpPrintDataGetResponse OrderLbpPrintDataGet(OrderLbpPrintDataGetRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderLbpPrintDataGet(request, shopId);
        }

        /// <summary>
        /// jingdong.order.soplPrintData.get
        /// 打印数据获取
        /// 
        /// 调用方法：jingdong.order.soplPrintData.get  参数：  1、orderId：订单ID   2、waybill：面单模板下载后的打印标签号   返回值：  1、订单表的商品信息   2、获取静态数据模板   3、获取动态数据模板
        /// </summary>

        public OrderSoplPrintDataGetResponse OrderSoplPrintDataGet(OrderSoplPrintDataGetRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderSoplPrintDataGet(request, shopId);
        }

        /// <summary>
        /// jingdong.order.SopOutstorage
        /// 订单出库
        /// 
        /// 订单出库
        /// </summary>

        public OrderSopOutstorageResponse OrderSopOutstorage(OrderSopOutstorageRequest request, int shopId)
        {
            // The outbound step likewise has Sop, Lbp, Sopl and generic shipment forms, and each
            // is forwarded to its own service method with no check of which one applies.
            return _aPIJdOrderService.OrderSopOutstorage(request, shopId);
        }

        /// <summary>
        /// jingdong.order.LbpOutstorage
        /// 订单出库
        /// 
        /// 订单出库
        /// </summary>

        public OrderLbpOutstorageResponse OrderLbpOutstorage(OrderLbpOutstorageRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderLbpOutstorage(request, shopId);
        }

        /// <summary>
        /// jingdong.order.soplOutstorage.
        /// 订单出库
        /// 
        /// 订单出库
        /// </summary>

        public OrderSoplOutstorageResponse OrderSoplOutstorage(OrderSoplOutstorageRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderSoplOutstorage(request, shopId);
        }

        /// <summary>
        /// jingdong.order.shipment
        /// 订单出库
        /// 
        /// 订单出库
        /// </summary>

        public OrderShipmentResponse OrderShipMent(OrderShipmentRequest request, int shopId)
        {
            // The method name is spelled OrderShipMent with a capital M, matching the service
            // method it calls, while its types use OrderShipment.
            return _aPIJdOrderService.OrderShipMent(request, shopId);
        }

        /// <summary>
        /// jingdong.order.overseas.order.outStorage
        /// 跨境订单出库
        /// 
        /// 操作类型更新为已出库
        /// </summary>

        public OverseasOrderSopOutstorageResponse OverseasOrderSopOutstorage(OverseasOrderSopOutstorageRequest request, int shopId)
        {
            // The overseas outbound and delivery calls are forwarded independently, and nothing
            // here requires outbound to be called before delivery.
            return _aPIJdOrderService.OverseasOrderSopOutstorage(request, shopId);
        }

        /// <summary>
        /// jingdong.order.overseas.order.delivery
        /// 跨境订单配送
        /// 
        /// 操作类型更新为配送中
        /// </summary>

        public OverseasOrderSopDeliveryResponse OverseasOrderSopDelivery(OverseasOrderSopDeliveryRequest request, int shopId)
        {
            return _aPIJdOrderService.OverseasOrderSopDelivery(request, shopId);
        }

        /// <summary>
        /// jingdong.order.sop.waybill.update
        /// 更新运单号
        /// 
        /// 更新运单号
        /// </summary>

        public OrderSopWaybillUpdateResponse OrderSopWaybillUpdate(OrderSopWaybillUpdateRequest request, int shopId)
        {
            // The Sop, Sopl and Lbp waybill updates each forward to a differently named service
            // method, and none of them reads the waybill number in the request.
            return _aPIJdOrderService.OrderSopWaybillUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.order.sopl.waybill.update
        /// 运单冗余信息更新
        /// 
        /// 运单冗余信息更新
        /// </summary>

        public OrderSoplWaybillUpdateResponse OrderSoplWaybillUpdate(OrderSoplWaybillUpdateRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderSoplWaybillUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.order.lbp.waybill.update
        /// 更新运单号
        /// 
        /// 更新运单号
        /// </summary>

        public OrderLbpWaybillUpdateResponse OrderLbpWaybillUpdate(OrderLbpWaybillUpdateRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderLbpWaybillUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.order.venderRemark.update
        /// 更新订单备注信息
        /// 
        /// 更新订单备注信息
        /// </summary>

        public OrderVenderRemarkUpdateResponse OrderVenderRemarkUpdate(OrderVenderRemarkUpdateRequest request, int shopId)
        {
            // Remark update and remark query are independent calls, and the presenter keeps no
            // cached remark between them.
            return _aPIJdOrderService.OrderVenderRemarkUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.order.venderRemark.queryByOrderId
        /// 根据订单号查询订单备注信息
        /// 
        /// 根据订单号查询订单备注信息
        /// </summary>

        public OrderVenderRemarkQueryByOrderIdResponse OrderVenderRemarkQueryByOrderId(OrderVenderRemarkQueryByOrderIdRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderVenderRemarkQueryByOrderId(request, shopId);
        }

        /// <summary>
        /// jingdong.order.orderDelete.apply
        /// 批量申请删单
        /// 
        /// 批量申请删单
        /// </summary>

        public OrderOrderDeleteApplyResponse OrderOrderDeleteApply(OrderOrderDeleteApplyRequest request, int shopId)
        {
            // Applying for order deletion and cancelling that application are separate service
            // calls, and this class keeps no link between them.
            return _aPIJdOrderService.OrderOrderDeleteApply(request, shopId);
        }

        /// <summary>
        /// jingdong.order.orderDelete.cancelApply
        /// 取消删单申请
        /// 
        /// 取消删单申请
        /// </summary>

        public OrderOrderDeleteCancelApplyResponse OrderOrderDeleteCancelApply(OrderOrderDeleteCancelApplyRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderOrderDeleteCancelApply(request, shopId);
        }

        /// <summary>
        /// jingdong.order.order.split.commit.xml
        /// 八达通拆单确认生成新订单接口
        /// 拆单时调取此接口生成新订单
        /// </summary>

        public OrderOrderSplitCommitXmlResponse OrderOrderSplitCommitXml(OrderOrderSplitCommitXmlRequest request, int shopId)
        {
            // Forwards the split request exactly as the caller built it, and no validation of the
            // split contents happens here.
            return _aPIJdOrderService.OrderOrderSplitCommitXml(request, shopId);
        }

        /// <summary>
        /// jingdong.order.sopLogistics.update
        /// 京东SOP物流信息更新
        /// 
        /// 京东SOP物流信息更新接口
        /// </summary>

        public OrdersoplogisticsUpdateResponse OrdersoplogisticsUpdate(OrdersoplogisticsUpdateRequest request, int shopId)
        {
            // The SOP logistics update goes through its own service method, separate from the
            // waybill-update methods above.
            return _aPIJdOrderService.OrdersoplogisticsUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.order.encryptMobileNum
        /// 用户加密手机号解密
        /// 
        /// 根据用户加密后的手机号获得解密手机号
        /// </summary>

        public OrderEncryptMobileNumResponse OrderEncryptMobileNum(OrderEncryptMobileNumRequest request, int shopId)
        {
            // Decrypted phone numbers come back inside the response object, and this class neither
            // stores nor logs them.
            return _aPIJdOrderService.OrderEncryptMobileNum(request, shopId);
        }

        /// <summary>
        /// jingdong.order.get.mobile.list
        /// 根据订单号查询订单的手机联系方式
        /// 
        /// 订单详情查询接口的替代-仅供订单加密方案使用
        /// </summary>

        public OrderGetMobileListResponse OrderGetMobileList(OrderGetMobileListRequest request, int shopId)
        {
            return _aPIJdOrderService.OrderGetMobileList(request, shopId);
        } 
        #endregion

        #region 面单打印服务
        /// <summary>
        /// jingdong.POP.print.getTemplateList
        /// 查询模板列表
        /// 
        /// 供用户查询可见的面单模板列表
        /// </summary>

        public GetTemplateListResponse GetTemplateList(GetTemplateListRequest request, int shopId)
        {
            // Template listing belongs to the print region but uses the same order service as the
            // order methods above.
            return _aPIJdOrderService.GetTemplateList(request, shopId);
        }

        /// <summary>
        /// jingdong.POP.print.pullData
        /// 获取面单打印数据包
        /// 
        /// 获取电子面单ZPL内容，为打印指令格式
        /// </summary>

        public PullDataResponse PullData(PullDataRequest request, int shopId)
        {
            // The pulled ZPL print data is returned inside the response unchanged, and this class
            // neither parses it nor sends it to a printer.
            return _aPIJdOrderService.PullData(request, shopId);
        }

        /// <summary>
        /// jingdong.POP.delivery.providerCancelWayBill
        /// POPSOP单取消运单号接口
        /// 
        /// 运单号取消绑定
        /// </summary>

        public DeliveryProviderCancelWayBillResponse DeliveryProviderCancelWayBill(DeliveryProviderCancelWayBillRequest request, int shopId)
        {
            // Cancelling a waybill here changes no local state, since the class keeps none, and
            // the result depends only on the service.
            return _aPIJdOrderService.DeliveryProviderCancelWayBill(request, shopId);
        } 
        #endregion
    }
}
