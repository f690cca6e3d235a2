/*
 * Downloads seller orders of one shop from the Taobao open platform or from a push HTTP handler,
 * and saves each trade through IDownloadOfTaobaoOrderDetailDao together with a district and
 * company lookup table. GetOrderTotalResults resets the shared counters and semaphore and counts
 * the matching orders; in push mode it also downloads and saves them. Download, in non-push mode,
 * rebuilds the semaphore and saves by explicit ids, by creation time or by modification time. Each
 * page is dealt round-robin into at most three lists, each saved on a background thread that holds
 * a semaphore slot and signals a ManualResetEvent in _waits, while the next page is fetched
 * asynchronously. Progress, failures and completion go out through events, and failed trade ids
 * are written to the user configuration.
 */
namespace jalrero.OrderPrint.Service
{
    using System;
    using System.Data;
    using jalrero.OrderPrint.Common;
    using jalrero.OrderPrint.DbEntity;
    using jalrero.OrderPrint.DbEntity.Enum;
    using jalrero.OrderPrint.DbEntity.ViewEntity;
    using jalrero.OrderPrint.IDao;
    using jalrero.OrderPrint.IService;
    using Newtonsoft.Json;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Top.Api.Domain;
    using Top.Api.Request;
    using Top.Api.Response;
    using Top.Api;

    /// <summary>
    /// All download state sits in fields that the calling thread, the page-prefetch delegates and
    /// the saving threads read and write; _lockobj, _threadList and _tatolCount are static, so
    /// every instance shares them.
    /// </summary>
    public class DownloadOfTaobaoOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Filled only by SaveWaitSendOrderByTS, under _lockobj, with pushed trades that still
        /// await shipment; GetAllOrderByTS clears it before each request and returns it in place of
        /// the decoded list for type 1.
        /// </summary>
        private List<TradeFullInfo> _tradeFullList = new List<TradeFullInfo>();
        /// <summary>
        /// Static lock guarding the progress counters and _tradeFullList against concurrent updates
        /// from saving threads; because it is static, it is shared by every instance.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Shop record loaded at the start of each download; the workers read its Id when saving,
        /// and push workers also check its Appkey to decide whether a trade may be saved.
        /// </summary>
        private Renrafen.ToolBox.DbEntity.Sys_shop _sysShop;
        /// <summary>
        /// Cover flag forwarded to every dao SaveOrderDetail call; it is set from the condition
        /// entity, or from the isCover argument at the start of each SaveOrderDetail page loop.
        /// </summary>
        private bool _isCover;
        private bool _isSort;
        /// <summary>
        /// _currentNum counts trades handled by workers and _failNum counts those that failed in
        /// the API routes; both change under _lockobj, feed ProgressChanged and, for _failNum, the
        /// DownloadEnded total.
        /// </summary>
        private int _currentNum;
        private int _failNum;
        /// <summary>
        /// Turns true only after the push page loop ends; SaveOrderDetaileByTS applies its 5-second
        /// floor only while it is false.
        /// </summary>
        private bool _requestFinish;
        /// <summary>
        /// Failure counter of the push route, reset for every page; for type 4 it is recomputed as
        /// requested ids minus returned trades.
        /// </summary>
        private int _falseNum;
        /// <summary>
        /// _page, _pageSize and _totalpage feed the six-argument progress event: the current push
        /// page, its trade count, and the page total, which type 3 raises by one per page.
        /// </summary>
        private int _page;
        private int _pageSize;
        private int _totalpage;
        private int _threadCount;
        /// <summary>
        /// Set after a push page shorter than 100 trades has been saved, or when the loop ends;
        /// push workers stop taking trades once they see it true.
        /// </summary>
        private bool _isStopDown;
        private static int _tatolCount;
        /// <summary>
        /// Result of the current Download call, returned to the caller.
        /// </summary>
        private DownloadMessage _message;
        /// <summary>
        /// Limits how many saving threads run at once. It is created in Download with
        /// ProcessorCount * 2 + 2 slots, or in GetOrderTotalResults with the same count but at
        /// least 5. Workers call WaitOne on it, so it must exist before any save threads start.
        /// Example: 4 processors give 10 slots.
        /// </summary>
        private Semaphore semaphore;
        /// <summary>
        /// Holds true while a download may proceed; Stop sets it false, and each worker aborts
        /// itself at its next trade when it sees false.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Static map of started worker threads keyed by managed thread id, replaced for every page
        /// so that Stop aborts the threads of the current batch.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Delegate shapes used with BeginInvoke and EndInvoke to fetch the next page on another
        /// thread while the current page is being saved; the out parameter of this one is read back
        /// through EndInvoke.
        /// </summary>
        private delegate void GetResponseByTS(out TradeFullListTs response, int shopId, int page, int pagesize,
            int type, string State, string starttime, string endtime, string tids);
        /// <summary>
        /// These two wrap GetSoldOrder and GetSoldIncrementOrder for the same prefetch pattern on
        /// the creation-time and modification-time routes.
        /// </summary>
        private delegate Top.Api.Response.TradesSoldGetResponse GetTradesSoldGetResponse(Top.Api.Request.TradesSoldGetRequest request, int shopId);
        private delegate Top.Api.Response.TradesSoldIncrementGetResponse GetTradesSoldIncrementGetResponse(Top.Api.Request.TradesSoldIncrementGetRequest request, int shopId);
        DateTime _startDownTime = new DateTime();
        int _tatolRequestCount = 0;
        bool _isWait = false;
        int _waitCount = 0;
        /// <summary>
        /// Shop id used by SaveWaitSendOrderByTS for its TradeGet calls; GetAllOrderByTS sets it
        /// before it starts those threads.
        /// </summary>
        int _shopId;
        /// <summary>
        /// Handles of the current batch: each worker signals its ManualResetEvent when it finishes,
        /// and WaitAllThreadListClose blocks on all of them; the list is replaced per page.
        /// </summary>
        private List<EventWaitHandle> _waits;
        private IList<string> _orderCode;
        /// <summary>
        /// District and company lookup table, loaded from the dao at the start of a download and
        /// passed to every SaveOrderDetail call.
        /// </summary>
        private DataTable _sortingDT = new DataTable();
        public string ToolCode { get; set; }

        /// <summary>
        /// ProgressChanged carries processed and successful counts for the id and API routes;
        /// ProgressChanged1 also carries the page, the page size and the page total for the push
        /// route.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadDetailProgressChanged1 ProgressChanged1;

        /// <summary>
        /// Raised once at the end of a non-push Download.
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        private IDownloadOfTaobaoOrderDetailDao _downloadOfTaobaoOrderDetailDao;
        /// <summary>
        /// Keeps the dao for direct use and hands the same instance to the base class through
        /// RegisterDao.
        /// </summary>
        public DownloadOfTaobaoOrderDetailService(IDownloadOfTaobaoOrderDetailDao DownloadOfTaobaoOrderDetailDao)
        {
            _downloadOfTaobaoOrderDetailDao = DownloadOfTaobaoOrderDetailDao;
            RegisterDao(_downloadOfTaobaoOrderDetailDao);
        }

        /// <summary>
        /// In non-push mode it resets the counters, builds the semaphore, loads the lookup table
        /// and the shop, dispatches on IsSearchByCode and CreateOrUpdate, raises DownloadEnded, and
        /// refreshes the shop session on success. In push mode it only resets state and returns a
        /// new empty message, because push downloads run inside GetOrderTotalResults.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            if (orderConditionEntity.IsPush)
            {
                _currentNum = 0;
                _falseNum = 0;
                _stopThread = true;
                _message = new DownloadMessage();
                // A fresh thread map and handle list keep Stop and WaitAllThreadListClose from
                // seeing threads of an earlier run.
                _threadList = new Dictionary<int, Thread>();
                _waits = new List<EventWaitHandle>();
                Renrafen.ToolBox.DbEntity.Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
                this._sysShop = sysShop;
                this._isCover = orderConditionEntity.IsCoverProperty;
                // Push mode creates no semaphore here, so its workers rely on the one built by
                // GetOrderTotalResults.
                this._isSort = orderConditionEntity.IsSortProperty;
            }
            else
            {
                // The lookup table is loaded once per download and shared by all saving threads.
                _sortingDT = _downloadOfTaobaoOrderDetailDao.GetDistrictIdAndCompanyId();
                // Slot count scales with the processor count: 2 processors give 6 concurrent
                // saving threads, and 8 give 18.
                int maxThreadCount = System.Environment.ProcessorCount * 2 + 2;
                semaphore = new Semaphore(maxThreadCount, maxThreadCount);
                _currentNum = 0;
                _failNum = 0;
                _stopThread = true;
                _message = new DownloadMessage();
                Renrafen.ToolBox.DbEntity.Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
                this._sysShop = sysShop;
                // An id list takes precedence over the time-based modes; any CreateOrUpdate value
                // other than Create goes to the modification-time route here.
                if (orderConditionEntity.IsSearchByCode)
                {
                    // Ids are saved one after another on this thread, so _failNum stays 0 and
                    // TotalResults already holds the number saved.
                    _message = SaveOrderDetailByCode(orderConditionEntity);

                }
                else
                {
                    if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                    {
                        _message = SaveOrderDetailByCreate(orderConditionEntity);
                    }
                    else
                    {
                        _message = SaveOrderDetailByUpdate(orderConditionEntity);
                    }
                }

                if (_message.IsOk)
                {
                    // The success count is the listed total minus worker failures: 120 listed
                    // trades with 5 failed detail fetches report 115.
                    FireDownloadEnded(DataConvert.ToInt(_message.TotalResults) - this._failNum, 0);
                }
                else
                {
                    // A failed run reports zero successes, whatever was saved before the failure.
                    FireDownloadEnded(0, 0);
                }
                if (_message.IsOk)
                {
                    // A session refresh is attempted only after a successful download;
                    // RefreshToken decides from the stored expiry whether one is due.
                    RefreshToken(orderConditionEntity.ShopId);
                }
            }
            return _message;
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so longer lists are waited on in
        /// consecutive chunks of 64 followed by the remainder. Example: 150 handles form chunks of
        /// 64, 64 and 22, each waited on in turn. Returning means every worker of the batch has
        /// signalled.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            // Exactly 64 handles also take this path and form one full chunk with no remainder.
            if (waits.Count / 64 > 0)
            {
                int num64 = waits.Count / 64;
                int num64yu = 0;
                for (int i = 0; i < num64; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int n = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        n++;
                    }
                    dic.Add(i, list);

                }
                if (waits.Count % 64 > 0)
                {
                    // Remainder count: for 150 handles, 150 - 2 * 64 = 22.
                    num64yu = waits.Count - num64 * 64;
                }
                if (num64yu > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int n = 0;
                    for (int j = 0; j < num64yu; j++)
                    {
                        list.Add(waits[num64 * 64 + j]);
                        n++;
                    }
                    // The key only has to differ from the full-chunk keys 0 to num64 - 1.
                    dic.Add(num64 + 1, list);
                }
                foreach (var d in dic)
                {
                    if (d.Value.Count > 0)
                    {
                        WaitHandle[] a = d.Value.ToArray();
                        WaitHandle.WaitAll(a);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles are waited on in one call; every caller checks that the
                // list is not empty first.
                WaitHandle[] a = waits.ToArray();
                WaitHandle.WaitAll(a);
            }
        }


