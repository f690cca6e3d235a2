/*
 * Delegates Suning order, delivery, logistics, complaint and encryption calls to an injected
 * IAPISuningOrderService. Three method names are overloaded: OrderQuery, OrderGet and OrdQuery
 * each have one form typed from CustomTransaction and one typed from CustomCustom. C# picks the
 * overload from the static type of the request argument. Every method forwards its request and
 * shopId unchanged and returns the service's response without catching exceptions.
 */
using System.Web;
using SuningInterfaceHelper; //Suning API DLL
using Renrafen.ToolBox.Tool.SysAPI;
using suning_api_sdk;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using suning_api_sdk.BizRequest.CustomTransactionRequest;
using suning_api_sdk.BizResponse.CustomTransactionResponse;
//自定义API
using suning_api_sdk.BizResponse.CustomCustomResponse;
using suning_api_sdk.BizRequest.CustomCustomRequest;
using suning_api_sdk.BizResponse.CustomCommonResponse;
using suning_api_sdk.BizRequest.CustomCommonRequest;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Suning { 
    internal class APISuningOrder: IAPISuningOrder
    {
        /// <summary>
        /// Set once by the constructor, with no null check; a null service fails on the first
        /// method call.
        /// </summary>
        private IAPISuningOrderService _service = null;
        public APISuningOrder(IAPISuningOrderService service)
        {
            _service = service;
        }

        //物流跟踪查询
        public LogisticsnewsQueryResponse LogisticsnewsQuery(LogisticsnewsQueryRequest request,int shopId)
        {    
            return _service.LogisticsnewsQuery(request, shopId);
        }
        /// 查询历史订单
        public HistoryorderQueryResponse HistoryorderQuery(HistoryorderQueryRequest request, int shopId)
        {
            return _service.HistoryorderQuery(request, shopId);
        }
        /// 查询新订单
        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrderQueryResponse OrderQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderQueryRequest request, int shopId)
        {
            return _service.OrderQuery(request, shopId);
        }
        /// 查询新订单
        public suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse OrderQuery(suning_api_sdk.BizRequest.CustomCustomRequest.OrderQueryRequest request, int shopId)
        {
            return _service.OrderQuery(request, shopId);
        }
        /// 根据子订单号查询订单信息
        public OrdercodeQueryResponse OrdercodeQuery(OrdercodeQueryRequest request, int shopId)
        {
            return _service.OrdercodeQuery(request, shopId);
        }
        /// 查询单笔订单详情
        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrderGetResponse OrderGet(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderGetRequest request, int shopId)
        {
            return _service.OrderGet(request, shopId);
        }
        /// 查询订单信息
        public suning_api_sdk.BizResponse.CustomCustomResponse.orderGetGetResponse OrderGet(suning_api_sdk.BizRequest.CustomCustomRequest.orderGetGetRequest request, int shopId)
        {
            return _service.OrderGet(request,shopId);
        }
        /// 订单备注修改
        public OrdernoteModifyResponse OrdernoteModify(OrdernoteModifyRequest request, int shopId)
        {
            return _service.OrdernoteModify(request, shopId);
        }
        /// 订单备注查询
        public OrdernoteGetResponse OrdernoteGet(OrdernoteGetRequest request, int shopId)
        {          
            return _service.OrdernoteGet(request, shopId);
        }
        ///发货
        public OrderdeliveryAddResponse OrderdeliveryAdd(OrderdeliveryAddRequest request, int shopId)
        {
            // Adding a delivery and modifying one are separate forwards; this class keeps no
            // record linking them.
            return _service.OrderdeliveryAdd(request, shopId);
        }
        ///订单发货修改
        public OrderdeliveryModifyResponse OrderdeliveryModify(OrderdeliveryModifyRequest request, int shopId)
        {
            return _service.OrderdeliveryModify(request, shopId);
        }
        ///延长付款时间
        public OrderdelayModifyResponse OrderdelayModify(OrderdelayModifyRequest request, int shopId)
        {
            // The payment-time extension and the countdown query are independent calls, so reading
            // the countdown after an extension requires a second request from the caller.
            return _service.OrderdelayModify(request, shopId);
        }
        /// 查询订单倒计时
        public OrdercountdownQueryResponse OrdercountdownQuery(OrdercountdownQueryRequest request, int shopId)
        {
            return _service.OrdercountdownQuery(request, shopId);
        }
        ///物流公司单个查询
        public LogisticcompanyGetResponse LogisticcompanyGet(LogisticcompanyGetRequest request, int shopId)
        {  
            return _service.LogisticcompanyGet(request, shopId);
        }
        ///查询物流公司列表
        public LogisticcompanyQueryResponse LogisticcompanyQuery(LogisticcompanyQueryRequest request, int shopId)
        { 
            return _service.LogisticcompanyQuery(request, shopId);
        }

        /// 拆单-查询子订单信息
        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrdQueryResponse OrdQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdQueryRequest request, int shopId)
        {
            return _service.OrdQuery(request, shopId);
        }
        /// 拆单-查询子订单信息
        public suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse OrdQuery(suning_api_sdk.BizRequest.CustomCustomRequest.orderQueryQueryRequest request, int shopId)
        {
            return _service.OrdQuery(request, shopId);
        }
        /// 查询未付款订单
        public UnpaidorderQueryResponse UnpaidorderQuery(UnpaidorderQueryRequest request, int shopId)
        {
            return _service.UnpaidorderQuery(request, shopId);
        }
        ///添加自有物流、线下配送
        public OrderselfdistAddResponse OrderselfdistAdd(OrderselfdistAddRequest request, int shopId)
        {
            // Self-run or offline delivery goes through its own request type, separate from
            // OrderdeliveryAdd; the two are not interchangeable here.
            return _service.OrderselfdistAdd(request, shopId);
        }
        ///客服协商处理
        public ComphandleAddResponse ComphandleAdd(ComphandleAddRequest request, int shopId)
        {
            return _service.ComphandleAdd(request, shopId);
        }
        /// 查询客服协商处理
        public ComphandleGetResponse ComphandleGet(ComphandleGetRequest request, int shopId)
        {
            return _service.ComphandleGet(request, shopId);
        }
        /// 获取单笔协商单详情        
        public ComplaintGetResponse ComplaintGet(ComplaintGetRequest request, int shopId)
        { 
            // The single-complaint and complaint-list calls are plain forwards; the class applies
            // no paging and merges no results.
            return _service.ComplaintGet(request, shopId);
        }
        /// 获取协商单列表      
        public ComplaintQueryResponse ComplaintQuery(ComplaintQueryRequest request, int shopId)
        {
            return _service.ComplaintQuery(request, shopId);
        }

        ///添加跨境订单物流(境外物流单号和国内物流单号二选一不得为空)
        public SeaOrderDeliveryAddResponse SeaOrderDeliveryAdd(SeaOrderDeliveryAddRequest request, int shopId)
        {
            // This class does not check the rule that one of the two tracking numbers must be set;
            // such a request reaches the service unchanged.
            return _service.SeaOrderDeliveryAdd(request, shopId);
        }
        //解密接口
        public DecryptGetResponse DecryptGet(DecryptGetRequest request,int shopId)
        {
            // Decryption and encryption are forwarded like every other call. No values are
            // transformed, stored or logged in this class.
            return _service.DecryptGet(request, shopId);
        }
        //加密接口
        public EncryptGetResponse EncryptGet(EncryptGetRequest request,int shopId)
        {
            return _service.EncryptGet(request, shopId);
        }

    }
}
