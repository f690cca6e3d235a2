/*
 * Downloads Zhe800 orders for one shop and saves each one through the DAO. Orders are chosen
 * either by explicit order numbers or by a creation-time or update-time window, optionally
 * filtered by order states. Download resets the per-run state and picks one of the three modes.
 * The time-window modes page through the order list API 50 orders at a time and hand each page to
 * up to five background threads, which save orders concurrently under a semaphore. Each worker
 * signals a ManualResetEvent kept in _waits, and Download blocks on all of them before firing
 * DownloadEnded. GetOrderTotalResults uses the same filters to estimate how many orders to expect,
 * and Stop interrupts a running download.
 */
using jalrero.DbEntity;
using jalrero.Zhe800OrderPrint.Common;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity.Enum;
using jalrero.Zhe800OrderPrint.DbEntity.ViewEntity;
using jalrero.Zhe800OrderPrint.IDao;
using jalrero.Zhe800OrderPrint.IService;
using JalreroCommon;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zhe800Sdk.Request.Order;
using Zhe800Sdk.Response.Order;

namespace jalrero.Zhe800OrderPrint.Service
{
    /// <summary>
    /// Serves as the download service for one tool instance; the worker threads it starts share its
    /// instance fields, so one Download call should finish before the next begins on the same
    /// object.
    /// </summary>
    public class DownloadOfZhe800OrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Performs every order save, both synchronously in the by-code path and concurrently from
        /// the worker threads in SaveOrder.
        /// </summary>
        private IDownloadOfZhe800DetailDao _downloadOfZhe800DetailDao;

        /// <summary>
        /// Holds the result of the current run; Download replaces it at the start of each call and
        /// returns it at the end.
        /// </summary>
        DownloadMessage _message = new DownloadMessage();

        /// <summary>
        /// Holds the shop captured by the create and update modes before any worker starts;
        /// SaveOrder reads it on every worker thread instead of receiving it as an argument.
        /// </summary>
        private Sys_shop _sysShop;

        /// <summary>
        /// Holds the cover flag captured alongside _sysShop for the worker threads; it is passed
        /// through to SaveOrderDetail to decide whether receiving information is overwritten.
        /// </summary>
        private bool _isCover;

        /// <summary>
        /// 当前保存的订单下载数量
        /// </summary>
        private int _currentNum = 0;

        /// <summary>
        /// 总记录数量
        /// </summary>
        static int _tatolCount = 0;

        /// <summary>
        /// 停止线程
        /// </summary>
        bool _stopThread = true;

        /// <summary>
        /// Is static, so one lock serializes _currentNum increments and progress events across
        /// every worker thread of every instance.
        /// </summary>
        private static readonly object _lockobj = new object();


        //定义信号
        Semaphore semaphore = new Semaphore(5, 5);


