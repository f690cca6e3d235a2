/*
 * Downloads a shop's orders from the remote order API and saves each one through the DAO, either
 * by a list of order codes or by a creation-time or update-time range. Code searches run
 * synchronously on the caller's thread. Time searches split the range into windows and page
 * through the order list 50 rows at a time. Each page's details go to a new background thread, and
 * a five-slot semaphore limits how many of these threads save at once. Download reads the static
 * _tatolCount, which only GetOrderTotalResults sets. The save threads share _currentNum,
 * _requestFinish, _FirstIn and _message with Download, so that one DownloadEnded event is raised
 * after the last save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity.Base;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Yhd.Api.Object;
using jalrero.YHDOrderPrint.IService;
using jalrero.YHDOrderPrint.IDao;
using Renrafen.CommonUtil;
using System.Threading;

using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.DbEntity.Enum;
using Yhd.Api.Request;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.YHDOrderPrint.Service
{
    public class DownloadOfYhdOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Set to true by Download once every list and detail request has been issued; until then
        /// no save thread may raise DownloadEnded.
        /// </summary>
        private bool _requestFinish = false;
        /// <summary>
        /// Shop looked up by Download; save threads pass its Id to the DAO instead of receiving a
        /// shop id per batch.
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// Static lock shared by all instances; it serializes the _currentNum increment and the
        /// progress event raised from concurrent save threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        private bool _isCover = false;
        /// <summary>
        /// Count of orders saved without exception in the current Download; compared against
        /// _tatolCount to detect the last save.
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// Static expected total, zeroed and then filled by GetOrderTotalResults; for code searches
        /// it stays 0, so Download raises the ended event itself.
        /// </summary>
        private static int _tatolCount = 0;
        /// <summary>
        /// Becomes true when a save thread has raised DownloadEnded, so Download's final check does
        /// not raise it a second time.
        /// </summary>
        private bool _FirstIn = false;
        /// <summary>
        /// Result of the current run; save threads read its IsOk and TotalResults when they raise
        /// the ended event.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        private IDownloadOfYhdOrderDetailDao _downloadOfYhdOrderDetailDao;
        /// <summary>
        /// Save threads keyed by managed thread id, kept so Stop can abort them.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Five slots, so at most five save threads run DAO saves at the same time; further threads
        /// block in WaitOne until one releases.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// True while a run may continue; Stop clears it, and each save thread checks it before
        /// every order.
        /// </summary>
        private bool _stopThread = true;
        /// <summary>
        /// One event per save thread, set in SaveOrder's finally block; Download blocks on all of
        /// them before finishing.
        /// </summary>
        private List<ManualResetEvent> _waits = new List<ManualResetEvent>();

        //构造函数
        public DownloadOfYhdOrderDetailService(IDownloadOfYhdOrderDetailDao DownloadOfYhdOrderDetailDao)
        {
            this._downloadOfYhdOrderDetailDao = DownloadOfYhdOrderDetailDao;
            RegisterDao(_downloadOfYhdOrderDetailDao);
        }
        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="orderConditionEntity">下载条件</param>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {

            // Per-run state is reset so a reused instance counts from zero, and _threadList and
            // _waits are replaced so Stop and the final wait only see this run's threads;
            // _tatolCount is left alone because GetOrderTotalResults set it.
            _FirstIn = false;
            _currentNum = 0;
            _requestFinish = false;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<ManualResetEvent>();
            // The shop is resolved once here because save threads read _sysShop.Id rather than
            // getting the id with each batch.
            Sys_shop s = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = s;
            _isCover = orderConditionEntity.IsCoverProperty;
            //根据不同查询方式，进行订单下载操作
            if (orderConditionEntity.IsSearchByCode)
            {
                //按编号下载
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                //按时间下载
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateOrder.ToString())
                {
                    //按创建时间下载
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    //按更新时间下载
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }
                // All requests have now been issued, so a save thread that finishes after this
                // point may raise the ended event when the count is reached.
                _requestFinish = true;
                // WaitHandle.WaitAll rejects an empty array, so the wait only happens when at
                // least one save thread was started.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }
            // _tatolCount is filled by GetOrderTotalResults. When no count was taken, or the count
            // was zero, or no save thread raised it because the last order was saved before
            // _requestFinish was set, the ended event is raised here, after all save threads have
            // signalled.
            if (_tatolCount == 0 || !_FirstIn)
            {
                // The ended event reports the run's TotalResults as successes and zero failures; a
                // failed run reports zero for both.
                if (_message.IsOk)
                {
                    FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                }
                else
                {
                    FireDownloadEnded(0, 0);
                }
            }
            return _message;
        }
        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so the list is split into groups of 64
        /// that are awaited one after another. For 150 events, count is 2: key 0 holds items 0–63,
        /// key 1 holds items 64–127, and the remaining 22 go under key 3 (count + 1). The method
        /// returns only when every thread has set its event.
        /// </summary>
        private void WaitAllThreadListClose(List<ManualResetEvent> waits)
        {
            #region  WaitHandle方式

            Dictionary<int, List<ManualResetEvent>> WaitDictionary = new Dictionary<int, List<ManualResetEvent>>();
            // Fewer than 64 events skip the split; exactly 64 gives one full group and no
            // remainder.
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;
                int remainCount = 0;
                for (int i = 0; i < count; i++)
                {
                    List<ManualResetEvent> waitlist = new List<ManualResetEvent>();
                    int j = 0;
                    for (int m = i * 64; m < (i + 1) * 64; m++)
                    {
                        waitlist.Add(waits[m]);
                        j = j + 1;
                    }

                    WaitDictionary.Add(i, waitlist);
                }
                if (waits.Count % 64 > 0)
                {
                    remainCount = waits.Count - count * 64;
                }
                if (remainCount > 0)
                {
                    List<ManualResetEvent> waitlist = new List<ManualResetEvent>();
                    int j = 0;
                    for (int m = 0; m < remainCount; m++)
                    {
                        waitlist.Add(waits[count * 64 + m]);
                        j = j + 1;
                    }
                    WaitDictionary.Add(count + 1, waitlist);
                }
                foreach (KeyValuePair<int, List<ManualResetEvent>> kv in WaitDictionary)
                {
                    if (kv.Value.Count > 0)
                    {
                        // Each group blocks until all of its threads have signalled, so the whole
                        // wait ends when the slowest thread finishes.
                        WaitHandle.WaitAll(kv.Value.ToArray());
                    }
                }
            }
            else
            {
                // Under 64 handles fit in one WaitAll call.
                WaitHandle.WaitAll(waits.ToArray());
            }
            #endregion
        }
        /// <summary>
        /// 按订单编号下载
        /// </summary>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string failCodes = string.Empty;
            //获取下载信息
            DownloadMessage message = new DownloadMessage();
            int successNum = 0;
            int failNum = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                //多个订单
                try
                {
                    // Leading and trailing ';' are trimmed before looking for another separator:
                    // "A;B;" becomes "A;B" and takes the multi-code branch, while "A;" becomes "A"
                    // and is treated as a single code.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] codes = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        for (int i = 0; i < codes.Length; i++)
                        {
                            // In this branch only "\r\n" pairs are removed from each code, while
                            // the single-code branch also trims ';', lone '\r' or '\n' and spaces.
                            bool isSuccess = SaveOrderDetailByCode(codes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (isSuccess)
                            {
                                successNum++;
                            }
                            else
                            {
                                failNum++;
                                failCodes = failCodes + codes[i].Replace("\r\n", "") + ";";
                            }
                            // First argument is the number of codes processed so far, second the
                            // number saved successfully.
                            FireProgressChanged(i + 1, successNum, "已下载" + (i + 1) + "个订单。");
                        }
                        // Only successes are counted here; the failures are kept solely in
                        // failCodes.
                        message.TotalResults = successNum;
                    }
                    else
                    {
                        //一个订单
                        bool isSuccess = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (isSuccess)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // The raw input string is stored as the failure list, including any
                            // separators or whitespace it carried.
                            failCodes = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, DataConvert.ToInt(message.TotalResults), "已下载1个订单");
                    }
                    // IsOk stays true even if every code failed; it becomes false only when an
                    // exception escapes the loop.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }
                // Outside the try, so it runs after an exception too, and an empty list overwrites
                // the codes stored by a previous run.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "YHDFailCode", "YHDCode", failCodes);
            }
            return message;
        }

        /// <summary>
        /// Returns true only when the API returned a response with TotalCount above zero and a
        /// non-null OrderInfo, and the DAO save did not throw; any exception is logged and turned
        /// into false.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            OrderDetailGetRequest request = new OrderDetailGetRequest();
            request.OrderCode = code;
            try
            {
                Yhd.Api.Response.OrderDetailGetResponse response = ToolServer.YHD.Order.GetOrderDetail(request, shopId);
                if (response != null)
                {
                    if (response.TotalCount != null && response.TotalCount > 0)
                    {
                        Yhd.Api.Object.Order.OrderInfo oi = response.OrderInfo;
                        if (oi != null)
                        {
                            _downloadOfYhdOrderDetailDao.SaveOrderDetail(oi, shopId, isCover);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 按创建时间下载
        /// </summary>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop s = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            Yhd.Api.Request.OrdersGetRequest request = new OrdersGetRequest();
            // SaveOrdersDetail divides TotalCount by this value to get the page count.
            request.PageRows = 50;
            try
            {
                //时间相隔三个月之前就截至到当前时间前3个月
                //淘宝时间
                DateTime taobaoNow = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime dtCompare = endTime;
                // Any start older than three months before the reference time is moved forward to
                // midnight of that day; the end time is never changed.
                if (startTime < taobaoNow.AddMonths(-3))
                {
                    startTime = System.Convert.ToDateTime(taobaoNow.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                //按15天分段查询;
                while (startTime < endTime)
                {
                    if ((endTime - startTime).TotalDays > 15)
                    {
                        // With more than 15 days left, the window ends at 23:59:59 fourteen days
                        // after its start: a start on day D at 10:00 gives an end of D+14 at
                        // 23:59:59.
                        dtCompare = System.Convert.ToDateTime(startTime.AddDays(14).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        dtCompare = endTime;
                    }
                    request.StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndTime = dtCompare.ToString("yyyy-MM-dd HH:mm:ss");

                    //订单状态
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(',').Length > 0)
                        {
                            // DateType 1 is the value this class uses for creation-time queries,
                            // matching GetOrderTotalResultsByCreate so the count and the download
                            // cover the same orders.
                            request.DateType = 1;
                            request.OrderStatusList = orderConditionEntity.State.Trim(',');
                            // The same request object is reused for every window; SaveOrdersDetail
                            // resets CurPage to 1 each time.
                            SaveOrdersDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    // The next window begins exactly at the previous window's end, so that instant
                    // is part of both requests.
                    startTime = dtCompare;
                }
            }
            catch (Exception ex)
            {
                // An exception ends the remaining windows, but save threads already started keep
                // running, and Download still waits for them.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrdersDetail(DownloadMessage message, OrdersGetRequest request, int shopId, bool isCover)
        {
            string failCode = string.Empty;
            // Reset because the request object carries CurPage over from the previous window's
            // last page.
            request.CurPage = 1;
            OrdersDetailGetRequest getDetailRequest = new OrdersDetailGetRequest();
            Yhd.Api.Object.ErrDetailInfoList errList = null;
            Yhd.Api.Object.Order.OrderList ol = null;
            Yhd.Api.Object.Order.OrderList dol = null;
            Yhd.Api.Response.OrdersGetResponse response = ToolServer.YHD.Order.GetOrders(request, shopId);
            if (response != null)
            {
                errList = response.ErrInfoList;
                ol = response.OrderList;
            }
            if (errList != null)
            {
                return;
            }
            if (ol != null)
            {
                // IsOk is set per window, so a later window with no list, or a failed page
                // request, can turn it false, and a later successful window can turn it true
                // again.
                message.IsOk = true;
                int count = 0;
                count = DataConvert.ToInt(response.TotalCount);
                //总页数
                long pageCount = DataConvert.ToLong(Math.Ceiling(count / (decimal)request.PageRows));
                for (int i = 1; i <= pageCount; i++)
                {
                    string code = string.Empty;
                    request.CurPage = i;
                    // A null response abandons the rest of this window's pages and zeroes
                    // TotalResults, but the caller still moves on to the next window.
                    response = ToolServer.YHD.Order.GetOrders(request, shopId);
                    if (response == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("OrdersGetResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrdersGetResponse请求失败";
                        break;
                    }
                    dol = response.OrderList;
                    if (dol != null)
                    {
                        if (dol.Order != null)
                        {
                            foreach (var item in dol.Order)
                            {
                                if (item != null)
                                {
                                    // Null entries are skipped; the trailing comma is trimmed off
                                    // below before the list is sent.
                                    code = code + item.OrderCode + ",";
                                }
                            }
                            if (!string.IsNullOrEmpty(code))
                            {
                                if (code.Trim(',') != "")
                                {
                                    getDetailRequest.OrderCodeList = code.Trim(',');
                                    // The detail request object is reused for every page, with
                                    // only its code list replaced.
                                    SaveOrderDetal(message, getDetailRequest, shopId, isCover);
                                }
                            }
                        }
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取订单列表第" + i + "页出错");
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "YHDFailCode", "YHDCode", failCode);
            }
            else
            {
                message.IsOk = false;
            }
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrderDetal(DownloadMessage message, OrdersDetailGetRequest request, int shopId, bool isCover)
        {
            int TotalCount = 0;
            Yhd.Api.Response.OrdersDetailGetResponse responseDetail = ToolServer.YHD.Order.OrdersDetailGet(request, shopId);
            if (responseDetail != null)
            {
                if (responseDetail.TotalCount != null && responseDetail.TotalCount > 0)
                {
                    // Saving is asynchronous, so TotalResults counts orders returned by the API,
                    // not orders actually saved; a save that later throws is still included.
                    StartSave(responseDetail.OrderInfoList.OrderInfo);
                    message.TotalResults = message.TotalResults + DataConvert.ToInt(responseDetail.TotalCount) - TotalCount;
                }
                else if (responseDetail.ErrorCount != null && responseDetail.ErrorCount > 0 && responseDetail.ErrInfoList.ErrDetailInfo != null)
                {
                    foreach (ErrDetailInfo rderrInfo in responseDetail.ErrInfoList.ErrDetailInfo)
                    {
                        message.ErrorMessage = message.ErrorMessage + rderrInfo.ErrorCode + ":" + rderrInfo.ErrorDes + "," + rderrInfo.PkInfo + ";";
                    }
                }
            }
        }
        /// <summary>
        /// The batch is wrapped in a one-entry dictionary keyed by a new event, so the thread gets
        /// both through its single object parameter. The event goes into _waits before the thread
        /// starts, so Download waits for it. The thread is a background thread, so it does not keep
        /// the process alive, and it is registered by managed id so Stop can abort it.
        /// </summary>
        private void StartSave(IList<Yhd.Api.Object.Order.OrderInfo> Info)
        {
            Dictionary<ManualResetEvent, IList<Yhd.Api.Object.Order.OrderInfo>> dicEwhorder = new Dictionary<ManualResetEvent, IList<Yhd.Api.Object.Order.OrderInfo>>();
            ManualResetEvent saveEvent = new ManualResetEvent(false);
            _waits.Add(saveEvent);
            Thread thKill = new Thread(new ParameterizedThreadStart(SaveOrder));
            thKill.IsBackground = true;
            dicEwhorder.Add(saveEvent, Info);
            thKill.Start(dicEwhorder);
            if (!_threadList.ContainsKey(thKill.ManagedThreadId))
            {
                _threadList.Add(thKill.ManagedThreadId, thKill);
            }
        }
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks until one of the five save slots is free.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // ThreadAbortException is rethrown automatically at the end of this catch, so the
                // event is set here first to let Download's WaitAll return for a thread aborted
                // while waiting for a slot.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<ManualResetEvent, IList<Yhd.Api.Object.Order.OrderInfo>> dic = (Dictionary<ManualResetEvent, IList<Yhd.Api.Object.Order.OrderInfo>>)dicEwhorder;
            foreach (KeyValuePair<ManualResetEvent, IList<Yhd.Api.Object.Order.OrderInfo>> kv in dic)
            {
                var orderList = kv.Value;
                try
                {
                    foreach (var orderInfo in orderList)
                    {
                        // When Stop has cleared the flag, the thread aborts itself before the next
                        // order; the finally block below still releases the semaphore and sets the
                        // event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (orderInfo != null)
                        {
                            // A failed save is logged and skipped without incrementing
                            // _currentNum, so the remaining orders in the batch are still saved.
                            try
                            {
                                _downloadOfYhdOrderDetailDao.SaveOrderDetail(orderInfo, _sysShop.Id, _isCover);
                            }
                            catch (Exception saveEx)
                            {
                                Log.WriteLog("保存订单失败,原因：" + saveEx.ToString());
                                continue;
                            }
                            // Up to five threads reach this point concurrently; the lock keeps the
                            // counter exact and raises the progress events one at a time, with the
                            // same value for both counts.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }
                            // The ended event fires from the thread that saves the expected last
                            // order after all requests were issued: with _tatolCount 120, the save
                            // that makes _currentNum 120 raises it. If that save happens before
                            // _requestFinish is set, or failures keep the count below the total,
                            // Download raises the event after its wait instead.
                            if (_currentNum >= _tatolCount && _requestFinish && !_FirstIn)
                            {
                                // Set before raising, so Download's final check sees that the
                                // event was already raised.
                                _FirstIn = true;
                                if (_message.IsOk)
                                {
                                    FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                                }
                                else
                                {
                                    FireDownloadEnded(0, 0);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Releasing the slot and setting the event must come before the abort, or
                    // waiting threads would keep blocking and Download would never return from
                    // WaitAll.
                    semaphore.Release();
                    kv.Key.Set();
                    // Ends the thread by raising ThreadAbortException; the dictionary holds one
                    // entry, so the loop has no further work.
                    Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// 关闭下载线程
        /// </summary>
        public void Stop()
        {
            // Cleared first so threads that are between orders stop on their own, and a thread
            // aborted while blocked on the semaphore signals its event through SaveOrder's
            // ThreadAbortException handler.
            _stopThread = false;
            try
            {
                List<int> key = new List<int>(_threadList.Keys);
                for (int i = 0; i < key.Count; i++)
                {
                    if (_threadList[key[i]].IsAlive || _threadList[key[i]] != null)
                    {
                        // Aborting a thread that has already ended can throw. That exception is
                        // caught below.
                        _threadList[key[i]].Abort();//线程不存在时会有异常，进行捕获
                    }
                }
            }
            catch
            {
                //关闭全局变量
                _stopThread = false;
            }
        }

        /// <summary>
        /// 按修改时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop s = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            Yhd.Api.Request.OrdersGetRequest request = new OrdersGetRequest();
            request.PageRows = 50;
            try
            {
                DateTime lastTime = orderConditionEntity.StartTime;
                DateTime dtCompare = orderConditionEntity.EndTime;
                DateTime toDt = dtCompare;
                while (lastTime < dtCompare)
                {
                    if ((dtCompare - lastTime).TotalDays > 1)
                    {
                        toDt = lastTime.AddDays(1);
                    }
                    else
                    {
                        toDt = dtCompare;
                    }
                    request.StartTime = lastTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndTime = toDt.ToString("yyyy-MM-dd HH:mm:ss");
                    //订单状态
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(',').Length > 0)
                        {
                            // DateType 5 matches GetOrderTotalResultsByUpdate, so the count and
                            // the download query the same orders.
                            request.DateType = 5;
                            request.OrderStatusList = orderConditionEntity.State.Trim(',');
                            SaveOrdersDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    // Written for every window, including windows skipped for an empty State and
                    // windows whose list request failed.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", Renrafen.CommonUtil.DataConvert.ToString(orderConditionEntity.ShopId), toDt.ToString("yyyy-MM-dd HH:mm:ss"));
                    lastTime = toDt;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 订单的统计数量
        /// </summary>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            _tatolCount = 0;
            DownloadMessage message = new DownloadMessage();
            if (orderConditionEntity.IsSearchByCode)
            {
                //按编号下载订单
                message = GetOrderTotalResultsByCode(orderConditionEntity);
                return message;
            }
            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateOrder.ToString())
            {
                //按创建时间下载订单
                message = GetOrderTotalResultsByCreate(orderConditionEntity);
                _tatolCount = DataConvert.ToInt(message.TotalResults);
                return message;
            }
            //按修改时间下载订单
            message = GetOrderTotalResultsByUpdate(orderConditionEntity);
            _tatolCount = DataConvert.ToInt(message.TotalResults);
            return message;
        }

        /// <summary>
        /// 按订单号下载订单的统计数量
        /// </summary>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            //获取下载信息
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string orderCodeInfo = orderConditionEntity.OrderCodes.Trim(';');
                    //多个订单
                    string[] codes = orderCodeInfo.Split(';');
                    // Every segment counts, so "A;;B" gives 3, the same number of iterations the
                    // download loop performs.
                    message.TotalResults = codes.Length;
                }
                else
                {
                    //一个订单
                    message.TotalResults = 1;
                }
            }
            return message;
        }
        /// <summary>
        /// 按创建时间下载订单的统计数量
        /// </summary>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Yhd.Api.Request.OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                //时间相隔三个月之前就截至到当前时间前3个月
                //淘宝时间
                DateTime taobaoNow = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime dtCompare = endTime;
                if (startTime < taobaoNow.AddMonths(-3))
                {
                    startTime = System.Convert.ToDateTime(taobaoNow.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                //按15天分段查询;
                while (startTime < endTime)
                {
                    if ((endTime - startTime).TotalDays > 15)
                    {
                        dtCompare = System.Convert.ToDateTime(startTime.AddDays(14).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        dtCompare = endTime;
                    }
                    request.StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndTime = dtCompare.ToString("yyyy-MM-dd HH:mm:ss");

                    //订单状态
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (!string.IsNullOrEmpty(orderConditionEntity.State.Trim(',')))
                        {
                            request.DateType = 1;
                            request.OrderStatusList = orderConditionEntity.State.Trim(',');
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    startTime = dtCompare;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 获取统计数量等信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, OrdersGetRequest request, int shopId)
        {
            Yhd.Api.Response.OrdersGetResponse responseGet = ToolServer.YHD.Order.GetOrders(request, shopId);
            if (responseGet == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("OrdersGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrdersGetResponse请求失败";
                return;
            }
            if (responseGet.TotalCount != null && responseGet.TotalCount > 0)
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults + responseGet.TotalCount.Value;
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                if (responseGet.ErrorCount != null && responseGet.ErrorCount > 0 && responseGet.ErrInfoList != null && responseGet.ErrInfoList.ErrDetailInfo != null)
                {
                    foreach (ErrDetailInfo rderrInfo in responseGet.ErrInfoList.ErrDetailInfo)
                    {
                        message.ErrorMessage = message.ErrorMessage + rderrInfo.ErrorCode + ":" + rderrInfo.ErrorDes + "," + rderrInfo.PkInfo + ";";
                    }
                }
            }
        }


        /// <summary>
        /// Same accumulation as GetMessage; called by the update-time count.
        /// </summary>
        private void GetUpdateMessage(DownloadMessage message, OrdersGetRequest request, int shopId)
        {
            Yhd.Api.Response.OrdersGetResponse responseGet = ToolServer.YHD.Order.GetOrders(request, shopId);
            if (responseGet == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("OrdersGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrdersGetResponse请求失败";
                return;
            }
            if (responseGet.TotalCount != null && responseGet.TotalCount > 0)
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults + responseGet.TotalCount.Value;
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                if (responseGet.ErrorCount != null && responseGet.ErrorCount > 0 && responseGet.ErrInfoList != null && responseGet.ErrInfoList.ErrDetailInfo != null)
                {
                    foreach (ErrDetailInfo rderrInfo in responseGet.ErrInfoList.ErrDetailInfo)
                    {
                        message.ErrorMessage = message.ErrorMessage + rderrInfo.ErrorCode + ":" + rderrInfo.ErrorDes + "," + rderrInfo.PkInfo + ";";
                    }
                }
            }
        }

        /// <summary>
        /// 按修改时间下载订单的统计数量
        /// </summary>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Yhd.Api.Request.OrdersGetRequest request = new OrdersGetRequest();
            try
            {
                DateTime lastTime = orderConditionEntity.StartTime;
                DateTime dtCompare = orderConditionEntity.EndTime;
                DateTime toDt = dtCompare;
                while (lastTime < dtCompare)
                {
                    if ((dtCompare - lastTime).TotalDays > 1)
                    {
                        toDt = lastTime.AddDays(1);
                    }
                    else
                    {
                        toDt = dtCompare;
                    }
                    request.StartTime = lastTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndTime = toDt.ToString("yyyy-MM-dd HH:mm:ss");
                    //订单状态
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (!string.IsNullOrEmpty(orderConditionEntity.State.Trim(',')))
                        {
                            request.DateType = 5;
                            request.OrderStatusList = orderConditionEntity.State.Trim(',');
                            GetUpdateMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    // After a failed window the returned total covers only the windows before it.
                    if (!message.IsOk)
                    {
                        break;
                    }
                    lastTime = toDt;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }

        #region IDownloadBaseService 成员
        public string ToolCode { get; set; }

        //添加事件
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Skips raising when nothing is subscribed. During time searches, handlers run on a save
        /// thread while _lockobj is held.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// Raised either on a save thread or on the thread that called Download, depending on which
        /// one observes the end of the run.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion


        /// <summary>
        /// 刷新Token
        /// </summary>
        private void RefreshToken(int shopId)
        {

            //刷新淘宝seesion
            string updateTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", Renrafen.CommonUtil.DataConvert.ToString(shopId), "");
            // Refreshes when no refresh time is stored or when TimeSpan.Days exceeds 1: 1 day 20
            // hours since the last refresh gives Days 1 and no refresh, while 2 days 1 hour gives
            // Days 2 and a refresh.
            if (string.IsNullOrEmpty(updateTime) || (ToolServer.Taobao.TaobaoTime - Renrafen.CommonUtil.DataConvert.ToDateTime(updateTime)).Days > 1)
            {
                bool isok = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (isok)
                {
                    // The refresh time is stored only after a successful refresh, so a failure is
                    // retried on the next call.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", Renrafen.CommonUtil.DataConvert.ToString(shopId), Renrafen.CommonUtil.DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Renrafen.CommonUtil.Log.WriteLog("淘宝刷新接口：" + isok);
            }
        }


    }
}
