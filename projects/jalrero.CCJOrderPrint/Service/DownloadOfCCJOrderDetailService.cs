/*
 * Downloads a shop's orders from a remote order API and saves each order through the injected
 * detail DAO, reporting progress and completion through events. Download picks one of three paths.
 * Explicit order codes are fetched one by one on the calling thread. A create-time or update-time
 * range is cut into windows of at most six days, and each window's pages are handed to background
 * worker threads. Workers share the shop, the counter and the stop flag held in fields, and each
 * takes a semaphore slot before saving. Each worker signals a ManualResetEvent that the range
 * paths wait on before returning. For range downloads, Download reports the total that the last
 * GetOrderTotalResults call stored in a static field, so that call has to come first for the
 * reported total to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CCJ.Api.Response;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using System.Threading;
using jalrero.CCJOrderPrint.DbEntity.Enum;
using CCJ.Api.Request;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// Implements IDownloadBaseService on top of CommonBaseService; an instance keeps per-run state
    /// in fields, so one Download should run at a time per instance.
    /// </summary>
    public class DownloadOfCCJOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Static, so it is shared by every instance; it serialises the _currentNum increment and
        /// the progress event raised from worker threads.
        /// </summary>
        private static object _lockobj = new object();
        Sys_shop _sysShop;
        private bool _isCover;
        /// <summary>
        /// Orders saved by worker threads in the current run; Download resets it to 0 and SaveOrder
        /// increments it under _lockobj.
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// Static total set by GetOrderTotalResults and read by Download for range downloads; being
        /// static, it is shared across instances.
        /// </summary>
        private static int _tatolCount = 0;
        /// <summary>
        /// Subtracted from each page's order count when SaveOrderDetail adds to TotalResults.
        /// </summary>
        private int _failCount = 0;
        /// <summary>
        /// True means workers may keep saving. Download sets it true, Stop sets it false, and
        /// SaveOrder checks it before each order.
        /// </summary>
        private bool _stopThread;
        private static IList<string> _orderCodeList;
        /// <summary>
        /// One ManualResetEvent per worker thread started by StartSave; the range methods recreate
        /// it and block on all of it before returning.
        /// </summary>
        private List<EventWaitHandle> _waits;
        //下载订单详细接口
        IDownloadOfCCJDetailDao _downloadOfCCJDetailDao;

        /// <summary>
        /// 当前下载工具的唯一标识
        /// </summary>
        public string ToolCode { get; set; }
        /// <summary>
        /// Result of the last Download, rebuilt at the start of each run.
        /// </summary>
        DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Static map from managed thread id to worker thread, used by Stop to abort workers;
        /// Download replaces it, so Stop only sees threads started since the last Download began.
        /// </summary>
        static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// Caps how many SaveOrder workers write at the same time; each worker waits on it before
        /// saving and releases it in its finally block.
        /// </summary>
        Semaphore semaphore;

        public DownloadOfCCJOrderDetailService(IDownloadOfCCJDetailDao DownloadOfCCJOrderDetailDao)
        {
            // Starts with five slots; Download may swap in a larger semaphore sized to the
            // processor count.
            semaphore = new Semaphore(5, 5);

            _downloadOfCCJDetailDao = DownloadOfCCJOrderDetailDao;
            // Hands the DAO to the CommonBaseService base as well as keeping it for direct saves.
            RegisterDao(_downloadOfCCJDetailDao);
        }

        /// <summary>
        /// 根据订单号条件进行下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // The limit is processors × 2 + 2, so it is never below 4. For example, 4 processors
            // give 10, which is above 5, so a new 10-slot semaphore replaces the current one. With
            // 1 processor the limit is 4 and the existing semaphore is kept.
            int maxThreadNumber = (System.Environment.ProcessorCount * 2) + 2;
            if (maxThreadNumber > 5) semaphore = new Semaphore(maxThreadNumber, maxThreadNumber);

            // Resets the per-run state before any worker starts. Workers read _stopThread,
            // _currentNum and _sysShop, and StartSave appends to _waits and _threadList.
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();

            // The shop is looked up once and kept in _sysShop because SaveOrder, running on worker
            // threads, saves every order against this field.
            Sys_shop sysShop=ToolServer.ShopData. GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;

            // The code path saves orders synchronously. The range paths return only after
            // WaitAllThreadListClose has seen every worker signal.
            if (orderConditionEntity.IsSearchByCode)
            {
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
                // Overwrites the count accumulated while paging with the total from
                // GetOrderTotalResults. If that call returned 120, DownloadEnded reports 120 even
                // when fewer orders were saved.
                _message.TotalResults = _tatolCount;
            }

            // The failure count passed to DownloadEnded is 0 in both branches; on a failed run the
            // success count is 0 too.
            if (_message.IsOk)
            {
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }
            return _message;
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so larger lists are split into groups of
        /// 64 and each group is waited on in turn. Callers only pass non-empty lists, since WaitAll
        /// rejects an empty array.
        /// </summary>
        void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> newDicWait = new Dictionary<int, List<EventWaitHandle>>();
            // Taken when there are 64 or more handles. For example, 130 handles give two full
            // groups stored under keys 0 and 1 (indexes 0–63 and 64–127), plus a remainder of 2
            // stored under key 3.
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;
                int count2 = 0;
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> newWaits = new List<EventWaitHandle>();
                    int indexN = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        newWaits.Add(waits[j]); ;
                        indexN++;
                    }

                    newDicWait.Add(i, newWaits);
                }
                if (waits.Count % 64 > 0)
                {
                    // Handles left over after the full groups of 64.
                    count2 = waits.Count - (count * 64);
                }

                if (count2 > 0)
                {
                    List<EventWaitHandle> newWaits = new List<EventWaitHandle>();
                    int indexN = 0;
                    for (int k = 0; k < count2; k++)
                    {
                        newWaits.Add(waits[(count * 64) + k]);
                        indexN++;
                    }
                    // The key is count + 1, not count, so one key number is skipped; the keys only
                    // need to be distinct, because every group is waited on.
                    newDicWait.Add(count + 1, newWaits);
                }

                foreach (KeyValuePair<int, List<EventWaitHandle>> kvp in newDicWait)
                {
                    // Every group is waited on, so the method returns only after all handles are
                    // signalled, whatever the order of the groups.
                    if (kvp.Value.Count > 0) WaitHandle.WaitAll(kvp.Value.ToArray());
                }
            }
            else
            {
                // Fewer than 64 handles fit in a single WaitAll call.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 获取订单信息，并保存到数据库中
        /// </summary>
        /// <param name="orderConditionEntity">订单条件实体</param>
        /// <returns></returns>
        DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Holds each code that failed, followed by ';'. At the end it is written to user
            // config, replacing any earlier list even when it is empty.
            string noSuccessOrderCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int success = 0;
            int fail = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Trimming outer ';' first means "A;" counts as a single code, while "A;B;"
                    // becomes "A;B" and splits into A and B.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string codes = orderConditionEntity.OrderCodes.Trim(';');
                        string[] str = codes.Split(';');
                        for (int i = 0; i < str.Length; i++)
                        {
                            // Removes CRLF from each piece, so codes entered one per line after
                            // each ';' still match. Each code is fetched and saved on the calling
                            // thread, not by workers.
                            bool isOk = SaveOrderDetailByCode(str[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (isOk)
                            {
                                success += 1;
                            }
                            else
                            {
                                fail++;
                                noSuccessOrderCode = noSuccessOrderCode + str[i].Replace("\r\n", "") + ";";
                            }
                            // Reports the number processed so far and the successes so far. For
                            // three codes where the second fails, this reports (1,1), (2,1),
                            // (3,2).
                            FireProgressChanged(i + 1, success, "已下载" + (i + 1) + "个订单。");
                        }
                        // Counts successes only; failures are recorded in the config string
                        // instead.
                        message.TotalResults = success;
                    }
                    else
                    {
                        // The single-code path also trims CR, LF and spaces, which the multi-code
                        // path does not do at the ends of each piece.
                        bool isOk = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (isOk)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // Stores the raw input string, untrimmed, as the failed code.
                            noSuccessOrderCode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    // IsOk stays true even when individual codes fail; only an exception thrown
                    // outside the per-code saves makes it false.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // Runs whether or not an exception occurred. It saves under section AppConfig, key
                // CCJFailCode/CCJCode.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CCJFailCode", "CCJCode", noSuccessOrderCode);
            }
            return message;
        }

        /// <summary>
        /// Returns true only when the response is non-null, Code is "0", Info has at least one
        /// entry, that first entry is non-null, and the DAO save does not throw. Only Info[0] is
        /// saved. Exceptions are logged and turned into false, so a single bad code never stops the
        /// caller's loop.
        /// </summary>
        bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Sys_shop sysShop=ToolServer.ShopData. GetShopById(shopId);
            OrdersGetRequest request = new OrdersGetRequest();
            request.OrderCode = code;
            try
            {
                OrdersGetResponse orderListResponse = Renrafen.ToolBox.Tool.ToolServer.CCJ.Order.OrderListGet(request, shopId);
                if (orderListResponse == null)
                {
                    return false;
                }
                else
                {
                    Info order;

                    if (orderListResponse.Info != null && orderListResponse.Info.Count > 0 && orderListResponse.Code == "0")
                    {
                        order = orderListResponse.Info[0];
                        if (order == null)
                        {
                            return false;
                        }
                        else
                        {
                            _downloadOfCCJDetailDao.SaveOrderDetail(order, sysShop);
                        }
                    }
                    else
                    {
                        // A non-"0" Code or empty Info counts as a failure and logs the API's
                        // message.
                        Log.WriteLog("订单:" + code + "下载失败,失败原因:" + orderListResponse.message);
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("订单:" + code + "下载失败,失败原因:" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据订单创建时间下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Fetches orders created in the given range, one window at a time. Each window's pages
            // go through SaveOrderDetail, which starts background workers, and the method then
            // waits for all of them. The same request object is reused and mutated for every
            // window and status.
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop=ToolServer.ShopData. GetShopById(orderConditionEntity.ShopId);
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                DateTime qingKongShopStart1 = orderConditionEntity.StartTime;
                DateTime qingKongShopEnd1 = orderConditionEntity.EndTime;
                DateTime thisTime = qingKongShopEnd1;
                // Recreated here so that the wait at the end covers only the workers started by
                // this call.
                _waits = new List<EventWaitHandle>();
                while (qingKongShopStart1 < qingKongShopEnd1)
                {
                    // 8640 minutes is 6 days. A 14-day range from day 0 therefore becomes windows
                    // 0–6, 6–12 and 12–14, with each window starting where the previous one ended.
                    if ((qingKongShopEnd1 - qingKongShopStart1).TotalMinutes > 8640)
                    {
                        thisTime = qingKongShopStart1.AddDays(6);
                    }
                    else
                    {
                        thisTime = qingKongShopEnd1;
                    }
                    // Times are sent as text with second precision.
                    request.StartTime = qingKongShopStart1.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndTime = thisTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // SaveOrderDetail uses this page size to work out how many pages to request.
                    request.PageSize = 50;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        // Several ';'-separated statuses are queried one after another for the
                        // same window. A failing status stops the remaining statuses for this
                        // window only, and the next window still runs.
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string requestStatus = orderConditionEntity.State.Trim(';');
                            string[] requeststr = requestStatus.Split(';');
                            for (int i = 0; i < requeststr.Length; i++)
                            {
                                request.OrderStatus = requeststr[i];
                                SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.OrderStatus = orderConditionEntity.State.Trim(';');
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        // With no state given, status "0" is sent.
                        request.OrderStatus = "0";
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }

                    qingKongShopStart1 = thisTime;
                }

                // Blocks until every worker started across all windows has signalled, so that
                // Download raises DownloadEnded only after the saving is done.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }

            }
            catch (Exception ex)
            {
                // An exception discards any partial count: TotalResults is reset to 0 and IsOk is
                // set to false.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 保存订单详细信息
        /// </summary>
        /// <param name="message">下载消息</param>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="isCover">是否覆盖</param>
        void SaveOrderDetail(DownloadMessage message, OrdersGetRequest request, int shopId, bool isCover)
        {
            // Pages are counted from 0. The first response supplies Total_Num, which sets how many
            // pages are fetched.
            request.CurPage = 0;
            OrdersGetResponse orderListResponse = ToolServer.CCJ.Order.OrderListGet(request, shopId);
            Sys_shop sysShop=ToolServer.ShopData. GetShopById(shopId);
            IList<Info> tableOrder = new List<Info>();

            // A null first response marks the call as failed and starts no workers.
            if (orderListResponse == null)
            {
                message.IsOk = false;
                return;
            }

            // No Info at all counts as success with nothing to save.
            if (orderListResponse.Info == null)
            {
                tableOrder = new List<Info>();
                message.IsOk = true;
                return;
            }

            message.IsOk = true;
            // When Total_Num is 0 or less, nothing is paged and IsOk stays true.
            if (orderListResponse.Total_Num > 0)
            {
                int allnum = 0;
                allnum = DataConvert.ToInt(orderListResponse.Total_Num);
                // Rounds up. For example, Total_Num 120 with PageSize 50 gives 2.4, so 3 pages are
                // requested with CurPage 0, 1 and 2.
                long pages = DataConvert.ToLong(Math.Ceiling(((decimal)allnum) / ((decimal)request.PageSize)));
                int currentPage = 0;
                while (currentPage < pages)
                {
                    int curTotalResults = 0;

                    // A null response for a later page ends the whole call and resets TotalResults
                    // to 0, including counts added by earlier windows or statuses that share this
                    // message.
                    if (orderListResponse == null)
                    {
                        Log.WriteLog("楚楚街orderListResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "楚楚街orderListResponse请求失败";
                        return;
                    }

                    if (orderListResponse.Info != null && orderListResponse.Info.Count > 0 && orderListResponse.Code == "0")
                    {
                        curTotalResults = orderListResponse.Info.Count;

                        // StartSave only starts threads and returns at once, so saving runs in the
                        // background while the next page is requested.
                        this.StartSave(orderListResponse.Info);


                        // Counts orders handed to workers, less _failCount, not orders whose save
                        // has finished.
                        message.TotalResults += DataConvert.ToInt(curTotalResults) - _failCount;
                    }
                    else
                    {
                        // A page with a non-"0" Code or empty Info is logged and skipped. Only a
                        // message containing "权限验证失败" stops the paging and sets IsOk to false.
                        if (!string.IsNullOrEmpty(orderListResponse.message))
                        {
                            Log.WriteLog("获取订单列表第" + currentPage + "页出错,原因:" + orderListResponse.message);

                            if (orderListResponse.message.Contains("权限验证失败"))
                            {
                                message.IsOk = false;
                                return;
                            }
                        }
                    }
                    currentPage++;
                    request.CurPage = currentPage;
                    orderListResponse = ToolServer.CCJ.Order.OrderListGet(request, shopId);
                }
            }
        }

        /// <summary>
        /// Spreads one page of orders over up to five background threads. StartSave runs on the
        /// calling thread only, so _waits and _threadList are appended to from one thread. Each
        /// thread gets its own ManualResetEvent, which is added to _waits before the thread starts.
        /// </summary>
        void StartSave(IList<Info> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                //保存业务员、销售团队、订单基本信息
                IList<Info> tableOrder1 = new List<Info>();
                IList<Info> tableOrder2 = new List<Info>();
                IList<Info> tableOrder3 = new List<Info>();
                IList<Info> tableOrder4 = new List<Info>();
                IList<Info> tableOrder5 = new List<Info>();

                // Pages of more than 20 orders are dealt round-robin, with order i going to list i
                // % 5. For example, 23 orders give lists of 5, 5, 5, 4 and 4. Pages of 20 or fewer
                // orders stay together on one thread.
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            tableOrder1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            tableOrder2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            tableOrder3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            tableOrder4.Add(orderList[i]);
                        }
                        else if (i % 5 == 4)
                        {
                            tableOrder5.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    // Uses the same list object as the page, not a copy.
                    tableOrder1 = orderList;
                }

                if (tableOrder1 != null && tableOrder1.Count > 0)
                {
                    // The event and its order list travel to SaveOrder as a single-entry
                    // dictionary, because ParameterizedThreadStart passes one object.
                    Dictionary<EventWaitHandle, IList<Info>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Info>>();
                    ManualResetEvent mreHurryOrder = new ManualResetEvent(false);
                    _waits.Add(mreHurryOrder);
                    Thread threadOrder = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive once its foreground threads
                    // have ended.
                    threadOrder.IsBackground = true;
                    dicEwhorder.Add(mreHurryOrder, tableOrder1);
                    threadOrder.Start(dicEwhorder);
                    // Registered by managed thread id so that Stop can find and abort the thread.
                    if (!_threadList.ContainsKey(threadOrder.ManagedThreadId))
                    {
                        _threadList.Add(threadOrder.ManagedThreadId, threadOrder);
                    }
                }

                // Same set-up as the first list, for the orders with i % 5 == 1.
                if (tableOrder2 != null && tableOrder2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Info>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Info>>();
                    ManualResetEvent mreHurryOrder = new ManualResetEvent(false);
                    _waits.Add(mreHurryOrder);
                    Thread threadOrder = new Thread(new ParameterizedThreadStart(SaveOrder));
                    threadOrder.IsBackground = true;
                    dicEwhorder.Add(mreHurryOrder, tableOrder2);
                    threadOrder.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadOrder.ManagedThreadId))
                    {
                        _threadList.Add(threadOrder.ManagedThreadId, threadOrder);
                    }
                }

                // Same set-up for the orders with i % 5 == 2.
                if (tableOrder3 != null && tableOrder3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Info>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Info>>();
                    ManualResetEvent mreHurryOrder = new ManualResetEvent(false);
                    _waits.Add(mreHurryOrder);
                    Thread threadOrder = new Thread(new ParameterizedThreadStart(SaveOrder));
                    threadOrder.IsBackground = true;
                    dicEwhorder.Add(mreHurryOrder, tableOrder3);
                    threadOrder.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadOrder.ManagedThreadId))
                    {
                        _threadList.Add(threadOrder.ManagedThreadId, threadOrder);
                    }
                }

                // Same set-up for the orders with i % 5 == 3.
                if (tableOrder4 != null && tableOrder4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Info>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Info>>();
                    ManualResetEvent mreHurryOrder = new ManualResetEvent(false);
                    _waits.Add(mreHurryOrder);
                    Thread threadOrder = new Thread(new ParameterizedThreadStart(SaveOrder));
                    threadOrder.IsBackground = true;
                    dicEwhorder.Add(mreHurryOrder, tableOrder4);
                    threadOrder.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadOrder.ManagedThreadId))
                    {
                        _threadList.Add(threadOrder.ManagedThreadId, threadOrder);
                    }
                }

                // Same set-up for the orders with i % 5 == 4.
                if (tableOrder5 != null && tableOrder5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Info>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Info>>();
                    ManualResetEvent mreHurryOrder = new ManualResetEvent(false);
                    _waits.Add(mreHurryOrder);
                    Thread threadOrder = new Thread(new ParameterizedThreadStart(SaveOrder));
                    threadOrder.IsBackground = true;
                    dicEwhorder.Add(mreHurryOrder, tableOrder5);
                    threadOrder.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadOrder.ManagedThreadId))
                    {
                        _threadList.Add(threadOrder.ManagedThreadId, threadOrder);
                    }
                }
            }
        }

        /// <summary>
        /// Worker body: waits for a semaphore slot, saves its orders against _sysShop, and reports
        /// progress. The finally block releases the slot and signals the event that the range
        /// methods wait on.
        /// </summary>
        void SaveOrder(object dicEwhorder)
        {
            Dictionary<EventWaitHandle, IList<Info>> dic = (Dictionary<EventWaitHandle, IList<Info>>)dicEwhorder;
            try
            {
                // Blocks until a slot is free, so at most the semaphore's count of workers save at
                // once; the others wait here.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in dic.Keys)
                {
                    ewh.Set();
                }
            }
            foreach (KeyValuePair<EventWaitHandle, IList<Info>> kvp in dic)
            {
                IList<Info> list = kvp.Value;
                try
                {
                    // The try wraps the whole loop, so an exception from one save is logged and
                    // the rest of this thread's orders are skipped.
                    foreach (Info info in list)
                    {
                        // Checked before each order. Once Stop has cleared the flag, the thread
                        // aborts itself, and the finally block below still releases the slot and
                        // signals the event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (info != null)
                        {
                            _downloadOfCCJDetailDao.SaveOrderDetail(info, _sysShop);
                            // Progress is raised inside the lock, so ProgressChanged handlers run
                            // on worker threads one at a time and see strictly increasing counts.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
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
                    // Releases the slot and signals the event before the thread ends, so that
                    // waiting callers and other workers can proceed.
                    semaphore.Release();
                    kvp.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            // Clearing the flag makes each running worker stop at its next order; the abort loop
            // then ends threads that are still running or waiting.
            _stopThread = false;
            try
            {
                // Walks a copy of the keys and looks each thread up in _threadList.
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
                // An exception from any abort ends the loop, so threads later in the list are not
                // aborted; the flag stays false.
                _stopThread = false;
            }
        }

        #region  fii
        /// <summary>
        /// 根据更新时间下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Builds each window's request the same way as SaveOrderDetailByCreate, except that
            // status "0" is always sent and no state filter is applied.
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop=ToolServer.ShopData. GetShopById(orderConditionEntity.ShopId);
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                DateTime qingKongShopStart1 = orderConditionEntity.StartTime;
                DateTime qingKongShopEnd1 = orderConditionEntity.EndTime;
                DateTime thisTime = qingKongShopEnd1;
                _waits = new List<EventWaitHandle>();
                while (qingKongShopStart1 < qingKongShopEnd1)
                {
                    // Same six-day (8640-minute) windowing as the create-time path.
                    if ((qingKongShopEnd1 - qingKongShopStart1).TotalMinutes > 8640)
                    {
                        thisTime = qingKongShopStart1.AddDays(6);
                    }
                    else
                    {
                        thisTime = qingKongShopEnd1;
                    }

                    request.StartTime = qingKongShopStart1.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndTime = thisTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.PageSize = 50;
                    request.OrderStatus = "0";

                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);

                    qingKongShopStart1 = thisTime;
                }

                // Waits for all workers started across every window before returning.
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
        #endregion

        #region 获取订单条数
        /// <summary>
        /// 下载订单条数
        /// </summary>
        /// <param name="orderConditionEntity">订单条件实体</param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Reset on every call. The code path returns without setting _tatolCount, which stays
            // 0; Download does not read it for that path.
            _tatolCount = 0;

            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    DownloadMessage downloadMessage = GetOrderTotalResultsByCreate(orderConditionEntity);
                    // Stored for Download, which reports this number as the range total.
                    _tatolCount = DataConvert.ToInt(downloadMessage.TotalResults);
                    return downloadMessage;
                }
                else
                {
                    DownloadMessage downloadMessage = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(downloadMessage.TotalResults);
                    return downloadMessage;
                }
            }
        }

        /// <summary>
        /// 根据订单号 获取通过工具下载到的楚楚街订单总条数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Counts codes without calling the API. For example, "A;B;C;" trims to "A;B;C" and
            // gives 3. With no codes, IsOk is true and TotalResults keeps its default.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string codes = orderConditionEntity.OrderCodes.Trim(';');
                    string[] str = codes.Split(';');
                    message.TotalResults = str.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }

        /// <summary>
        /// 根据订单创建时间 获取通过工具下载到的楚楚街订单总条数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Sums Total_Num over every window and status, using the same six-day windows and
            // status splitting as SaveOrderDetailByCreate.
            DownloadMessage message = new DownloadMessage();
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                DateTime qingKongShopStart1 = orderConditionEntity.StartTime;
                DateTime qingKongShopEnd1 = orderConditionEntity.EndTime;
                DateTime thisTime = qingKongShopEnd1;
                while (qingKongShopStart1 < qingKongShopEnd1)
                {
                    if ((qingKongShopEnd1 - qingKongShopStart1).TotalMinutes > 8640)
                    {
                        thisTime = qingKongShopStart1.AddDays(6);
                    }
                    else
                    {
                        thisTime = qingKongShopEnd1;
                    }
                    request.StartTime = qingKongShopStart1.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndTime = thisTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.CurPage = 0;
                    // Only Total_Num is read from the response, so a one-row page is enough.
                    request.PageSize = 1;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string requestStatus = orderConditionEntity.State.Trim(';');
                            string[] requeststr = requestStatus.Split(';');
                            foreach (string x in requeststr)
                            {
                                request.OrderStatus = x;
                                GetMessage(message, request, orderConditionEntity.ShopId);
                                // A failed status skips the remaining statuses for this window
                                // only; later windows still run and add to the same message.
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.OrderStatus = orderConditionEntity.State.Trim(';');
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        request.OrderStatus = "0";
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }

                    qingKongShopStart1 = thisTime;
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
        /// Adds this query's Total_Num to message.TotalResults. IsOk reflects only the most recent
        /// call, because each non-null response sets it to true again unless its message contains
        /// "权限验证失败".
        /// </summary>
        void GetMessage(DownloadMessage message, OrdersGetRequest request, int shopId)
        {
            OrdersGetResponse orderListResponse = ToolServer.CCJ.Order.OrderListGet(request, shopId);
            // A null response sets IsOk to false but keeps the total gathered so far.
            if (orderListResponse == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
            }
            else
            {
                // A non-"0" Code or a zero Total_Num adds nothing; any API message is kept in
                // ErrorMessage.
                if (orderListResponse.Code == "0" && orderListResponse.Total_Num > 0)
                {
                    message.IsOk = true;
                    message.TotalResults += orderListResponse.Total_Num;
                }
                else
                {
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                    if (!string.IsNullOrEmpty(orderListResponse.message))
                    {
                        message.ErrorMessage = orderListResponse.message;
                        if (orderListResponse.message.Contains("权限验证失败"))
                        {
                            message.IsOk = false;
                            Log.WriteLog(orderListResponse.Code + " " + orderListResponse.message);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 根据订单更新时间 获取通过工具下载到的楚楚街订单总条数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Same windowing as GetOrderTotalResultsByCreate, but always sends status "0" with a
            // one-row page.
            DownloadMessage message = new DownloadMessage();
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                DateTime taoBaoDateTime = ToolServer.Taobao.TaobaoTime;
                DateTime qingKongShopStart1 = orderConditionEntity.StartTime;
                DateTime qingKongShopEnd1 = orderConditionEntity.EndTime;
                DateTime thisTime = qingKongShopEnd1;
                while (qingKongShopStart1 < qingKongShopEnd1)
                {
                    if ((qingKongShopEnd1 - qingKongShopStart1).TotalMinutes > 8640)
                    {
                        thisTime = qingKongShopStart1.AddDays(6);
                    }
                    else
                    {
                        thisTime = qingKongShopEnd1;
                    }
                    request.StartTime = qingKongShopStart1.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndTime = thisTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.PageSize = 1;
                    request.CurPage = 0;
                    request.OrderStatus = "0";
                    GetMessage(message, request, orderConditionEntity.ShopId);

                    qingKongShopStart1 = thisTime;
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
        #endregion

        #region IDownloadBaseService 成员

        /// <summary>
        /// Raised from worker threads during range downloads and from the calling thread for code
        /// downloads, so handlers that touch UI must marshal to the UI thread themselves.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// Raised once per Download from the thread that called it.
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Copies nothing before the null check; with no subscribers the call does nothing.
        /// </summary>
        void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        void FireDownloadEnded(int successCount, int failCount)
        {
            if (this.DownloadEnded != null)
            {
                this.DownloadEnded(successCount, failCount);
            }
        }

        #region 刷新SessionKey
        /// <summary>
        /// Refreshes the shop's session when no refresh time is stored or TimeSpan.Days exceeds 1,
        /// meaning at least two whole days have passed. For example, 1 day 23 hours gives Days 1,
        /// so no refresh happens. The new time is stored only when the refresh succeeds, and the
        /// outcome is logged either way.
        /// </summary>
        void RefreshToken(int shopId)
        {
            string time = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            if (string.IsNullOrEmpty(time) || ((DateTime)ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(time)).Days > 1)
            {
                bool isrefresh = Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (isrefresh)
                {
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime));
                }
                Renrafen.CommonUtil.Log.WriteLog("淘宝刷新接口：" + isrefresh);
            }
        }
        #endregion

        #endregion
    }
}
