/*
 * Downloads orders from a remote order API for one shop and saves each one through the DAO, either
 * by scanning an update-time range or by fetching listed order codes. GetOrderTotalResults must
 * run first: it resets the counters, semaphore, wait-handle list and thread registry that the
 * worker methods share, caches the shop, then picks a path. The range path cuts the range into
 * 30-minute windows and starts one background thread per window. Each thread pages through its
 * window's results, skips codes already seen in the run and saves new orders under a lock. The
 * code path splits the code list and fetches and saves one order per code. SetWaitDown wraps the
 * API calls and pauses a minute before retrying on two specific error texts; progress leaves
 * through the events, and Stop aborts registered threads.
 */
namespace jalrero.DDDDOrderPrint.Service
{
    using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
    using jalrero.DDDDOrderPrint.IDao;
    using jalrero.DDDDOrderPrint.IService;
    using Renrafen.CommonUtil;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    public class DownloadOfCJDDOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Read by SetWaitDown and SaveOrderDetaileByCreate1: while it is false, a request that
        /// hits the pause texts may sleep and a large, quick save batch may be padded to five
        /// seconds. GetOrderTotalResults sets it to false.
        /// </summary>
        private bool _requestFinish;
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// The four lock objects are static, so every instance shares them. _lockobj guards
        /// _currentNum, _falseNum and _waitCount, and it keeps DAO saves in the range path to one
        /// thread at a time.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Guards _orderCode, the run-wide list of seen order codes, across the check-then-add in
        /// SaveIncrementOrderDetail.
        /// </summary>
        private static readonly object _lockdowm = new object();
        /// <summary>
        /// Guards the _threadCount and _threadList updates made by StartIncrementThread and
        /// GetIncrementMessage.
        /// </summary>
        private static readonly object _lockThreadCount = new object();
        /// <summary>
        /// Held for the whole one-minute sleep in SetWaitDown, so other threads that hit the pause
        /// texts queue here instead of each sleeping on its own schedule.
        /// </summary>
        private static readonly object _lockCount = new object();
        private Renrafen.ToolBox.DbEntity.Sys_shop _sysShop;
        /// <summary>
        /// Filled by GetOrderTotalResults from the DAO and passed unchanged into every
        /// SaveOrderDetail call.
        /// </summary>
        private DataTable _sortingDT = new DataTable();
        private bool _isCover;
        private bool _isSort;
        /// <summary>
        /// Counts orders attempted in the current run; _falseNum counts how many of those saves
        /// failed. Worker threads change both only under _lockobj. Success counts are their
        /// difference, e.g. 250 attempted with 3 failures gives 247.
        /// </summary>
        private int _currentNum;
        private int _falseNum;
        /// <summary>
        /// Created anew per run in GetOrderTotalResults. Every worker waits on it before working
        /// and releases it in its finally block, so at most its count of workers run at once.
        /// </summary>
        private Semaphore semaphore;
        /// <summary>
        /// True while a run is active. Stop sets it to false, and SaveOrder checks it before each
        /// order.
        /// </summary>
        private bool _stopThread;
        private int _page;
        private int _pageSize;
        /// <summary>
        /// Number of live range-download threads. StartIncrementThread waits for it to drop to 50
        /// or fewer before starting a new block.
        /// </summary>
        private int _threadCount;
        /// <summary>
        /// Static registry of worker threads keyed by managed thread id, used by Stop to abort
        /// them. Workers remove their own entry when they finish.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        private static Dictionary<string, string> _dicOrderCode;
        /// <summary>
        /// Holds one ManualResetEvent per started worker. Each worker sets its event when done, and
        /// WaitAllThreadListClose blocks on the whole list.
        /// </summary>
        private List<EventWaitHandle> _waits;
        private IDownloadOfPDDDetailDao _downloadOfPDDDetailDao;
        private Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService _smsSendMessageService;
        /// <summary>
        /// Order codes already handled in this run, shared by all range threads so the same order
        /// is saved at most once. List.Contains makes each check linear in the list's size.
        /// </summary>
        private IList<string> _orderCode;
        /// <summary>
        /// Set when an API reply's error message contains the text tested in
        /// SaveIncrementOrderDetail and SaveOrderDetailByCode. Every download loop tests it and
        /// stops starting new work.
        /// </summary>
        private bool _isStopDown;
        private DateTime _startDownTime;
        private int _tatolRequestCount;
        /// <summary>
        /// Signature of ReturnFdsOrderListResponse, so the next page can be fetched with
        /// BeginInvoke on a thread-pool thread while the current page is saved.
        /// </summary>
        private delegate void GetFdsOrderListResponse(OBLALIA.Request.fds.FdsOrderListGetRequest request, out OBLALIA.Response.fds.FdsOrderListGetResponse response, int shopId);
        /// <summary>
        /// Pause state for SetWaitDown: _isWait marks that a pause has happened, _waitCount counts
        /// threads inside the pause branch, and _waitEndTime is when the latest pause ended.
        /// </summary>
        private bool _isWait;
        private int _waitCount;
        private DateTime _waitEndTime;

        /// <summary>
        /// Raised from worker threads as well as the caller's thread, so a handler that touches UI
        /// controls has to marshal to the UI thread itself.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;

        public event InitProgressBar InitProgressBared;

