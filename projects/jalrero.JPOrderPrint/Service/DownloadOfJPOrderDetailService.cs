/*
 * Downloads order details for one shop and saves each through the detail DAO, either for a list of
 * order codes or for all orders created or modified in a time window. GetOrderTotalResults should
 * run first: it counts the expected orders and leaves the count in the static _tatolCount, which
 * Download reports for time-window runs. Those runs page through OrderListGet 50 orders at a time,
 * split each page across up to five background threads that save under a semaphore, and block
 * until each thread's event is set. ProgressChanged and DownloadEnded report progress, and Stop
 * aborts the recorded threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.JPOrderPrint.Common;
using jalrero.JPOrderPrint.DbEntity.ViewEntity;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.DbEntity.Enum;
using jalrero.JPOrderPrint.IDao;
using jalrero.JPOrderPrint.IService;
using Renrafen.ToolBox.Model;

using CaldeRel;
using CaldeRel.Domain;
using CaldeRel.Request;
using CaldeRel.Response;
using System.Threading;
using jalrero.Common;
using System.Runtime.CompilerServices;

namespace jalrero.JPOrderPrint.Service
{
    /// <summary>
    /// Run state lives in instance fields, while the total count, the lock and the thread table are
    /// static and therefore shared by every instance.
    /// </summary>
    public class DownloadOfJPOrderDetailService : CommonBaseService, IDownloadBaseService
    {

        #region 构造函数

        /// <summary>
        /// Stores the DAO used for every save and registers it with the base service; both the
        /// single-code saves and the worker-thread saves go through this one instance.
        /// </summary>
        public DownloadOfJPOrderDetailService(IDownloadOfJPDetailDao DownloadOfJPOrderDetailDao)
        {
            _downloadOfJPDetailDao = DownloadOfJPOrderDetailDao;

            this.RegisterDao(_downloadOfJPDetailDao);
        }

        #endregion

        #region 成员变量

        /// <summary>
        /// Shop resolved in Download; worker threads read it when saving, so it must be set before
        /// any page is handed to StartSave.
        /// </summary>
        private Sys_shop _sysShop;
        private bool _isCover = false;//是否覆盖本地订单属性
        /// <summary>
        /// Running count of orders saved by worker threads in the current run, incremented under
        /// _lockobj and reset to zero at the start of Download.
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// Static, so shared by all instances: GetOrderTotalResults writes it and Download copies
        /// it into the result of a time-window run.
        /// </summary>
        private static int _tatolCount = 0;  //下载多少个
        private DownloadMessage _message = new DownloadMessage();//下载信息
        /// <summary>
        /// Static lock that serialises the _currentNum increment and the progress event raised with
        /// it, since several workers save at once.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Worker threads keyed by ManagedThreadId so Stop can abort them; Download replaces it
        /// with an empty table at the start of each run.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();//线程集合
        /// <summary>
        /// Limits how many workers save at the same time; five slots unless Download replaces it
        /// with a larger one.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);//控制并发
        private int _failCount = 0;
        /// <summary>
        /// True while workers may keep saving: Download sets it to true and Stop sets it to false,
        /// which makes each worker abort before its next order.
        /// </summary>
        private bool _stopThread = false;
        private static IList<string> _orderCodeList;//订单号列表
        /// <summary>
        /// One ManualResetEvent per started worker; WaitAllThreadListClose blocks on these until
        /// every worker has signalled.
        /// </summary>
        private List<EventWaitHandle> _waits = null; //线程事件状态

        private IDownloadOfJPDetailDao _downloadOfJPDetailDao;

        #endregion

        #region 方法

        /// <summary>
        /// 下载订单详情
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            #region 初始化
            int processorCount = Environment.ProcessorCount;//处理器个数(逻辑核心数)
            // With 4 logical cores this gives 10, so the semaphore is rebuilt with 10 slots; with
            // 2 cores it gives 6; with one core it gives 4, which is not above 5, and the default
            // 5-slot semaphore stays.
            int threadCount = 2 * processorCount + 2;//创建线程数
            if (threadCount > 5)
            {
                semaphore = new Semaphore(threadCount, threadCount);
            }

            // Per-run state is reset here; _stopThread must be true before any worker starts, or
            // each worker aborts on its first order.
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            #endregion

            // The shop is kept in _sysShop for the worker threads; the code-search path looks it
            // up again for each order.
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            this._sysShop = sysShop;
            this._isCover = orderConditionEntity.IsCoverProperty;

            if (orderConditionEntity.IsSearchByCode)
            {

                // Code search runs on the calling thread, one order at a time, without worker
                // threads or the semaphore.
                _message = this.SaveOrderDetailByCode(orderConditionEntity);

            }
            else
            {
                #region 创建时间多线程下载

                // Any CreateOrUpdate value other than the create-download enum name is treated as
                // a modified-time download.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.下载订单.ToString())
                {

                    _message = this.SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = this.SaveOrderDetailByUpdate(orderConditionEntity);
                }
                #endregion
       
                // The total accumulated page by page is replaced here by _tatolCount, so a
                // time-window run reports the count from the last GetOrderTotalResults call, or 0
                // if none has run.
                _message.TotalResults = _tatolCount;

            }
            // The failure count passed to DownloadEnded is 0 in both branches; a failed run
            // reports no successes either.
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
        /// Blocks the calling thread until every handle in waits is set. WaitHandle.WaitAll accepts
        /// at most 64 handles, so larger lists are split into groups of 64 plus a remainder group
        /// and waited on group after group. For 150 handles: groupCount is 2, keys 0 and 1 hold
        /// handles 0 to 63 and 64 to 127, and the 22 left over go under key 3. Callers pass only
        /// non-empty lists, since WaitAll rejects an empty array.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> waitsDic = new Dictionary<int, List<EventWaitHandle>>();
            //1.添加线程初始化事件WaitHandles，由于最大支持64个等待线程，所以我们每隔64个线程就分组拆分一次  
            if (waits.Count / 64 > 0)
            {
                //1.1.得到有几组（一组64个线程）线程EventWaitHandle  
                int groupCount = waits.Count / 64;
                //1.2.剩余的线程数
                int groupLeftCount = 0;
                for (int i = 0; i < groupCount; i++)
                {
                    List<EventWaitHandle> threadEventWaitHandle = new List<EventWaitHandle>();
                    int groupCountIndex = 0;
                    // Group i takes the 64 handles from index i*64 up to (i+1)*64 - 1.
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        threadEventWaitHandle.Add(waits[j]);
                        groupCountIndex++;
                    }
                    waitsDic.Add(i, threadEventWaitHandle);
                }
                //1.3.添加剩余的线程初始化EventWaitHandle  
                if (waits.Count % 64 > 0)
                {
                    groupLeftCount = waits.Count - groupCount * 64;
                }
                if (groupLeftCount > 0)
                {
                    List<EventWaitHandle> threadEventWaitHandle = new List<EventWaitHandle>();
                    int groupCountIndex = 0;
                    for (int i = 0; i < groupLeftCount; i++)
                    {
                        threadEventWaitHandle.Add(waits[groupCount * 64 + i]);
                        groupCountIndex++;
                    }
                    // The remainder group is keyed groupCount + 1, which only has to differ from
                    // the full-group keys 0 to groupCount - 1.
                    waitsDic.Add(groupCount + 1, threadEventWaitHandle);
                }
                //2.阻塞主线程，等待线程们都完成  
                foreach (KeyValuePair<int, List<EventWaitHandle>> dic in waitsDic)
                {
                    // Groups are waited on one after another; since every handle must be set
                    // before this returns, the order of the groups does not change the result.
                    if (dic.Value.Count > 0)
                        WaitHandle.WaitAll(dic.Value.ToArray());
                }
            }
            else
            {
                // Fewer than 64 handles fit in a single WaitAll call.
                WaitHandle.WaitAll((WaitHandle[])waits.ToArray());
            }
        }

        #region  根据单号保存订单列表

        /// <summary>
        /// 根据单号下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Collects each code that failed to save followed by ';'; it is written to the user
            // config after the run.
            string errorCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int successCount = 0;
            int failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    //下载多行多个订单编号
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        // Leading and trailing semicolons are removed before splitting, so "A;B;"
                        // gives the two codes A and B; an inner ";;" yields an empty entry that is
                        // still sent as a code.
                        string codeStr = orderConditionEntity.OrderCodes.Trim(';');
                        string[] strOrderCode = codeStr.Split(';');
                        for (int i = 0; i < strOrderCode.Length; i++)
                        {
                            // Only the line break pair \r\n is stripped from each code here, for
                            // input pasted one code per line; surrounding spaces are kept.
                            bool saved = this.SaveOrderDetailByCode(strOrderCode[i].Replace("\r\n", ""), orderConditionEntity.ShopId,
                                                                      orderConditionEntity.IsCoverProperty);
                            if (saved)
                            {
                                successCount++;

                            }
                            else
                            {
                                failCount++;
                                errorCode += strOrderCode[i].Replace("\r\n", "") + ";";
                            }
                            // Progress is raised after every code, with the number attempted so
                            // far and the number saved so far.
                            FireProgressChanged(i + 1, successCount, "已下载" + (i + 1) + "个订单。");
                        }
                        message.TotalResults = successCount;
                    }
                    //下载单个
                    else
                    {
                        // A single code is trimmed of semicolons, line breaks and spaces at both
                        // ends before the lookup.
                        bool saved = this.SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId,
                                                                         orderConditionEntity.IsCoverProperty);
                        if (saved)
                        {
                            message.TotalResults = 1;
                       }
                        else
                        {
                            message.TotalResults = 0;
                            // On failure the raw input, not the trimmed code, is recorded as the
                            // failed code.
                            errorCode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, DataConvert.ToInt(message.TotalResults), "已下载1个订单");
                    }
                    // IsOk means the loop ran without an exception; individual codes that failed
                    // show up only in TotalResults and the stored failed-code list.
                    message.IsOk = true;
                }
                catch (Exception e)
                {
                    message.IsOk = false;
                    message.ErrorMessage = e.Message;

                    Log.WriteLog(e.Message);
                }

                // Written whenever codes were given, even after an exception, so a run with no
                // failures overwrites the stored list with an empty value.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "JPFailCode", "JPCode", errorCode);
            }
            // With no codes given, nothing is downloaded or stored and the message is returned as
            // constructed.
            return message;
        }

        /// <summary>
        /// 根据单号保存订单详情
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            CaldeRel.Request.OrderDetailGetRequest orderRequest = new OrderDetailGetRequest();
            orderRequest.JOrderNo = code;
            try
            {
                // Every failure path returns false instead of throwing, so the caller can count it
                // and move on to the next code: a null response, a null Info, or any exception
                // from the request or the save.
                OrderDetailGetResponse response = ToolServer.JP.Order.OrderDetailGet(orderRequest, shopId);
                if (response == null)
                {
                    return false;
                }
                if (response.Info != null)
                {
                    OrderDetailInfo order = response.Info;
                    if (order == null)
                    {
                        return false;
                    }
                    _downloadOfJPDetailDao.SaveOrderDetail(order,sysShop);
                }
                else
                {
                    Log.WriteLog("订单:" + code + "下载失败");
                    return false;
                }
                
            }
            catch (Exception err)
            {
                Log.WriteLog("订单:" + code + "下载失败,失败原因:" + err.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region 创建时间保存订单详情
        /// <summary>
        /// Downloads all orders created between StartTime and EndTime: builds a 50-per-page request
        /// with details, lets SaveOrderDetail page through it and start workers, then waits for
        /// every worker before returning. Any exception ends the run with IsOk false and a total of
        /// 0, and in that case workers already started are not waited on.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            CaldeRel.Request.OrderListGetRequest request = new CaldeRel.Request.OrderListGetRequest();
            try
            {
                DateTime stime = orderConditionEntity.StartTime;
                DateTime etime = orderConditionEntity.EndTime;

                request.StarCreateTime = stime;
                request.EndCreateTime = etime;
                request.JPagesize = 50;
                request.ShowDetail = 1;

                // Cleared before paging so only this run's worker events are collected;
                // SaveOrderDetail adds to it through StartSave.
                _waits = new List<EventWaitHandle>();
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Only a State holding a comma is used as the filter, with surrounding commas
                    // trimmed: "2,3," becomes "2,3". A single value without a comma, like an empty
                    // State, falls back to the fixed status list.
                    if (orderConditionEntity.State.IndexOf(",") >= 0)
                    {
                        request.JOrderStatus = orderConditionEntity.State.Trim(',');
                        this.SaveOrderDetail(message, request, orderConditionEntity.ShopId,
                                             orderConditionEntity.IsCoverProperty);
                    }
                    else
                    {
                        request.JOrderStatus = "2,3,5,6,9";
                        this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    request.JOrderStatus = "2,3,5,6,9";
                    this.SaveOrderDetail(message, request, orderConditionEntity.ShopId,
                                         orderConditionEntity.IsCoverProperty);
                }


                // WaitAll rejects an empty array, so the wait is skipped when no worker was
                // started, for example when no orders matched.
                if (_waits.Count > 0)
                {
                    this.WaitAllThreadListClose(_waits);
                }

            }
            catch (Exception e)
            {
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0;
                Log.WriteLog(e.Message);
            }
            return message;
        }
        /// <summary>
        /// Fetches the first page, derives the page count from the total it reports, and hands each
        /// page's orders to StartSave, which saves them on background threads. It returns as soon
        /// as the last page is handed off, before the saves finish, so the caller must wait on
        /// _waits. IsOk is set false when the first response is null or a later page comes back
        /// empty.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, CaldeRel.Request.OrderListGetRequest request, int shopId, bool isCover)
        {

            request.JPage = 0;
            OrderListGetResponse response = ToolServer.JP.Order.OrderListGet(request, shopId);
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            if (response == null)
            {
                message.IsOk = false;
                return;
            }
            // A null Response means no result body and counts as success with nothing to save; a
            // Count of 0 leaves IsOk unchanged.
            if (response.Response == null)
            {
                message.IsOk = true;

            }
            else if (response.Response.Count > 0)
            {
                message.IsOk = true;
                int tatalPrev = 0;//初始化数
                tatalPrev = response.Response.Count;

                // Response.Count is taken as the total number of matching orders: with 120 orders
                // and a page size of 50, 120/50 = 2.4 rounds up to 3 pages.
                long jpage = DataConvert.ToLong(Math.Ceiling((decimal)tatalPrev / request.JPagesize));
                int threadCount = 1;

                int currentPaga = 1;
                while (currentPaga <= jpage)
                {
                    int currentCount = 0;
                    // Each page's list must be non-empty; an empty or missing page stops paging
                    // with IsOk false, while workers started for earlier pages keep running.
                    if (response != null && response.Response != null && response.Response.Lists.Count > 0)
                    {
                        currentCount = response.Response.Lists.Count;

                        StartSave(response.Response.Lists);
                        // With threadCount at 1, a page of 50 adds 50 minus _failCount to the
                        // running total.
                        message.TotalResults = (DataConvert.ToInt(currentCount) - _failCount) * threadCount
                            + DataConvert.ToInt(message.TotalResults);
                    }
                    else
                    {
                        Log.WriteLog("获取订单列表第" + currentPaga + "页出错 ");
                        message.IsOk = false;
                        return;
                    }
                    currentPaga += 1;
                    request.JPage = currentPaga;
                    // Fetched at the end of each pass so the next pass processes it; the page
                    // number sent is the incremented counter.
                    response = ToolServer.JP.Order.OrderListGet(request, shopId);
                }
            }
        }


        /// <summary>
        /// Splits one page of orders across up to five worker threads and starts them without
        /// waiting. Pages of more than 20 orders are dealt round-robin by index modulo 5, so 50
        /// orders give five lists of 10 and index 7 lands in the third list; pages of 20 or fewer
        /// go to a single worker as they are. For each non-empty list a ManualResetEvent is added
        /// to _waits and passed with the list to SaveOrder, and the thread is recorded in
        /// _threadList for Stop.
        /// </summary>
        private void StartSave(IList<OrderDetailInfo> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                IList<OrderDetailInfo> threadOne = new List<OrderDetailInfo>();
                IList<OrderDetailInfo> threadTwo = new List<OrderDetailInfo>();
                IList<OrderDetailInfo> threadThree = new List<OrderDetailInfo>();
                IList<OrderDetailInfo> threadFour = new List<OrderDetailInfo>();
                IList<OrderDetailInfo> threadFive = new List<OrderDetailInfo>();
                if (orderList.Count > 20)
                {

                    for (int i = 0; i < orderList.Count; i++)
                    {

                        if (i % 5 == 0)
                        {
                            threadOne.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            threadTwo.Add(orderList[i]);

                        }
                        else if (i % 5 == 2)
                        {
                            threadThree.Add(orderList[i]);

                        }
                        else if (i % 5 == 3)
                        {
                            threadFour.Add(orderList[i]);
                        }
                        else if (i % 5 == 4)
                        {
                            threadFive.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    // The page list itself is assigned, so this worker iterates the response's own
                    // list.
                    threadOne = orderList;
                }
                if (threadOne != null && threadOne.Count > 0)
                {
                    // SaveOrder takes a single object argument, so the event and the orders travel
                    // together as a one-entry dictionary.
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent emOne = new ManualResetEvent(false);
                    _waits.Add(emOne);
                    Thread t1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive if it exits while saves are
                    // still running.
                    t1.IsBackground = true;
                    dicEwhOrder.Add(emOne, threadOne);
                    t1.Start(dicEwhOrder);
                    // The check skips the add when the id is already in the table, avoiding the
                    // exception Dictionary.Add throws on a duplicate key.
                    if (!_threadList.ContainsKey(t1.ManagedThreadId))
                    {
                        _threadList.Add(t1.ManagedThreadId, t1);
                    }
                }
                // The second to fifth lists repeat the same start sequence; each is empty when the
                // page had 20 or fewer orders, so only one thread starts then.
                if (threadTwo != null && threadTwo.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent emOne = new ManualResetEvent(false);
                    _waits.Add(emOne);
                    Thread t1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t1.IsBackground = true;
                    dicEwhOrder.Add(emOne, threadTwo);
                    t1.Start(dicEwhOrder);
                    if (!_threadList.ContainsKey(t1.ManagedThreadId))
                    {
                        _threadList.Add(t1.ManagedThreadId, t1);
                    }
                }
                if (threadThree != null && threadThree.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent emOne = new ManualResetEvent(false);
                    _waits.Add(emOne);
                    Thread t1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t1.IsBackground = true;
                    dicEwhOrder.Add(emOne, threadThree);
                    t1.Start(dicEwhOrder);
                    if (!_threadList.ContainsKey(t1.ManagedThreadId))
                    {
                        _threadList.Add(t1.ManagedThreadId, t1);
                    }
                }
                if (threadFour != null && threadFour.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent emOne = new ManualResetEvent(false);
                    _waits.Add(emOne);
                    Thread t1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t1.IsBackground = true;
                    dicEwhOrder.Add(emOne, threadFour);
                    t1.Start(dicEwhOrder);
                    if (!_threadList.ContainsKey(t1.ManagedThreadId))
                    {
                        _threadList.Add(t1.ManagedThreadId, t1);
                    }
                }
                if (threadFive != null && threadFive.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent emOne = new ManualResetEvent(false);
                    _waits.Add(emOne);
                    Thread t1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t1.IsBackground = true;
                    dicEwhOrder.Add(emOne, threadFive);
                    t1.Start(dicEwhOrder);
                    if (!_threadList.ContainsKey(t1.ManagedThreadId))
                    {
                        _threadList.Add(t1.ManagedThreadId, t1);
                    }
                }
            }

        }

        /// <summary>
        /// 多线程下载线程
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks until a slot is free, so workers beyond the slot count wait here; each
                // worker holds its slot for its whole list.
                semaphore.WaitOne();    //控制几个线程并发执行
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting for a slot, its events are set so
                // WaitAllThreadListClose does not block forever; the abort then continues at the
                // end of this catch, so the code below does not run and no slot is released.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }

            // Cast back to the dictionary built in StartSave, which holds exactly one entry.
            Dictionary<EventWaitHandle, IList<OrderDetailInfo>> list = (Dictionary<EventWaitHandle, IList<OrderDetailInfo>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<OrderDetailInfo>> dic in list)
            {
                IList<OrderDetailInfo> orderList = dic.Value;
                try
                {
                    IList<OrderDetailInfo> threadOne = orderList;
                    foreach (OrderDetailInfo order in threadOne)
                    {
                        // Once Stop has cleared the flag, the worker aborts itself before its next
                        // order, and the finally below still releases the slot and sets the event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {

                            try
                            {
                                // A failed save is logged and skipped without being counted, so
                                // _currentNum counts only saved orders.
                                _downloadOfJPDetailDao.SaveOrderDetail(order, _sysShop);
                            }
                            catch (Exception saveEx)
                            {
                                Log.WriteLog("保存订单失败,原因：" + saveEx.ToString());
                                continue;
                            }

                            // The increment and the progress event share one lock so counts reach
                            // ProgressChanged in order; the handler runs on this worker thread
                            // while the lock is held.
                            lock (_lockobj)
                            {
                                _currentNum += 1;
                                FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }

                        }
                        
                    }

                }
                catch (Exception e)
                {
                    Log.WriteLog("保存订单失败,原因：" + e.ToString());
                }
                finally
                {
                    // Runs on normal completion, on an exception and on abort: the slot is
                    // returned for the next worker and the event is set so the waiting caller can
                    // count this worker as finished.
                    semaphore.Release();
                    dic.Key.Set();    //将模式设置为发信号，即发信号告诉其他线程，线程已经完毕

                    // The thread then aborts itself, which ends it after the first dictionary
                    // entry.
                    Thread.CurrentThread.Abort();   //终止线程
                }
            }

        }

        /// <summary>
        /// 停止线程
        /// </summary>
        public void Stop()
        {
            // Cleared first so workers that are between orders stop at their next check even if
            // the abort below does not reach them.
            _stopThread = false;
            try
            {
                // Keys are copied into a list so the table is not enumerated directly while
                // threads are aborted.
                List<int> keys = new List<int>(_threadList.Keys);

                for (int index = 0; index < keys.Count; index++)
                {
                    if (_threadList[keys[index]].IsAlive || _threadList[keys[index]] != null)
                    {
                        // Abort raises ThreadAbortException in the worker; SaveOrder's catch and
                        // finally blocks set its event, so a caller blocked in
                        // WaitAllThreadListClose can return.
                        _threadList[keys[index]].Abort();
                    }
                }
            }
            catch
            {
                // The flag is also cleared here when an exception occurs while aborting.
                _stopThread = false;
            }

        }

        #endregion

        #region  按照修改时间保存订单
        /// <summary>
        /// 按照修改时间保存订单
        /// </summary>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Same flow as SaveOrderDetailByCreate but filtered by modified time, and always with
            // the fixed status list; State is not applied here.
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            CaldeRel.Request.OrderListGetRequest request = new CaldeRel.Request.OrderListGetRequest();
            try
            {
                DateTime stime = orderConditionEntity.StartTime;
                DateTime etime = orderConditionEntity.EndTime;

                request.StarModifiedTime = stime;
                request.EndModifiedTime = etime;
                request.JPagesize = 50;
                request.ShowDetail = 1;

                _waits = new List<EventWaitHandle>();

                request.JOrderStatus = "2,3,5,6,9";
                this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);

                if (_waits.Count > 0)
                {
                    this.WaitAllThreadListClose(_waits);
                }


            }
            catch (Exception e)
            {
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0;
                Log.WriteLog(e.Message);
            }
            return message;
        }
        #endregion

        #region 获取根据创建或修改时间获取下载的数量
        /// <summary>
        /// 获取下载总结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {

            // Reset first so an earlier count is not reported if this call fails; Download reads
            // this static value for time-window runs, so call this method before Download.
            _tatolCount = 0;

            //按照单号搜索
            if (orderConditionEntity.IsSearchByCode)
            {
                // Code searches return their count without setting _tatolCount; for them Download
                // reports the number actually saved.
                return this.GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            { //按照创建时间
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.下载订单.ToString())
                {
                    // For time-window searches the queried total is also kept for Download.
                    DownloadMessage message = this.GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
                else
                {//按照修改时间
                    DownloadMessage message = this.GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
            }
        }

        /// <summary>
        ///  按照编号获取下载结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Counts codes without contacting the service and reports IsOk true in every case.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                //多行多订单编号
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    // Counted the same way SaveOrderDetailByCode splits them: "A;B;C;" gives 3,
                    // and "A;;B" also gives 3 because the empty entry counts.
                    string codeStr = orderConditionEntity.OrderCodes.Trim(';');
                    string[] strOrderCode = codeStr.Split(';');
                    message.TotalResults = strOrderCode.Length;
                }//单行单个
                else
                {
                    // Text without an inner semicolon counts as one code.
                    message.TotalResults = 1;
                }
            }
            return message;


        }

        /// <summary>
        /// 创建时间下载结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            CaldeRel.Request.OrderListGetRequest request = new CaldeRel.Request.OrderListGetRequest();
            try
            {
                DateTime stime = orderConditionEntity.StartTime;
                DateTime etime = orderConditionEntity.EndTime;

                request.StarCreateTime = stime;
                request.EndCreateTime = etime;
                request.JPage = 0;
                // Page size 1 keeps the response small; only the reported total in Response.Count
                // is read.
                request.JPagesize = 1;

                // The status filter is chosen exactly as in SaveOrderDetailByCreate, so the count
                // covers the same orders the download will request.
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.IndexOf(",") >= 0)
                    {
                        request.JOrderStatus = orderConditionEntity.State.Trim(',');
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    else
                    {
                        request.JOrderStatus = "2,3,5,6,9";
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    request.JOrderStatus = "2,3,5,6,9";
                    GetMessage(message, request, orderConditionEntity.ShopId);

                }
            }
            catch (Exception e)
            {
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0;
                Log.WriteLog(e.Message);
            }
            return message;
        }


        /// <summary>
        /// 获取下载结果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, CaldeRel.Request.OrderListGetRequest request, int shopId)
        {
            // Adds the reported total to TotalResults rather than replacing it; the callers pass a
            // new message, so the result is just Response.Count. A null response is the only case
            // reported as a failure.
            OrderListGetResponse response = ToolServer.JP.Order.OrderListGet(request, shopId);
            OrderListGetResponseChild orders = null;
            if (response == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";

                return;
            }

            // A missing result body means no matching orders and is not treated as an error.
            if (response.Response == null)
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                return;
            }
            orders = response.Response;

            if (orders.Count > 0)
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults + orders.Count;

                return;

            }
            message.IsOk = true;
            message.TotalResults = message.TotalResults;

        }



        /// <summary>
        /// 修改时间获取下载结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            CaldeRel.Request.OrderListGetRequest request = new CaldeRel.Request.OrderListGetRequest();
            try
            {
                DateTime jptime = ToolServer.Taobao.TaobaoTime;
                DateTime stime = orderConditionEntity.StartTime;
                DateTime etime = orderConditionEntity.EndTime;

                request.StarModifiedTime = stime;
                request.EndModifiedTime = etime;
                // Uses the same modified-time window and fixed status list as
                // SaveOrderDetailByUpdate, with page size 1 since only the total is read.
                request.JPagesize = 1;
                request.JPage = 0;
                request.JOrderStatus = "2,3,5,6,9";
                GetMessage(message, request, orderConditionEntity.ShopId);
            }
            catch (Exception e)
            {
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0;
                Log.WriteLog(e.Message);
            }
            return message;
        }
        #endregion

        #endregion

        #region IDownloadBaseService 成员

        public string ToolCode { get; set; }

        #region 事件

        /// <summary>
        /// Raised from worker threads during time-window runs and from the calling thread during
        /// code searches, so handlers may run on either.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        /// <summary>
        /// Raised once at the end of each Download, with the reported total on success and 0
        /// otherwise.
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// The event is copied nowhere; it is checked for subscribers and then invoked directly
        /// with the counts and progress text.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        #endregion

        #endregion

        #region 刷新session
        /// <summary>
        /// Refreshes the shop's session when none is recorded or more than one whole day has passed
        /// since the last success, stored per shop in user config. TimeSpan.Days counts whole days,
        /// so 1 day 23 hours does not refresh and 2 days does. The stored time is updated only when
        /// the refresh succeeds, so a failed refresh is tried again on the next call; the result is
        /// logged either way.
        /// </summary>
        private void RefreshToken(int shopId)
        {
            string reTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            if (string.IsNullOrEmpty(reTime) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(reTime)).Days > 1)///2天刷新一次session防止失效
            {
                bool result = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (result)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));//刷新成功时间
                }
                Log.WriteLog("淘宝刷新接口：" + result);
            }
        }
        #endregion

    }
}