        /// <summary>
        /// Get Detail By Code
        /// </summary>
        /// <param name="code"></param>
        public Trade GetOrderDetailByCode(string code, int shopId, out bool isSucces)
        {
            // Fetches the full trade with up to four attempts, records it through OrderTmcMessage
            // and returns it; the result is null when no attempt succeeds or processing throws.
            // isSucces turns false only for the one sub-error checked below, so after other
            // failures callers still save the list-level trade.
            isSucces = true;
            Trade getMessageByCode = null;
            TradeFullinfoGetRequest request = new TradeFullinfoGetRequest();
            // Asks for the oaid field as well, which SaveOrder copies onto the list trade.
            request.IncludeOaid = "true";
            request.Fields = "seller_memo,tid,buyer_message,promotion_details,invoice_name,tmallDelivery,3plTiming,cnService,osDate,esDate,osRange,esRange,cutoffMinutes,esTime,deliveryTime,collectTime,sendTime,signTime,deliveryCps,store_code,gatherLastCenter,gatherStation,timing_promise,promise_service,es_date,es_range,os_date,os_range,cutoff_minutes,es_time,delivery_time,collect_time,dispatch_time,sign_time,seller_nick,alipay_no,buyer_alipay_no,type,seller_memo,seller_flag,buyer_email,buyer_nick,buyer_message,created,sid,tid,seller_rate,buyer_rate,status,payment,discount_fee,adjust_fee,post_fee,total_fee,pay_time,end_time,modified,consign_time,received_payment,pic_path,num,price,cod_fee,cod_status,shipping_type,receiver_name,receiver_state,receiver_city,receiver_district,receiver_address,receiver_zip,receiver_mobile,receiver_phone,orders.title,orders.pic_path,orders.price,orders.num,orders.iid,orders.num_iid,orders.sku_id,orders.refund_status,orders.status,orders.oid,orders.total_fee,orders.payment,orders.discount_fee,orders.adjust_fee,orders.sku_properties_name,orders.item_meal_name,orders.buyer_rate,orders.seller_rate,orders.outer_iid,orders.outer_sku_id,orders.seller_type,trade_memo,service_orders,service_orders.payment,service_orders.total_fee,invoice_name,promotion_details,tmallDelivery,3plTiming,cnService,osDate,esDate,osRange,esRange,cutoffMinutes,esTime,deliveryTime,collectTime,sendTime,signTime,deliveryCps,store_code,gatherLastCenter,gatherStation,rx_audit_status,order.store_code,delivery_cps,delivery_time,sign_time,asdp_biz_type,asdp_ads";
            request.Tid = DataConvert.ToLong(code);
            TradeFullinfoGetResponse response = null;
            try
            {
                // i runs from 0 to 3, giving four attempts; a thrown call counts as a failed
                // attempt, and the 500 ms pause follows every failed attempt, including the last.
                for (int i = 0; i <= 3; i++)
                {
                    try
                    {
                        response = ToolServer.Taobao.Trade.GetTradeFullinfo(request, shopId);
                    }
                    catch
                    {
                        response = null;
                    }
                    if (response != null && !response.IsError)
                    {
                        break;
                    }
                    Thread.Sleep(500);
                }

                // After the loop, response holds the first successful response, the last error
                // response, or null if the last attempt threw.
                if (response != null)
                {
                    if (!response.IsError)
                    {
                        getMessageByCode = response.Trade;
                        IList<Trade> tmcOrders = new List<Trade>();
                        tmcOrders.Add(getMessageByCode);
                        string topMethod = "taobao.trade.fullinfo.get";
                        // Every OrderTmcMessage call in this class passes false as the last
                        // argument.
                        _downloadOfTaobaoOrderDetailDao.OrderTmcMessage(tmcOrders, shopId, topMethod,false);
                    }
                    else
                    {
                        //验证截单失败时，不更新对应的信息
                        if (response.SubErrMsg == "交易截单")
                        {
                            isSucces = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions here are logged and swallowed; the caller then gets null with
                // isSucces unchanged.
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return getMessageByCode;

        }

        /// <summary>
        /// Splits OrderCodes on ';' when a ';' remains after trimming, otherwise on ','. It
        /// downloads each id one at a time on the calling thread and returns the number saved in
        /// TotalResults. Example: "101;102;" trims to "101;102" and yields two ids; if 102 fails,
        /// TotalResults is 1 and "102;" is stored as the fail code.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Collects failed ids, each followed by ';', for the fail-code setting.
            string failcode = string.Empty;
            DownloadMessage taobaoDownloadMessage = new DownloadMessage();
            int number = 0;
            int failcount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Trimming first keeps a single id with a trailing separator, such as "101;",
                    // on the single-id path.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                    {
                        string[] codes = null;
                        if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                        {
                            codes = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        }
                        else
                        {
                            codes = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                        }
                        for (int i = 0; i < codes.Length; i++)
                        {

                            // Embedded line breaks are removed, so ids pasted one per line after
                            // each separator still convert.
                            if (SaveOrderDetailByCode(codes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                            {
                                number = number + 1;
                            }
                            else
                            {
                                failcount = failcount + 1;
                                failcode = failcode + codes[i].Replace("\r\n", "") + ";";
                            }
                            // Progress reports ids attempted and ids saved, raised after every id.
                            FireProgressChanged(i + 1, number, "已下载" + (i + 1).ToString() + "个订单。");
                        }
                        taobaoDownloadMessage.TotalResults = number;
                    }
                    else
                    {
                        // A single id is trimmed of separators, line breaks and spaces before
                        // conversion.
                        if (SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                        {
                            taobaoDownloadMessage.TotalResults = 1;
                        }
                        else
                        {
                            taobaoDownloadMessage.TotalResults = 0;
                            // For a single id, the whole untrimmed input becomes the fail code.
                            failcode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)taobaoDownloadMessage.TotalResults, "已下载1个订单");
                    }
                    // IsOk only means the loop ran without an exception; individual failures show
                    // up in TotalResults and in the fail code.
                    taobaoDownloadMessage.IsOk = true;
                }
                catch (Exception ex)
                {
                    taobaoDownloadMessage.IsOk = false;
                    taobaoDownloadMessage.ErrorMessage = ex.Message;
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }
                // The fail code is written even when it is empty, so a fully successful run clears
                // the previous list.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", failcode);
            }
            return taobaoDownloadMessage;
        }

        /// <summary>
        /// Saves a single trade: up to four full-info attempts 500 ms apart, then SaveOrderDetail
        /// and OrderTmcMessage. It returns false when there is no response, an error response or no
        /// trade, and when an exception is thrown.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            TradeFullinfoGetRequest request = new TradeFullinfoGetRequest();
            request.Fields = "seller_nick,alipay_no,buyer_alipay_no,type,seller_memo,seller_flag,buyer_email,buyer_nick,buyer_message,created,sid,tid,seller_rate,buyer_rate,status,payment,discount_fee,adjust_fee,post_fee,total_fee,pay_time,end_time,modified,consign_time,received_payment,pic_path,num,price,cod_fee,cod_status,shipping_type,receiver_name,receiver_state,receiver_city,receiver_district,receiver_address,receiver_zip,receiver_mobile,receiver_phone,orders.title,orders.pic_path,orders.price,orders.num,orders.iid,orders.num_iid,orders.sku_id,orders.refund_status,orders.status,orders.oid,orders.total_fee,orders.payment,orders.discount_fee,orders.adjust_fee,orders.sku_properties_name,orders.item_meal_name,orders.buyer_rate,orders.seller_rate,orders.outer_iid,orders.outer_sku_id,orders.seller_type,trade_memo,service_orders,service_orders.payment,service_orders.total_fee,invoice_name,promotion_details,tmallDelivery,3plTiming,cnService,osDate,esDate,osRange,esRange,cutoffMinutes,esTime,deliveryTime,collectTime,sendTime,signTime,deliveryCps,store_code,gatherLastCenter,gatherStation,rx_audit_status,order.store_code,delivery_cps,delivery_time,sign_time,asdp_biz_type,asdp_ads";
            request.Tid = DataConvert.ToLong(code);
            request.IncludeOaid = "true";
            TradeFullinfoGetResponse response = null;
            try
            {
                for (int i = 0; i <= 3; i++)
                {
                    try
                    {
                        response = ToolServer.Taobao.Trade.GetTradeFullinfo(request, shopId);
                    }
                    catch
                    {
                        response = null;
                    }
                    if (response != null && !response.IsError)
                    {
                        break;
                    }
                    Thread.Sleep(500);
                }
                if (response == null)
                {
                    return false;
                }
                if (!response.IsError)
                {
                    var trade = response.Trade;
                    // A successful response without a trade counts as a failure, and nothing is
                    // saved.
                    if (trade == null)
                    {
                        return false;
                    }
                    // The save uses this call's shop id and cover flag together with the
                    // download's lookup table.
                    _downloadOfTaobaoOrderDetailDao.SaveOrderDetail(trade, shopId, isCover, _sortingDT);
                    IList<Trade> tmcOrders = new List<Trade>();
                    tmcOrders.Add(trade);
                    string topMethod = "taobao.trade.fullinfo.get";
                    _downloadOfTaobaoOrderDetailDao.OrderTmcMessage(tmcOrders, shopId, topMethod,false);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists trades created in the chosen range through taobao.trades.sold.get, 60 per page,
        /// and saves them through SaveOrderDetail once per requested status, or once with no status
        /// filter when State is empty. Counts and errors accumulate in one DownloadMessage shared
        /// by all calls.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downloadMessage = new DownloadMessage();
            Top.Api.Request.TradesSoldGetRequest request = new TradesSoldGetRequest();
            // 60 trades per page; SaveOrderDetail derives the page count from this value.
            request.PageSize = 60;
            try
            {
                request.StartCreated = orderConditionEntity.StartTime;
                request.EndCreated = orderConditionEntity.EndTime;
                request.Type = "fixed,auction,guarantee_trade,step,independent_simple_trade,independent_shop_trade,auto_delivery,ec,cod,game_equipment," +
    "shopex_trade,netcn_trade,external_trade,instant_trade,b2c_cod,hotel_trade,super_market_trade,super_market_cod_trade,waimai,nopaid,step,eticket,tmall_i18n,nopaid,insurance_plus,finance,rx_audit_status";
                // The platform clock, not the local one, anchors the three-month window.
                DateTime tadobaoTime = ToolServer.Taobao.TaobaoTime;
                //非商家查看订单的时间范围不能超出3个月之外
                if (request.StartCreated < tadobaoTime.AddMonths(-3))
                {
                    // Example: a start five months before the platform time becomes midnight of
                    // the day three months before it; a start inside the window is kept.
                    request.StartCreated = DataConvert.ToDateTime(tadobaoTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Holds a single range, from the clamped start to EndTime, so the loops below
                    // run once.
                    Dictionary<DateTime, DateTime> timeBetween = new Dictionary<DateTime, DateTime>();
                    timeBetween.Add((DateTime)request.StartCreated, orderConditionEntity.EndTime);

                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] States = orderConditionEntity.State.Trim(';').Split(';');
                        foreach (var timebet29 in timeBetween)
                        {
                            request.StartCreated = timebet29.Key;
                            request.EndCreated = timebet29.Value;


                            // A failed status stops the remaining statuses; the outer loop has
                            // only one entry, so the method then returns.
                            foreach (var state in States)
                            {
                                request.Status = state;

                                SaveOrderDetail(downloadMessage, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!downloadMessage.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (var timebet29 in timeBetween)
                        {
                            request.StartCreated = timebet29.Key;
                            request.EndCreated = timebet29.Value;

                            // A single status loses any trailing ';' before it is sent.
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            SaveOrderDetail(downloadMessage, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                }
                else
                {
                    // With no status filter, one pass covers all statuses.
                    SaveOrderDetail(downloadMessage, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
            }
            catch (Exception ex)
            {
                // An exception discards any accumulated count by zeroing TotalResults.
                downloadMessage.IsOk = false;
                downloadMessage.ErrorMessage = ex.Message;
                downloadMessage.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return downloadMessage;
        }

        /// <summary>
        /// First asks only for tids to learn TotalResults, then reads the pages with the full field
        /// list. Page 1 is fetched here. For each page the next one is requested through
        /// BeginInvoke, the current trades are split among up to three saving threads, the next
        /// response is collected with EndInvoke, and the loop waits for the saving threads before
        /// it goes on. Example: 125 trades at 60 per page give Ceiling(125 / 60) = 3 pages.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, Top.Api.Request.TradesSoldGetRequest tradesSoldGetRequest, int shopId,
            bool isCover)
        {
            _isCover = isCover;
            string failCode = string.Empty;
            Top.Api.Response.TradesSoldGetResponse tradesSoldGetResponse = null;
            tradesSoldGetRequest.Fields = "tid";
            // The counting request runs with UseHasNext off and the page requests with it on; the
            // page count below comes from this first response's TotalResults.
            tradesSoldGetRequest.UseHasNext = false;
            tradesSoldGetResponse = GetSoldOrder(tradesSoldGetRequest, shopId);
            if (tradesSoldGetResponse == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
                return;
            }
            // An error on the counting request ends the call, with IsOk false and the error body
            // as the message; nothing is saved.
            if (!tradesSoldGetResponse.IsError)
            {
                // The tid-only listing is logged through GetResponse.SaveLog under the API method
                // name.
                GetResponse.SaveLog(tradesSoldGetResponse.Trades, shopId, "taobao.trades.sold.get");
                message.IsOk = true;
                // Zero trades give zero pages, which leaves IsOk true and TotalResults unchanged.
                long tatolPage = (long)Math.Ceiling(tradesSoldGetResponse.TotalResults / (decimal)tradesSoldGetRequest.PageSize);
                tradesSoldGetRequest.Fields = "seller_nick, buyer_nick, title, type, created, tid, seller_rate, buyer_rate, status, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified,received_payment, pic_path, num_iid, num, price, cod_fee, cod_status, receiver_zip,seller_flag,alipay_id,alipay_no,is_lgtype,is_force_wlb,is_brand_sale,buyer_area,has_buyer_message, credit_card_fee, lg_aging_type, lg_aging, step_trade_status,step_paid_fee,mark_desc,has_yfx,yfx_fee,yfx_type,trade_source,send_time,orders.title, orders.pic_path, orders.price, orders.num, orders.num_iid, orders.sku_id, orders.refund_status, orders.status, orders.oid, orders.total_fee, orders.payment, orders.discount_fee, orders.adjust_fee, orders.sku_properties_name, orders.buyer_rate, orders.seller_rate, orders.outer_iid, orders.outer_sku_id, orders.seller_type, orders.end_time,orders.consign_time,orders.shipping_type,orders.logistics_company,orders.invice_no,invoice_name,order.store_code";
                tradesSoldGetRequest.UseHasNext = true;
                // Pages run from 1 to tatolPage; the page size must match the one used for the
                // count, or the page numbers would not line up with it.
                for (int j = 1; j <= tatolPage; j++)
                {
                    int errorCounnt = 0;
                 
                    // Only page 1 is requested here; later pages arrive through the EndInvoke of
                    // the previous iteration, and a null result there ends the loop with a
                    // failure.
                    if (j == 1)
                    {
                        tradesSoldGetRequest.PageNo = j;
                        tradesSoldGetResponse = GetSoldOrder(tradesSoldGetRequest, shopId);
                    }
                    if (tradesSoldGetResponse == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("TradesSoldGetResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "TradesSoldGetResponse请求失败";
                        return;
                    }
                    if (!tradesSoldGetResponse.IsError)
                    {
                        // A fresh thread map and handle list per page make Stop and the wait below
                        // cover only this page's workers.
                        _threadList = new Dictionary<int, Thread>();
                        _waits = new List<EventWaitHandle>();
                        GetTradesSoldGetResponse myGet = null;
                        IAsyncResult asyncResult = null;
                        IList<Trade> tmcMessageOrders = new List<Trade>();
                        if (j != tatolPage)
                        {
                            // The shared request object is switched to the next page before
                            // BeginInvoke, and nothing else changes it until EndInvoke returns.
                            tradesSoldGetRequest.PageNo = j+1;
                            myGet = new GetTradesSoldGetResponse(GetSoldOrder);
                        }
                        if (myGet != null)
                        {
                            asyncResult = myGet.BeginInvoke(tradesSoldGetRequest, shopId, null, null);
                        }
                        // A page whose trade list is null or empty starts no workers and adds
                        // nothing to the counts.
                        if (tradesSoldGetResponse.Trades != null)
                        {
                            if (tradesSoldGetResponse.Trades != null && tradesSoldGetResponse.Trades.Count > 0)
                            {
                                foreach (var trade in tradesSoldGetResponse.Trades)
                                {
                                    tmcMessageOrders.Add(trade);
                                }
                            }
                            if (tmcMessageOrders.Count > 0)
                            {
                                int counting = tmcMessageOrders.Count;
                                // StartSave returns as soon as the threads have started, so the
                                // steps below run while trades are still being saved.
                                StartSave(tmcMessageOrders);
                                int successNum = errorCounnt;
                                // TotalResults grows by the number of trades listed on the page;
                                // worker failures are tracked in _failNum and subtracted in
                                // Download.
                                message.TotalResults = message.TotalResults + (counting - successNum);
                                // failCode stays empty in this method, so this writes an empty
                                // list; the worker threads write the ids that failed.
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", failCode);

                                string topMethod = "taobao.trades.sold.get";
                                // Every trade of the page goes to OrderTmcMessage as listed,
                                // whether or not its later save succeeds.
                                _downloadOfTaobaoOrderDetailDao.OrderTmcMessage(tmcMessageOrders, shopId, topMethod,false);

                            }

                        }
                        if (myGet != null && asyncResult != null)
                        {
                            // Blocks until the prefetched page arrives; that response becomes the
                            // page handled by the next iteration.
                            tradesSoldGetResponse = myGet.EndInvoke(asyncResult);

                        }
                        if (_waits.Count > 0)
                        {
                            // Waits for every saving thread of this page, so only one page is
                            // being saved at a time.
                            WaitAllThreadListClose(_waits);
                        }
                    }
                    else
                    {
                        // An error response for a page ends the loop with IsOk false and the
                        // response body as the message; trades already saved stay saved.
                        Renrafen.CommonUtil.Log.WriteLog("获取订单列表第" + j.ToString() + "页出错");
                        Renrafen.CommonUtil.Log.WriteLog(tradesSoldGetResponse.Body);
                        message.IsOk = false;
                        message.ErrorMessage = tradesSoldGetResponse.Body;
                        break;
                    }
                }

            }
            else
            {
                // The counting request returned an error response, and its body becomes the error
                // message.
                message.IsOk = false;
                message.ErrorMessage = tradesSoldGetResponse.Body;
            }
        }

        /// <summary>
        /// Deals the page round-robin into at most three lists and starts one background SaveOrder
        /// thread per list, each with its own unsignalled ManualResetEvent added to _waits.
        /// Example: 60 trades give three lists of 20 and three threads.
        /// </summary>
        private void StartSave(IList<Trade> trades)
        {
            if (trades != null && trades.Count > 0)
            {
                foreach (var item in SplitList(trades, 3))
                {
                    // The thread argument is a one-entry dictionary pairing the event with its
                    // trades, because a parameterized thread start takes a single object.
                    Dictionary<EventWaitHandle, IList<Trade>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<Trade>>();
                    ManualResetEvent resetEvent = new ManualResetEvent(false);
                    // The event is added before the thread starts, so the caller's wait list is
                    // complete once StartSave returns.
                    _waits.Add(resetEvent);
                    Thread mythread = new Thread(SaveOrder);
                    // Background threads do not keep the process alive if the application exits
                    // during a download.
                    mythread.IsBackground = true;
                    dicEwhOrder.Add(resetEvent, item);
                    mythread.Start(dicEwhOrder);
                    // Recorded so that Stop can abort the thread.
                    if (!(_threadList.ContainsKey(mythread.ManagedThreadId)))
                    {
                        _threadList.Add(mythread.ManagedThreadId, mythread);
                    }
                }
            }
        }

        /// <summary>
        /// Worker for the id and API routes. After taking a semaphore slot, it fetches the full
        /// info of each trade, copies the detail fields over the list-level trade, saves it unless
        /// the fetch reported isSucces false, and updates the shared counters and ProgressChanged
        /// under _lockobj. The finally block frees the slot, signals the event and aborts the
        /// thread.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks until a semaphore slot is free; threads beyond the slot count queue here.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while it waits for a slot, the event is signalled so
                // the waiting caller is released; the runtime re-raises ThreadAbortException at
                // the end of this catch block, so the saving loop is not reached.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The dictionary holds exactly one entry, because StartSave builds it with a single
            // event and trade list.
            foreach (KeyValuePair<EventWaitHandle, IList<Trade>> dic in ((Dictionary<EventWaitHandle, IList<Trade>>)dicEwhorder))
            {
                IList<Trade> orderList = dic.Value;
                Trade orderCurrent = null;
                try
                {
                    string failCode = string.Empty;
                    foreach (var order in orderList)
                    {
                        orderCurrent = order;
                        if (!_stopThread)
                        {
                            // Aborting here jumps to the finally block below, which still frees
                            // the slot and signals the event; the break is never reached.
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            bool isSucces = true;
                            // One extra API call per trade; a null detail leaves the list-level
                            // fields as they came from the page.
                            Trade detail = GetOrderDetailByCode(order.Tid.ToString(), _sysShop.Id, out isSucces);
                            if (detail != null)
                            {
                                order.TradeAttr = detail.TradeAttr;
                                order.SellerMemo = detail.SellerMemo;
                                order.InvoiceName = detail.InvoiceName;
                                order.BuyerMessage = detail.BuyerMessage;
                                // Promotion details are replaced only when the detail has them;
                                // every other copied field is overwritten, even when the detail
                                // holds null.
                                if (detail.PromotionDetails != null)
                                {
                                    order.PromotionDetails = detail.PromotionDetails;
                                }
                                order.TimingPromise = detail.TimingPromise;
                                order.PromiseService = detail.PromiseService;
                                order.EsDate = detail.EsDate;
                                order.EsRange = detail.EsRange;
                                order.OsDate = detail.OsDate;
                                order.OsRange = detail.OsRange;
                                order.CutoffMinutes = detail.CutoffMinutes;
                                order.EsTime = detail.EsTime;
                                order.DeliveryTime = detail.DeliveryTime;
                                order.CollectTime = detail.CollectTime;
                                order.DispatchTime = detail.DispatchTime;
                                order.SignTime = detail.SignTime;
                                order.ReceiverName = detail.ReceiverName;
                                order.ReceiverPhone = detail.ReceiverPhone;
                                order.ReceiverMobile = detail.ReceiverMobile;
                                order.ReceiverState = detail.ReceiverState;
                                order.ReceiverCity = detail.ReceiverCity;
                                order.ReceiverDistrict = detail.ReceiverDistrict;
                                order.ReceiverAddress = detail.ReceiverAddress;
                                order.ReceiverCountry = detail.ReceiverCountry;
                                order.TotalFee = detail.TotalFee;
                                order.Payment = detail.Payment;
                                order.ConsignTime = detail.ConsignTime;
                                order.ShippingType = detail.ShippingType;
                                order.RxAuditStatus = detail.RxAuditStatus;
                                order.Oaid = detail.Oaid;
                                // Sub-orders from the detail replace the sub-orders of the list
                                // trade.
                                order.Orders = detail.Orders;
                                order.DeliveryCps = detail.DeliveryCps;
                                order.AsdpBizType = detail.AsdpBizType;
                                order.AsdpAds = detail.AsdpAds;
                            }
                            // When isSucces is false, the trade is not saved; it is counted as
                            // failed and added to this thread's fail-code list.
                            if (isSucces)
                            {
                                // Every trade is saved with the download's shop id, cover flag and
                                // lookup table.
                                _downloadOfTaobaoOrderDetailDao.SaveOrderDetail(order, _sysShop.Id, _isCover, _sortingDT);
                            }
                            // Counter updates and the progress event run under the static lock, so
                            // the counts stay consistent across threads; handlers run
                            // synchronously on this worker thread.
                            lock (_lockobj)
                            {
                                if (!isSucces)
                                {
                                    _failNum++;
                                    failCode = failCode + order.Tid.ToString() + ";";
                                }
                                _currentNum++;
                                // Example: after 30 trades with 2 failures, the event carries 30
                                // and 28.
                                FireProgressChanged(_currentNum, _currentNum - _failNum, "已下载" + _currentNum.ToString() + "个订单");
                            }
                        }
                    }
                    // Each thread writes its own fail-code list, replacing whatever another thread
                    // wrote before it.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", failCode);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败，订单编号为：" + orderCurrent.Tid.ToString());
                }
                finally
                {
                    // These steps run even after an abort, so the slot is returned and
                    // WaitAllThreadListClose is released; the closing Abort ends the thread.
                    semaphore.Release();
                    dic.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Sets _stopThread false, so each worker aborts itself at its next trade, then calls Abort
        /// on the threads recorded in _threadList; an exception during this is swallowed and the
        /// flag stays false.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                if (_threadList != null && _threadList.Count > 0)
                {
                    // The keys are copied first, because push-route workers remove their own
                    // entries from _threadList in their finally blocks.
                    List<int> threadIds = new List<int>(_threadList.Keys);
                    for (int i = 0; i < threadIds.Count; i++)
                    {
                        if (_threadList[threadIds[i]].IsAlive || _threadList[threadIds[i]] != null)
                        {
                            // Abort raises ThreadAbortException in the target thread, whose
                            // finally block then releases its slot and event.
                            _threadList[threadIds[i]].Abort();
                        }
                    }
                }
            }
            catch
            {
                _stopThread = false;
            }
        }

        /// <summary>
        /// Walks the modification range in slices of at most one day and saves each slice through
        /// the increment SaveOrderDetail, once per status. After each slice that succeeds, it
        /// writes that slice's end time to the shop's OrderUpdateTime setting. Example: a 60-hour
        /// range becomes slices of 24, 24 and 12 hours; a failing slice stops the walk, and the
        /// stored time stays at the end of the last good slice.
        /// </summary>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downloadMessage = new DownloadMessage();
            Top.Api.Request.TradesSoldIncrementGetRequest request = new TradesSoldIncrementGetRequest();
            request.Fields = "tid";
            // 50 trades per page; the increment SaveOrderDetail derives its page count from this
            // value.
            request.PageSize = 50;
            request.Type = "fixed,auction,guarantee_trade,step,independent_simple_trade,independent_shop_trade,auto_delivery,ec,cod,game_equipment," +
                "shopex_trade,netcn_trade,external_trade,instant_trade,b2c_cod,hotel_trade,super_market_trade,super_market_cod_trade,waimai,nopaid,step,eticket,tmall_i18n,nopaid,insurance_plus,finance,rx_audit_status,order.store_code,delivery_cps,delivery_time,sign_time,asdp_biz_type,asdp_ads";
            try
            {
                DateTime startModified = orderConditionEntity.StartTime;
                DateTime endModified = orderConditionEntity.EndTime;
                // An empty or reversed range runs no slices and returns the message untouched.
                while (startModified < endModified)
                {
                    DateTime dtEndModified;
                    // More than 1440 minutes left yields a full one-day slice; the final slice
                    // ends exactly at EndTime.
                    if ((endModified - startModified).TotalMinutes > 1440)
                    {
                        dtEndModified = startModified.AddDays(1);
                    }
                    else
                    {
                        dtEndModified = endModified;
                    }
                    request.StartModified = startModified;
                    request.EndModified = dtEndModified;

                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string[] States = orderConditionEntity.State.Trim(';').Split(';');
                            // Each status reuses the same slice bounds on the shared request
                            // object.
                            foreach (var state in States)
                            {

                                request.Status = state;
                                SaveOrderDetail(downloadMessage, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!downloadMessage.IsOk)
                                {
                                    // This break leaves only the status loop; the check below then
                                    // stops the slice walk.
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            SaveOrderDetail(downloadMessage, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        SaveOrderDetail(downloadMessage, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    // Checked after every slice, on the multi-status, single-status and no-status
                    // paths alike.
                    if (!downloadMessage.IsOk)
                    {
                        break;
                    }
                    // Stored in yyyy-MM-dd HH:mm:ss form under the shop id.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), dtEndModified.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Consecutive slices share their boundary instant.
                    startModified = dtEndModified;
                }
            }
            catch (Exception ex)
            {
                downloadMessage.IsOk = false;
                downloadMessage.ErrorMessage = ex.Message;
                downloadMessage.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return downloadMessage;
        }

        /// <summary>
        /// Uses the same two-step scheme as the creation-time version, but with 50 trades per page,
        /// walked from the last page to the first. The last page is fetched directly, and while one
        /// page is saved, the next lower page is prefetched through GetSoldIncrementOrder. It
        /// returns false, and marks the message failed, when the count request, a page request or
        /// an error response fails.
        /// </summary>
        private bool SaveOrderDetail(DownloadMessage message, Top.Api.Request.TradesSoldIncrementGetRequest request, int shopId, bool isCover)
        {
            _isCover = isCover;
            string failCode = string.Empty;
            Top.Api.Response.TradesSoldIncrementGetResponse tradesSoldGetResponse = null;

            request.Fields = "tid";
            request.UseHasNext = false;
            // The counting request always asks for page 1.
            request.PageNo = 1;
            tradesSoldGetResponse = GetSoldIncrementOrder(request, shopId);
            // issucces follows message.IsOk in every failing branch and is the method's return
            // value.
            bool issucces = true;
            if (tradesSoldGetResponse == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
                issucces = false;
            }
            else
            {
                // SaveLog runs before the error check, so a response that carries an error is
                // logged as well.
                GetResponse.SaveLog(tradesSoldGetResponse.Trades, shopId, "taobao.trades.sold.increment.get");
                if (!tradesSoldGetResponse.IsError)
                {
                    message.IsOk = true;
                    // Example: 101 modified trades at 50 per page give 3 pages, handled as pages
                    // 3, 2 and 1.
                    int tatolPage = DataConvert.ToInt(Math.Ceiling(tradesSoldGetResponse.TotalResults / (decimal)request.PageSize));
                    request.Fields = "seller_nick, buyer_nick, title, type, created, tid, seller_rate,seller_can_rate, buyer_rate,can_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, pic_path, num_iid, num, price, cod_fee, cod_status, shipping_type, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone,seller_flag,alipay_id,alipay_no,is_lgtype,is_force_wlb,is_brand_sale,buyer_area,has_buyer_message, credit_card_fee, lg_aging_type, lg_aging, step_trade_status,step_paid_fee,mark_desc,has_yfx,yfx_fee,yfx_type,trade_source,send_time,is_daixiao,is_wt,is_part_consign,orders.title, orders.pic_path, orders.price, orders.num, orders.num_iid, orders.sku_id, orders.refund_status, orders.status, orders.oid, orders.total_fee, orders.payment, orders.discount_fee, orders.adjust_fee, orders.sku_properties_name, orders.item_meal_name, orders.buyer_rate, orders.seller_rate, orders.outer_iid, orders.outer_sku_id, orders.seller_type, orders.end_time,orders.order_from,orders.consign_time,orders.shipping_type,orders.logistics_company,orders.invice_no,orders.is_daixiao,rx_audit_status,order.store_code,delivery_cps,delivery_time,sign_time,asdp_biz_type,asdp_ads";
                    request.UseHasNext = true;
                    // j counts down from tatolPage to 1; zero pages skip the loop and the method
                    // returns true.
                    for (int j = tatolPage; j > 0; j--)
                    {
                        int errorCounnt = 0;
                        if (j == tatolPage)
                        {
                            request.PageNo = j;
                            // The starting page is requested once, without the retry loop that
                            // GetSoldIncrementOrder applies to the other pages.
                            tradesSoldGetResponse = ToolServer.Taobao.Trade.GetTradesSoldIncrement(request, shopId);
                        }
                        // A null prefetch result ends the walk with a failure and zeroes
                        // TotalResults.
                        if (tradesSoldGetResponse == null)
                        {
                            Renrafen.CommonUtil.Log.WriteLog("TradesSoldGetResponse请求失败");
                            message.IsOk = false;
                            message.TotalResults = 0;
                            message.ErrorMessage = "TradesSoldGetResponse请求失败";
                            issucces = false;
                            break;
                        }
                        if (!tradesSoldGetResponse.IsError)
                        {
                            _threadList = new Dictionary<int, Thread>();
                            _waits = new List<EventWaitHandle>();
                            GetTradesSoldIncrementGetResponse myGet = null;
                            IAsyncResult asyncResult = null;
                            IList<Trade> tmcMessageOrders = new List<Trade>();
                            if (j != 1)
                            {
                                // The next page in this walk has the lower number; page 1 has
                                // none, so no prefetch runs for it.
                                request.PageNo = j - 1;
                                myGet = new GetTradesSoldIncrementGetResponse(GetSoldIncrementOrder);
                            }
                            if (myGet != null)
                            {
                                asyncResult = myGet.BeginInvoke(request, shopId, null, null);
                            }
                            if (tradesSoldGetResponse.Trades != null)
                            {
                                if (tradesSoldGetResponse.Trades != null && tradesSoldGetResponse.Trades.Count > 0)
                                {
                                    foreach (var trade in tradesSoldGetResponse.Trades)
                                    {
                                        tmcMessageOrders.Add(trade);
                                    }
                                }
                                if (tmcMessageOrders.Count > 0)
                                {
                                    int counting = tmcMessageOrders.Count;
                                    // Same accounting as the creation-time route: the page's
                                    // listed trade count is added to TotalResults.
                                    StartSave(tmcMessageOrders);
                                    int successNum = errorCounnt;
                                    message.TotalResults = message.TotalResults + (counting - successNum);
                                    ToolServer.ConfigData.SetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", failCode);
                                    string topMethod = "taobao.trades.sold.increment.get";
                                    _downloadOfTaobaoOrderDetailDao.OrderTmcMessage(tmcMessageOrders, shopId, topMethod,false);
                                }
                            }
                            if (myGet != null && asyncResult != null)
                            {
                                // Waits for the prefetched lower page before waiting for the
                                // savers.
                                tradesSoldGetResponse = myGet.EndInvoke(asyncResult);

                            }
                            if (_waits.Count > 0)
                            {
                                WaitAllThreadListClose(_waits);
                            }
                        }
                        else
                        {
                            Renrafen.CommonUtil.Log.WriteLog("获取订单列表第" + j.ToString() + "页出错");
                            Renrafen.CommonUtil.Log.WriteLog(tradesSoldGetResponse.Body);
                            message.IsOk = false;
                            message.ErrorMessage = tradesSoldGetResponse.Body;
                            issucces = false;
                            break;
                        }
                    }
                }
                else
                {
                    message.IsOk = false;
                    issucces = false;
                    message.ErrorMessage = tradesSoldGetResponse.Body;
                }
            }
            return issucces;
        }

        /// <summary>
        /// Resets every counter and the worker bookkeeping, builds a semaphore of ProcessorCount *
        /// 2 + 2 slots with a floor of 5, and loads the shop and lookup table before counting or
        /// downloading. Non-push modes only count matching trades. Push modes pass a type code to
        /// GetOrderByTS, which downloads and saves: 4 for an id list, 3 for creation time, 2 for
        /// ReDown, and 1 for any other CreateOrUpdate value. Example: 1 processor gives 4 slots,
        /// raised to 5.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity, ref int totalPage)
        {
            // The lookup table and semaphore are rebuilt on every call, replacing any from an
            // earlier run.
            _sortingDT = _downloadOfTaobaoOrderDetailDao.GetDistrictIdAndCompanyId();
            int maxThreadCount = System.Environment.ProcessorCount * 2 + 2;
            if (maxThreadCount < 5)
            {
                maxThreadCount = 5;
            }
            semaphore = new Semaphore(maxThreadCount, maxThreadCount);
            // Starting both flags false allows the 5-second floor in SaveOrderDetaileByTS and lets
            // push savers run until the page loop ends.
            _requestFinish = false;
            _isStopDown = false;
            _currentNum = 0;
            _falseNum = 0;
            _stopThread = true;
            _page = 1;
            _totalpage = totalPage;
            _tatolRequestCount = 0;
            _startDownTime = DateTime.Now;
            _threadCount = 0;
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            Renrafen.ToolBox.DbEntity.Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            this._sysShop = sysShop;
            this._isCover = orderConditionEntity.IsCoverProperty;
            this._isSort = orderConditionEntity.IsSortProperty;
            this._orderCode = new List<string>();
            _isWait = false;
            _waitCount = 0;
            _tatolCount = 0;
            // For an id search, push mode downloads with type 4; otherwise the ids are only
            // counted.
            if (orderConditionEntity.IsSearchByCode)
            {
                if (orderConditionEntity.IsPush)
                {
                    return this.GetOrderByTS(orderConditionEntity, 4);

                }
                else
                {
                    return this.GetOrderTotalResultsByCode(orderConditionEntity);
                }
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    DownloadMessage message = new DownloadMessage();
                    if (orderConditionEntity.IsPush)
                    {
                        message = this.GetOrderByTS(orderConditionEntity, 3);
                        // Push creation-time downloads raise _totalpage once per page, and the ref
                        // parameter hands the new total back to the caller.
                        totalPage = _totalpage;
                    }
                    else
                    {
                        message = this.GetOrderTotalResultsByCreate(orderConditionEntity);
                    }
                    // _tatolCount is static, so this count is visible to every instance.
                    _tatolCount = DataConvert.ToInt(message.TotalResults);


                    return message;
                }
                else if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.ReDown.ToString())
                {
                    DownloadMessage message = new DownloadMessage();
                    if (orderConditionEntity.IsPush)
                    {
                        message = this.GetOrderByTS(orderConditionEntity, 2);
                    }
                    else
                    {
                        // ReDown without push counts through the modification-time API.
                        message = this.GetOrderTotalResultsByUpdate(orderConditionEntity);
                        _tatolCount = DataConvert.ToInt(message.TotalResults);
                    }

                    return message;
                }
                else
                {
                    // Any other CreateOrUpdate value downloads pushed orders with type 1, which
                    // sends no time range and keeps only trades still awaiting shipment.
                    return this.GetOrderByTS(orderConditionEntity, 1);
                }
            }
        }

        #region 通过推送插件下载订单

        /// <summary>
        /// Wraps GetMessageByTS so that an exception becomes a failed message with zero results.
        /// </summary>
        private DownloadMessage GetOrderByTS(OrderConditionEntity orderConditionEntity, int type)
        {
            DownloadMessage downloadMessage = new DownloadMessage();
            try
            {
                GetMessageByTS(downloadMessage, orderConditionEntity, type);
            }
            catch (Exception ex)
            {
                downloadMessage.IsOk = false;
                downloadMessage.ErrorMessage = ex.Message;
                downloadMessage.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return downloadMessage;
        }


        /// <summary>
        /// Raised for each push page with that page's trade count, before its trades are saved.
        /// </summary>
        public event InitProgressBar InitProgressBared;

        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }

        /// <summary>
        /// Reads push pages of 100 until a page is empty or shorter than 100. For a full page, the
        /// next page is fetched through ReturnResponseByTS on another thread while the current one
        /// is saved by SaveOrderDetaileByTS; a short page sets _isStopDown, so the loop ends after
        /// it. Counters are reset per page, so SuceesTotal and TotalResults end up describing the
        /// last page processed, except for type 4, where they describe the requested id list.
        /// </summary>
        private void GetMessageByTS(DownloadMessage message, OrderConditionEntity orderConditionEntity, int type)
        {

            try
            {
                int pageCount = 1;
                int page = 1;
                // Push pages hold up to 100 trades; a page with fewer marks the end.
                int pageSize = 100;
                DateTime taobaoCurTime = ToolServer.Taobao.TaobaoTime;
                // Page 1 is requested on the calling thread; StartTime and EndTime are sent as
                // DateTime.ToString text in the current culture's format.
                TradeFullListTs tradeList = GetAllOrderByTS(orderConditionEntity.ShopId, page, pageSize, type, orderConditionEntity.State, orderConditionEntity.StartTime.ToString(), orderConditionEntity.EndTime.ToString(), orderConditionEntity.OrderCodes);
                do
                {
                    // A null page means the HTTP call or the parsing threw inside GetAllOrderByTS.
                    if (tradeList == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("GetOrders请求失败");
                        message.IsOk = false;
                        message.TotalResults = message.TotalResults;
                        message.ErrorMessage = "GetOrders请求失败";
                        return;
                    }
                    if (tradeList.TradeFullList == null)
                    {
                        message.IsOk = true;
                        message.TotalResults = message.TotalResults;
                        Renrafen.CommonUtil.Log.WriteLog("淘宝下载第" + pageCount.ToString() + "页下载失败:" + DateTime.Now.ToString() + "原因：" + tradeList.message);
                        return;
                    }

                    DownloadMessage messag = new DownloadMessage();

                    // Per-page reset: the six-argument progress event reports counts within the
                    // current page, together with _page and _pageSize.
                    _currentNum = 0;
                    _falseNum = 0;
                    message.IsOk = true;
                    if (tradeList.TradeFullList != null && tradeList.TradeFullList.Count > 0)
                    {
                        message.TotalResults += tradeList.TradeFullList.Count;
                        _pageSize = DataConvert.ToInt(tradeList.TradeFullList.Count);
                        _page = pageCount;
                        if (type == 3)
                            _totalpage += 1;//当推送数量大于100时，就会有点，这是重新推送的页数小于总页数，需要加个1
                        pageCount++;
                        // Raised before saving, so the receiver gets this page's size before any
                        // progress for it.
                        FireInitProgessBared(_pageSize);
                        GetResponseByTS myGet = null;
                        IAsyncResult asyncResult = null;
                        // Only a full page of 100 can have a successor, so only then is the next
                        // page prefetched.
                        if (tradeList.TradeFullList.Count >= 100)
                        {
                            page = pageCount;
                            myGet = new GetResponseByTS(ReturnResponseByTS);
                            asyncResult = myGet.BeginInvoke(out tradeList, orderConditionEntity.ShopId, page, pageSize, type, orderConditionEntity.State, orderConditionEntity.StartTime.ToString(), orderConditionEntity.EndTime.ToString(), orderConditionEntity.OrderCodes, null, null);
                        }
                        // A new handle list for this page's workers, created before they start.
                        _waits = new List<EventWaitHandle>();
                        messag = SaveOrderDetaileByTS(orderConditionEntity, tradeList.TradeFullList);
                        if (myGet != null && asyncResult != null)
                        {
                            // After EndInvoke, tradeList holds the next page for the following
                            // iteration.
                            myGet.EndInvoke(out tradeList, asyncResult);

                        }
                        else
                        {
                            // No prefetch means this was the last page; setting _isStopDown after
                            // the save ends the do-while.
                            _isStopDown = true;
                        }

                        if (type == 4)
                        {
                            // ';' and the full-width '；' and '，' become ',' before counting,
                            // matching how GetAllOrderByTS sends the ids.
                            orderConditionEntity.OrderCodes = orderConditionEntity.OrderCodes.Replace(';', ',');
                            orderConditionEntity.OrderCodes = orderConditionEntity.OrderCodes.Replace('；', ',');
                            orderConditionEntity.OrderCodes = orderConditionEntity.OrderCodes.Replace('，', ',');
                            string[] getorder = orderConditionEntity.OrderCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                            // Example: 5 ids requested and 3 trades returned give _falseNum 2,
                            // SuceesTotal 3 and TotalResults 5.
                            _falseNum = getorder.Length - tradeList.TradeFullList.Count;
                            message.SuceesTotal = getorder.Length - _falseNum;
                            message.TotalResults = getorder.Length;
                        }
                        else
                        {
                            // Success for the page is its trade count minus the failures counted
                            // by the workers.
                            message.SuceesTotal = messag.TotalResults - _falseNum;
                            message.TotalResults = messag.TotalResults;
                        }
                    }
                } while (tradeList.TradeFullList != null && DataConvert.ToInt(tradeList.TradeFullList.Count) > 0 && !_isStopDown);
                _isStopDown = true;
                _requestFinish = true;
                // An id search whose final page holds no trades is reported as a total failure,
                // and the whole id list is stored as the fail code.
                if (type == 4 && DataConvert.ToInt(tradeList.TradeFullList.Count) <= 0)
                {
                    orderConditionEntity.OrderCodes = orderConditionEntity.OrderCodes.Replace(';', ',');
                    orderConditionEntity.OrderCodes = orderConditionEntity.OrderCodes.Replace('；', ',');
                    orderConditionEntity.OrderCodes = orderConditionEntity.OrderCodes.Replace('，', ',');
                    string[] getorder = orderConditionEntity.OrderCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    message.TotalResults = getorder.Length;
                    message.SuceesTotal = 0;
                    message.IsOk = false;
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", orderConditionEntity.OrderCodes);
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,订单号不存在。" + orderConditionEntity.OrderCodes);
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// Starts the saving threads for one push page and waits for all of them. For a full page
        /// of 100 it makes the whole step last at least 5 seconds while the request is not
        /// finished. Example: saving takes 1.8 s, so Floor(1.8) / 5 = 0, waitMinutes becomes 1, and
        /// the thread sleeps until 5 s after the start, about 3.2 s more.
        /// </summary>
        private DownloadMessage SaveOrderDetaileByTS(OrderConditionEntity orderConditionEntity, IList<TradeFullInfo> orderList)
        {
            DownloadMessage message = new DownloadMessage();
            // startDown marks the start of saving for the 5-second floor below.
            DateTime startDown = DateTime.Now;

            StartSaveByTS(orderList, ref message);
            bool isRePush = true;    //为重新推单有问题做出限制
            if (orderList.Count < 100)    //当推送数量小于100时，就只有在推送完成后再继续下一页推送
            {
                isRePush = false;
            }
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }

            DateTime endDown = DateTime.Now;
            TimeSpan totalDown = endDown - startDown;
            double totalDownSeconds = totalDown.TotalSeconds;
            // waitMinutes holds a count of 5-second units; only its value below 5 s matters,
            // because the sleep needs totalDownSeconds < 5.
            int waitMinutes = DataConvert.ToInt(Math.Floor(totalDownSeconds)) / 5;
            if (totalDownSeconds < 5 && !_requestFinish && isRePush)
            {
                waitMinutes = waitMinutes + 1;
                // The TimeSpan is positive, because the step took less than 5 seconds.
                Thread.Sleep(startDown.AddSeconds(waitMinutes * 5) - endDown);
            }
            return message;
        }

        /// <summary>
        /// Push counterpart of StartSave: splits the page among up to three SaveOrderByTS threads,
        /// adds each event to _waits, and sets TotalResults to the number of trades handed out; a
        /// null or empty page gives 0, and IsOk is set true first.
        /// </summary>
        private void StartSaveByTS(IList<TradeFullInfo> orderList, ref DownloadMessage message)
        {
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in SplitList(orderList, 3))
                {
                    Dictionary<EventWaitHandle, IList<TradeFullInfo>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<TradeFullInfo>>();
                    ManualResetEvent resetEvent = new ManualResetEvent(false);
                    _waits.Add(resetEvent);
                    Thread mythread = new Thread(SaveOrderByTS);
                    mythread.IsBackground = true;
                    dicEwhOrder.Add(resetEvent, item);
                    mythread.Start(dicEwhOrder);
                    if (!(_threadList.ContainsKey(mythread.ManagedThreadId)))
                    {
                        _threadList.Add(mythread.ManagedThreadId, mythread);
                    }
                    // TotalResults counts trades handed to threads, not trades saved.
                    message.TotalResults += item.Count;
                }
            }
            else
            {
                message.TotalResults = 0;
            }
        }


        /// <summary>
        /// Deals items round-robin into num lists, creating no more lists than there are items; a
        /// num of zero or less returns the original list as the only element. Example: 7 items with
        /// num 3 give [0,3,6], [1,4] and [2,5]; 2 items give two lists of one; an empty list gives
        /// no lists.
        /// </summary>
        public IList<IList<T>> SplitList<T>(IList<T> list, int num)
        {
            if (num <= 0)
            {
                return new List<IList<T>> { list };
            }
            int maxLength = num;
            if (num > list.Count)
            {
                maxLength = list.Count;
            }
            IList<IList<T>> returnList = new List<IList<T>>();
            for (int i = 0; i < maxLength; i++)
            {
                returnList.Add(new List<T>());
            }

            int m = 0;
            foreach (var item in list)
            {
                returnList[m].Add(item);
                m++;
                // m wraps at num, and it can only reach num - 1 when there are at least num items,
                // so the index always has a list.
                if (m >= num)
                {
                    m = 0;
                }
            }
            return returnList;
        }

        /// <summary>
        /// Worker for push pages. After taking a slot, it converts each pushed trade with Clone and
        /// saves it, but only when the shop has a non-empty Appkey; otherwise every trade counts as
        /// failed. Counters and the six-argument progress event run under _lockobj. The finally
        /// block removes the thread from _threadList, frees the slot, signals the event and aborts
        /// the thread.
        /// </summary>
        private void SaveOrderByTS(object dicEwhorder)
        {
            try
            {
                // Push workers share the semaphore with the other routes.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // failCode sits outside the loop, but with one dictionary entry per thread it holds
            // only this thread's failures.
            string failCode = string.Empty;
            foreach (KeyValuePair<EventWaitHandle, IList<TradeFullInfo>> dic in ((Dictionary<EventWaitHandle, IList<TradeFullInfo>>)dicEwhorder))
            {
                IList<TradeFullInfo> orderList = dic.Value;
                try
                {
                    foreach (var order in orderList)
                    {
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            bool isSucces = false;
                            if (_isStopDown)
                            {
                                break;
                            }
                            // Without an Appkey nothing is saved and isSucces stays false, so the
                            // trade counts as failed.
                            if (!string.IsNullOrEmpty(_sysShop.Appkey))
                            {
                                isSucces = true;
                                // The true assigned just above is replaced by the dao's own
                                // result.
                                isSucces = _downloadOfTaobaoOrderDetailDao.SaveOrderDetail(Clone(order.trade), _sysShop.Id, _isCover, _sortingDT);
                            }
                            lock (_lockobj)
                            {
                                _currentNum++;
                                if (!isSucces)
                                {
                                    _falseNum++;
                                    failCode = failCode + order.trade.tid.ToString() + ";";
                                }
                                // Exceptions from progress handlers are logged here, so a failing
                                // handler does not end the worker's loop.
                                try
                                {
                                    FireProgressChanged(_page, _pageSize, _currentNum, _currentNum - _falseNum, "已下载" + _currentNum.ToString() + "个订单", _totalpage);
                                }
                                catch (Exception ex)
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("更新进度条信息出错，原因：" + ex);
                                }
                            }
                        }
                    }
                    // Written per thread; the setting keeps the list of whichever thread wrote
                    // last.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", failCode);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    semaphore.Release();
                    dic.Key.Set();
                    Thread.CurrentThread.Abort();
                }

            }
        }
        #endregion



        /// <summary>
        /// Maps a pushed TradeInfo onto a Top.Api Trade, copying the trade header, sub-orders,
        /// promotion details, payment and receiver fields assigned below. Orders and
        /// PromotionDetails are always new lists, empty when the source has none, and fields not
        /// assigned keep their defaults.
        /// </summary>
        public Trade Clone(TradeInfo order)
        {
            Trade tmpOrder = new Trade();

            tmpOrder.Tid = order.tid;
            tmpOrder.Oaid = order.oaid;
            tmpOrder.SellerRate = order.seller_rate;
            tmpOrder.BuyerRate = order.buyer_rate;
            tmpOrder.BuyerEmail = order.buyer_email;
            tmpOrder.BuyerNick = order.buyer_nick;
            tmpOrder.ReceiverAddress = order.receiver_address;
            tmpOrder.ReceiverName = order.receiver_name;
            tmpOrder.ReceiverMobile = order.receiver_mobile;
            tmpOrder.DiscountFee = order.discount_fee;
            tmpOrder.ShippingType = order.shipping_type;
            tmpOrder.Type = order.type;
            tmpOrder.Orders = new List<Order>();
            tmpOrder.ConsignTime = order.consign_time;
            tmpOrder.BuyerMemo = order.buyer_memo;
            tmpOrder.SellerMemo = order.seller_memo;
            tmpOrder.BuyerMessage = order.buyer_message;

            if (order.orders != null)
            {
                // Sub-orders are read from order.orders.order, the nested list of the pushed JSON
                // shape.
                foreach (var tradeOrder in order.orders.order)
                {
                    Order tmpOrderOb = new Order();

                    tmpOrderOb.AdjustFee = tradeOrder.adjust_fee;
                    tmpOrderOb.BuyerRate = tradeOrder.buyer_rate;
                    tmpOrderOb.Cid = tradeOrder.cid;
                    tmpOrderOb.DiscountFee = tradeOrder.discount_fee;
                    tmpOrderOb.DivideOrderFee = tradeOrder.divide_order_fee;
                    tmpOrderOb.IsDaixiao = tradeOrder.is_daixiao;
                    tmpOrderOb.IsOversold = tradeOrder.is_oversold;
                    tmpOrderOb.Num = tradeOrder.num;
                    tmpOrderOb.NumIid = tradeOrder.num_iid;
                    tmpOrderOb.Oid = tradeOrder.oid;
                    tmpOrderOb.OrderFrom = tradeOrder.order_from;
                    tmpOrderOb.OuterIid = tradeOrder.outer_iid;
                    tmpOrderOb.OuterSkuId = tradeOrder.outer_sku_id;
                    tmpOrderOb.PartMjzDiscount = tradeOrder.part_mjz_discount;
                    tmpOrderOb.Payment = tradeOrder.payment;
                    tmpOrderOb.PicPath = tradeOrder.pic_path;
                    tmpOrderOb.Price = tradeOrder.price;
                    tmpOrderOb.RefundStatus = tradeOrder.refund_status;
                    tmpOrderOb.SellerRate = tradeOrder.seller_rate;
                    tmpOrderOb.SellerType = tradeOrder.seller_type;
                    tmpOrderOb.SkuId = tradeOrder.sku_id;
                    tmpOrderOb.SkuPropertiesName = tradeOrder.sku_properties_name;
                    tmpOrderOb.SnapshotUrl = tradeOrder.snapshot_url;
                    tmpOrderOb.Status = tradeOrder.status;
                    tmpOrderOb.Title = tradeOrder.title;
                    tmpOrderOb.TotalFee = tradeOrder.total_fee;
                    tmpOrderOb.Propoint = tradeOrder.propoint;
                    tmpOrder.Orders.Add(tmpOrderOb);
                }
            }

            tmpOrder.PromotionDetails = new List<PromotionDetail>();
            if (order.promotion_details != null)
            {
                foreach (var trad in order.promotion_details.promotion_detail)
                {
                    PromotionDetail tmpTrade = new PromotionDetail();

                    tmpTrade.DiscountFee = trad.discount_fee;
                    tmpTrade.Id = trad.id;
                    tmpTrade.PromotionDesc = trad.promotion_desc;
                    tmpTrade.PromotionId = trad.promotion_id;
                    tmpTrade.PromotionName = trad.promotion_name;
                    tmpOrder.PromotionDetails.Add(tmpTrade);
                }
            }

            tmpOrder.SellerFlag = order.seller_flag;
            tmpOrder.BuyerAlipayNo = order.buyer_alipay_no;
            tmpOrder.Payment = order.payment;
            tmpOrder.PayTime = order.pay_time;
            tmpOrder.PostFee = order.post_fee;
            tmpOrder.ReceiverState = order.receiver_state;
            tmpOrder.ReceiverCity = order.receiver_city;
            tmpOrder.ReceiverDistrict = order.receiver_district;
            tmpOrder.ReceiverZip = order.receiver_zip;
            tmpOrder.Status = order.status;
            tmpOrder.Created = order.created;
            tmpOrder.AlipayNo = order.alipay_no;

            return tmpOrder;
        }

        /// <summary>
        /// Async target for the push page prefetch: one request and, if it returns null, up to four
        /// more attempts 500 ms apart, so at most five calls; the result goes out through the out
        /// parameter.
        /// </summary>
        private void ReturnResponseByTS(out TradeFullListTs response, int shopId, int page, int pagesize, int type, string State, string starttime, string endtime, string tids)
        {
            response = GetAllOrderByTS(shopId, page, pagesize, type, State, starttime, endtime, tids);
            if (response == null)
            {
                // Runs only when the first call returned null; a non-null result, even an empty
                // page, is returned as it is.
                for (int i = 0; i <= 3; i++)
                {
                    response = GetAllOrderByTS(shopId, page, pagesize, type, State, starttime, endtime, tids);
                    if (response != null)
                    {
                        break;
                    }
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Requests one page of pushed orders from the push HTTP handler and decodes it. The type
        /// code clears parameters before the call: 1 sends no time range, 2 keeps only the start
        /// time and drops the status, 3 sends everything, and 4 sends only the comma-separated ids
        /// through GetOrdersByTid. Nick, status and ids are encrypted with RijndaelCrypt and
        /// signed, each returned entry is decrypted and deserialized, and any exception yields
        /// null.
        /// </summary>
        public TradeFullListTs GetAllOrderByTS(int shopId, int page, int pagesize, int type, string state, string starttime, string endtime, string tids)
        {
            TradeOrderTs order = new TradeOrderTs();
            TradeFullTs trade = new TradeFullTs();
            order.OrderList = new List<string>();
            TradeFullListTs tradeList = new TradeFullListTs();
            tradeList.TradeFullList = new List<TradeFullInfo>();
            //页面中选择的店铺id，需要根据id获得店铺信息
            string sellerNick = string.Empty;
            string html = string.Empty;
            string getType = string.Empty;
            try
            {
                Renrafen.ToolBox.DbEntity.Sys_shop shopby = ToolServer.ShopData.GetShopById(shopId);
                if (shopby != null)
                {
                    if (!string.IsNullOrEmpty(shopby.Remark))
                    {
                        sellerNick = shopby.Remark;
                    }
                    else
                    {
                        sellerNick = shopby.Username;
                    }
                }
                if (type == 1)
                {
                    starttime = "";
                    endtime = "";
                    getType = "GetOrders";
                }
                else if (type == 2)
                {
                    endtime = "";
                    state = null;
                    getType = "GetOrders";
                }
                else if (type == 3)
                {
                    getType = "GetOrders";
                }
                else if (type == 4)
                {
                    starttime = "";
                    endtime = "";
                    state = null;
                    getType = "GetOrdersByTid";
                    // The full-width semicolon and comma are turned into ',' as well.
                    tids = tids.Replace(';', ',');
                    tids = tids.Replace('；', ',');
                    tids = tids.Replace('，', ',');
                }
                _shopId = shopId;
                // The shared list is cleared for the type 1 filter below and rebuilt on every
                // call.
                _tradeFullList = new List<TradeFullInfo>();
                // The password from GetResponse goes into both the query string and the sign.
                string password = GetResponse.GetSszgpassword();
                sellerNick = RijndaelCrypt.EncryptTo(sellerNick);
                state = RijndaelCrypt.EncryptTo(state);
                tids = RijndaelCrypt.EncryptTo(tids);
                string sign = GetResponse.GetSign(getType, sellerNick, page, pagesize, password, state, starttime, endtime, tids);
                // Page, page size, status, time range, ids and sign travel as query parameters of
                // a single GET request, and the response body is JSON.
                html = GetResponse.doGet("http://orders.example/Handlers/TaoBaoApi.ashx?type=" + getType + "&seller_nick=" + sellerNick + "&sszgpassword=" + password + "&client_id=tbClient&page=" + page.ToString() + "&pageSize=" + pagesize.ToString() + "&status=" + state + "&sign=" + sign + "&start_time=" + starttime + "&end_time=" + endtime + "&tids=" + tids);
                if (!string.IsNullOrEmpty(html))
                {
                    order = JsonConvert.DeserializeObject<TradeOrderTs>(html);
                }
                // A missing or empty OrderList returns an empty TradeFullList with the handler's
                // message, which GetMessageByTS treats as the end of the data.
                if ((order.OrderList == null || order.OrderList.Count == 0))
                {
                    tradeList.message = order.Message;
                }
                else
                {
                    foreach (string newOrder in order.OrderList)
                    {
                        // Each entry is decrypted separately and holds one
                        // trade_fullinfo_get_response object.
                        trade = Newtonsoft.Json.JsonConvert.DeserializeObject<TradeFullTs>(
                            RijndaelCrypt.DecryptTo(newOrder));
                        tradeList.TradeFullList.Add(trade.trade_fullinfo_get_response);
                    }
                    // Type 1 keeps only trades that a fresh TradeGet shows as
                    // WAIT_SELLER_SEND_GOODS: they are checked on up to three threads and
                    // collected into _tradeFullList, which replaces the decoded list. The order of
                    // the result follows thread completion, not the page.
                    if (type == 1)
                    {

                        foreach (var item in SplitList(tradeList.TradeFullList, 3))
                        {
                            Dictionary<EventWaitHandle, IList<TradeFullInfo>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<TradeFullInfo>>();
                            ManualResetEvent resetEvent = new ManualResetEvent(false);
                            _waits.Add(resetEvent);
                            Thread mythread = new Thread(SaveWaitSendOrderByTS);
                            mythread.IsBackground = true;
                            dicEwhOrder.Add(resetEvent, item);
                            mythread.Start(dicEwhOrder);
                            if (!(_threadList.ContainsKey(mythread.ManagedThreadId)))
                            {
                                _threadList.Add(mythread.ManagedThreadId, mythread);
                            }
                        }
                        // Waits for the filter threads, so _tradeFullList is complete before it is
                        // returned.
                        if (_waits.Count > 0)
                        {
                            WaitAllThreadListClose(_waits);
                        }
                        tradeList.TradeFullList = _tradeFullList;
                    }
                }
                return tradeList;
            }
            catch (Exception ex)
            {
                // The raw body is logged with the error to show what failed to parse.
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                Renrafen.CommonUtil.Log.WriteLog("返回结果:" + html);
                return null;
            }
        }
        /// <summary>
        /// Worker for the type 1 filter: for each pushed trade it reads status, seller memo and
        /// buyer message through TradeGet for _shopId. When the status is WAIT_SELLER_SEND_GOODS,
        /// it copies the memo and message onto the pushed trade and adds it to _tradeFullList under
        /// _lockobj. Trades with another status or no response are dropped, and the finally block
        /// frees the slot, signals the event and aborts the thread.
        /// </summary>
        private void SaveWaitSendOrderByTS(object dicEwhorder)
        {
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            foreach (KeyValuePair<EventWaitHandle, IList<TradeFullInfo>> dic in ((Dictionary<EventWaitHandle, IList<TradeFullInfo>>)dicEwhorder))
            {
                IList<TradeFullInfo> orderList = dic.Value;
                try
                {
                    foreach (var order in orderList)
                    {
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            TradeGetRequest request = new TradeGetRequest();
                            request.Fields = "status,seller_memo,buyer_message";
                            request.Tid = DataConvert.ToLong(order.trade.tid);
                            // A single TradeGet with no retry; an exception ends this thread's
                            // loop, so the rest of its list is not checked.
                            TradeGetResponse response = ToolServer.Taobao.Trade.GetTrade(request, _shopId);
                            if (response != null)
                            {
                                Top.Api.Domain.Trade tmpOrder = response.Trade;
                                if (tmpOrder != null && tmpOrder.Status == "WAIT_SELLER_SEND_GOODS")
                                {
                                    order.trade.seller_memo = tmpOrder.SellerMemo;
                                    order.trade.buyer_message = tmpOrder.BuyerMessage;
                                    lock (_lockobj)
                                    {
                                        _tradeFullList.Add(order);
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("下载待发货订单调用订单详情出现错误：" + ex.ToString());
                }
                finally
                {
                    _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    semaphore.Release();
                    dic.Key.Set();
                    Thread.CurrentThread.Abort();
                }

            }
        }
        /// <summary>
        /// Counts ids with the same separator rules as SaveOrderDetailByCode, without calling the
        /// API. Example: "11,22,33," trims to "11,22,33" and gives 3; a single id gives 1; an empty
        /// OrderCodes leaves TotalResults untouched with IsOk true.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage taobaoDownloadMessage = new DownloadMessage();
            taobaoDownloadMessage.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                {
                    string[] codes = null;
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        codes = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                    }
                    else
                    {
                        codes = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                    }
                    taobaoDownloadMessage.TotalResults = codes.Length;
                }
                else
                {
                    taobaoDownloadMessage.TotalResults = 1;
                }
            }
            return taobaoDownloadMessage;
        }
        /// <summary>
        /// Counts trades created in the range from each response's TotalResults, with the same
        /// three-month start clamp as the download; with several statuses the counts are summed, so
        /// 10 and 4 give 14.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downloadMessage = new DownloadMessage();
            Top.Api.Request.TradesSoldGetRequest request = new TradesSoldGetRequest();
            request.Fields = "tid";
            // Page size 1 keeps each counting response to a single trade.
            request.PageSize = 1;
            try
            {
                request.StartCreated = orderConditionEntity.StartTime;
                request.EndCreated = orderConditionEntity.EndTime;
                request.Type = "fixed,auction,guarantee_trade,step,independent_simple_trade,independent_shop_trade,auto_delivery,ec,cod,game_equipment," +
                    "shopex_trade,netcn_trade,external_trade,instant_trade,b2c_cod,hotel_trade,super_market_trade,super_market_cod_trade,waimai,nopaid,step,eticket,tmall_i18n,nopaid,insurance_plus,finance";

                DateTime taobaoTime = ToolServer.Taobao.TaobaoTime;
                if (request.StartCreated < taobaoTime.AddMonths(-3))
                {
                    request.StartCreated = DataConvert.ToDateTime(taobaoTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] States = orderConditionEntity.State.Trim(';').Split(';');
                        foreach (var state in States)
                        {
                            request.Status = state;
                            GetMessage(downloadMessage, request, orderConditionEntity.ShopId);
                            if (!downloadMessage.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.Status = orderConditionEntity.State.TrimEnd(';');
                        GetMessage(downloadMessage, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    GetMessage(downloadMessage, request, orderConditionEntity.ShopId);
                }
            }
            catch (Exception ex)
            {
                downloadMessage.IsOk = false;
                downloadMessage.ErrorMessage = ex.Message;
                downloadMessage.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return downloadMessage;
        }

        /// <summary>
        /// A single request with no retry: a null response marks failure, a successful one adds its
        /// TotalResults, and an error response leaves the message as it was.
        /// </summary>
        private void GetMessage(DownloadMessage message, Top.Api.Request.TradesSoldGetRequest request, int shopId)
        {
            Top.Api.Response.TradesSoldGetResponse tradesSoldGetResponse = null;

            tradesSoldGetResponse = ToolServer.Taobao.Trade.GetTradesSold(request, shopId);

            if (tradesSoldGetResponse == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
                return;
            }

            if (!tradesSoldGetResponse.IsError)
            {
                // Counting responses are logged as well.
                GetResponse.SaveLog(tradesSoldGetResponse.Trades, shopId, "taobao.trades.sold.get");
                message.IsOk = true;
                message.TotalResults += tradesSoldGetResponse.TotalResults;
            }
        }

        /// <summary>
        /// Counts modification-time matches over the same one-day slices as SaveOrderDetailByUpdate
        /// and sums them, stopping at the first failing request; no update time is stored here.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downloadMessage = new DownloadMessage();
            Top.Api.Request.TradesSoldIncrementGetRequest request = new TradesSoldIncrementGetRequest();
            request.Fields = "tid";
            request.PageSize = 1;
            request.Type = "fixed,auction,guarantee_trade,step,independent_simple_trade,independent_shop_trade,auto_delivery,ec,cod,game_equipment," +
                "shopex_trade,netcn_trade,external_trade,instant_trade,b2c_cod,hotel_trade,super_market_trade,super_market_cod_trade,waimai,nopaid,step,eticket,tmall_i18n,nopaid,insurance_plus,finance,rx_audit_status,order.store_code,delivery_cps,delivery_time,sign_time,asdp_biz_type,asdp_ads";
            try
            {
                DateTime startModified = orderConditionEntity.StartTime;
                DateTime endModified = orderConditionEntity.EndTime;
                while (startModified < endModified)
                {
                    DateTime dtEndModified;
                    // Same one-day slicing as the download, so the count covers the same ranges.
                    if ((endModified - startModified).TotalMinutes > 1440)
                    {
                        dtEndModified = startModified.AddDays(1);
                    }
                    else
                    {
                        dtEndModified = endModified;
                    }
                    request.StartModified = startModified;
                    request.EndModified = dtEndModified;

                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string[] States = orderConditionEntity.State.Trim(';').Split(';');
                            foreach (var state in States)
                            {
                                request.Status = state;
                                GetMessage(downloadMessage, request, orderConditionEntity.ShopId);
                                if (!downloadMessage.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            GetMessage(downloadMessage, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        GetMessage(downloadMessage, request, orderConditionEntity.ShopId);
                    }
                    if (!downloadMessage.IsOk)
                    {
                        break;
                    }
                    startModified = dtEndModified;
                }
            }
            catch (Exception ex)
            {
                downloadMessage.IsOk = false;
                downloadMessage.ErrorMessage = ex.Message;
                downloadMessage.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return downloadMessage;
        }

        /// <summary>
        /// Increment counterpart of the GetMessage above, with the same single-attempt rules.
        /// </summary>
        private void GetMessage(DownloadMessage message, Top.Api.Request.TradesSoldIncrementGetRequest request, int shopId)
        {
            Top.Api.Response.TradesSoldIncrementGetResponse tradesSoldGetResponse = null;
            tradesSoldGetResponse = ToolServer.Taobao.Trade.GetTradesSoldIncrement(request, shopId);
            if (tradesSoldGetResponse == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("taobao.trades.sold.increment.get请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "taobao.trades.sold.increment.get请求失败";
                return;
            }
            if (!tradesSoldGetResponse.IsError)
            {
                GetResponse.SaveLog(tradesSoldGetResponse.Trades, shopId, "taobao.trades.sold.increment.get");
                message.IsOk = true;
                message.TotalResults += tradesSoldGetResponse.TotalResults;
            }
        }
        /// <summary>
        /// Up to six attempts, with i running from 0 to 5 and a 500 ms sleep after each failed one;
        /// it returns the first successful response, otherwise the last error response, or null if
        /// the last attempt threw.
        /// </summary>
        private Top.Api.Response.TradesSoldGetResponse GetSoldOrder(Top.Api.Request.TradesSoldGetRequest request, int shopId)
        {
            Top.Api.Response.TradesSoldGetResponse tradesSoldGetResponse = null;
            for (int i = 0; i <= 5; i++)
            {
                try
                {
                    tradesSoldGetResponse = ToolServer.Taobao.Trade.GetTradesSold(request, shopId);
                }
                catch
                {
                    tradesSoldGetResponse = null;
                }
                if (tradesSoldGetResponse != null && !tradesSoldGetResponse.IsError)
                {
                    break;
                }
                Thread.Sleep(500);
            }
            return tradesSoldGetResponse;
        }
        /// <summary>
        /// Up to four attempts 300 ms apart, with the same return rules as GetSoldOrder.
        /// </summary>
        private Top.Api.Response.TradesSoldIncrementGetResponse GetSoldIncrementOrder(Top.Api.Request.TradesSoldIncrementGetRequest request, int shopId)
        {
            Top.Api.Response.TradesSoldIncrementGetResponse tradesSoldGetResponse = null;
            for (int i = 0; i <= 3; i++)
            {
                try
                {
                    tradesSoldGetResponse = ToolServer.Taobao.Trade.GetTradesSoldIncrement(request, shopId);
                }
                catch
                {
                    tradesSoldGetResponse = null;
                }
                if (tradesSoldGetResponse != null && !tradesSoldGetResponse.IsError)
                {
                    break;
                }
                Thread.Sleep(300);
            }
            return tradesSoldGetResponse;
        }
        /// <summary>
        /// Raises ProgressChanged1 when a handler is attached; used by the push route.
        /// </summary>
        private void FireProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo, int totalpage)
        {
            if (ProgressChanged1 != null)
            {
                ProgressChanged1(page, pageSize, downloadedCount, sucCount, downloadProgressInfo, totalpage);
            }
        }

        /// <summary>
        /// Raises ProgressChanged when a handler is attached; used by the id and API routes.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// Download raises this with 0 as the fail count in both of its calls.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        /// <summary>
        /// Refreshtoken
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            DateTime r2 = ToolServer.ShopData.GetShopById(shopId).R2_expires_in;
            // A shop with no stored expiry (DateTime.MinValue) is refreshed; three days before it cannot be computed.
            DateTime expiress = r2 == DateTime.MinValue ? r2 : r2.AddDays(-3);
            // A refresh is due when the platform time is more than one day past the point three
            // days before expiry, that is, when less than two days remain. Example: expiry in 1.5
            // days gives a span of 1.5 days and a refresh; expiry in 5 days gives -2 days and
            // none.
            TimeSpan timeSpan = ToolServer.Taobao.TaobaoTime - expiress;
            if (timeSpan.TotalDays > 1)
            {
                ToolServer.ShopData.RefreshTaobaoSession(shopId);
            }
        }
        /// <summary>
        /// Cuts [S, E] into consecutive intervals of HuorsInterval hours keyed by their start; each
        /// later interval starts 1 ms after the previous end, and the last one ends at E. Example:
        /// 00:00 to 05:00 with 2 hours gives 00:00–02:00, 02:00.001–04:00.001 and 04:00.002–05:00.
        /// </summary>
        private static Dictionary<DateTime, DateTime> SplitTime(DateTime S, DateTime E, int HuorsInterval)
        {
            Dictionary<DateTime, DateTime> dic = new Dictionary<DateTime, DateTime>();
            // A range that fits in one interval is returned whole.
            if ((E - S).TotalHours <= HuorsInterval)
            {
                dic.Add(S, E);
                return dic;
            }
            bool isTrue = true;
            bool dtBegin = true;
            while (isTrue)
            {
                // Every interval after the first starts 1 ms after the previous end.
                if (!dtBegin)
                {
                    S = S.AddMilliseconds(1);
                }
                dtBegin = false;
                if ((E - S).TotalHours <= HuorsInterval)
                {
                    dic.Add(S, E);
                    break;
                }
                // Rebuilding from components drops ticks below a millisecond and sets
                // DateTimeKind.Unspecified.
                DateTime dtWhileBegin = new DateTime(S.Year, S.Month, S.Day, S.Hour, S.Minute, S.Second, S.Millisecond);
                S = S.AddHours(HuorsInterval);
                DateTime dtWhileEnd = new DateTime(S.Year, S.Month, S.Day, S.Hour, S.Minute, S.Second, S.Millisecond);
                dic.Add(dtWhileBegin, dtWhileEnd);
            }
            return dic;
        }
    }
}
