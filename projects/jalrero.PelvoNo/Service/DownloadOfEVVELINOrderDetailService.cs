/*
 * Downloads orders from the remote order API for one shop and saves each one through the detail
 * DAO, either by a list of order codes or by a created or modified time window with an optional
 * status filter. Download is the entry point: it resets the per-run counters, resolves the shop,
 * picks a path and reports the outcome through DownloadEnded. The code path fetches and saves
 * orders one by one on the calling thread. The time paths page through OrdersGet 50 orders at a
 * time and split each page into up to five slices, each saved on a background thread that holds a
 * semaphore slot and signals a ManualResetEvent kept in _waits, which the caller waits on before
 * returning. The time-window result subtracts failures from the static _tatolCount, which only
 * GetOrderTotalResults sets, so that call has to come first for the figure to match the current
 * request.
 */
using System;
using System.Collections.Generic;
using BeiKeSDK;
using BeiKeSDK.Object.Order;
using jalrero.PelvoNo.DbEntity;
using jalrero.PelvoNo.DbEntity.Enum;
using jalrero.PelvoNo.DbEntity.ViewEntity;
using jalrero.PelvoNo.IDao;
using jalrero.PelvoNo.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using BeiKeSDK.request;
using BeiKeSDK.response;
using System.Threading;


namespace jalrero.PelvoNo.Service
{
    #region 按照交易编号下载订单
    /// <summary>
    /// Implements IDownloadBaseService on top of CommonBaseService. Instance fields hold the state
    /// of a single run, and Download resets them at its start, so one instance should not run two
    /// downloads at the same time.
    /// </summary>
    public class DownloadOfEVVELINOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Static, so one lock is shared by every instance. It serialises the _failCount and
        /// _currentNum updates and the progress events raised from the save threads.
        /// </summary>
        private static readonly object _lockobj = new object();

        #region 构造函数和相关属性及方法

        /// <summary>
        /// Set by Download before any save thread starts. SaveOrder reads it instead of looking the
        /// shop up again, so it has to be assigned before StartSave runs.
        /// </summary>
        private Sys_shop _sysShop;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="DownloadOfEVVELINOrderDetailDao"></param>
        public DownloadOfEVVELINOrderDetailService(IDownloadOfEVVELINDetailDao DownloadOfEVVELINOrderDetailDao)
        {
            // The same DAO instance serves the code path on the caller's thread and all the worker
            // threads of the time paths.
            _downloadOfEVVELINDetailDao = DownloadOfEVVELINOrderDetailDao;
            RegisterDao(_downloadOfEVVELINDetailDao);
        }

        /// <summary>
        /// Replaced on every Download call, which also returns it.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        //是否覆盖本地数据库,当本地存在数据库时
        private bool _isCover;
        //当前进度数
        private int _currentNum = 0;
        //订单总数
        private static int _tatolCount = 0;
        //下载失败的数量
        private int _failCount = 0;
        //标志线程是否关闭和释放资源
        private bool _stopThread = true;
        //线程集合
        private static Dictionary<int, System.Threading.Thread> _threadList = new Dictionary<int, System.Threading.Thread>();
        //交易编号集合
        private static IList<string> _orderCodeList;

        /// <summary>
        /// Holds one event per started save thread, in start order. Each time path creates a fresh
        /// list before it starts any thread.
        /// </summary>
        private List<EventWaitHandle> _waits;

        //下载订单接口
        private IDownloadOfEVVELINDetailDao _downloadOfEVVELINDetailDao;

        #endregion

        #region 根据订单集合，调用上传订单逻辑
        /// <summary>
        /// 根据下载条件下载并保存订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            //线程池的最大线程数
            var max = Environment.ProcessorCount * 2 + 2;
            // Sizes the save-thread limit from the core count. With 4 cores, max is 10, so the
            // semaphore becomes Semaphore(10, 10). With 1 core, max is 4, which is not above 5, so
            // the field's default 5-slot semaphore is kept.
            if (max > 5)
            {
                semaphore = new Semaphore(max, max);
            }
            // Clears the counters left by an earlier run. The worker threads only ever add to
            // these counters, so they have to start from zero.
            _currentNum = 0;
            _failCount = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            // A new dictionary, so Stop cannot abort threads that belong to a finished run.
            _threadList = new Dictionary<int, Thread>();