        /// <summary>
        /// Maps ManagedThreadId to each worker thread started in the current run so Stop can abort
        /// them; being static, it is shared by all instances and is replaced at the start of each
        /// Download.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// Collects one ManualResetEvent per worker thread; StartSave adds to it while pages are
        /// still being fetched, and Download waits on the whole list once the mode method returns.
        /// </summary>
        private List<EventWaitHandle> _waits = new List<EventWaitHandle>();


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="DownloadOfIxvonexOrderDetailDao"></param>
        public DownloadOfZhe800OrderDetailService(IDownloadOfZhe800DetailDao DownloadOfIxvonexOrderDetailDao)
        {
            // Keeps the DAO for direct use by this service before the base class receives it.
            _downloadOfZhe800DetailDao = DownloadOfIxvonexOrderDetailDao;
            // Registers the same DAO with the base service class.
            base.RegisterDao(_downloadOfZhe800DetailDao);
        }

        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="orderConditionEntity">查询条件实体</param>
        /// <returns>返回下载消息</returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Sizes the worker semaphore from the core count, e.g. 4 cores give 4*2+2 = 10
            // concurrent savers; a single core gives 4, which is not above 5, so the default limit
            // of 5 stays.
            int proCount = Environment.ProcessorCount * 2 +2;
            if (proCount > 5)
            {
                // Replaces the semaphore before any worker exists, so no thread can be holding a
                // slot of the old one.
                semaphore = new Semaphore(proCount, proCount);
            }
            // Resets every piece of per-run state, because workers from the previous call
            // incremented _currentNum and filled _waits and _threadList; setting _stopThread to
            // true clears an earlier Stop.
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // Order-number search wins over the time filters; otherwise CreateOrUpdate must match
            // the Create enum name exactly, and any other value falls through to the update-time
            // mode.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {
                _message = SaveOrderDetailByCreate(orderConditionEntity);
            }
            else
            {
                _message = SaveOrderDetailByUpdate(orderConditionEntity);
            }

            // Only the create and update modes add handles, so the by-code mode, which saves
            // synchronously, skips the wait entirely.
            if (_waits.Count > 0)
            {
                // Blocks until every worker has signalled its handle, so DownloadEnded fires only
                // after all saves on background threads have finished or failed.
                WaitAllThreadListClose(_waits);
            }
            if (_message.IsOk)
            {
                // Reports TotalResults as the success count; in the time-window modes this is the
                // number of orders fetched from the API, while individual save failures are only
                // logged by SaveOrder.
                this.FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
            }
            else
            {
                this.FireDownloadEnded(0, 0);
            }
            return _message;
        }



        /// <summary>
        /// 集合
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // Splits the handles into groups of 64, because WaitHandle.WaitAll accepts at most 64
            // handles per call.
            Dictionary<int, List<EventWaitHandle>> allWaitTarget = new Dictionary<int, List<EventWaitHandle>>();
            // A list of exactly 64 handles already takes this branch: 64/64 = 1 full group with no
            // remainder.
            if (waits.Count / 64 > 0)
            {
                //等分集合
                int intModValue = waits.Count / 64;
                int intModValueCount = 0;
                // Fills full groups keyed 0..intModValue-1; e.g. 150 handles give intModValue 2,
                // so group 0 holds indexes 0–63 and group 1 holds indexes 64–127.
                for (int j = 0; j < intModValue; j++)
                {
                    List<EventWaitHandle> tempTarget = new List<EventWaitHandle>();
                    int tcount = 0;
                    for (int i = j * 64; i < (j + 1) * 64; i++)
                    {
                        tempTarget.Add(waits[i]);
                        tcount++;
                    }
                    //保存遍历等分AutoResetEvent
                    allWaitTarget.Add(j, tempTarget);
                }
                #region 保存余量AutoResetEvent

                // For 150 handles the remainder is 150 - 2*64 = 22, covering indexes 128–149.
                if (waits.Count % 64 > 0)
                {
                    intModValueCount = waits.Count - intModValue * 64;
                }
                if (intModValueCount > 0)
                {
                    List<EventWaitHandle> residueTarget = new List<EventWaitHandle>();
                    int tcount = 0;
                    //余量的用线程集合
                    for (int i = 0; i < intModValueCount; i++)
                    {
                        residueTarget.Add(waits[intModValue * 64 + i]);
                        tcount++;
                    }
                    //保存遍历余量的AutoResetEvent
                    allWaitTarget.Add(intModValue + 1, residueTarget);
                }

                #endregion

                // Waits on the groups one after another; the method returns only once every handle
                // in every group has been set, in whatever order the threads finish.
                foreach (KeyValuePair<int, List<EventWaitHandle>> dic in allWaitTarget)
                {
                    if (dic.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(dic.Value.ToArray());
                    }
                }
            }
            else
            {
                //等待线程执行完成
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        #region  根据订单编号进行下载

        /// <summary>
        /// 根据订单编号下载
        /// </summary>
        /// <param name="orderConditionEntity">查询条件实体</param>
        /// <returns>返回下载消息</returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Collects the failed codes, each followed by ';', so the list can be stored in user
            // config after the loop.
            string errorCodes = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int successCount = 0;
            int errorCount = 0;
            // An empty or null OrderCodes returns a default message without calling the API or
            // touching the config.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Treats the input as a list only when a ';' remains after trimming outer
                    // separators; e.g. "1001;1002;" becomes "1001;1002" and yields two codes,
                    // while "1001;" is handled as a single code.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        var orderCode2 = orderConditionEntity.OrderCodes.Trim(';');
                        string[] array = orderCode2.Split(';');
                        for (int i = 0; i < array.Length; i++)
                        {
                            // Strips CR/LF pairs left by multi-line input from each code before
                            // converting it to a number.
                            bool isOk = SaveOrderDetailByCode(array[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (isOk)
                            {
                                successCount++;
                            }
                            else
                            {
                                errorCount++;
                                errorCodes = errorCodes + array[i].Replace("\r\n", "") + ";";
                            }
                            // Reports progress after every code, passing the 1-based position as
                            // the downloaded count and the running success count as the success
                            // count.
                            this.FireProgressChanged(i + 1, successCount, "已下载" + (i + 1) + "个订单。");
                        }
                        // Counts only the codes whose fetch and save both succeeded; failures
                        // appear only in errorCodes.
                        message.TotalResults = successCount;
                    }
                    else
                    {
                        // Trims separators, line breaks and spaces from both ends so a pasted
                        // single code still parses.
                        bool isOk = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (isOk)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // Records the untrimmed input as the failed code, unlike the list
                            // branch, which records each cleaned code.
                            errorCodes = orderConditionEntity.OrderCodes;
                        }
                        this.FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    // IsOk means no exception escaped the loop; individual order failures still
                    // leave it true.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // Saves the failed-code list, possibly empty, to user config even when an
                // exception occurred, overwriting the previous run's value.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSFailCode", "MLSaCode", errorCodes);
            }
            return message;
        }

        /// <summary>
        /// 根据订单编号下载保存
        /// </summary>
        /// <param name="code">订单编号</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="isCover">是否覆盖收货信息</param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Looks up the shop on every call, so a list of N codes performs N shop lookups.
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            OrderDetailGetRequest request = new OrderDetailGetRequest();
            // Converts the code with DataConvert.ToLong, so the code must be numeric to request a
            // real order id.
            request.OrderId = DataConvert.ToLong(code);

            try
            {
                // Fetches one order's full detail synchronously; a null response counts as a
                // failure without logging.
                OrderDetailGetResponse response = ToolServer.Zhe800.Order.OrderDetailGet(request, shopId);
                if (response == null)
                {
                    return false;
                }
                // Saves on the calling thread, so the by-code mode needs no semaphore or wait
                // handles.
                _downloadOfZhe800DetailDao.SaveOrderDetail(response, sysShop, isCover);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                // Exceptions from the API call or from saving are logged and reported only as
                // false, letting the caller continue with the next code.
                return false;
            }
            return true;
        }
        #endregion

        #region 根据创建时间下载

        /// <summary>
        /// 根据创建时间下载订单
        /// </summary>
        /// <param name="orderConditionEntity">筛选条件实体</param>
        /// <returns>返回下载消息</returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            // Sets the shared fields before any page is fetched, because the worker threads
            // started in StartSave read _sysShop and _isCover when they save orders.
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;

            // 获取订单的 request
            OrderListGetRequest request = new OrderListGetRequest();
            // Fixes 50 orders per page; SaveOrderDetail divides the total by this value to get the
            // page count.
            request.PerPage = 50;
            request.SortRule = "0";

            try
            {
                // Uses the time reported by ToolServer.Taobao as "now" for the three-month limit,
                // not the local clock.
                DateTime currentDateTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                DateTime saveEndTime = endTime;
                //截取三个月时间
                if (startTime < currentDateTime.AddMonths(-3))
                {
                    startTime = Convert.ToDateTime(currentDateTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                request.StartTime = startTime;
                request.EndTime = saveEndTime;

                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Several states separated by ';' each run a full paged download with the same
                    // request object, all accumulating into one message.
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        var state2 = orderConditionEntity.State.Trim(';');
                        string[] arr = state2.Split(';');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            request.OrderState = OrderStateGetter.GetOrderStateByState(arr[i]);
                            // SaveOrderDetail resets Page to 1 for each state, so reusing the
                            // request is fine; the loop stops at the first state whose list
                            // request fails.
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.OrderState = OrderStateGetter.GetOrderStateByState(orderConditionEntity.State.TrimEnd(';'));
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    // An empty state filter sends OrderState 0 in a single pass.
                    request.OrderState = 0;
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a later state, discards the accumulated total
                // and marks the whole run as failed.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 根据创建时间保存订单
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="request">请求</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="isCover">是否覆盖收货信息</param>
        private void SaveOrderDetail(DownloadMessage message, OrderListGetRequest request, int shopId, bool isCover)
        {
            string NotSaveSuccessInfo = string.Empty;
            // 循环调用 API
            request.Page = 1;
            // Fetches page 1 first only to read TotalNum; the paging loop below requests page 1
            // again.
            OrderListGetResponse response = ToolServer.Zhe800.Order.OrderListGet(request, shopId);
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            // A null first response fails this pass without touching TotalResults, so totals from
            // earlier states survive.
            if (response == null)
            {
                message.IsOk = false;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }

            IList<OrderDetailGetResponse> orderList;
            if (response.ListInfo == null)
            {
                // A null ListInfo is treated as an empty list, and the raw response body is kept
                // as the error text while IsOk stays true.
                orderList = new List<OrderDetailGetResponse>();
                message.ErrorMessage = response.Body;
            }
            else
            {
                orderList = response.ListInfo;
            }
            if (orderList != null && orderList.Count > 0)
            {
                message.IsOk = true;
                int totalCount = 0;
                //获取最大页数
                totalCount = DataConvert.ToInt(response.TotalNum);
                // Computes the page count by ceiling division; e.g. TotalNum 123 with PerPage 50
                // gives ceil(2.46) = 3 pages, and TotalNum 0 gives 0 pages.
                long maxPage = DataConvert.ToLong(Math.Ceiling(DataConvert.ToDecimal(totalCount) / request.PerPage));
               
                // Checks _stopThread before every page, so Stop halts fetching after the current
                // page; pages already handed to workers keep saving unless aborted.
                for (int i = 1; i <= maxPage && _stopThread; i++)
                {
                    int tempSuccessCount = 0;
                    request.Page = i;
                    // 调用 api 获取订单列表
                    response = ToolServer.Zhe800.Order.OrderListGet(request, shopId);
                    if (response == null)
                    {
                        Log.WriteLog("OrderListGetResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderListGetResponse请求失败";
                        // A failed page sets TotalResults to 0 and ends this pass, and the state
                        // loop in the caller then stops as well.
                        break;
                    }
                    else
                    {
                        if (response.ListInfo != null)
                        {
                            int totalRecords = response.ListInfo.Count;
                            // Returns as soon as the worker threads are started, so fetching the
                            // next page overlaps with saving this one; completion is awaited later
                            // in Download.
                            StartSave(response.ListInfo);                   
                            // Adds the page's order count, since tempSuccessCount stays 0; e.g.
                            // pages of 50, 50 and 23 make a total of 123.
                            message.TotalResults += DataConvert.ToInt(response.ListInfo.Count) - tempSuccessCount;
                        }
                        else
                        {
                            Log.WriteLog("获取订单列表第" + (i - 1) + "页出错");
                        }
                    }
                }

                ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSFailCode", "MLSCode", NotSaveSuccessInfo);
            }
            else
            {
                // An empty first page counts as success with nothing to save.
                message.IsOk = true;
            }

        }

        /// <summary>
        /// Splits one page of orders across up to five background threads, each running SaveOrder
        /// on its own slice and each signalling its own handle in _waits.
        /// </summary>
        private void StartSave(IList<OrderDetailGetResponse> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                IList<OrderDetailGetResponse> target1 = new List<OrderDetailGetResponse>();
                IList<OrderDetailGetResponse> target2 = new List<OrderDetailGetResponse>();
                IList<OrderDetailGetResponse> target3 = new List<OrderDetailGetResponse>();
                IList<OrderDetailGetResponse> target4 = new List<OrderDetailGetResponse>();
                IList<OrderDetailGetResponse> target5 = new List<OrderDetailGetResponse>();
                // Only pages with more than 20 orders are split: index i goes to list (i % 5) + 1.
                // For example, 50 orders make five lists of 10, and index 7 lands in target3; 20
                // or fewer orders all go to one thread.
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            target1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            target2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            target3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            target4.Add(orderList[i]);
                        }
                        else
                        {
                            target5.Add(orderList[i]);

                        }
                    }
                }
                else
                {
                    // Reuses the page list itself for the single thread instead of copying it.
                    target1 = orderList;
                }
                if (target1 != null && target1.Count > 0)
                {
                    // Packs the handle and its orders into a one-entry dictionary, which is the
                    // single object ParameterizedThreadStart can pass to SaveOrder.
                    Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>>();
                    ManualResetEvent handle = new ManualResetEvent(false);
                    // Adds the handle before the thread starts, so Download's wait always includes
                    // it even if the thread finishes immediately.
                    this._waits.Add(handle);
                    Thread thSave = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive if the application exits
                    // mid-download.
                    thSave.IsBackground = true;
                    dicEwhOrders.Add(handle, target1);
                    thSave.Start(dicEwhOrders);
                    // Registers the thread by managed id so Stop can find and abort it.
                    if (!_threadList.ContainsKey(thSave.ManagedThreadId))
                    {
                        _threadList.Add(thSave.ManagedThreadId, thSave);
                    }
                }
                if (target2 != null && target2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>>();
                    ManualResetEvent handle = new ManualResetEvent(false);
                    this._waits.Add(handle);
                    Thread thSave = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thSave.IsBackground = true;
                    dicEwhOrders.Add(handle, target2);
                    thSave.Start(dicEwhOrders);
                    if (!_threadList.ContainsKey(thSave.ManagedThreadId))
                    {
                        _threadList.Add(thSave.ManagedThreadId, thSave);
                    }
                }
                if (target3 != null && target3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>>();
                    ManualResetEvent handle = new ManualResetEvent(false);
                    this._waits.Add(handle);
                    Thread thSave = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thSave.IsBackground = true;
                    dicEwhOrders.Add(handle, target3);
                    thSave.Start(dicEwhOrders);
                    if (!_threadList.ContainsKey(thSave.ManagedThreadId))
                    {
                        _threadList.Add(thSave.ManagedThreadId, thSave);
                    }
                }
                if (target4 != null && target4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>>();
                    ManualResetEvent handle = new ManualResetEvent(false);
                    this._waits.Add(handle);
                    Thread thSave = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thSave.IsBackground = true;
                    dicEwhOrders.Add(handle, target4);
                    thSave.Start(dicEwhOrders);
                    if (!_threadList.ContainsKey(thSave.ManagedThreadId))
                    {
                        _threadList.Add(thSave.ManagedThreadId, thSave);
                    }
                }
                if (target5 != null && target5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>>();
                    ManualResetEvent handle = new ManualResetEvent(false);
                    this._waits.Add(handle);
                    Thread thSave = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thSave.IsBackground = true;
                    dicEwhOrders.Add(handle, target5);
                    thSave.Start(dicEwhOrders);
                    if (!_threadList.ContainsKey(thSave.ManagedThreadId))
                    {
                        _threadList.Add(thSave.ManagedThreadId, thSave);
                    }
                }
                
            }
        }

        /// <summary>
        /// Runs on a worker thread: it waits for a semaphore slot, saves each order in its slice,
        /// counts successes and raises progress, then releases the slot and sets its handle so
        /// Download's wait can complete.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            //获取信号量
            try
            {
                // Limits how many workers save at once to the semaphore's count; extra threads
                // block here until a running worker releases its slot.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting for a slot, it sets its handles so
                // WaitAllThreadListClose is not left waiting on a thread that will never signal.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>> dicOrder = (Dictionary<EventWaitHandle, IList<OrderDetailGetResponse>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<OrderDetailGetResponse>> dicItem in dicOrder)
            {
                var orders = dicItem.Value;
                try
                {
                    foreach (OrderDetailGetResponse orderDetail in orders)
                    {
                        // Exits the thread when Stop has set _stopThread to false; the finally
                        // block still releases the slot and sets the handle.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (orderDetail != null)
                        {
                            try
                            {
                                // Saves with the shop and cover flag captured on the instance
                                // before the workers started.
                                _downloadOfZhe800DetailDao.SaveOrderDetail(orderDetail, _sysShop, _isCover);
                            }
                            catch (Exception saveEx)
                            {
                                Log.WriteLog("保存订单失败,原因：" + saveEx.ToString());
                                // A failed order is logged and skipped without counting, so later
                                // orders in the slice are still saved.
                                continue;
                            }

                            // Increments and reports under the shared lock so concurrent workers
                            // produce strictly increasing progress numbers; downloaded and success
                            // counts are passed the same value.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                this.FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    //释放信号量
                    semaphore.Release();
                    // Signalling in the finally block makes the handle set even when the loop
                    // threw, so the wait in Download always returns.
                    dicItem.Key.Set();
                    // Ends the worker thread after signalling; the dictionary has only one entry,
                    // so no later entries are skipped.
                    Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion

        #region 根据更新时间进行下载

        /// <summary>
        /// 根据修改时间下载订单
        /// </summary>
        ///<param name="orderConditionEntity">查询条件实体</param>
        /// <returns>返回下载消息</returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            // Sets the fields read by the worker threads before any page is fetched, as in the
            // create mode.
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;

            // 获取订单的 request
            OrderListGetRequest request = new OrderListGetRequest();
            request.PerPage = 50; //查询订单数量
            // Sort rule "10" orders results by update time in descending order, while the create
            // mode sends "0".
            request.SortRule = "10"; //修改时间倒叙

            try
            {
                DateTime currentDateTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                DateTime saveEndTime = endTime;
                string currentEndTimeSecond = string.Empty;
                //截取三个月时间
                if (startTime < currentDateTime.AddMonths(-3))
                {
                    // Applies the same three-month clamp as the create mode, but to the
                    // update-time window.
                    startTime = Convert.ToDateTime(currentDateTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                // Filters on UpstartTime and UpendTime instead of StartTime and EndTime; otherwise
                // the state handling and paging match the create mode.
                request.UpstartTime = startTime;
                request.UpendTime = saveEndTime;
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        var state2 = orderConditionEntity.State.Trim(';');
                        string[] arr = state2.Split(';');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            request.OrderState = OrderStateGetter.GetOrderStateByState(arr[i]);
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.OrderState = OrderStateGetter.GetOrderStateByState(orderConditionEntity.State.TrimEnd(';'));
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    request.OrderState = 0;
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
                // Records the requested end time per shop as the last update-time download point;
                // it is written whenever no exception occurs, even if a page request failed, and
                // before the worker threads have finished saving.
                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), saveEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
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
        #endregion

        /// <summary>
        /// 终止下载
        /// </summary>
        public void Stop()
        {
            // Stops the page loops and tells running workers to exit after their current order;
            // the flag stays false until the next Download resets it.
            _stopThread = false;
            try
            {
                //获取所有线程id列表,遍历
                List<int> key = new List<int>(_threadList.Keys);
                for (int i = 0; i < key.Count; i++)
                {
                    //结束线程
                    if (_threadList[key[i]].IsAlive || _threadList[key[i]] != null)
                    {
                        _threadList[key[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception raised while aborting is swallowed, leaving the stop flag cleared.
                _stopThread = false;
            }

        }




        /// <summary>
        /// 获取订单总记录数
        /// </summary>
        /// <param name="orderConditionEntity">查询条件</param>
        /// <returns>返回总记录</returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Resets the static count before each estimate; the by-code mode returns without
            // setting it, so it stays 0 there.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {
                var message1 = GetOrderTotalResultsByCreate(orderConditionEntity);
                _tatolCount = DataConvert.ToInt(message1.TotalResults);
                return message1;
            }
            else
            {
                var message2 = GetOrderTotalResultsByUpdate(orderConditionEntity);
                _tatolCount = DataConvert.ToInt(message2.TotalResults);
                return message2;
            }
        }

        /// <summary>
        /// 根据订单编号获取总记录
        /// </summary>
        /// <param name="orderConditionEntity">查询条件</param>
        /// <returns>返回总记录</returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // Counts codes without calling the API; e.g. "1;2;3;" trims to "1;2;3" and gives
                // 3, while any input without an inner ';' counts as 1.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    var orderCode = orderConditionEntity.OrderCodes.Trim(';');
                    string[] array = orderCode.Split(';');
                    message.TotalResults = array.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }
        /// <summary>
        /// 根据创建时间获取总记录
        /// </summary>
        /// <param name="orderConditionEntity">查询条件</param>
        /// <returns>返回总记录</returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            // 获取订单的 request
            OrderListGetRequest request = new OrderListGetRequest();
            // Requests only the first page, since the list response's TotalNum already gives the
            // full count.
            request.Page = 1;
            request.PerPage = 50;
            try
            {
                DateTime currentDateTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                DateTime savxdEndTime = endTime;
                //截取三个月时间
                if (startTime < currentDateTime.AddMonths(-3))
                {
                    startTime = Convert.ToDateTime(currentDateTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                // Uses the same clamped creation-time window as SaveOrderDetailByCreate, so the
                // estimate matches what Download will fetch.
                request.StartTime = startTime;
                request.EndTime = savxdEndTime;
                request.PerPage = 50;

                request.SortRule = "0";


                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        var state2 = orderConditionEntity.State.Trim(';');
                        string[] arr = state2.Split(';');
                        // Sums the TotalNum of each state, e.g. 30 paid and 12 shipped give 42;
                        // the first failed request stops the summing and keeps the partial total.
                        foreach (string item in arr)
                        {
                            request.OrderState = OrderStateGetter.GetOrderStateByState(item);
                            this.GetMessage(message, request, orderConditionEntity.ShopId);
                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.OrderState = OrderStateGetter.GetOrderStateByState(orderConditionEntity.State.TrimEnd(';'));
                        this.GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    request.OrderState = 0;
                    this.GetMessage(message, request, orderConditionEntity.ShopId);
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
        /// 获取总记录
        /// </summary>
        /// <param name="message">审批消息</param>
        /// <param name="request">请求</param>
        /// <param name="shopId">店铺Id</param>
        private void GetMessage(DownloadMessage message, OrderListGetRequest request, int shopId)
        {
            // Makes one list call and adds its TotalNum to the running total in message.
            OrderListGetResponse response = ToolServer.Zhe800.Order.OrderListGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                // A null response marks the message as failed but keeps the total gathered from
                // earlier states.
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }

            IList<OrderDetailGetResponse> orders = response.ListInfo;


            if (orders != null && orders.Count > 0)
            {
                message.IsOk = true;
                // Trusts the server's TotalNum rather than counting ListInfo, which holds at most
                // one page of 50.
                message.TotalResults += response.TotalNum;
                return;
            }
            else
            {
                // An empty result is not an error: the total is unchanged and the raw body is kept
                // as the message text.
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = response.Body;
            }
        }

        /// <summary>
        /// 根据更新时间获取总记录
        /// </summary>
        /// <param name="orderConditionEntity">查询条件</param>
        /// <returns>返回总记录</returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            // 获取订单的 request
            OrderListGetRequest request = new OrderListGetRequest();
            request.Page = 1;
            request.PerPage = 50;
            try
            {
                DateTime currentDateTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                DateTime savxdEndTime = endTime;
                //截取三个月时间
                if (startTime < currentDateTime.AddMonths(-3))
                {
                    startTime = Convert.ToDateTime(currentDateTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                // Mirrors GetOrderTotalResultsByCreate but filters by update time with the
                // descending update sort used by SaveOrderDetailByUpdate.
                request.UpstartTime = startTime;
                request.UpendTime = savxdEndTime;

                request.SortRule = "10";  //修改时间倒序


                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        var state2 = orderConditionEntity.State.Trim(';');
                        string[] arr = state2.Split(';');
                        foreach (string item in arr)
                        {
                            request.OrderState = OrderStateGetter.GetOrderStateByState(item);
                            this.GetMessage(message, request, orderConditionEntity.ShopId);
                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.OrderState = OrderStateGetter.GetOrderStateByState(orderConditionEntity.State.TrimEnd(';'));
                        this.GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    request.OrderState = 0;
                    this.GetMessage(message, request, orderConditionEntity.ShopId);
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
        /// 下载时发生的事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// 下载完成时发生的事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// 触发下载时事件
        /// </summary>
        /// <param name="downloadedCount">下载计数</param>
        /// <param name="sucCount">下载成功计数</param>
        /// <param name="downloadProgressInfo">下载消息文本</param>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Handlers run on the thread that raises the event, which is a worker thread in the
            // create and update modes and the caller's thread in the by-code mode.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// 触发下载完成时事件
        /// </summary>
        /// <param name="successCount">成功计数</param>
        /// <param name="failCount">失败计数</param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // Raised once per Download, after all worker handles have been signalled.
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        /// <summary>
        /// 刷新授权码
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        private void RefreshToken(int shopId)
        {
            //刷新授权码
            string refreshTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            // Refreshes when no time is stored or when at least two whole days have passed,
            // because TimeSpan.Days counts whole days; e.g. 36 hours give Days 1 and skip the
            // refresh, while 50 hours give 2 and trigger it.
            if (string.IsNullOrEmpty(refreshTime) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(refreshTime)).Days > 1)
            {
                var result = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (result)
                {
                    // Stores the new time only when the refresh succeeds, so a failed refresh is
                    // retried on the next call.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + result);
            }
        }
    }
}
