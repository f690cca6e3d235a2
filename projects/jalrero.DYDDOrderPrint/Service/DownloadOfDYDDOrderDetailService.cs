/*
 * Downloads distribution orders for one shop from the remote order service behind
 * ToolServer.DYXDCJDD.Order and saves each order through the injected DAO. A run starts in
 * GetOrderTotalResults, which resets the shared counters, semaphore, stop flag and DAO lookup
 * table. It then takes either the order-code path or the update-time-and-status path. Both paths
 * cut the work into blocks with GetBlockList and start one background thread per block, each gated
 * by a shared semaphore. The caller waits on one ManualResetEvent per block through
 * WaitAllThreadListClose, while workers update _currentNum, _falseNum and _Downorderlist under
 * _lockobj and report progress through ProgressChanged.
 */
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System.Threading;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Renrafen.ToolBox.DbEntity;
using System.Data;

namespace jalrero.DYDDOrderPrint.Service
{
    /// <summary>
    /// Per-run state lives in instance fields that GetOrderTotalResults resets, but _threadList and
    /// _lockobj are static and so are shared by every instance of this class.
    /// </summary>
    public class DownloadOfDYDDOrderDetailService : CommonBaseService, IDownloadBaseService
    {

        /// <summary>
        /// Keeps the DAO for the save calls made by worker threads and passes it to the base
        /// class's RegisterDao.
        /// </summary>
        public DownloadOfDYDDOrderDetailService(IDownloadOfDYDDDetailDao DownloadOfDYDDOrderDetailDao)
        {

            _downloadOfDYDDDetailDao = DownloadOfDYDDOrderDetailDao;
            base.RegisterDao(_downloadOfDYDDDetailDao);
        }

        /// <summary>
        /// Returns the _message field as it stands and starts no work, since downloading happens
        /// inside GetOrderTotalResults; after a run that field is the fresh DownloadMessage
        /// GetOrderTotalResults created.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
          
            return _message;
        }

