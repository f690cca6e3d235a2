/*
 * Downloads one shop's orders from the GALLATOR order API and saves each one through the detail
 * DAO. Download picks one of two modes: a semicolon-separated list of order codes, or a time
 * window with a list of statuses. In code mode the codes are split into batches of ten, and worker
 * threads, at most three at a time, fetch and save each order. In time mode the order list is
 * paged by cursor: the next page is requested asynchronously while worker threads, again at most
 * three, save the current page. Workers share _shop, the success and failure counters and the
 * failed-code string, and they report progress through events raised on their own threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using ELVIVEL.Request;
using ELVIVEL.Response;
using jalrero.PelvaRix.IService;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.DbEntity.Enum;
using jalrero.PelvaRix.IDao;

namespace jalrero.PelvaRix.Service
{
  public  class DownloadOfGALLATOROrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public string ToolCode { get; set; }

        Semaphore semaphore = new Semaphore(5, 5);
        private int _page;
        private int _pageSize;

        /// <summary>
        /// 成功条数
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// 失败条数
        /// </summary>
        private int _failNum = 0;
        /// <summary>
        /// Codes whose fetch or save failed, each followed by ";", which is the form
        /// SaveOrderDetailByCode splits; it is written to user config once all code batches finish.
        /// </summary>
        private string _failCode = string.Empty;
        /// <summary>
        /// Workers keep going while this is true; when it is false they stop before the next order.
        /// Download sets it back to true.
        /// </summary>
        private bool _stopThread = true;
        /// <summary>
        /// Loaded once per Download and read by every worker thread for the API PoiId and the DAO
        /// save.
        /// </summary>
        private Sys_shop _shop;

        private IDownloadOfGALLATORDetailDao _downloadOfMTTHHQDetailDao;

        public DownloadOfGALLATOROrderDetailService(IDownloadOfGALLATORDetailDao DownloadOfMTTHHQOrderDetailDao)
        {
            _downloadOfMTTHHQDetailDao = DownloadOfMTTHHQOrderDetailDao;
            RegisterDao(_downloadOfMTTHHQDetailDao);

        }
       

        /// <summary>
        /// Every per-run field, including the static thread counters, is reset first so counts from
        /// an earlier run on the same instance do not carry over.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            _page = 0;
            _pageSize = 0;
            _currentNum = 0;
            _failNum = 0;
            _failCode = string.Empty;
            _stopThread = true;
            _threadListCount = 0;
            _threadDetailCount = 0;

            _downloadOfMTTHHQDetailDao.InitInfo(); 
            DownloadMessage downloadMessage = new DownloadMessage();

            // Without a shop there is no PoiId for any request, so the run stops here with IsOk
            // false and zero totals.
            _shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            if (_shop == null)
            {
                downloadMessage.IsOk = false;
                downloadMessage.TotalResults = 0;
                downloadMessage.SuceesTotal = 0;
                Log.WriteLog("店铺信息不存在！");
                return downloadMessage;
            }
            // The probe call must succeed before any mode runs; otherwise the result is IsOk false
            // with zero totals.
            if (CheckInterfaceIsUse(orderConditionEntity))
            {
                //区分是按编号还是时间下
                if (orderConditionEntity.IsSearchByCode)
                {
                    // Search by code takes priority over CreateOrUpdate; any value other than
                    // "Create" falls to the update path, which runs the same code as create.
                    downloadMessage = SaveOrderDetailByCode(orderConditionEntity);
                }
                else if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    downloadMessage = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    downloadMessage = SaveOrderDetailByUpdate(orderConditionEntity);
                }
            }
            else
            {
                downloadMessage.IsOk = false;
                downloadMessage.TotalResults = 0;
                downloadMessage.SuceesTotal = 0;
            }
            return downloadMessage;
        }

        /// <summary>
        /// 检测该店铺是否可以使用该tool
        /// 检验是否有权限
        /// 可用 返回true
        /// 反之 返回false
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public bool CheckInterfaceIsUse(OrderConditionEntity orderConditionEntity)
        {
            // Looks the shop up again rather than reading _shop, so the method also works when
            // called on its own.
            var shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            if (shop == null)
            {
                Log.WriteLog("订单下载失败,获取不到店铺信息");
                return false;
            }


            OrderListRequest orderListRequest = new OrderListRequest();
            orderListRequest.PoiId = shop.Username;
            // Probes a window covering the last five hours. The interface counts as usable only
            // when the call returns code 0 with non-null Data; an empty order list still passes.
            orderListRequest.StartTime = DataConvert.ToLong(GetTimeStamp(DateTime.Now.AddHours(-5)));
            orderListRequest.EndTime = DataConvert.ToLong(GetTimeStamp(DateTime.Now));
            OrderListResponse orderListResponse = ToolServer.GALLATOR.Order.OrderList(orderListRequest, shop.Id);
            if ((orderListResponse == null) || (orderListResponse.code != 0) || (orderListResponse.Data == null))
            {
                return false;
            }
            return true;
        }
        #region 按编号下载
        private DownloadMessage SaveOrderDetailByCode(jalrero.PelvaRix.DbEntity.ViewEntity.OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downloadMessage = new DownloadMessage();
            if ((!string.IsNullOrEmpty(orderConditionEntity.OrderCodes)))
            {
                try
                {
                    List<string> orderCodeList = new List<string>();
                    // Example: "A;B;\r\nC;" is trimmed to "A;B;\r\nC", split into "A", "B",
                    // "\r\nC", and cleaned to A, B, C. Input with no inner ";" becomes a single
                    // code. Two semicolons in a row produce an empty code that is still queued.
                    if ((orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0))
                    {
                        string[] orderCodeArray = orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).Split(new char[] { ';' });
                        for (int i = 0; (i < orderCodeArray.Length); i++)
                        {
                            orderCodeList.Add(orderCodeArray[i].Replace("\r\n", "").Trim());
                        }
                    }
                    else
                    {
                        orderCodeList.Add(orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim());
                    }
                    //处理数据个数
                    int index = 0;
                    // Groups codes into batches of ten keyed 0, 1, 2…. For example, 23 codes give
                    // key 0 with 10 codes, key 1 with 10 and key 2 with 3, because the key
                    // advances after every tenth code.
                    Dictionary<int, IList<string>> valuePairs = new Dictionary<int, IList<string>>();
                    for (int i = 0; i < orderCodeList.Count; i++)
                    {
                        if (valuePairs.ContainsKey(index))
                        {
                            valuePairs[index].Add(orderCodeList[i]);
                        }
                        else
                        {
                            valuePairs[index] = new List<string>() { orderCodeList[i] };
                        }

                        if ((i + 1) % 10 == 0)
                        {
                            index++;
                        }
                    }
                    if ((valuePairs != null) && (valuePairs.Count > 0))
                    {
                        foreach (var batchKey in valuePairs.Keys)
                        {
                            // _page counts batches, and _pageSize is the current batch's size.
                            // Both reach the progress events, and the bar is re-initialised for
                            // each batch.
                            _page++;
                            _pageSize = DataConvert.ToInt(valuePairs[batchKey].Count);
                            FireInitProgessBared(_pageSize);
                            // Blocks until every thread in this batch has ended, so batches run
                            // one after another.
                            StartThreadingByCode(orderConditionEntity.ShopId, valuePairs[batchKey]);
                        }
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "GALLATORFailCode", "GALLATORCode", _failCode);
                    }
                    // IsOk is true even when individual codes failed; those failures only show in
                    // _failCode and _failNum.
                    downloadMessage.IsOk = true;
                    downloadMessage.TotalResults = _currentNum;
                }
                catch (Exception ex)
                {
                    downloadMessage.IsOk = false;
                    downloadMessage.TotalResults = 0;
                    downloadMessage.ErrorMessage = ex.Message;
                    Log.WriteLog("按订单编号下载失败，原因：" + ex);
                }
                // _currentNum counts only successes, so it is the success count.
                downloadMessage.SuceesTotal = _currentNum;
            }
            return downloadMessage;

        }
        /// <summary>
        /// Starts one thread per code, never more than three running at once. It then waits for all
        /// of them to end, pumping WinForms messages while it waits so a UI caller stays
        /// responsive.
        /// </summary>
        private void StartThreadingByCode(int shopId, IList<string> orderCodeList)
        {
            foreach (var orderCode in orderCodeList)
            {
                while (_threadDetailCount >= 3)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(100);
                }
                // Packs the shop id and the code into one object, because ParameterizedThreadStart
                // takes a single parameter.
                Dictionary<int, string> valuePairs = new Dictionary<int, string>();
                valuePairs.Add(shopId, orderCode);
                ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(CallInterfaceByDetail);
                Thread thread = new Thread(parameterizedThreadStart);
                thread.IsBackground = true;
                thread.Start(valuePairs);

                // The worker lowers this count in its finally block; the two wait loops above and
                // below depend on both sides keeping it balanced.
                lock (_lockDetailObj)
                {
                    _threadDetailCount += 1;
                }
            }
            //等待子线程执行完毕，
            while (_threadDetailCount > 0)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Fetches and saves one order for the shopId→code pair built in StartThreadingByCode. A
        /// failure is appended to _failCode, logged, and counted in _failNum. The success or
        /// failure count is updated under _lockNumObj and reported as progress.
        /// </summary>
        private void CallInterfaceByDetail(object obj)
        {

           
                try
                {
                    var valuePairs = obj as Dictionary<int, string>;
                    foreach (var shopId in valuePairs.Keys)
                    {
                        bool isOk = false;
                        try
                        {
                            // The thread ends itself when a stop has been signalled, before any
                            // API call is made.
                            if (!_stopThread)
                            {
                                Thread.CurrentThread.Abort();
                                break;
                            }

                            OrderDetailRequest request = new OrderDetailRequest();
                            request.PoiId = _shop.Username;
                            request.OrderViewId = valuePairs[shopId];
                            OrderDetailResponse response = ToolServer.GALLATOR.Order.OrderDetail(request, shopId);
                            // A null response, a non-zero code, missing Data or an empty OrderList
                            // all count as a failure for this code.
                            if (response == null)
                            {
                                _failCode = (_failCode + (valuePairs[shopId] + ";"));
                                Log.WriteLog("订单:" + (valuePairs[shopId] + "下载失败"));
                            }
                            else if ((response.code != 0
                                || (response.Data == null)))
                            {
                                _failCode = (_failCode + (valuePairs[shopId] + ";"));
                                Log.WriteLog(("订单:"
                                                    + (valuePairs[shopId] + ("下载失败,原因："
                                                    + response.message))));
                            }
                            else
                            {
                                if (((response.Data.OrderList != null)
                                            && (response.Data.OrderList.Count > 0)))
                                {
                                    try
                                    {
                                        var orderInfo = response.Data;
                                        var orderId = orderInfo.OrderList[0].OrderViewId;
                                        // The saved result only counts as a success if the DAO
                                        // reports true; a DAO exception is caught here and the
                                        // code is recorded as failed.
                                        isOk = _downloadOfMTTHHQDetailDao.SaveOrderDetail(orderInfo.OrderList, _shop);
                                    }
                                    catch (Exception ex)
                                    {
                                        _failCode = (_failCode + (valuePairs[shopId] + ";"));
                                        Log.WriteLog("保存订单" + valuePairs[shopId] + "出错，原因：" + ex.Message.ToString());
                                    }
                                }
                                else
                                {
                                    _failCode = (_failCode + (valuePairs[shopId] + ";"));
                                    Log.WriteLog(("订单:" + (valuePairs[shopId] + "下载失败")));

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("订单:" + valuePairs[shopId] + ("下载失败，原因："
                                                + (ex.ToString())));
                        }

                        // Shared with SaveOrder, so both modes update the counters under the same
                        // lock.
                        lock (_lockNumObj)
                        {
                            if (isOk)
                            {
                                _currentNum += 1;
                            }
                            else
                            {
                                _failNum += 1;
                            }
                            FireProgressChanged(_page, _pageSize, _currentNum, _currentNum - _failNum, "已下载" + _currentNum + "个订单");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("下载订单出错，" + ex.ToString());
                }
                finally
                {
                    // This decrement must always run, whatever happened above, or
                    // StartThreadingByCode would wait forever.
                    lock (_lockDetailObj)
                    {
                        _threadDetailCount -= 1;
                    }
                    Thread.CurrentThread.Abort();
                }
        } 
        #endregion
        #region 按创建时间下载
        /// <summary>
        /// Runs one list download per status over the same time window. GetMessage hands back the
        /// same DownloadMessage it was given, so TotalResults accumulates across all statuses.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            FireInitProgessBared(10);
            DownloadMessage downloadMessage = new DownloadMessage();
             try
             {
                 long timeStamp = GetTimeStamp(ToolServer.Taobao.TaobaoTime);
                 DateTime startTime = orderConditionEntity.StartTime;
                 DateTime endTime = orderConditionEntity.EndTime;

                 // Caps the window at 90 days counted back from the end. For example, 1 Jan to 15
                 // Apr becomes 15 Jan to 15 Apr.
                 if ((endTime - startTime).Days >= 90)
                 {
                     startTime = endTime.AddDays(-90);
                 }

                 // For example, a State of "2;4;" queries status 2 and then status 4.
                 string[] stateArray = orderConditionEntity.State.Trim(new char[] { ';' }).Split(new char[] { ';' });
                 for (int i = 0; (i < stateArray.Length); i++)
                 {
                     try
                     {
                         var shop = _shop;
                         if (shop == null)
                         {
                             Log.WriteLog("订单下载失败,获取不到店铺信息");
                             continue;
                         }

                         DowmLoadEntity downLoadEntity = new DowmLoadEntity();
                         downLoadEntity.Message = downloadMessage;
                         downLoadEntity.OrderCondition = orderConditionEntity;
                         downLoadEntity.poiId = shop.Username;
                         downLoadEntity.startTime = startTime;
                         downLoadEntity.endTime = endTime;
                         downLoadEntity.status = DataConvert.ToInt(stateArray[i]);
                         downloadMessage = GetMessage(downLoadEntity);

                     }
                     catch (Exception ex)
                     {
                         Log.WriteLog("开启下载线程失败，原因" + ex);
                       
                     }

                     
                 }
             }
             catch (Exception ex)
             {
                 downloadMessage.IsOk = false;
                 downloadMessage.TotalResults = 0;
                 downloadMessage.ErrorMessage = ex.Message;
                 Log.WriteLog("按创建时间下载失败，原因：" + ex);
             }
            // TotalResults counts every listed order, including those whose save failed. For
            // example, 25 orders with 2 failures give 23.
            downloadMessage.SuceesTotal = (downloadMessage.TotalResults - _failNum);
            return downloadMessage;

        }
        #endregion
        #region 按更新时间下载
        /// <summary>
        /// Update-time downloads use exactly the same path and request fields as create-time
        /// downloads.
        /// </summary>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            return SaveOrderDetailByCreate(orderConditionEntity);
        } 
        #endregion
        #region 通过线程开启下载
        /// <summary>
        /// Converts the window to Unix seconds and runs the paged download. The message passed in
        /// is filled in place and then returned.
        /// </summary>
        private DownloadMessage GetMessage(DowmLoadEntity downLoadEntity)
        {
            DownloadMessage downloadMessage = new DownloadMessage();
            try
            {
                downloadMessage = downLoadEntity.Message;
                var orderCondition = downLoadEntity.OrderCondition;
                var request = new OrderListRequest();
                request.PoiId = downLoadEntity.poiId;
                request.StartTime = DataConvert.ToLong(GetTimeStamp(downLoadEntity.startTime));
                request.EndTime = DataConvert.ToLong(GetTimeStamp(downLoadEntity.endTime));
                request.Status = downLoadEntity.status;
                SaveOrderDetail(downloadMessage, request, orderCondition.ShopId);

            }
            catch (Exception ex)
            {
                Log.WriteLog("美团团好货下载失败:" + DateTime.Now.ToString() + "原因：" + ex.Message);
                downloadMessage.IsOk = false;
                downloadMessage.TotalResults = downloadMessage.TotalResults;
            }

            return downloadMessage;
        }
        #endregion
        #region 拉取订单列表并下载订单详情
        /// <summary>
        /// Lets the next page be fetched on a thread-pool thread through BeginInvoke/EndInvoke
        /// while the current page is being saved.
        /// </summary>
        private delegate OrderListResponse GetOrderNumberListResponse(OrderListRequest request, int shopId);

        /// <summary>
        /// Returns null on any exception; SaveOrderDetail treats null as a failed response and ends
        /// paging.
        /// </summary>
        public OrderListResponse ReturnOrderListResponse(OrderListRequest request, int shopId)
        {
            OrderListResponse response = null;
            try
            {
                response = ToolServer.GALLATOR.Order.OrderList(request, shopId);
            }
            catch (Exception ex)
            {
                Log.WriteLog("拉取美团团好货订单列表数据失败!" + ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Cursor-paged loop. It checks the response, starts the next-page request if HasNext is
        /// set, saves the page's orders on up to three threads, and waits for them. It then adds
        /// the page size to TotalResults and collects the prefetched page. The loop ends on a
        /// failed response, when there is no next page, or on a stop.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, OrderListRequest request, int shopId)
        {
            try
            {
                IAsyncResult asyncResult = null;
                GetOrderNumberListResponse caller = null;

                OrderListResponse response = ToolServer.GALLATOR.Order.OrderList(request, shopId);
                bool flag = true;
                // The first failed page sets IsOk false and stops paging; pages already saved stay
                // saved.
                message.IsOk = true;
                while (flag)
                {
                    if ((response == null) || (response.code != 0) || (response.Data == null))
                    {
                        flag = false;
                        if (response != null)
                        {
                            Log.WriteLog("下载失败，原因：" + response.message);
                        }
                        message.IsOk = false;
                        break;
                    }
                    asyncResult = null;
                    caller = null;
                    if (response.Data.HasNext)
                    {
                        string cursor = DataConvert.ToString(JsonConvert.SerializeObject(response.Data.Cursor));
                        // Strips the first and last character of the serialized cursor. For
                        // example, the JSON string "\"abc\"" (5 chars) becomes "abc\"" and then
                        // "abc".
                        request.Cursor = cursor.Substring(1, (cursor.Length - 1)).Substring(0, (cursor.Length - 2));
                        caller = ReturnOrderListResponse;
                        // The same request object is reused. It is not changed again until
                        // EndInvoke returns, so the pending call sees this cursor.
                        asyncResult = caller.BeginInvoke(request, shopId, null, null);
                    }
                    else
                    {
                        flag = false;
                    }
                    if ((response.Data.OrderList != null)
                                && (response.Data.OrderList.Count > 0))
                    {
                        foreach (var order in response.Data.OrderList)
                        {
                            if (!_stopThread)
                            {
                                // After a stop the current page's running threads are still waited
                                // for, and the pending next-page call is still ended below before
                                // the loop exits.
                                flag = false;
                                break;
                            }
                            if (order != null)
                            {
                                while (_threadListCount >= 3)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    Thread.Sleep(100);
                                }
                                ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(SaveOrder);
                                Thread thread = new Thread(parameterizedThreadStart);
                                thread.IsBackground = true;
                                thread.Start(order);

                                lock (_lockListObj)
                                {
                                    _threadListCount += 1;
                                }
                            }
                        }
                        // Waits for every save thread of this page before counting the page and
                        // moving on.
                        while (_threadListCount > 0)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        message.TotalResults += DataConvert.ToInt(response.Data.OrderList.Count);
                    }
                    if ((asyncResult != null) && (caller != null))
                    {

                        // Resets the progress bar to 10 for each new page; SaveOrder reports
                        // counts modulo 10 to match.
                        FireInitProgessBared(10);
                        response = caller.EndInvoke(asyncResult);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("请求列表接口失败，原因：" + ex);
            }

        }

        /// <summary>
        /// Saves one listed order on a worker thread. An exception, including a non-orderData
        /// argument, counts as a failure. The finally block updates the counters and frees the
        /// thread slot.
        /// </summary>
        private void SaveOrder(object obj)
        {
            var orderInfo = obj as orderData;
            bool isOk = true;
            try
            {
                var orderId = orderInfo.OrderViewId;
                var shop = _shop;
                List<orderData> OrderList = new List<orderData>() { orderInfo };
                isOk = _downloadOfMTTHHQDetailDao.SaveOrderDetail(OrderList, shop);

            }
            catch (Exception ex)
            {
                isOk = false;
                Log.WriteLog("下载失败，原因：" + ex);
            }
            finally
            {
                lock (_lockNumObj)
                {
                    if (isOk)
                    {
                        _currentNum += 1;
                    }
                    else
                    {
                        _failNum += 1;
                    }
                    // Passes counts modulo 10. For example, 23 saved orders report 3, which stays
                    // within the 10 set by FireInitProgessBared.
                    FireProgressChanged(0, 0, _currentNum % 10, (_currentNum - _failNum) % 10, "已下载" + _currentNum + "个订单");
                }
                lock (_lockListObj)
                {
                    _threadListCount -= 1;
                }
                // The slot is released before the thread ends, so the wait loops in
                // SaveOrderDetail can continue.
                Thread.CurrentThread.Abort();
            }
             
        }
        #endregion
        #region 停止下载
        public void Stop()
        { }
        #endregion

        /// <summary>
        /// Carries the parameters of one status query from SaveOrderDetailByCreate to GetMessage.
        /// </summary>
        public class DowmLoadEntity
        {
            public DownloadMessage Message;
            public jalrero.PelvaRix.DbEntity.ViewEntity.OrderConditionEntity OrderCondition;
            public string poiId;
            public DateTime startTime;
            public DateTime endTime;
            public int status;
            public int afterSaleStatus;

            public string cursor;
        }


       
        /// <summary>
        /// 线程限制
        /// </summary>
        private static int _threadListCount = 0;
        /// <summary>
        /// The thread counters and their locks are static, so they are shared by every instance of
        /// this service; Download resets both counters to zero.
        /// </summary>
        private static int _threadDetailCount = 0;
        private static readonly object _lockNumObj = new object();
        private static readonly object _lockListObj = new object();
        private static readonly object _lockDetailObj =new object();

        /// <summary>
        /// 订单下载过程变化
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;
        public event  InitProgressBar InitProgressBared;

        /// <summary>
        /// Raised from worker threads in both modes, so handlers run off the UI thread.
        /// </summary>
        private void FireProgressChanged(int page, int pagesize,int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pagesize,downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }

        /// <summary>
        /// Returns whole seconds since 1970-01-01 UTC, converting local time to UTC first. For
        /// example, 1970-01-01 00:00:10 UTC gives 10.
        /// </summary>
        private long GetTimeStamp(DateTime dateTime)
        {
            double scend = (dateTime.ToUniversalTime() - new System.DateTime(1970, 1, 1)).TotalSeconds;
            return DataConvert.ToLong(scend);
        }
    }
}
