/*
 * Fetches one shop's orders from the ZZPT order API, hands them to IDownLoadOrderDetailDao for
 * local storage, and can count how many orders a query would return. Download takes one of three
 * paths: a list of order codes fetched one at a time on the calling thread, or a created-time or
 * updated-time range cut into windows, where each window and delivery state is paged 200 at a
 * time. Each page is split across up to five background threads. These threads share _sysShop,
 * _currentNum and a semaphore, and Download blocks on their ManualResetEvents before raising
 * DownloadEnded. Progress comes through ProgressChanged from whichever thread saved an order, and
 * Stop clears _stopThread and aborts the recorded threads.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.Enum;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IDao;
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections;
using Jalrero.OrderCommon.Common;
using jalrero.DbEntity.Common;

namespace jalrero.ZZPTOrderPrint.Service
{
    /// <summary>
    /// One instance holds per-run state (shop, counters, wait handles, semaphore) that Download
    /// resets at its start, so two runs at once on the same instance would share and reset the same
    /// fields.
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {

        /// <summary>
        /// Static, so the progress counter update in SaveOrder is serialized across every instance,
        /// not only this one.
        /// </summary>
        private static readonly Object _lockobj = new Object();

        private Sys_shop _sysShop = null;

        /// <summary>
        /// Orders saved so far in the current run; worker threads only change it under _lockobj,
        /// and Download resets it to zero.
        /// </summary>
        private int _currentNum = 0;

        /// <summary>
        /// Static total from the last GetOrderTotalResults call; it is set to 0 first and stays 0
        /// for the code path.
        /// </summary>
        private static int _tatolCount = 0;

        private bool _stopThread = true;

        /// <summary>
        /// One ManualResetEvent per worker thread started by StartSave; Download creates a fresh
        /// list and waits on all of them after the range paths.
        /// </summary>
        private List<EventWaitHandle> _waits;

        /// <summary>
        /// Limits how many SaveOrder workers save at the same time; Download replaces this instance
        /// at the start of every run.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);

        IDownLoadOrderDetailDao _downLoadOrderDetailDao;

        IDictionary<string, string> _dicItemIdAndPhoto = new Dictionary<string, string>();
        IOrdersPrintDao _ordersPrintDao;

        private Dictionary<long, long> _dicOrderCodeAndType = new Dictionary<long, long>();

        /// <summary>
        /// Result of the current run; Download replaces it first and then assigns whatever the
        /// chosen path returns.
        /// </summary>
        DownloadMessage _message = new DownloadMessage();

        public DownloadOfOrderDetailService(IDownLoadOrderDetailDao downLoadOrderDetailDao, IOrdersPrintDao OrdersPrintDao)
        {
            _downLoadOrderDetailDao = downLoadOrderDetailDao;
            _ordersPrintDao = OrdersPrintDao;
        }

        /// <summary>
        /// Shops fetched for the system id 46, with an entry whose Value is "0" inserted first to
        /// stand for all shops.
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 46 });
            shopList.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopList;
        }

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 下载数单详情到本地数据库中并
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Worker limit is twice the logical processor count plus two, so 4 processors give 10
            // concurrent SaveOrder threads; further threads block in semaphore.WaitOne until a
            // slot is released.
            int num = Environment.ProcessorCount * 2 + 2;
            semaphore = new Semaphore(num, num);
            // These resets come before the chosen path starts, because workers read _stopThread
            // and _currentNum and StartSave adds to _waits and _threadList.
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // SaveOrderDetailByCode and SaveOrder store orders against this shop object, so it has
            // to be set here before either runs.
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            // IsSearchByCode wins over CreateOrUpdate; any CreateOrUpdate value other than the
            // new-order name takes the updated-time path.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.新订单.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }

                // Only the range paths start worker threads; waiting here keeps Download from
                // returning or raising DownloadEnded while pages are still being saved.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }

            // On success the ended event reports TotalResults, which in the range paths counts
            // orders handed to workers rather than orders the DAO saved; both calls pass a fail
            // count of 0.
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
        /// of 64, one group after another.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> _dicEw = new Dictionary<int, List<EventWaitHandle>>();
            // Example: 150 handles give groupNum 2, groups of indices 0-63 and 64-127, and a
            // remainder of 22 handles (128-149) stored after them; fewer than 64 handles take the
            // single WaitAll below.
            if (waits.Count / 64 > 0)
            {
                //分组
                int groupNum = waits.Count / 64;
                int singleNum = 0;
                for (int i = 0; i < groupNum; i++)
                {
                    List<EventWaitHandle> outList = new List<EventWaitHandle>();
                    int TenNum = 0;
                    for (int j = (i) * 64; j < (i + 1) * 64; j++)
                    {
                        outList.Add(waits[j]);
                        TenNum++;
                    }
                    _dicEw.Add(i, outList);
                }

                // Handles past the last full group; exactly 128 handles leave singleNum at 0 and
                // no extra group.
                if (waits.Count % 64 > 0)
                {
                    singleNum = waits.Count - groupNum * 64;
                }

                if (singleNum > 0)
                {
                    List<EventWaitHandle> outUnList = new List<EventWaitHandle>();
                    int singleTnum = 0;
                    for (int i = 0; i < singleNum; i++)
                    {
                        outUnList.Add(waits[groupNum * 64 + i]);
                        singleTnum++;
                    }
                    // The remainder is keyed groupNum + 1, which only has to differ from the
                    // full-group keys 0 to groupNum - 1.
                    _dicEw.Add(groupNum + 1, outUnList);
                }

                // Dictionary enumeration order isn't guaranteed, but every group is waited on
                // before returning, so the order doesn't change the outcome.
                foreach (KeyValuePair<int, List<EventWaitHandle>> kv in _dicEw)
                {
                    if (kv.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(kv.Value.ToArray());
                    }
                }
            }
            else
            {
                // Download only calls this when _waits has entries, so this array holds between 1
                // and 63 handles.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 通过订单编号下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Codes are fetched one by one on the calling thread; no workers start here, so
            // Download does not wait afterwards.
            string failOrders = string.Empty;
            DownloadMessage resultMessage = new DownloadMessage();
            int SuccessTotalNum = 0;
            int FailTotalNum = 0;
            // With empty OrderCodes nothing is fetched, IsOk and TotalResults keep their initial
            // values, and the failed-code setting isn't written.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Outer semicolons are trimmed before the check, so "A;B;" takes the list
                    // branch and "A;" the single branch; an empty entry from "A;;B" still counts
                    // as a code.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string OrderCodesLess = orderConditionEntity.OrderCodes.Trim(';');
                        string[] OrderCodes = OrderCodesLess.Split(';');
                        for (int i = 0; i < OrderCodes.Length; i++)
                        {
                            // Each entry has CR-LF pairs removed; a false result appends the
                            // cleaned code plus ';' to failOrders.
                            bool isSuccess = SaveOrderDetailByCode(OrderCodes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, true);
                            if (isSuccess)
                            {
                                SuccessTotalNum++;
                            }
                            else
                            {
                                FailTotalNum++;
                                failOrders += OrderCodes[i].Replace("\r\n", "") + ";";
                            }
                            // First argument is codes tried so far, second is successes so far;
                            // after 3 codes with one failure it passes (3, 2).
                            FireProgressChanged(i + 1, SuccessTotalNum, "已下载" + (i + 1) + "个订单。");
                        }
                        resultMessage.TotalResults = SuccessTotalNum;
                    }
                    else
                    {
                        // The single-code path trims a trailing ';', line breaks and spaces from
                        // OrderCodes.
                        bool result = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, true);
                        if (result)
                        {
                            resultMessage.TotalResults = 1;
                        }
                        else
                        {
                            resultMessage.TotalResults = 0;
                            // The untrimmed input is stored as the failed-code list in this
                            // branch.
                            failOrders = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, DataConvert.ToInt(resultMessage.TotalResults), "已下载1个订单");
                    }

                    // IsOk means the loop finished, not that every code saved; failures show only
                    // in the count and the stored list.
                    resultMessage.IsOk = true;
                }
                catch (Exception ex)
                {
                    resultMessage.IsOk = false;
                    resultMessage.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // This runs after both success and exception, so each run overwrites the stored
                // failed-code list, with an empty string when every code succeeded.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ZZPTFailCode", "ZZPTCode", failOrders);
            }
            return resultMessage;
        }

        /// <summary>
        /// Returns false only when the API call or the save throws; a null response saves nothing
        /// and still returns true. shopId goes to the API call while the save uses _sysShop from
        /// Download, so both must refer to the same shop.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            ZZPTSDK.request.OrderGetRequest request = new ZZPTSDK.request.OrderGetRequest();
            request.Sn = code;
            try
            {
                ZZPTSDK.response.OrderGetResponse response = ToolServer.ZZPT.Order.OrderDetailGet(request, shopId);
                if (response != null)
                {
                    ZZPTSDK.Object.Order.Order order = response.Order;
                    _downLoadOrderDetailDao.SaveOrder(_sysShop, order);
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
        /// 按创建时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // This local shadows the field; Download assigns the returned object back to the
            // field.
            DownloadMessage _message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            ZZPTSDK.request.OrdersGetRequest request = new ZZPTSDK.request.OrdersGetRequest();
            request.PageNum = 200;
            try
            {
                //ZZPT限制开始时间最早为当前时间3个月前。
                DateTime zzptDate = ToolServer.Taobao.TaobaoTime;//ZZPT api当前时间
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime subEndTime = endTime;

                // The start is clamped to midnight three months before the API time taken from
                // ToolServer, as the comment above describes.
                if (startTime < zzptDate.AddMonths(-3)) //判断订单的创建时间是否大于zzpt 3个月
                {
                    startTime = Convert.ToDateTime(zzptDate.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                // The range is cut into windows of at most 30 days: a 75-day range starting at
                // 10:00 on day 1 gets a first window ending at 23:59:59 on day 30, and the next
                // window starts at that same moment.
                while (startTime < endTime)
                {
                    TimeSpan span = endTime - startTime;
                    if (span.TotalDays > 30)
                    {
                        subEndTime = Convert.ToDateTime(startTime.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        subEndTime = endTime;
                    }
                    request.StartTime = startTime;
                    request.EndTime = subEndTime;

                    // State holds delivery states separated by ';'; each state is queried
                    // separately over the window, and a failure skips the remaining states of that
                    // window but not later windows.
                    if (!String.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string stateListTemp = orderConditionEntity.State.Trim(';');
                            string[] stateList = stateListTemp.Split(';');
                            for (int i = 0; i < stateList.Length; i++)
                            {
                                request.Deliver = DataConvert.ToInt(stateList[i]);
                                SaveOrderDetail(_message, request, orderConditionEntity.ShopId, true);
                                if (!_message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Deliver = DataConvert.ToInt(orderConditionEntity.State.TrimEnd(';'));
                            SaveOrderDetail(_message, request, orderConditionEntity.ShopId, true);
                        }
                    }
                    else
                    {
                        SaveOrderDetail(_message, request, orderConditionEntity.ShopId, true);
                    }

                    startTime = subEndTime;
                }
            }
            catch (Exception ex)
            {
                _message.IsOk = false;
                _message.ErrorMessage = ex.Message;
                _message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return _message;
        }

        /// <summary>
        /// Lists one window and state in pages of 200: a first call reads TotalNum, then every page
        /// from 1 to the computed page count is fetched again and passed to StartSave.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, ZZPTSDK.request.OrdersGetRequest request, int shopId, bool isCover)
        {
            string failOrders = string.Empty;
            request.PageNum = 200;
            request.Page = 1;
            Sys_shop sysShop = this.GetShop(shopId);
            // If this first response or its list is null the method returns without touching
            // message, so the caller's IsOk keeps its earlier value.
            ZZPTSDK.response.OrdersGetResponse response = ToolServer.ZZPT.Order.OrderListGet(request, shopId);
            IList<ZZPTSDK.Object.Order.Order> order = null;
            if (response != null)
            {
                order = response.OrderList;
            }
            if (order != null)
            {
                // IsOk is set true only while no error text is recorded, so an earlier failure in
                // the same message keeps IsOk false.
                if (string.IsNullOrEmpty(message.ErrorMessage))
                {
                    message.IsOk = true;
                }
                int totalResults = 0;
                totalResults = DataConvert.ToInt(response.TotalNum);
                // Example: TotalNum 450 gives ceil(450 / 200) = 3 pages; TotalNum 0 gives 0 pages
                // and nothing is saved.
                long totalPage = DataConvert.ToLong(Math.Ceiling((decimal)totalResults / request.PageNum));
                for (int pageIndex = 1; pageIndex <= totalPage; pageIndex++)
                {
                    int count = 0;
                    request.Page = pageIndex;
                    // Page 1 is requested again here, so the probe call above only supplies the
                    // count.
                    response = ToolServer.ZZPT.Order.OrderListGet(request, shopId);
                    // A null page sets the failure state, zeroes TotalResults and skips the rest
                    // of the pages; threads already started keep running.
                    if (response == null)
                    {
                        Log.WriteLog("OrderQueryResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderQueryResponse请求失败";
                        return;
                    }
                    order = response.OrderList;
                    if (order != null)
                    {
                        // StartSave returns once its threads are started, so saving continues in
                        // the background while the next page is fetched.
                        StartSave(order);
                        // count is 0, so this adds the page's order count before any of those
                        // orders is saved.
                        message.TotalResults += DataConvert.ToInt(order.Count) - count;
                        // failOrders is not filled in this method, so this writes an empty string
                        // to the failed-code setting after each page.
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ZZPTFailCode", "ZZPTCode", failOrders);
                    }
                    else
                    {
                        // A null list on one page is only logged; the loop moves on to the next
                        // page.
                        Log.WriteLog("获取订单列表第" + pageIndex + "页出错");
                    }
                }
            }
        }

        /// <summary>
        /// Pages with more than five orders are split round-robin over five lists by index mod 5;
        /// for example, 12 orders give lists of 3, 3, 2, 2 and 2, with indices 0, 5 and 10 in the
        /// first. Five or fewer orders go to the first list alone, so one page starts between one
        /// and five threads.
        /// </summary>
        private void StartSave(IList<ZZPTSDK.Object.Order.Order> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                IList<ZZPTSDK.Object.Order.Order> orderListq = new List<ZZPTSDK.Object.Order.Order>();
                IList<ZZPTSDK.Object.Order.Order> orderListw = new List<ZZPTSDK.Object.Order.Order>();
                IList<ZZPTSDK.Object.Order.Order> orderListe = new List<ZZPTSDK.Object.Order.Order>();
                IList<ZZPTSDK.Object.Order.Order> orderListr = new List<ZZPTSDK.Object.Order.Order>();
                IList<ZZPTSDK.Object.Order.Order> orderListt = new List<ZZPTSDK.Object.Order.Order>();
                if (orderList.Count > 5)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            orderListq.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            orderListw.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            orderListe.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            orderListr.Add(orderList[i]);
                        }
                        else
                        {
                            orderListt.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    // The caller's list is assigned by reference, so it must not change while the
                    // worker reads it.
                    orderListq = orderList;
                }

                // Each non-empty list gets the same setup. Its ManualResetEvent joins _waits
                // before the thread starts, so Download's wait includes it even if the thread
                // finishes at once. The thread receives a one-entry dictionary pairing that event
                // with the list.
                if (orderListq != null && orderListq.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>> orderDic = new Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>>();
                    ManualResetEvent manualEven = new ManualResetEvent(false);
                    _waits.Add(manualEven);
                    Thread thread = new Thread(SaveOrder);
                    // Background threads don't keep the process alive if it exits while saving.
                    thread.IsBackground = true;
                    orderDic.Add(manualEven, orderListq);
                    thread.Start(orderDic);
                    // Threads are kept by ManagedThreadId so Stop can abort them; a thread whose
                    // id is already present is not recorded.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (orderListw != null && orderListw.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>> orderDic = new Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>>();
                    ManualResetEvent manualEven = new ManualResetEvent(false);
                    _waits.Add(manualEven);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    orderDic.Add(manualEven, orderListw);
                    thread.Start(orderDic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (orderListe != null && orderListe.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>> orderDic = new Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>>();
                    ManualResetEvent manualEven = new ManualResetEvent(false);
                    _waits.Add(manualEven);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    orderDic.Add(manualEven, orderListe);
                    thread.Start(orderDic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (orderListr != null && orderListr.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>> orderDic = new Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>>();
                    ManualResetEvent manualEven = new ManualResetEvent(false);
                    _waits.Add(manualEven);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    orderDic.Add(manualEven, orderListr);
                    thread.Start(orderDic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (orderListt != null && orderListt.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>> orderDic = new Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>>();
                    ManualResetEvent manualEven = new ManualResetEvent(false);
                    _waits.Add(manualEven);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    orderDic.Add(manualEven, orderListt);
                    thread.Start(orderDic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
            }
        }

        /// <summary>
        /// Waits for a semaphore slot, then saves each order of its list through the DAO; the
        /// finally block releases the slot and signals the event so Download's wait can finish.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks while all semaphore slots are held by other workers.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting, its events are set so that WaitAll in
                // Download isn't left blocked on them.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>> _dicEwOrder = (Dictionary<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<ZZPTSDK.Object.Order.Order>> kv in _dicEwOrder)
            {
                IList<ZZPTSDK.Object.Order.Order> _orderList = (IList<ZZPTSDK.Object.Order.Order>)kv.Value;
                try
                {
                    foreach (ZZPTSDK.Object.Order.Order order in _orderList)
                    {
                        // _stopThread is true while a download may run. Stop clears it. Workers
                        // check it before each order.
                        if (!this._stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            try
                            {
                                // A failed order is logged and skipped and doesn't count towards
                                // progress.
                                _downLoadOrderDetailDao.SaveOrder(_sysShop, order);
                            }
                            catch (Exception saveEx)
                            {
                                Log.WriteLog("保存订单失败,原因：" + saveEx.ToString());
                                continue;
                            }

                            // The counter increment and the event share the lock, so listeners see
                            // counts in increasing order; the event runs on this worker thread,
                            // and both arguments carry the same running total.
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
                    // Release and Set run whether the loop finished, failed or was stopped; the
                    // dictionary holds one entry, so the outer loop body runs once.
                    semaphore.Release();
                    kv.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Static, so one map is shared by all instances; Download replaces it at the start of each
        /// run, and Stop aborts whatever the current map holds.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();


        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            // The flag is cleared first, so workers that are not aborted in time stop before their
            // next order.
            this._stopThread = false;
            try
            {
                // Keys are copied so the loop walks a snapshot of the map.
                List<int> _keyList = new List<int>(_threadList.Keys);
                for (int i = 0; i < _keyList.Count; i++)
                {
                    if (_threadList[_keyList[i]].IsAlive || _threadList[_keyList[i]] != null)
                    {
                        _threadList[_keyList[i]].Abort();
                    }
                }
            }
            catch
            {
                // An exception from the abort loop ends it early; the flag stays cleared until the
                // next Download sets it to true.
                this._stopThread = false;
            }
        }

        

        /// <summary>
        /// 按更新时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Uses the same window and state loop as the created-time path, but without the
            // three-month clamp and with windows of 24 hours.
            DownloadMessage _message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            ZZPTSDK.request.OrdersGetRequest request = new ZZPTSDK.request.OrdersGetRequest();
            try
            {
                DateTime startTimeDT = orderConditionEntity.StartTime;
                DateTime endTimeDT = orderConditionEntity.EndTime;
                DateTime subEndTimeDT = endTimeDT;

                string startTimeStr = string.Empty;
                while (startTimeDT < endTimeDT)
                {
                    TimeSpan span = endTimeDT - startTimeDT;
                    // 1440 minutes is one day, so a 60-hour range gives windows of 24, 24 and 12
                    // hours, each starting at the previous window's end.
                    if (span.TotalMinutes > 1440)
                    {
                        subEndTimeDT = startTimeDT.AddDays(1);
                    }
                    else
                    {
                        subEndTimeDT = endTimeDT;
                    }
                    request.StartTime = startTimeDT;
                    request.EndTime = subEndTimeDT;

                    if (!String.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string stateListTemp = orderConditionEntity.State.Trim(';');
                            string[] stateList = stateListTemp.Split(';');
                            foreach (string state in stateList)
                            {
                                request.Deliver = DataConvert.ToInt(state);
                                SaveOrderDetail(_message, request, orderConditionEntity.ShopId, true);
                                if (!_message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Deliver = DataConvert.ToInt(orderConditionEntity.State.TrimEnd(';'));
                            SaveOrderDetail(_message, request, orderConditionEntity.ShopId, true);
                        }
                    }
                    else
                    {
                        SaveOrderDetail(_message, request, orderConditionEntity.ShopId, true);
                    }

                    // A failed window stops the loop before its end time is recorded.
                    if (!_message.IsOk)
                    {
                        break;
                    }

                    // Records the end of each finished window under the shop id, so the stored
                    // time moves forward one window at a time; it is written while workers for
                    // that window may still be saving.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderZZPTUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), subEndTimeDT.ToString("yyyy-MM-dd HH:mm:ss"));
                    startTimeDT = subEndTimeDT;
                }
            }
            catch (Exception ex)
            {
                _message.IsOk = false;
                _message.ErrorMessage = ex.Message;
                _message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return _message;
        }

        /// <summary>
        /// Counts without saving: the code path counts entries locally, while the range paths add
        /// up TotalNum from one page-1 call per window and state and also store the result in the
        /// static _tatolCount.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.新订单.ToString())
                {
                    DownloadMessage CountMessage1 = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(CountMessage1.TotalResults);
                    return CountMessage1;
                }
                else
                {
                    DownloadMessage CountMessage2 = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(CountMessage2.TotalResults);
                    return CountMessage2;
                }
            }
        }

        /// <summary>
        /// 通过订单编号获取订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // No API call is made here; IsOk is true even for empty OrderCodes, and TotalResults
            // is left unset.
            DownloadMessage messageCount = new DownloadMessage();
            messageCount.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // Uses the same split as SaveOrderDetailByCode, so the count matches the number of
                // codes it tries; ";A;B;" gives 2.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string OrderCodesLess = orderConditionEntity.OrderCodes.Trim(';');
                    string[] OrderCodes = OrderCodesLess.Split(';');
                    messageCount.TotalResults = OrderCodes.Length;
                }
                else
                {
                    messageCount.TotalResults = 1;
                }
            }
            return messageCount;
        }

        /// <summary>
        /// 计算按创建时间下载获取到的订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Mirrors the clamp and 30-day windows of SaveOrderDetailByCreate, so the count covers
            // the same ranges the download fetches.
            DownloadMessage _message = new DownloadMessage();
            ZZPTSDK.request.OrdersGetRequest request = new ZZPTSDK.request.OrdersGetRequest();
            request.PageNum = 200;
            request.Page = 1;
            try
            {
                //ZZPT限制开始时间最早为当前时间3个月前。
                DateTime zzptDate = ToolServer.Taobao.TaobaoTime;//ZZPT api当前时间
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime subEndTime = endTime;

                if (startTime < zzptDate.AddMonths(-3)) //判断订单的创建时间是否大于zzpt 3个月
                {
                    startTime = Convert.ToDateTime(zzptDate.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                while (startTime < endTime)
                {
                    TimeSpan span = endTime - startTime;
                    if (span.TotalDays > 30)
                    {
                        subEndTime = Convert.ToDateTime(startTime.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        subEndTime = endTime;
                    }

                    request.StartTime = startTime;
                    request.EndTime = subEndTime;
                    if (!String.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string stateListTemp = orderConditionEntity.State.Trim(';');
                            string[] stateList = stateListTemp.Split(';');
                            foreach (string state in stateList)
                            {
                                request.Deliver = DataConvert.ToInt(state);
                                GetMessage(_message, request, orderConditionEntity.ShopId);
                                if (!_message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Deliver = DataConvert.ToInt(orderConditionEntity.State.TrimEnd(';'));
                            GetMessage(_message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        GetMessage(_message, request, orderConditionEntity.ShopId);
                    }
                    // A failed state call doesn't end the window loop here, and a later successful
                    // GetMessage sets IsOk back to true.
                    startTime = subEndTime;
                }
            }
            catch (Exception ex)
            {
                _message.IsOk = false;
                _message.ErrorMessage = ex.Message;
                _message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return _message;
        }

        /// <summary>
        /// Adds the TotalNum of one query to the running total; a null response keeps the total and
        /// marks the message as failed.
        /// </summary>
        private void GetMessage(DownloadMessage message, ZZPTSDK.request.OrdersGetRequest request, int shopId)
        {
            ZZPTSDK.response.OrdersGetResponse response = ToolServer.ZZPT.Order.OrderListGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderGetRequest请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderGetRequest请求失败";
                return;
            }
            message.IsOk = true;
            message.TotalResults += DataConvert.ToLong(response.TotalNum);
        }

        /// <summary>
        /// Same body as GetMessage; the updated-time count calls this one.
        /// </summary>
        private void GetUpdateMessage(DownloadMessage message, ZZPTSDK.request.OrdersGetRequest request, int shopId)
        {
            ZZPTSDK.response.OrdersGetResponse response = ToolServer.ZZPT.Order.OrderListGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderGetRequest请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderGetRequest请求失败";
                return;
            }
            message.IsOk = true;
            message.TotalResults += DataConvert.ToLong(response.TotalNum);
        }

        /// <summary>
        /// 获取到的订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Like the updated-time download: 24-hour windows, no clamp, and the first failed
            // window ends the loop.
            DownloadMessage _message = new DownloadMessage();
            ZZPTSDK.request.OrdersGetRequest request = new ZZPTSDK.request.OrdersGetRequest();
            request.PageNum = 200;
            request.Page = 1;
            try
            {
                DateTime startTimeDT = orderConditionEntity.StartTime;
                DateTime endTimeDT = orderConditionEntity.EndTime;
                DateTime subEndTimeDT = endTimeDT;
                while (startTimeDT < endTimeDT)
                {
                    TimeSpan span = endTimeDT - startTimeDT;
                    if (span.TotalMinutes > 1440)
                    {
                        subEndTimeDT = startTimeDT.AddDays(1);
                    }
                    else
                    {
                        subEndTimeDT = endTimeDT;
                    }

                    request.StartTime = startTimeDT;
                    request.EndTime = subEndTimeDT;
                    if (!String.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string stateListTemp = orderConditionEntity.State.Trim(';');
                            string[] stateList = stateListTemp.Split(';');
                            foreach (string state in stateList)
                            {
                                request.Deliver = DataConvert.ToInt(state);
                                GetUpdateMessage(_message, request, orderConditionEntity.ShopId);
                                if (!_message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Deliver = DataConvert.ToInt(orderConditionEntity.State.TrimEnd(';'));
                            GetUpdateMessage(_message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        GetUpdateMessage(_message, request, orderConditionEntity.ShopId);
                    }
                    if (!_message.IsOk)
                    {
                        break;
                    }
                    startTimeDT = subEndTimeDT;
                }
            }
            catch (Exception ex)
            {
                _message.IsOk = false;
                _message.ErrorMessage = ex.Message;
                _message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return _message;
        }

        /// <summary>
        /// Forwards to FireDownloadEnded with the counts unchanged.
        /// </summary>
        private void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        private void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        /// <summary>
        /// 进度
        /// </summary>
        public event DownloadProgressChanged ProgressChanged;

        /// <summary>
        /// Raised on the calling thread in the code path and on worker threads in the range paths,
        /// so handlers can run on several threads during one run.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        public event DownloadEnded DownloadEnded;

        /// <summary>
        /// Called once per Download, after any worker wait, on the thread that called Download.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        public string ToolCode { get; set; }

    }
}