        #region 根据线上单号下载
        /// <summary>
        /// Turns the ';'-separated OrderCodes into a list, downloads and saves them on worker
        /// threads, and returns counts. For example "123;456;" is trimmed to "123;456", split, and
        /// each code gets an "A" suffix, giving "123A" and "456A" with TotalResults 2.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Clears the ids counted by an earlier run, so an order saved before is counted again
            // in this one.
            _Downorderlist.Clear();
            DownloadMessage message = new DownloadMessage();
            List<string> orderList = new List<string>();
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // One code is assumed until the ';' check below finds a list and overwrites
                    // this with its length.
                    message.TotalResults = 1;
                    // SaveShopId and user_id are instance fields that the worker threads read, so
                    // they must be set before AddMultiThreadingByCode starts them.
                    SaveShopId = orderConditionEntity.ShopId;
                    user_id = orderConditionEntity.mallMaskId;
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] codes = (orderConditionEntity.OrderCodes.Trim(';')).Split(';');

                        for (int i = 0; i < codes.Length; i++)
                        {
                            // Codes without "A" get one appended. The worker strips every "A"
                            // before calling the service, so the suffix shows up only in _failCode
                            // and the log lines.
                            if (!codes[i].Contains("A"))
                            {
                                codes[i] += "A";
                            }
                            // Removes CR-LF pairs from pasted input, e.g. "\r\n456A" becomes
                            // "456A"; this runs after the "A" check.
                            orderList.Add(codes[i].Replace("\r\n", ""));
                        }

                        message.TotalResults = codes.Length;
                    }
                    else
                    {
                        // In the single-code case the suffix is written back into the caller's
                        // OrderCodes, e.g. "789" becomes "789A".
                        if (!orderConditionEntity.OrderCodes.Contains("A"))
                        {
                            orderConditionEntity.OrderCodes += "A";
                        }

                        orderList.Add(orderConditionEntity.OrderCodes.Trim(';'));
                    }
                    // A fresh list that AddMultiThreadingByCode fills with one event per started
                    // block.
                    _waits = new List<EventWaitHandle>();

                    AddMultiThreadingByCode(orderList);

                    // Blocks until every block's worker has set its event, so _falseNum and
                    // _failCode are read only after all workers end.
                    if (_waits.Count > 0)
                    {
                        WaitAllThreadListClose(_waits);
                    }
                    // Once the workers have added theirs, stores the ';'-joined failed codes in the user
                    // config under AppConfig / DYDDFailCode / DYDDCode.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "DYDDFailCode", "DYDDCode", _failCode);

                    // Successes are derived from the requested count, e.g. 10 codes with 2 counted
                    // failures gives SuceesTotal 8.
                    message.SuceesTotal = message.TotalResults - _falseNum;

                    message.IsOk = true;

                }
                catch (Exception e)
                {
                    // Any exception from parsing, starting threads, waiting or writing the config
                    // marks the whole run as failed.
                    message.IsOk = false;
                    message.ErrorMessage = e.Message;
                    Log.WriteLog(e.Message);
                }

             
            }
            // When OrderCodes is null or empty the message is returned with its default values and
            // the service is never called.
            return message;
        }      
        #region 根据线上单号多线程下载
        /// <summary>
        /// Splits the codes into blocks and starts one background thread per non-empty block. The
        /// block size is count / (ProcessorCount * 2 + 2): with 4 cores and 250 codes that is 250 /
        /// 10 = 25 per block and 10 threads, while 50 codes gives 5, which GetBlockList raises to
        /// 20, making blocks of 20, 20 and 10.
        /// </summary>
        private void AddMultiThreadingByCode(IList<string> orderList)
        {
            int blockSize = orderList.Count / (Environment.ProcessorCount * 2 + 2);
            IList<IList<string>> lists = GetBlockList(orderList, blockSize);
            for (int i = 0; i < lists.Count; i++)
            {
                if (lists[i].Count > 0)
                {
                    // Each worker gets a one-entry dictionary mapping its event to its block, so
                    // it knows which event to set when done.
                    Dictionary<EventWaitHandle, IList<string>> hsEws = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);
                    // The event is added before the thread starts, so the caller's wait always
                    // covers it.
                    _waits.Add(ewh);

                    hsEws.Add(ewh, lists[i]);
                    Thread thread = new Thread(new ParameterizedThreadStart(CallInterfaceByDistrDetail));

                    // Background threads do not keep the process alive after the main threads
                    // exit.
                    thread.IsBackground = true;

                    thread.Start(hsEws);

                    // Threads are recorded by ManagedThreadId so Stop can abort them; an id
                    // already present is not added again.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }

                }
            }
        }



        /// <summary>
        /// 调用抖音订单查询信息
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void CallInterfaceByDistrDetail(object dicEwhorder)
        {
            try
            {
                // Waits for a semaphore slot, which caps how many workers run at once (5, or
                // ProcessorCount * 2 + 2 when that is larger). If the thread is aborted while
                // waiting, the events are set so the caller's wait cannot hang; the runtime
                // re-raises the abort after the catch, so the download loop does not run.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            try
            {
                foreach (KeyValuePair<EventWaitHandle, IList<string>> ews in (Dictionary<EventWaitHandle, IList<string>>)dicEwhorder)
                {
                    // Counts codes attempted so far; the catch uses it to work out how many codes
                    // of the block were never finished.
                    int handled = 0;
                    try
                    {
                        IList<string> codes = ews.Value;
                        List<Bill_order> orderAdoptList = new List<Bill_order>();
                        foreach (var code in codes)
                        {
                            handled++;
                            // _stopThread is true during a run and Stop sets it to false. The
                            // self-abort throws ThreadAbortException, which the catch below
                            // handles, so the rest of the block is counted as failed and the
                            // finally still releases the semaphore and sets the event.
                            if (!_stopThread)
                            {
                                Thread.CurrentThread.Abort();
                                break;
                            }
                            // The shop record is looked up for each code and passed to the DAO
                            // along with SortDt.
                            Sys_shop sysShop = ToolServer.ShopData.GetShopById(SaveShopId);
                            JALDATRO.Request.IOP.IopOrderInfoRequest iopOrderInfoRequest = new JALDATRO.Request.IOP.IopOrderInfoRequest();
                            iopOrderInfoRequest.user_id = Convert.ToInt32(user_id);
                            // Every "A" is stripped before the id is sent, e.g. "123A" becomes
                            // "123".
                            iopOrderInfoRequest.distr_order_id = code.Replace("A", "");
                            JALDATRO.Response.IOP.IopOrderInfoResponse iopOrderInfoResponse = ToolServer.DYXDCJDD.Order.IopOrderInfo(iopOrderInfoRequest, SaveShopId);
                            // A null response counts as a failure: the suffixed code goes into
                            // _failCode and _falseNum rises.
                            if (iopOrderInfoResponse == null)
                            {
                                _failCode += code + ";";
                                _falseNum++;
                                Log.WriteLog("订单:" + code + "下载失败");
                            }
                            else if (iopOrderInfoResponse.data != null)
                            {
                                JALDATRO.Response.IOP.IopOrderInfoData data = iopOrderInfoResponse.data;
                                string ordercode = data.distr_order_id;
                                // A response without an order id is recorded in _failCode and
                                // logged, and the loop moves on to the next code.
                                if (string.IsNullOrEmpty(data.distr_order_id))
                                {
                                    _failCode += code + ";";
                                    Log.WriteLog("订单:" + code + "下载失败" + iopOrderInfoResponse.Body);
                                    continue;
                                }
                                Bill_order order = new Bill_order();
                                order.Ordercode = ordercode;
                                order.Shopid = SaveShopId;
                                orderAdoptList.Add(order);
                                List<JALDATRO.Response.IOP.IopOrderInfoData> dataList = new List<JALDATRO.Response.IOP.IopOrderInfoData>() { data };
                                // The save runs outside the lock, so several workers can call the
                                // DAO at the same time; only the counters are guarded.
                                bool issuccess = _downloadOfDYDDDetailDao.SaveOrderDistrDetail(dataList, sysShop, SortDt);
                                lock (_lockobj)
                                {

                                    // Counting is keyed by the order id the service returned, so
                                    // the same order reached through two codes is counted once,
                                    // and a failed save adds to _falseNum only the first time.
                                    if (!_Downorderlist.ContainsKey(ordercode))
                                    {
                                        
                                        _Downorderlist.Add(ordercode, ordercode);
                                        _currentNum++;
                                        if (!issuccess)
                                        {
                                            _falseNum++;
                                        }
                                        // Progress is raised inside the lock with downloaded =
                                        // _currentNum and successes = _currentNum - _falseNum,
                                        // e.g. 7 and 6 after one failed save; handlers run on this
                                        // worker thread.
                                        FireProgressChanged(0, _currentNum, _currentNum, _currentNum - _falseNum, "已下载" + _currentNum.ToString() + "个订单");
                                    }
                                }
                            }
                            else
                            {
                                // A response with no data also counts as a failure.
                                _failCode += code + ";";
                                _falseNum++;
                                Log.WriteLog("订单:" + code + "下载失败");
                            }
                        }

                       

                    }
                    catch (Exception e)
                    {
                        // The code that threw and the rest of the block count as failed.
                        _falseNum += ews.Value.Count - handled + 1;
                        Log.WriteLog("订单下载失败,失败原因:" + e.Message);
                    }
                    finally
                    {
                        // Frees the slot for a waiting worker and sets this block's event, which
                        // WaitAllThreadListClose is waiting on.
                        semaphore.Release();
                        ews.Key.Set();
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单下载失败,失败原因:" + ex.Message);
            }
            finally
            {
                // The thread aborts itself after its block, even after a normal finish.
                Thread.CurrentThread.Abort();
            }

        }

        #endregion
        #endregion
        #region 通过条件获取订单详情
        /// <summary>
        /// Downloads by update-time range and status list. Ranges over 30 minutes are split with
        /// SplitTime, and each window is queried once per status through CallInterfaceByDistrList.
        /// The first window or status whose list cannot be read stops both loops.
        /// </summary>
        private DownloadMessage SaveDistrOrderByCondition(OrderConditionEntity orderConditionEntity)
        {
            // Clears the ids counted by an earlier run so that the deduplication starts empty.
            _Downorderlist.Clear();
            DownloadMessage message = new DownloadMessage();
            JALDATRO.Request.IOP.IopOrderListRequest iopOrderListRequest = new JALDATRO.Request.IOP.IopOrderListRequest();
            try
            {
                _waits = new List<EventWaitHandle>();
                bool isStop = false;
                DateTime S = orderConditionEntity.StartTime;
                DateTime E = orderConditionEntity.EndTime;
                if ((E - S).TotalMinutes > 30)
                {
                    foreach (KeyValuePair<DateTime, DateTime> splitKey in SplitTime(S, E, 30))
                    {
                        // Converts the window bounds to Unix seconds: the time is converted to UTC
                        // and the epoch is subtracted, e.g. 1970-01-01 00:01:00 UTC gives 60.
                        TimeSpan startTime = splitKey.Key.ToUniversalTime() - new System.DateTime(1970, 1, 1);
                        TimeSpan endTime = splitKey.Value.ToUniversalTime() - new System.DateTime(1970, 1, 1);
                        iopOrderListRequest.start_update_time = (long)startTime.TotalSeconds;
                        iopOrderListRequest.end_update_time = (long)endTime.TotalSeconds;
                        // State "0" is replaced with "1;2;3" in the caller's entity, so it is
                        // treated as statuses 1, 2 and 3.
                        if (orderConditionEntity.State == "0")
                        {
                            orderConditionEntity.State = "1;2;3";
                        }
                        string[] stateArr = orderConditionEntity.State.Trim(';').Split(';');
                        for (int i = 0; i < stateArr.Length; i++)
                        {
                            // An entry of "0" leaves distr_status at whatever the reused request
                            // object last held.
                            if (stateArr[i] != "0")
                            {
                                iopOrderListRequest.distr_status = DataConvert.ToInt(stateArr[i]);
                            }
                            CallInterfaceByDistrList(message, iopOrderListRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            // CallInterfaceByDistrList sets IsOk to false when a list page cannot
                            // be read; isStop carries that out of the inner loop to end the outer
                            // one.
                            if (!message.IsOk)
                            {
                                isStop = true;
                                break;
                            }
                        }
                        if (isStop)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // A range of 30 minutes or less is sent as a single window.
                    TimeSpan startTime = S.ToUniversalTime() - new System.DateTime(1970, 1, 1);
                    TimeSpan endTime = E.ToUniversalTime() - new System.DateTime(1970, 1, 1);
                    iopOrderListRequest.start_update_time = (long)startTime.TotalSeconds;
                    iopOrderListRequest.end_update_time = (long)endTime.TotalSeconds;
                    if (orderConditionEntity.State == "0")
                    {
                        orderConditionEntity.State = "1;2;3";
                    }
                    string[] stateArr = orderConditionEntity.State.Trim(';').Split(';');
                    for (int i = 0; i < stateArr.Length; i++)
                    {
                        if (stateArr[i] != "0")
                        {
                            iopOrderListRequest.distr_status = DataConvert.ToInt(stateArr[i]);
                        }
                        CallInterfaceByDistrList(message, iopOrderListRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (!message.IsOk)
                        {
                            isStop = true;
                            break;
                        }
                    }
                }
                // TotalResults is replaced by _currentNum, the number of distinct order ids the
                // workers handled, including ones whose save failed; the page counts added by
                // CallInterfaceByDistrList are overwritten.
                message.TotalResults = _currentNum;

            }
            catch (Exception e)
            {
                // On an exception the message reports failure with zero results.
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0;
                Log.WriteLog(e.Message);
            }

            return message;

        }

        #region 调用抖音订单列表
        /// <summary>
        /// Pages through one window and state at 100 orders per page, saving each page on worker
        /// threads. It sets message.IsOk to false when a page cannot be read.
        /// </summary>
        private void CallInterfaceByDistrList(DownloadMessage message, JALDATRO.Request.IOP.IopOrderListRequest request, int shopId, bool isCover)
        {
            // Every window and status starts again from page 0 with 100 orders per page.
            request.page = 0;
            request.size = 100;
            SaveShopId = shopId;
            IAsyncResult result = null;
            GetDistrOrderListResponse getDistrOrderListResponse = null;
            JALDATRO.Response.IOP.IopOrderListResponse temresp = null;
            JALDATRO.Response.IOP.IopOrderListResponse orderListResponse = null;
            // The first page is retried up to 3 times, 100 ms apart, while the response body
            // carries the service's parameter-format error text; any other response ends the
            // retries.
            for (int i = 0; i < 3; i++)
            {
                orderListResponse = ToolServer.DYXDCJDD.Order.IopOrderList(request, shopId);
                if (orderListResponse != null && orderListResponse.Body != null && orderListResponse.Body.Contains("参数格式非法，请检查"))
                {
                    System.Threading.Thread.Sleep(100);
                }
                else
                {
                    break;
                }
            }
            // Without a readable first page the call reports failure and nothing is saved.
            if (orderListResponse == null || orderListResponse.data == null)
            {
                message.IsOk = false;
                return;
            }
            message.IsOk = true;
            // The page count is the total divided by the page size and rounded up, e.g. 250 orders
            // / 100 = 2.5, which gives 3 pages.
            int totalCount = Convert.ToInt32(orderListResponse.data.total);
            if (totalCount > 0)
            {
                int pageNo = 0;
                long totalPages = DataConvert.ToLong((Math.Ceiling(Convert.ToDecimal(totalCount) /
                                      Convert.ToDecimal(request.size))));
                while (pageNo < totalPages)
                {
                    result = null;
                    getDistrOrderListResponse = null;
                    temresp = null;
                    // A missing page or list ends paging early and marks the download as failed.
                    // This also covers a prefetch that returned null.
                    if (orderListResponse == null || orderListResponse.data == null || orderListResponse.data.orderList == null)
                    {
                        message.IsOk = false;
                        break;
                    }
                    // While the current page is being saved, the next page is fetched
                    // asynchronously. With 3 pages: page 1 is fetched while page 0 is saved, page
                    // 2 while page 1 is saved, and page 2 is saved with no fetch.
                    pageNo++;
                    if (pageNo < totalPages)
                    {
                        // The shared request object gets the next page number before the
                        // asynchronous call reads it.
                        request.page = pageNo;
                        getDistrOrderListResponse =
                            new GetDistrOrderListResponse(ReturnDistrOrderSearchListResponse);
                        result = getDistrOrderListResponse.BeginInvoke(request, out temresp, shopId, null, null);
                    }
                    if (orderListResponse.data != null)
                    {
                        if (orderListResponse.data.total > 0)
                        {
                            // Blocks until every worker for this page has finished, so pages are
                            // saved one after another.
                            StartSaveDistrList(orderListResponse.data.orderList);
                            // Both counters grow by the page size as reported, not by the number
                            // saved.
                            message.TotalResults += orderListResponse.data.orderList.Count;
                            message.SuceesTotal += orderListResponse.data.orderList.Count;
                        }
                    }
                    if (result != null && getDistrOrderListResponse != null)
                    {
                        // EndInvoke waits for the fetch to finish and returns its out value, which
                        // becomes the page handled in the next iteration.
                        getDistrOrderListResponse.EndInvoke(out temresp, result);
                        orderListResponse = temresp;
                    }
                }
            }
        }
        /// <summary>
        /// Delegate shaped like ReturnDistrOrderSearchListResponse so the page fetch can run
        /// through BeginInvoke and EndInvoke, with EndInvoke handing back the out response.
        /// </summary>
        private delegate void GetDistrOrderListResponse(
    JALDATRO.Request.IOP.IopOrderListRequest request, out JALDATRO.Response.IOP.IopOrderListResponse response, int shopId);

        /// <summary>
        /// Fetches one list page with up to 3 attempts, sleeping 100 ms after each attempt that
        /// does not succeed. An exception, including one from reading Body of a null response, is
        /// logged and retried. After 3 failed attempts the last response, possibly null, is
        /// returned.
        /// </summary>
        public void ReturnDistrOrderSearchListResponse(
            JALDATRO.Request.IOP.IopOrderListRequest request, out JALDATRO.Response.IOP.IopOrderListResponse response, int shopId)
        {
            response = null;
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    response = ToolServer.DYXDCJDD.Order.IopOrderList(request, shopId);
                    if (!response.Body.Contains("参数格式非法，请检查"))
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog("拉取抖音订单列表第" + request.page.ToString() + "页数据失败!" + e.Message);
                }
                System.Threading.Thread.Sleep(100);
            }
        }
        #endregion

        #region 多线程保存订单抖音订单

        /// <summary>
        /// Saves one page of orders on worker threads and returns only when all of them have
        /// finished.
        /// </summary>
        private void StartSaveDistrList(IList<JALDATRO.Response.IOP.IopOrderInfoData> orderList)
        {

            // Both collections are replaced for each page, so Stop sees only the threads of the
            // page being saved.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // Uses the same block-size formula as the code path: 100 orders on 4 cores gives 100 /
            // 10 = 10, raised to 20, so 5 blocks of 20.
            int blockSize = orderList.Count / (Environment.ProcessorCount * 2 + 2);
            IList<IList<JALDATRO.Response.IOP.IopOrderInfoData>> lists = GetBlockList(orderList, blockSize);
            for (int i = 0; i < lists.Count; i++)
            {
                if (lists[i].Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<JALDATRO.Response.IOP.IopOrderInfoData>> hsEws = new Dictionary<EventWaitHandle, IList<JALDATRO.Response.IOP.IopOrderInfoData>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveDistrOrderList));
                    hsEws.Add(ewh, lists[i]);
                    thread.IsBackground = true;
                    thread.Start(hsEws);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }

                }
            }
            // Waiting here keeps the caller from fetching past this page until its orders are
            // saved.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
        }


        /// <summary>
        /// Worker for one block of list orders: saves each order through the DAO and updates the
        /// shared counters, with the same semaphore and abort handling as
        /// CallInterfaceByDistrDetail.
        /// </summary>
        private void SaveDistrOrderList(object dicEwhorder)
        {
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
            

            foreach (KeyValuePair<EventWaitHandle, IList<JALDATRO.Response.IOP.IopOrderInfoData>> ews in (Dictionary<EventWaitHandle, IList<JALDATRO.Response.IOP.IopOrderInfoData>>)dicEwhorder)
            {
                // Holds the order id being processed so the catch can log which order failed.
                string confirm = string.Empty;
                try
                {
                    foreach (JALDATRO.Response.IOP.IopOrderInfoData dzmdWareInfo in ews.Value)
                    {
                        // After Stop the self-abort is caught below, which logs the current id;
                        // the finally still signals the event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }

                        // Null entries in the page are skipped without being counted.
                        if (dzmdWareInfo == null)
                        {
                            continue;
                        }
                        confirm = dzmdWareInfo.distr_order_id;
                        Sys_shop sysShop = ToolServer.ShopData.GetShopById(SaveShopId);

                        List<JALDATRO.Response.IOP.IopOrderInfoData> dataList = new List<JALDATRO.Response.IOP.IopOrderInfoData>();
                        dataList.Add(dzmdWareInfo);
                        bool issuccess = _downloadOfDYDDDetailDao.SaveOrderDistrDetail(dataList, sysShop, SortDt);
                        lock (_lockobj)
                        {

                            // Deduplicates by order id across the threads of the run; _falseNum
                            // grows only for failed saves of new ids.
                            if (!_Downorderlist.ContainsKey(confirm))
                            {
                                _Downorderlist.Add(confirm, confirm);
                                if (!issuccess)
                                {
                                    _falseNum++;
                                }
                                _currentNum++;
                                FireProgressChanged(0, _currentNum, _currentNum, _currentNum - _falseNum, "已下载" + _currentNum.ToString() + "个订单");

                            }
                        }

                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog("订单编号：" + confirm);
                    Log.WriteLog("保存订单失败,原因：" + e.ToString());
                }
                finally
                {
                    semaphore.Release();
                    ews.Key.Set();
                    // Each dictionary holds one entry, so the thread aborts itself after
                    // signalling its only block.
                    Thread.CurrentThread.Abort();
                }
            }
        }

        #endregion

        #endregion
        #region 公共方法


        /// <summary>
        /// Splits a list into blocks of at least 20 items. When blockSize is not below the count,
        /// the input list itself is returned as the only block, so an empty list yields one empty
        /// block, which callers skip.
        /// </summary>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> result = new List<IList<T>>();
            List<T> items = new List<T>();

            for (int i = 0; i < list.Count; i++)
            {
                items.Add(list[i]);
                // A block is closed after each blockSize items, e.g. blockSize 20 closes at i = 19
                // and 39, and the last check adds the remainder.
                if ((i + 1) % blockSize == 0 && i > 0 && items.Count > 0)
                {
                    result.Add(items);
                    items = new List<T>();
                }
                if (i == list.Count - 1 && items.Count > 0)
                {
                    result.Add(items);
                }
            }
            return result;
        }

        /// <summary>
        /// WaitHandle.WaitAll takes at most 64 handles, so larger lists are waited on in chunks of
        /// 64. For 150 handles that is chunks 0 and 1 with 64 each and a last chunk of 22 stored
        /// under key 3.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> diceWaitHandle = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int maxnum = waits.Count / 64;
                int lastnum = 0;
                for (int a = 0; a < maxnum; a++)
                {
                    List<EventWaitHandle> wlist = new List<EventWaitHandle>();
                    int c = 0;
                    for (int b = a * 64; b < (a + 1) * 64; b++)
                    {
                        wlist.Add(waits[b]);
                        c++;
                    }
                    diceWaitHandle.Add(a, wlist);
                }
                if (waits.Count % 64 > 0)
                {
                    lastnum = waits.Count - maxnum * 64;
                }
                if (lastnum > 0)
                {
                    List<EventWaitHandle> wlistlast = new List<EventWaitHandle>();
                    int d = 0;

                    for (int e = 0; e < lastnum; e++)
                    {
                        wlistlast.Add(waits[maxnum * 64 + e]);
                        d++;
                    }
                    // The last chunk is keyed maxnum + 1; the key is never looked up, and all
                    // chunks must be signalled before this returns whatever order they are waited
                    // on in.
                    diceWaitHandle.Add(maxnum + 1, wlistlast);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> keyvalue in diceWaitHandle)
                {
                    if (keyvalue.Value.Count > 0)
                    {
                        WaitHandle[] ewArray = keyvalue.Value.ToArray(); // 集合转换数组
                        WaitHandle.WaitAll(ewArray);
                    }
                }
            }
            else
            {
                // 63 or fewer handles are waited on in one call.
                WaitHandle[] ewArray = waits.ToArray(); // 集合转换数组
                WaitHandle.WaitAll(ewArray);
            }

        }

        #endregion
        #region 停止
        /// <summary>
        /// Sets _stopThread to false, which workers read as the signal to abort themselves, then
        /// aborts every thread recorded in _threadList. Any exception is swallowed and leaves the
        /// flag false.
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
        #endregion


        #region 获取订单条数，默认方法
        /// <summary>
        /// Entry point of a run. It resizes the semaphore, resets every counter and collection,
        /// loads the DAO's lookup table, then downloads by code or by condition and returns that
        /// path's message.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // With 4 cores the limit is 10 slots; with 1 core it is 4, which is not above 5, so
            // the existing 5-slot semaphore is kept.
            int threadnum = Environment.ProcessorCount * 2 + 2;
            if (threadnum > 5)
            {
                semaphore = new Semaphore(threadnum, threadnum);
            }
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _currentNum = 0;
            _falseNum = 0;
            // True means workers may run; Stop turns it false.
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            _sysShop = shop;
            this._isCover = orderConditionEntity.IsCoverProperty;
            // Failed codes from an earlier run are cleared before the new run appends to this
            // string.
            _failCode = string.Empty;
            _downloadOfDYDDDetailDao.InitInfo();
            // SortDt is loaded before any worker starts because every save call passes it to the
            // DAO.
            SortDt = _downloadOfDYDDDetailDao.GetDistrictIdAndCompanyId();
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {


                return SaveDistrOrderByCondition(orderConditionEntity);
            }
        }

        #region 根据线上单号获取订单
        /// <summary>
        /// Counts the codes in OrderCodes, then replaces that message with the one returned by
        /// SaveOrderDetailByCode, which counts them again and downloads them.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            try
            {
                message.IsOk = false;
                if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
                {
                    message.IsOk = true;
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] codes = (orderConditionEntity.OrderCodes.Trim(';')).Split(';');
                        message.TotalResults = codes.Length;
                    }
                    else
                    {
                        message.TotalResults = 1;
                    }
                }
                message = SaveOrderDetailByCode(orderConditionEntity);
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
        #region 根据创建时间获取订单
        /// <summary>
        /// Sums the totals the service reports for each 30-minute window and each status, using
        /// page size 1 because only data.total is read. SplitTime returns a single window for short
        /// ranges, so no range check is needed here.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCreateOrUpdate(OrderConditionEntity orderConditionEntity)
        { 
            DownloadMessage message = new DownloadMessage();
            try
            {
                JALDATRO.Request.IOP.IopOrderListRequest iopOrderListRequest = new JALDATRO.Request.IOP.IopOrderListRequest();
                iopOrderListRequest.page = 0;
                iopOrderListRequest.size = 1;
                DateTime S = orderConditionEntity.StartTime;
                DateTime E = orderConditionEntity.EndTime;
         
                foreach (KeyValuePair<DateTime, DateTime> splitKey in SplitTime(S, E, 30))
                {

                    TimeSpan startTime = splitKey.Key.ToUniversalTime() - new System.DateTime(1970, 1, 1);
                    TimeSpan endTime = splitKey.Value.ToUniversalTime() - new System.DateTime(1970, 1, 1);
                    iopOrderListRequest.start_update_time = (long)startTime.TotalSeconds;
                    iopOrderListRequest.end_update_time = (long)endTime.TotalSeconds;
                    if (orderConditionEntity.State == "0")
                    {
                        orderConditionEntity.State = "1;2;3";
                    }
                    string[] stateArr = orderConditionEntity.State.Trim(';').Split(';');
                    for (int i = 0; i < stateArr.Length; i++)
                    {
                        if (stateArr[i] != "0")
                        {
                            iopOrderListRequest.distr_status = DataConvert.ToInt(stateArr[i]);
                        }
                        JALDATRO.Response.IOP.IopOrderListResponse orderListResponse = ToolServer.DYXDCJDD.Order.IopOrderList(iopOrderListRequest, orderConditionEntity.ShopId);
                        // A null response marks the message failed and the loop continues with the
                        // next status.
                        if (orderListResponse == null)
                        {
                            message.IsOk = false;
                            message.TotalResults = message.TotalResults;
                            message.ErrorMessage = "IopOrderListResponse请求失败";
                            Log.WriteLog("IopOrderListResponse请求失败");
                        }
                        else
                        {
                            // data.total is read without a null check on data, so a response
                            // without data raises an exception and the catch reports zero results.
                            if (orderListResponse.data.total > 0)
                            {
                                message.IsOk = true;
                                message.TotalResults += Convert.ToInt32(orderListResponse.data.total);
                            }
                            else
                            {
                                message.TotalResults = message.TotalResults;
                            }
                        }
                    }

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
        #endregion
        #region 拆分时间，自定义拆分
        /// <summary>
        /// 拆分时间
        /// </summary>
        /// <param name="S"></param>
        /// <param name="E"></param>
        /// <returns></returns>
        private static Dictionary<DateTime, DateTime> SplitTime(DateTime S, DateTime E, int MinutesInterval)
        {
            // Cuts a range into windows of at most MinutesInterval minutes, each starting 1 ms
            // after the previous one ends. For 10:00 to 11:10 with 30 minutes: 10:00–10:30,
            // 10:30:00.001–11:00:00.001, then 11:00:00.002–11:10.
            Dictionary<DateTime, DateTime> returnDic = new Dictionary<DateTime, DateTime>();
            if ((E - S).TotalMinutes <= MinutesInterval)
            {
                returnDic.Add(S, E);
                return returnDic;
            }
            bool isRun = true;
            bool isAdd = true;
            DateTime MinDT, MaxDT;
            while (isRun)
            {
                if (!isAdd)
                {
                    // The 1 ms shift skips the first pass only, so the first window starts exactly
                    // at S.
                    S = S.AddMilliseconds(1);
                }
                isAdd = false;
                if ((E - S).TotalMinutes <= MinutesInterval)
                {
                    returnDic.Add(S, E);
                    break;
                }
                // Rebuilding from date parts keeps whole milliseconds and drops any smaller ticks.
                MinDT = new DateTime(S.Year, S.Month, S.Day, S.Hour, S.Minute, S.Second, S.Millisecond);
                S = S.AddMinutes(MinutesInterval);
                MaxDT = new DateTime(S.Year, S.Month, S.Day, S.Hour, S.Minute, S.Second, S.Millisecond);
                returnDic.Add(MinDT, MaxDT);
            }
            return returnDic;
        }
        #endregion
        #region 属性
        public string ToolCode
        {
            get;
            set;
        }
        #region 字段

        /// <summary>
        /// Static, so it is shared by every instance; it guards _Downorderlist, _currentNum and
        /// _falseNum in both save paths.
        /// </summary>
        private static readonly object _lockobj = new object();
        private static readonly object _lockDetial = new object();
        private Sys_shop _sysShop;
        private bool _isCover;
        private int _currentNum;
        private int _falseNum;
        private static int _tatolCount = 0;
        private static readonly object _lockThreadCount = new object();
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// True while a run may continue; workers abort themselves when it is false.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Order ids already counted in the current run, used only as a set.
        /// </summary>
        private Dictionary<string, string> _Downorderlist = new Dictionary<string, string>();
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Static map from managed thread id to worker thread, which Stop uses to abort the
        /// workers.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        private IDownloadOfDYDDDetailDao _downloadOfDYDDDetailDao;
        /// <summary>
        /// Caps concurrent workers; GetOrderTotalResults replaces it when ProcessorCount * 2 + 2
        /// exceeds 5.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// Codes that could not be downloaded, each followed by ';', e.g. "123A;456A;".
        /// </summary>
        private string _failCode = string.Empty;
        /// <summary>
        /// 传参时传递店铺ID
        /// </summary>
        private int SaveShopId;
        /// <summary>
        /// 抖音用户编码
        /// </summary>
        private string user_id;
        private class DownData
        {
            public DownloadMessage message { get; set; }
            public DateTime S { get; set; }
            public DateTime E { get; set; }
            public string type { get; set; }
            public int Shopid { get; set; }
            public bool isConver { get; set; }
        }
        /// <summary>
        /// Lookup table from the DAO's GetDistrictIdAndCompanyId, passed unchanged to every
        /// SaveOrderDistrDetail call.
        /// </summary>
        DataTable SortDt = new DataTable();
        List<int> OrderBType = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 14, 15, 16, 26, 27, 28, 29 };
        #endregion
        #endregion
        #region 事件
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;
        public event InitProgressBar InitProgressBared;
        /// <summary>
        /// Raises ProgressChanged only when a handler is attached; workers call it inside _lockobj,
        /// so handlers run on a worker thread while the lock is held.
        /// </summary>
        private void FireProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// Raises DownloadEnded with the message and failure count only when a handler is attached.
        /// </summary>
        private void FireDownloadEnded(DownloadMessage message, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(message, failCount);
            }
        }


        /// <summary>
        /// Raises InitProgressBared with the count only when a handler is attached.
        /// </summary>
        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }
        #endregion
    }
}
