/*
 * Wraps MELLEDOR client calls for orders, logistics, products, encryption, risk control and IOP
 * seller operations, and sends each typed request through one of two private ResponseData
 * overloads. On the shop-id path, the request runs on a client for that shop. When the reply
 * message mentions access_token, the call falls back to GetResponse, which fetches the shop's
 * latest token from the auth server over HTTP GET, copies it into the local shop record if it
 * differs, runs the request again, and opens the shop editor through IShopMELLEDORPresenter if the
 * token is still unusable. The string-token path only logs failures. GetResponse and a 10-second
 * timer share _lockObj, _shopAndShowAuthCodeDic, _shopIdList and _isAuthing, so the editor opens
 * at most once per shop between two ticks.
 */
using JALDATRO;
using JALDATRO.Common;
using JALDATRO.Request;
using JALDATRO.Request.IOP;
using JALDATRO.Response;
using JALDATRO.Response.IOP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.ToolServer.MELLEDOR;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MELLEDOR
{
    /// <summary>
    /// All authorisation state lives in instance fields, so each instance keeps its own flags, shop
    /// list and timer.
    /// </summary>
    internal class APIDYXDOrderService : IAPIDYXDOrderService
    {
        /// <summary>
        /// Set lazily by GetShopById on first use; GetResponse later writes through it, which
        /// relies on GetShopById having run first.
        /// </summary>
        IShopSetDao _shopSetDao = null;
        private object _lockObj = new object();
        /// <summary>
        /// Maps a shop id to true once the shop editor has been shown for it; while true,
        /// GetResponse skips the editor and runs the request directly, and the timer sets it back
        /// to false.
        /// </summary>
        Dictionary<int, bool> _shopAndShowAuthCodeDic = new Dictionary<int, bool>();  //<店铺id,是否弹出授权>
        /// <summary>
        /// Ids the timer resets; an id is added the first time the editor is shown for that shop
        /// and is never removed, so each id appears at most once.
        /// </summary>
        List<int> _shopIdList = new List<int>();     //shopId列表
        /// <summary>
        /// Enabled at construction with a 10 * 1000 = 10,000 ms interval, so a flag in
        /// _shopAndShowAuthCodeDic stays set for at most about 10 seconds.
        /// </summary>
        Timer _timer = new Timer() { Interval = 10 * 1000, Enabled = true };   //计时器

        /// <summary>
        /// True only while GetResponse is inside the shop editor call. Monitor is reentrant, so a
        /// tick raised on the thread that already holds _lockObj still gets past TryEnter, and this
        /// flag is then what stops the reset.
        /// </summary>
        private bool _isAuthing = false;   //是否正在授权中

        public APIDYXDOrderService()
        {
            // From here on timer_Tick runs every 10 seconds for the life of the instance.
            _timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Clears the editor-shown flag of every shop in _shopIdList, so a shop whose token fails
        /// again after a reset gets the editor again. Example: editor shown for shop 7 at 0 s, tick
        /// at 4 s sets the flag to false, a failing call at 5 s opens the editor once more.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // Tries the same lock GetResponse holds around the dialog, so flags are never reset
            // halfway through an authorisation. A tick that finds the lock held is skipped.
            if (!System.Threading.Monitor.TryEnter(_lockObj))
            {
                return;
            }
            try
            {
                //+10秒后回收置为false
                if (_shopAndShowAuthCodeDic != null && _shopAndShowAuthCodeDic.Count > 0 && !_isAuthing)
                {
                    // Only ids with a dictionary entry are touched; entries are set to false, not
                    // removed, so the dictionary keeps one entry for each shop ever shown.
                    for (int i = 0; i < _shopIdList.Count; i++)
                    {
                        if (_shopAndShowAuthCodeDic.ContainsKey(_shopIdList[i]))
                        {
                            _shopAndShowAuthCodeDic[_shopIdList[i]] = false;
                        }
                    }
                }


            }
            finally
            {
                System.Threading.Monitor.Exit(_lockObj);
            }
        }

        /// <summary>
        /// 请求：查询已的订单信息列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderListResponse OrdersList(OrderListRequest request, int shopId)
        {
            // Each shop-id method below forwards to ResponseData(request, shopId), which adds the
            // access_token fallback through GetResponse.
            return ResponseData<OrderListResponse, OrderListRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：查询单个订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderDetailResponse OrderDetail(OrderDetailRequest request, int shopId)
        {
            return ResponseData<OrderDetailResponse, OrderDetailRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：搜索匹配订单列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderSearchListResponse OrderSearchList(OrderSearchListRequest request, int shopId)
        {
            return ResponseData<OrderSearchListResponse, OrderSearchListRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：查询新版订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public NewOrderDetailResponse NewOrderDetail(NewOrderDetailRequest request, int shopId)
        {
            return ResponseData<NewOrderDetailResponse, NewOrderDetailRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：增加物流单 页面下传订单物流信息 创建物流信息 支持多个。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderLogisticsAddResponse LogAdd(OrderLogisticsAddRequest request,  int shopId)
        {
            return ResponseData<OrderLogisticsAddResponse, OrderLogisticsAddRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：订单出库
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderStockUpResponse OrderStockUp(OrderStockUpRequest request, int shopId)
        {
            return ResponseData<OrderStockUpResponse, OrderStockUpRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：查询物流公司列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderLogisticsCompanyListResponse LogCompanyList(OrderLogisticsCompanyListRequest request, int shopId)
        {
            return ResponseData<OrderLogisticsCompanyListResponse, OrderLogisticsCompanyListRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：查看子订单所用供应商列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderSupplyListResponse OrderSupply(OrderSupplyListRequest request, int shopId)
        {
            return ResponseData<OrderSupplyListResponse, OrderSupplyListRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：物流单修改接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderLogisticsEditResponse OrderLogEdi(OrderLogisticsEditRequest request, int shopId)
        {
            return ResponseData<OrderLogisticsEditResponse, OrderLogisticsEditRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：取消订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderCancelResponse OrderCancel(OrderCancelRequest request, int shopId)
        {
            return ResponseData<OrderCancelResponse, OrderCancelRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：单个售后单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public AfterSaleOrderDetailResponse SaleOrderDetail(AfterSaleOrderDetailRequest request, int shopId)
        {
            return ResponseData<AfterSaleOrderDetailResponse, AfterSaleOrderDetailRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：查询品牌商所有商品方法
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ProductListResponse PorductList(ProductListRequest request, int shopId)
        {
            return ResponseData<ProductListResponse, ProductListRequest>(request, shopId);
        }
        public OrderRemarkResponse OrderRemark(OrderRemarkRequest request, int shopId)
        {
            return ResponseData<OrderRemarkResponse, OrderRemarkRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：查询单个商品详情方法
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ProductDetailResponse ProductDetail(ProductDetailRequest request, int shopId)
        {
            return ResponseData<ProductDetailResponse, ProductDetailRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：异地合单：添加多包裹物流单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderLogisticsAddMultiPackResponse LogisticsAddMultiPack(OrderLogisticsAddMultiPackRequest request, int shopId)
        {
            return ResponseData<OrderLogisticsAddMultiPackResponse, OrderLogisticsAddMultiPackRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：合单场景：添加单包裹物流单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderLogisticsAddSinglePackResponse LogisticsAddSinglePack(OrderLogisticsAddSinglePackRequest request, int shopId)
        {
            return ResponseData<OrderLogisticsAddSinglePackResponse, OrderLogisticsAddSinglePackRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：异地合单：修改物流单包裹
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderLogisticsEditByPackResponse LogisticsEditByPack(OrderLogisticsEditByPackRequest request, int shopId)
        {
            return ResponseData<OrderLogisticsEditByPackResponse, OrderLogisticsEditByPackRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：查询地址确认
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public AddressConfirmResponse AddressConfirm(AddressConfirmRequest request, int shopId)
        {
            return ResponseData<AddressConfirmResponse, AddressConfirmRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：取消电子面单接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsCancelOrderResponse LogisticsCancelOrder(LogisticsCancelOrderRequest request, int shopId)
        {
            return ResponseData<LogisticsCancelOrderResponse, LogisticsCancelOrderRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：下单请求接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsCreateSFOrderResponse LogisticsCreateSFOrder(LogisticsCreateSFOrderRequest request, int shopId)
        {
            return ResponseData<LogisticsCreateSFOrderResponse, LogisticsCreateSFOrderRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：查询网点是否超范围
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsGetOutRangeResponse LogisticsGetOutRange(LogisticsGetOutRangeRequest request, int shopId)
        {
            return ResponseData<LogisticsGetOutRangeResponse, LogisticsGetOutRangeRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：获取网点信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsListShopNetsiteResponse LogisticsListShopNetsite(LogisticsListShopNetsiteRequest request, int shopId)
        {
            return ResponseData<LogisticsListShopNetsiteResponse, LogisticsListShopNetsiteRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：新建电子面单请求
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsNewCreateOrderResponse LogisticsNewCreateOrder(LogisticsNewCreateOrderRequest request, int shopId)
        {
            return ResponseData<LogisticsNewCreateOrderResponse, LogisticsNewCreateOrderRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：预制面单申请接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsWaybillApplyResponse LogisticsWaybillApply(LogisticsWaybillApplyRequest request, int shopId)
        {
            return ResponseData<LogisticsWaybillApplyResponse, LogisticsWaybillApplyRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：模板列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsTemplatelistResponse LogisticsTemplatelist(LogisticsTemplatelistRequest request, int shopId)
        {
            return ResponseData<LogisticsTemplatelistResponse, LogisticsTemplatelistRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：订单集成服务批量解密接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderBatchDecryptResponse OrderBatchDecrypt(OrderBatchDecryptRequest request, int shopId)
        {
            return ResponseData<OrderBatchDecryptResponse, OrderBatchDecryptRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：订单集成服务批量加密接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderBatchEncryptResponse OrderBatchEncrypt(OrderBatchEncryptRequest request, int shopId)
        {
            return ResponseData<OrderBatchEncryptResponse, OrderBatchEncryptRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：订单集成服务批量匹配接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderBatchSearchIndexResponse OrderBatchSearchIndex(OrderBatchSearchIndexRequest request, int shopId)
        {
            return ResponseData<OrderBatchSearchIndexResponse, OrderBatchSearchIndexRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：订单集成服务批量脱敏接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderBatchSensitiveResponse OrderBatchSensitive(OrderBatchSensitiveRequest request, int shopId)
        {
            return ResponseData<OrderBatchSensitiveResponse, OrderBatchSensitiveRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：提交风控名单数据 接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public AntispamUserLoginResponse AntispamUserLogin(AntispamUserLoginRequest request, int shopId)
        {
            return ResponseData<AntispamUserLoginResponse, AntispamUserLoginRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：风控结果查询 接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public AntispamOrderQueryResponse AntispamOrderQuery(AntispamOrderQueryRequest request, int shopId)
        {
            return ResponseData<AntispamOrderQueryResponse, AntispamOrderQueryRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：电商可分单 订单列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IopSellerOrderlistResponse IopSellerOrderlist(IopSellerOrderlistRequest request, int shopId)
        {
            return ResponseData<IopSellerOrderlistResponse, IopSellerOrderlistRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：电商可分单 子订单详情查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IopSellerOrderlnfoResponse IopSellerOrderlnfo(IopSellerOrderlnfoRequest request, int shopId)
        {
            return ResponseData<IopSellerOrderlnfoResponse, IopSellerOrderlnfoRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：电商可分单 查询可供应商家列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IopSellerSupplierListResponse IopSellerSupplierList(IopSellerSupplierListRequest request, int shopId)
        {
            return ResponseData<IopSellerSupplierListResponse, IopSellerSupplierListRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：电商可分单 分单接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IopSellerDistributeResponse IopSellerDistribute(IopSellerDistributeRequest request, int shopId)
        {
            return ResponseData<IopSellerDistributeResponse, IopSellerDistributeRequest>(request, shopId);
        }
        /// <summary>
        /// 请求：电商可分单 取消分单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IopSellerCancleDistributeResponse IopSellerCancleDistribute(IopSellerCancleDistributeRequest request, int shopId)
        {
            return ResponseData<IopSellerCancleDistributeResponse, IopSellerCancleDistributeRequest>(request, shopId);
        }

        /// <summary>
        /// The string-token overloads go to ResponseData(request, token), which builds the client
        /// from the token itself and has no fallback or editor handling.
        /// </summary>
        public LogisticsListShopNetsiteResponse LogisticsListShopNetsite(LogisticsListShopNetsiteRequest request, string token)
        {
            return ResponseData<LogisticsListShopNetsiteResponse, LogisticsListShopNetsiteRequest>(request, token);
        }

        public LogisticsNewCreateOrderResponse LogisticsNewCreateOrder(LogisticsNewCreateOrderRequest request, string token)
        {
            return ResponseData<LogisticsNewCreateOrderResponse, LogisticsNewCreateOrderRequest>(request, token);
        }

        public LogisticsWaybillApplyResponse LogisticsWaybillApply(LogisticsWaybillApplyRequest request, string token)
        {
            return ResponseData<LogisticsWaybillApplyResponse, LogisticsWaybillApplyRequest>(request, token);
        }

        public LogisticsTemplatelistResponse LogisticsTemplatelist(LogisticsTemplatelistRequest request, string token)
        {
            return ResponseData<LogisticsTemplatelistResponse, LogisticsTemplatelistRequest>(request, token);
        }

        public LogisticsCancelOrderResponse LogisticsCancelOrder(LogisticsCancelOrderRequest request, string token)
        {
            return ResponseData<LogisticsCancelOrderResponse, LogisticsCancelOrderRequest>(request, token);
        }

        /// <summary>
        /// Builds a client from the token, runs the request through the client's retry wrapper and
        /// returns the reply as is, null included; a failure is only logged with the API name and
        /// the body.
        /// </summary>
        private T ResponseData<T, TT>(TT request, string token)
           where TT : IDYXDRequest<T>
           where T : MELLEDORResponse
        {
            DefaultMELLEDORClientExtend api = DefaultMELLEDORClientExtendFactory.GetXPClient(token);
            T PopResponse = api.ExecuteWithRetryTime<T>(request);
            // A null or empty message counts as success here; only a message other than 'success'
            // is logged.
            if (PopResponse != null && !string.IsNullOrEmpty(PopResponse.message) && PopResponse.message != "success")
            {
                Renrafen.CommonUtil.Log.WriteLog("面单分享API名称:" + request.GetApiName() + ":返回结果:" + PopResponse.Body);
            }
            return PopResponse;
        }

        /// <summary>
        /// Fetches the shop DAO from ObjectGetter on the first call and reuses it afterwards.
        /// </summary>
        private Sys_shop GetShopById(int shopId) 
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// Loads the shop, checks the server token, runs the request, and escalates to the shop
        /// editor when no usable token exists or the reply still names access_token. Returns null
        /// without running anything when the shop isn't found. A failed reply whose message doesn't
        /// contain access_token is returned unchanged.
        /// </summary>
        public T GetResponse<T>(IDYXDRequest<T> request, int shopId) where T : MELLEDORResponse
        {
            MELLEDORResponse result = null;
            DefaultMELLEDORClientExtend api = null;
            Sys_shop shop = null;
            // The read is locked because GetShopById may lazily assign _shopSetDao.
            lock (_lockObj)
            {
                shop = GetShopById(shopId);
            }
            //获取的店铺信息不为空
            if (shop != null)
            {
                // Set when the server has no usable token or the request fails on access_token; it
                // chooses between returning the result and the editor path.
                bool isNeedUserAssision = false;
                //获取云服务器上的最新Token
                string ServerToken = GetServerToken(shop);
                // An empty string covers both a failed HTTP call and a body that isn't JSON, since
                // GetServerToken returns '' in both cases.
                if (!string.IsNullOrEmpty(ServerToken))
                {
                    // To be usable, the server string must have an Id above zero and non-null
                    // Access_token, Expiretime, Refresh_token and Remark1; anything else sends the
                    // call to the editor path. These are the names GetParameter writes, so the two
                    // must stay in step.
                    JObject tokenServerObject = (JObject)JsonConvert.DeserializeObject(ServerToken);
                    //云服务器上存的Token 不为空
                    if (tokenServerObject != null && tokenServerObject["Id"] != null && DataConvert.ToInt(tokenServerObject["Id"]) > 0
                        && tokenServerObject["Access_token"] != null && tokenServerObject["Expiretime"] != null
                        && tokenServerObject["Refresh_token"] != null && tokenServerObject["Remark1"] != null)
                    {
                        //云上的token 和 本地一致 
                        if (shop.Authcode == tokenServerObject["Access_token"].ToString())
                        {
                            // The local token matches the server's, so the stored record is left
                            // as it is and the client is built with both flags true.
                            api = DefaultMELLEDORClientExtendFactory.GetXPClient(shopId, true, true);
                        }
                        else//云上的token 和 本地不一致 则需要更新本地.
                        {
                            // Copies the server fields back with the reverse of GetParameter's
                            // mapping: Access_token to Authcode, Expiretime to R2_expires_in,
                            // Refresh_token to Appsecret, Remark1 to W2_expires_in.
                            shop.Authcode = tokenServerObject["Access_token"].ToString();
                            shop.R2_expires_in = DataConvert.ToDateTime(tokenServerObject["Expiretime"]);
                            shop.Appsecret = tokenServerObject["Refresh_token"].ToString();
                            shop.W2_expires_in = DataConvert.ToDateTime(tokenServerObject["Remark1"]);
                            // Persisted before the client is built, so the stored record and the
                            // in-memory shop agree.
                            _shopSetDao.InsertOrUpdateShop(shop);
                            api = DefaultMELLEDORClientExtendFactory.GetXPClient(shopId);
                        }
                    }
                    else
                    {
                        isNeedUserAssision = true;
                    }
                }
                else
                {
                    isNeedUserAssision = true;
                }

                //获取api 接口 调用 正常 
                if (!isNeedUserAssision)
                {
                    // Runs only when a client was set above; on the editor path result is still
                    // null at this point.
                    result = (MELLEDORResponse)api.ExecuteWithRetryTime<T>(request);
                }
                //调用api接口失败
                if (result != null && result.message != null && !string.IsNullOrEmpty(result.message) && result.message != "success")
                {
                    Renrafen.CommonUtil.Log.WriteLog("调用接口失败!:" + result.message);
                    //token失效则需要用户授权
                    if (result.message.IndexOf("access_token") >= 0)
                    {
                        // Only failures that mention access_token escalate. For example, 'invalid
                        // access_token' goes to the editor path, while any other error message is
                        // logged and returned unchanged.
                        isNeedUserAssision = true;
                    }
                }

                //isNeedUserAssision 显示token密令框标识
                if (isNeedUserAssision)
                {
                    // Serialises the editor path across threads and holds off the timer's reset
                    // while the editor is open.
                    lock (_lockObj)
                    {
                        //该店铺已经弹出过验证框了，则直接请求,忽略授权错误，让业务逻辑判断.
                        if (_shopAndShowAuthCodeDic.ContainsKey(shopId) && _shopAndShowAuthCodeDic[shopId])
                        {
                            // The editor was already shown for this shop since the last tick, so
                            // the request is sent again with flags (true, false) and its reply
                            // returned as is; any auth error is left to the caller.
                            api = DefaultMELLEDORClientExtendFactory.GetXPClient(shopId, true, false);
                            return api.ExecuteWithRetryTime<T>(request);
                        }
                        // Raised before the editor call and lowered after it, so the timer never
                        // clears flags halfway through an edit.
                        _isAuthing = true;
                        IShopMELLEDORPresenter shopView = ObjectGetter.GetPresenter<IShopMELLEDORPresenter>();
                        bool isSuccess = shopView.EditShop(shop);
                        // Marked as shown whatever the editor's outcome, so later calls before the
                        // next tick don't open it again.
                        _shopAndShowAuthCodeDic[shopId] = true;
                        if (!_shopIdList.Contains(shopId))
                        {
                            _shopIdList.Add(shopId);
                        }
                        _isAuthing = false;
                        if (isSuccess)
                        {
                            // The editor succeeded, so the request runs once more and that reply
                            // is returned.
                            api = DefaultMELLEDORClientExtendFactory.GetXPClient(shopId, true, false);
                            return api.ExecuteWithRetryTime<T>(request);
                        }
                        else
                        {
                            // result is null when the server token was unusable and no request
                            // ran, so the request runs once to get a reply that can be marked.
                            if (result == null)
                            {
                                api = DefaultMELLEDORClientExtendFactory.GetXPClient(shopId, true, false);
                                result = (MELLEDORResponse)api.ExecuteWithRetryTime<T>(request);
                            }
                            // An existing errorResponse is kept. Only a reply without one gets
                            // error_code '11' and a signature-check-failed message, so the caller
                            // sees a failure.
                            if (result != null && result.errorResponse == null)
                            {
                                result.errorResponse = new errorResponse();
                                result.errorResponse.error_code = "11";
                                result.errorResponse.error_msg = "签名校验失败";
                            }
                            // Null if the retry itself returned null.
                            return (T)result;
                        }
                    }
                }
                else  //调用api接口 没失败 没失效
                {
                    return (T)result;
                }
            }
            //获取的店铺信息为空
            else
            {
                // The shop was not found, so result is still null and the caller gets null without
                // any request being sent.
                return (T)result;
            }
        }
        /// <summary>
        /// 从云服务器获取最近一次的抖音Token
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static string GetServerToken(Sys_shop shop)
        {
            // Returns the token JSON from the auth server, or '' when the call fails or the body
            // isn't JSON.
            string retString = string.Empty;
            ///GetServerToken请求参数
            ///1.mallID：抖音店铺id，对应数据库字段 appkey
            ///2.Sysid：50
            ///3.renrafenPassword：依赖Sszgusername
            string tempUrl = MELLEDORAppInfo.authCodeUrl + string.Format("?Method={0}&mallID={1}&SysId={2}&renrafenPassword={3}", "GetAuth", shop.Appkey, "50", MELLEDORAppInfo.GetSszgpassword());
            // The query carries method GetAuth, the shop's Appkey as mallID, SysId 50 and the
            // password from MELLEDORAppInfo.
            retString = doGet(tempUrl);
            // A body that starts with the ADDACCABB marker is trimmed and has every occurrence of
            // the marker removed; e.g. 'ADDACCABB{"Id":3}' becomes '{"Id":3}'.
            if (!string.IsNullOrEmpty(retString) && retString.StartsWith("ADDACCABB"))
            {
                return retString.Trim().Replace("ADDACCABB", "");
            }
            else
            {
                //反序列化token信息时，出现异常，当做未获取到数据，返回空值。
                try
                {
                    // Parsed only to test that the body is JSON; the value is discarded and the
                    // raw string is returned.
                    var token = (JObject)JsonConvert.DeserializeObject(retString);
                }
                catch
                {
                    return "";
                }
            }
            return retString;
        }
        /// <summary>
        /// 上传抖音token信息到云服务器
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static bool melledorPopAuthTokenRefresh(Sys_shop shop)
        {
            // Returns true only when the server reply starts with the marker and its JSON has an
            // Id above zero; every other outcome, including a failed GET, is logged and gives
            // false.
            bool flag = false;
            if (shop != null && !string.IsNullOrEmpty(shop.Appkey))
            {
                string shopAuthInfoJson = GetParameter(shop);
                //相关参数：
                //1.mallID：抖音id， 对应字段 ：appkey
                //2.Access_token：皇家token， 对应字段：Authcode
                //3.Refresh_token：分享模块生成的token 目前暂时用不到 ，暂填本地的 对应字段: Appsecret
                //4.Expiretime: 限时授权结束时间 ，暂时用不到 对应字段： R2_expires_in
                //5.Sysid：50
                //6.renrafenPassword：同步助手用户密码
                //7.renrafenUsername：同步助手用户名
                //8.shopAuthInfoJson：对应系统的字符串：  mallid {Appkey}  Access_token{Authcode} Refresh_token{Appsecret} 
                //                                     Expiretime{R2_expires_in} Sysid{sys_id} renrafenUsername{Sszgusername} Remark1{W2_expires_in}
                string tempUrl = MELLEDORAppInfo.authCodeUrl + string.Format("?Method={0}&mallID={1}&SysId={2}&renrafenPassword={3}&shopAuthInfoJson={4}", "SetAuth", shop.Appkey, "50", MELLEDORAppInfo.GetSszgpassword(), Uri.EscapeDataString(GetParameter(shop)));
                // The auth JSON goes through Uri.EscapeDataString so its quotes, braces and spaces
                // survive in the query string.
                string retString = doGet(tempUrl);
                // doGet returns '' on failure, so this check is false and flag stays false.
                if (retString.StartsWith("ADDACCABB"))
                {
                    retString = retString.Trim().Replace("ADDACCABB", "");
                    JObject ob = (JObject)JsonConvert.DeserializeObject(retString);
                    if (ob != null && ob["Id"] != null && DataConvert.ToInt(ob["Id"]) > 0)
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    Renrafen.CommonUtil.Log.WriteLog("上传抖音token信息失败!");
                }
            }
            else
            {
                // A null shop or an empty Appkey means nothing is sent.
                Renrafen.CommonUtil.Log.WriteLog("上传抖音token信息失败!Sys_shop 对象为空 或 shop_id 字段为空!");
                flag = false;
            }

            return flag;
        }
        /// <summary>
        /// 整理授权参数
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static string GetParameter(Sys_shop shop)
        {
            // Builds the JSON sent with SetAuth; its property names are the ones GetResponse reads
            // back from GetAuth.
            shopAuthInfoJson shopAuthInfoObj = new shopAuthInfoJson();
            shopAuthInfoObj.mallid = shop.Appkey;
            shopAuthInfoObj.Access_token = shop.Authcode;
            shopAuthInfoObj.Refresh_token = shop.Appsecret;
            // Dates are written in 24-hour 'yyyy-MM-dd HH:mm:ss' form, so 2:05 pm ends in
            // '14:05:00'.
            shopAuthInfoObj.Expiretime = shop.R2_expires_in.ToString("yyyy-MM-dd HH:mm:ss");
            shopAuthInfoObj.Sysid = 50;
            shopAuthInfoObj.Sszgusername = shop.Sszgusername;
            shopAuthInfoObj.Remark1 = shop.W2_expires_in.ToString("yyyy-MM-dd HH:mm:ss");
            shopAuthInfoObj.Mallname = shop.Username;
            // Modifytime is never assigned, so it serialises as DateTime's default value.
            return JsonConvert.SerializeObject(shopAuthInfoObj);
        }
        /// <summary>
        /// 发起http GET请求获取响应字符串(同步)
        /// </summary>
        /// <param name="url">http请求url</param>
        /// <returns>http响应字符串</returns>
        private static string doGet(string url)
        {
            // Any exception is logged and turned into '', including a timeout, an HTTP error
            // status (GetResponse throws WebException) or an unknown charset name.
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Set after GetWebRequest, so this 15,000 ms timeout replaces the 3,000,000 ms set
                // there.
                req.Timeout = 15000;
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string characterSet = rsp.CharacterSet;
                // Falls back to UTF-8 when the response names no charset.
                if (string.IsNullOrEmpty(characterSet))
                {
                    characterSet = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(characterSet);
                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception Err)
            {
                Renrafen.CommonUtil.Log.WriteLog(Err);
                return "";
            }
        }
        /// <summary>
        /// 把响应流转换为文本。
        /// </summary>
        /// <param name="rsp">响应流对象</param>
        /// <param name="encoding">编码方式</param>
        /// <returns>响应文本</returns>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // Closes the reader, the stream and the response in finally, so the connection is
            // released even when ReadToEnd throws.
            Stream stream = null;
            StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
                if (rsp != null) rsp.Close();
            }
        }
        /// <summary>
        /// 创建HttpWebRequest对象
        /// </summary>
        /// <param name="url">http请求URL</param>
        /// <param name="method">http请求方式</param>
        /// <returns>HttpWebRequest对象</returns>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            // 3,000,000 ms is 50 minutes; doGet lowers it to 15 seconds afterwards.
            req.Timeout = 3000000;
            return req;
        }

        /// <summary>
        /// Runs the request with a client for the shop and logs any non-success message. When that
        /// message contains access_token, it retries through GetResponse, and the retry's reply
        /// replaces the first only if it is non-null. For example, a missing shop makes GetResponse
        /// return null, so the original failed reply comes back.
        /// </summary>
        private T ResponseData<T, TT>(TT request, int shopId)
            where TT : IDYXDRequest<T>
            where T : MELLEDORResponse
        {
            DefaultMELLEDORClientExtend api = DefaultMELLEDORClientExtendFactory.GetXPClient(shopId);
            T PopResponse = api.ExecuteWithRetryTime<T>(request);
            if (PopResponse != null && !string.IsNullOrEmpty(PopResponse.message) && PopResponse.message != "success")
            {
                Renrafen.CommonUtil.Log.WriteLog("API名称:" + request.GetApiName() + ":返回结果:" + PopResponse.Body);
                //error_code==2009 | message==、response-get.kernel-error: invalid access_token：:access-token is invalid!
                if (PopResponse.message.IndexOf("access_token") >= 0)
                {
                    // The same request object is passed on, so the retry sends identical
                    // parameters.
                    T newPopResponse = GetResponse(request, shopId);
                    if (newPopResponse != null)
                    {
                        return newPopResponse;
                    }
                }
            }
            return PopResponse;
        }


        /// <summary>
        /// The JSON shape exchanged with the auth server. Its property names are the wire keys, so
        /// renaming one changes the uploaded JSON and breaks the field checks in GetResponse.
        /// </summary>
        class shopAuthInfoJson
        {
            public string mallid { get; set; }
            public string Access_token { get; set; }
            public string Refresh_token { get; set; }
            public string Expiretime { get; set; }
            public DateTime Modifytime { get; set; }
            public string Sszgusername { get; set; }
            public int Sysid { get; set; }
            public string Remark1 { get; set; }
            public string Mallname { get; set; }
        }
    }
}
