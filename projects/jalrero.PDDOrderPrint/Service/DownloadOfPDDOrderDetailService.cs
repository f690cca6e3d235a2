/*
 * Downloads one shop's orders from a remote order API and saves each one through a DAO, after
 * filling in decrypted receiver data and delivery-promise details, and reports progress through
 * events. GetOrderTotalResults is the entry point. It resets the run-wide counters, the semaphore,
 * the thread registry and the dedupe list. It then picks a path: search by code, the Create
 * download type, the Condition download type, or otherwise an update-time scan. Each path splits
 * its work into batches or time windows and starts background threads, and a semaphore sized from
 * the processor count caps how many of them do work at once. The caller waits on one
 * ManualResetEvent per thread before totals are returned in a DownloadMessage. Remote calls go
 * through SetWaitDown, which pauses and retries on call-rate errors, and an authorization-failure
 * reply sets _isStopDown so the download loops wind down.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using System.Threading;
using System.Collections;
using Jalrero.OrderCommon.SmsTmp.IService;
using System.Data;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// 下载拼多多订单服务
    /// </summary>
    public class DownloadOfPDDOrderDetailService : CommonBaseService, IDownloadBaseService
    {   
        #region 字段
        /// <summary>
        /// Guards _currentNum, _falseNum and the progress events raised from worker threads, and
        /// also _waitCount in SetWaitDown. In the list-based save paths the DAO save itself runs
        /// inside this lock, so those saves happen one at a time across all workers.
        /// </summary>
        private static readonly object _lockobj = new object();
        private static readonly object _lockdowm = new object();
        /// <summary>
        /// Guards _threadCount and additions to _threadList in the methods that start query
        /// threads; the matching decrement and removal in each query worker's finally block take
        /// the same lock.
        /// </summary>
        private static readonly object _lockThreadCount = new object();
        /// <summary>
        /// Held by whichever thread performs the one-minute rate-limit pause in SetWaitDown, so
        /// other throttled threads queue behind it instead of each starting its own pause.
        /// </summary>
        private static readonly object _lockCount = new object();
        /// <summary>
        /// Set to true when a paged download loop ends and reset to false by GetOrderTotalResults.
        /// While it is false, full batches are padded to five seconds and a rate-limit error can
        /// trigger the pause in SetWaitDown.
        /// </summary>
        private bool _requestFinish;
        /// <summary>
        /// Shop loaded by id at the start of a run. Worker threads read its Id and Appkey; when
        /// Appkey is empty, SaveOrder and SaveOrderByTSTest count each order as failed without
        /// calling the DAO.
        /// </summary>
        private Renrafen.ToolBox.DbEntity.Sys_shop _sysShop;
        /// <summary>
        /// Copied from IsCoverProperty at the start of a run and passed unchanged to each DAO save;
        /// _isSort below is handled the same way with IsSortProperty.
        /// </summary>
        private bool _isCover = false;
        private bool _isSort = false;
        /// <summary>
        /// Orders processed so far, counted whether or not the save succeeded; the success count is
        /// derived as _currentNum minus _falseNum. The paged paths zero both counters per page,
        /// while the windowed paths keep counting across the whole run.
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// Orders whose save returned false, incremented under _lockobj alongside _currentNum.
        /// </summary>
        private int _falseNum = 0;
        /// <summary>
        /// Limits how many worker threads do their work at once. GetOrderTotalResults creates it
        /// with equal initial and maximum counts, so that method has to run before any worker
        /// starts. Each worker takes one slot in WaitOne and returns it in its finally block.
        /// </summary>
        private Semaphore semaphore;
        /// <summary>
        /// Static, so every instance shares it. It is keyed by ManagedThreadId and used by Stop to
        /// abort running workers. Each run replaces it with an empty dictionary, and workers remove
        /// themselves as they finish.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// True means keep working: each run sets it to true and Stop sets it to false. SaveOrder
        /// and SaveOrderByTSTest then abort their own thread at the next order they reach.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Page number and batch size reported through ProgressChanged by the batch save workers;
        /// the thread that hands out each batch sets them before starting the workers.
        /// </summary>
        private int _page = 0;
        private int _pageSize = 0;
        /// <summary>
        /// Replaced with a new message by Download; the messages that carry results back to callers
        /// are built locally in each path.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// 线程数
        /// </summary>
        private int _threadCount = 0;
        private static Dictionary<string, string> _dicOrderCode = null;
        /// <summary>
        /// 线程等待句柄
        /// </summary>
        /// <remarks>
        /// 解决异步之后的等待一起完成,最大支持开启64个线程
        /// </remarks>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// 下载订单明细DAO
        /// </summary>
        private IDownloadOfPDDDetailDao _downloadOfPDDDetailDao;
        #endregion
        #region 事件
        /// <summary>
        /// Raised from worker threads as each order is processed, so its handlers run on those
        /// worker threads rather than on the thread that started the download.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;
        /// <summary>
        /// Raised with the expected count for the next batch. The paged paths pass the batch size;
        /// the windowed paths pass 100 and raise it again after each further 100 orders so the bar
        /// restarts.
        /// </summary>
        public event InitProgressBar InitProgressBared;
        public string ToolCode { set; get; }

        /// <summary>
        /// The arguments are page, batch size, processed count, success count and a display text.
        /// The null check keeps a run with no subscribers from throwing.
        /// </summary>
        private void FireProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pageSize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        private void FireDownloadEnded(DownloadMessage message, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(message, failCount);
            }
        }

        /// <summary>
        /// Same null-guarded raise as the other Fire methods; the argument becomes the progress
        /// bar's maximum.
        /// </summary>
        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }
        #endregion
        #region 构造方法
        /// <summary>
        /// Stores the order-detail DAO and the SMS service; the DAO is also handed to RegisterDao
        /// of the base class.
        /// </summary>
        public DownloadOfPDDOrderDetailService(IDownloadOfPDDDetailDao DownloadOfIxvonexOrderDetailDao, ISmsSendMessageService smsSendMessageService)
        {
            _downloadOfPDDDetailDao = DownloadOfIxvonexOrderDetailDao;
            _smsSendMessageService = smsSendMessageService;
            RegisterDao(_downloadOfPDDDetailDao);
        }

        #endregion
        #region 公有方法
        /// <summary>
        /// 下载并保存订单
        /// </summary>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Only resets the counters, the thread bookkeeping and the wait list, then records the
            // shop and the cover and sort flags. No orders are fetched here, and the returned
            // message is a new, empty one; fetching and saving happen in GetOrderTotalResults.
            _currentNum = 0;
            _falseNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();

            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId); ;
            _sysShop = shop;
            this._isCover = orderConditionEntity.IsCoverProperty;
            this._isSort = orderConditionEntity.IsSortProperty;
            return _message;
        }
        /// <summary>
        /// 获取符合条件的订单数
        /// </summary>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // The table from the DAO is kept in _sortingDT and passed to every DAO save made
            // during this run.
            DataTable vDT = _downloadOfPDDDetailDao.GetDistrictIdAndCompanyId();
            _sortingDT = vDT;
            // Semaphore capacity is twice the processor count plus two, with a floor of 5. For
            // example, 4 processors give 10 concurrent workers, and 1 processor gives 4, which is
            // raised to 5.
            Int32 vPageSize = Environment.ProcessorCount * 2 + 2;
            if (vPageSize < 5)
                vPageSize = 5;
            semaphore = new Semaphore(vPageSize, vPageSize);
            // Every run-wide field is reset before branching, because the worker threads of this
            // run read and update the same fields. _orderCode becomes a fresh list of the order
            // codes already handled in this run.
            _requestFinish = false;
            _isStopDown = false;
            _currentNum = 0;//已下载的订单数
            _falseNum = 0; //保存失败的订单数
            _stopThread = true;
            _page = 1;
            _tatolRequestCount = 0;
            _startDownTime = System.DateTime.Now;
            _threadCount = 0;
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;
            this._isCover = orderConditionEntity.IsCoverProperty;
            this._isSort = orderConditionEntity.IsSortProperty;
            _orderCode = new List<string>();
            _isWait = false;
            _waitCount = 0;
            // A code search bypasses the type branches entirely and is handled by
            // GetOrderTotalResultsByCode.
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            DownloadMessage message = null;
            // DownloadTypeEnum.Create.ToString() yields the member name, so CreateOrUpdate is
            // compared against that text. When the shop has no Appkey, this branch and the next
            // return null instead of a message.
            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {
                if (!string.IsNullOrEmpty(shop.Appkey))
                {
                    //刷新授权
                    VerifyToken(orderConditionEntity.ShopId);
                    // The probe above only records an authorization problem on the shop; the
                    // download runs whatever the probe found.
                    message = GetOrderByTSTest(orderConditionEntity);
                }
                return message;
            }
            else if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Condition.ToString())
            {
                if (!string.IsNullOrEmpty(shop.Appkey))
                {
                    message = GetOrderTotalResultsByCondition(orderConditionEntity);
                }
                return message;
            }

            // Any other CreateOrUpdate value falls through to the update-time scan. Only this
            // branch sets _orderCode to null afterwards.
            if (!string.IsNullOrEmpty(shop.Appkey))
            {
                message = GetOrderTotalResultsByUpdate(orderConditionEntity);
            }
            _orderCode = null;
            return message;
        }
        #endregion

        #region 根据新规则获取下载订单
        /// <summary>
        /// 通过淘宝时间获取订单统计结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderByTSTest(OrderConditionEntity orderConditionEntity)
        {
            // Wraps GetMessageByTSTest so that any exception becomes a failed message with zero
            // totals and a log line, instead of reaching the caller.
            DownloadMessage message = new DownloadMessage();
            try
            {
                GetMessageByTSTest(ref message, orderConditionEntity);
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 获取淘宝订单
        /// </summary>
        /// <param name="message"></param>
        /// <param name="orderConditionEntity"></param>
        private void GetMessageByTSTest(ref DownloadMessage message, OrderConditionEntity orderConditionEntity)
        {
            // page counts the batches handed to the save threads and is used for progress;
            // pagePage is the page number requested next from GetAllOrderByTS. Pages hold up to
            // 100 orders.
            int page = 1;
            int pagePage = 1;
            int pagesize = 100;

            // ordertime is read once, so every page of this run is requested against the same time
            // value.
            DateTime ordertime =Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;

            OBLALIA.Response.OrderNumberListIncrementGetResponse response = GetAllOrderByTS(orderConditionEntity.ShopId, pagePage, pagesize, ordertime);
            //增量获取配置为是
            string isincrem = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Download", "SetIncream", "SetIncreamValue", "false");
            // When more than 10 shops are returned for this system id list, the incremental
            // setting is forced to true in user config and read back, which skips the fallback
            // below.
            int[] shpsys = new int[] { 26 };
            var shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(shpsys);
            if (shops != null && shops.Count > 10)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Download", "SetIncream", "SetIncreamValue", "true");
                isincrem = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Download", "SetIncream", "SetIncreamValue", "false");
            }

            // With incremental fetching off and no orders reported (a null response, a null body
            // or TotalCount of 0 or less), the run switches to the update-time scan of the last
            // three days and returns that scan's message.
            if (string.IsNullOrEmpty(isincrem) || isincrem.ToLower() == "false")
            {
                if (response == null || response.IncrementResponse==null || (response != null && response.IncrementResponse != null&&response.IncrementResponse.TotalCount <= 0))
                {
                    orderConditionEntity.State = "1";
                    orderConditionEntity.RefundState = "1";
                    //没有订单开始下载最近3天的订单
                    orderConditionEntity.StartTime = DateTime.Now.AddDays(-3);
                    message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    return;
                }
            }
            // Each pass saves the current page while the next one is fetched in the background.
            // The loop ends when a page holds fewer than 100 orders, a page comes back empty or
            // without a list, or an authorization failure is reported.
            do
            {
                // A null response can come from the first request or from the background fetch of
                // a later page, and it ends the run as failed.
                if (response == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("OrderListGetResponse请求失败");
                    message.IsOk = false;
                    message.TotalResults = message.TotalResults;
                    message.ErrorMessage = "OrderListGetResponse请求失败";
                    return;
                }
                if (response.IncrementResponse != null)
                {
                    DownloadMessage downmessage = new DownloadMessage();
                    IList<OBLALIA.Response.OrderIN> orders = new List<OBLALIA.Response.OrderIN>();
                    // Here the counters are per page: they are zeroed before the page is saved,
                    // and their difference is added to SuceesTotal after the save threads finish.
                    _currentNum = 0;
                    _falseNum = 0;
                    message.IsOk = true;
                    IList<string> statusOrders = new List<string>();
                    if (response.IncrementResponse.OrderList != null && response.IncrementResponse.OrderList.Count > 0)
                    {
                        StringBuilder ordercodes = new StringBuilder();
                        
                        // Collects the page's codes into a comma-separated list for CheckStatus.
                        // Any code CheckStatus returns is left out of the save; for example, a
                        // page holding A, B and C with B returned saves only A and C.
                        string codes = string.Empty;
                        foreach (OBLALIA.Response.OrderIN item in response.IncrementResponse.OrderList)
                        {
                            codes += item.Order_Sn + ",";
                        }
                        if (!string.IsNullOrEmpty(codes)==true)
                        {
                            codes.Trim(new char[] { ',' });
                            
                        }
                        statusOrders = CheckStatus(codes, orderConditionEntity.ShopId);
                        foreach (OBLALIA.Response.OrderIN item in response.IncrementResponse.OrderList)
                        {

                            bool isAdd = true;
                            foreach (var code in statusOrders)
                            {
                                if (item.Order_Sn == code)
                                { isAdd = false; break; }
                            }
                            if (isAdd)
                            { orders.Add(item); }
                           

                        }
                        // TotalResults and the progress bar count only the orders kept after the
                        // status filter, not the full page size.
                        message.TotalResults += orders.Count;
                        _pageSize = Renrafen.CommonUtil.DataConvert.ToInt(orders.Count);
                        _page = page;
                        page++;
                        FireInitProgessBared(_pageSize);
                        GetResponseByTS getRespByTS = null;
                        IAsyncResult result = null;
                        // Only a full page of 100 orders leads to a request for the next page.
                        // That request runs on a pool thread through BeginInvoke while this page
                        // is saved, and EndInvoke below blocks until it arrives and writes it into
                        // response.
                        if (response.IncrementResponse.OrderList.Count >= 100)
                        {
                            pagePage = page;
                            getRespByTS = new GetResponseByTS(ReturnResponseByTS);
                            result = getRespByTS.BeginInvoke(out response, orderConditionEntity.ShopId, pagePage, pagesize, ordertime, null, null);
                        }

                        
                        // A fresh wait list per page, so SaveOrderDetaileByTSTest waits only for
                        // the threads that save this page.
                        _waits = new List<EventWaitHandle>();
                        SaveOrderDetaileByTSTest(orderConditionEntity, orders);
                        if (getRespByTS != null && result != null)
                        {
                            getRespByTS.EndInvoke(out response, result);
                        }
                        else
                        {
                            // A page under 100 orders is the last one: setting _isStopDown ends
                            // the do-while once this pass finishes.
                            _isStopDown = true;
                        }   
                        message.SuceesTotal += _currentNum - _falseNum;
                       
                    }
                }
                else
                {
                    // A response without IncrementResponse ends the run still marked OK, after
                    // logging the page number and the response's message text.
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                    Renrafen.CommonUtil.Log.WriteLog("拼多多下载第" + page.ToString() + "页下载失败:" + DateTime.Now.ToString() + "原因：" + response.message);
                    return;
                }
                // Also catches an empty page returned by the background fetch, and an
                // authorization-failure error, before another pass begins.
                if (response.IncrementResponse.OrderList == null || Renrafen.CommonUtil.DataConvert.ToInt(response.IncrementResponse.OrderList.Count) <= 0 || (response.errorResponse != null && response.errorResponse.error_msg.Contains("授权取消或失败")))
                {
                    break;
                }
            }
            while (!_isStopDown);
            // Marks the run finished, so later batches skip the five-second padding and
            // SetWaitDown no longer pauses on rate-limit errors.
            _isStopDown = true;
            _requestFinish = true;
            return;
        }


        /// <summary>
        /// 保存订单明细
        /// </summary>
        /// <param name="orderConditionEntity">订单条件</param>
        /// <param name="orderList">订单集合</param>
        private DownloadMessage SaveOrderDetaileByTSTest(OrderConditionEntity orderConditionEntity, IList<OBLALIA.Response.OrderIN> orderList)
        {
            DownloadMessage message = new DownloadMessage();
            DateTime start = DateTime.Now;
            // Starts up to five save threads and records one wait handle per thread in _waits.
            StartSaveByTSTest(orderList, ref message);
            //判断是否要Delay
            bool isDelay = true;
            // Only a full batch of 100 orders is a candidate for padding; a shorter batch is
            // treated as the last one and returns as soon as its threads finish.
            if (orderList.Count < 100)
            {
                isDelay = false;
            }
            // Blocks until every save thread of this batch has set its handle.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            DateTime end = DateTime.Now;
            TimeSpan time = end - start;
            double timecost = time.TotalSeconds;
            // Pads a full batch to five seconds while the request is still running. For example, a
            // batch saved in 1.8 s gives floor(1.8) / 5 = 0, plus 1, so the thread sleeps until
            // start + 5 s, which is 3.2 s more. A batch that took 5 s or longer is not padded.
            int tempCount = Renrafen.CommonUtil.DataConvert.ToInt(Math.Floor(timecost)) / 5;
            if (timecost < 5 && !_requestFinish && isDelay)
            {
                tempCount += 1;
                System.Threading.Thread.Sleep(start.AddSeconds(tempCount * 5) - end);
            }
            return message;
        }
        /// <summary>
        /// 开启线程保存订单
        /// </summary>
        /// <param name="message"></param>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private void StartSaveByTSTest(IList<OBLALIA.Response.OrderIN> orderList, ref DownloadMessage message)
        {
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {
                // Up to five lists, one per save thread. With more than 20 orders they are dealt
                // round-robin by index mod 5; for example, 23 orders give lists of 5, 5, 5, 4 and
                // 4. With 20 or fewer, the whole list goes to one thread, and the four empty lists
                // start nothing.
                IList<OBLALIA.Response.OrderIN> orderCollection1 = new List<OBLALIA.Response.OrderIN>();
                IList<OBLALIA.Response.OrderIN> orderCollection2 = new List<OBLALIA.Response.OrderIN>();
                IList<OBLALIA.Response.OrderIN> orderCollection3 = new List<OBLALIA.Response.OrderIN>();
                IList<OBLALIA.Response.OrderIN> orderCollection4 = new List<OBLALIA.Response.OrderIN>();
                IList<OBLALIA.Response.OrderIN> orderCollection5 = new List<OBLALIA.Response.OrderIN>();
                //订单数大于20个才启用线程
                if (orderList.Count > 20)
                {
                    //多余5个则分成五个线程下载数据
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            orderCollection1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            orderCollection2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            orderCollection3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            orderCollection4.Add(orderList[i]);
                        }
                        else
                        {
                            orderCollection5.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    // orderCollection1 now refers to the caller's list itself rather than to a
                    // copy.
                    orderCollection1 = orderList;
                }
                if (orderCollection1 != null && orderCollection1.Count > 0)
                {
                    // Each thread receives a one-entry dictionary that pairs its ManualResetEvent
                    // with its order list. The event joins _waits before the thread starts, so the
                    // waiting side covers it even if the thread finishes at once.
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>> dicTmp = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrderByTSTest);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection1);
                    thead.Start(dicTmp);
                    // The thread is registered after Start, keyed by ManagedThreadId; the
                    // ContainsKey check keeps Add from throwing if that id is already present.
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    // TotalResults sums the orders handed to threads; it is not a count of
                    // successful saves.
                    message.TotalResults += orderCollection1.Count;
                }
                if (orderCollection2 != null && orderCollection2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>> dicTmp = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrderByTSTest);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection2);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection2.Count;
                }
                if (orderCollection3 != null && orderCollection3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>> dicTmp = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrderByTSTest);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection3);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection3.Count;
                }
                if (orderCollection4 != null && orderCollection4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>> dicTmp = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrderByTSTest);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection4);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection4.Count;
                }
                if (orderCollection5 != null && orderCollection5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>> dicTmp = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrderByTSTest);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection5);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection5.Count;
                }
            }
            else
            {
                // An empty or null list starts no thread and leaves _waits unchanged, so the
                // caller has nothing to wait on.
                message.TotalResults = 0L;
            }
        }
        /// <summary>
        /// 保存订单明细
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrderByTSTest(object dicEwhorder)
        {

            try
            {
                // Blocks until a semaphore slot is free. If the thread is aborted while waiting,
                // for example by Stop, every handle in its dictionary is set so the caller waiting
                // in WaitAllThreadListClose is released.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            
            // The dictionary holds exactly one entry, so the loop body runs once per thread.
            foreach (KeyValuePair<EventWaitHandle, IList<OBLALIA.Response.OrderIN>> item in (Dictionary<EventWaitHandle, IList<OBLALIA.Response.OrderIN>>)dicEwhorder)
            {
                IList<OBLALIA.Response.OrderIN> orders = item.Value;
                try
                {
                    IList<OBLALIA.Response.OrderIN> orderItems = orders;
                    // Receiver fields missing from the API data are first filled from stored print
                    // info, and then the decrypt lookup takes only orders whose phone is longer
                    // than 11 characters.
                    SetEncryptData(ref orderItems);
                    // Decrypted receiver data and promise details are fetched once for the whole
                    // list and then looked up per order; an order missing from either map gets an
                    // empty default object, so its decrypted and promise values stay unset.
                    Dictionary<string, DecryptBatchData> decryptBatchData = GetDecryptData(orderItems, _sysShop.Id);
                    Dictionary<string, OrderSNPromise> OrderSNPromise = GetPromiseData(orderItems, _sysShop.Id);
                    foreach (OBLALIA.Response.OrderIN orderItem1 in orderItems)
                    {
                        // Stop has set _stopThread to false, so this worker ends itself at the
                        // next order.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (orderItem1 != null)
                        {
                            bool isHadDown = false;
                            // _isStopDown ends this worker's loop without aborting it, so the
                            // finally block below still runs normally.
                            if (_isStopDown == true)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(_sysShop.Appkey))
                            {
                                DecryptBatchData ddecryptBatchData = new DecryptBatchData();
                                if (decryptBatchData.ContainsKey(orderItem1.Order_Sn))
                                {
                                    ddecryptBatchData = decryptBatchData[orderItem1.Order_Sn];
                                }
                                OrderSNPromise dOrderSNPromise = new OrderSNPromise();
                                if (OrderSNPromise.ContainsKey(orderItem1.Order_Sn))
                                {
                                    dOrderSNPromise = OrderSNPromise[orderItem1.Order_Sn];
                                }
                                isHadDown = _downloadOfPDDDetailDao.SaveOrderDetail(orderItem1, _sysShop, _isCover, _isSort, _sortingDT,
                                     ddecryptBatchData.decryptMaskName, ddecryptBatchData.decryptMaskPhone, ddecryptBatchData.decryptMaskAddress, dOrderSNPromise.Promiselogisticscode, dOrderSNPromise.Promisedeliverytime, dOrderSNPromise.Promisewrapper);
                            }
                            // Counter updates and the progress event are serialized under
                            // _lockobj. An exception from a progress handler is logged and does
                            // not stop the loop.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                if (!isHadDown)
                                {
                                    _falseNum++;
                                }
                                try
                                {
                                    FireProgressChanged(_page, _pageSize, _currentNum, _currentNum - _falseNum, "已下载" + _currentNum.ToString() + "个订单");
                                }
                                catch (Exception ex)
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("更新进度条信息出错，原因：" + ex);
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // An exception anywhere in the list is logged, and the remaining orders of
                    // this thread's list are not saved.
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Runs on every exit: it removes this thread from _threadList, frees its
                    // semaphore slot and sets its handle so the waiting caller can proceed, then
                    // aborts the current thread to end it.
                    _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        private void SaveDecodeList(Object obj)
        {
            IList<OBLALIA.Response.OrderIN> orderItems = (IList<OBLALIA.Response.OrderIN>)obj;

            GetDecryptData(orderItems, _sysShop.Id);
        }

        #endregion

        #region 获取淘宝订单(旧方法请使用新规则获取下载订单)
        /// <summary>
        /// Asks the order-status API about a comma-separated code list and returns the codes whose
        /// Order_Status is anything but "1". A null response or a missing status list yields an
        /// empty result, so the caller filters nothing out.
        /// </summary>
        private IList<string> CheckStatus(string ordercodes, int shopId)
        {
            IList<string> list = new List<string>();
            OBLALIA.Request.GetOrderStatusRequest request = new OBLALIA.Request.GetOrderStatusRequest();
            request.orderSNs = ordercodes;
            OBLALIA.Response.GetOrderStatusResponse response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetOrderStatus(request, shopId);
            if (response != null && response.Response != null && response.Response.OrderStatusList != null)
            {
                foreach (var item in response.Response.OrderStatusList)
                {
                    if (item.Order_Status != "1")
                    {
                        list.Add(item.Order_Sn);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 通过创建时间获取订单统计结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Builds a list request of 100 orders per page, filtered to PDDOrderEnum.Confirm
            // status, and hands it to GetMessage. Any exception becomes a failed message with zero
            // totals.
            DownloadMessage message = new DownloadMessage();
            OBLALIA.Request.OrderListGetRequest request = new OBLALIA.Request.OrderListGetRequest();
            try
            {
                DateTime nowdatatime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                //查询订单最大日期范围是29天
                if ((endTime - startTime).Days >= 29)
                {
                    startTime = endTime.AddDays(-29);
                }
                //未发货
                request.PageSize = 100;
                request.OrderStatus = (int)PDDOrderEnum.Confirm;
                GetMessage(message, request, orderConditionEntity);
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 获取淘宝订单
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="orderConditionEntity"></param>
        private void GetMessage(DownloadMessage message, OBLALIA.Request.OrderListGetRequest request, OrderConditionEntity orderConditionEntity)
        {
            // request.Page starts at 0 for the first request; each later request uses the loop's
            // page counter after it has been incremented. _page keeps the page number for progress
            // events.
            int page = 1;
            request.Page = 0;

            // The first page is fetched synchronously. Each later page is fetched in the
            // background while the previous page's codes are saved.
            OBLALIA.Response.OrderListGetResponse response = SetWaitDown(request, orderConditionEntity.ShopId, (int)PDDOrderToolMethodEnum.OrderListGet) as OBLALIA.Response.OrderListGetResponse;
            do
            {
                _page = page;
                page++;
                if (response == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("OrderListGetResponse请求失败");
                    message.IsOk = false;
                    message.TotalResults = message.TotalResults;
                    message.ErrorMessage = "OrderListGetResponse请求失败";
                    return;
                }
                if (response.Reponse != null)
                {
                    DownloadMessage downmessage = new DownloadMessage();
                    IList<string> orders = new List<string>();
                    // The counters are zeroed per page; their difference is added to SuceesTotal
                    // once the page's save threads have finished.
                    _currentNum = 0;
                    _falseNum = 0;
                    message.IsOk = true;
                    if (response.Reponse.Orders != null && response.Reponse.Orders.Count > 0)
                    {
                        message.TotalResults += response.Reponse.Orders.Count;
                        _pageSize = Renrafen.CommonUtil.DataConvert.ToInt(response.Reponse.Orders.Count);
                        FireInitProgessBared(_pageSize);
                        StringBuilder ordercodes = new StringBuilder();
                        foreach (OBLALIA.Response.OrderSnList item in response.Reponse.Orders)
                        {
                            orders.Add(item.Order_Sn);
                        }
                        // Each code is saved by fetching that single order (SaveOrderDetailByCode)
                        // on up to five threads, while the next list page is requested through
                        // BeginInvoke. EndInvoke then replaces response with that page.
                        if (orders.Count > 0)
                        {
                            _waits = new List<EventWaitHandle>();
                            request.Page = page;
                            GetResponse getResp = new GetResponse(ReturnResponse);
                            IAsyncResult result = getResp.BeginInvoke(request, out response, orderConditionEntity.ShopId, null, null);
                            SaveOrderDetaileByCreate1(orderConditionEntity, orders);
                            getResp.EndInvoke(out response, result);
                        }
                        message.SuceesTotal += _currentNum - _falseNum;
                        
                    }
                }
                else
                {
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                    Renrafen.CommonUtil.Log.WriteLog("拼多多下载第" + page.ToString() + "页下载失败:" + DateTime.Now.ToString() + "原因：" + response.message);
                    return;
                }
                // Stops on an empty page or an authorization failure. Otherwise the loop continues
                // until _isStopDown is set.
                if (Renrafen.CommonUtil.DataConvert.ToInt(response.Reponse.Orders.Count) <= 0 || (response.errorResponse != null && response.errorResponse.error_msg.Contains("授权取消或失败")))
                {
                    break;
                }
            }
            while (!_isStopDown);
            // Marks the run as finished for the pacing and rate-limit logic, exactly as
            // GetMessageByTSTest does.
            _isStopDown = true;
            _requestFinish = true;
            return;
        }

        /// <summary>
        /// 保存订单明细
        /// </summary>
        /// <param name="orderConditionEntity">订单条件</param>
        /// <param name="orderCodeList">订单集合</param>
        private DownloadMessage SaveOrderDetaileByCreate1(OrderConditionEntity orderConditionEntity, IList<string> orderCodeList)
        {
            DownloadMessage message = new DownloadMessage();
            DateTime start = DateTime.Now;
            // Starts the save threads, queues an upload event for the whole code list, then waits
            // for every thread's handle before applying the same five-second pacing as
            // SaveOrderDetaileByTSTest.
            StartSave(orderCodeList, ref message);
            var url = "http://www.ordertool.example/pdd.order.number.list.get";
            UploadOrderEvent(orderCodeList, orderConditionEntity.ShopId, url);
            //判断是否要Delay
            bool isDelay = true;
            // Lists under 100 codes skip the padding, so the last or only chunk returns as soon as
            // its threads finish.
            if (orderCodeList.Count < 100)
            {
                isDelay = false;
            }
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            DateTime end = DateTime.Now;
            TimeSpan time = end - start;
            double timecost = time.TotalSeconds;
            // Example: a full list of 100 codes saved in 3.4 s while the request is still running
            // sleeps a further 1.6 s, so that each full batch takes at least five seconds.
            int tempCount = Renrafen.CommonUtil.DataConvert.ToInt(Math.Floor(timecost)) / 5;
            if (timecost < 5 && !_requestFinish && isDelay)
            {
                tempCount += 1;
                System.Threading.Thread.Sleep(start.AddSeconds(tempCount * 5) - end);
            }
            return message;
        }

        /// <summary>
        /// Same split as StartSaveByTSTest, but the lists hold order codes, and each thread runs
        /// SaveOrder, which fetches every order individually by its code.
        /// </summary>
        private void StartSave(IList<string> orderList, ref DownloadMessage message)
        {
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {
                IList<string> orderCollection1 = new List<string>();
                IList<string> orderCollection2 = new List<string>();
                IList<string> orderCollection3 = new List<string>();
                IList<string> orderCollection4 = new List<string>();
                IList<string> orderCollection5 = new List<string>();
                //订单数大于20个才启用线程
                if (orderList.Count > 20)
                {
                    //多余5个则分成五个线程下载数据
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            orderCollection1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            orderCollection2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            orderCollection3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            orderCollection4.Add(orderList[i]);
                        }
                        else
                        {
                            orderCollection5.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    orderCollection1 = orderList;
                }
                if (orderCollection1 != null && orderCollection1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicTmp = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrder);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection1);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection1.Count;
                }
                if (orderCollection2 != null && orderCollection2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicTmp = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrder);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection2);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection2.Count;
                }
                if (orderCollection3 != null && orderCollection3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicTmp = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrder);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection3);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection3.Count;
                }
                if (orderCollection4 != null && orderCollection4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicTmp = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrder);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection4);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection4.Count;
                }
                if (orderCollection5 != null && orderCollection5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicTmp = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(SaveOrder);
                    thead.IsBackground = true;
                    dicTmp.Add(eventHanlder, orderCollection5);
                    thead.Start(dicTmp);
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                    message.TotalResults += orderCollection5.Count;
                }
            }
            else
            {
                message.TotalResults = 0L;
            }
        }

        /// <summary>
        /// Worker for one code list. It takes a semaphore slot, then fetches and saves each order
        /// through SaveOrderDetailByCode, counting processed and failed orders and raising
        /// progress. Its stop checks, counters and finally block follow the same rules as
        /// SaveOrderByTSTest.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {

            try
            {
                // If the thread is aborted while waiting here, its handle is set so the caller's
                // wait still completes.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            
            foreach (KeyValuePair<EventWaitHandle, IList<string>> item in (Dictionary<EventWaitHandle, IList<string>>)dicEwhorder)
            {

                IList<string> orders = item.Value;
                try
                {
                    foreach (string order in orders)
                    {
                        // Stop has cleared _stopThread, so this worker aborts itself before the
                        // next code.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            bool isHadDown = false;
                            if (_isStopDown == true)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(_sysShop.Appkey))
                            {
                                isHadDown = SaveOrderDetailByCode(order, _sysShop.Id, _isCover, _isSort);
                            }
                            lock (_lockobj)
                            {
                                _currentNum++;
                                if (!isHadDown)
                                {
                                    _falseNum++;
                                }
                                try
                                {
                                    FireProgressChanged(_page, _pageSize, _currentNum, _currentNum - _falseNum, "已下载" + _currentNum.ToString() + "个订单");
                                }
                                catch (Exception ex)
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("更新进度条信息出错，原因：" + ex);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Fetches one order by code and saves it, returning true only when the API returned the
        /// order and the DAO save succeeded. Failures are logged and return false. An
        /// authorization-failure message also sets _isStopDown so the other loops stop.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover, bool isSort)
        {
            // The shop is reloaded by id for the DAO save, while the decrypt and promise lookups
            // use _sysShop.Id.
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            OBLALIA.Request.OrderGetRequest request = new OBLALIA.Request.OrderGetRequest();
            // Line breaks and surrounding spaces are removed, so codes pasted one per line still
            // match.
            request.OrderSN = code.Replace("\r\n", "").Trim();
            try
            {
                OBLALIA.Response.OrderGetResponse response = SetWaitDown(request, shopId, (int)PDDOrderToolMethodEnum.OrderGet) as OBLALIA.Response.OrderGetResponse;
                if (response == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code);
                    return false;
                }
                if (response.OrderInfoGetResponse != null && response.OrderInfoGetResponse.OrderNew != null)
                {
                    OBLALIA.Response.OrderIN orderItem = response.OrderInfoGetResponse.OrderNew;
                    if (orderItem == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code);
                        return false;
                    }
                    // Empty receiver fields are filled from stored print info before the decrypt
                    // lookup, which works from those same fields.
                    SetEncryptData(ref orderItem);
                    Dictionary<string, DecryptBatchData> decryptBatchData = GetDecryptData(new List<OBLALIA.Response.OrderIN>() { orderItem }, _sysShop.Id);

                    Dictionary<string, OrderSNPromise> OrderSNPromise = GetPromiseData(new List<OBLALIA.Response.OrderIN>() { orderItem }, _sysShop.Id);
                    DecryptBatchData ddecryptBatchData = new DecryptBatchData();
                    if (decryptBatchData.ContainsKey(orderItem.Order_Sn))
                    {
                        ddecryptBatchData = decryptBatchData[orderItem.Order_Sn];
                    }
                    OrderSNPromise dOrderSNPromise = new OrderSNPromise();
                    if (OrderSNPromise.ContainsKey(orderItem.Order_Sn))
                    {
                        dOrderSNPromise = OrderSNPromise[orderItem.Order_Sn];
                    }
                    if (!_downloadOfPDDDetailDao.SaveOrderDetail(orderItem, shop, isCover, isSort, _sortingDT, ddecryptBatchData.decryptMaskName, ddecryptBatchData.decryptMaskPhone, ddecryptBatchData.decryptMaskAddress, dOrderSNPromise.Promiselogisticscode, dOrderSNPromise.Promisedeliverytime, dOrderSNPromise.Promisewrapper))
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单保存失败,订单编号:" + code);
                        return false;
                    }
                    // After a successful save, the code is queued for upload and an SMS is
                    // attempted. An SMS failure is logged, but the method still returns true.
                    var url = "http://www.ordertool.example/pdd.order.information.get";
                    IList<string> codes = new List<string>();
                    codes.Add(orderItem.Order_Sn);
                    UploadOrderEvent(codes, shopId, url);
                    try
                    {
                        SendSmsMessage(orderItem, shop.Id);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(ex);
                    }
                }
                else
                {
                    if (response.errorResponse != null)
                    {
                        if (!string.IsNullOrEmpty(response.errorResponse.error_msg))
                        {
                            Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code + ",原因：" + response.errorResponse.error_msg);
                            // The authorization-failure text sets _isStopDown, which makes the
                            // save loops and paged loops stop at their next check.
                            if (response.errorResponse.error_msg.Contains("授权取消或失败"))
                            {
                                _isStopDown = true;
                            }
                        }
                        else
                        {
                            Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code);
                        }
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code);
                    }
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
        /// 通过淘宝时间获取订单统计结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByTS(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            // With incremental fetching off, a one-record probe decides the path: no orders (a
            // null response, a null body or TotalCount of 0 or less) switches to the update-time
            // scan of the last five days.
            string isincrem = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Download", "SetIncream", "SetIncreamValue", "false");
            if (string.IsNullOrEmpty(isincrem) || isincrem.ToLower() == "false")
            {
                OBLALIA.Response.OrderNumberListIncrementGetResponse response = GetAllOrderByTS(orderConditionEntity.ShopId, 1, 1, Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime);
                if (response == null || response.IncrementResponse == null || (response != null && response.IncrementResponse != null && response.IncrementResponse.TotalCount <= 0))
                {
                    orderConditionEntity.State = "1";
                    orderConditionEntity.RefundState = "1";
                    //没有订单开始下载最近5天的订单
                    orderConditionEntity.StartTime = DateTime.Now.AddDays(-5);
                    message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    return message;
                }
            }
            // The progress bar is sized to 100 because GetTSMessage reports progress modulo 100.
            FireInitProgessBared(100);
            try
            {

                // Waits while more than 50 query threads are running, pumping Windows Forms
                // messages every 100 ms so that a calling UI thread keeps responding.
                while (_threadCount > 50)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                // The shared message and the condition are passed to the worker inside a
                // DowmEntity; the worker adds its totals to this same message object.
                DowmEntity dentity = new DowmEntity();
                dentity.Message = message;
                dentity.OrderCondition = orderConditionEntity;
                Dictionary<EventWaitHandle, DowmEntity> dicEntity = new Dictionary<EventWaitHandle, DowmEntity>();
                ManualResetEvent eventHanlder = new ManualResetEvent(false);
                _waits.Add(eventHanlder);
                //尝试开启新的线程取出当前页的订单进行多线程下载
                Thread thead = new Thread(GetTSMessage);
                thead.IsBackground = true;
                dicEntity.Add(eventHanlder, dentity);
                thead.Start(dicEntity);
                lock (_lockThreadCount)
                {
                    _threadCount++;
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            // Waits for the worker handles unless the run is already stopping, in which case Stop
            // aborts the registered threads. SuceesTotal is then derived as TotalResults minus
            // _falseNum.
            if (_waits != null && _waits.Count > 0 && _isStopDown == false)
            {
                WaitAllThreadListClose(_waits);
            }
            else
            {
                Stop();
            }
            message.SuceesTotal = message.TotalResults - _falseNum;
            return message;
        }

        /// <summary>
        /// 获取淘宝统计结果
        /// </summary>
        /// <param name="obj"></param>
        private void GetTSMessage(Object obj)
        {
            
            try
            {
                // Same semaphore rule as the other workers: if the thread is aborted while
                // waiting, its handle is set so the caller is released.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)obj).Keys)
                {
                    ewh.Set();
                }
            }
            DownloadMessage message = new DownloadMessage();
            
            foreach (KeyValuePair<EventWaitHandle, DowmEntity> item in obj as Dictionary<EventWaitHandle, DowmEntity>)
            {
                try
                {
                    DowmEntity dentity = item.Value;
                    message = dentity.Message;
                    OrderConditionEntity orderConditionEntity = dentity.OrderCondition;
                    // The first request uses page 1 with a page size of 1 and serves only to read
                    // TotalCount.
                    int page = 1;
                    int pagesize = 1;
                    DateTime ordertime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    // A return inside the try still runs the finally block, so the slot, the
                    // handle and the thread count are released on every early exit.
                    if (_isStopDown == true)
                    {
                        return;
                    }
                    OBLALIA.Response.OrderNumberListIncrementGetResponse response = GetAllOrderByTS(orderConditionEntity.ShopId, page, pagesize, ordertime);
                    if (response == null)
                    {
                        message.IsOk = false;
                        return;
                    }
                    if (response.errorResponse != null && response.errorResponse.error_msg.Contains("授权取消或失败"))
                    {
                        _isStopDown = true;
                        return;
                    }
                    if (response.IncrementResponse == null)
                    {
                        message.IsOk = false;
                        return;
                    }
                    int pageCount = 0;
                    //计算一共需要几页
                    if (response.IncrementResponse.TotalCount > 0)
                    {
                        // Rounds the page count up: a TotalCount of 250 gives 250 / 100 = 2, plus
                        // 1 for the remainder, so 3 pages; exactly 200 gives 2.
                        pageCount = response.IncrementResponse.TotalCount / 100;
                        if (response.IncrementResponse.TotalCount % 100 > 0)
                        {
                            pageCount += 1;
                        }
                    }
                    else
                    {
                        message.IsOk = false;
                        return;
                    }
                    pagesize = 100;
                    // Pages are read from the last one back to the first. This loop fetches only
                    // the last page directly; each earlier page is requested in the background
                    // during the previous pass and collected with EndInvoke.
                    for (int i = pageCount; i >= 1; i--)
                    {
                        IList<OBLALIA.Response.OrderIN> order = new List<OBLALIA.Response.OrderIN>();
                        if (i == pageCount)
                        {
                            page = i;
                            response = GetAllOrderByTS(orderConditionEntity.ShopId, page, pagesize, ordertime);
                        }
                        if (response != null)
                        {
                            //最后一页请求的时候回直接请求反回不用在查询记录数来判断查询记录数应该是哪种情况
                            if (response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                            {
                                // Any error message ends the page loop, and the
                                // authorization-failure text also sets _isStopDown to stop the
                                // other workers.
                                message.IsOk = false;
                                message.ErrorMessage = response.errorResponse.error_msg;
                                if (!response.errorResponse.error_msg.Contains("授权取消或失败"))
                                {
                                    break;
                                }
                                else
                                {
                                    _isStopDown = true;
                                    break;
                                }
                            }
                            if (response.IncrementResponse != null && response.IncrementResponse.OrderList != null && response.IncrementResponse.OrderList.Count > 0)
                            {
                                foreach (OBLALIA.Response.OrderIN ordersn in response.IncrementResponse.OrderList)
                                {
                                    // _orderCode is shared by every worker of the run, so an order
                                    // that appears on two pages or in two windows is saved once.
                                    // Codes are recorded before the save, so an order whose save
                                    // fails is not tried again in this run.
                                    if (!_orderCode.Contains(ordersn.Order_Sn))
                                    {
                                        order.Add(ordersn);
                                        _orderCode.Add(ordersn.Order_Sn);
                                    }
                                }
                                
                            }
                            else
                            {
                                // An empty page ends the loop as OK.
                                message.IsOk = true;
                                break;
                            }

                            GetResponseByTS getRespByTS = null;
                            IAsyncResult result = null;
                            // While i is 2 or more, page i - 1 is requested on a pool thread now
                            // and taken with EndInvoke at the end of this pass.
                            if (i >= 2)
                            {
                                page = i - 1;
                                getRespByTS = new GetResponseByTS(ReturnResponseByTS);
                                result = getRespByTS.BeginInvoke(out response, orderConditionEntity.ShopId, page, pagesize, ordertime, null, null);
                            }
                            if (order != null && order.Count > 0)
                            {
                                message.IsOk = true;
                                SetEncryptData(ref order);
                                Dictionary<string, DecryptBatchData> decryptBatchData = GetDecryptData(order, _sysShop.Id);
                                Dictionary<string, OrderSNPromise> OrderSNPromise = GetPromiseData(order, _sysShop.Id);
                                foreach (OBLALIA.Response.OrderIN item1 in order)
                                {
                                    if (item1 != null)
                                    {
                                        // The DAO save runs inside _lockobj, so saves from all
                                        // workers happen one at a time, together with the counter
                                        // update.
                                        lock (_lockobj)
                                        {
                                            DecryptBatchData ddecryptBatchData = new DecryptBatchData();
                                            if (decryptBatchData.ContainsKey(item1.Order_Sn))
                                            {
                                                ddecryptBatchData = decryptBatchData[item1.Order_Sn];
                                            }
                                            OrderSNPromise dOrderSNPromise = new OrderSNPromise();
                                            if (OrderSNPromise.ContainsKey(item1.Order_Sn))
                                            {
                                                dOrderSNPromise = OrderSNPromise[item1.Order_Sn];
                                            }
                                            bool isHadDown = _downloadOfPDDDetailDao.SaveOrderDetail(item1, _sysShop, _isCover, _isSort, _sortingDT,
                                                ddecryptBatchData.decryptMaskName, ddecryptBatchData.decryptMaskPhone, ddecryptBatchData.decryptMaskAddress, dOrderSNPromise.Promiselogisticscode, dOrderSNPromise.Promisedeliverytime, dOrderSNPromise.Promisewrapper);
                                            _currentNum++;
                                            // The bar is re-initialised after each further 100
                                            // orders, and progress reports _currentNum modulo 100
                                            // as both the processed and the success count. For
                                            // example, 230 orders reset the bar at 100 and 200 and
                                            // then show 30.
                                            if (_currentNum % 100 == 0)
                                            {
                                                //如果继续下载则重新给进度条赋值
                                                FireInitProgessBared(100);
                                            }
                                            if (!isHadDown)
                                            {
                                                _falseNum++;
                                            }
                                            FireProgressChanged(0, 0, _currentNum % 100, _currentNum % 100, "已下载" + _currentNum.ToString() + "个订单");
                                        }
                                    }

                                }
                                // TotalResults counts the deduplicated orders handed to the DAO,
                                // whether or not each save succeeded; failures are subtracted
                                // later through _falseNum.
                                message.TotalResults += Renrafen.CommonUtil.DataConvert.ToInt(order.Count);
                                IList<string> codes = new List<string>();
                                foreach (OBLALIA.Response.OrderIN orderItem in order)
                                {
                                    codes.Add(orderItem.Order_Sn);
                                }
                                var url = "http://www.ordertool.example/pdd.order.list.get";
                                // The saved codes are queued for the background upload threads.
                                UploadOrderEvent(codes, orderConditionEntity.ShopId, url);
                            }
                            else
                            {
                                message.IsOk = true;
                            }
                            if (getRespByTS != null && result != null)
                            {
                                getRespByTS.EndInvoke(out response, result);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("拼多多下载下载失败:" + DateTime.Now.ToString() + "原因：" + ex.Message);
                    // An exception is logged, and the shared message keeps IsOk true with whatever
                    // totals it already had.
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
                finally
                {
                    // Decrements the thread count and unregisters the thread under the same lock
                    // that the starter used, then frees the slot and sets the handle.
                    lock (_lockThreadCount)
                    {
                        _threadCount--;
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }
        #region 增加获取所有的订单
        /// <summary>
        /// 通过付款时间获取订单
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="ordertime"></param>
        /// <returns></returns>
        private OBLALIA.Response.OrderNumberListIncrementGetResponse GetAllOrderByTS(int shopId, int page, int pagesize, DateTime ordertime)
        {
            OBLALIA.Response.OrderNumberListIncrementGetResponse response = null;
            string mallid = string.Empty;
            string data = string.Empty;
            try
            {
                // The shop's UserId is sent as the mall id; an unknown shop leaves it empty, and
                // the request is still made.
                Renrafen.ToolBox.DbEntity.Sys_shop model = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
                if (model != null)
                {
                    mallid = model.UserId.ToString();
                }
                string password = jalrero.PDDOrderPrint.Common.GetSsResponse.GetSszgpassword();
                // A signature is computed from the mall id, order time, page, page size and
                // password, and sent together with them as GET query parameters; the order time is
                // converted by ConvertDateTimeInt.
                var sign = jalrero.PDDOrderPrint.Common.GetSsResponse.GetSign(mallid, ordertime, page, pagesize, password);
                data = jalrero.PDDOrderPrint.Common.GetSsResponse.doGet("http://api.ordertool.example/Handlers/pddApi.ashx?type=orderGet&mall_id=" + mallid + "&sszgpassword=" + password + "&client_id=pddClient&ordertime=" + jalrero.PDDOrderPrint.Common.GetSsResponse.ConvertDateTimeInt(ordertime) + "&page=" + page.ToString() + "&pageSize=" + pagesize.ToString() + "&sign=" + sign);
                // An empty reply returns null; otherwise the JSON is deserialized into the
                // increment response type. Any exception, including a JSON parse failure, is
                // logged along with the raw reply and returns null.
                if (!string.IsNullOrEmpty(data))
                {
                    response = Newtonsoft.Json.JsonConvert.DeserializeObject<OBLALIA.Response.OrderNumberListIncrementGetResponse>(data);
                }
                return response;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                Renrafen.CommonUtil.Log.WriteLog("返回结果:" + data);
                return null;
            }
        }
        #endregion

        #endregion
        #region 根据订单状态返回对应的时间段范围
        /// <summary>
        /// 根据订单状态返回对应的时间段范围
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCondition(OrderConditionEntity orderConditionEntity)
        {
            // The bar is sized to 100 because the workers report progress modulo 100.
            FireInitProgessBared(100);
            DownloadMessage message = new DownloadMessage();
            try
            {
                DateTime nowdatatime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                // Caps the range at 29 days before endTime; for example, a 40-day range keeps only
                // its last 29 days.
                if ((endTime - startTime).Days >= 29)
                {
                    startTime = endTime.AddDays(-29);
                }
                DateTime edndTimeTmp = DateTime.Now;
                bool continueDo = true;
                while (continueDo)
                {
                    if (_isStopDown == true)
                    {
                        break;
                    }
                    // Splits the range into windows of 82800 seconds (23 hours), walking back from
                    // endTime. For example, a start at hour 0 and an end at hour 50 give windows
                    // of 27–50, then 4–27, and finally 0–4, which ends the loop.
                    if ((endTime - startTime).TotalSeconds > 82800)
                    {
                        edndTimeTmp = endTime.AddSeconds(-82800);
                    }
                    else
                    {
                        edndTimeTmp = startTime;
                        continueDo = false;
                    }
                    //目前对应只有完成；
                    string[] state = new string[] { "1", "2" };
                    // The flag is fixed at 1 for every query started here.
                    int orderFlag = 1;
                    // When both the state and the refund state are "5", a single query is started
                    // with those values as they are.
                    if (orderConditionEntity.RefundState == "5" && orderConditionEntity.State == "5")
                    {
                        int carftOrder = Renrafen.CommonUtil.DataConvert.ToInt(orderFlag);
                        int orderType = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.State);
                        int orderRefund = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.RefundState);
                        StartQueryThread(message, edndTimeTmp, endTime, orderConditionEntity, orderType, carftOrder, orderRefund);
                    }
                    else if (orderConditionEntity.RefundState.IndexOf(";") >= 0)
                    {
                        // A refund list such as "2;3;" is trimmed of its outer semicolons and
                        // split, and one query per refund value is started with order state 5.
                        string[] refundStates = orderConditionEntity.RefundState.Trim(new char[] { ';' }).Split(new char[] { ';' });
                        foreach (string refundState in refundStates)
                        {
                            int carftOrder = Renrafen.CommonUtil.DataConvert.ToInt(orderFlag);
                            int orderType = 5;
                            int orderRefund = Renrafen.CommonUtil.DataConvert.ToInt(refundState);
                            StartQueryThread(message, edndTimeTmp, endTime, orderConditionEntity, orderType, carftOrder, orderRefund);
                        }
                    }
                    else if (orderConditionEntity.State.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {
                        // A state list is split the same way, with one query per state and the
                        // refund value fixed at 1.
                        string[] states = orderConditionEntity.State.Trim(new char[] { ';' }).Split(new char[] { ';' });
                        foreach (string orderState in states)
                        {
                            int carftOrder = Renrafen.CommonUtil.DataConvert.ToInt(orderFlag);
                            int orderType = Renrafen.CommonUtil.DataConvert.ToInt(orderState);
                            int orderRefund = 1;
                            StartQueryThread(message, edndTimeTmp, endTime, orderConditionEntity, orderType, carftOrder, orderRefund);
                        }
                    }
                    else
                    {
                        // A single state gives one query with the refund value fixed at 1;
                        // DataConvert.ToInt turns the state text into the number.
                        int carftOrder = Renrafen.CommonUtil.DataConvert.ToInt(orderFlag);
                        int orderType = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.State);
                        int orderRefund = 1;
                        StartQueryThread(message, edndTimeTmp, endTime, orderConditionEntity, orderType, carftOrder, orderRefund);
                    }
                    // The next window ends where this one started, so the windows cover the range
                    // without gaps.
                    endTime = edndTimeTmp;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            // Waits for all query threads unless the run is stopping, in which case Stop aborts
            // them; SuceesTotal is TotalResults minus _falseNum.
            if (_waits != null && _waits.Count > 0 && _isStopDown == false)
            {

                WaitAllThreadListClose(_waits);
            }
            else
            {
                Stop();
            }
            message.SuceesTotal = message.TotalResults - _falseNum;
            return message;
        }

        /// <summary>
        /// Starts one GetMessage worker for a single time window and status combination, once no
        /// more than 50 query threads are running. The worker gets its own ManualResetEvent in
        /// _waits, and _threadCount is raised under _lockThreadCount. Exceptions while starting are
        /// logged, and no thread is counted.
        /// </summary>
        private void StartQueryThread(DownloadMessage message, DateTime startTime, DateTime endTime, OrderConditionEntity orderConditionEntity, int state, int orderFlag, int orderRefund)
        {

            try
            {
                // Pumps Windows Forms messages while it waits, so a UI caller is not frozen during
                // the wait.
                while (_threadCount > 50)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                DowmEntity dentity = new DowmEntity();
                dentity.Message = message;
                dentity.OrderCondition = orderConditionEntity;
                dentity.startTime = startTime;
                dentity.endTime = endTime;
                dentity.orderFlag = orderFlag;
                dentity.state = state;
                dentity.orderRefund = orderRefund;
                Dictionary<EventWaitHandle, DowmEntity> dicEntity = new Dictionary<EventWaitHandle, DowmEntity>();
                ManualResetEvent eventHanlder = new ManualResetEvent(false);
                _waits.Add(eventHanlder);
                Thread thead = new Thread(GetMessage);
                thead.IsBackground = true;
                dicEntity.Add(eventHanlder, dentity);
                thead.Start(dicEntity);
                lock (_lockThreadCount)
                {
                    _threadCount++;
                    if (!_threadList.ContainsKey(thead.ManagedThreadId))
                    {
                        _threadList.Add(thead.ManagedThreadId, thead);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("开启下载线程失败，原因" + ex);
            }
        }
        /// <summary>
        /// 获取统计结果
        /// </summary>
        /// <param name="obj"></param>
        private void GetMessage(Object obj)
        {

            try
            {
                // If the thread is aborted while waiting for a slot, its handle is set so
                // WaitAllThreadListClose still returns.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)obj).Keys)
                {
                    ewh.Set();
                }
            }
            DownloadMessage message = new DownloadMessage();
            
            foreach (KeyValuePair<EventWaitHandle, DowmEntity> item in obj as Dictionary<EventWaitHandle, DowmEntity>)
            {
                try
                {
                    DowmEntity dentity = item.Value;
                    message = dentity.Message;
                    OrderConditionEntity orderConditionEntity = dentity.OrderCondition;
                    OBLALIA.Request.PddOrderListGetRequest request = new OBLALIA.Request.PddOrderListGetRequest();
                    // The window is sent as confirm-time bounds along with the state, refund value
                    // and flag from the DowmEntity; the page values are reset by SaveOrderDetail
                    // in any case.
                    request.Start_Confirm_At = dentity.startTime;
                    request.End_Confirm_At = dentity.endTime;
                    request.Refund_Status = dentity.orderRefund;
                    request.Page = 1;
                    request.PageSize = 1;
                    request.OrderStatus = dentity.state;
                    request.Is_Lucky_Flag = dentity.orderFlag;
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("拼多多下载下载失败:" + DateTime.Now.ToString() + "原因：" + ex.Message);
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
                finally
                {
                    // Decrements _threadCount under the starter's lock, so a waiting starter can
                    // launch the next thread.
                    lock (_lockThreadCount)
                    {
                        _threadCount--;
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Pages through the confirm-time list query for one window and saves each new order. It
        /// reads TotalCount with a one-record request, then reads 100-order pages from the last
        /// back to the first, prefetching each earlier page while the current one is saved. New
        /// orders are deduplicated through _orderCode, decrypted, enriched with promise data and
        /// saved under _lockobj.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, OBLALIA.Request.PddOrderListGetRequest request, Int32 shopId, bool isCover)
        {
            // A run already stopping makes no request at all.
            if (_isStopDown == true)
            {
                return;
            }
            request.Page = 1;
            request.PageSize = 1;
            var response = SetWaitDown(request, shopId, (int)PDDOrderToolMethodEnum.PddOrderListGet) as OBLALIA.Response.PddOrderListGetResponse;
            if (response == null)
            {
                message.IsOk = false;
                return;
            }
            // The authorization-failure text stops the whole run, not just this window.
            if (response.errorResponse != null && response.errorResponse.error_msg.Contains("授权取消或失败"))
            {
                _isStopDown = true;
                return;
            }
            if (response.OrderListGetResponse == null)
            {
                message.IsOk = false;
                return;
            }
            int pageCount = 0;
            //计算一共需要几页
            if (response.OrderListGetResponse.TotalCount > 0)
            {
                // Same rounding as elsewhere: 101 orders give 1 + 1 = 2 pages.
                pageCount = response.OrderListGetResponse.TotalCount / 100;
                if (response.OrderListGetResponse.TotalCount % 100 > 0)
                {
                    pageCount += 1;
                }
            }
            else
            {
                message.IsOk = false;
                return;
            }
            //根据页数循环查询数据
            request.PageSize = 100;
            // Only the last page is requested directly; the earlier pages arrive through the
            // background fetch started in the previous pass.
            for (int i = pageCount; i >= 1; i--)
            {
                IList<OBLALIA.Response.OrderIN> order = new List<OBLALIA.Response.OrderIN>();
                if (i == pageCount)
                {
                    request.Page = i;
                    response = SetWaitDown(request, shopId, (int)PDDOrderToolMethodEnum.PddOrderListGet) as OBLALIA.Response.PddOrderListGetResponse;
                }
                if (response != null)
                {
                    //最后一页请求的时候回直接请求反回不用在查询记录数来判断查询记录数应该是哪种情况
                    if (response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                    {
                        // Other errors break out of the page loop, while the authorization failure
                        // returns at once after setting _isStopDown.
                        message.IsOk = false;
                        message.ErrorMessage = response.errorResponse.error_msg;
                        if (!response.errorResponse.error_msg.Contains("授权取消或失败"))
                        {
                            break;
                        }
                        else
                        {
                            _isStopDown = true;
                            return;
                        }
                    }
                    if (response.OrderListGetResponse != null && response.OrderListGetResponse.OrderList != null && response.OrderListGetResponse.OrderList.Count > 0)
                    {
                        foreach (OBLALIA.Response.OrderIN ordersn in response.OrderListGetResponse.OrderList)
                        {
                            // Deduplicates across all workers of the run through the shared
                            // _orderCode list.
                            if (!_orderCode.Contains(ordersn.Order_Sn))
                            {
                                order.Add(ordersn);
                                _orderCode.Add(ordersn.Order_Sn);
                            }
                        }
                    }
                    else
                    {
                        // An empty page returns as OK, and no earlier pages are requested.
                        message.IsOk = true;
                        return;
                    }

                    GetPddOrderListResponse getPddOrderListResponse = null;
                    IAsyncResult result = null;
                    // The request object is shared with the background call, so its Page is set to
                    // i - 1 before BeginInvoke and left untouched until EndInvoke has returned.
                    if (i >= 2)
                    {
                        request.Page = i - 1;
                        getPddOrderListResponse = new GetPddOrderListResponse(ReturnPddOrderListGetResponse);
                        result = getPddOrderListResponse.BeginInvoke(request, out response, _sysShop.Id, null, null);
                    }
                    if (order != null && order.Count > 0)
                    {
                        message.IsOk = true;
                        SetEncryptData(ref order);
                        Dictionary<string, DecryptBatchData> decryptBatchData = GetDecryptData(order, _sysShop.Id);
                        Dictionary<string, OrderSNPromise> OrderSNPromise = GetPromiseData(order, _sysShop.Id);
                        foreach (OBLALIA.Response.OrderIN item in order)
                        {
                            if (item != null)
                            {
                                // The save and the counters run under _lockobj, so workers save
                                // one order at a time.
                                lock (_lockobj)
                                {
                                    DecryptBatchData ddecryptBatchData = new DecryptBatchData();
                                    if (decryptBatchData.ContainsKey(item.Order_Sn))
                                    {
                                        ddecryptBatchData = decryptBatchData[item.Order_Sn];
                                    }
                                    OrderSNPromise dOrderSNPromise = new OrderSNPromise();
                                    if (OrderSNPromise.ContainsKey(item.Order_Sn))
                                    {
                                        dOrderSNPromise = OrderSNPromise[item.Order_Sn];
                                    }
                                    bool isHadDown = _downloadOfPDDDetailDao.SaveOrderDetail(item, _sysShop, _isCover, _isSort, _sortingDT,
                                        ddecryptBatchData.decryptMaskName, ddecryptBatchData.decryptMaskPhone, ddecryptBatchData.decryptMaskAddress, dOrderSNPromise.Promiselogisticscode, dOrderSNPromise.Promisedeliverytime, dOrderSNPromise.Promisewrapper);
                                    _currentNum++;
                                    if (_currentNum % 100 == 0)
                                    {
                                        //如果继续下载则重新给进度条赋值
                                        FireInitProgessBared(100);
                                    }
                                    if (!isHadDown)
                                    {
                                        _falseNum++;
                                    }
                                    // Progress is reported modulo 100, and the bar is
                                    // re-initialised after each further 100 orders.
                                    FireProgressChanged(0, 0, _currentNum % 100, _currentNum % 100, "已下载" + _currentNum.ToString() + "个订单");
                                }
                            }

                        }
                        message.TotalResults += Renrafen.CommonUtil.DataConvert.ToInt(order.Count);
                        IList<string> codes = new List<string>();
                        foreach (OBLALIA.Response.OrderIN orderItem in order)
                        {
                            codes.Add(orderItem.Order_Sn);
                        }
                        var url = "http://www.ordertool.example/pdd.order.list.get";
                        UploadOrderEvent(codes, shopId, url);
                    }
                    else
                    {
                        message.IsOk = true;
                    }
                    if (getPddOrderListResponse != null && result != null)
                    {
                        getPddOrderListResponse.EndInvoke(out response, result);
                    }
                }
            }
        }
        #endregion
        #region 根据修改时间来返回下载数据
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            FireInitProgessBared(100);
            DownloadMessage message = new DownloadMessage();
            try
            {
                //目前对应只有完成；
                int orderFlag = Renrafen.CommonUtil.DataConvert.ToInt(1);
                int orderType = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.State);
                int orderRefund = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.RefundState);
                string[] states = new string[] { "1", "2" };
                DateTime nowdatatime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime edndTimeTmp = DateTime.Now;
                bool continueDo = true;
                while (continueDo)
                {
                    if (_isStopDown == true)
                    {
                        break;
                    }
                    // Splits the range into 23-hour windows, walking back from endTime, and the
                    // last window ends at startTime.
                    if ((endTime - startTime).TotalHours > 23)
                    {
                        edndTimeTmp = endTime.AddHours(-23);
                    }
                    else
                    {
                        edndTimeTmp = startTime;
                        continueDo = false;
                    }
                    bool continueDo1 = true;
                    //继续下载使用30分钟增量
                    IList<DownLoadTime> lisetTimes = new List<DownLoadTime>();
                    DateTime edndTimeTmp1 = DateTime.Now;
                    // Each window is cut into 30-minute slices, again walking back. For example, a
                    // window of 10:00–11:10 gives 10:40–11:10, 10:10–10:40 and 10:00–10:10.
                    // endTime moves back with each slice and ends equal to edndTimeTmp.
                    while (continueDo1)
                    {
                        if (_isStopDown == true)
                        {
                            break;
                        }
                        if ((endTime - edndTimeTmp).TotalMinutes > 30)
                        {
                            edndTimeTmp1 = endTime.AddMinutes(-30);
                        }
                        else
                        {
                            edndTimeTmp1 = edndTimeTmp;
                            continueDo1 = false;
                        }
                        DownLoadTime dltime = new DownLoadTime();
                        dltime.startTime = edndTimeTmp1;
                        dltime.endTime = endTime;
                        lisetTimes.Add(dltime);
                        endTime = edndTimeTmp1;
                    }
                    // The condition's status and refund values are overridden: every slice queries
                    // PDDOrderEnum.Confirm orders with a refund value of 1.
                    orderType = (int)PDDOrderEnum.Confirm;
                    orderRefund = 1;
                    // Starts one thread per slice of this window before moving on to the next
                    // window.
                    StartIncrementThread(message, lisetTimes, orderConditionEntity, orderType, orderFlag, orderRefund);
                    endTime = edndTimeTmp;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            // Waits for every slice thread unless the run is stopping, in which case Stop aborts
            // them.
            if (_waits != null && _waits.Count > 0 && _isStopDown == false)
            {

                WaitAllThreadListClose(_waits);
            }
            else
            {
                Stop();
            }
            message.SuceesTotal = message.TotalResults - _falseNum;
            return message;
        }

        /// <summary>
        /// Starts one GetIncrementMessage worker per time slice, each with its own ManualResetEvent
        /// in _waits and its own increment of _threadCount.
        /// </summary>
        private void StartIncrementThread(DownloadMessage message, IList<DownLoadTime> timeList, OrderConditionEntity orderConditionEntity, int state, int orderFlag, int orderRefund)
        {

            try
            {
                // The 50-thread check runs once per call, before the loop, so all slices of one
                // window start together; a 23-hour window of 30-minute slices holds up to 46.
                while (_threadCount > 50)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                foreach (DownLoadTime dltime in timeList)
                {
                    DowmEntity dentity = new DowmEntity();
                    dentity.Message = message;
                    dentity.OrderCondition = orderConditionEntity;
                    dentity.startTime = dltime.startTime;
                    dentity.endTime = dltime.endTime;
                    dentity.orderFlag = orderFlag;
                    dentity.state = state;
                    dentity.orderRefund = orderRefund;
                    Dictionary<EventWaitHandle, DowmEntity> dicEntity = new Dictionary<EventWaitHandle, DowmEntity>();
                    ManualResetEvent eventHanlder = new ManualResetEvent(false);
                    _waits.Add(eventHanlder);
                    Thread thead = new Thread(GetIncrementMessage);
                    thead.IsBackground = true;
                    dicEntity.Add(eventHanlder, dentity);
                    thead.Start(dicEntity);
                    lock (_lockThreadCount)
                    {
                        _threadCount++;
                        if (!_threadList.ContainsKey(thead.ManagedThreadId))
                        {
                            _threadList.Add(thead.ManagedThreadId, thead);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("开启下载线程失败，原因" + ex);
            }
        }
        /// <summary>
        /// 获取统计结果
        /// </summary>
        /// <param name="obj"></param>
        private void GetIncrementMessage(Object obj)
        {

            try
            {
                // If the thread is aborted while waiting for a slot, its handle is set so the
                // caller's wait completes.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)obj).Keys)
                {
                    ewh.Set();
                }
            }
            DownloadMessage message = new DownloadMessage();
            
            foreach (KeyValuePair<EventWaitHandle, DowmEntity> item in obj as Dictionary<EventWaitHandle, DowmEntity>)
            {
                try
                {
                    DowmEntity dentity = item.Value;
                    message = dentity.Message;
                    OrderConditionEntity orderConditionEntity = dentity.OrderCondition;
                    // The slice is sent as update-time bounds together with the state, refund
                    // value and flag carried in the DowmEntity.
                    OBLALIA.Request.OrderNumberListIncrementGetRequest request = new OBLALIA.Request.OrderNumberListIncrementGetRequest();
                    request.Start_Updated_At = dentity.startTime;
                    request.End_Updated_At = dentity.endTime;
                    request.Refund_Status = dentity.orderRefund;
                    request.Page = 1;
                    request.PageSize = 1;
                    request.OrderStatus = dentity.state;
                    request.Is_Lucky_Flag = dentity.orderFlag;
                    SaveIncrementOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("拼多多下载下载失败:" + DateTime.Now.ToString() + "原因：" + ex.Message);
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
                finally
                {
                    // Decrements _threadCount and unregisters the thread under _lockThreadCount
                    // before freeing the slot and setting the handle.
                    lock (_lockThreadCount)
                    {
                        _threadCount--;
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Same paging, dedupe and save steps as SaveOrderDetail, but against the incremental order
        /// list filtered by update time, with background page fetches done through
        /// GetOrderNumberListResponse.
        /// </summary>
        private void SaveIncrementOrderDetail(DownloadMessage message, OBLALIA.Request.OrderNumberListIncrementGetRequest request, Int32 shopId, bool isCover)
        {
            if (_isStopDown == true)
            {
                return;
            }
            request.Page = 1;
            request.PageSize = 1;
            var response = SetWaitDown(request, shopId, (int)PDDOrderToolMethodEnum.OrderNumberListIncrementGet) as OBLALIA.Response.OrderNumberListIncrementGetResponse;
            if (response == null)
            {
                message.IsOk = false;
                return;
            }
            // The authorization-failure text on the count request stops the run before any page is
            // read.
            if (response.errorResponse != null && response.errorResponse.error_msg.Contains("授权取消或失败"))
            {
                _isStopDown = true;
                return;
            }
            if (response.IncrementResponse == null)
            {
                message.IsOk = false;
                return;
            }
            int pageCount = 0;
            //计算一共需要几页
            if (response.IncrementResponse.TotalCount > 0)
            {
                // Page count rounds up: a TotalCount of 350 gives 3 + 1 = 4 pages of 100.
                pageCount = response.IncrementResponse.TotalCount / 100;
                if (response.IncrementResponse.TotalCount % 100 > 0)
                {
                    pageCount += 1;
                }
            }
            else
            {
                message.IsOk = false;
                return;
            }
            //根据页数循环查询数据
            request.PageSize = 100;
            // Reads the pages from the last one back to the first, prefetching page i - 1 while
            // page i is saved.
            for (int i = pageCount; i >= 1; i--)
            {
                IList<OBLALIA.Response.OrderIN> order = new List<OBLALIA.Response.OrderIN>();
                if (i == pageCount)
                {
                    request.Page = i;
                    response = SetWaitDown(request, shopId, (int)PDDOrderToolMethodEnum.OrderNumberListIncrementGet) as OBLALIA.Response.OrderNumberListIncrementGetResponse;
                }
                if (response != null)
                {
                    //最后一页请求的时候回直接请求反回不用在查询记录数来判断查询记录数应该是哪种情况
                    if (response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                    {
                        message.IsOk = false;
                        message.ErrorMessage = response.errorResponse.error_msg;
                        if (!response.errorResponse.error_msg.Contains("授权取消或失败"))
                        {
                            break;
                        }
                        else
                        {
                            _isStopDown = true;
                            return;
                        }
                    }
                    if (response.IncrementResponse != null && response.IncrementResponse.OrderList != null && response.IncrementResponse.OrderList.Count > 0)
                    {
                        foreach (OBLALIA.Response.OrderIN ordersn in response.IncrementResponse.OrderList)
                        {
                            // Orders already recorded by any worker in this run are skipped.
                            if (!_orderCode.Contains(ordersn.Order_Sn))
                            {
                                order.Add(ordersn);
                                _orderCode.Add(ordersn.Order_Sn);
                            }
                        }
                    }
                    else
                    {
                        message.IsOk = true;
                        return;
                    }

                    GetOrderNumberListResponse getOrderNumberListResponse = null;
                    IAsyncResult result = null;
                    if (i >= 2)
                    {
                        // The shared request's Page is set before BeginInvoke and not changed
                        // again until EndInvoke.
                        request.Page = i - 1;
                        getOrderNumberListResponse = new GetOrderNumberListResponse(ReturnOrderNumberListResponse);
                        result = getOrderNumberListResponse.BeginInvoke(request, out response, _sysShop.Id, null, null);
                    }
                    if (order != null && order.Count > 0)
                    {
                        message.IsOk = true;
                        SetEncryptData(ref order);
                        Dictionary<string, DecryptBatchData> decryptBatchData = GetDecryptData(order, _sysShop.Id);
                        Dictionary<string, OrderSNPromise> OrderSNPromise = GetPromiseData(order, _sysShop.Id);
                        foreach (OBLALIA.Response.OrderIN item in order)
                        {
                            if (item != null)
                            {
                                // DAO saves and counter updates from all workers are serialized
                                // here.
                                lock (_lockobj)
                                {
                                    DecryptBatchData ddecryptBatchData = new DecryptBatchData();
                                    if (decryptBatchData.ContainsKey(item.Order_Sn))
                                    {
                                        ddecryptBatchData = decryptBatchData[item.Order_Sn];
                                    }
                                    OrderSNPromise dOrderSNPromise = new OrderSNPromise();
                                    if (OrderSNPromise.ContainsKey(item.Order_Sn))
                                    {
                                        dOrderSNPromise = OrderSNPromise[item.Order_Sn];
                                    }
                                    bool isHadDown = _downloadOfPDDDetailDao.SaveOrderDetail(item, _sysShop, _isCover, _isSort, _sortingDT,
                                        ddecryptBatchData.decryptMaskName, ddecryptBatchData.decryptMaskPhone, ddecryptBatchData.decryptMaskAddress, dOrderSNPromise.Promiselogisticscode, dOrderSNPromise.Promisedeliverytime, dOrderSNPromise.Promisewrapper);
                                    _currentNum++;
                                    if (_currentNum % 100 == 0)
                                    {
                                        //如果继续下载则重新给进度条赋值
                                        FireInitProgessBared(100);
                                    }
                                    if (!isHadDown)
                                    {
                                        _falseNum++;
                                    }
                                    FireProgressChanged(0, 0, _currentNum % 100, _currentNum % 100, "已下载" + _currentNum.ToString() + "个订单");
                                }
                            }

                        }
                        message.TotalResults += Renrafen.CommonUtil.DataConvert.ToInt(order.Count);
                        IList<string> codes = new List<string>();
                        foreach (OBLALIA.Response.OrderIN orderItem in order)
                        {
                            codes.Add(orderItem.Order_Sn);
                        }
                        var url = "http://www.ordertool.example/pdd.order.list.get";
                        UploadOrderEvent(codes, shopId, url);
                    }
                    else
                    {
                        message.IsOk = true;
                    }
                    if (getOrderNumberListResponse != null && result != null)
                    {
                        getOrderNumberListResponse.EndInvoke(out response, result);
                    }
                }
            }
        }
        #endregion

        #region 下载指定编号的订单
        /// <summary>
        /// 获取下载指定编号订单的统计结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            // TotalResults is first set from the code count; an empty OrderCodes leaves it unset.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // A ';' anywhere inside the trimmed text selects ';' as the separator; otherwise
                // ',' is used. For example, "A;B,C" splits on ';' into "A" and "B,C".
                if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(new char[] { ',' }).IndexOf(",") >= 0)
                {
                    string[] codes = null;
                    if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {
                        codes = orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).Split(new char[] { ';' });
                    }
                    else
                    {
                        codes = orderConditionEntity.OrderCodes.Trim(new char[] { ',' }).Split(new char[] { ',' });
                    }
                    message.TotalResults = codes.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            // The message built above is replaced by the result of SaveOrderDetailByCode, which
            // sets its own TotalResults and success count.
            message = SaveOrderDetailByCode(orderConditionEntity);
            return message;
        }

        /// <summary>
        /// 通过订单编号下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            //保存下载失败的订单编号
            string failCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int count = 0;
            int falseCount = 0;
            // When codes are given, the failed-code text is written to user config after the
            // attempt, even if an exception occurred. Only the single-code branch and the
            // sequential loop append codes to it.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(new char[] { ',' }).IndexOf(",") >= 0)
                    {
                        string[] codes = null;
                        if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                        {
                            codes = orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).Split(new char[] { ';' });
                        }
                        else
                        {
                            codes = orderConditionEntity.OrderCodes.Trim(new char[] { ',' }).Split(new char[] { ',' });
                        }
                        message.TotalResults = codes.Length;
                        Dictionary<int, IList<string>> orderCodes = new Dictionary<int, IList<string>>();
                        //以100条进行分割数据
                        int tempKey = 0;
                        // Groups the cleaned codes into lists of 100 under keys 0, 1, 2 and so on;
                        // for example, 250 codes give 100, 100 and 50.
                        for (int i = 0; i < codes.Length; i++)
                        {
                            if (orderCodes.ContainsKey(tempKey))
                            {
                                orderCodes[tempKey].Add(codes[i].Replace("\r\n", "").Trim());
                            }
                            else
                            {
                                orderCodes[tempKey] = new List<string>() { codes[i].Replace("\r\n", "").Trim() };
                            }
                            if ((i + 1) % 100 == 0)
                            {
                                tempKey += 1;
                            }
                        }
                        if (orderCodes != null && orderCodes.Count > 0)
                        {
                            // _page numbers the chunks for progress, starting at 1.
                            _page = 0;
                            foreach (int tempCodeKey in orderCodes.Keys)
                            {
                                // The counters are reset per chunk, and each chunk's successes are
                                // added to SuceesTotal after SaveOrderDetaileByCreate1 has waited
                                // for its threads.
                                _currentNum = 0;
                                _falseNum = 0;
                                _pageSize = Renrafen.CommonUtil.DataConvert.ToInt(orderCodes[tempCodeKey].Count);
                                _page += 1;
                                FireInitProgessBared(_pageSize);
                                SaveOrderDetaileByCreate1(orderConditionEntity, orderCodes[tempCodeKey]);
                                message.SuceesTotal += _currentNum - _falseNum;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < codes.Length; i++)
                            {
                                bool isHadDown = false;
                                if (!string.IsNullOrEmpty(_sysShop.Appkey))
                                {
                                    if (_isStopDown == true)
                                    {
                                        break;
                                    }
                                    isHadDown = SaveOrderDetailByCode(codes[i].Replace("\r\n", "").Trim(), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty, orderConditionEntity.IsSortProperty);
                                }
                                if (isHadDown)
                                {
                                    count += 1;
                                }
                                else
                                {
                                    falseCount += 1;
                                    failCode = failCode + codes[i].Replace("\r\n", "") + ";";
                                }
                                FireProgressChanged(0, codes.Length, (i + 1), count, "已下载" + (i + 1).ToString() + "个订单。");
                            }
                        }
                    }
                    else
                    {
                        // A single code is fetched on the calling thread; without an Appkey it
                        // counts as failed.
                        bool isHadDown = false;
                        if (!string.IsNullOrEmpty(_sysShop.Appkey))
                        {
                            isHadDown = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim(), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty, orderConditionEntity.IsSortProperty);
                        }
                        message.TotalResults = 1;
                        if (isHadDown)
                        {
                            message.SuceesTotal = 1;
                        }
                        else
                        {
                            message.SuceesTotal = 0;
                            failCode = orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim();
                        }
                        // Reports one order processed, with 1 or 0 successes.
                        FireProgressChanged(0, 1, 1, (int)message.SuceesTotal, "已下载1个订单");
                    }
                    // IsOk is true once the codes have been processed, even if individual orders
                    // failed.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }
                //记录下载失败的订单编号
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDFailCode", "PDDCode", failCode);
            }
            return message;
        }
        #endregion

        /// <summary>
        /// Target of GetPddOrderListResponse for background page fetches. The catch assigns null
        /// because an out parameter has to be set on every path, and the caller then skips its
        /// remaining pages.
        /// </summary>
        private void ReturnPddOrderListGetResponse(OBLALIA.Request.PddOrderListGetRequest request, out OBLALIA.Response.PddOrderListGetResponse response, Int32 shopId)
        {
            try
            {
                response = SetWaitDown(request, shopId, (int)PDDOrderToolMethodEnum.PddOrderListGet) as OBLALIA.Response.PddOrderListGetResponse;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("拼多多下载第" + request.Page.ToString() + "页下载失败:" + DateTime.Now.ToString());
                response = null;
            }
        }
        /// <summary>
        /// Background-fetch target for the incremental list; a failure yields a null response after
        /// logging the page.
        /// </summary>
        private void ReturnOrderNumberListResponse(OBLALIA.Request.OrderNumberListIncrementGetRequest request, out OBLALIA.Response.OrderNumberListIncrementGetResponse response, Int32 shopId)
        {
            try
            {
                response = SetWaitDown(request, shopId, (int)PDDOrderToolMethodEnum.OrderNumberListIncrementGet) as OBLALIA.Response.OrderNumberListIncrementGetResponse;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("拼多多下载第" + request.Page.ToString() + "页下载失败:" + DateTime.Now.ToString());
                response = null;
            }
        }
        /// <summary>
        /// Background-fetch target for GetMessage; a failure yields a null response, which
        /// GetMessage treats as a failed request.
        /// </summary>
        private void ReturnResponse(OBLALIA.Request.OrderListGetRequest request, out OBLALIA.Response.OrderListGetResponse response, Int32 shopId)
        {
            try
            {
                response = SetWaitDown(request, shopId, (int)PDDOrderToolMethodEnum.OrderListGet) as OBLALIA.Response.OrderListGetResponse;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("拼多多下载第" + request.Page.ToString() + "页下载失败:" + DateTime.Now.ToString());
                response = null;
            }
        }
        /// <summary>
        /// Retries a failed fetch up to four more times, sleeping 500 ms after each failed retry,
        /// so one page costs at most five requests and about two seconds of sleep.
        /// </summary>
        private void ReturnResponseByTS(out OBLALIA.Response.OrderNumberListIncrementGetResponse response, Int32 shopId, int page, int pagesize, DateTime ordertime)
        {
            response = GetAllOrderByTS(shopId, page, pagesize, ordertime);
            if (response == null)
            {
                for (int i = 0; i <= 3; i++)
                {
                    response = GetAllOrderByTS(shopId, page, pagesize, ordertime);
                    if (response != null)
                    {
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
        }
        /// <summary>
        /// Dispatches a request to the client call selected by type; callers pass values of
        /// PDDOrderToolMethodEnum. A type outside 1 to 10 leaves response null and returns null.
        /// Exceptions are logged, and whatever response exists is returned.
        /// </summary>
        private OBLALIA.Response.PDDResponse SetWaitDown(object request, int shopId, int type)
        {
            DateTime requestTime = DateTime.Now;
            OBLALIA.Response.PDDResponse response = null;
            try
            {
                if (type == 1)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderGet(request as OBLALIA.Request.OrderGetRequest, shopId);
                }
                else if (type == 2)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderListGet(request as OBLALIA.Request.OrderListGetRequest, shopId);
                }
                else if (type == 3)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderNumberListIncrementGet(request as OBLALIA.Request.OrderNumberListIncrementGetRequest, shopId);
                }
                else if (type == 4)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.SendGood(request as OBLALIA.Request.SendGoodRequest, shopId);
                }
                else if (type == 5)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.CheckOrdersAfterSale(request as OBLALIA.Request.CheckOrdersAfterSaleRequest, shopId);
                }
                else if (type == 6)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetOrderStatus(request as OBLALIA.Request.GetOrderStatusRequest, shopId);
                }
                else if (type == 7)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetGoods(request as OBLALIA.Request.GetGoodsRequest, shopId);
                }
                else if (type == 8)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetSkuStock(request as OBLALIA.Request.GetSkuStockRequest, shopId);
                }
                else if (type == 9)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GoodsInformationGet(request as OBLALIA.Request.GoodsInformationGetRequest, shopId);
                }
                else if (type == 10)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderListGet(request as OBLALIA.Request.PddOrderListGetRequest, shopId);
                }
                if (response == null)
                {
                    return null;
                }
                if (response.errorResponse != null)
                {
                    string error = response.errorResponse.error_msg;
                    // A rate-limit error text triggers the pause-and-retry path; other errors are
                    // returned to the caller unchanged.
                    if (error.Contains("请调整调用频率") || error.Contains("调用过于频繁"))
                    {
                        // _waitCount counts the threads currently inside rate-limit handling.
                        lock (_lockobj)
                        {
                            _waitCount += 1;
                        }
                        lock (_lockCount)
                        {
                            // Only one thread sleeps per throttling episode. The first throttled
                            // thread sleeps 60 s and stamps _waitEndTime; a thread whose request
                            // was sent before that stamp finds _isWait set and requestTime
                            // earlier, so it retries without sleeping again.
                            if (_requestFinish == false && (_isWait == false || requestTime >= _waitEndTime))
                            {
                                _isWait = true;
                                Renrafen.CommonUtil.Log.WriteLog("执行休眠");
                                System.Windows.Forms.Application.DoEvents();
                                System.Threading.Thread.Sleep(60000);
                                Renrafen.CommonUtil.Log.WriteLog("执行休眠结束");
                                _waitEndTime = DateTime.Now;
                            }
                        }
                        lock (_lockobj)
                        {
                            _waitCount -= 1;
                        }
                        // Retries the same request after the pause, and the recursion repeats for
                        // as long as the service keeps reporting the rate limit.
                        response = SetWaitDown(request, shopId, type);
                    }
                }
                else
                {
                    // _isWait is cleared only by a response without an error while no thread is
                    // inside rate-limit handling, which re-arms the pause for the next episode.
                    if (_waitCount == 0)
                    {
                        _isWait = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("请求接口失败，原因" + ex);
            }
            return response;
        }

        /// <summary>
        /// Builds a map from order code to decrypted name, phone and address. Orders whose phone is
        /// no longer than 11 characters are left out, so they get no entry and the caller falls
        /// back to an empty DecryptBatchData. Each included order contributes three items tagged
        /// with its order code.
        /// </summary>
        private Dictionary<string, DecryptBatchData> GetDecryptData(IList<OBLALIA.Response.OrderIN> list, int shopid)
        {
            Dictionary<string, DecryptBatchData> dic = new Dictionary<string, DecryptBatchData>();
            IList<OBLALIA.Request.DecryptData> dataList = new List<OBLALIA.Request.DecryptData>();
            for (int i = 0; i < list.Count; i++)
            {
                // For example, an 11-character phone is skipped, while a longer stored value is
                // sent for decryption.
                if (!string.IsNullOrEmpty(list[i].Receiver_Phone) && list[i].Receiver_Phone.Length > 11)
                {
                    dataList.Add(new OBLALIA.Request.DecryptData() { DataTag = list[i].Order_Sn, Encrypted_Data = list[i].Receiver_Name });
                    dataList.Add(new OBLALIA.Request.DecryptData() { DataTag = list[i].Order_Sn, Encrypted_Data = list[i].Receiver_Phone });
                    string address = string.Empty;
                    if (!string.IsNullOrEmpty(list[i].Receiver_Address))
                    {
                        address = list[i].Receiver_Address;
                    }
                    else
                    {
                        // Receiver_Address is preferred; when it is empty, Address is sent
                        // instead.
                        address = list[i].Address;
                    }
                    dataList.Add(new OBLALIA.Request.DecryptData() { DataTag = list[i].Order_Sn, Encrypted_Data = address });
                    // Order_Sn values in list need to be unique, since Dictionary.Add throws on a
                    // repeated key.
                    dic.Add(list[i].Order_Sn, new DecryptBatchData());
                }
            }
            if (dataList.Count <= 0)
            {
                return new Dictionary<string, DecryptBatchData>();
            }
            IList<OBLALIA.Response.DataDecrypt> decryptBatchData = new List<OBLALIA.Response.DataDecrypt>();
            bool isError = false;
            //最多尝试3次，如果脱敏中有失败则尝试再来一次
            for (int j = 0; j < 3; j++)
            {
                // Tries up to three times while any item reports an error. The last attempt's
                // results are used even if it still reported errors.
                decryptBatchData = DecryptBatch(dataList, shopid, out isError);
                if (isError == false)
                {
                    break;
                }
            }
            for (int i = 0; i < decryptBatchData.Count; i++)
            {
                // The DataType value selects the field: 5 fills the name, 6 the phone, and 7 or 8
                // the address.
                if (decryptBatchData[i].DataType == 5)
                {
                    dic[decryptBatchData[i].DataTag].decryptMaskName = decryptBatchData[i].DecryptedData;
                }
                if (decryptBatchData[i].DataType == 6)
                {
                    dic[decryptBatchData[i].DataTag].decryptMaskPhone = decryptBatchData[i].DecryptedData;
                }
                if (decryptBatchData[i].DataType == 7 || decryptBatchData[i].DataType == 8)
                {
                    dic[decryptBatchData[i].DataTag].decryptMaskAddress = decryptBatchData[i].DecryptedData;
                }
            }
            return dic;
        }

        /// <summary>
        /// Sends the items to the batch-decrypt API in blocks of 100 and gathers the results.
        /// isError reports whether any block or item failed. Exceptions are logged and rethrown to
        /// the caller.
        /// </summary>
        public IList<OBLALIA.Response.DataDecrypt> DecryptBatch(IList<OBLALIA.Request.DecryptData> dataList, int shopid, out bool isError)
        {
            isError = false;
            IList<OBLALIA.Response.DataDecrypt> list = new List<OBLALIA.Response.DataDecrypt>();
            try
            {
                foreach (var innerList in GetBlockList(dataList, 100))
                {
                    OBLALIA.Request.PddOpenDecryptMaskBatchRequest request = new OBLALIA.Request.PddOpenDecryptMaskBatchRequest();
                    request.DataList = innerList;
                    OBLALIA.Response.PddOpenDecryptMaskBatchResponse response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddOpenDecryptMaskBatch(request, shopid);
                    if (response != null && response.Response != null && response.Response.DataDecryptList != null)
                    {
                        for (int i = 0; i < response.Response.DataDecryptList.Count; i++)
                        {
                            // A non-"0" ErrorCode marks the call as failed and skips the rest of
                            // that block's results; later blocks are still sent.
                            if (response.Response.DataDecryptList[i].ErrorCode != "0")
                            {
                                isError = true;
                                Renrafen.CommonUtil.Log.WriteLog("脱敏失败，失败原因：" + response.Response.DataDecryptList[i].ErrorMsg);
                                break;
                            }
                            // An item with empty decrypted data is flagged as an error but still
                            // added, so its field ends up empty.
                            if (string.IsNullOrEmpty(response.Response.DataDecryptList[i].DecryptedData))
                            {
                                isError = true;
                                Renrafen.CommonUtil.Log.WriteLog("脱敏失败!body:" + response.Body);
                            }
                            list.Add(response.Response.DataDecryptList[i]);
                        }
                    }
                    else if (response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                    {
                        isError = true;
                        Renrafen.CommonUtil.Log.WriteLog("脱敏失败!" + response.errorResponse.error_msg);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                throw;
            }
            return list;
        }

        /// <summary>
        /// 根据车次获取集合
        /// </summary>
        /// <param name="list">集合</param>
        /// <param name="blockSize">车次大小</param>
        /// <returns>根据车次获取集合</returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Enforces a minimum block size of 20.
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                // A list that fits in one block is returned as the sole element, as the same list
                // instance.
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> idlttmp = new List<IList<T>>();
            List<T> idutmp = new List<T>();
            foreach (T item in list)
            {
                idutmp.Add(item);
                int indexCur = list.IndexOf(item);
                // Closes a block after each blockSize items and adds the remainder at the last
                // item; for example, 250 items with a block size of 100 give blocks of 100, 100
                // and 50.
                if ((indexCur + 1) % blockSize == 0 && indexCur > 0)
                {
                    if (idutmp.Count > 0)
                    {
                        idlttmp.Add(idutmp);
                    }
                    idutmp = new List<T>();
                }
                if (indexCur == list.Count - 1)
                {
                    if (idutmp.Count > 0)
                    {
                        idlttmp.Add(idutmp);
                    }
                }
            }
            return idlttmp;
        }

        /// <summary>
        /// Wraps each order code with the shop id and looks up promise details for them through
        /// SavePromiseByorders.
        /// </summary>
        private Dictionary<string, OrderSNPromise> GetPromiseData(IList<OBLALIA.Response.OrderIN> orders, int shopid)
        {
            IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> lstorder = new List<jalrero.PDDOrderPrint.DbEntity.Bill_order>();
            foreach (OBLALIA.Response.OrderIN order in orders)
            {
                lstorder.Add(new jalrero.PDDOrderPrint.DbEntity.Bill_order()
                {
                    Ordercode = order.Order_Sn,
                    Shopid = shopid
                });
            }
            return SavePromiseByorders(lstorder);

        }

        /// <summary>
        /// Runs the three promise steps: look up promise ids by order code, fetch each promise,
        /// then reduce them to one entry per order. Any exception is logged and yields an empty
        /// map, so the orders are saved without promise data.
        /// </summary>
        private Dictionary<string, OrderSNPromise> SavePromiseByorders(IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> bills)
        {
            Dictionary<string, OrderSNPromise> result = new Dictionary<string, OrderSNPromise>();
            try
            {
                if (bills != null && bills.Count > 0)
                {
                    List<OrderPromise> Promise = GetPromise(bills);
                    List<OBLALIA.Response.promise_info> promises = GetPromiseMessage(Promise);
                    result = resultPromise(bills, promises);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("下载订单查询承诺信息错误!");
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取多多管家承诺信息
        /// </summary>
        /// <param name="list">集合</param>
        /// <returns>结果集</returns>
        private List<OrderPromise> GetPromise(IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> list)
        {
            List<OrderPromise> Promise = new List<OrderPromise>();
            if (list == null || list.Count <= 0)
            {
                return Promise;
            }
            List<OrderPromiseQuery> list1 = new List<OrderPromiseQuery>();
            foreach (jalrero.PDDOrderPrint.DbEntity.Bill_order order in list)
            {
                // One query item per order, with mailid fixed at 1 and the order code as tid.
                list1.Add(new OrderPromiseQuery()
                {
                    mailid = 1,
                    tid = order.Ordercode
                });
            }
            string url = "http://promise.ordertool.example/api/PddOrderPromiseHandle.ashx";
            Dictionary<string, string> par = new Dictionary<string, string>();
            par.Add("method", "getlist");
            par.Add("renrafenPassword", jalrero.PDDOrderPrint.Common.GetSsResponse.GetSszgpassword());
            par.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(list1));
            // Posts the query as JSON in the data form field. Exceptions from the post or from
            // parsing reach SavePromiseByorders, which logs them.
            string data = jalrero.PDDOrderPrint.Common.GetSsResponse.DoPost(url, par);
            Newtonsoft.Json.Linq.JObject jresult = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(data);
            if (jresult != null && jresult["data"] != null && !string.IsNullOrEmpty((jresult["data"]).ToString()))
            {
                // Only a non-empty data field is deserialized; otherwise the result stays empty.
                Promise = Newtonsoft.Json.JsonConvert.DeserializeObject<List<OrderPromise>>((jresult["data"]).ToString());
            }
            if (Promise == null)
            {
                Promise = new List<OrderPromise>();
            }

            // Each promise gets the shop id of the order whose code matches its tid, because the
            // later per-promise API call needs it.
            foreach (OrderPromise Promise1 in Promise)
            {
                foreach (jalrero.PDDOrderPrint.DbEntity.Bill_order order in list)
                {
                    if (order.Ordercode == Promise1.tid)
                    {
                        Promise1.shopid = order.Shopid;
                        break;
                    }
                }
            }
            return Promise;
        }

        /// <summary>
        /// Query item serialized into the data field of the promise lookup post.
        /// </summary>
        private class OrderPromiseQuery
        {
            public long mailid { get; set; }
            public string tid { get; set; }
        }

        /// <summary>
        /// Item of the promise lookup reply. shopid is not read from the reply; GetPromise fills it
        /// in by matching tid to the order code.
        /// </summary>
        public class OrderPromise
        {
            public long promise_id { get; set; }

            public string tid { get; set; }

            public int shopid { get; set; }
        }

        /// <summary>
        /// 获取拼多多承诺信息
        /// </summary>
        /// <param name="Promise">多多管家承诺信息</param>
        /// <returns>拼多多承诺信息</returns>
        private List<OBLALIA.Response.promise_info> GetPromiseMessage(List<OrderPromise> Promise)
        {
            // Fetches the full record for each promise id. Records with a promise_id of 0 or less
            // are dropped, and the rest are sorted by updated_at in ascending order.
            List<OBLALIA.Response.promise_info> promises = new List<OBLALIA.Response.promise_info>();
            if (Promise == null || Promise.Count <= 0)
            {
                return promises;
            }
            foreach (OrderPromise order in Promise)
            {
                OBLALIA.Request.PddOrderPromiseInfoGetRequest request = new OBLALIA.Request.PddOrderPromiseInfoGetRequest();
                request.promise_id = order.promise_id;
                OBLALIA.Response.PddOrderPromiseInfoGetResponse response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddOrderPromiseInfoGet(request, order.shopid);
                if (response != null && response.promiseinfo != null && response.promiseinfo.promise_info != null && response.promiseinfo.promise_info.promise_id > 0)
                {
                    promises.Add(response.promiseinfo.promise_info);
                }
            }
            // The ascending order lets resultPromise apply newer promises after older ones.
            promises.Sort((k1, k2) => { return k1.updated_at.CompareTo(k2.updated_at); });
            return promises;
        }

        /// <summary>
        /// 筛选需要保存的承诺信息
        /// </summary>
        /// <param name="bills">订单编号</param>
        /// <param name="result">提供的数据</param>
        /// <returns>筛选后的承诺信息</returns>
        private Dictionary<string, OrderSNPromise> resultPromise(IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> bills, List<OBLALIA.Response.promise_info> result)
        {
            // Reduces the promise records to one OrderSNPromise per order code, keeping the
            // logistics code, delivery time and wrapper text from the detail_info entries.
            Dictionary<string, OrderSNPromise> OrderSNPromise = new Dictionary<string, OrderSNPromise>();
            if (bills == null || bills.Count <= 0 || result == null || result.Count <= 0)
            {
                return OrderSNPromise;
            }
            // Records arrive oldest first, so a newer record overwrites an older one's values for
            // the same order. For example, an older record with code X followed by a newer one
            // with code Y leaves Y.
            foreach (OBLALIA.Response.promise_info Promise in result)
            {
                if (!OrderSNPromise.ContainsKey(Promise.order_sn))
                {
                    OrderSNPromise.Add(Promise.order_sn, new OrderSNPromise());
                }
                // A deleted promise still creates an empty entry for its order but sets no values.
                if (!Promise.is_deleted)
                {
                    foreach (KeyValuePair<string, string> key in Promise.detail_info)
                    {
                        if (key.Key == "logistics_code")
                        {
                            OrderSNPromise[Promise.order_sn].Promiselogisticscode = key.Value;
                        }
                        if (key.Key == "promise_delivery_time")
                        {
                            OrderSNPromise[Promise.order_sn].Promisedeliverytime = key.Value;
                        }
                        if (key.Key == "wrapper_description")
                        {
                            OrderSNPromise[Promise.order_sn].Promisewrapper = key.Value;
                        }
                    }
                }
            }
            return OrderSNPromise;
        }

        /// <summary>
        /// Promise values passed to the DAO save; a property stays null when no live promise set
        /// it.
        /// </summary>
        public class OrderSNPromise
        {
            public string Promiselogisticscode { get; set; }
            public string Promisedeliverytime { get; set; }
            public string Promisewrapper { get; set; }
        }
        /// <summary>
        /// 等到线程都关闭
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // Waits in groups of at most 64 handles, because WaitHandle.WaitAll accepts no more
            // than 64. For example, 150 handles give groups 0–63 and 64–127, and then the
            // remaining 22. Callers check that the list is not empty before calling.
            Dictionary<int, List<EventWaitHandle>> dicTmp = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;
                int singleCount = 0;
                //整数部份
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> singleWaits = new List<EventWaitHandle>();
                    int single = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        singleWaits.Add(waits[j]);
                        single++;
                    }
                    dicTmp.Add(i, singleWaits);
                }
                //剩余部份
                if (waits.Count % 64 > 0)
                {
                    singleCount = waits.Count - (count * 64);
                }
                if (singleCount > 0)
                {
                    List<EventWaitHandle> singleWaits = new List<EventWaitHandle>();
                    int single = 0;
                    for (int j = 0; j < singleCount; j++)
                    {
                        singleWaits.Add(waits[count * 64 + j]);
                        single++;
                    }
                    dicTmp.Add(count + 1, singleWaits);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kvp in dicTmp)
                {
                    if (kvp.Value.Count > 0)
                    {
                        var handles = kvp.Value.ToArray();
                        System.Threading.WaitHandle.WaitAll(handles);
                    }
                }
            }
            else
            {
                var handles = waits.ToArray();
                // Fewer than 64 handles are waited on in a single call.
                System.Threading.WaitHandle.WaitAll(handles);
            }


        }
        /// <summary>
        /// 终止线程
        /// </summary>
        public void Stop()
        {
            // Clearing _stopThread makes the save loops end their own threads, and each registered
            // thread is then aborted. The keys are copied first, so the dictionary is not
            // enumerated while workers remove themselves. Any exception is swallowed.
            _stopThread = false;
            try
            {
                List<int> temp = new List<int>(_threadList.Keys);
                for (int i = 0; i < temp.Count; i++)
                {
                    if (_threadList[temp[i]].IsAlive || _threadList[temp[i]] != null)
                    {
                        _threadList[temp[i]].Abort();
                    }
                }
            }
            catch
            {
                _stopThread = false;
            }
        }
        /// <summary>
        /// Sends a one-record list query over the last minute. If the error text reports a
        /// cancelled or expired authorization, the shop is updated with a re-authorization notice;
        /// any other outcome is ignored.
        /// </summary>
        private void VerifyToken(int shopid)
        {
            OBLALIA.Request.PddOrderListGetRequest request = new OBLALIA.Request.PddOrderListGetRequest();
            request.Start_Confirm_At = System.DateTime.Now.AddMinutes(-1);
            request.End_Confirm_At = System.DateTime.Now;
            request.Refund_Status = (int)PDDOrderRefundEnum.AllRefund;
            request.Page = 1;
            request.PageSize = 1;
            request.OrderStatus = 5;
            request.Is_Lucky_Flag = 0;
            var response = SetWaitDown(request, shopid, (int)PDDOrderToolMethodEnum.PddOrderListGet) as OBLALIA.Response.PddOrderListGetResponse;

            if (response != null && response.errorResponse != null)
            {
                if (response.errorResponse.error_msg.Contains("授权已被取消") || response.errorResponse.error_msg.Contains("已过期"))
                {
                    Renrafen.ToolBox.Tool.ToolServer.ShopData.EditShop(shopid, "授权已过期,请重新授权店铺!");
                }
            }
        }

        #region 刷新淘宝授权
        /// <summary>
        /// 刷新淘宝授权
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private void RefreshToken(int shopId)
        {
            // Refreshes when there is no stored time or when more than one whole day has passed
            // since the stored time. For example, 36 hours is 1 day and does not refresh, while 49
            // hours is 2 days and does. The time is stored only when the refresh succeeds.
            string lastTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", Renrafen.CommonUtil.DataConvert.ToString(shopId), "");
            if (string.IsNullOrEmpty(lastTime) || (Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime - Renrafen.CommonUtil.DataConvert.ToDateTime(lastTime)).Days > 1)
            {
                bool result = Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (result)
                {
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", Renrafen.CommonUtil.DataConvert.ToString(shopId), Renrafen.CommonUtil.DataConvert.ToString(Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime));
                }
                Renrafen.CommonUtil.Log.WriteLog("淘宝刷新接口：" + result);
            }
        }
        #endregion
        #region 发送短信
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="order"></param>
        /// <param name="shopId"></param>
        private void SendSmsMessage(OBLALIA.Response.OrderIN order, int shopId)
        {
            // Builds a one-order SMS record and passes it to the SMS service with scene type 7. A
            // returned message is logged unless it contains the not-enabled text.
            string message = "";
            int sceneType = 7;
            if (order != null)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> orderList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders temModel = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                temModel.Ordercode = order.Order_Sn;
                temModel.Receivermobile = order.Receiver_Name;
                temModel.Buyernick = order.Receiver_Name;
                temModel.Shopid = shopId;
                temModel.Receivername = order.Receiver_Name;
                temModel.Receivermobile = order.Receiver_Phone;
                string productnam = string.Empty;
                string productsellPropertys = string.Empty;
                if (order.Item_List.Count > 0)
                {
                    foreach (OBLALIA.Response.Item_List ite in order.Item_List)
                    {
                        string item_Spec = ite.Goods_Spec;
                        // A two-part spec is swapped to put the colour first when its second part
                        // looks like a colour or its first part contains the size marker. For
                        // example, "XL码,黑色" becomes "黑色,XL码".
                        if (ite.Goods_Spec.Contains(","))
                        {
                            string[] itemspecs = ite.Goods_Spec.Split(new char[] { ',' });
                            if (itemspecs.Length > 1)
                            {
                                if (itemspecs[1].Contains("色") || CheckColor(itemspecs[1]) || itemspecs[0].Contains("码"))
                                {
                                    item_Spec = itemspecs[1] + "," + itemspecs[0];
                                }
                            }
                        }
                        productnam = productnam + ite.Goods_Name + ",";
                        productsellPropertys = productsellPropertys + item_Spec + ",";
                    }
                }
                // The names and specs are joined with commas, and the trailing commas are trimmed.
                temModel.Productname = productnam.Trim(new char[] { ',' });
                temModel.ProductSellPropertys = productsellPropertys.Trim(new char[] { ',' });
                orderList.Add(temModel);
                if (orderList != null && orderList.Count > 0)
                {
                    message = this._smsSendMessageService.SendSmsMessage(orderList, sceneType);
                }
            }
            if (!string.IsNullOrEmpty(message) && !message.Contains("未开通短信营销"))
            {
                Renrafen.CommonUtil.Log.WriteLog(message);
            }
        }
        /// <summary>
        /// Returns true when the text contains any entry of the fixed colour-word list as a
        /// substring.
        /// </summary>
        private bool CheckColor(string strColor)
        {
            bool result = false;
            string[] strColors = new string[26] { "白", "灰", "银", "黑", "红", "藕", "卡其", "姜", "黄", "杏", "桔", "金", "香槟", "绿", "青", "蓝", "藏青", "紫", "咖啡", "巧克力", "栗", "棕", "褐", "驼", "花", "透明" };
            foreach (string str in strColors)
            {
                if (strColor.Contains(str))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        #endregion
        #region 短信接口
        private ISmsSendMessageService _smsSendMessageService;
        /// <summary>
        /// The order codes already handled in this run, shared by all query workers for
        /// deduplication; GetOrderTotalResults replaces it with a new list each run.
        /// </summary>
        private IList<string> _orderCode;
        /// <summary>
        /// Set by the final page of a paged download or by an authorization failure; loops check it
        /// to stop.
        /// </summary>
        private bool _isStopDown;
        private DateTime _startDownTime;
        private int _tatolRequestCount;
        /// <summary>
        /// True while a rate-limit pause has taken place and has not yet been re-armed by a
        /// successful call.
        /// </summary>
        private bool _isWait;
        /// <summary>
        /// When the last rate-limit pause ended; a throttled request sent before this time skips
        /// the pause and retries at once.
        /// </summary>
        private DateTime _waitEndTime;
        /// <summary>
        /// Number of threads currently inside rate-limit handling, updated under _lockobj.
        /// </summary>
        private int _waitCount;
        #endregion
        #region 订单下载事件上传
        /// <summary>
        /// 提交订单下载事件数据
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="shopId"></param>
        /// <param name="url"></param>
        public void UploadOrderEvent(IList<string> orderList, int shopId, string url)
        {
            try
            {
                // Wraps the codes in a shop-to-url-to-codes dictionary and queues it.
                Dictionary<int, Dictionary<string, IList<string>>> mlist = new Dictionary<int, Dictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> url1 = new Dictionary<string, IList<string>>();
                url1.Add(url, orderList);
                mlist.Add(shopId, url1);
                lock (_lockddy)
                {
                    if (_ddyList == null)
                    {
                        _ddyList = new List<Dictionary<int, Dictionary<string, IList<string>>>>();
                    }
                    // Contains compares the freshly created dictionary by reference, so every call
                    // adds a new queue item.
                    if (!_ddyList.Contains(mlist))
                    {
                        _ddyList.Add(mlist);
                    }
                }
                // Starts up to two background consumers; each clears its own field when it
                // finishes, so a later call starts it again.
                if (_ddyThread == null)
                {
                    _ddyThread = new Thread(StartUpload);
                    _ddyThread.IsBackground = true;
                    _ddyThread.Start();
                }
                if (_ddyThread1 == null)
                {
                    _ddyThread1 = new Thread(StartUpload);
                    _ddyThread1.IsBackground = true;
                    _ddyThread1.Start();
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }

        }
        private void StartUpload()
        {
            // Drains the queue one item at a time and passes each non-empty code list to SaveLog.
            // It exits once it finds the queue empty, after a 50 ms sleep.
            bool waitCount = true;
            try
            {
                while (waitCount)
                {
                    try
                    {
                        Dictionary<int, Dictionary<string, IList<string>>> jObject = null;
                        lock (_lockddy)
                        {
                            if (_ddyList != null && _ddyList.Count > 0)
                            {
                                jObject = _ddyList[0];
                                _ddyList.RemoveAt(0);
                            }
                        }
                        if (jObject != null)
                        {
                            foreach (int shopId in jObject.Keys)
                            {
                                int shopIdInt = Convert.ToInt32(shopId);
                                //循环店铺开始上传数据
                                Dictionary<string, IList<string>> urlDic = jObject[shopId];
                                foreach (string url in urlDic.Keys)
                                {
                                    IList<string> orderList = urlDic[url];
                                    if (orderList != null && orderList.Count > 0)
                                    {
                                        //记录表中
                                        SaveLog(orderList, shopIdInt, url);
                                    }
                                }
                            }
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(50);
                            waitCount = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(ex);
                    }
                    System.Threading.Thread.Sleep(5);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                // Clears whichever consumer field belongs to this thread, so UploadOrderEvent can
                // start a new consumer later.
                if (_ddyThread != null && _ddyThread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
                {
                    _ddyThread.Abort();
                    _ddyThread = null;
                }
                if (_ddyThread1 != null && _ddyThread1.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
                {
                    _ddyThread1.Abort();
                    _ddyThread1 = null;
                }
            }
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="orderCodeList"></param>
        /// <param name="shopId"></param>
        /// <param name="url"></param>
        private void SaveLog(IList<string> orderCodeList, int shopId, string url)
        {
        }
        #endregion

        /// <summary>
        /// Upload queue shared by the two consumer threads and guarded by _lockddy.
        /// </summary>
        private IList<Dictionary<int, Dictionary<string, IList<string>>>> _ddyList;
        private Thread _ddyThread;
        private Thread _ddyThread1;
        /// <summary>
        /// Static, so the queue lock is shared across instances.
        /// </summary>
        private static readonly object _lockddy = new object();

        #region 解密敏感数据
        /// <summary>
        /// 解密敏感数据
        /// </summary>
        /// <param name="OrderIns"></param>
        private void SetEncryptData(ref IList<OBLALIA.Response.OrderIN> OrderIns)
        {
            // Applies the single-order fill to each order in the list; changes made to an order's
            // properties are visible through the caller's list.
            if (OrderIns != null && OrderIns.Count > 0)
            {
                foreach (OBLALIA.Response.OrderIN orderIn in OrderIns)
                {
                    OBLALIA.Response.OrderIN item = orderIn;
                    SetEncryptData(ref item);
                }
            }
        }
        /// <summary>
        /// 设置敏感数据
        /// </summary>
        /// <param name="item">订单对象</param>
        private void SetEncryptData(ref OBLALIA.Response.OrderIN item)
        {
            if (item != null)
            {
                // Only an order with an empty name, phone or address is filled, and then all three
                // fields are overwritten from the stored print info.
                if (string.IsNullOrEmpty(item.Receiver_Name) || string.IsNullOrEmpty(item.Receiver_Phone) || string.IsNullOrEmpty(item.Receiver_Address))
                {
                    Jalrero.OrderCommon.Common.DbEntity.Bill_printInfo printInfo = PrintInfoPresenter.GetPrintInfoByOrderCode(jalrero.PDDOrderPrint.Common.SysHelper.CurrSysId, item.Order_Sn);
                    if (printInfo != null)
                    {
                        item.Receiver_Address = printInfo.EncryptReceiverAddress;
                        item.Receiver_Name = printInfo.EncryptReceiverName;
                        item.Receiver_Phone = printInfo.EncryptReceiverPhone;
                        if (!string.IsNullOrEmpty(printInfo.ReceiverDistrict))
                        {
                            // A district with exactly three space-separated parts, such as "A B
                            // C", sets Province, City and Town; any other shape leaves them
                            // unchanged.
                            string[] strs = printInfo.ReceiverDistrict.Split(' ');
                            if (strs.Length == 3)
                            {
                                item.Province = strs[0];
                                item.City = strs[1];
                                item.Town = strs[2];
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region 面单解密
        private Jalrero.OrderCommon.PrintInfo.IPresenter.IPrintInfoPresenter _PrintInfoPresenter;
        /// <summary>
        /// Created on first use through ObjectGetter and reused after that.
        /// </summary>
        private Jalrero.OrderCommon.PrintInfo.IPresenter.IPrintInfoPresenter PrintInfoPresenter
        {
            get
            {
                if (_PrintInfoPresenter == null)
                {
                    _PrintInfoPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<Jalrero.OrderCommon.PrintInfo.IPresenter.IPrintInfoPresenter>();
                }
                return _PrintInfoPresenter;
            }
        }
        #endregion

        /// <summary>
        /// Filled by GetOrderTotalResults and passed to every DAO save.
        /// </summary>
        private DataTable _sortingDT = new DataTable();

        /// <summary>
        /// These delegates exist so that page requests can run through BeginInvoke and EndInvoke;
        /// the out parameter carries the fetched page back to the caller when EndInvoke returns.
        /// </summary>
        private delegate void GetOrderNumberListResponse(OBLALIA.Request.OrderNumberListIncrementGetRequest request, out OBLALIA.Response.OrderNumberListIncrementGetResponse response, int shopId);
        private delegate void GetPddOrderListResponse(OBLALIA.Request.PddOrderListGetRequest request, out OBLALIA.Response.PddOrderListGetResponse response, int shopId);
        private delegate void GetResponse(OBLALIA.Request.OrderListGetRequest request, out OBLALIA.Response.OrderListGetResponse response, int shopId);
        private delegate void GetResponseByTS(out OBLALIA.Response.OrderNumberListIncrementGetResponse response, int shopId, int page, int pagesize, DateTime ordertime);

    }
}
