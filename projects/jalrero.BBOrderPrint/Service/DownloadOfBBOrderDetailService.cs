/*
 * Downloads order details for one shop from the BB order API and saves each order through the
 * detail DAO. Orders come either from an explicit list of order codes, saved one by one on the
 * calling thread, or from order lists filtered by pay time. List results are fetched in pages of
 * 50, and each page is split across up to five background threads. Those threads are throttled by
 * a shared semaphore and tracked by one ManualResetEvent each, and the caller waits on all events
 * before returning. Download reads the static _tatolCount, which only GetOrderTotalResults
 * assigns, so the count call comes before the download call. Progress goes out through
 * ProgressChanged and the end of a run through DownloadEnded, while Stop clears the run flag and
 * aborts the tracked threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using BBSdk.Domain.Order;
using BBSdk.Response.Order;
using BBSdk.Request.Order;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.DbEntity.Enum;


namespace jalrero.BBOrderPrint.Service
{
    /// <summary>
    /// Holds the state of one download run in instance fields that worker threads read and write,
    /// plus static fields shared by every instance.
    /// </summary>
    public class DownloadOfBBOrderDetailService : CommonBaseService, jalrero.BBOrderPrint.IService.IDownloadBaseService
    {
        #region 全局变量
        /// <summary>
        /// 店铺
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// 是否覆盖属性
        /// </summary>
        private bool _isCover;
        /// <summary>
        /// 当前数量
        /// </summary>
        private int _currentNum;
        /// <summary>
        /// 总订单数量
        /// </summary>
        private static int _tatolCount;
        /// <summary>
        /// 失败数量
        /// </summary>
        private int _failCount;
        /// <summary>
        /// 中途终止标志
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// 线程锁对象
        /// </summary>
        private static readonly object _lockobj = new object();

        private static IList<string> _orderCodeList;

        /// <summary>
        /// Threads started by StartSave, keyed by ManagedThreadId; Download replaces the dictionary
        /// at the start of each run, so Stop only reaches threads of the latest run.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// Result of the most recent Download; it is replaced at the start of every run and again
        /// by whichever save path runs.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();

        /// <summary>
        /// Persists each OrderDetailInfo; worker threads and the code-based path both call it, so
        /// its SaveOrderDetail runs concurrently from several threads.
        /// </summary>
        private IDownloadOfBBDetailDao _downloadOfBBDetailDao;

        /// <summary>
        /// One unsignaled ManualResetEvent per worker thread; SaveOrder signals its own event in
        /// its finally block, and the list-based save methods block on the whole list before they
        /// return.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Caps how many worker threads save orders at the same time; with the initial 5 slots, a
        /// sixth thread blocks in WaitOne until another thread releases.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        #endregion
        #region 事件处理类

        /// <summary>
        /// Raised from worker threads as well as the calling thread, so subscribers that touch UI
        /// must marshal to their own thread.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// 下载完成事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;
        #endregion

        #region 构造函数
        public DownloadOfBBOrderDetailService(IDownloadOfBBDetailDao DownloadOfBBOrderDetailDao)
        {
            _downloadOfBBDetailDao = DownloadOfBBOrderDetailDao;
            // Hands the DAO to the base service so it is managed together with the service.
            this.RegisterDao(_downloadOfBBDetailDao);
        }
        #endregion


        #region 委托处理函数

        /// <summary>
        /// 系统委托事件，获取进度与失败数量
        /// </summary>
        /// <param name="downloadedCount"></param>
        /// <param name="sucCount"></param>
        /// <param name="downloadProgressInfo"></param>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // The null check lets the service run with no subscriber attached; invoking a null
            // delegate would throw NullReferenceException.
            if (ProgressChanged != null)
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        /// <summary>
        /// 系统委托事件，获取错误数量
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
                DownloadEnded(successCount, failCount);
        }
        #endregion


        /// <summary>
        /// Refreshes the shop's session at most once per stale period, keyed by shop id in the user
        /// config "RefreshTaobaoSession"/"RefreshTime".
        /// </summary>
        private void RefreshToken(int shopId)
        {
            //刷新服务session
            string dataStr = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession",
                                                     "RefreshTime",
                                                     Renrafen.CommonUtil.DataConvert.ToString(shopId),
                                                      "");

            // TimeSpan.Days counts whole days, so "> 1" needs two full days: a gap of 1 day 23
            // hours gives Days = 1 and no refresh, while 2 days gives Days = 2 and a refresh.
            if (string.IsNullOrEmpty(dataStr) ||
                (ToolServer.Taobao.TaobaoTime - Renrafen.CommonUtil.DataConvert.ToDateTime(dataStr)).Days > 1)
            {
                //刷新接口
                bool flag = ToolServer.ShopData.RefreshTaobaoSession(shopId);

                //保存刷新时间
                if (flag)
                {
                    // The time is saved only when the refresh succeeded, so a failed refresh is
                    // attempted again on the next call.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession",
                        "RefreshTime",
                        Renrafen.CommonUtil.DataConvert.ToString(shopId),
                        Renrafen.CommonUtil.DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }

                Renrafen.CommonUtil.Log.WriteLog("淘宝刷新接口：" + flag);
            }
        }



        /// <summary>
        /// 下载订单详情
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(jalrero.BBOrderPrint.DbEntity.ViewEntity.OrderConditionEntity orderConditionEntity)
        {
            //确定可开启管道数量
            int cpuCount = Environment.ProcessorCount;
            // Environment.ProcessorCount is at least 1, so this is at least 4; with 1 CPU the
            // default 5-slot semaphore stays, with 4 CPUs the count is 10 and a 10-slot semaphore
            // replaces it.
            int semaphoreCount = (cpuCount * 2) + 2;
            if (semaphoreCount > 5)
            {
                semaphore = new Semaphore(semaphoreCount, semaphoreCount);
            }
            // Shared progress counter incremented under _lockobj by the workers; resetting it here
            // restarts progress numbering at 1.
            _currentNum = 0;

            // True means keep working: SaveOrder aborts its thread when it sees false, and Stop is
            // what sets false.
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // Loaded once per run and kept in _sysShop because the worker threads save every order
            // against this shop.
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
          
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;

            // Code-based downloads skip the paged list API and the worker threads entirely.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // Any CreateOrUpdate value other than the Create enum name, including null, takes
                // the update path.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                } else {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }


                // The total saved by the list methods is overwritten with the static count from
                // GetOrderTotalResults; if that was not called for this search, the value left by
                // an earlier call is reported.
                _message.TotalResults = _tatolCount;

            }

            // DownloadEnded always reports a failure count of 0; a failed run reports 0 successes
            // as well.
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

        #region 等待所有线程关闭后返回
        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so the list is split into chunks of 64
        /// that are waited one after another. Example: 130 handles give count = 2, chunks 0..63 and
        /// 64..127, and a remainder of 2 handles.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            // Fewer than 64 handles are waited in one call; exactly 64 gives count = 1 and one
            // full chunk with no remainder.
            if ((waits.Count / 64) > 0)
            {
                int count = waits.Count / 64;
                int otherCount = 0;
                int n = 0;
                for (int j = 0; j < count; j++)
                {
                    List<EventWaitHandle> tempWaits = new List<EventWaitHandle>();
                    int waitCount = 0;
                    for (int i = j * 64; i < ((j + 1) * 64); i++)
                    {
                        tempWaits.Add(waits[i]);
                        waitCount++;
                    }
                    dic.Add(j, tempWaits);
                }

                if (waits.Count % 64 > 0)
                {
                    otherCount = waits.Count - (count * 64);
                }

                if (otherCount > 0)
                {
                    List<EventWaitHandle> tempWaits = new List<EventWaitHandle>();
                    int waitCount = 0;
                    for (int i = 0; i < otherCount; i++)
                    {
                        tempWaits.Add(waits[(count * 64) + i]);
                        waitCount++;
                    }
                    // The key only needs to differ from the full-chunk keys 0..count-1; every
                    // entry is waited regardless of its key.
                    dic.Add(count + 1, tempWaits);
                }

                foreach (KeyValuePair<int, List<EventWaitHandle>> pair in dic)
                {
                    if (pair.Value.Count > 0)
                    {
                        // Blocks until every event in this chunk is set, i.e. until each of those
                        // worker threads has reached its finally block.
                        WaitHandle.WaitAll(pair.Value.ToArray());
                    }
                }


            }
            else
            {
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        #endregion

        #region 批量保存指定的订单集合中的编码
        /// <summary>
        /// 批量保存指定的订单集合中的编码
        /// </summary>
        /// <param name="orderConditionEntity">订单下载条件</param>
        /// <returns>DownloadMessage订单下载结果信息</returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Collects failed codes separated by ';'; at the end it replaces the
            // "AppConfig"/"BBFailCode"/"BBCode" user setting, so a fully successful run stores an
            // empty list.
            string failIids = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int sucCount = 0;
            int failCount = 0;
            // With no codes the default message comes back: no progress event and no change to the
            // failure setting.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    //下载批量订单
                    if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {

                        string codestr = orderConditionEntity.OrderCodes.Trim(new char[] { ';' });
                        string[] codeArray = codestr.Split(new char[] { ';' });
                        for (int i = 0; i < codeArray.Length; i++)
                        {
                            //下载订单
                            bool success = SaveOrderDetailByCode(codeArray[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);


                            if (success)
                            {
                                sucCount++;

                            }
                            else
                            {
                                failCount++;
                                failIids = failIids + codeArray[i].Replace("\r\n", "") + ";";

                            }

                            // Reports the number of codes processed so far and how many of them
                            // succeeded; e.g. after the third code with one failure it sends (3,
                            // 2).
                            FireProgressChanged(i + 1, sucCount, "已下载" + (i + 1) + "个订单。");
                        }
                        message.TotalResults = sucCount;
                    }
                    else
                    {
                        //下载单个订单
                        bool success = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (success)
                        {
                            message.TotalResults = 1;

                        }
                        else
                        {
                            message.TotalResults = 0;
                            // The failure setting receives the original, untrimmed input.
                            failIids = orderConditionEntity.OrderCodes;
                        }

                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");




                    }
                    // IsOk reflects only whether an exception escaped; individual failed codes are
                    // reported through TotalResults and the failure setting.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // Runs whether or not an exception occurred, so codes that failed before the
                // exception are still recorded.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "BBFailCode", "BBCode", failIids);
            }
            return message;
        }
        #endregion

        #region 保存指定编码的订单
        /// <summary>
        /// 保存指定编码的订单
        /// </summary>
        /// <param name="code">订单编码</param>
        /// <param name="shopId">店铺编号</param>
        /// <param name="isCover">是否覆盖属性</param>
        /// <returns>bool 订单下载是否成功</returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Returns true only when the API answered, the answer carried an OrderDetail, and the
            // DAO saved it without throwing; every other outcome is logged and returns false.
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            OrderDetailGetRequest request = new OrderDetailGetRequest();
            //设置请求参数
      
            request.Oid = code;
            try
            {
                OrderDetailGetResponse response = ToolServer.BB.Order.OrderDetailGet(request, shopId);
                if (response == null)
                {
                    return false;
                }
                OrderDetailInfo orderDetailInfo = null;
                if (response.OrderDetail != null)
                {
                    orderDetailInfo =response.OrderDetail;
                    _downloadOfBBDetailDao.SaveOrderDetail(orderDetailInfo, shop);
                }
                else
                {
                    Log.WriteLog("订单:" + code + "下载失败");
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
        #endregion

        #region 保存编码生成属性指定的订单
        /// <summary>
        /// 保存编码生成属性指定的订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrderListGetRequest request = new OrderListGetRequest();
            try
            {
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                //设置请求参数
                request.TimeRange = "pay_time";
                request.StartTime = startTime;
                request.EndTime = endTime;
                // Each page of 50 orders becomes one StartSave batch of up to five threads.
                request.PageSize = 50;
                // A fresh list makes the final wait cover only threads started by this call.
                _waits = new List<EventWaitHandle>();
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Several statuses separated by ';' are queried one after another; the same
                    // request object is reused, with only Status changed between queries.
                    if (orderConditionEntity.State.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {

                        string skstr = orderConditionEntity.State.Trim(new char[] { ';' });
                        string[] stateArray = skstr.Split(new char[] { ';' });
                        for (int i = 0; i < stateArray.Length; i++)
                        {
                            // DataConvert.ToInt turns each piece into the numeric status the API
                            // filters on.
                            request.Status =DataConvert.ToInt(stateArray[i]);
                            SaveOrderDetail(message,request,orderConditionEntity.ShopId,orderConditionEntity.IsCoverProperty);

                        }
                    }
                    else
                    {
                        request.Status = DataConvert.ToInt(orderConditionEntity.State.Trim(new char[] { ';' }));
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    // Status 0 is sent when no state filter is given.
                    request.Status = 0;
                    SaveOrderDetail(message,request,orderConditionEntity.ShopId,orderConditionEntity.IsCoverProperty);

                }
                // Returns only after every worker started for every status has signaled its event,
                // so saves are finished when Download fires DownloadEnded.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }
            catch (Exception ex)
            {
                // An exception from any status query discards totals accumulated by earlier
                // statuses.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults= 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        private void SaveOrderDetail(DownloadMessage message, OrderListGetRequest request,int shopId, bool isCover){
            // The first request always asks for Page 0; each loop pass then saves the response in
            // hand and requests Page = pageIndex + 1 for the next pass.
            request.Page = 0;
            OrderListGetResponse response = ToolServer.BB.Order.OrderListGet(request,shopId);
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            List<OrderDetailInfo> getList = new List<OrderDetailInfo>();
            // A null response marks the message failed, a response without Info counts as success
            // with nothing saved, and a Count of 0 or less leaves IsOk as it was.
            if (response == null)
            {
                message.IsOk = false;
                return;
            }
            if (response.Info == null)
            {
                message.IsOk = true;
                return;
            }
            if (DataConvert.ToInt(response.Count) > 0)
            {
                message.IsOk = true;

                int totalCount = 0;
                totalCount = DataConvert.ToInt(response.Count);
                // Pages are rounded up: 120 orders at 50 per page give 2.4, so 3 passes.
                long pageCount = DataConvert.ToLong(Math.Ceiling(((decimal)totalCount / (decimal)request.PageSize)));
                for (int pageIndex = 1; pageIndex <= pageCount; pageIndex++)
                {
                    int count = 0;
                    if (response != null && response.Info != null && response.Info.Count > 0)
                    {
                        count = response.Info.Count;
                        StartSave(response.Info);

                        // StartSave only starts threads, so this sum is counted when the page is
                        // handed out, not when its orders are actually stored.
                        message.TotalResults += DataConvert.ToInt(count) - _failCount; 
                    }
                    request.Page = pageIndex + 1;
                    response = ToolServer.BB.Order.OrderListGet(request,shop.Id);
                }
            }
        }
        /// <summary>
        /// Splits one page into at most five lists and starts one background thread per non-empty
        /// list. Each thread gets a single-entry dictionary that maps its own ManualResetEvent to
        /// its orders, and the event is also appended to _waits.
        /// </summary>
        private void StartSave(IList<OrderDetailInfo> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                IList<OrderDetailInfo> thread1List = new List<OrderDetailInfo>();
                IList<OrderDetailInfo> thread2List = new List<OrderDetailInfo>();
                IList<OrderDetailInfo> thread3List = new List<OrderDetailInfo>();
                IList<OrderDetailInfo> thread4List = new List<OrderDetailInfo>();
                IList<OrderDetailInfo> thread5List = new List<OrderDetailInfo>();
                // Pages of more than 20 orders are dealt round-robin by index mod 5: with 50
                // orders, indices 0, 5, 10, ... go to the first list and each list gets 10. Pages
                // of 20 or fewer go to a single thread.
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            thread1List.Add(orderList[i]);
                        } else if (i % 5 == 1)
                        {
                            thread2List.Add(orderList[i]);
                        } else if (i % 5 == 2)
                        {
                            thread3List.Add(orderList[i]);
                        } else if (i % 5 == 3)
                        {
                            thread4List.Add(orderList[i]);
                        } else
                        {
                            thread5List.Add(orderList[i]);
                        }
                    }
                } else
                {
                    // The caller's list itself is handed to the thread rather than a copy.
                    thread1List = orderList;
                }
                if (thread1List != null && thread1List.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    // Created unsignaled, so a wait on it blocks until SaveOrder sets it in its
                    // finally block.
                    ManualResetEvent _waitSign = new ManualResetEvent(false);
                    _waits.Add(_waitSign);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive if the application exits
                    // mid-download.
                    thread.IsBackground = true;
                    dicEwhOrders.Add(_waitSign, thread1List);
                    thread.Start(dicEwhOrders);
                    // The guard keeps Dictionary.Add from throwing if an id is already present.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (thread2List != null && thread2List.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent _waitSign = new ManualResetEvent(false);
                    _waits.Add(_waitSign);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dicEwhOrders.Add(_waitSign, thread2List);
                    thread.Start(dicEwhOrders);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (thread3List != null && thread3List.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent _waitSign = new ManualResetEvent(false);
                    _waits.Add(_waitSign);

                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dicEwhOrders.Add(_waitSign, thread3List);
                    thread.Start(dicEwhOrders);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (thread4List != null && thread4List.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent _waitSign = new ManualResetEvent(false);
                    _waits.Add(_waitSign);

                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dicEwhOrders.Add(_waitSign, thread4List);
                    thread.Start(dicEwhOrders);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (thread5List != null && thread5List.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhOrders = new Dictionary<EventWaitHandle, IList<OrderDetailInfo>>();
                    ManualResetEvent _waitSign = new ManualResetEvent(false);
                    _waits.Add(_waitSign);

                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dicEwhOrders.Add(_waitSign, thread5List);
                    thread.Start(dicEwhOrders);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }

            }
        }
        /// <summary>
        /// Runs on a worker thread: it takes a semaphore slot, then saves each order against
        /// _sysShop and raises progress. Finally it releases the slot, signals the event and aborts
        /// its own thread.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // If the thread is aborted while waiting for a slot, the events are set so the
                // caller's WaitAll does not block forever; the runtime rethrows
                // ThreadAbortException at the end of the catch, so nothing below runs.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<OrderDetailInfo>> dicEwhorders = (Dictionary<EventWaitHandle, IList<OrderDetailInfo>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<OrderDetailInfo>> dic in dicEwhorders)
            {
                IList<OrderDetailInfo> orders = dic.Value;
                try
                {
                    foreach (OrderDetailInfo order in orders)
                    {

                        // Stop sets the flag to false; the thread then aborts itself, the generic
                        // catch below logs the ThreadAbortException, and the finally block still
                        // releases the slot and sets the event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }

                        if (order != null)
                        {
                            _downloadOfBBDetailDao.SaveOrderDetail(order, _sysShop);
                            // The lock keeps concurrent increments from being lost and keeps the
                            // numbers in progress events in order; both counts are the same value
                            // because failed saves end the loop instead of being counted.
                            lock (_lockobj)
                            {
                                _currentNum += 1;
                                FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop for this thread, so the orders left in its list
                    // are skipped.
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Releasing before signaling lets a waiting thread start while the caller sees
                    // this batch as done; the final Abort ends the thread after its one dictionary
                    // entry.
                    semaphore.Release();
                    dic.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }

        }
        #endregion

        #region 停止下载
        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            // Clearing the flag first makes running workers stop at their next order, and aborting
            // reaches threads still blocked in WaitOne; any exception from aborting is swallowed
            // with the flag left false.
            _stopThread = false;
            try
            {

                List<int> keyList = new List<int>(_threadList.Keys);
                for (int i = 0; i < keyList.Count; i++)
                {
                    if (_threadList[keyList[i]].IsAlive || _threadList[keyList[i]] != null)
                    {
                        _threadList[keyList[i]].Abort();
                    }
                }
            }
            catch
            {
                _stopThread = false;
            }
        }
        #endregion
        /// <summary>
        /// 保存编码修改属性指定的订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
             Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
             OrderListGetRequest request = new OrderListGetRequest();
             try
             {
                 DateTime startTime = orderConditionEntity.StartTime;
                 DateTime endTime = orderConditionEntity.EndTime;
                 //设置请求参数
                 request.TimeRange = "pay_time";
                 request.StartTime = startTime;
                 request.EndTime = endTime;
                 request.PageSize = 50;
                 // The update path always queries every status (0) over the pay-time window.
                 request.Status =0;
                 SaveOrderDetail(message,request,orderConditionEntity.ShopId,orderConditionEntity.IsCoverProperty);
                 // Stores the window end per shop under "BBDownload"/"BBOrderUpdateTime"; it is
                 // written after the pages are handed to threads but before waiting for them.
                 ToolServer.ConfigData.SetUserConfig("BBDownload",
                    "BBOrderUpdateTime",
                    DataConvert.ToString(orderConditionEntity.ShopId),
                    endTime.ToString("yyyy-MM-dd HH:mm:ss"));


                 // Blocks until the worker threads started by SaveOrderDetail have finished.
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

        #region 获取订单总数量
        /// <summary>
        /// 获取订单总数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // The code-based branch leaves the static count at 0, which Download does not read for
            // code searches anyway.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {
                DownloadMessage message = GetOrderTotalResultsByCreate(orderConditionEntity);
                // The static count kept here is what Download later reports as TotalResults for
                // list-based runs.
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
        #endregion

        #region 根据商品编码获取订单总数量
        /// <summary>
        /// 根据商品编码获取订单总数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Counts codes without calling the API: "A;B;C;" trims to "A;B;C" and gives 3. Empty
            // input gives IsOk true with the default total.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                //下载批量订单
                if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                {

                    string codestr = orderConditionEntity.OrderCodes.Trim(new char[] { ';' });
                    string[] codeArray = codestr.Split(new char[] { ';' });
                    message.TotalResults = codeArray.Length;

                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }
        #endregion

        /// <summary>
        /// 根据编码生成属性获取订单总数量
        /// </summary>
        /// <param name="orderConditionEntity">订单下载条件</param>
        /// <returns>总共数量</returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            OrderListGetRequest request = new OrderListGetRequest();
            try
            {
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                //设置请求参数
                request.TimeRange = "pay_time";
                request.StartTime = startTime;
                request.EndTime = endTime;
                request.Page = 0;
                // PageSize 1 keeps the response small because only response.Count is read.
                request.PageSize = 1;
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {

                        string skstr = orderConditionEntity.State.Trim(new char[] { ';' });
                        string[] stateArray = skstr.Split(new char[] { ';' });
                        foreach (String skkey in stateArray)
                        {
                            request.Status = DataConvert.ToInt(skkey);

                            // Each status is queried separately and GetMessage adds its count to
                            // the same message: statuses "1;2" with counts 30 and 12 give 42.
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        request.Status =DataConvert.ToInt(orderConditionEntity.State.Trim(new char[] { ';' }));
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
        /// Adds response.Count to the running total; a null response marks failure but leaves the
        /// total unchanged. A later successful status sets IsOk back to true.
        /// </summary>
        private void GetMessage(DownloadMessage message, OrderListGetRequest request,int shopId)
        {
            OrderListGetResponse response = ToolServer.BB.Order.OrderListGet(request,shopId);
            if (response == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
            }
            else
            {
                // The raw response body goes to the log on every count query.
                Log.WriteLog(response.Body);
                if (DataConvert.ToInt(response.Count) > 0)
                {
                    message.IsOk = true;
                    message.TotalResults += DataConvert.ToInt(response.Count);
                }
                else
                {
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
            }
        }

        /// <summary>
        /// 根据编码修改属性获取订单总数量
        /// </summary>
        /// <param name="orderConditionEntity">订单下载条件</param>
        /// <returns>总共数量</returns>

        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            OrderListGetRequest request = new OrderListGetRequest();
            try
            {
                // A single count request with Status 0 over the given pay-time window gives the
                // total.
                DateTime taobaoTradeTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                DateTime tempTime = endTime;
                //设置请求参数
                request.TimeRange = "pay_time";
                request.StartTime = startTime;
                request.EndTime = endTime;
                request.PageSize =1;
                request.Page = 0;
                request.Status = 0;
                 GetMessage(message,request,orderConditionEntity.ShopId);

                startTime = tempTime;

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

        #region 获取工具标志 Guid格式
        /// <summary>
        /// 获取工具标志 Guid格式
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }
        #endregion
    }
}
