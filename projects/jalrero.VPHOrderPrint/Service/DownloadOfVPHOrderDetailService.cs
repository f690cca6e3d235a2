/*
 * Downloads order details from the VPH delivery order-list API and stores them in the local
 * database. It can work from a list of order codes or page through a time window, with an optional
 * filter on one or more order statuses. GetOrderTotalResults is meant to run before Download,
 * because it sets the expected total that worker threads compare against when they decide to raise
 * the end event. In a time-window download, each non-empty page of up to 100 orders goes to a new
 * background thread that saves the orders while it holds a shared semaphore permit, and Download
 * waits on each thread's event before it returns. Progress and completion go out through
 * ProgressChanged and DownloadEnded; Stop clears a shared run flag and aborts the registered
 * threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.VPHOrderPrint.IDao;
using vipapis.delivery;
using vipapis.common;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Threading;
using jalrero.VPHOrderPrint.DbEntity.Enum;

namespace jalrero.VPHOrderPrint.Service
{
    public class DownloadOfVPHOrderDetailService : CommonBaseService,IDownloadBaseService
    {
        /// <summary>
        /// Saves each order detail; the code-search path calls it on the calling thread and the
        /// paged paths call it from worker threads.
        /// </summary>
        private IDownloadOfVPHDetailDao _downloadOfVPHDetailDao;
        // 下载线程的事件通知

        private List<EventWaitHandle> _waits;
//用于计算下载的数量
     
        private int _totoalCount;//数量
        /// <summary>
        /// Number of orders saved by workers in this run, incremented only under _lockObject.
        /// </summary>
        private int _CurrCount; //当前数量
        /// <summary>
        /// Becomes true when a worker raises the end event; Download checks it afterwards to decide
        /// whether it must raise the event itself.
        /// </summary>
        private bool _firstIn;//是否首次进入
        /// <summary>
        /// Becomes true only after every page has been requested. Until then a worker cannot raise
        /// the end event just because the count reached the total early.
        /// </summary>
        private bool _requestFinish;//是否请求完成
        /// <summary>
        /// Shop and cover flag used by workers in every save; Download copies them from the
        /// condition.
        /// </summary>
        private Sys_shop _sysShop;//店铺
        private bool _isCover;//是否覆盖
        /// <summary>
        /// True while a download is running. Stop sets it false, which ends the paging loop and
        /// makes each worker abort before its next order.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Result of the current Download; workers read IsOk and TotalResults from it when they
        /// raise the end event.
        /// </summary>
        private DownloadMessage _message;
        int _failCount;
      
        //线程池最大数量
        private static Semaphore semaphore = new Semaphore(5, 5);

        /// <summary>
        /// 线程资源，或者订单锁
        /// </summary>
        private static readonly object _lockObject = new object();

        /// <summary>
        /// Guards _threadList, because Stop reads it while workers add and remove themselves on
        /// other threads.
        /// </summary>
        private static readonly object _threadListLock = new object();

  
        /// <summary>
        /// 线程列表
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();


        public DownloadOfVPHOrderDetailService(IDownloadOfVPHDetailDao DownloadOfVPHOrderDetailDao)
        {
            _downloadOfVPHDetailDao = DownloadOfVPHOrderDetailDao;
            RegisterDao(_downloadOfVPHDetailDao);
        }


        /// <summary>
        /// 下载信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
                // The permit count is processor count × 2 + 2. With 4 cores that gives 10, which
                // is more than 5, so a new 10-permit semaphore replaces the static one; with 1
                // core it gives 4 and the existing semaphore is kept.
                int maxIOThread = Environment.ProcessorCount*2+2;
                if (maxIOThread > 5)
                { semaphore = new Semaphore(maxIOThread, maxIOThread); }

            // Copied into fields because worker threads read these values rather than the
            // condition object.
            _sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _isCover = orderConditionEntity.IsCoverProperty;
            // Per-run reset; _totoalCount is not reset here and keeps the value from the preceding
            // GetOrderTotalResults call.
            _firstIn = false;
            _requestFinish = false;
            _CurrCount = 0;

            _stopThread = true;
            _message = new DownloadMessage();
            // A fresh registry and wait list for each run, so Stop and the waits only see threads
            // from this run.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            //是否按订单编号搜索
            if (orderConditionEntity.IsSearchByCode)
            {
                // Code searches save on this thread one order at a time, so they start no workers
                // and leave _waits empty.
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // CreateOrUpdate is compared with the enum member's name, so any other string,
                // including null, takes the update-time path.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {//按跟新时间的下载
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }
                // Set only after every page has been requested and handed to a worker, so workers
                // may now raise the end event.
                _requestFinish = true;

                if (_waits.Count > 0)
                {
                    // SaveOrderDetailByCreate already waits on the same events, and manual-reset
                    // events stay set, so after a create download this second wait returns as soon
                    // as it starts.
                    WaitAllThreadListClose(_waits);
                }
            }
            // With an expected total of zero, the ended event is raised here. The by-code path
            // always lands here, because GetOrderTotalResults leaves the total at zero for code
            // searches. It is raised here too when no worker raised it, because the last order
            // was saved before _requestFinish was set.
            if(_totoalCount==0 || !_firstIn)
            {
                if (_message.IsOk)
                {
                    this.FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                }
                else
                {
                    this.FireDownloadEnded(0,0);
                }
            }
            return _message;
        }
        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so a larger list is split into groups of
        /// 64 and each group is awaited in turn. For example, 150 handles make page 2: keys 0 and 1
        /// hold handles 0–127, and nums is 22, so handles 128–149 go under key 3. With exactly 128
        /// handles nums stays 0 and only the two full groups are awaited. Below 64 handles, a
        /// single WaitAll covers them all.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dicWait = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
              
                int page = waits.Count / 64;
                int nums = 0;
                //大于64按64分组
                for (int i = 0; i < page; i++)
                {
                    List<EventWaitHandle> threadHandler = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = i * 64; k < (1 + i) * 64; k++)
                    {
                        threadHandler.Add(waits[k]);
                        j++;
                    }
                    dicWait.Add(i, threadHandler);
                    // The remainder is recomputed on every pass with the same result; it is only
                    // used after the loop.
                    if (waits.Count % 64 > 0)
                    {
                        nums = waits.Count - page * 64;
                    }
                }
                if (nums > 0)
                {
                    List<EventWaitHandle> threadHandler = new List<EventWaitHandle>();
                    int i = 0;
                    for (int j = 0; j < nums; j++)
                    {
                        threadHandler.Add(waits[page * 64 + j]);
                        i++;
                    }
                    // The key only keeps the groups apart in the dictionary; the order of the
                    // waits does not affect the result.
                    dicWait.Add(page + 1, threadHandler);
                }

                foreach (KeyValuePair<int, List<EventWaitHandle>> item in dicWait)
                {
                    if (item.Value.Count > 0)
                    {
                        //等待64个线程完成。 
                        //数目超过限制。可以分成多个64个元素的组，然后等待每个组，在进行最后所有线程完成。
                        WaitHandle.WaitAll(item.Value.ToArray());  //等待线程结束，然后再关闭 
                    }
                }

            }
            else
            {
                //等待64个线程完成。 
                //数目超过限制。可以分成多个64个元素的组，然后等待每个组，在进行最后所有线程完成。
                WaitHandle.WaitAll(waits.ToArray());  //等待线程结束，然后再关闭 
            }
        }

        /// <summary>
        /// 根据订单号保存
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string failCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int downloadCount = 0;
            int currCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    bool isHaveSplitChar;
                    // The string is trimmed first, so "A;" or ";A" count as one code, while "A;B"
                    // splits into two.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(';') >= 0)
                    {
                        isHaveSplitChar = true;
                    }
                    else
                    {
                        isHaveSplitChar = false;
                    }
                    if (isHaveSplitChar)
                    {
                        string code = orderConditionEntity.OrderCodes.Trim(';');
                        string[] arr = code.Split(';');

                        for (int i=0;i<arr.Length;i++)
                        {
                            // Line breaks are removed so that codes pasted one per line with ';'
                            // separators still match.
                            bool flag = SaveOrderDetailByCode(arr[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (flag)
                            {
                                downloadCount++; 
                            }
                            else
                            { 
                                currCount ++;
                                failCode += (arr[i].Replace("\r\n", "") + ";");
                            }
                            
                            // Progress is (codes processed, codes saved). For three codes where
                            // the second fails, the reports are (1,1), (2,1) and (3,2).
                            FireProgressChanged(i + 1, downloadCount, "已下载" + (i + 1) + "个订单。");
                        }
                       
                        //成功数量
                         message.TotalResults = downloadCount;
                    }
                    else
                    {
                        // A single code is trimmed of ';', CR, LF and spaces before the request is
                        // made.
                        string singleCode = orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' ');
                        bool flag = SaveOrderDetailByCode(singleCode, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if(flag)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // For a single code, the whole original input is recorded as failed.
                            failCode = orderConditionEntity.OrderCodes;
                        }
                       
                        FireProgressChanged(1, DataConvert.ToInt(message.TotalResults), "已下载1个订单");
                    }

                    // IsOk is true even when every code failed; failures show only in TotalResults
                    // and in the stored failed-code list.
                    message.IsOk = true;
                }
                catch (Exception e)
                {
                    message.IsOk = false;
                    message.ErrorMessage = e.Message;
                    Log.WriteLog(e.Message);
                }

                //保存下载失败的编码
                ToolServer.ConfigData.SetUserConfig("AppConfig", "VPHFailCode", "VPHCode", failCode);
            }
            return message;
        }

        /// <summary>
        /// 根据订单号下载保存
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            DvdDeliveryServiceHelper.getOrderList_args request = new DvdDeliveryServiceHelper.getOrderList_args();
            request.SetOrder_id(code);
            // The search window is fixed to the last 15 days up to now, so an order created
            // earlier is not found and counts as failed.
            request.SetSt_add_time(DateTime.Now.AddDays(-15).ToString("yyyy-MM-dd HH:mm:ss"));
            request.SetEt_add_time(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            try
            {
                GetOrderListResponse response = ToolServer.VPH.Order.GetOrderList(request, shopId);

                if(response==null)
                {
                    return false;
                }

                if (response.GetDvd_order_list() != null && response.GetDvd_order_list().Count > 0)
                {  
                    // Only the first returned order is saved.
                    _downloadOfVPHDetailDao.SaveOrderDetail(response.GetDvd_order_list()[0], sysShop, isCover);
                }
                else
                { return false; }
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message);
                return false;  
            }
            return true;
        }

        /// <summary>
        /// 按订单创建时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            DvdDeliveryServiceHelper.getOrderList_args request = new DvdDeliveryServiceHelper.getOrderList_args();
            // Page size 100; SaveOrderDetail divides the API total by this to get the page count.
            request.SetLimit(100);
            try
            {
                DateTime beginTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                request.SetSt_add_time(beginTime.ToString("yyyy-MM-dd HH:mm:ss"));
                request.SetEt_add_time(endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                // State is a ';'-separated list of numeric status values. The same request object
                // is reused for every status, because only the status changes and SaveOrderDetail
                // resets the page to 1.
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    bool isHaveSplitChar;
                    if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                    {
                        isHaveSplitChar = true;
                    }
                    else
                    {
                        isHaveSplitChar = false;
                    }
                    if (isHaveSplitChar)
                    {
                        string code = orderConditionEntity.State.Trim(';');
                        string[] arr = code.Split(';');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            request.SetOrder_status(OrderStatusUtil.FindByValue(DataConvert.ToInt(arr[i])));
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            //出现错误，跳出
                            if (!message.IsOk)
                            { break; }
                        }
                      
                    }
                    else
                    {
                        request.SetOrder_status(OrderStatusUtil.FindByValue(DataConvert.ToInt(orderConditionEntity.State.TrimEnd(';'))));
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }

                // Waits here so that when this method returns, every worker it started has
                // finished or been released.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }

            }
            catch (Exception e)
            {
                // An exception from an API call or a status conversion discards everything counted
                // so far.
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0;
                Log.WriteLog(e.Message);
            }
            return message;
        }
        /// <summary>
        /// 根据第一次的请求，循环请求所有的订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrderDetail(DownloadMessage message, DvdDeliveryServiceHelper.getOrderList_args request, int shopId, bool isCover)
        {

            string failCode = string.Empty;
            //每次下载保存第一页的
            request.SetPage(1);
            GetOrderListResponse response = ToolServer.VPH.Order.GetOrderList(request, shopId);
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            // A null first response marks the message as failed, which makes the callers stop
            // looping over statuses.
            if (response == null)
            {
                message.IsOk = false;
                return;
            }
            List<DvdOrder> dvdOrderList = response.GetDvd_order_list();
            // A null order list counts as success with nothing to download.
            if (dvdOrderList == null)
            {
                message.IsOk = true;
                return;
            }
            if (dvdOrderList.Count > 0)
            {
                message.IsOk = true;
                int total = 0;
                total = DataConvert.ToInt(response.GetTotal());
                long pages = DataConvert.ToLong(Math.Ceiling((decimal)total / (decimal)request.GetLimit()));
                // After Stop clears _stopThread, no further pages are requested or handed out.
                for (int i = 1; i <= pages && _stopThread; i++)
                {
                    int curr = 0;
                    // An empty page starts no worker, but paging continues.
                    if (response.GetDvd_order_list() != null && response.GetDvd_order_list().Count > 0)
                    {
                        curr = response.GetDvd_order_list().Count;
                        StartThread(response.GetDvd_order_list());
                        message.TotalResults += curr-this._failCount;
                    }
                   
                    request.SetPage(i + 1);
                    response = ToolServer.VPH.Order.GetOrderList(request, shopId);
                }

                
                    //保存下载失败的编码
                ToolServer.ConfigData.SetUserConfig("AppConfig", "VPHFailCode", "VPHCode", failCode);

            }
            else
            {
                message.IsOk = true;
            }

        }

        /// <summary>
        /// 开启下载线程
        /// </summary>
        /// <param name="orderlist"></param>
        private void StartThread(List<vipapis.delivery.DvdOrder> orderlist)
        {
            //定义线池成同时下载
            Dictionary<EventWaitHandle, List<vipapis.delivery.DvdOrder>> dicEwhorder = new Dictionary<EventWaitHandle, List<vipapis.delivery.DvdOrder>>();
            //添加事件通知等
            ManualResetEvent ewh = new ManualResetEvent(false);
            _waits.Add(ewh);
            //开启下载线程
            Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
            //让线程在后台执行，true
            thread.IsBackground = true;
            dicEwhorder.Add(ewh, orderlist);
            //添加到线程集合
            lock (_threadListLock)
            {
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
            }
            thread.Start(dicEwhorder);
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // If Stop aborts this thread while it waits for a permit, the catch sets the
                // page's event so waiters are not blocked. The runtime re-raises the abort when
                // the catch ends, so the save loop does not run.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, List<DvdOrder>> dicEwhOrder = (Dictionary<EventWaitHandle, List<DvdOrder>>)dicEwhorder;
           
                foreach (KeyValuePair<EventWaitHandle, List<DvdOrder>> item in dicEwhOrder)
                {
                   List<DvdOrder> orderList= item.Value;
                    try
                    {
                        foreach (DvdOrder orderInfo in orderList)
                        {
                            //判断是否需要停止线程
                            if (!_stopThread)
                            {
                                // 很妙的方法，停掉自己
                                Thread.CurrentThread.Abort();
                                break;
                            }
                            // Null entries are skipped and not counted.
                            if(orderInfo==null)
                            { continue; }
                            try
                            {
                                _downloadOfVPHDetailDao.SaveOrderDetail(orderInfo, _sysShop, _isCover);
                            }
                            catch (Exception saveEx)
                            {
                                // A failed save is logged and skipped without counting. In that
                                // case _CurrCount can stay below _totoalCount, and Download raises
                                // the end event after its waits because _firstIn is still false.
                                Log.WriteLog("保存订单失败,原因：" + saveEx.ToString());
                                continue;
                            }
                            lock (_lockObject)
                            {
                                _CurrCount++;
                                // The event is raised inside the lock, so progress counts arrive
                                // in increasing order; handlers run on this worker thread.
                                FireProgressChanged(_CurrCount, _CurrCount, "已下载" + _CurrCount + "个订单");
                            }
                            // With an expected total of 250, the worker that saves the 250th order
                            // raises the event, provided paging has already finished.
                            if (_CurrCount >= _totoalCount && _requestFinish  && !_firstIn)
                            {
                                _firstIn = true;
                                if (_message.IsOk)
                                {
                                    this.FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                                }
                                else
                                {
                                    this.FireDownloadEnded(0, 0);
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
                        // Runs whether the loop ended normally or threw. Setting the event lets
                        // WaitAll in the downloading thread proceed.
                        semaphore.Release();
                        item.Key.Set();
                        lock (_threadListLock)
                        {
                            _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                        }
                        // 很妙的方法，停掉自己
                        Thread.CurrentThread.Abort();
                    }

                }
               
            
        }
        /// <summary>
        /// Clears the run flag first, so paging stops and workers abort before their next order.
        /// Keys are copied under the lock, and each thread is looked up under the lock again,
        /// because workers remove themselves at the same time; a thread already gone is found as
        /// null and skipped.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            //关闭线程
            List<int> listKeys;
            lock (_threadListLock)
            {
                listKeys = new List<int>(_threadList.Keys);
            }
            for (int i = 0; i < listKeys.Count; i++)
            {
                Thread worker;
                lock (_threadListLock)
                {
                    _threadList.TryGetValue(listKeys[i], out worker);
                }
                //这里按照自己的逻辑关闭线程
                if (worker != null && worker.IsAlive)
                {
                    worker.Abort();
                }
            }
        }
        /// <summary>
        /// 按订单更新时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            DvdDeliveryServiceHelper.getOrderList_args request = new DvdDeliveryServiceHelper.getOrderList_args();
            request.SetLimit(100);
            try
            {
                DateTime beginTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                request.SetSt_add_time(beginTime.ToString("yyyy-MM-dd HH:mm:ss"));
                request.SetEt_add_time(endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    bool isHaveSplitChar;
                    if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                    {
                        isHaveSplitChar = true;
                    }
                    else
                    {
                        isHaveSplitChar = false;
                    }
                    if (isHaveSplitChar)
                    {
                        string code = orderConditionEntity.State.Trim(';');
                        string[] arr = code.Split(';');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            request.SetOrder_status(OrderStatusUtil.FindByValue(DataConvert.ToInt(arr[i])));
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            //出现错误，跳出
                            if (!message.IsOk)
                            { break; }
                        }

                    }
                    else
                    {
                        request.SetOrder_status(OrderStatusUtil.FindByValue(DataConvert.ToInt(orderConditionEntity.State.TrimEnd(';'))));
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }

                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), beginTime.ToString("yyyy-MM-dd HH:mm:ss"));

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
        /// 要求下载订单总结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            _totoalCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    DownloadMessage dm = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _totoalCount = DataConvert.ToInt(dm.TotalResults);
                    return dm;
                }
                else
                {//按跟新时间的下载
                    DownloadMessage dm = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _totoalCount = DataConvert.ToInt(dm.TotalResults);
                    return dm;
                }
            }
        }

        /// <summary>
        /// Counts codes without calling the API: "A;B;C" gives 3 and "A;" gives 1. With empty
        /// OrderCodes, TotalResults is left unset and IsOk is true.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                bool isHaveSplitChar;
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(';') >= 0)
                {
                    isHaveSplitChar = true;
                }
                else
                {
                    isHaveSplitChar = false;
                }
                if (isHaveSplitChar)
                {
                    string code = orderConditionEntity.OrderCodes.Trim(';');
                    string[] arr = code.Split(';');
                    message.TotalResults = arr.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }

            }
            return message;
        }

        /// <summary>
        /// Requests only page 1 with limit 20 to read the API's total for each status and sums the
        /// totals. Statuses "1;2" with totals 30 and 45 give 75. The loop stops at the first null
        /// response.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            DvdDeliveryServiceHelper.getOrderList_args request = new DvdDeliveryServiceHelper.getOrderList_args();
            try
            {
                DateTime beginTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                request.SetSt_add_time(beginTime.ToString("yyyy-MM-dd HH:mm:ss"));
                request.SetEt_add_time(endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                request.SetLimit(20);
                request.SetPage(1);
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    bool isHaveSplitChar;
                    if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                    {
                        isHaveSplitChar = true;
                    }
                    else
                    {
                        isHaveSplitChar = false;
                    }
                    if (isHaveSplitChar)
                    {
                        string code = orderConditionEntity.State.Trim(';');
                        string[] arr = code.Split(';');
                        foreach (string _st in arr)
                        {
                            request.SetOrder_status(OrderStatusUtil.FindByValue(DataConvert.ToInt(_st)));
                            GetMessage(message, request, orderConditionEntity.ShopId);
                            if(!message.IsOk)
                            { break; }
                        }
                    }
                    else
                    {
                        request.SetOrder_status(OrderStatusUtil.FindByValue(DataConvert.ToInt(orderConditionEntity.State.TrimEnd(';'))));
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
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
        /// Adds the response's total to the running sum in the message. A null response sets IsOk
        /// false and an error text and keeps the sum from earlier statuses.
        /// </summary>
        private void GetMessage(DownloadMessage message, DvdDeliveryServiceHelper.getOrderList_args request, int shopId)
        {
            GetOrderListResponse response = ToolServer.VPH.Order.GetOrderList(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            if (response != null)
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults + DataConvert.ToLong(response.GetTotal());
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
            }
        }

        /// <summary>
        /// Counts the same way as GetOrderTotalResultsByCreate, over the same add-time window.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            DvdDeliveryServiceHelper.getOrderList_args request = new DvdDeliveryServiceHelper.getOrderList_args();
            try
            {
                DateTime beginTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                request.SetSt_add_time(beginTime.ToString("yyyy-MM-dd HH:mm:ss"));
                request.SetEt_add_time(endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                request.SetPage(1);
                request.SetLimit(20);
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    bool isHaveSplitChar;
                    if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                    {
                        isHaveSplitChar = true;
                    }
                    else
                    {
                        isHaveSplitChar = false;
                    }
                    if (isHaveSplitChar)
                    {
                        string code = orderConditionEntity.State.Trim(';');
                        string[] arr = code.Split(';');
                        foreach (string _st in arr)
                        {
                            request.SetOrder_status(OrderStatusUtil.FindByValue(DataConvert.ToInt(_st)));
                            GetMessage(message, request, orderConditionEntity.ShopId);
                            if (!message.IsOk)
                            { break; }
                        }
                    }
                    else
                    {
                        request.SetOrder_status(OrderStatusUtil.FindByValue(DataConvert.ToInt(orderConditionEntity.State.TrimEnd(';'))));
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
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

        public string ToolCode { get; set; }

        /// <summary>
        /// Raised on the calling thread for code searches and on worker threads for paged
        /// downloads, so UI handlers receive it off the UI thread.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// Arguments are (success count, fail count); every raise in this class passes 0 as the
        /// fail count.
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (this.ProgressChanged != null)
            {
                ProgressChanged(downloadedCount,sucCount,downloadProgressInfo);
            }
        }
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (this.DownloadEnded != null)
            {
                this.DownloadEnded(successCount, failCount);
              
            }
        }

        /// <summary>
        /// 根据店铺Id刷新token
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            string time = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            if (string.IsNullOrEmpty(time) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(time)).Days > 1)
            {
                bool isOk = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (isOk)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + isOk);
            }
        }



    }
}
