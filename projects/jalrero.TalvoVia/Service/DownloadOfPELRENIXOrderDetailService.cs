/*
 * Downloads order details for one shop from the ToolServer.PELRENIX order API and saves each order
 * through the injected detail DAO, reporting progress and completion through the ProgressChanged
 * and DownloadEnded events. Download either fetches a semicolon-separated list of order codes one
 * at a time on the calling thread, or lists orders in a time window page by page, 200 per page. In
 * the time-window case each page is handed to up to five background threads, which fetch and save
 * the orders by code. The page loop blocks on one ManualResetEvent per worker before requesting
 * the next page, and the workers share _currentNum and _failCount under _lockobj and a semaphore
 * that caps how many of them run at once. For the time-window modes the total that Download
 * reports comes from the static _tatolCount set by GetOrderTotalResults, so that call is expected
 * to come first; Stop clears the _stopThread flag the workers check and aborts the threads
 * recorded in _threadList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Pelrenix.Api.Request;
using Pelrenix.Api.Response;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.DbEntity.Enum;

namespace jalrero.TalvoVia.Service
{
    /// <summary>
    /// 返利网订单详细数据下载服务
    /// </summary>
    public class DownloadOfPELRENIXOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        #region 相关字段

        /// <summary>
        /// 保存当前店铺信息
        /// </summary>
        Sys_shop _sysShop;
        /// <summary>
        /// 保存是否覆盖已下载的订单
        /// </summary>
        bool _isCover;
        /// <summary>
        /// 保存下载订单结果信息
        /// </summary>
        DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// 订单延迟下载倒计时
        /// </summary>
        System.Threading.Semaphore semaphore = new System.Threading.Semaphore(5, 5);//设置倒数初始计数值为5
        /// <summary>
        /// 保存当前的下载数量
        /// </summary>
        int _currentNum = 0;
        /// <summary>
        /// 保存当前总数
        /// </summary>
        static int _tatolCount = 0;
        /// <summary>
        /// 表示下载订单失败的数量
        /// </summary>
        int _failCount = 0;
        /// <summary>
        /// 停止下载订单的线程
        /// </summary>
        bool _stopThread = true;
        /// <summary>
        /// 线程同步锁
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// 保存用于等待进程的对象集合
        /// </summary>
        List<EventWaitHandle> _waits;
        private static IList<string> _orderCodeList;
        /// <summary>
        /// 保存运行中的所有线程
        /// </summary>
        static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// 访问数据库对象
        /// </summary>
        private IDownloadOfPELRENIXDetailDao _downloadOfPELRENIXDetailDao;
        #endregion

        /// <summary>
        /// 传入访问数据库对象
        /// </summary>
        /// <param name="DownloadOfPELRENIXOrderDetailDao"></param>
        public DownloadOfPELRENIXOrderDetailService(IDownloadOfPELRENIXDetailDao DownloadOfPELRENIXOrderDetailDao)
        {
            // The DAO is kept for saving fetched orders and is also handed to RegisterDao of the
            // CommonBaseService base.
            _downloadOfPELRENIXDetailDao = DownloadOfPELRENIXOrderDetailDao;
            this.RegisterDao(_downloadOfPELRENIXDetailDao);
        }

        #region 返利网相关方法

        /// <summary>
        /// 下载订单详细信息
        /// </summary>
        /// <param name="orderConditionEntity">下载条件实体类</param>
        /// <returns>下载结果信息</returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // The worker cap is 2 × processors + 2, but it only replaces the semaphore when it is
            // above 5. With 2 processors the value is 6 and a 6-permit semaphore is created; with
            // 1 processor the value is 4 and the existing semaphore is kept, which starts as the
            // 5-permit field initializer.
            int pcount = Environment.ProcessorCount;
            int maxinopen = pcount * 2 + 2;
            if (maxinopen > 5)
            {
                semaphore = new System.Threading.Semaphore(maxinopen, maxinopen);
            }
            // Per-run state is reset so that progress numbering restarts at 1, a flag left false
            // by an earlier Stop no longer halts the new workers, and the thread registry and wait
            // list hold only this run's entries.
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // The shop is stored in _sysShop because the worker threads take the shop Id from it
            // when they save orders.
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;
            // Code mode fetches the listed codes directly. Otherwise CreateOrUpdate, compared with
            // the text of the DownloadTypeEnum.Create name, chooses between the create listing and
            // the update listing.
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
                // In the listing modes TotalResults is replaced by the static _tatolCount, so the
                // reported total is the count found by the earlier GetOrderTotalResults call. If
                // that call has not run in this process, the value is still 0.
                _message.TotalResults = _tatolCount;
            }
            // A failed run reports zero to DownloadEnded, and the second argument passed here is 0
            // in both cases.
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
        /// 等待所有线程关闭
        /// </summary>
        /// <param name="waits"></param>
        void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are cut into chunks
            // of 64 and waited on one chunk after another. Example: 130 handles give tisize 2,
            // with chunks holding indices 0–63 and 64–127, and a remainder of 2 (indices 128 and
            // 129) in one further chunk.
            Dictionary<int, List<EventWaitHandle>> ewhList = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int tisize = waits.Count / 64;
                int nglines = 0;
                for (int i = 0; i < tisize; i++)
                {
                    List<EventWaitHandle> tsmlist = new List<EventWaitHandle>();
                    int thisize = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        tsmlist.Add(waits[j]);
                        thisize++;
                    }
                    ewhList.Add(i, tsmlist);
                }
                if (waits.Count % 64 > 0)
                {
                    nglines = waits.Count - tisize * 64;
                }
                if (nglines > 0)
                {
                    List<EventWaitHandle> nlines = new List<EventWaitHandle>();
                    int nlinesize = 0;
                    for (int j = 0; j < nglines; j++)
                    {
                        nlines.Add(waits[tisize * 64 + j]);
                        nlinesize++;
                    }
                    ewhList.Add(tisize+1, nlines);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> item in ewhList)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles are waited on in a single call. SaveOrderDetail rebuilds
                // the list for each page and StartSave adds at most five handles, so that caller
                // takes this branch.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// Handles code mode. Each code is fetched and saved in turn on the calling thread,
        /// successes and failures are counted, and the failed codes are written to user config. A
        /// null or empty OrderCodes returns a new message with nothing assigned and does not touch
        /// the config.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string faileCode = string.Empty;
            DownloadMessage downloadMessage = new DownloadMessage();
            int successCount = 0;
            int failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    bool isOk = false;
                    // Leading and trailing ';' are trimmed first, so "A;" counts as a single code.
                    // In that case the trimmed code is sent in the single-code branch.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string tempStr = orderConditionEntity.OrderCodes.Trim(';');
                        // Split keeps empty entries, so "A;;B" makes three requests, the middle
                        // one with an empty code.
                        string[] code = tempStr.Split(';'); //请求的订单号
                        for (int i = 0; i < code.Length; i++)
                        {
                            // Line breaks are removed from each code, so input such as "A;\r\nB"
                            // still requests "B". The per-code overload catches its own exceptions
                            // and reports them as false.
                            isOk = SaveOrderDetailByCode(code[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (isOk)
                            {
                                successCount++;
                            }
                            else
                            {
                                failCount++;
                                // Failed codes build up as a ';'-terminated list, for example
                                // "B;D;" when the second and fourth codes fail.
                                faileCode += code[i].Replace("\r\n", "") + ";";
                            }
                            // Progress passes the number processed and the number saved so far, so
                            // after 3 codes with one failure the event receives 3 and 2.
                            FireProgressChanged(i + 1, successCount, "已下载" + (i + 1) + "个订单。"); // 触发下载进度改变事件
                        }
                        // TotalResults counts successes only; failures are recorded only in the
                        // stored fail list.
                        downloadMessage.TotalResults = successCount;
                    }
                    else
                    {
                        // When a single code fails, the untrimmed OrderCodes is stored, so "A;" is
                        // kept with its trailing separator.
                        isOk = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';'), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (isOk) { downloadMessage.TotalResults = 1; }
                        else { downloadMessage.TotalResults = 0; faileCode = orderConditionEntity.OrderCodes; }
                        FireProgressChanged(1, (int)downloadMessage.TotalResults, "已下载1个订单"); // 触发下载进度改变事件
                    }
                    // IsOk stays true even when some codes failed. It becomes false only when
                    // something outside the per-code calls throws, such as a ProgressChanged
                    // handler.
                    downloadMessage.IsOk = true;
                }
                catch (Exception ex)
                {
                    downloadMessage.IsOk = false;
                    downloadMessage.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // The fail list is written after both success and exception and replaces any
                // previous value. It is an empty string when no code failed.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PELRENIXFailCode", "PELRENIXCode", faileCode);
            }
            return downloadMessage;
        }

        /// <summary>
        /// 按条件下载返利网订单详细信息
        /// </summary>
        /// <param name="code">订单号</param>
        /// <param name="shopId">店铺ID</param>
        /// <param name="isCover">是否覆盖已经下载的数据</param>
        /// <returns>下载结果</returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Fetches and saves one order. The shop is looked up on each call because worker
            // threads call this directly for every order they hold.
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            OrderDetailGetRequest request = new OrderDetailGetRequest();
            request.OrderCode = code;
            DateTime taoBaoTime = ToolServer.Taobao.TaobaoTime;
            // The query window ends at the platform time T and starts at T minus 90 days plus one
            // hour, so the search covers roughly the last 89 days and 23 hours.
            request.StartTime = taoBaoTime.AddDays(-90).AddHours(1).ToString("yyyy-MM-dd HH:mm:ss");
            request.EndTime = taoBaoTime.ToString("yyyy-MM-dd HH:mm:ss");
            try
            {
                // Any exception from the request, the response checks or the save is logged with
                // the code and turned into false, so callers count it as a failure and carry on.
                OrdersDetailGetResponse detailList = ToolServer.PELRENIX.Order.OrderDetailGet(request, shopId);
                if (detailList == null) {
                    return false;
                }
                // Success needs a Result, a Success text of "true" in any letter case and a
                // ResponseCode of "00000". A null Success text throws inside the try and also
                // yields false.
                if (detailList.Result != null && detailList.Success.ToLower() == "true" && detailList.ResponseCode == "00000")
                {
                    Order order = detailList.Result;
                    if (order == null) { return false; }
                    // isCover is forwarded to the DAO. Code mode passes the user's
                    // IsCoverProperty, while the worker threads pass true.
                    _downloadOfPELRENIXDetailDao.SaveOrderDetail(order, shop, isCover);
                }
                else
                {
                    Log.WriteLog("订单:" + code + "下载失败,失败原因:" + detailList.ResponseDesc);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单:" + code + "下载失败,失败原因:" + ex.Message);
                return false;
            }
            // true is returned only after SaveOrderDetail returns without throwing.
            return true;
        }

        /// <summary>
        /// 按创建时间保存订单详细信息
        /// </summary>
        /// <param name="orderConditionEntity">下载条件实体类</param>
        /// <returns>下载结果信息</returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Listing mode. Builds a 200-per-page request for the date range and runs
            // SaveOrderDetail once for each requested order status, with every pass adding into
            // the same message.
            DownloadMessage message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrdersGetRequest request = new OrdersGetRequest();
            request.PageSize = 200;
            try
            {
                DateTime taoBaoTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                // The start is moved forward when it lies more than 90 days before the platform
                // time T. A start of T minus 100 days becomes T minus 90 days plus one hour, while
                // T minus 30 days is kept; the end time is used as given.
                if (startTime.AddDays(90) < taoBaoTime)
                {
                    startTime = taoBaoTime.AddDays(-90).AddHours(1);
                }
                request.StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                request.EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Several statuses are processed in turn, and the loop stops at the first
                    // status after which IsOk is false. For example, "a;b;" trims to "a;b" and
                    // gives two passes.
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string tempStr = orderConditionEntity.State.Trim(';');
                        string[] states = tempStr.Split(';');
                        for (int i = 0; i < states.Length; i++)
                        {
                            request.OrderStatus = states[i];
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (!message.IsOk) { break; }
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
                    // Without a status filter, one pass runs with an empty OrderStatus.
                    request.OrderStatus = "";
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
            }
            catch (Exception ex)
            {
                // An exception reported here also discards the running count by setting
                // TotalResults to 0.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;

                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 保存符合请求参数的所有订单的详细信息
        /// </summary>
        /// <param name="message">下载结果信息</param>
        /// <param name="request">获取订单列表的请求参数</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="isCover">是否覆盖已经下载的订单</param>
        private void SaveOrderDetail(DownloadMessage message, OrdersGetRequest request, int shopId, bool isCover)
        {
            // The first page is requested here only to decide whether there is anything to list.
            // The page loop below requests page 1 again and continues while each response reports
            // HasNext.
            request.CurPage = 1;
            OrdersGetResponse orderListResponse = ToolServer.PELRENIX.Order.OrderListGet(request, shopId);
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            IList<Order> orderList = new List<Order>();
            // A missing response marks the pass as failed, while a response without a Result
            // counts as an empty but successful pass.
            if (orderListResponse == null)
            {
                message.IsOk = false;
                return;
            }
            if (orderListResponse.Result == null)
            {
                orderList = new List<Order>();
                message.IsOk = true;
                return;
            }
            message.IsOk = true;
            // Nothing is saved when TotalResults is 0 or less, and IsOk stays true.
            if (orderListResponse.TotalResults > 0)
            {
                int tatolCount = 0;
                tatolCount = DataConvert.ToInt(orderListResponse.TotalResults);
                long totalPage = DataConvert.ToLong(Math.Ceiling((decimal)tatolCount / (decimal)request.PageSize));
                int pageindex = 1;
                bool hasnext = true;
                int currentSize;
                while (hasnext)
                {
                    currentSize = 0;
                    request.CurPage = pageindex;
                    orderListResponse = ToolServer.PELRENIX.Order.OrderListGet(request, shop.Id);
                    // A missing page response ends the pass with IsOk false and TotalResults reset
                    // to 0. This also drops the counts added by earlier pages and by earlier
                    // statuses that share this message.
                    if (orderListResponse == null)
                    {
                        hasnext = false;
                        Log.WriteLog("返利网orderListResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "返利网orderListResponse请求失败";
                        return;
                    }
                    // A page is processed only when it has orders and its ResponseCode is "00000".
                    if (orderListResponse.Result != null && orderListResponse.Result.Count > 0 && orderListResponse.ResponseCode == "00000")
                    {
                        // A fresh wait list for each page means StartSave registers only this
                        // page's worker events. Waiting on them before the next request keeps at
                        // most one page in progress at a time.
                        _waits = new List<EventWaitHandle>();
                        currentSize = orderListResponse.Result.Count;
                        StartSave(orderListResponse.Result);
                        if (_waits.Count > 0)
                        {
                            // WaitAll rejects an empty array, so the wait is skipped when
                            // StartSave started no worker.
                            WaitAllThreadListClose(_waits);
                        }
                        // The amount added is the page size less _failCount, read after the
                        // workers have finished. For example, a page of 200 with _failCount at 3
                        // adds 197.
                        message.TotalResults += DataConvert.ToInt(currentSize) - _failCount;
                    }
                    else if(!string.IsNullOrEmpty(orderListResponse.ResponseDesc))
                    {
                        // Other page errors are logged and the loop moves on according to HasNext.
                        // The two authorization descriptions end the pass with IsOk false, which
                        // also stops the status loop in the caller.
                        Log.WriteLog("获取订单列表第" + pageindex + "页出错,原因:" + orderListResponse.ResponseDesc);
                        if (orderListResponse.ResponseDesc.Contains("授权令牌无效") || orderListResponse.ResponseDesc.Contains("该资源需要用户授权"))
                        {
                            message.IsOk = false;
                            return;
                        }
                    }
                    // Paging follows HasNext from each response, so a page with no orders and no
                    // description still moves on to the next page when HasNext is true.
                    hasnext = orderListResponse.HasNext;
                    pageindex++;
                }
            }
        }

        /// <summary>
        /// 开始保存订单
        /// </summary>
        /// <param name="orderList"></param>
        private void StartSave(IList<Order> orderList)
        {
            // Splits a page across background workers and adds each worker's ManualResetEvent to
            // _waits, so the caller can wait for the whole page. A null or empty list starts
            // nothing.
            if (orderList != null && orderList.Count > 0)
            {
                IList<Order> order1 = new List<Order>();
                IList<Order> order2 = new List<Order>();
                IList<Order> order3 = new List<Order>();
                IList<Order> order4 = new List<Order>();
                IList<Order> order5 = new List<Order>();
                // Pages of more than 20 orders are dealt round-robin into five lists by index mod
                // 5. For example, 23 orders give lists of 5, 5, 5, 4 and 4, with index 0 going to
                // order1 and index 4 to order5; pages of 20 or fewer go to a single worker.
                if (orderList.Count > 20)
                {

                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            order1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            order2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            order3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            order4.Add(orderList[i]);
                        }
                        else
                        {
                            order5.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    order1 = orderList;
                }
                // For each non-empty list, an unsignalled event is paired with its orders in a
                // one-entry dictionary, which becomes the thread's start parameter. The event is
                // added to _waits so that the caller's WaitAll includes it.
                if (order1 != null && order1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre1 = new ManualResetEvent(false);
                    _waits.Add(mre1);
                    Thread thread1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive if the application exits
                    // while a page is being saved.
                    thread1.IsBackground = true;
                    dicEwhorder.Add(mre1, order1);
                    thread1.Start(dicEwhorder);
                    // Managed thread IDs can be reused after a thread ends, and Dictionary.Add
                    // throws on a duplicate key, so a thread whose ID is already present is not
                    // recorded.
                    if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                    {
                        _threadList.Add(thread1.ManagedThreadId, thread1);
                    }
                }
                // The remaining four lists follow the same pattern. order2 to order5 are filled
                // only for pages of more than 20 orders.
                if (order2 != null && order2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre2 = new ManualResetEvent(false);
                    _waits.Add(mre2);
                    Thread thread2 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread2.IsBackground = true;
                    dicEwhorder.Add(mre2, order2);
                    thread2.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(thread2.ManagedThreadId))
                    {
                        _threadList.Add(thread2.ManagedThreadId, thread2);
                    }
                }
                if (order3 != null && order3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre3 = new ManualResetEvent(false);
                    _waits.Add(mre3);
                    Thread thread3 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread3.IsBackground = true;
                    dicEwhorder.Add(mre3, order3);
                    thread3.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(thread3.ManagedThreadId))
                    {
                        _threadList.Add(thread3.ManagedThreadId, thread3);
                    }
                }
                if (order4 != null && order4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre4 = new ManualResetEvent(false);
                    _waits.Add(mre4);
                    Thread thread4 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread4.IsBackground = true;
                    dicEwhorder.Add(mre4, order4);
                    thread4.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(thread4.ManagedThreadId))
                    {
                        _threadList.Add(thread4.ManagedThreadId, thread4);
                    }
                }
                if (order5 != null && order5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre5 = new ManualResetEvent(false);
                    _waits.Add(mre5);
                    Thread thread5 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread5.IsBackground = true;
                    dicEwhorder.Add(mre5, order5);
                    thread5.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(thread5.ManagedThreadId))
                    {
                        _threadList.Add(thread5.ManagedThreadId, thread5);
                    }
                }
            }
        }
        /// <summary>
        /// 多线程保存订单
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(Object dicEwhorder)
        {
            // Worker body: takes a semaphore permit, then fetches and saves each order in its list
            // by code, counting failures and progress under _lockobj.
            try
            {
                // WaitOne blocks while all permits are held, which limits the number of workers
                // saving at once to the semaphore's size.
                semaphore.WaitOne();//在这里等待许可
            }
            catch (ThreadAbortException)
            {
                // If Stop aborts the thread while it waits for a permit, the events are set so
                // that the page loop blocked in WaitAll can return. ThreadAbortException is raised
                // again at the end of this catch, so the thread does not go on to save orders.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The dictionary built by StartSave holds a single event and its order list.
            Dictionary<EventWaitHandle, IList<Order>> dicEwh = (Dictionary<EventWaitHandle, IList<Order>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<Order>> item in dicEwh)
            {
                IList<Order> orderList = item.Value;
                try
                {
                foreach(Order order in orderList)
                {
                    // _stopThread is true while running. Stop sets it false, and then each
                    // worker ends itself before its next order.
                    if (!_stopThread)
                    {
                        Thread.CurrentThread.Abort();
                        break;
                    }
                    if (order != null)
                    {
                        // true is passed as isCover here, so the _isCover setting does not apply
                        // to saves made by the workers.
                        bool isSave = SaveOrderDetailByCode(order.OrderCode, _sysShop.Id, true);
                        // Up to five workers update the shared counters, so the increments and the
                        // progress event happen under one lock. The event therefore fires on a
                        // worker thread, one call at a time, with both counts set to the running
                        // number of processed orders.
                        lock (_lockobj)
                        {
                            if (!isSave)
                            {
                                _failCount++;
                            }
                            _currentNum++;
                            FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // An exception skips the rest of this worker's list, and those orders are not
                    // added to _failCount or _currentNum.
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // The permit and the event are released in finally, so a failure or an abort
                    // from Stop still frees the next worker and the page loop waiting in WaitAll.
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// 停止线程
        /// </summary>
        public void Stop()
        {
            // Clearing the flag makes running workers end before their next order. Aborting the
            // recorded threads also ends those in the middle of an order or waiting for a permit,
            // and their catch or finally blocks set the events that Download is waiting on.
            _stopThread = false;
            try
            {
                // Keys are copied first because the registry is indexed while threads are aborted.
                List<int> threadKey = new List<int>(_threadList.Keys);
                for (int i = 0; i < threadKey.Count; i++)
                {
                    if (_threadList[threadKey[i]].IsAlive || _threadList[threadKey[i]] != null)
                    {
                        _threadList[threadKey[i]].Abort();
                    }
                }
            }
            catch
            {
                // Exceptions raised while aborting are swallowed, and the flag stays cleared.
                _stopThread = false;
            }
        }
        /// <summary>
        /// 按修改时间保存订单详细信息
        /// </summary>
        /// <param name="orderConditionEntity">下载条件实体类</param>
        /// <returns>下载结果信息</returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Follows the same steps as SaveOrderDetailByCreate: a 200-per-page request, the start
            // clamped to platform time minus 90 days plus one hour, and one SaveOrderDetail pass
            // per status, all sharing this message.
            DownloadMessage message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrdersGetRequest request = new OrdersGetRequest();
            request.PageSize = 200;
            try
            {
                DateTime taoBaoTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                if (startTime.AddDays(90) < taoBaoTime)
                {
                    startTime = taoBaoTime.AddDays(-90).AddHours(1);
                }
                request.StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                request.EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string tempStr = orderConditionEntity.State.Trim(';');
                        string[] states = tempStr.Split(';');
                        for (int i = 0; i < states.Length; i++)
                        {
                            request.OrderStatus = states[i];
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (!message.IsOk) { break; }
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
                    request.OrderStatus = "";
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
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
        /// 获取订单结果总量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Resets the static total before counting. Code mode returns its count without storing
            // it, while the create and update counts are stored in _tatolCount for Download to
            // report later.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    DownloadMessage meg= GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(meg.TotalResults);
                    return meg;
                }
                DownloadMessage mes= GetOrderTotalResultsByUpdate(orderConditionEntity);
                _tatolCount = DataConvert.ToInt(mes.TotalResults);
                return mes;
            }
        }

        /// <summary>
        /// Counts codes without calling the API. "A;B;C" gives 3, "A;" gives 1, and "A;;B" gives 3
        /// because Split keeps the empty entry; IsOk is true even when OrderCodes is empty, with
        /// TotalResults not assigned.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage messaeg = new DownloadMessage();
            messaeg.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string tempStr = orderConditionEntity.OrderCodes.Trim(';');
                    string[] code = tempStr.Split(';'); //请求的订单号
                    messaeg.TotalResults = code.Length;
                }
                else { messaeg.TotalResults = 1; }
            }
            return messaeg;
        }

        /// <summary>
        /// Requests one order per page, so each status costs one small request whose TotalResults
        /// carries the full count. The totals of all statuses are added together through
        /// GetMessage.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                DateTime taoBaoTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                if (startTime.AddDays(90) < taoBaoTime)
                {
                    startTime = taoBaoTime.AddDays(-90).AddHours(1);
                }
                request.StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                request.EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                request.CurPage = 1;
                request.PageSize = 1;//为了快速返回结果，这里使用pageSize为1去获取totalResults总结果值
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string tempStr = orderConditionEntity.State.Trim(';');
                        string[] states = tempStr.Split(';');
                        // Counting stops at the first status after which GetMessage leaves IsOk
                        // false, keeping the sum gathered up to that point.
                        foreach (string state in states)
                        {
                            request.OrderStatus = state;
                            GetMessage(message, request, orderConditionEntity.ShopId);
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
                    request.OrderStatus = "";
                    GetMessage(message, request, orderConditionEntity.ShopId);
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
        /// Adds one status's total to the message. For example, statuses returning 120 and 30 leave
        /// TotalResults at 150.
        /// </summary>
        private void GetMessage(DownloadMessage message, OrdersGetRequest request, int shopId)
        {
            OrdersGetResponse orderListResponse = ToolServer.PELRENIX.Order.OrderListGet(request, shopId);
            // A missing response fails the count but keeps the sum from earlier statuses.
            if (orderListResponse == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            // A zero total or a ResponseCode other than "00000" adds nothing and still counts as
            // OK, unless the description is one of the two authorization messages. A null Success
            // text throws here, and the caller's catch then sets the total to 0.
            if (orderListResponse.Success.ToLower() == "true" && orderListResponse.TotalResults > 0 && orderListResponse.ResponseCode == "00000")
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults + orderListResponse.TotalResults;
                return;
            }
            message.IsOk = true;
            message.TotalResults = message.TotalResults;
            if (!string.IsNullOrEmpty(orderListResponse.ResponseDesc))
            {
                // The description is stored as ErrorMessage even when IsOk remains true.
                message.ErrorMessage = orderListResponse.ResponseDesc;
                if (orderListResponse.ResponseDesc.Contains("授权令牌无效") || orderListResponse.ResponseDesc.Contains("该资源需要用户授权"))
                {
                    message.IsOk = false;
                    Log.WriteLog(orderListResponse.ResponseCode+" "+orderListResponse.ResponseDesc);
                }
            }
        }
        /// <summary>
        /// Counts in the same way as GetOrderTotalResultsByCreate, using a one-order page request
        /// for each status.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                DateTime taoBaoTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                if (startTime.AddDays(90) < taoBaoTime)
                {
                    startTime = taoBaoTime.AddDays(-90).AddHours(1);
                }
                request.StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                request.EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                request.PageSize = 1;//为了快速返回结果，这里使用pageSize为1去获取totalResults总结果值
                request.CurPage = 1;
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string tempStr = orderConditionEntity.State.Trim(';');
                        string[] states = tempStr.Split(';');
                        foreach (string state in states)
                        {
                            request.OrderStatus = state;
                            GetMessage(message, request, orderConditionEntity.ShopId);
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
                    request.OrderStatus = "";
                    GetMessage(message, request, orderConditionEntity.ShopId);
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

        #region IDownloadBaseService  成员
        /// <summary>
        /// 工具的编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 下载订单详细进度改变事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// 下载订单结束事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// 下载进度改变事件
        /// </summary>
        /// <param name="downloadedCount"></param>
        /// <param name="sucCount"></param>
        /// <param name="downloadProgressInfo"></param>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Raised on the calling thread in code mode and on worker threads in listing mode, so
            // handlers run on whichever thread processed the order.
            if (ProgressChanged != null) { ProgressChanged(downloadedCount, sucCount, downloadProgressInfo); }
        }
        /// <summary>
        /// 下载结束事件
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null) { DownloadEnded(successCount, failCount); }
        }
        #endregion

        /// <summary>
        /// 刷新授权
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            string refreshTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            if (string.IsNullOrEmpty(refreshTime) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(refreshTime)).Days > 1)
            {
                bool isRefresh = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (isRefresh)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + isRefresh);
            }
        }
    }
}
