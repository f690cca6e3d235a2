/*
 * Downloads full order details for one shop from the MD order API and saves each order through the
 * detail DAO. It works either with one request per listed order number or by paging order lists
 * over a created-time or updated-time range. GetOrderTotalResults counts the matching orders into
 * a static total. Download then resets the per-run state, fetches pages of 50 in one-day windows
 * and hands each page to StartSave, which spreads it over up to five background threads. Those
 * workers read the shop, cover flag, progress counter and failure flag from fields, are throttled
 * by a semaphore and each set their own event, which Download waits on before reporting through
 * DownloadEnded. Stop clears the run flag and aborts the registered workers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.MDOrderPrint.IService;
using jalrero.MDOrderPrint.DbEntity.ViewEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using TaltaRen.Request.Order;
using TaltaRen.Response.Order;
using TaltaRen.Domain.Order;
using System.Threading;
using Pop.Domain;
using TaltaRen;

namespace jalrero.MDOrderPrint.Service
{
    public class DownloadOfWMOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        #region 构造函数
        public DownloadOfWMOrderDetailService(IDownloadOfWMDetailDao DownloadOfWMOrderDetailDao)
        {
            // The same DAO instance gets SaveOrderDetail calls from the download thread in the
            // by-code path and from several worker threads at once in the paged paths.
            _downloadOfWMDetailDao = DownloadOfWMOrderDetailDao;
            
            RegisterDao(_downloadOfWMDetailDao);
        }
        #endregion

        #region 定义变量。
        //定义Semaphore。
        Semaphore semaphore = new Semaphore(5, 5);
        //定义和数据库打交道的Dao实例变量。
        private IDownloadOfWMDetailDao _downloadOfWMDetailDao;

        /// <summary>
        /// Captured by Download so the worker threads can save with the same shop and cover flag;
        /// SaveOrder reads them from these fields rather than from arguments.
        /// </summary>
        private Sys_shop _sysShop;
        private bool _isCover;
        private bool _isDaownAgentOrder;
        /// <summary>
        /// Number of orders saved by workers in this run, incremented under _lockobj; Download
        /// reports it instead of the counted total when any save failed.
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// Static, so it is shared by every instance: GetOrderTotalResults writes it and the next
        /// Download reads it.
        /// </summary>
        private static int _tatolCount;
        /// <summary>
        /// Download sets it to true at the start of a run, Stop sets it to false, and workers check
        /// it before each order.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Set by any worker whose save throws; Download then reports failure and
        /// SaveOrderDetailByUpdate does not record the update time.
        /// </summary>
        private bool _saveFailed;
        /// <summary>
        /// Set when a list request returns null; only SaveOrderDetailByUpdate resets and reads it.
        /// </summary>
        private bool _requestFailed;
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Guards the increment of _currentNum together with the progress event raised for it.
        /// </summary>
        private static readonly object _lockobj = new object();
        //获取用户取消线程
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        private static IList<string> _orderCodeList;
        /// <summary>
        /// One ManualResetEvent per worker thread started in this run; each worker sets its event
        /// when it ends, and WaitAllThreadListClose blocks until all are set.
        /// </summary>
        private List<EventWaitHandle> _waits;

        #endregion



        #region 实现IDownloadService



        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Semaphore size is ProcessorCount * 2 + 2, e.g. 4 cores give 10 slots; a single core
            // gives 4, which is not above 5, so the 5-slot semaphore from the field initializer is
            // kept.
            int threadNum = Environment.ProcessorCount * 2 + 2;
            if (threadNum > 5)
            {
                semaphore = new Semaphore(threadNum, threadNum);
            }
            // Fresh thread dictionary and wait list, so Stop and the final wait only see threads
            // and events of this run.
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            _saveFailed = false;

            // Kept in fields because the worker threads read the shop and cover flag from there.
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;
            _isDaownAgentOrder = orderConditionEntity.Is_Supplier_Delivery;
           
            // The by-code path saves on this thread and starts no workers, so it skips the wait
            // and keeps the total it counted itself.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // CreateOrUpdate is compared with the enum name; any other value, null included,
                // takes the update path.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }

                // The paged methods return as soon as every page is handed out, while workers may
                // still be saving; waiting here makes _saveFailed and _currentNum final before
                // they are read. In the update path the events are already set, so this returns at
                // once.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
                // When every save succeeds, the reported total is the count from
                // GetOrderTotalResults, not the number of rows saved. Call GetOrderTotalResults
                // before Download, or a total from an earlier run is used.
                _message.TotalResults = _tatolCount;
                // After a failed save the total becomes the number actually saved, e.g. 120
                // counted with 3 saves throwing gives 117 reported and IsOk false.
                if (_saveFailed)
                {
                    _message.IsOk = false;
                    _message.TotalResults = _currentNum;
                }
            }


            // DownloadEnded gets the reported total on success and 0 on failure; the fail count
            // passed is always 0.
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
        /// WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in groups
        /// of 64. Example: 150 handles give groups 0–63 and 64–127 under keys 0 and 1, and the
        /// remaining 22 (128–149) under key 3; only the values are iterated, so the skipped key 2
        /// has no effect.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dictionary = new Dictionary<int, List<EventWaitHandle>>();
            // Exactly 64 handles also take this branch, as one group, since 64 / 64 is 1.
            if (waits.Count / 64 > 0)
            {
                int num = waits.Count /64;
                int mod = 0;

                for (int i = 0; i < num; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        count++;
                    }
                    dictionary.Add(i, list);
                }

                if (waits.Count % 64 > 0)
                {
                    mod = waits.Count - num * 64;
                }

                if (mod > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = 0; j < mod; j++)
                    {
                        list.Add(waits[num * 64 + j]);
                        count++;
                    }
                    dictionary.Add(num + 1, list);
                }

                foreach (var item in dictionary)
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
        /// OrderCodes is a ';'-separated list with leading and trailing ';' ignored: "A;B;" becomes
        /// A and B, while "A;" is treated as the single code A. Each code is fetched and saved in
        /// turn on this thread, and TotalResults is the number saved.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string failCodes = string.Empty;

            DownloadMessage message = new DownloadMessage();
            int successResult = 0;
            int failResult = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string orderCodes = orderConditionEntity.OrderCodes.Trim(';');
                        string[] st = orderCodes.Split(';');
                        for (int i = 0; i < st.Length; i++)
                        {
                            // Only "\r\n" pairs are removed from each piece and spaces stay,
                            // unlike the single-code branch, which also trims spaces and line
                            // breaks. An empty piece, as from "A;;B", is still sent as a request.
                            bool saved = SaveOrderDetailByCode(st[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (saved)
                            {
                                successResult++;
                            }
                            else
                            {
                                failResult++;
                                failCodes = failCodes + st[i].Replace("\r\n", "") + ";";
                            }
                            // Progress is raised after every code, with the number of codes tried
                            // and the number saved so far.
                            FireProgressChanged(i + 1, successResult, "已下载" + (i + 1) + "个订单。");
                        }
                        message.TotalResults = successResult;
                    }
                    else
                    {
                        bool saved = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (saved)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // On failure the raw input, not the trimmed code, is recorded as the
                            // failed code.
                            failCodes = orderConditionEntity.OrderCodes;

                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }

                    // IsOk is true whenever no exception escaped, even if every code failed;
                    // failures show only in TotalResults and the saved fail list.
                    message.IsOk = true;

                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }

                // Written on every call with non-empty codes, so it holds only this run's failures
                // and is empty when all were saved; after an exception it holds the codes that
                // failed before it.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "WMFailCode", "WMCode", failCodes);
            }

            return message;

        }

        /// <summary>
        /// Fetches one order by order number, without distribution info, and saves it with the shop
        /// looked up from shopId. It returns true only when the response, its Response and status
        /// are non-null, ErrCode is "0" and the save does not throw; any exception from the request
        /// or the save is logged and gives false.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            OrderFullInfoGetHighlyRequest request = new OrderFullInfoGetHighlyRequest();
            request.Order_No = code;
            request.Need_Distribution_Info = false;

            try
            {
                OrderFullInfoGetHighlyResponse response = ToolServer.MD.Order.OrderFullInfoGetHighly(request, shopId);
                if (response == null)
                {
                    return false;
                }


                if (response.Response != null && response.status != null && response.status.ErrCode == "0")
                {
                    OrderFullInfoList order = response.Response;
                    if (order == null)
                    {
                        return false;
                    }
                    _downloadOfWMDetailDao.SaveOrderDetail(order, sysShop, isCover);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Splits the created-time range into one-day windows and pages each through
        /// SaveOrderDetail, which starts the workers; Download, not this method, waits for them.
        /// Example: 1st 00:00 to 3rd 12:00 gives Days = 2 and windows 1st–2nd, 2nd–3rd and 3rd
        /// 00:00–12:00. A range under a day is one window, and an end a full day or more before the
        /// start sends no request.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrderFullInfoGetPagingRequest request = new OrderFullInfoGetPagingRequest();
            // SaveOrderDetail divides the window's total by this to get its page count.
            request.PageSize = 50;

            try
            {
                DateTime time = ToolServer.Taobao.TaobaoTime;
                DateTime fristTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime tempTime;
                int date = (endTime - fristTime).Days;
                for (int i = 0; i <= date; i++)
                {
                    if (i == date)
                    {
                        request.CtimeStart = fristTime;
                        request.CtimEnd = endTime;
                        request.Page = 1;
                        request.Pay_Status = orderConditionEntity.Pay_Status;
                        request.Order_Status = orderConditionEntity.Order_Status;
                        request.Order_Source = "";
                        request.Delivery_Status = orderConditionEntity.Delivery_Status;
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    else
                    {
                        // Each window's end becomes the next start, so adjacent windows share
                        // their boundary instant.
                        tempTime = fristTime.AddDays(1);
                        request.CtimeStart = fristTime;
                        request.CtimEnd = tempTime;
                        request.Page = 1;
                        request.Pay_Status = orderConditionEntity.Pay_Status;
                        request.Order_Status = orderConditionEntity.Order_Status;
                        request.Order_Source = "";
                        request.Delivery_Status = orderConditionEntity.Delivery_Status;
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        fristTime = tempTime;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining windows; workers already started keep running,
                // and Download still waits for them.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// Requests page 1 of the window to read TotalNum, then requests every page again, page 1
        /// included, and passes each page's orders to StartSave. A null response sets
        /// _requestFailed and IsOk false; a response with no body is success with nothing to save;
        /// a TotalNum of 0 leaves the message unchanged.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, OrderFullInfoGetPagingRequest request, int shopId, bool isCover)
        {
            OrderFullInfoGetPagingResponse orderListResponse = ToolServer.MD.Order.OrderFullInfoGet(request, shopId);
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            List<OrderListInfo> orderList = new List<OrderListInfo>();
            if (orderListResponse == null)
            {
                message.IsOk = false;
                _requestFailed = true;
                return;
            }

            if (orderListResponse.Response == null)
            {
                orderList = new List<OrderListInfo>();
                message.IsOk = true;
                return;
            }

            if (orderListResponse.Response.TotalNum > 0)
            {
                message.IsOk = true;
                int totalNum = 0;
                totalNum = DataConvert.ToInt(orderListResponse.Response.TotalNum);

                // Example: TotalNum 101 with PageSize 50 gives ceiling(2.02) = 3 pages.
                long totalPage = DataConvert.ToLong(Math.Ceiling((decimal)totalNum / request.PageSize));

                // The request object is shared with the caller, so Page stays at the last page
                // here; the caller sets it back to 1 for the next window.
                for (int page = 1; page <= totalPage; page++)
                {
                    int currentPageSuccessResult = 0;
                    int currentPageFailResult = 0;

                    request.Page = page;
                    orderListResponse = ToolServer.MD.Order.OrderFullInfoGet(request, shopId);
                    // A null page response ends this window with TotalResults set to 0, but the
                    // caller still goes on to the next window.
                    if (orderListResponse == null)
                    {
                        Log.WriteLog("微盟orderListResponse请求失败");
                        _requestFailed = true;
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "微盟orderListResponse请求失败";
                        return;
                    }

                    if (orderListResponse.Response != null && orderListResponse.Response.InfoList != null)
                    {
                        currentPageSuccessResult = orderListResponse.Response.InfoList.Count;

                        StartSave(orderListResponse.Response.InfoList);

                        // This counts orders handed to workers, not orders saved, since the fail
                        // term is always 0; Download replaces TotalResults with the counted total
                        // anyway.
                        message.TotalResults = message.TotalResults + (DataConvert.ToInt(currentPageSuccessResult) - currentPageFailResult);
                    }
                    else
                    {
                        Log.WriteLog("获取订单列表第" + page + "页出错");
                    }
                }
            }
        }

        /// <summary>
        /// Above 20 orders, order i goes to list i mod 5, so 50 orders give five lists of 10 and 23
        /// give 5, 5, 5, 4 and 4; 20 or fewer stay in one list on a single thread. Each non-empty
        /// list gets its own event in _waits and a background thread running SaveOrder, passed a
        /// one-entry dictionary of event to orders. All threads start at once, and the semaphore in
        /// SaveOrder limits how many save together.
        /// </summary>
        private void StartSave(IList<OrderFullInfoList> orderList)
        {
            if (orderList != null)
            {
                if (orderList.Count > 0)
                {
                    IList<OrderFullInfoList> orders0 = new List<OrderFullInfoList>();
                    IList<OrderFullInfoList> orders1 = new List<OrderFullInfoList>();
                    IList<OrderFullInfoList> orders2 = new List<OrderFullInfoList>();
                    IList<OrderFullInfoList> orders3 = new List<OrderFullInfoList>();
                    IList<OrderFullInfoList> orders4 = new List<OrderFullInfoList>();

                    if (orderList.Count > 20)
                    {

                        for (int i = 0; i < orderList.Count; i++)
                        {
                            if (i % 5 == 0)
                            {
                                orders0.Add(orderList[i]);
                            }
                            else if (i % 5 == 1)
                            {
                                orders1.Add(orderList[i]);
                            }
                            else if (i % 5 == 2)
                            {
                                orders2.Add(orderList[i]);
                            }
                            else if (i % 5 == 3)
                            {
                                orders3.Add(orderList[i]);
                            }
                            else
                            {
                                orders4.Add(orderList[i]);
                            }
                        }
                    }
                    else
                    {
                        // With 20 or fewer orders, the worker gets the page's own list object.
                        orders0 = orderList;
                    }

                    if (orders0 != null && orders0.Count > 0)
                    {

                        Dictionary<EventWaitHandle, IList<OrderFullInfoList>> dict = new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        _waits.Add(waitEvent);
                        Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                        // Background threads do not keep the process alive if it exits during a
                        // download.
                        thread.IsBackground = true;
                        dict.Add(waitEvent, orders0);
                        thread.Start(dict);
                        // Registered by managed id so Stop can abort it; an id already present
                        // keeps the thread stored earlier.
                        if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        {
                            _threadList.Add(thread.ManagedThreadId, thread);
                        }
                    }

                    if (orders1 != null && orders1.Count > 0)
                    {
                        Dictionary<EventWaitHandle, IList<OrderFullInfoList>> dict = new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        _waits.Add(waitEvent);
                        Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                        thread.IsBackground = true;
                        dict.Add(waitEvent, orders1);
                        thread.Start(dict);
                        if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        {
                            _threadList.Add(thread.ManagedThreadId, thread);
                        }
                    }

                    if (orders2 != null && orders2.Count > 0)
                    {
                        Dictionary<EventWaitHandle, IList<OrderFullInfoList>> dict = new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        _waits.Add(waitEvent);
                        Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                        thread.IsBackground = true;
                        dict.Add(waitEvent, orders2);
                        thread.Start(dict);
                        if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        {
                            _threadList.Add(thread.ManagedThreadId, thread);
                        }
                    }

                    if (orders3 != null && orders3.Count > 0)
                    {
                        Dictionary<EventWaitHandle, IList<OrderFullInfoList>> dict = new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        _waits.Add(waitEvent);
                        Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                        thread.IsBackground = true;
                        dict.Add(waitEvent, orders3);
                        thread.Start(dict);
                        if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        {
                            _threadList.Add(thread.ManagedThreadId, thread);
                        }
                    }

                    if (orders4 != null && orders4.Count > 0)
                    {
                        Dictionary<EventWaitHandle, IList<OrderFullInfoList>> dict = new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        _waits.Add(waitEvent);
                        Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                        thread.IsBackground = true;
                        dict.Add(waitEvent, orders4);
                        thread.Start(dict);
                        if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        {
                            _threadList.Add(thread.ManagedThreadId, thread);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 保存订单信息。
        /// </summary>
        /// <param name="dicEwhorder">等待句柄与待保存的订单信息。</param>
        private void SaveOrder(object dicEwhorder)
        {

            // If Stop aborts the thread while it waits for a slot, the catch sets the events so
            // the final wait is not left blocked; the abort is raised again at the end of that
            // catch, so the thread does not go on to save.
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

            // StartSave passes a dictionary with one entry, so the outer loop body runs once.
            Dictionary<EventWaitHandle, IList<OrderFullInfoList>> dict = (Dictionary<EventWaitHandle, IList<OrderFullInfoList>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<OrderFullInfoList>> item in dict)
            {
                IList<OrderFullInfoList> orders = item.Value;
                try
                {
                    foreach (OrderFullInfoList order in orders)
                    {
                        // _stopThread is true for a running download. Stop clears it, and then
                        // every worker ends at its next order.
                        if (!_stopThread)
                        {
                            // The abort raised here is caught by the outer catch and logged as a
                            // failed save, and then the finally releases the slot and sets the
                            // event.
                            Thread.CurrentThread.Abort();
                            break;
                        }

                        if (order != null)
                        {

                            try
                            {
                                _downloadOfWMDetailDao.SaveOrderDetail(order, _sysShop, _isCover);
                            }
                            catch (Exception ex)
                            {
                                // A failing order sets the run-wide failure flag and is skipped;
                                // the worker continues with its remaining orders, and _currentNum
                                // does not count the failed one.
                                _saveFailed = true;
                                Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                                continue;
                            }
                            // ProgressChanged handlers run on this worker thread while the lock is
                            // held, and both counts passed are the saved count.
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
                    // The slot is released and the event set before Abort ends the thread, so the
                    // waiting caller wakes even when this worker failed.
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();

                }
            }
        }


        /// <summary>
        /// Clears the run flag so workers end at their next order, then aborts each thread
        /// registered for this run. The ids are copied first; threads registered after the copy are
        /// not aborted here but still stop at the flag. Any exception leaves the flag cleared.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                List<int> list = new List<int>(_threadList.Keys);
                for (int i = 0; i < list.Count; i++)
                {
                    if (_threadList[list[i]].IsAlive || _threadList[list[i]] != null)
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


        /// <summary>
        /// Same one-day windowing as SaveOrderDetailByCreate, filtered by update time instead.
        /// Unlike the created-time path, it waits for the workers itself, because the update time
        /// may only be recorded once every save is known to have succeeded.
        /// </summary>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrderFullInfoGetPagingRequest request = new OrderFullInfoGetPagingRequest();
            request.PageSize = 50;
            try
            {
                DateTime fristTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                // tempTime keeps the original end, which bounds the last window and is also the
                // value recorded as the last update time.
                DateTime tempTime = endTime;
                // Reset here so a failed request from an earlier run does not block recording the
                // update time.
                _requestFailed = false;
                string modifytime = string.Empty;
                DateTime tempTime1;
                int date = (endTime - fristTime).Days;
                for (int i = 0; i <= date; i++)
                {
                    if (i == date)
                    {
                        request.UptimeStart = fristTime;
                        request.UptimeEnd = tempTime;
                        request.Page = 1;
                        request.Order_Status = orderConditionEntity.Order_Status;
                        request.Pay_Status = orderConditionEntity.Pay_Status;
                        request.Order_Source = "";
                        request.Delivery_Status = orderConditionEntity.Delivery_Status;
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    else
                    {
                        tempTime1 = fristTime.AddDays(1);
                        request.UptimeStart = fristTime;
                        request.UptimeEnd = tempTime1;
                        request.Page = 1;
                        request.Order_Status = orderConditionEntity.Order_Status;
                        request.Pay_Status = orderConditionEntity.Pay_Status;
                        request.Order_Source = "";
                        request.Delivery_Status = orderConditionEntity.Delivery_Status;
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        fristTime = tempTime1;
                    }
                }
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
                // Written only when no exception was thrown, every request had a response and
                // every order was saved. It is stored in "yyyy-MM-dd HH:mm:ss" format under the
                // shop id.
                if (!_requestFailed && !_saveFailed)
                {
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), tempTime.ToString("yyyy-MM-dd HH:mm:ss"));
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
        /// 获取订单总数。
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Starts a new count: clears the static code list and total. The by-code branch
            // returns without setting _tatolCount, which stays 0, and Download does not read it on
            // that path; the time-based branches store their total there for Download.
            if (_orderCodeList == null)
            {
                _orderCodeList=new List<string>();
            }
            else
            {
                _orderCodeList.Clear();
            }
            _isDaownAgentOrder = orderConditionEntity.Is_Supplier_Delivery;
            _tatolCount = 0;

            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    DownloadMessage message = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                    
                }
                else
                {
                    DownloadMessage message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
            }
        }

        /// <summary>
        /// 按订单号搜索
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Splits the codes the same way SaveOrderDetailByCode does, so "A;B;C;" gives 3 and
            // "A" or "A;" gives 1; no request is sent. An empty OrderCodes leaves TotalResults
            // unset with IsOk true.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string orderCodes = orderConditionEntity.OrderCodes.Trim(';');
                    string[] st = orderCodes.Split(';');
                    message.TotalResults = st.Length;
                }
                else
                {
                    message.TotalResults = 1;
                } 
            }
            return message;
        }

        /// <summary>
        /// 按创建时间搜索。
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Sums TotalNum over the same one-day created-time windows the download uses,
            // requesting only the first page of each.
            DownloadMessage message = new DownloadMessage();
            OrderFullInfoGetPagingRequest request = new OrderFullInfoGetPagingRequest();

            try
            {
                DateTime time = ToolServer.Taobao.TaobaoTime;
                DateTime fristTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime tempTime;

                int date = (endTime - fristTime).Days;
                for (int i = 0; i <= date; i++)
                {
                    if (i == date)
                    {
                        request.CtimeStart = fristTime;
                        request.CtimEnd = endTime;
                        request.Page = 1;
                        request.PageSize = 50;
                        request.Pay_Status = orderConditionEntity.Pay_Status;
                        request.Order_Status = orderConditionEntity.Order_Status;
                        request.Order_Source = "";
                        request.Delivery_Status = orderConditionEntity.Delivery_Status;
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    else
                    {
                        tempTime = fristTime.AddDays(1);
                        request.CtimeStart = fristTime;
                        request.CtimEnd = tempTime;
                        request.Page = 1;
                        request.PageSize = 50;
                        request.Pay_Status = orderConditionEntity.Pay_Status;
                        request.Order_Status = orderConditionEntity.Order_Status;
                        request.Order_Source = "";
                        request.Delivery_Status = orderConditionEntity.Delivery_Status;
                        GetMessage(message, request, orderConditionEntity.ShopId);
                        fristTime = tempTime;
                    }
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
        /// Adds one window's TotalNum to the running total when the body and list are present,
        /// ErrCode is "0" and the list is non-empty. ErrCode "0" with no orders, or "204", is
        /// success with nothing added; any other code sets IsOk false with the service's message. A
        /// null status throws, and the caller's catch reports failure with total 0. Example:
        /// windows with TotalNum 30, no orders, then 12 give 42.
        /// </summary>
        private void GetMessage(DownloadMessage message, OrderFullInfoGetPagingRequest request, int shopId)
        {
            OrderFullInfoGetPagingResponse orderListResponse = ToolServer.MD.Order.OrderFullInfoGet(request, shopId);
            if (orderListResponse == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }


            if (orderListResponse.Response != null && orderListResponse.Response.InfoList != null && orderListResponse.status.ErrCode == "0" && orderListResponse.Response.InfoList.Count > 0)
            {
                message.TotalResults = message.TotalResults + orderListResponse.Response.TotalNum;
                message.IsOk = true;
                return;
            }
            else if (orderListResponse.status.ErrCode == "0" || orderListResponse.status.ErrCode == "204")
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                return;
            }
            else
            {
                message.IsOk = false;
                message.ErrorMessage =orderListResponse.status.ErrMsg;
            }
        }

        /// <summary>
        /// 按更新时间搜索。
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Update-time counterpart of GetOrderTotalResultsByCreate; its last window ends at the
            // original end time, as in the download.
            DownloadMessage message = new DownloadMessage();
            OrderFullInfoGetPagingRequest request = new OrderFullInfoGetPagingRequest();
            try
            {
                DateTime fristTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime tempTime = endTime;
                string modifytime = string.Empty;
                DateTime tempTime1;

                int date = (endTime - fristTime).Days;
                for (int i = 0; i <= date; i++)
                {
                    if (i == date)
                    {
                        request.UptimeStart = fristTime;
                        request.UptimeEnd = tempTime;
                        request.PageSize = 50;
                        request.Page = 1;
                        request.Order_Status = orderConditionEntity.Order_Status;
                        request.Pay_Status = orderConditionEntity.Pay_Status;
                        request.Order_Source = "";
                        request.Delivery_Status = orderConditionEntity.Delivery_Status;
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    else
                    {
                        tempTime1 = fristTime.AddDays(1);
                        request.UptimeStart = fristTime;
                        request.UptimeEnd = tempTime1;
                        request.PageSize = 50;
                        request.Page = 1;
                        request.Order_Status = orderConditionEntity.Order_Status;
                        request.Pay_Status = orderConditionEntity.Pay_Status;
                        request.Order_Source = "";
                        request.Delivery_Status = orderConditionEntity.Delivery_Status;
                        GetMessage(message, request, orderConditionEntity.ShopId);
                        fristTime = tempTime1;
                    }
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

        #region 实现IBaseService接口
        public string ToolCode { get; set; }
        #endregion

        #region 定义事件接口
        /// <summary>
        /// 下载订单进度
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// Raises ProgressChanged only when a handler is attached; from SaveOrder it runs on a
        /// worker thread, and from SaveOrderDetailByCode on the download thread.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        #endregion

        #region 下载结束事件
        /// <summary>
        /// 下载订单结束
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Every call in this class passes 0 as the fail count.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion
        #region Token刷新

        /// <summary>
        /// 刷新淘宝Token
        /// </summary>
        private void RefreshToken(int shopId)
        {
            // Refreshes the shop's session when no refresh time is stored or more than one whole
            // day has passed: 47 hours gives Days 1 and no refresh, 48 hours gives 2 and a
            // refresh. The time is stored only after a successful refresh, so a failed one is
            // tried again on the next call; the result is logged either way.
            string refreshTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            bool result = false;
            if (string.IsNullOrEmpty(refreshTime) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(refreshTime)).Days > 1)
            {
                result = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (result)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + result);
            }
        }

        #endregion

    }
}