        /// <summary>
        /// Keeps the DAO and the SMS service; RegisterDao also hands the DAO to the base class.
        /// </summary>
        public DownloadOfCJDDOrderDetailService(IDownloadOfPDDDetailDao DownloadOfIxvonexOrderDetailDao, Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService smsSendMessageService)
        {
            _downloadOfPDDDetailDao = DownloadOfIxvonexOrderDetailDao;
            _smsSendMessageService = smsSendMessageService;
            base.RegisterDao(_downloadOfPDDDetailDao);
        }

        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            return _message;
        }

        /// <summary>
        /// Entry point for both paths. It must run before any worker method, since it creates the
        /// semaphore, _waits, _orderCode and _sysShop that those methods use, and it resets the run
        /// counters so a second run starts from zero.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            DataTable data = _downloadOfPDDDetailDao.GetDistrictIdAndCompanyId();
            _sortingDT = data;
            // Worker limit is twice the processor count plus two, with a floor of five: 4
            // processors give 10, and 1 processor gives 4, which is raised to 5.
            int num = (Environment.ProcessorCount * 2) + 2;
            if (num < 5)
            {
                num = 5;
            }
            semaphore = new Semaphore(num, num);
            _requestFinish = false;
            _isStopDown = false;
            _currentNum = 0;
            _falseNum = 0;
            // True means running; Stop flips it to false.
            _stopThread = true;
            _page = 1;
            _tatolRequestCount = 0;
            _startDownTime = DateTime.Now;
            _threadCount = 0;
            // Because the field is static, replacing it here replaces the registry seen by every
            // instance of the class.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // The shop is looked up once; workers read its Id and Appkey from _sysShop instead of
            // looking it up again.
            Renrafen.ToolBox.DbEntity.Sys_shop _shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = _shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            _isSort = orderConditionEntity.IsSortProperty;
            _orderCode = new List<string>();
            _isWait = false;
            _waitCount = 0;
            // IsSearchByCode picks the path: false scans by update time, true downloads the listed
            // codes.
            if (!orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByUpdate(orderConditionEntity);
            }
            return GetOrderTotalResultsByCode(orderConditionEntity);
        }

        /// <summary>
        /// Walks the range backwards from EndTime in blocks of at most 23 hours and cuts each block
        /// into 30-minute windows. It starts threads for one block before cutting the next.
        /// Example: a 48-hour range gives blocks of 23, 23 and 2 hours, i.e. 46, 46 and 4 windows,
        /// 96 threads in all. A range of zero or negative length still yields one window.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Sets the progress bar maximum to 100; SaveIncrementOrderDetail reports _currentNum
            // modulo 100 against it.
            FireInitProgessBared(100);
            DownloadMessage message = new DownloadMessage();
            try
            {
                DateTime _taobaoTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime downStartTime = DateTime.Now;
                bool isHourEnd = true;
                while (isHourEnd)
                {
                    if (_isStopDown)
                    {
                        break;
                    }
                    // Blocks are taken from the newest end: with 48 hours left, the block starts
                    // 23 hours before the current end.
                    if ((endTime - startTime).TotalHours > 23.0)
                    {
                        downStartTime = endTime.AddHours(-23.0);
                    }
                    else
                    {
                        downStartTime = startTime;
                        isHourEnd = false;
                    }
                    bool isMinuitesEnd = true;
                    IList<DownLoadTime> timeList = new List<DownLoadTime>();
                    DateTime downMinuiteEndTime = DateTime.Now;
                    while (isMinuitesEnd)
                    {
                        if (_isStopDown)
                        {
                            break;
                        }
                        // Inside a block, each 30-minute window ends where the previous one
                        // started. The oldest window of a block can be shorter, e.g. a 45-minute
                        // span gives windows of 30 and 15 minutes.
                        if ((endTime - downStartTime).TotalMinutes > 30.0)
                        {
                            downMinuiteEndTime = endTime.AddMinutes(-30.0);
                        }
                        else
                        {
                            downMinuiteEndTime = downStartTime;
                            isMinuitesEnd = false;
                        }
                        DownLoadTime time = new DownLoadTime();
                        time.startTime = downMinuiteEndTime;
                        time.endTime = endTime;
                        timeList.Add(time);
                        endTime = downMinuiteEndTime;
                    }
                    // All windows of this block get threads before the next, older block is cut.
                    StartIncrementThread(message, timeList, orderConditionEntity);
                    // The next block ends where this one started.
                    endTime = downStartTime;
                }
            }
            catch (Exception e)
            {
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0L;
                Renrafen.CommonUtil.Log.WriteLog(e.Message);
            }
            // After a normal scan the caller blocks until every worker has set its handle. If the
            // stop flag was raised or no worker was started, Stop aborts whatever is still
            // registered instead.
            if ((_waits != null) && ((_waits.Count > 0) && !_isStopDown))
            {
                WaitAllThreadListClose(_waits);
            }
            else
            {
                Stop();
            }
            // Workers add their saved-order counts to this same message object, so TotalResults is
            // the run total; e.g. 250 new orders with 3 failed saves give 247.
            message.SuceesTotal = message.TotalResults - _falseNum;
            return message;
        }

        /// <summary>
        /// Starts one background thread per window of a block. Before starting, it pumps UI
        /// messages and sleeps in 100 ms steps while more than 50 range threads are alive. The
        /// check runs once per block, before its first thread starts.
        /// </summary>
        private void StartIncrementThread(DownloadMessage message, IList<DownLoadTime> timeList, OrderConditionEntity orderConditionEntity)
        {
            try
            {
                while (_threadCount > 50)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                foreach (DownLoadTime _time in timeList)
                {
                    DowmEntity entity = new DowmEntity();
                    entity.Message = message;
                    entity.OrderCondition = orderConditionEntity;
                    entity.startTime = _time.startTime;
                    entity.endTime = _time.endTime;
                    // Each thread gets a one-entry dictionary pairing its own wait handle with its
                    // work item, so the worker knows which handle to set when it ends.
                    Dictionary<EventWaitHandle, DowmEntity> dicDownMessage = new Dictionary<EventWaitHandle, DowmEntity>();
                    EventWaitHandle h = new ManualResetEvent(false);
                    // The handle joins _waits before the thread starts, so the final wait includes
                    // it even if the thread finishes at once.
                    _waits.Add(h);
                    Thread th = new Thread(new ParameterizedThreadStart(GetIncrementMessage));
                    th.IsBackground = true;
                    dicDownMessage.Add(h, entity);
                    th.Start(dicDownMessage);
                    // Counted and registered so StartIncrementThread can throttle on the count and
                    // Stop can abort the thread.
                    lock (_lockThreadCount)
                    {
                        _threadCount++;
                        if (!_threadList.ContainsKey(th.ManagedThreadId))
                        {
                            _threadList.Add(th.ManagedThreadId, th);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("开启下载线程失败，原因" + e);
            }
        }

        /// <summary>
        /// Worker for one time window. It waits for a semaphore slot, builds a one-record probe
        /// request for its window and hands it to SaveIncrementOrderDetail. Once past the wait, its
        /// finally block unregisters the thread, frees the slot, signals its handle and ends the
        /// thread.
        /// </summary>
        private void GetIncrementMessage(object obj)
        {
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting for a slot, its handles are set so a
                // waiter is not left blocked. The abort is re-raised when this catch block ends,
                // so nothing below runs.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)obj).Keys)
                {
                    ewh.Set();
                }
            }
            DownloadMessage message = new DownloadMessage();
            Dictionary<EventWaitHandle, DowmEntity> dicDownMessage = obj as Dictionary<EventWaitHandle, DowmEntity>;
            foreach (KeyValuePair<EventWaitHandle, DowmEntity> item in dicDownMessage)
            {
                try
                {
                    DowmEntity entity = item.Value;
                    // This is the DownloadMessage shared with GetOrderTotalResultsByUpdate, not a
                    // per-thread copy, so totals added later accumulate across all windows.
                    message = entity.Message;
                    OrderConditionEntity orderConditionEntity = entity.OrderCondition;
                    OBLALIA.Request.fds.FdsOrderListGetRequest request = new OBLALIA.Request.fds.FdsOrderListGetRequest();
                    RequestDomain domain = new RequestDomain();
                    // The API takes window bounds as millisecond-epoch strings made by
                    // ConvertDateTimeInt.
                    domain.start_updated_time = ConvertDateTimeInt(entity.startTime);
                    domain.end_updated_time = ConvertDateTimeInt(entity.endTime);
                    domain.page = 1;
                    // Page size 1 keeps the probe small; only its total count is used.
                    domain.page_size = 1;
                    request.param_fds_order_list_get_request = Newtonsoft.Json.JsonConvert.SerializeObject(domain);
                    SaveIncrementOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty, domain);
                }
                catch (Exception e)
                {
                    Renrafen.CommonUtil.Log.WriteLog("拼多多下载下载失败:" + DateTime.Now.ToString() + "原因：" + e.Message);
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
                finally
                {
                    // The cleanup runs in this order: unregister, release the slot so another
                    // window can start, then set the handle that the caller's final wait needs.
                    // Abort then ends this thread.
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

        private DateTime StampToDateTime(string time)
        {
            time = time.Substring(0, 10);
            double timestamp = Convert.ToInt64(time);
            DateTime dateTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dateTimeStart = dateTimeStart.AddSeconds(timestamp).ToLocalTime();
            return dateTimeStart;
        }

        /// <summary>
        /// Reads all orders for one window. The probe reply gives the total count, and pages of 100
        /// are then read from the last page down. The next lower page is fetched in the background
        /// while the current page is saved, and new orders are saved one at a time under _lockobj.
        /// Returns early on a zero total, an empty page or an error.
        /// </summary>
        private void SaveIncrementOrderDetail(DownloadMessage message, OBLALIA.Request.fds.FdsOrderListGetRequest request, int shopId, bool isCover, RequestDomain req)
        {
            if (!_isStopDown)
            {
                int count;
                OBLALIA.Response.fds.FdsOrderListGetResponse response = SetWaitDown(request, shopId, 2) as OBLALIA.Response.fds.FdsOrderListGetResponse;
                if (response == null)
                {
                    message.IsOk = false;
                }
                else
                {
                    // This error text stops the whole run, not just this window, because every
                    // loop tests _isStopDown.
                    if ((response.errorResponse != null) && response.errorResponse.error_msg.Contains("授权取消或失败"))
                    {
                        _isStopDown = true;
                    }
                    else
                    {
                        if (response.Response == null)
                        {
                            message.IsOk = false;
                        }
                        else
                        {
                            int totalPage = 0;
                            if (response.Response.total > 0)
                            {
                                // Page count rounds up: a total of 250 gives 2 full pages plus one
                                // of 50, so 3 pages, read as 3, 2, 1.
                                totalPage = response.Response.total / 100;
                                if ((response.Response.total % 100) > 0)
                                {
                                    totalPage++;
                                }
                            }
                            else
                            {
                                message.IsOk = true;
                                return;
                            }
                            // Every request after the probe asks for 100 records, matching the
                            // page count above.
                            req.page_size = 100;
                            // Pages are read from the last one down to the first. Only the last
                            // page, or one whose background request failed, is fetched directly.
                            // Every lower page is the one requested in the background during the
                            // previous iteration, so `response` holds the result for the current
                            // count when the loop body starts.
                            for (count = totalPage; count >= 1; count--)
                            {
                                IList<OBLALIA.Response.fds.fdsOrder> orderList = new List<OBLALIA.Response.fds.fdsOrder>();
                                // A null response at this point means the background fetch for
                                // this page failed, so the page is fetched again here.
                                if ((count == totalPage) || (response == null))
                                {
                                    req.page = count;
                                    request.param_fds_order_list_get_request = Newtonsoft.Json.JsonConvert.SerializeObject(req);
                                    response = SetWaitDown(request, shopId, 2) as OBLALIA.Response.fds.FdsOrderListGetResponse;
                                }
                                if (response != null)
                                {
                                    // Any error text ends this window; the pages below it are not
                                    // read.
                                    if ((response.errorResponse != null) && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                                    {
                                        message.IsOk = false;
                                        message.ErrorMessage = response.errorResponse.error_msg;
                                        if (response.errorResponse.error_msg.Contains("授权取消或失败"))
                                        {
                                            _isStopDown = true;
                                        }
                                        break;
                                    }
                                    if ((response.Response != null) && ((response.Response.orderList != null) && (response.Response.orderList.Count > 0)))
                                    {
                                        foreach (OBLALIA.Response.fds.fdsOrder order in response.Response.orderList)
                                        {
                                            lock (_lockdowm)
                                            {
                                                // Whichever thread sees a code first keeps it; later
                                                // sightings in any window of this run are dropped.
                                                if (!_orderCode.Contains(order.orderMaskSn))
                                                {
                                                    orderList.Add(order);
                                                    _orderCode.Add(order.orderMaskSn);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A page with no orders ends the window at once.
                                        message.IsOk = true;
                                        return;
                                    }
                                    GetFdsOrderListResponse GetResponse = null;
                                    IAsyncResult iasy = null;
                                    // The next lower page is requested before this page is saved,
                                    // so the network call overlaps the saves. The out argument of
                                    // BeginInvoke is not written here; response keeps the current
                                    // page until EndInvoke fills in the next one.
                                    if (count >= 2)
                                    {
                                        req.page = count - 1;
                                        request.param_fds_order_list_get_request = Newtonsoft.Json.JsonConvert.SerializeObject(req);
                                        GetResponse = new GetFdsOrderListResponse(ReturnFdsOrderListResponse);
                                        iasy = GetResponse.BeginInvoke(request, out response, _sysShop.Id, null, null);
                                    }
                                    if ((orderList != null) && (orderList.Count > 0))
                                    {
                                        message.IsOk = true;
                                        foreach (OBLALIA.Response.fds.fdsOrder _order in orderList)
                                        {
                                            if (_order != null)
                                            {
                                                lock (_lockobj)
                                                {
                                                    // Saving under _lockobj means only one range thread
                                                    // calls the DAO at a time, and the counters below
                                                    // stay in step with the saves.
                                                    bool isOk = _downloadOfPDDDetailDao.SaveOrderDetail(_order, _sysShop, _isCover, _isSort, _sortingDT);
                                                    _currentNum++;
                                                    // The bar is reset every 100 saves and the value
                                                    // sent is the count modulo 100, so the 250th order
                                                    // shows 50.
                                                    if ((_currentNum % 100) == 0)
                                                    {
                                                        FireInitProgessBared(100);
                                                    }
                                                    if (!isOk)
                                                    {
                                                        _falseNum++;
                                                    }
                                                    FireProgressChanged(0, 0, _currentNum % 100, _currentNum % 100, "已下载" + _currentNum + "个订单");
                                                }
                                            }
                                        }
                                        // Adds only orders new to this run; duplicates skipped
                                        // above are not counted.
                                        message.TotalResults += DataConvert.ToInt(orderList.Count);
                                    }
                                    else
                                    {
                                        message.IsOk = true;
                                    }
                                    if ((GetResponse != null) && (iasy != null))
                                    {
                                        // Waits for the background fetch and takes its reply as
                                        // the response for the next, lower page. A null reply
                                        // makes that page be fetched again directly.
                                        GetResponse.EndInvoke(out response, iasy);
                                    }
                                }
                                else
                                {
                                    // Reached when the direct fetch for this page returned null.
                                    // The loop still moves on, and the next page will be fetched
                                    // directly.
                                    message.IsOk = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single gateway for API calls: type 1 fetches one order, type 2 fetches an order list,
        /// and any other type returns null. Exceptions are logged and yield the last response or
        /// null.
        /// </summary>
        private OBLALIA.Response.PDDResponse SetWaitDown(object request, int shopId, int type)
        {
            OBLALIA.Response.PDDResponse response = null;
            try
            {
                if (type == 1)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.CJDD.Order.FdsOrderGet(request as OBLALIA.Request.fds.FdsOrderGetRequest, shopId);
                }
                else if (type == 2)
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.CJDD.Order.FdsOrderListGet(request as OBLALIA.Request.fds.FdsOrderListGetRequest, shopId);
                }
                if (response == null)
                {
                    return null;
                }
                if (response.errorResponse != null)
                {
                    string error = response.errorResponse.error_msg;
                    // On either of these two error texts the call is repeated after a shared
                    // pause, recursively, until a reply no longer carries either text.
                    if (error.Contains("请调整调用频率") || error.Contains("调用过于频繁"))
                    {
                        // _waitCount counts threads inside this branch; it is read below to decide
                        // when the pause state can be cleared.
                        lock (_lockobj)
                        {
                            _waitCount++;
                        }
                        DateTime throttledAt = DateTime.Now;
                        lock (_lockCount)
                        {
                            // Only one thread sleeps at a time, holding _lockCount, so others that
                            // hit the texts meanwhile queue on the lock. A thread sleeps only if
                            // no pause is active or it hit the text after the last pause ended.
                            // Example: A hits it at t and sleeps until t+60 s. B, hit at t+20 s,
                            // waits on the lock, then skips sleeping and retries. C, hit at t+65
                            // s, sleeps again.
                            if (!_requestFinish && (!_isWait || (throttledAt >= _waitEndTime)))
                            {
                                _isWait = true;
                                Renrafen.CommonUtil.Log.WriteLog("执行休眠");
                                Application.DoEvents();
                                Thread.Sleep(60000);
                                Renrafen.CommonUtil.Log.WriteLog("执行休眠结束");
                                _waitEndTime = DateTime.Now;
                            }
                        }
                        lock (_lockobj)
                        {
                            _waitCount--;
                        }
                        response = this.SetWaitDown(request, shopId, type);
                    }
                }
                else if (_waitCount == 0)
                {
                    // A reply without error, with no thread in the pause branch, clears the pause
                    // flag so the next thread that hits the texts sleeps.
                    _isWait = false;
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("请求接口失败，原因" + e);
            }
            return response;
        }

        /// <summary>
        /// Target of the async page fetch. Any exception becomes a null response, which the page
        /// loop treats as a page to fetch again.
        /// </summary>
        private void ReturnFdsOrderListResponse(OBLALIA.Request.fds.FdsOrderListGetRequest request, out OBLALIA.Response.fds.FdsOrderListGetResponse response, int shopId)
        {
            try
            {
                response = SetWaitDown(request, shopId, 2) as OBLALIA.Response.fds.FdsOrderListGetResponse;
            }
            catch (Exception)
            {
                response = null;
            }
        }

        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if ((orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0) || (orderConditionEntity.OrderCodes.Trim(new char[] { ',' }).IndexOf(",") >= 0))
                {
                    string[] orderCodes = null;
                    if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {
                        string codes = orderConditionEntity.OrderCodes.Trim(new char[] { ';' });
                        orderCodes = codes.Split(new char[] { ';' });
                    }
                    else
                    {
                        string codes = orderConditionEntity.OrderCodes.Trim(new char[] { ',' });
                        orderCodes = codes.Split(new char[] { ',' });
                    }
                    message.TotalResults = orderCodes.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            // The message returned is the one SaveOrderDetailByCode builds from its own split of
            // the same codes.
            message = SaveOrderDetailByCode(orderConditionEntity);
            return message;
        }

        /// <summary>
        /// Downloads orders by code. A list is split by the rule below, and each code is fetched
        /// and saved in turn on this thread; a single code is handled alone. Whenever OrderCodes is
        /// non-empty, failed codes are joined with ';' and written to the user config, replacing
        /// any earlier value.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string failOrderCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int successCount = 0;
            int failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    bool isOK;
                    int i;
                    bool isOk;
                    // Separators at either end are trimmed first. If a ';' remains inside, the
                    // list splits on ';', else on ','. Examples: 'A;B;' gives A and B, 'A,B;C'
                    // gives 'A,B' and C, and 'A' is a single code.
                    if ((orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0) || (orderConditionEntity.OrderCodes.Trim(new char[] { ',' }).IndexOf(",") >= 0))
                    {
                        string[] orderCodes = null;
                        if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                        {
                            string codes = orderConditionEntity.OrderCodes.Trim(new char[] { ';' });
                            orderCodes = codes.Split(new char[] { ';' });
                        }
                        else
                        {
                            string codes = orderConditionEntity.OrderCodes.Trim(new char[] { ',' });
                            orderCodes = codes.Split(new char[] { ',' });
                        }
                        message.TotalResults = orderCodes.Length;
                        Dictionary<int, IList<string>> dicOrders = new Dictionary<int, IList<string>>();
                        IList<OBLALIA.Response.fds.fdsOrder> orderList = new List<OBLALIA.Response.fds.fdsOrder>();
                        for (int j = 0; j < orderCodes.Length; j++)
                        {
                            OBLALIA.Response.fds.fdsOrder order = new OBLALIA.Response.fds.fdsOrder();
                            order.orderMaskSn = orderCodes[j];
                            order.mallMaskId = orderConditionEntity.mallMaskId;
                            orderList.Add(order);
                        }
                        if ((dicOrders != null) && (dicOrders.Count > 0))
                        {
                            _page = 0;
                            foreach (int page in dicOrders.Keys)
                            {
                                _currentNum = 0;
                                _falseNum = 0;
                                _pageSize = DataConvert.ToInt(dicOrders[page].Count);
                                _page++;
                                FireInitProgessBared(_pageSize);
                                SaveOrderDetaileByCreate1(orderConditionEntity, orderList);
                                message.SuceesTotal += _currentNum - _falseNum;
                            }
                        }
                        else
                        {
                            // Each code is fetched in order, and the stop flag ends the loop
                            // early. When the shop has no Appkey, no request is made and every
                            // code counts as failed.
                            for (i = 0; i < orderCodes.Length; i++)
                            {
                                isOK = false;
                                if (!string.IsNullOrEmpty(_sysShop.Appkey))
                                {
                                    if (_isStopDown)
                                    {
                                        break;
                                    }
                                    // Line breaks and surrounding spaces are stripped from the
                                    // code before the lookup.
                                    isOK = SaveOrderDetailByCode(orderCodes[i].Replace("\r\n", "").Trim(), orderConditionEntity.mallMaskId, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty, orderConditionEntity.IsSortProperty);
                                }
                                if (isOK)
                                {
                                    successCount++;
                                }
                                else
                                {
                                    failCount++;
                                    // Failed codes build a ';'-terminated list, e.g. 'A;C;' when A
                                    // and C fail.
                                    failOrderCode = failOrderCode + orderCodes[i].Replace("\r\n", "") + ";";
                                }
                                // Progress reports the total code count, how many have been
                                // processed so far and how many succeeded.
                                FireProgressChanged(0, orderCodes.Length, i + 1, successCount, "已下载" + (i + 1) + "个订单。");
                            }
                        }
                    }
                    else
                    {
                        // No separator inside the text means one code: the total is set to 1 and
                        // the success count to 1 or 0.
                        isOk = false;
                        if (!string.IsNullOrEmpty(_sysShop.Appkey))
                        {
                            isOk = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim(), orderConditionEntity.mallMaskId, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty, orderConditionEntity.IsSortProperty);
                        }
                        message.TotalResults = 1L;
                        if (isOk)
                        {
                            message.SuceesTotal = 1L;
                        }
                        else
                        {
                            message.SuceesTotal = 0L;
                            failOrderCode = orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim();
                        }
                        FireProgressChanged(0, 1, 1, (int)message.SuceesTotal, "已下载1个订单");
                    }
                    message.IsOk = true;
                }
                catch (Exception e)
                {
                    message.IsOk = false;
                    message.ErrorMessage = e.Message;
                    Renrafen.CommonUtil.Log.WriteLog(e.Message);
                }
                // Runs even when failOrderCode is empty, so a run with no failures writes an empty
                // value.
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDFailCode", "PDDCode", failOrderCode);
            }
            return message;
        }

        /// <summary>
        /// Fetches one order by code and saves it. The shop is looked up on each call, and the
        /// request JSON is built by concatenation from the mall id and the trimmed code. Returns
        /// true only when the reply carried an order and the save ran. A missing reply, an error
        /// reply or an exception returns false and is logged.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, string mallMaskId, int shopId, bool isCover, bool isSort)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop _shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            OBLALIA.Request.fds.FdsOrderGetRequest request = new OBLALIA.Request.fds.FdsOrderGetRequest();
            request.param_fds_order_get_request = "{\"mall_mask_id\":\"" + mallMaskId + "\",\"order_mask_sn\":\"" + code.Replace("\r\n", "").Trim() + "\"}";
            try
            {
                OBLALIA.Response.fds.FdsOrderGetResponse response = SetWaitDown(request, shopId, 1) as OBLALIA.Response.fds.FdsOrderGetResponse;
                if (response == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code);
                    return false;
                }
                if (response.Response != null)
                {
                    OBLALIA.Response.fds.fdsOrder order = response.Response;
                    if (order == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code);
                        return false;
                    }
                    _downloadOfPDDDetailDao.SaveOrderDetail(order, _shop, isCover, isSort, _sortingDT);
                    // SMS errors are only logged and do not change the result.
                    try
                    {
                        SendSmsMessage(order, _shop.Id);
                    }
                    catch (Exception e)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(e);
                    }
                }
                else if (response.errorResponse != null)
                {
                    if (!string.IsNullOrEmpty(response.errorResponse.error_msg))
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code + ",原因：" + response.errorResponse.error_msg);
                        // This error text also sets the run-wide stop flag.
                        if (response.errorResponse.error_msg.Contains("授权取消或失败"))
                        {
                            _isStopDown = true;
                        }
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code);
                    }
                    return false;
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("订单下载失败,订单编号:" + code);
                    return false;
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts save threads for the batch and waits for all of them. If a batch of 100 or more
        /// orders finished in under five seconds and the finish flag is false, it sleeps until five
        /// seconds after the batch began. Example: 100 orders done in 3.2 s give floor 3 / 5 = 0,
        /// raised to 1, so it sleeps about 1.8 s.
        /// </summary>
        private DownloadMessage SaveOrderDetaileByCreate1(OrderConditionEntity orderConditionEntity, IList<OBLALIA.Response.fds.fdsOrder> orderCodeList)
        {
            DownloadMessage _dowMessage = new DownloadMessage();
            DateTime beginTime = DateTime.Now;
            StartSave(orderCodeList, ref _dowMessage);
            bool isZero = true;
            if (orderCodeList.Count < 100)
            {
                isZero = false;
            }
            // The wait covers every handle in _waits, including ones from earlier batches of the
            // run that are already set.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            DateTime endTime = DateTime.Now;
            TimeSpan span = endTime - beginTime;
            double timeSpan = span.TotalSeconds;
            int addTime = DataConvert.ToInt(Math.Floor(timeSpan)) / 5;
            if ((timeSpan < 5.0) && !_requestFinish)
            {
                if (isZero)
                {
                    addTime++;
                    DateTime sleepTime = beginTime.AddSeconds(addTime * 5);
                    TimeSpan sleepSpan = sleepTime - endTime;
                    Thread.Sleep(sleepSpan);
                }
            }
            return _dowMessage;
        }

        /// <summary>
        /// Splits a batch across up to five save threads and adds each thread's share to
        /// message.TotalResults. Above 20 orders, they are dealt out by index modulo 5, so 23
        /// orders give 5, 5, 5, 4 and 4; 20 or fewer go to a single thread. Each thread gets its
        /// own wait handle in _waits and an entry in _threadList.
        /// </summary>
        private void StartSave(IList<OBLALIA.Response.fds.fdsOrder> orderList, ref DownloadMessage message)
        {
            message.IsOk = true;
            if ((orderList != null) && (orderList.Count > 0))
            {
                IList<OBLALIA.Response.fds.fdsOrder> orderCodes1 = new List<OBLALIA.Response.fds.fdsOrder>();
                IList<OBLALIA.Response.fds.fdsOrder> orderCodes2 = new List<OBLALIA.Response.fds.fdsOrder>();
                IList<OBLALIA.Response.fds.fdsOrder> orderCodes3 = new List<OBLALIA.Response.fds.fdsOrder>();
                IList<OBLALIA.Response.fds.fdsOrder> orderCodes4 = new List<OBLALIA.Response.fds.fdsOrder>();
                IList<OBLALIA.Response.fds.fdsOrder> orderCodes5 = new List<OBLALIA.Response.fds.fdsOrder>();
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if ((i % 5) == 0)
                        {
                            orderCodes1.Add(orderList[i]);
                        }
                        else if ((i % 5) == 1)
                        {
                            orderCodes2.Add(orderList[i]);
                        }
                        else if ((i % 5) == 2)
                        {
                            orderCodes3.Add(orderList[i]);
                        }
                        else if ((i % 5) == 3)
                        {
                            orderCodes4.Add(orderList[i]);
                        }
                        else
                        {
                            orderCodes5.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    orderCodes1 = orderList;
                }
                if ((orderCodes1 != null) && (orderCodes1.Count > 0))
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>> dicOrders1 = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>>();
                    EventWaitHandle h1 = new ManualResetEvent(false);
                    _waits.Add(h1);
                    Thread th1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    th1.IsBackground = true;
                    dicOrders1.Add(h1, orderCodes1);
                    th1.Start(dicOrders1);
                    if (!_threadList.ContainsKey(th1.ManagedThreadId))
                    {
                        _threadList.Add(th1.ManagedThreadId, th1);
                    }
                    message.TotalResults += orderCodes1.Count;
                }
                if ((orderCodes2 != null) && (orderCodes2.Count > 0))
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>> dicOrders2 = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>>();
                    EventWaitHandle h2 = new ManualResetEvent(false);
                    _waits.Add(h2);
                    Thread th2 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    th2.IsBackground = true;
                    dicOrders2.Add(h2, orderCodes2);
                    th2.Start(dicOrders2);
                    if (!_threadList.ContainsKey(th2.ManagedThreadId))
                    {
                        _threadList.Add(th2.ManagedThreadId, th2);
                    }
                    message.TotalResults += orderCodes2.Count;
                }
                if ((orderCodes3 != null) && (orderCodes3.Count > 0))
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>> dicOrders3 = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>>();
                    EventWaitHandle h3 = new ManualResetEvent(false);
                    _waits.Add(h3);
                    Thread th3 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    th3.IsBackground = true;
                    dicOrders3.Add(h3, orderCodes3);
                    th3.Start(dicOrders3);
                    if (!_threadList.ContainsKey(th3.ManagedThreadId))
                    {
                        _threadList.Add(th3.ManagedThreadId, th3);
                    }
                    message.TotalResults += orderCodes3.Count;
                }
                if ((orderCodes4 != null) && (orderCodes4.Count > 0))
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>> dicOrders4 = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>>();
                    EventWaitHandle h4 = new ManualResetEvent(false);
                    _waits.Add(h4);
                    Thread th4 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    th4.IsBackground = true;
                    dicOrders4.Add(h4, orderCodes4);
                    th4.Start(dicOrders4);
                    if (!_threadList.ContainsKey(th4.ManagedThreadId))
                    {
                        _threadList.Add(th4.ManagedThreadId, th4);
                    }
                    message.TotalResults += orderCodes4.Count;
                }
                if ((orderCodes5 != null) && (orderCodes5.Count > 0))
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>> dicOrders5 = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.fds.fdsOrder>>();
                    EventWaitHandle h5 = new ManualResetEvent(false);
                    _waits.Add(h5);
                    Thread th5 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    th5.IsBackground = true;
                    dicOrders5.Add(h5, orderCodes5);
                    th5.Start(dicOrders5);
                    if (!_threadList.ContainsKey(th5.ManagedThreadId))
                    {
                        _threadList.Add(th5.ManagedThreadId, th5);
                    }
                    message.TotalResults += orderCodes5.Count;
                }
            }
            else
            {
                // An empty or null batch reports zero results and starts no thread.
                message.TotalResults = 0L;
            }
        }

        /// <summary>
        /// Save worker: waits for a semaphore slot, then fetches and saves each order of its share
        /// through SaveOrderDetailByCode. It counts attempts and failures under _lockobj and
        /// reports progress. Its finally block unregisters the thread, frees the slot, sets its
        /// handle and ends the thread.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // As in GetIncrementMessage, an abort during the wait sets this worker's handles
                // and is re-raised at the end of the catch block.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<string>> _dicEwhorder = (Dictionary<EventWaitHandle, IList<string>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<string>> item in _dicEwhorder)
            {
                IList<string> oList = item.Value;
                try
                {
                    IList<OBLALIA.Response.fds.fdsOrder> orderList = oList as IList<OBLALIA.Response.fds.fdsOrder>;
                    foreach (OBLALIA.Response.fds.fdsOrder orderCode in orderList)
                    {
                        // _stopThread is true while running. Stop sets it to false, and remaining
                        // save threads then end themselves here.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (orderCode != null)
                        {
                            bool isOk = false;
                            // The stop flag ends this share at the next order.
                            if (_isStopDown)
                            {
                                break;
                            }
                            // Without an Appkey, no request is made and the order counts as
                            // failed.
                            if (!string.IsNullOrEmpty(_sysShop.Appkey))
                            {
                                isOk = SaveOrderDetailByCode(orderCode.orderMaskSn, orderCode.mallMaskId, _sysShop.Id, _isCover, _isSort);
                            }
                            lock (_lockobj)
                            {
                                _currentNum++;
                                if (!isOk)
                                {
                                    _falseNum++;
                                }
                                try
                                {
                                    // Progress carries the page and page size set by the caller,
                                    // plus the attempted and successful counts.
                                    FireProgressChanged(_page, _pageSize, _currentNum, _currentNum - _falseNum, "已下载" + _currentNum + "个订单");
                                }
                                catch (Exception e)
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("更新进度条信息出错，原因：" + e);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + e.ToString());
                }
                finally
                {
                    // Same cleanup order as GetIncrementMessage: unregister, release the slot, set
                    // the handle, then end the thread.
                    _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// ToUniversalTime shifts Local and Unspecified values to UTC and leaves Utc values
        /// unchanged.
        /// </summary>
        private string ConvertDateTimeInt(DateTime time)
        {
            // Gives milliseconds since 1970-01-01 UTC, with the time converted to UTC. Example: one
            // second after that origin gives "1000".
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((time.ToUniversalTime() - origin).TotalMilliseconds).ToString();
        }

        /// <summary>
        /// Blocks until every handle in the list is set. WaitHandle.WaitAll accepts at most 64
        /// handles, so larger lists are waited on in chunks of 64 plus a remainder: 150 handles
        /// give chunks of 64, 64 and 22. Callers pass at least one handle, since WaitAll rejects an
        /// empty array.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> waitDics = new Dictionary<int, List<EventWaitHandle>>();
            if ((waits.Count / 64) > 0)
            {
                int length1 = waits.Count / 64;
                int length2 = 0;
                for (int i = 0; i < length1; i++)
                {
                    List<EventWaitHandle> entities = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = i * 64; j < ((i + 1) * 64); j++)
                    {
                        entities.Add(waits[j]);
                        count++;
                    }
                    waitDics.Add(i, entities);
                }
                if ((waits.Count % 64) > 0)
                {
                    length2 = waits.Count - (length1 * 64);
                }
                if (length2 > 0)
                {
                    List<EventWaitHandle> entities = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = 0; j < length2; j++)
                    {
                        entities.Add(waits[(length1 * 64) + j]);
                        count++;
                    }
                    // The remainder chunk is keyed length1 + 1; the keys only need to be distinct.
                    waitDics.Add(length1 + 1, entities);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> item in waitDics)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// Sets the stop flag so save workers end at their next order, then aborts each thread
        /// still registered. The keys are copied first because workers remove their own entries as
        /// they finish.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                List<int> list = new List<int>(_threadList.Keys);
                for (int i = 0; i < list.Count; i++)
                {
                    if (_threadList[list[i]].IsAlive || (_threadList[list[i]] != null))
                    {
                        _threadList[list[i]].Abort();
                    }
                }
            }
            catch
            {
                _stopThread = false;
            }
        }

        public string ToolCode { get; set; }

        /// <summary>
        /// Raises ProgressChanged only when a handler is attached, on whatever thread calls this
        /// method.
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
        /// Sends the new progress bar maximum, e.g. 100 for the range path or the page size for a
        /// save batch.
        /// </summary>
        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }

        private void RefreshToken(int shopId)
        {
            string result = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            bool isOk;
            if (string.IsNullOrEmpty(result) || ((Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(result)).Days > 1))
            {
                isOk = Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (isOk)
                {
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime));
                }
                Renrafen.CommonUtil.Log.WriteLog("淘宝刷新接口：" + isOk);
            }
        }

        private void SendSmsMessage(OBLALIA.Response.fds.fdsOrder order, int shopId)
        {
        }

        private bool CheckColor(string strColor)
        {
            bool result = false;
            string[] colorCode = new string[26];
            colorCode[0] = "白";
            colorCode[1] = "灰";
            colorCode[2] = "银";
            colorCode[3] = "黑";
            colorCode[4] = "红";
            colorCode[5] = "藕";
            colorCode[6] = "卡其";
            colorCode[7] = "姜";
            colorCode[8] = "黄";
            colorCode[9] = "杏";
            colorCode[10] = "桔";
            colorCode[11] = "金";
            colorCode[12] = "香槟";
            colorCode[13] = "绿";
            colorCode[14] = "青";
            colorCode[15] = "蓝";
            colorCode[16] = "藏青";
            colorCode[17] = "紫";
            colorCode[18] = "咖啡";
            colorCode[19] = "巧克力";
            colorCode[20] = "栗";
            colorCode[21] = "棕";
            colorCode[22] = "褐";
            colorCode[23] = "驼";
            colorCode[24] = "花";
            colorCode[25] = "透明";
            string[] ss = colorCode;
            for (int i = 0; i < ss.Length; i++)
            {
                if (strColor.Contains(ss[i]))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }
}