            _waits = new List<EventWaitHandle>();
            // The shop is resolved once here and published through _sysShop for the worker
            // threads.
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;

            _isCover = orderConditionEntity.IsCoverProperty;
            // The code path sets TotalResults itself from the number of successful saves, so
            // neither _tatolCount nor _failCount affects it.
            if (orderConditionEntity.IsSearchByCode)//按编号下载
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                //按创建时间下载
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    _currentNum = 0;
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                    // By this point SaveOrderDetailByCreate has waited on every recorded thread
                    // event, so _failCount covers all finished slices. For example, 120 counted
                    // orders with 3 failed saves gives 117.
                    _message.TotalResults = _tatolCount - _failCount;
                }
                else//按修改时间下载
                {
                    _currentNum = 0;
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                    _message.TotalResults = _tatolCount - _failCount;
                }
            }

            // On success the end event reports the computed total. On failure it reports zero. The
            // failure argument is 0 in both calls.
            if (_message.IsOk)
            {

                FireDownloadEnded(_message.TotalResults.ToInt(), 0);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }
            return _message;
        }

        /// <summary>
        /// 等待所有线程结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so the list is cut into groups of 64
            // that are waited on one after another. Callers only invoke this when the list is not
            // empty.
            var dicWaits = new Dictionary<int, List<EventWaitHandle>>();

            // True once there are 64 or more handles. For example, 150 handles gives num = 2, so
            // indexes 0 to 63 and 64 to 127 each form a full group.
            if ((waits.Count) / 64 > 0)
            {
                var num = (waits.Count) / 64;
                var lastNumC = 0;
                for (int n = 0; n < num; n++)
                {
                    var waitParames = new List<EventWaitHandle>();
                    var newI = 0;
                    for (int i = n * 64; i < (n + 1) * 64; i++)
                    {
                        waitParames.Add(waits[i]);
                        newI++;
                    }
                    dicWaits.Add(n, waitParames);
                }
                if (((waits.Count) % 64) > 0)
                {
                    // The remainder after the full groups. With 150 handles this is 150 - 128 =
                    // 22, covering indexes 128 to 149.
                    lastNumC = (waits.Count) - (num * 64);
                }
                if (lastNumC > 0)
                {
                    var lastWaits = new List<EventWaitHandle>();
                    var lastC = 0;
                    for (int t = 0; t < lastNumC; t++)
                    {
                        lastWaits.Add(waits[num * 64 + t]);
                        lastC++;
                    }
                    // The key only has to differ from the keys 0 to num-1 used for the full
                    // groups.
                    dicWaits.Add((num + 1), lastWaits);
                }

                // Every group is waited on until all its handles are set, so the order in which
                // the groups are visited does not change the result.
                foreach (var wait in dicWaits)
                {
                    if (wait.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(wait.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles fit in a single WaitAll call.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        //按交易编号下载订单
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Works on the calling thread without worker threads. Failed codes are collected as
            // "code;" pieces and written to user config after the attempt, so the stored value is
            // empty when every code succeeds.
            string failOrderCodes = string.Empty;
            var message = new DownloadMessage();
            int successCount = 0;
            int failCount = 0;
            // A null or empty code string returns a message that is left at its defaults and
            // writes nothing to config.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Codes are split on ';' after trimming leading and trailing separators. For
                    // example, "A;B;" gives two codes, while "A;" falls through to the single-code
                    // branch as "A".
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string codes = orderConditionEntity.OrderCodes.Trim(';');
                        var orderCodeList = codes.Split(';');
                        for (int i = 0; i < orderCodeList.Length; i++)
                        {
                            // Only the two-character CRLF sequence is removed from each code, so
                            // codes entered one per line after a semicolon still match. Any other
                            // whitespace stays in the code.
                            bool result = SaveOrderDetailByCode(orderCodeList[i].Replace("\r\n", ""),
                                                                orderConditionEntity.ShopId,
                                                                orderConditionEntity.IsCoverProperty);
                            if (result)
                            {
                                successCount++;
                            }
                            else
                            {
                                failCount++;
                                failOrderCodes = failOrderCodes + orderCodeList[i].Replace("\r\n", "") + ";";
                            }
                            // Reports the number of codes attempted so far and the running success
                            // count. The two differ once any code fails.
                            FireProgressChanged(i + 1, successCount, "已下载" + (i + 1) + "个订单。");
                        }
                        message.TotalResults = successCount;
                    }
                    else
                    {
                        // A single code is trimmed of semicolons, CR and LF characters at both
                        // ends before the lookup.
                        var result = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n'),
                                                           orderConditionEntity.ShopId,
                                                           orderConditionEntity.IsCoverProperty);
                        if (result)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // Stores the untrimmed input as the failed code.
                            failOrderCodes = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    // Individual failures do not clear IsOk. Only an exception escaping the loop
                    // sets it to false.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // Runs after both the success path and the catch, so the failed-code list is saved
                // even when the loop stopped partway.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "BBFailCode", "BBCode",
                                                    failOrderCodes);
            }
            return message;
        }

        /// <summary>
        /// Fetches one order by code and saves it. It returns false when the response is null, when
        /// Data is null (the response body is logged), or when the fetch or the save throws (the
        /// exception message is logged). The shop is looked up here on each call rather than taken
        /// from _sysShop.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            OrderGetRequest request = new OrderGetRequest();
            request.OrderId = code;

            try
            {
                OrderGetResponse orderGetResponse = ToolServer.BeiKe.Order.OrderGet(request, shopId);
                if (orderGetResponse == null)
                    return false;

                Order responseOrder;

                if (orderGetResponse.Data != null)
                {
                    responseOrder = orderGetResponse.Data;
                    if (responseOrder == null)
                    {
                        return false;
                    }
                    _downloadOfEVVELINDetailDao.SaveOrderDetail(responseOrder, shop);
                }
                else
                {
                    Log.WriteLog("订单:" + code + "下载失败,失败原因:" + orderGetResponse.body);
                    return false;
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
        /// 按创建时间下载订单
        /// </summary>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Runs one paged query per status. Threads started for every status collect in _waits
            // and are waited on together once all statuses have been dispatched.
            DownloadMessage messageShow = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                request.TimeType = "created";
                request.StartTime = orderConditionEntity.StartTime;
                request.EndTime = orderConditionEntity.EndTime;
                request.PageSize = 50;
                request.PageNo = 1;//默认从第一页开始下载 
                // Started afresh so the wait below only covers threads from this request.
                _waits = new List<EventWaitHandle>();
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Several statuses are separated by ';'. Each one is sent as its own query on
                    // the same request object, and the loop stops at the first status whose query
                    // leaves IsOk false.
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        var allStatus = orderConditionEntity.State.Trim(';');
                        var arrStatus = allStatus.Split(';');
                        for (int i = 0; i < arrStatus.Length; i++)
                        {
                            request.Status = arrStatus[i].ToInt();

                            //保存订单
                            SaveOrderDetail(messageShow, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);

                            if (!messageShow.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.Status = orderConditionEntity.State.Trim(';').ToInt();
                        //保存订单
                        SaveOrderDetail(messageShow, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    request.Status = 0;
                    //保存订单
                    SaveOrderDetail(messageShow, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
                
                // Waiting here blocks until every save thread has signalled, so Download reads
                // final counter values.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }
            catch (Exception ex)
            {
                messageShow.IsOk = false;
                messageShow.ErrorMessage = ex.Message;
                messageShow.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return messageShow;
        }

        private void SaveOrderDetail(DownloadMessage message, OrdersGetRequest request, int shopId, bool isCover)
        {
            // The request object is reused across statuses, and the previous call left PageNo past
            // its last page, so it is reset before the first fetch.
            request.PageNo = 1;
            //获取订单
            OrdersGetResponse ordersGetResponse = ToolServer.BeiKe.Order.OrdersGet(request, shopId);
            // A null response means the query failed and marks the message not OK. A response with
            // null data, a null list or an empty list counts as success with nothing saved.
            if (ordersGetResponse == null)
            {
                message.IsOk = false;
            }
            else
            {
                if (ordersGetResponse.Data == null)
                {
                    message.IsOk = true;
                }
                else if (ordersGetResponse.Data.OrderList == null)
                {
                    message.IsOk = true;
                }
                else
                {
                    if (ordersGetResponse.Data.OrderList.Count <= 0)
                    {
                        message.IsOk = true;
                    }

                    if (ordersGetResponse.Data.Count.ToInt() > 0)
                    {
                        message.IsOk = true;
                        //保存
                        var totalCont = ordersGetResponse.Data.Count.ToInt();
                        // The page count comes from the reported total. For example, 120 orders at
                        // 50 per page gives ceil(2.4) = 3 pages, and exactly 100 gives 2.
                        long totalPage = ((long)Math.Ceiling((((decimal)totalCont) / request.PageSize).ToDecimal()));
                        int pageNo = 1;
                        // The first iteration uses the page-1 response already fetched. Each
                        // iteration then dispatches the current page before requesting the next
                        // one.
                        while (pageNo <= totalPage)
                        {

                            var currentNum = 0;
                            // A page whose response or list is null or empty is skipped, but
                            // paging continues.
                            if (ordersGetResponse != null && ordersGetResponse.Data != null && ordersGetResponse.Data.OrderList != null && ordersGetResponse.Data.OrderList.Count > 0)
                            {
                                currentNum = ordersGetResponse.Data.OrderList.Count;

                                //异步调用上传订单
                                StartSave(ordersGetResponse.Data.OrderList);

                                message.TotalResults += currentNum.ToInt() - _failCount;
                            }

                            pageNo++;
                            request.PageNo = pageNo;
                            ordersGetResponse = ToolServer.BeiKe.Order.OrdersGet(request, shopId);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 异步调用上传
        /// </summary>
        /// <param name="orderList"></param>
        private void StartSave(IList<Order> orderList)
        {
            // Dispatches the orders without waiting. Each non-empty slice gets its own background
            // thread and event, and a null or empty list starts nothing.
            if (orderList != null)
            {
                if (orderList.Count > 0)
                {
                    IList<Order> orderList1 = new List<Order>();
                    IList<Order> orderList2 = new List<Order>();
                    IList<Order> orderList3 = new List<Order>();
                    IList<Order> orderList4 = new List<Order>();
                    IList<Order> orderList5 = new List<Order>();

                    // Lists of more than 20 orders are dealt round-robin by index modulo 5. For
                    // example, 50 orders give five slices of 10, with indexes 0, 5, 10 and so on
                    // in the first slice.
                    if (orderList.Count > 20)
                    {
                        for (var i = 0; i < orderList.Count; i++)
                        {
                            if (i % 5 == 0)
                            {
                                orderList1.Add(orderList[i]);
                            }
                            else if (i % 5 == 1)
                            {
                                orderList2.Add(orderList[i]);
                            }
                            else if (i % 5 == 2)
                            {
                                orderList3.Add(orderList[i]);
                            }
                            else if (i % 5 == 3)
                            {
                                orderList4.Add(orderList[i]);
                            }
                            else
                            {
                                orderList5.Add(orderList[i]);
                            }
                        }
                    }
                    else
                    {
                        // Twenty or fewer orders go to one thread. The slice is the caller's list
                        // itself rather than a copy.
                        orderList1 = orderList;
                    }

                    if (orderList1 !=null)
                    {
                        if (orderList1.Count > 0)
                        {
                            // The thread receives a single-entry dictionary pairing its completion
                            // event with its slice. SaveOrder unpacks it and sets the event when
                            // it is done.
                            Dictionary<EventWaitHandle, IList<Order>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Order>>();
                            ManualResetEvent mEvent = new ManualResetEvent(false);
                            // The event is recorded before the thread starts, so the later wait
                            // covers it even if the thread finishes at once.
                            _waits.Add(mEvent);
                            Thread saveOrderThread = new Thread(SaveOrder);
                            // Background threads do not keep the process alive if it exits while
                            // saves are still running.
                            saveOrderThread.IsBackground = true;
                            dicEwhorder.Add(mEvent, orderList1);
                            saveOrderThread.Start(dicEwhorder);

                            // The check avoids the exception Dictionary.Add throws when the key
                            // already exists.
                            if (!_threadList.ContainsKey(saveOrderThread.ManagedThreadId))
                            {
                                _threadList.Add(saveOrderThread.ManagedThreadId, saveOrderThread);
                            }
                        }
                    }
                    if (orderList2 != null)
                    {
                        if (orderList2.Count > 0)
                        {
                            Dictionary<EventWaitHandle, IList<Order>> dicEwhorder2 = new Dictionary<EventWaitHandle, IList<Order>>();
                            ManualResetEvent mEvent2 = new ManualResetEvent(false);
                            _waits.Add(mEvent2);
                            Thread saveOrderThread2 = new Thread(SaveOrder);
                            saveOrderThread2.IsBackground = true;
                            dicEwhorder2.Add(mEvent2, orderList2);
                            saveOrderThread2.Start(dicEwhorder2);

                            if (!_threadList.ContainsKey(saveOrderThread2.ManagedThreadId))
                            {
                                _threadList.Add(saveOrderThread2.ManagedThreadId, saveOrderThread2);
                            }
                        }
                    }
                    if (orderList3 != null)
                    {
                        if (orderList3.Count > 0)
                        {
                            Dictionary<EventWaitHandle, IList<Order>> dicEwhorder3 = new Dictionary<EventWaitHandle, IList<Order>>();
                            ManualResetEvent mEvent3 = new ManualResetEvent(false);
                            _waits.Add(mEvent3);
                            Thread saveOrderThread3 = new Thread(SaveOrder);
                            saveOrderThread3.IsBackground = true;
                            dicEwhorder3.Add(mEvent3, orderList3);
                            saveOrderThread3.Start(dicEwhorder3);

                            if (!_threadList.ContainsKey(saveOrderThread3.ManagedThreadId))
                            {
                                _threadList.Add(saveOrderThread3.ManagedThreadId, saveOrderThread3);
                            }
                        }
                    }

                    if (orderList4 != null)
                    {
                        if (orderList4.Count > 0)
                        {
                            Dictionary<EventWaitHandle, IList<Order>> dicEwhorder4 = new Dictionary<EventWaitHandle, IList<Order>>();
                            ManualResetEvent mEvent4 = new ManualResetEvent(false);
                            _waits.Add(mEvent4);
                            Thread saveOrderThread4 = new Thread(SaveOrder);
                            saveOrderThread4.IsBackground = true;
                            dicEwhorder4.Add(mEvent4, orderList4);
                            saveOrderThread4.Start(dicEwhorder4);

                            if (!_threadList.ContainsKey(saveOrderThread4.ManagedThreadId))
                            {
                                _threadList.Add(saveOrderThread4.ManagedThreadId, saveOrderThread4);
                            }
                        }
                    }

                    if (orderList5 != null)
                    {
                        if (orderList5.Count > 0)
                        {
                            Dictionary<EventWaitHandle, IList<Order>> dicEwhorder5 = new Dictionary<EventWaitHandle, IList<Order>>();
                            ManualResetEvent mEvent5 = new ManualResetEvent(false);
                            _waits.Add(mEvent5);
                            Thread saveOrderThread5 = new Thread(SaveOrder);
                            saveOrderThread5.IsBackground = true;
                            dicEwhorder5.Add(mEvent5, orderList5);
                            saveOrderThread5.Start(dicEwhorder5);

                            if (!_threadList.ContainsKey(saveOrderThread5.ManagedThreadId))
                            {
                                _threadList.Add(saveOrderThread5.ManagedThreadId, saveOrderThread5);
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Five slots by default, and Download may swap in a larger one. Each SaveOrder thread
        /// takes a slot before saving, so threads beyond the slot count block until another thread
        /// releases one.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while it waits for a slot, its events are set before
                // the abort is rethrown, so WaitAllThreadListClose is not left blocked on a thread
                // that never saved anything.
                foreach (var ewhAborted in (Dictionary<EventWaitHandle, IList<Order>>)dicEwhorder)
                {
                    ewhAborted.Key.Set();
                }
                throw;
            }
            Dictionary<EventWaitHandle, IList<Order>> dicEwhOrderDic = (Dictionary<EventWaitHandle, IList<Order>>)dicEwhorder;
            foreach (var ewh in dicEwhOrderDic)
            {
                try
                {
                    IList<Order> orderList = ewh.Value;
                    foreach (var order in orderList)
                    {
                        // The flag is checked before each order, so a Stop call lets the order
                        // currently being saved finish first.
                        if (!_stopThread)
                        {
                            System.Threading.Thread.CurrentThread.Abort();
                            break;
                        }

                        if (order != null)
                        {
                            try
                            {
                                // Uses the shop that Download stored in _sysShop rather than
                                // looking it up again.
                                _downloadOfEVVELINDetailDao.SaveOrderDetail(order, _sysShop);
                            }
                            catch (Exception saveEx)
                            {
                                Log.WriteLog("保存订单失败,原因：" + saveEx.ToString());
                                // Up to five threads per page can fail at once, so the counter is
                                // only changed under the shared lock. The failed order is skipped
                                // and the loop moves on.
                                lock (_lockobj)
                                {
                                    _failCount++;
                                }
                                continue;
                            }
                            // The increment and the event happen under one lock, so the counts
                            // reported are consecutive. The event runs on this worker thread, so
                            // any handler that updates a UI must marshal to it.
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
                    // The finally block runs whether the slice completed or threw, so the slot is
                    // always returned and the waiting caller is always released.
                    semaphore.Release();
                    ewh.Key.Set();
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }

        //结束线程
        public void Stop()
        {
            // The flag is set first so threads still saving stop at their next order. Every
            // recorded thread is then aborted.
            _stopThread = false;
            try
            {
                // Works on a snapshot of the keys rather than enumerating the dictionary directly.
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
                _stopThread = false;
            }
        }

        /// <summary>
        /// 按修改时间下载订单
        /// </summary>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Same flow as the created-time path, but with TimeType set to "modified" and without
            // a status filter, so it runs a single paged query.
            DownloadMessage messageShow = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                // Started afresh so the wait below only covers threads from this request.
                _waits = new List<EventWaitHandle>();
                request.TimeType = "modified";
                request.StartTime = orderConditionEntity.StartTime;
                request.EndTime = orderConditionEntity.EndTime;
                request.PageSize = 50;

                SaveOrderDetail(messageShow, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }
            catch (Exception ex)
            {
                messageShow.IsOk = false;
                messageShow.ErrorMessage = ex.Message;
                messageShow.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return messageShow;
        }



        //对文件窗口进度进行操作
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Raised on whichever thread is saving: the caller's thread on the code path and worker
        /// threads on the time paths.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }
        /// <summary>
        /// Raised once per Download call, from the calling thread, after all waiting has finished.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
                DownloadEnded(successCount, failCount);
        }
        #endregion

        #region 获取需要下载订单的总记录数
        /// <summary>
        /// 获取需要下载订单的总记录数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // The count is reset so the code path leaves it at zero. The time paths store their
            // count here for Download to subtract failures from later.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }

            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {
                DownloadMessage message = GetOrderTotalResultsByCreate(orderConditionEntity);
                _tatolCount = message.TotalResults.ToInt();
                return message;
            }
            else
            {
                var message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                _tatolCount = message.TotalResults.ToInt();
                return message;
            }
        }

        /// <summary>
        /// Counts the segments left after trimming outer semicolons. Empty inner segments are kept
        /// by Split, so "A;;B" counts 3, and a single code counts 1. Empty input leaves
        /// TotalResults at its default with IsOk set to true.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCode(
            OrderConditionEntity orderConditionEntity)
        {
            var message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string codes = orderConditionEntity.OrderCodes.Trim(';');
                    var orderCodeList = codes.Split(';');
                    message.TotalResults = orderCodeList.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }

            return message;
        }

        
        /// <summary>
        /// 按创建时间
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage GetOrderTotalResultsByCreate(
            OrderConditionEntity orderConditionEntity)
        {
            // PageSize 1 keeps each query small, because only the reported Data.Count is used.
            // With several statuses, the counts are summed per status, and the loop stops at the
            // first failed query.
            var message = new DownloadMessage();

            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                request.TimeType = "created";
                request.PageSize = 1;
                request.StartTime = orderConditionEntity.StartTime;
                request.EndTime = orderConditionEntity.EndTime;
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        var allStatus = orderConditionEntity.State.Trim(';');
                        var arrStatus = allStatus.Split(';');
                        foreach (var status in arrStatus)
                        {
                            request.Status = status.ToInt();

                            GetMessage(message, request, orderConditionEntity.ShopId);


                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.Status = orderConditionEntity.State.Trim(';').ToInt();

                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    request.Status = 0;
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
        /// Adds the response's reported total to the running sum. A null response marks the message
        /// as failed and keeps the sum so far. Null data changes nothing. For statuses "2;5" with
        /// counts 30 and 12, the sum ends at 42.
        /// </summary>
        private void GetMessage(DownloadMessage message, OrdersGetRequest request, int shopId)
        {
            var response = ToolServer.BeiKe.Order.OrdersGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrdersGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrdersGetResponse请求失败";
            }
            else
            {

                if (response.Data != null)
                {
                    if (response.Data.Count.ToInt() > 0)
                    {
                        message.IsOk = true;
                        message.TotalResults += response.Data.Count.ToLong();
                    }
                    else
                    {
                        message.IsOk = true;
                        message.TotalResults = message.TotalResults;
                    }
                }
            }
        }

        /// <summary>
        /// 按修改时间
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // A single query over the modified-time window without a status, so its count is the
            // whole total.
            var message = new DownloadMessage();

            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                request.TimeType = "modified";
                request.PageSize = 1;
                request.StartTime = orderConditionEntity.StartTime;
                request.EndTime = orderConditionEntity.EndTime;

                GetMessage(message, request, orderConditionEntity.ShopId);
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

        public string ToolCode { get; set; }

        /// <summary>
        /// Refreshes the shop session when no refresh time is stored or when more than one whole
        /// day has passed. For example, 1 day 23 hours gives Days = 1 and no refresh, while 2 days
        /// triggers one. The new time is stored only when the refresh succeeds, and the result is
        /// logged either way.
        /// </summary>
        private void RefreshToken(int shopId)
        {
            var refreshStr = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", shopId.ToString(), "");
            if (string.IsNullOrEmpty(refreshStr) || ((ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(refreshStr)).Days > 1))
            {
                var refreshResult = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (refreshResult)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", shopId.ToString(), ToolServer.Taobao.TaobaoTime.ToString());
                }

                Renrafen.CommonUtil.Log.WriteLog("淘宝刷新接口：" + refreshResult);
            }
        }

    }
    #endregion
}
