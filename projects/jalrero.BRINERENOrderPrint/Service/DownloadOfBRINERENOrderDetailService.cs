/*
 * Downloads order details from the BRINEREN order API and saves each order through the detail DAO,
 * either by a list of order codes or by paging through the order list. Download resets the per-run
 * state and picks a path. The code path fetches and saves orders one at a time on the calling
 * thread. The list path hands each page to StartSave, which starts background threads running
 * SaveOrder; each thread signals an event in _waits, and the caller blocks on those events before
 * the end event is raised. GetOrderTotalResults should run before a list download, since Download
 * reports the total it left in the static _tatolCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrinerenSdk.Interface.ClassModel;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.DbEntity;
using jalrero.Tool;
using System.Threading;
using BRINEREN.Api.Response;
using BRINEREN.Api.Request;
using Renrafen.CommonUtil;
using jalrero.Common;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;
using Renrafen.ApiClient;
using Jalrero.OrderCommon.Common;
using Newtonsoft.Json;
using Jalrero.OrderCommon.DzmdInfo;

namespace jalrero.BRINERENOrderPrint.Service
{
    /// <summary>
    /// Only one download should run at a time per instance, because the run state is kept in fields
    /// and several of them (_threadList, _tatolCount) are static and shared across instances.
    /// </summary>
    public class DownloadOfBRINERENOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Static lock that makes the increment of _currentNum and the progress event raised with
        /// it one step, so worker threads report strictly increasing counts.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// 当前店铺信息
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// 是否覆盖本地相同的数据
        /// </summary>
        private bool _isCover;
        /// <summary>
        /// 当前多线程下载的序列号
        /// </summary>
        private int _currentNum;
        /// <summary>
        /// 线程中断失败标志
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// 多线程下载失败的订单数量
        /// </summary>
        private int _failCount;
        /// <summary>
        /// 消息
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// 线程列表
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// 需要下载的订单总数
        /// </summary>
        private static int _tatolCount = 0;
        /// <summary>
        /// Set from outside and never read in the code shown here.
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 下载进度变化事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        /// <summary>
        /// 下载结束事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;
        /// <summary>
        /// Holds one ManualResetEvent per started save thread; the list-download methods wait on
        /// all of them before returning.
        /// </summary>
        private List<EventWaitHandle> _waits = null;
        /// <summary>
        /// 订单代码列表
        /// </summary>
        private static IList<string> _orderCodeList;
        /// <summary>
        /// Limits how many SaveOrder threads save at once; starts with 5 slots and may be replaced
        /// with a larger one by Download.
        /// </summary>
        Semaphore semaphore = new Semaphore(5, 5);

         private IDownloadOfBRINERENDetailDao _downloadOfBRINERENDetailDao;
         /// <summary>
         /// The DAO is kept for saving and also registered with the base service through
         /// RegisterDao.
         /// </summary>
         public DownloadOfBRINERENOrderDetailService(IDownloadOfBRINERENDetailDao DownloadOfBRINERENOrderDetailDao)
        {
            this._downloadOfBRINERENDetailDao = DownloadOfBRINERENOrderDetailDao;
            RegisterDao(this._downloadOfBRINERENDetailDao);
        }
        #region  有线程池
        /// <summary>
        /// Runs one download and always raises DownloadEnded before returning, reporting (0, 0)
        /// when the run failed.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Example: with 4 processors this gives 4*2+2 = 10, which is more than 5, so the
            // semaphore is rebuilt with 10 slots; with 1 processor it gives 4 and the existing
            // semaphore is kept.
            int maxWorkThreads = System.Environment.ProcessorCount * 2 + 2;
            if (maxWorkThreads>5)
            {
                semaphore = new Semaphore(maxWorkThreads, maxWorkThreads);
            }
            
            // Clears the counters, the stop flag (true means keep running), the thread list and
            // the wait handles left by an earlier run; SaveOrder reads these fields.
            _currentNum = 0;
            _failCount = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList =new Dictionary<int,Thread>();
            _waits = new List<EventWaitHandle>();
            // The shop is stored in _sysShop because the worker threads save orders against it.
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // The Create and Update paths both page through the order list with the same page
                // size.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }
                // For list downloads the reported total is the count stored by the earlier
                // GetOrderTotalResults call, not the number of orders this run paged through; it
                // stays 0 if that call was not made.
                _message.TotalResults = _tatolCount;
            }
            if (_message.IsOk)
            {
                // Success is the expected total minus the saves counted as failed by the worker
                // threads. Example: total 45, 2 failed saves gives DownloadEnded(43, 2).
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults) - _failCount, _failCount);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }
            return _message;
        }
        /// <summary>
        /// 等待线程执行完毕
        /// （WaitHandle.WaitAll执行的等待线程个数不能超过64个）
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // Splits the handles into groups of at most 64 and waits on each group in turn, so it
            // returns only after every handle is set.
            Dictionary<int, List<EventWaitHandle>> datailDic = new Dictionary<int, List<EventWaitHandle>>();
            if ((waits.Count / 64) > 0)
            {
                // Example: 150 handles gives num = 2 full groups (indexes 0-63 and 64-127) and
                // num2 = 150 - 128 = 22 handles left over (indexes 128-149).
                int num = (waits.Count / 64);
                int num2 = 0;
                for (int i = 0; i < num; i++)
                {
                    List<EventWaitHandle> info = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = i * 64; j < ((i + 1) * 64); j++)
                    {
                        info.Add(waits[j]);
                        count++;
                    }
                    datailDic.Add(i, info);
                }
                if ((waits.Count % 64) > 0)
                {
                    num2 = (waits.Count - (num * 64));
                }
                if (num2 > 0)
                {
                    List<EventWaitHandle> infoeqs = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = 0; j < num2; j++)
                    {
                        infoeqs.Add(waits[(num * 64) + j]);
                        count++;
                    }
                    datailDic.Add((num + 1), infoeqs);
                }
                // The groups are waited on one after another; the total wait is still until the
                // last handle is set.
                foreach (var info in datailDic)
                {
                    if (info.Value.Count > 0)
                    {
                        WaitHandle[] infos = info.Value.ToArray();
                        WaitHandle.WaitAll(infos);
                    }
                }
            }
            else
            {
                // With fewer than 64 handles a single WaitAll covers them all.
                WaitHandle[] infos = waits.ToArray();
                WaitHandle.WaitAll(infos);
            }
        }
        /// <summary>
        /// 按订单编号下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // orderFail collects the failed codes, each followed by ';'. After the attempt, even
            // one that threw, it is written to the user config, replacing the list stored by the
            // previous code download.
            string orderFail = string.Empty;
            var messageByCode = new DownloadMessage();
            int sucCount = 0;
            int failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Outer semicolons are trimmed first. "A;B;" becomes "A;B", which still
                    // contains ';' and takes the loop, while "A;" becomes "A" and takes the
                    // single-code branch.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] orderCode = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        #region 循环下载订单
                        for (int i = 0; i < orderCode.Length; i++)
                        {
                            #region  循环
                            // Each code has its "\r\n" pairs removed and is fetched and saved in
                            // turn on this thread; a failed code does not stop the loop.
                            if (SaveOrderDetailByCode(orderCode[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                            {
                                sucCount++;
                            }
                            else
                            {
                                failCount++;
                                orderFail += orderCode[i].Replace("\r\n", "") + ";";
                            }
                            // Progress reports the position in the list as the downloaded count
                            // and the running number of successes.
                            FireProgressChanged(i + 1, sucCount, "已下载" + (i + 1).ToString() + "个订单。");
                            #endregion
                        }
                        // For a code download the total reported is the number of successes, so
                        // Download later reports its failures as 0.
                        messageByCode.TotalResults = sucCount;
                        #endregion
                    }
                    else
                    {
                        #region 单个下载
                        // For a single code, surrounding ';', whitespace and line breaks are trimmed
                        // before the request.
                        if (SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                        {
                            messageByCode.TotalResults = 1;
                        }
                        else
                        {
                            messageByCode.TotalResults = 0;
                            orderFail = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)messageByCode.TotalResults, "已下载1个订单");
                        #endregion
                    }
                    // IsOk only means the loop completed; individual failures are shown through
                    // TotalResults and the stored failure list.
                    messageByCode.IsOk = true;
                }
                catch (Exception ex)
                {
                    messageByCode.IsOk = false;
                    messageByCode.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                //下载失败的订单
                ToolServer.ConfigData.SetUserConfig("AppConfig", "BRINERENFailCode", "BRINERENCode", orderFail);
            }
            return messageByCode;
        }
        /// <summary>
        /// 按订单编号下载
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Returns true only when the API returned order data and the DAO saved it; a null
            // response, a null Data or any exception gives false.
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            OrderInfoGetRequest request = new OrderInfoGetRequest();
            
            try
            {
                request.OrderId = code;
                // The order is requested with the shop id.
                OrderInfoGetResponse response = ToolServer.BRINEREN.Order.OrderInfoGet(request, shopId);
                if (response == null)
                {
                    return false;
                }
                if (response.Data!= null)
                {
                    //采集订单数据存库
                    OrderInfo info=response.Data;
                    // The order is saved against the shop looked up by the shopId argument, not
                    // the _sysShop field.
                    _downloadOfBRINERENDetailDao.SaveOrderDetail(info, shop);
                }
                else
                {
                    Log.WriteLog("订单:" + code + "下载失败");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here, so the caller counts the code as failed and goes on
                // with the next one.
                Log.WriteLog("订单:" + code + "下载失败,失败原因:" + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 按时间条件下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns>下载成功数量</returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Pages through the order list 20 at a time and waits for every save thread started
            // along the way before it returns.
            var message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                request.PageLimit=20;
                    // _waits is recreated here so that only the threads from this run are waited
                    // on.
                    _waits = new List<EventWaitHandle>();
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    // SaveOrderDetail returns as soon as the pages are handed out; the saves are
                    // still running at this point.
                    if (_waits.Count > 0)
                    {
                        WaitAllThreadListClose(_waits);
                    }
            }
            catch (Exception ex)
            {
                // Reached when the list call for the first page throws, because SaveOrderDetail
                // rethrows that error.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }
        /// <summary>
        /// 下载订单，每次保存20个
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrderDetail(DownloadMessage message, OrdersGetRequest request, int shopId, bool isCover)
        {
            #region 应该先查询，得到总订单数后分页下载循环下载
            try
            {
                // The first page is requested with PageNum 0; this response also gives TotalCnt,
                // which sets the number of pages.
                request.PageNum = 0;
                OrdersGetResponse response = ToolServer.BRINEREN.Order.OrderListGet(request, shopId);
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    // A null response marks the run as failed. A null Data counts as a successful
                    // run with nothing to save.
                    if (response == null)
                    {
                        message.IsOk = false;
                    }
                    else if (response.Data==null)
                    {
                        message.IsOk = true;
                    }
                    else if (response.Data.TotalCnt > 0)
                    {
                        message.IsOk = true;
                        // Example: TotalCnt 45 with PageLimit 20 gives ceil(45 / 20) = 3 pages.
                        long pageNum = DataConvert.ToLong(Math.Ceiling((decimal)response.Data.TotalCnt / (decimal)request.PageLimit));
                        int index = 1;
                        // Each pass saves the response already in hand, then fetches the next one.
                        // With 3 pages the requests use PageNum 0, 2, 3 and 4, and the lists from
                        // the first three responses are handed to StartSave.
                        while (index <= pageNum)
                        {
                            try
                            {
                                int count = 0;
                                if (response.Data.List != null && response.Data.List.Count > 0)
                                {
                                    count = response.Data.List.Count;
                                    //response.Data.List 开启多线程保存
                                    StartSave(response.Data.List);
                                    // Saving runs in the background, so this adds the page size
                                    // right away; failed saves are counted in _failCount and taken
                                    // off when the download ends.
                                    message.TotalResults += DataConvert.ToInt(count);
                                }
                                // Setting PageNum to index + 1 makes the second request use
                                // PageNum 2.
                                request.PageNum = index + 1;
                                // Fetches the next page even after the last one. If that call
                                // throws, the download stops there and is reported as failed.
                                response = ToolServer.BRINEREN.Order.OrderListGet(request, shopId);
                                index++;
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("保存订单失败!" + ex.Message);
                                message.IsOk = false;
                                message.ErrorMessage = ex.Message;
                                // A failure while paging ends the loop; threads already started
                                // keep saving, and the caller still waits for them.
                                break;
                            }
                        }
                    }
            }
            catch (Exception)
            {
                // The error is rethrown unchanged, so the caller's catch records it in the
                // message.
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 开始执行线程保存
        /// </summary>
        /// <param name="orderList"></param>
        private void StartSave(IList<OrderInfo> orderList)
        {
            #region 对线程数不足进行特别处理
            // Splits one page among up to five background threads, gives each thread its own wait
            // handle in _waits, and records each thread in _threadList so Stop can reach it.
            if (orderList != null && orderList.Count>0)
            {
                IList<OrderInfo> orderList1 = new List<OrderInfo>();
                IList<OrderInfo> orderList2 = new List<OrderInfo>();
                IList<OrderInfo> orderList3 = new List<OrderInfo>();
                IList<OrderInfo> orderList4 = new List<OrderInfo>();
                IList<OrderInfo> orderList5 = new List<OrderInfo>();
                // Only a page of more than 20 orders is split, with each order going to list i %
                // 5. Example: 23 orders give lists of 5, 5, 5, 4 and 4. With the page size of 20
                // used here, each page goes to one thread.
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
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
                    // The caller's list is used as it is, so lists 2 to 5 stay empty and start no
                    // thread.
                    orderList1 = orderList;
                }
                #endregion
                           // Each non-empty list gets its own ManualResetEvent, created unset and
                           // added to _waits before the thread starts, so the caller's wait covers
                           // the thread from the start.
                           if (orderList1 != null && orderList1.Count>0)
                           {
                               Dictionary<EventWaitHandle, IList<OrderInfo>> dic = new Dictionary<EventWaitHandle, IList<OrderInfo>>();
                               ManualResetEvent eq = new ManualResetEvent(false);
                               this._waits.Add(eq);
                               // The thread receives a one-entry dictionary that maps its event to
                               // its orders; background threads do not keep the process alive on
                               // exit.
                               Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                               thread.IsBackground = true;
                               dic.Add(eq, orderList1);
                               thread.Start(dic);
                               // Managed thread ids are unique among live threads, so this check
                               // only skips an id already recorded.
                               if (!_threadList.ContainsKey(thread.ManagedThreadId))
                               {
                                   _threadList.Add(thread.ManagedThreadId, thread);
                               }
                           }
                           if (orderList2 != null && orderList2.Count > 0)
                           {
                               Dictionary<EventWaitHandle, IList<OrderInfo>> dic = new Dictionary<EventWaitHandle, IList<OrderInfo>>();
                               ManualResetEvent eq = new ManualResetEvent(false);
                               this._waits.Add(eq);
                               Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                               thread.IsBackground = true;
                               dic.Add(eq, orderList2);
                               thread.Start(dic);
                               if (!_threadList.ContainsKey(thread.ManagedThreadId))
                               {
                                   _threadList.Add(thread.ManagedThreadId, thread);
                               }
                           }
                           if (orderList3 != null && orderList3.Count > 0)
                           {
                               Dictionary<EventWaitHandle, IList<OrderInfo>> dic = new Dictionary<EventWaitHandle, IList<OrderInfo>>();
                               ManualResetEvent eq = new ManualResetEvent(false);
                               this._waits.Add(eq);
                               Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                               thread.IsBackground = true;
                               dic.Add(eq, orderList3);
                               thread.Start(dic);
                               if (!_threadList.ContainsKey(thread.ManagedThreadId))
                               {
                                   _threadList.Add(thread.ManagedThreadId, thread);
                               }
                           }
                           if (orderList4 != null && orderList4.Count > 0)
                           {
                               Dictionary<EventWaitHandle, IList<OrderInfo>> dic = new Dictionary<EventWaitHandle, IList<OrderInfo>>();
                               ManualResetEvent eq = new ManualResetEvent(false);
                               this._waits.Add(eq);
                               Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                               thread.IsBackground = true;
                               dic.Add(eq, orderList4);
                               thread.Start(dic);
                               if (!_threadList.ContainsKey(thread.ManagedThreadId))
                               {
                                   _threadList.Add(thread.ManagedThreadId, thread);
                               }
                           }
                           if (orderList5 != null && orderList5.Count > 0)
                           {
                               Dictionary<EventWaitHandle, IList<OrderInfo>> dic = new Dictionary<EventWaitHandle, IList<OrderInfo>>();
                               ManualResetEvent eq = new ManualResetEvent(false);
                               this._waits.Add(eq);
                               Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                               thread.IsBackground = true;
                               dic.Add(eq, orderList5);
                               thread.Start(dic);
                               if (!_threadList.ContainsKey(thread.ManagedThreadId))
                               {
                                   _threadList.Add(thread.ManagedThreadId, thread);
                               }
                           }
            }
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks until a semaphore slot is free, which caps how many threads save at the
                // same time.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while it waits, its events are set so that the caller
                // waiting on _waits is not left blocked.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The dictionary built by StartSave holds one entry, so this loop runs once, for this
            // thread's event and orders.
            foreach(var dicEwh in (Dictionary<EventWaitHandle, IList<OrderInfo>>)dicEwhorder)
            {
                IList<OrderInfo> orderList=dicEwh.Value;
                try
                {
                    foreach (var tradeFullInfo in orderList)
                    {
                        // _stopThread is false after Stop, so the thread aborts itself before
                        // saving the next order.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (tradeFullInfo != null)
                        {
                            try
                            {
                                //保存订单
                                _downloadOfBRINERENDetailDao.SaveOrderDetail(tradeFullInfo, _sysShop);
                            }
                            catch (Exception ex)
                            {
                                // A failed save is counted atomically, because several threads
                                // update _failCount; the thread then goes on with the next order.
                                Interlocked.Increment(ref _failCount);
                                Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                                continue;
                            }
                            // Only successful saves raise the shared counter, and the same number
                            // is passed as both the downloaded and the success count.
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
                    // The finally block frees the semaphore slot and sets the event, so the
                    // caller's wait ends even when a save throws; the thread then aborts itself.
                    semaphore.Release();
                    dicEwh.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// Aborts every recorded saving thread. _stopThread is cleared first, which makes any
        /// remaining threads exit at their next order.
        /// </summary>
        public void Stop()
        {
            // Clearing the flag first makes any thread that is not aborted stop at its next order.
            // The flag is set back to true only by the next Download.
            _stopThread = false;
            try
            {
                // The keys are copied first so the dictionary is not enumerated while threads are
                // being aborted.
                List<int> threadKeyList = new List<int>(_threadList.Keys);
                for (int i = 0; i < threadKeyList.Count; i++)
                {
                    if (_threadList[threadKeyList[i]].IsAlive || _threadList[threadKeyList[i]] != null)
                    {
                        _threadList[threadKeyList[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any error while aborting is ignored, and the flag stays false.
                _stopThread = false;
            }
        }
        #endregion
        #region  修改过，无线程池
        /// <summary>
        /// 按更新时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Pages through the order list the same way as the Create path, but it keeps the
            // _waits list that Download has just reset instead of making a new one.
            var message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrdersGetRequest request = new OrdersGetRequest();

            try
            {
                request.PageLimit = 20;
                SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                // Waits for every save thread started while paging before the message is returned.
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
        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // The stored total is cleared first, so a code search or a failed count leaves 0 for
            // Download to report.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                // The count for a code search is returned but not stored in _tatolCount; the code
                // download reports its own count of successes.
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    var getOrderNum = GetOrderTotalResultsByCreate(orderConditionEntity);
                    // Download reads this stored total later to report a list download.
                    _tatolCount = DataConvert.ToInt(getOrderNum.TotalResults);
                    return getOrderNum;
                }
                else
                {
                    var getOrderNum = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(getOrderNum.TotalResults);
                    return getOrderNum;
                }
            }
        }

        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            var messageByCode = new DownloadMessage();
            messageByCode.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // Example: "A;B;C;" trims to "A;B;C" and splits into 3 codes. A single code counts
                // as 1. An empty input returns IsOk true without setting TotalResults.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string[] orderCode = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                    messageByCode.TotalResults = orderCode.Length;
                }
                else
                {
                    messageByCode.TotalResults = 1;
                }
            }
            return messageByCode;
        }

        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            var message = new DownloadMessage();
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                request.PageNum=0;
                // Asking for a page of one order is enough to read TotalCnt, the total number of
                // orders.
                request.PageLimit = 1;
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

        private void GetMessage(DownloadMessage message, OrdersGetRequest request, int shopId)
        {
            // A null response marks the count as failed. Otherwise a positive TotalCnt is added to
            // TotalResults, and a count of zero leaves it as it was.
            OrdersGetResponse response = ToolServer.BRINEREN.Order.OrderListGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
            }
            else
            {
                // Each of the count methods passes a new message, so adding TotalCnt gives the
                // same result as setting it.
                if (response.Data.TotalCnt > 0)
                {
                    message.IsOk = true;
                    //订单的总条数
                    message.TotalResults += response.Data.TotalCnt;
                }
                else
                {
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
            }
        }

        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            var message = new DownloadMessage();
            OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                request.PageLimit = 1;
                request.PageNum = 0;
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

        /// <summary>
        /// 刷新店铺授权
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            //判断是否在刷新session
            string refreshTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            // A refresh runs when no time is stored for the shop or when TimeSpan.Days exceeds 1,
            // meaning at least two whole days have passed. Example: 1 day 23 hours gives Days = 1,
            // so no refresh happens.
            if (string.IsNullOrEmpty(refreshTime) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(refreshTime)).Days > 1)
            {
                bool isSuc = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (isSuc)
                {
                    // The time is stored only after a successful refresh, so a failed refresh is
                    // tried again on the next call.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + isSuc);
            }
        }
        #region 事件
        /// <summary>
        /// 下载订单进度改变
        /// </summary>
        /// <param name="downloadedCount"></param>
        /// <param name="sucCount"></param>
        /// <param name="downloadProgressInfo"></param>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // This is called from SaveOrder on worker threads as well as from the calling thread,
            // so handlers can run on any thread.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// 下载订单结束
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // Raised on the thread that called Download, after the list paths have waited for
            // their save threads.
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion
    }
}
