/*
 * Downloads order details for one shop from a remote trade API and saves each order through
 * IDownloadOfRRDDetailDao. Download chooses one of three paths: an explicit list of order codes,
 * orders created in a time range, or orders updated in a time range. The time-range paths read
 * order lists 50 at a time and hand each page to StartSave. StartSave splits the page across up to
 * five background threads, which share a semaphore, counters guarded by _lockobj, and
 * ManualResetEvents collected in _waits. For time-range downloads, Download reports the static
 * _tatolCount, which only GetOrderTotalResults sets, so that method must run first for the total
 * to match. Progress and completion are reported through ProgressChanged and DownloadEnded, and
 * Stop clears _stopThread and aborts the threads recorded in _threadList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.RRDOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Rrd.Api.Object.Order;
using System.Threading;
using jalrero.RRDOrderPrint.IService;
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Tool;
using Rrd.Api.Request;
using Rrd.Api.Response;
using jalrero.RRDOrderPrint.DbEntity.Enum;
using jalrero.RRDOrderPrint.Common;

namespace jalrero.RRDOrderPrint.Service
{
    /// <summary>
    /// Per-run state lives in instance fields, but _tatolCount, _orderCodeList and _threadList are
    /// static and so are shared by every instance of this service.
    /// </summary>
    public class DownloadOfRRDOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        //在类级别上创建同步对象
        private static readonly object _lockobj = new object();

        /// <summary>
        /// Shop loaded by Download; worker threads in SaveOrder read its Id for every order they
        /// save.
        /// </summary>
        Sys_shop _sysShop;

        //编号是否重复覆盖
        bool _isCover = false;

        //当前编号
        int _currentNum = 0;

        ///总结果数
        private static int _tatolCount;
        //保存失败次数
        int _failCount = 0;
        //中断线程
        bool _stopThread;

        /// <summary>
        /// 下载订单编码
        /// </summary>
        private static IList<string> _orderCodeList;

        /// <summary>
        /// Holds one ManualResetEvent per worker thread started by StartSave. It is recreated at
        /// the start of Download and again at the start of each time-range path, and those paths
        /// wait on it before returning.
        /// </summary>
        List<EventWaitHandle> _waits;

        /// <summary>
        /// Maps each worker's ManagedThreadId to its Thread so Stop can abort it. Download replaces
        /// the dictionary on every run, so Stop only sees threads from the latest run.
        /// </summary>
        static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        DownloadMessage _message = new DownloadMessage();

        /// <summary>
        /// 类型
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }

        //定义semaphore，用于线程的限制
        private Semaphore semaphore = new Semaphore(5, 5);

        /// <summary>
        /// Persists each fetched order; it is injected through the constructor.
        /// </summary>
        IDownloadOfRRDDetailDao _downloadOfRRDDetailDao = null;
        /// <summary>
        /// The DAO is kept for SaveOrderDetailByCode and also handed to the base class through
        /// RegisterDao.
        /// </summary>
        public DownloadOfRRDOrderDetailService(IDownloadOfRRDDetailDao DownloadOfRRDOrderDetailDao)
        {
            _downloadOfRRDDetailDao = DownloadOfRRDOrderDetailDao;
            RegisterDao(_downloadOfRRDDetailDao);
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            //设置线程数
            int threadNum = Environment.ProcessorCount * 2 + 2;

            // With ProcessorCount 4, threadNum is 4 * 2 + 2 = 10, which is more than 5, so the
            // semaphore is replaced by one that lets 10 SaveOrder workers run at once. A
            // single-core machine gives 4, so the default limit of 5 stays.
            if (threadNum > 5)
            {
                semaphore = new Semaphore(threadNum, threadNum);
            }

            // These counters are shared with the worker threads and must be reset before any
            // thread starts. _stopThread set to true means workers keep going; Stop sets it to
            // false.
            _currentNum = 0;
            _failCount = 0;
            _stopThread = true;
            _message = new DownloadMessage();

            // Fresh collections keep Stop and the wait step from touching threads or events left
            // over from an earlier run.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();

            // The shop is cached in _sysShop because worker threads use it rather than the shop id
            // passed in the request.
            Sys_shop sb = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sb;
            //是否覆盖
            _isCover = orderConditionEntity.IsCoverProperty;

            //根据编号查询时
            if (orderConditionEntity.IsSearchByCode)
            {
                // In code mode TotalResults is the number of codes that saved successfully, not
                // _tatolCount.
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // Compares the string against the enum member's name. Any other value, including
                // null, takes the updated-time path.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.创建.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    // After either time-range branch, TotalResults is overwritten with _tatolCount
                    // from the last GetOrderTotalResults call, which replaces what SaveOrderDetail
                    // accumulated.
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }
                //记录总数
                _message.TotalResults = _tatolCount;
            }

            // In code mode _failCount stays 0, because SaveOrderDetailByCode counts its failures
            // in a local variable. The event therefore gets the success count and zero failures.
            // For example, a time-range total of 120 with 3 failed saves reports 117 and 3.
            if (_message.IsOk)
            {
                // On success the ended event reports the total less the failed saves as the success
                // count, and the failed saves as the failure count. On failure it reports 0.
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults) - _failCount, _failCount);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }

            return _message;
        }


        /// <summary>
        /// 等待线程执行完毕
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles. The list is therefore cut into
            // batches of 64, stored by batch index, and each batch is waited on in turn.
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            //大于64时
            if ((waits.Count / 64) > 0)
            {
                //循环64的倍数次数
                int whileNum = waits.Count / 64;
                //余数
                int lastvalue = 0;
                // With 150 handles, whileNum is 2, so batches 0 and 1 take indexes 0–63 and
                // 64–127.
                for (int j = 0; j < whileNum; j++)
                {
                    List<EventWaitHandle> currentWaits = new List<EventWaitHandle>();
                    int num = 0;
                    for (int i = j * 64; i < (j + 1) * 64; i++)
                    {
                        currentWaits.Add(waits[i]);
                        num = num + 1;
                    }
                    dic.Add(j, currentWaits);
                }
                //有余数时
                if ((waits.Count % 64) > 0)
                {
                    // Continuing the example, lastvalue is 150 − 128 = 22, so indexes 128–149 form
                    // a last, smaller batch.
                    lastvalue = waits.Count - (whileNum * 64);
                }
                if (lastvalue > 0)
                {
                    List<EventWaitHandle> currentWaits = new List<EventWaitHandle>();
                    int num = 0;
                    for (int i = 0; i < lastvalue; i++)
                    {

                        currentWaits.Add(waits[whileNum * 64 + i]);
                        num = num + 1;
                    }
                    dic.Add(whileNum + 1, currentWaits);
                }
                //判断
                foreach (KeyValuePair<int, List<EventWaitHandle>> v in dic)
                {
                    if (v.Value.Count > 0)
                    {
                        // Each batch blocks until all of its events are set; the method returns
                        // only after every batch has been waited on.
                        WaitHandle.WaitAll(v.Value.ToArray());
                    }
                }
            }
            else
            {
                // Used for fewer than 64 handles. The callers only get here when _waits has at
                // least one entry.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 根据订单编码下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            //失败的订单
            string faileCode = string.Empty;
            // IsOk becomes true only if the whole loop runs without an exception. A null or empty
            // OrderCodes returns this default message and skips writing the failed-code config.
            DownloadMessage downLoadMessage = new DownloadMessage();
            //成功条数
            int sucdata = 0;
            //失败条数
            int faidata = 0;
            //区分订单时
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {

                try
                {
                    //存在多个订单时
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        //去掉开始和结束位置的分号
                        string code = orderConditionEntity.OrderCodes.Trim(';');
                        // Outer semicolons are trimmed before splitting, so ";A1;B2;" becomes
                        // ["A1", "B2"]. An empty entry from ";;" stays in the array and is still
                        // attempted.
                        string[] orderCodes = code.Split(';');
                        // Each code is fetched and saved one after another on the calling thread;
                        // no worker threads are used in code mode.
                        for (int i = 0; i < orderCodes.Length; i++)
                        {
                            //去掉文本框里的换行
                            bool suc = SaveOrderDetailByCode(orderCodes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            // A success raises sucdata. A failure appends the code and a ';' to
                            // faileCode, which is later stored in the user config.
                            if (suc)
                            {
                                sucdata += 1;
                            }
                            else
                            {
                                faidata = faidata + 1;
                                faileCode = faileCode + orderCodes[i].Replace("\r\n", "") + ";";
                            }

                            //下载进度
                            FireProgressChanged(i + 1, sucdata, "已下载" + (i + 1) + "个订单。");
                        }
                        // Download later reports this success count as the number of successful
                        // orders.
                        downLoadMessage.TotalResults = sucdata;

                    }
                    else
                    {
                        // A single code is trimmed of semicolons, CR, LF and spaces at both ends
                        // before the request.
                        bool suc = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (suc)
                        {
                            downLoadMessage.TotalResults = 1;
                        }
                        else
                        {
                            downLoadMessage.TotalResults = 0;
                            // The failed-code string stores the raw input, without the trimming
                            // used for the request.
                            faileCode = orderConditionEntity.OrderCodes;
                        }

                        //下载进度
                        FireProgressChanged(1, DataConvert.ToInt(downLoadMessage.TotalResults), "已下载1个订单");
                    }

                    // IsOk is true even when every code failed; failures show only in the counts
                    // and in the stored failed codes.
                    downLoadMessage.IsOk = true;

                }
                catch (Exception ex)
                {
                    // The inner overload catches its own per-code exceptions, so this catch sees
                    // exceptions from elsewhere in the loop, such as a progress handler.
                    downLoadMessage.IsOk = false;
                    downLoadMessage.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }

                //保存所有失败的订单
                ToolServer.ConfigData.SetUserConfig("AppConfig", "RRDFailCode", "RRDCode", faileCode);
            }

            return downLoadMessage;
        }

        /// <summary>
        /// 根据订单编码保存
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // The shop is looked up again on every call, including once per order from each worker
            // thread.
            Sys_shop sb = ToolServer.ShopData.GetShopById(shopId);

            // A detail request keyed by the order number; the response carries the full order.
            WeibaWxrrdTradeDetailRequest request = new WeibaWxrrdTradeDetailRequest();
            request.Order_Sn = code;
            try
            {
                // Any exception from the API call or the save is caught below; the method then
                // logs it and returns false.
                WeibaWxrrdTradeDetailResponse response = ToolServer.RRD.Order.WeibaWxrrdTradeDetail(request, shopId);
                // A null response fails without a log entry.
                if (response == null)
                {
                    return false;
                }
                if (response.Order != null)
                {
                    Order order = response.Order;

                    if (order == null)
                    {
                        return false;
                    }
                    // Passes the shop and the caller's cover flag to the DAO together with the
                    // order.
                    _downloadOfRRDDetailDao.SaveOrderDetail(order, sb, isCover);
                }
                else
                {
                    // The response body is logged for an order the API did not return.
                    Log.WriteLog("订单:" + code + "下载失败,失败原因:" + response.Body);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单:" + code + "下载失败,失败原因:" + ex.Message);
                return false;
            }

            // Reached only after the DAO save returned without throwing.
            return true;
        }

        /// <summary>
        /// 根据创建时间保存
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Starts with default values; SaveOrderDetail sets IsOk and adds to TotalResults.
            DownloadMessage message = new DownloadMessage();

            Sys_shop sb = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            // One request object is reused for every state: Type changes per state, and
            // SaveOrderDetail resets Offset.
            WeibaWxrrdTradeListsRequest tradeListsRequest = new WeibaWxrrdTradeListsRequest();
            try
            {
                //创建时间
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                tradeListsRequest.Created_At_Start = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                tradeListsRequest.Created_At_End = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                // The page size must stay 50, because SaveOrderDetail advances Offset by a fixed
                // 50 per page.
                tradeListsRequest.Limit = 50;

                // Cleared so the wait below covers only threads started by this download.
                _waits = new List<EventWaitHandle>();

                //订单状态
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    //存在多个状态
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        //去掉开始和结束位置的分号
                        string states = orderConditionEntity.State.Trim(';');
                        // For example, "paid;sent" runs the full paged save once for each state,
                        // and the results add into the same message.
                        string[] stateArray = states.Split(';');
                        for (int i = 0; i < stateArray.Length; i++)
                        {
                            tradeListsRequest.Type = stateArray[i];
                            SaveOrderDetail(message, tradeListsRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            // Stops at the first state whose first list request returned null.
                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        tradeListsRequest.Type = orderConditionEntity.State.Trim(';');
                        SaveOrderDetail(message, tradeListsRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    // With no state given, the query uses the type "all".
                    tradeListsRequest.Type = "all";
                    SaveOrderDetail(message, tradeListsRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }

                // Blocks until every worker thread has set its event, so the counters are final
                // when Download reads them.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }
            catch (Exception ex)
            {
                // Download still replaces TotalResults with _tatolCount afterwards, but IsOk false
                // makes it report 0 and 0.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }

            return message;
        }

        /// <summary>
        /// 保存订单详细
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void SaveOrderDetail(DownloadMessage message, WeibaWxrrdTradeListsRequest request, int shopId, bool isCover)
        {
            // Reset so that each state in a multi-state run starts from the first page.
            request.Offset = 0;
            WeibaWxrrdTradeListsResponse TradeListResponse = ToolServer.RRD.Order.WeibaWxrrdTradeLists(request, shopId);
            Sys_shop sb = ToolServer.ShopData.GetShopById(shopId);

            // A null response marks the message as failed, which ends the multi-state loop in the
            // caller.
            if (TradeListResponse == null)
            {
                message.IsOk = false;
                return;
            }
            // A null order list counts as success with nothing to save.
            if (TradeListResponse.OrderList == null)
            {
                message.IsOk = true;
                return;
            }

            if (TradeListResponse.OrderList.Count <= 0)
            {
                message.IsOk = true;
            }

            // Paging uses the response's Count, the total number of matching orders, rather than
            // the size of the page.
            if (DataConvert.ToInt(TradeListResponse.Count) > 0)
            {
                message.IsOk = true;

                int countnum = 0;
                countnum = DataConvert.ToInt(TradeListResponse.Count);


                // A Count of 120 with Limit 50 gives ceil(2.4) = 3 pages. The loop saves the page
                // in hand, then requests offset 50 and then 100. At i = 2 it saves the third page
                // and requests offset 150 before the loop ends.
                long pageCount = DataConvert.ToLong(Math.Ceiling((decimal)countnum / request.Limit));
                for (int i = 0; i < pageCount; i++)
                {
                    int haveGetNum = 0;
                    // A page with a null or empty list is skipped, but paging continues.
                    if (TradeListResponse.OrderList != null && TradeListResponse.OrderList.Count > 0)
                    {
                        haveGetNum = TradeListResponse.OrderList.Count;
                        //为单笔交易赋值   
                        StartSave(TradeListResponse.OrderList);
                        // Adds this page's size minus _failCount. _failCount is the running
                        // failure total for the whole run, read while workers may still be saving.
                        message.TotalResults = message.TotalResults + DataConvert.ToInt(haveGetNum) - this._failCount;
                    }
                    // The offset step is a fixed 50, independent of request.Limit.
                    request.Offset = (i + 1) * 50;
                    // Later pages use sb.Id. If the shop lookup returned null, this throws, and
                    // the caller's catch handles it.
                    TradeListResponse = ToolServer.RRD.Order.WeibaWxrrdTradeLists(request, sb.Id);
                }
            }
        }

        /// <summary>
        /// Splits one page of orders into up to five slices and starts a background thread for each
        /// non-empty slice.
        /// </summary>
        private void StartSave(IList<Order> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                IList<Order> newOrderList = new List<Order>();

                IList<Order> newOrderList1 = new List<Order>();

                IList<Order> newOrderList2 = new List<Order>();

                IList<Order> newOrderList3 = new List<Order>();

                IList<Order> newOrderList4 = new List<Order>(); 
                
                // More than 20 orders are dealt out by index mod 5, so 50 orders become five lists
                // of 10, with indexes 0, 5, 10 and so on in the first. A page of 20 or fewer goes
                // whole to one thread.
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            newOrderList.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            newOrderList1.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            newOrderList2.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            newOrderList3.Add(orderList[i]);
                        }
                        else
                        {
                            newOrderList4.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    // Uses the page list itself, not a copy.
                    newOrderList = orderList;
                }
                //线程1
                if (newOrderList != null && newOrderList.Count > 0)
                {
                    // The thread payload holds one entry, mapping this thread's done event to its
                    // slice; SaveOrder casts it back.
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    // The event starts unsignaled; SaveOrder sets it in its finally block.
                    ManualResetEvent wait = new ManualResetEvent(false);
                    // Added before the thread starts so the later wait is sure to include it.
                    _waits.Add(wait);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive on exit.
                    thread.IsBackground = true;
                    dic.Add(wait, newOrderList);
                    thread.Start(dic);

                    // Recorded for Stop. The ContainsKey guard stops Add from throwing on a
                    // duplicate id, and an existing entry is kept.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {

                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                //线程2
                if (newOrderList1 != null && newOrderList1.Count > 0)
                {
                    // Slices two to five repeat the first slice's setup, each with its own event,
                    // thread and record in _threadList.
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent wait = new ManualResetEvent(false);
                    _waits.Add(wait);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dic.Add(wait, newOrderList1);
                    thread.Start(dic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                //线程3
                if (newOrderList2 != null && newOrderList2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent wait = new ManualResetEvent(false);
                    _waits.Add(wait);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dic.Add(wait, newOrderList2);
                    thread.Start(dic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                //线程4
                if (newOrderList3 != null && newOrderList3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent wait = new ManualResetEvent(false);
                    _waits.Add(wait);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dic.Add(wait, newOrderList3);
                    thread.Start(dic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                //线程5
                if (newOrderList4 != null && newOrderList4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent wait = new ManualResetEvent(false);
                    _waits.Add(wait);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dic.Add(wait, newOrderList4);
                    thread.Start(dic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
            }
        }

        /// <summary>
        /// Worker body: takes a semaphore slot, saves each order in its slice, updates the shared
        /// counters under _lockobj, then releases the slot and sets its event.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks while all semaphore slots are taken, so threads from later pages queue
                // behind earlier ones.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If Stop aborts the thread while it waits, its events are set so the wait in
                // WaitAllThreadListClose can finish. ThreadAbortException is raised again at the
                // end of this catch, so no orders are saved.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }

            Dictionary<EventWaitHandle, IList<Order>> dic = (Dictionary<EventWaitHandle, IList<Order>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<Order>> v in dic)
            {
                IList<Order> currentOrderList = v.Value;
                try
                {


                    foreach (Order order in currentOrderList)
                    {
                        //停止线程
                        if (!_stopThread)
                        {
                            // Stop has cleared the flag. Abort raises ThreadAbortException here;
                            // the catch below logs it and the finally still releases the slot and
                            // sets the event.
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            // Uses the shop and cover flag that Download stored for the whole run.
                            bool suc = SaveOrderDetailByCode(order.Order_Sn, _sysShop.Id, _isCover);

                            // All workers share these counters, and progress is computed inside
                            // the lock so the two values match. For example, 7 processed with 2
                            // failed reports 7 downloaded and 5 succeeded.
                            lock (_lockobj)
                            {
                                _currentNum += 1;
                                if (!suc)
                                {
                                    _failCount += 1;
                                }
                                //更新进度条
                                FireProgressChanged(_currentNum, _currentNum - _failCount, "已下载" + _currentNum + "个订单");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the rest of this slice; the orders after it are not
                    // attempted.
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Releasing the slot and setting the event happen even after an exception, so
                    // queued workers and the waiting caller can move on; the Abort then ends the
                    // thread.
                    semaphore.Release();
                    v.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Running workers check this flag before each order and abort themselves once it is
            // false.
            _stopThread = false;
            try
            {

                // Takes a snapshot of the keys, then aborts each recorded thread, which raises
                // ThreadAbortException inside SaveOrder.
                List<int> keys = new List<int>(_threadList.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                    {
                        _threadList[keys[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception from aborting is swallowed, and the stop flag stays false.
                _stopThread = false;
            }
        }

        /// <summary>
        /// 按修改日期下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Same flow as the created-time path, but it filters on update time, always uses the
            // type "all", and runs a single query.
            DownloadMessage message = new DownloadMessage();

            Sys_shop sb = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            WeibaWxrrdTradeListsRequest tradeListsRequest = new WeibaWxrrdTradeListsRequest();
            try
            {
                // Cleared so the wait below covers only this download's threads.
                _waits = new List<EventWaitHandle>();

                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                tradeListsRequest.Updated_At_Start = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                tradeListsRequest.Updated_At_End = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                tradeListsRequest.Limit = 50;
                tradeListsRequest.Type = "all";

                // Saves every page through the shared paging and threading path.
                SaveOrderDetail(message, tradeListsRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);

                // Waits for all workers so Download sees final counters.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }

            return message;
        }


        /// <summary>
        /// 进度条改变事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged = null;

        /// <summary>
        /// 结束事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded = null;

        /// <summary>
        /// 获取总数据
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Reset on every call. In code mode it stays 0, and Download uses the success count
            // instead.
            _tatolCount = 0;

            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.创建.ToString())
                {
                    DownloadMessage message1 = GetOrderTotalResultsByCreate(orderConditionEntity);
                    // Stored in the static field for the following Download to report as
                    // TotalResults.
                    _tatolCount = DataConvert.ToInt(message1.TotalResults);
                    return message1;
                }
                else
                {
                    DownloadMessage message2 = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message2.TotalResults);
                    return message2;
                }
            }
        }

        /// <summary>
        /// 按编号查询数据
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            // Counting codes needs no API call, so this always succeeds.
            message.IsOk = true;
            //区分订单时
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                //存在多个订单时
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    //去掉开始和结束位置的分号
                    string code = orderConditionEntity.OrderCodes.Trim(';');
                    // Empty entries count too: "A;;B" gives 3.
                    string[] orderCodes = code.Split(';');
                    message.TotalResults = orderCodes.Length;
                }
                else
                {
                    // A single code counts as 1; a null or empty OrderCodes leaves TotalResults at
                    // its default.
                    message.TotalResults = 1;
                }
            }
            return message;
        }

        /// <summary>
        /// 按创建时间查询
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            WeibaWxrrdTradeListsRequest tradeListsRequest = new WeibaWxrrdTradeListsRequest();

            try
            {
                tradeListsRequest.Offset = 0;
                // Limit 1 is enough because only the response's Count field is used.
                tradeListsRequest.Limit = 1;

                //创建时间
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                tradeListsRequest.Created_At_Start = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                tradeListsRequest.Created_At_End = endTime.ToString("yyyy-MM-dd HH:mm:ss");

                //订单状态
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    //存在多个状态
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        //去掉开始和结束位置的分号
                        string states = orderConditionEntity.State.Trim(';');
                        string[] stateArray = states.Split(';');
                        // Totals add up across states: counts of 30 and 12 give 42.
                        foreach (string s in stateArray)
                        {
                            tradeListsRequest.Type = s;
                            GetMessage(message, tradeListsRequest, orderConditionEntity.ShopId);
                            if (!message.IsOk)
                            {
                                // Stops at the first failed request and keeps the sum so far.
                                break;
                            }
                        }
                    }
                    else
                    {
                        tradeListsRequest.Type = orderConditionEntity.State.Trim(';');
                        GetMessage(message, tradeListsRequest, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    tradeListsRequest.Type = "all";
                    GetMessage(message, tradeListsRequest, orderConditionEntity.ShopId);

                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }

            return message;
        }

        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, WeibaWxrrdTradeListsRequest request, int shopId)
        {
            // Adds the response's Count to the message's running total; it does not read the
            // orders.
            WeibaWxrrdTradeListsResponse TradeListResponse = ToolServer.RRD.Order.WeibaWxrrdTradeLists(request, shopId);
            // A null response marks failure but leaves the total gathered so far unchanged.
            if (TradeListResponse == null)
            {
                Log.WriteLog("WeibaWxrrdTradeListsResponse请求失败");
                message.IsOk = false;
                //设置总数
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "WeibaWxrrdTradeListsResponse请求失败";
                return;
            }
            // A positive count is added to the total and the request counts as a success.
            if (DataConvert.ToInt(TradeListResponse.Count) > 0)
            {
                //设置总数
                message.IsOk = true;
                message.TotalResults = message.TotalResults + DataConvert.ToLong(TradeListResponse.Count);

                return;
            }
            // A zero count is still a success and adds nothing.
            message.IsOk = true;
            message.TotalResults = message.TotalResults;
        }

        /// <summary>
        /// 按修改时间查询
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            WeibaWxrrdTradeListsRequest tradeListsRequest = new WeibaWxrrdTradeListsRequest();

            try
            {
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                tradeListsRequest.Updated_At_Start = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                tradeListsRequest.Updated_At_End = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                // Only the count matters, so one order per request is enough.
                tradeListsRequest.Limit = 1;
                tradeListsRequest.Offset = 0;
                tradeListsRequest.Type = "all";

                GetMessage(message, tradeListsRequest, orderConditionEntity.ShopId);

            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }

            return message;
        }

        /// <summary>
        /// Called from worker threads while they hold _lockobj as well as from the calling thread,
        /// so handlers run on those threads.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// 下载结束事件
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // Raised once per Download, after all workers have finished.
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        /// <summary>
        /// 要换掉sessionkey
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            // Reads the last refresh time stored in the user config under this shop's id; the
            // default is an empty string.
            string refreshTaobaoSession = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");

            // Refreshes when nothing is stored or when TimeSpan.Days is above 1. For example, 1
            // day 23 hours gives Days 1 and no refresh, while 2 days triggers one.
            if (string.IsNullOrEmpty(refreshTaobaoSession) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(refreshTaobaoSession)).Days > 1)
            {
                bool isOK = ToolServer.ShopData.RefreshTaobaoSession(shopId);

                if (isOK)
                {
                    // The time is stored only after a successful refresh, so a failed refresh is
                    // tried again on the next call.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }

                // The refresh result is logged whether it succeeded or not.
                Log.WriteLog("淘宝刷新接口：" + isOK);
            }
        }
    }
}
