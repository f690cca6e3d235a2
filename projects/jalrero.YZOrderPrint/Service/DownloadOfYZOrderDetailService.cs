/*
 * Downloads a shop's orders through `ToolServer.YouZ.Order` or a JSON HTTP endpoint, and stores
 * each order through the injected `IDownloadOfYZDetailDao`. `Download` chooses one of three paths:
 * explicit order codes, list queries over short time slices, or the `IsDownloadByTS` mode that
 * parses the endpoint's JSON. The list paths fetch pages of up to 100 orders and hand each page to
 * background threads, which save the orders under a semaphore. Each slice or status waits for all
 * its threads before moving on. Counters, the shop, the semaphore and the wait handles are
 * instance fields that `Download` resets at the start of each run. `GetOrderTotalResults` is a
 * separate counting pass that saves nothing.
 */
using System;
using System.Collections.Generic;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Taobao.Top.Api.Response;
using Taobao.Top.Api;
using Taobao.Top.Api.Domain;
using Taobao.Top.Api.Request;
using System.Data.OleDb;
using ObdeBex;
using ObdeBex.Request.Order;
using ObdeBex.Response.Order;

using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity.EntityObject;
using Renrafen.CommonUtil;
using ObdeBex.Parser;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// 要赞赞订单下载接口
    /// </summary>
    public class DownloadOfYZOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// 同步的实现函数
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        private delegate void GetResponse(OrderListGetRequest request, out OrderListGetResponse response, int shopId);

        /// <summary>
        /// 获取要赞赞的实现函数
        /// </summary>
        /// <param name="pageNo">页数</param>
        /// <param name="pageSize">数量</param>
        /// <param name="ktdId">卖家kdtId</param>
        /// <param name="status">订单状态</param>
        /// <param name="isUpdate">下载方式是否为按照修改时间</param>
        /// <param name="sTime">开始时间</param>
        /// <param name="eTime">结束时间</param>
        /// <returns></returns>
        private delegate OrderListGetResponse OrderListGetByTSResponse(int pageNo, int pageSize, string ktdId, string status, bool isUpdate, DateTime sTime, DateTime eTime);

        /// <summary>
        /// 同步的对象实例
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Threads started for the current batch, keyed by ManagedThreadId so that `Stop` can abort
        /// them. The field is static but is replaced with a new dictionary before each batch.
        /// </summary>
        private static Dictionary<int, System.Threading.Thread> _threadList = new Dictionary<int, System.Threading.Thread>();

        /// <summary>
        /// 下载订单详细数据服务类的构造方法
        /// </summary>
        /// <param name="DownloadOfYZOrderDetailDao"></param>
        public DownloadOfYZOrderDetailService(IDownloadOfYZDetailDao DownloadOfYZOrderDetailDao)
        {
            // The same DAO instance is kept for the save calls and also passed to the base class
            // registration.
            _downloadOfYZDetailDao = DownloadOfYZOrderDetailDao;
            this.RegisterDao(_downloadOfYZDetailDao);
        }

        /// <summary>
        /// 根据条件下载订单信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public jalrero.YZOrderPrint.DbEntity.ViewEntity.DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // The semaphore size scales with the CPU count: 4 logical processors give 4*2+2 = 10
            // threads that may save orders at the same time.
            var count = Environment.ProcessorCount * 2 + 2;
            semaphore = new System.Threading.Semaphore(count, count);
            // Every counter and collection shared with worker threads is reset here, so a later
            // run starts from zero; `_stopThread` goes back to true after a previous `Stop`.
            _currentNum = 0;
            _failNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, System.Threading.Thread>();
            _waits = new List<System.Threading.EventWaitHandle>();
            //初始化店铺
            var shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;


            #region 下载类型
            // Only one path runs, and its order matters. A code search wins even when
            // `IsDownloadByTS` is also set, because `SaveOrderDetailByCode` then checks that flag
            // again for each single code.
            if (orderConditionEntity.IsSearchByCode)//根据订单号查询直接下载
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else if (orderConditionEntity.IsDownloadByTS)//淘宝下载方式
            {
                _message = SaveOrderDetailByCreateByTS(orderConditionEntity);
            }
            else
            {
                _message = SaveOrderDetailByCreate(orderConditionEntity);

            }
            #endregion
            // Success count is total minus failures. A list path that fetched 250 orders while
            // workers counted 3 failed saves reports 247. The code path never raises `_failNum`,
            // so its total passes through unchanged.
            if (_message.IsOk)
            {
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults) - _failNum, 0);
            }
            else
            {
                // A failed run reports zero successes and zero failures alike; the reason stays in
                // `_message.ErrorMessage`.
                FireDownloadEnded(0, 0);
            }

            return _message;
        }

        /// <summary>
        /// 等待所有线程结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<System.Threading.EventWaitHandle> waits)
        {
            // Handles are grouped because `WaitHandle.WaitAll` accepts at most 64 handles per
            // call. Groups are then waited on one after another, which still means waiting for all
            // of them.
            Dictionary<int, List<System.Threading.EventWaitHandle>> dicList = new Dictionary<int, List<System.Threading.EventWaitHandle>>();
            // With 150 handles, totalTimes is 2. Indexes 0-63 and 64-127 form two groups and
            // overNum is 22, so indexes 128-149 form a third group under key 3. Exactly 64 handles
            // make one full group and no remainder. Fewer than 64 take the single `WaitAll` below.
            if (waits.Count / 64 > 0)      //因为Semaphore的关系，使用WaitAll不能超过64个
            {
                int totalTimes = waits.Count / 64;
                int overNum = 0;
                for (int j = 0; j < totalTimes; j++)
                {
                    List<System.Threading.EventWaitHandle> list = new List<System.Threading.EventWaitHandle>();
                    int num = 0;
                    for (int index = j * 64; index < (j + 1) * 64; index++)
                    {
                        list.Add(waits[index]);
                        num++;
                    }
                    dicList.Add(j, list);
                }

                if ((waits.Count % 64) > 0)
                {
                    overNum = waits.Count - (totalTimes * 64);
                }

                if (overNum > 0)
                {
                    List<System.Threading.EventWaitHandle> list = new List<System.Threading.EventWaitHandle>();
                    int num = 0;
                    for (int index = 0; index < overNum; index++)
                    {
                        list.Add(waits[totalTimes * 64 + index]);
                        num++;
                    }
                    // The key only needs to differ from 0..totalTimes-1. The dictionary is walked
                    // in insertion order, so key totalTimes+1 instead of totalTimes changes
                    // nothing.
                    dicList.Add(totalTimes + 1, list);
                }

                foreach (var keys in dicList)
                {
                    if (keys.Value.Count > 0)
                    {
                        System.Threading.WaitHandle.WaitAll(keys.Value.ToArray());
                    }
                }
            }
            else
            {
                // Callers only reach this with at least one handle, because they check
                // `_waits.Count > 0` first.
                System.Threading.WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 根据订单编号下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // `failOrder` collects the codes that could not be saved, each followed by ';'. It is
            // written to user config after the attempt, even when empty, so it replaces the value
            // from the previous run.
            var failOrder = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int orderSuccessCout = 0;
            int downloadFailCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Outer semicolons are trimmed before looking for a separator. "A;B;" is
                    // treated as two codes, while "A;" is treated as a single code.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string strNum = orderConditionEntity.OrderCodes.Trim(';');
                        string[] strList = strNum.Split(';');
                        for (int i = 0; i < strList.Length; i++)
                        {
                            bool isSuccess = false;
                            if (orderConditionEntity.IsDownloadByTS)
                            {
                                // Each code has only "\r\n" removed here, so spaces around codes
                                // in a multi-code list are kept. The single-code branch trims
                                // spaces as well.
                                isSuccess = SaveOrderDetailByCodeByTS(strList[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            }
                            else
                            {
                                isSuccess = SaveOrderDetailByCode(strList[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            }
                            if (isSuccess)
                            {
                                orderSuccessCout++;
                            }
                            else
                            {
                                downloadFailCount++;
                                failOrder += strList[i].Replace("\r\n", "") + ";";
                            }
                            // Progress fires once per code, with the running success count,
                            // whether or not that code was saved.
                            FireProgressChanged(i + 1, orderSuccessCout, "已下载" + (i + 1) + "个订单。");
                        }
                        // In this path `TotalResults` holds only saved orders, unlike the list
                        // paths where it counts fetched orders.
                        message.TotalResults = orderSuccessCout;
                    }
                    else
                    {
                        bool isSuccess = false;
                        if (orderConditionEntity.IsDownloadByTS)
                        {
                            isSuccess = SaveOrderDetailByCodeByTS(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                        else
                        {
                            isSuccess = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                        if (isSuccess)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // The whole input string, separators included, is stored as the failed
                            // code.
                            failOrder = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    // An exception thrown by either single-code helper (for example from the HTTP
                    // call in the TS variant) aborts the remaining codes. The codes collected so
                    // far are still written to config below.
                    Log.WriteLog(ex.Message);
                }
                // When `OrderCodes` is null or empty nothing is fetched or written, and the
                // returned message keeps its default values.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "YouZFailCode", "YouZCode", failOrder);
            }

            return message;
        }

        /// <summary>
        /// 根据订单编号下载
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Looks up the shop so the DAO can attach the order to it; the lookup result is passed
            // on without a null check.
            var shop = ToolServer.ShopData.GetShopById(shopId);
            OrderDetailGetRequest request = new OrderDetailGetRequest();
            request.Tid = code;
            try
            {
                var response = ToolServer.YouZ.Order.OrderDetailGet(request, shopId);
                // A missing response or missing inner `Response` counts as a failure for this
                // code, without retrying.
                if (response == null || response.Response == null)
                {
                    return false;
                }

                if (!response.IsError)
                {
                    var order = response.Response;
                    // A non-error response with an order is saved, and its result decides the
                    // return value. Reaching the end without an exception returns true.
                    if (order != null)
                    {
                        if (!_downloadOfYZDetailDao.SaveOrderDetail(order.OrderDetailOrder, shop, isCover))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按订单生成时间下载订单明细
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            var shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            // Anything other than the CreateTime enum name, including null, selects filtering by
            // update time.
            var isUpdate = true;
            if (orderConditionEntity.CreateOrUpdate == DbEntity.Enum.DownloadTypeEnum.CreateTime.ToString())
            {
                isUpdate = false;
            }
            // `_sysShop` and `_isCover` are the values the worker threads use when saving, since
            // `SaveOrder` receives only the order lists.
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            OrderListGetRequest request = new OrderListGetRequest();

            request.PageSize = 100;
            try
            {
                // A null `State` makes `Trim` throw `NullReferenceException`, which the catch
                // below turns into IsOk false with `TotalResults` 0.
                string[] shopStatusList = orderConditionEntity.State.Trim(';').Split(';');
                for (int j = 0; j < shopStatusList.Length; j++)
                {
                    // Each status restarts from the full range and walks it in slices of at most
                    // 30 minutes. For 10:00 to 11:10 that gives 10:00-10:30, 10:30-11:00 and
                    // 11:00-11:10. If `StartTime` is not before `EndTime`, nothing is requested.
                    DateTime dtx = orderConditionEntity.StartTime;
                    DateTime dtx2 = orderConditionEntity.EndTime;
                    DateTime currentTime = DateTime.Now;

                    while (dtx2 > dtx)
                    {
                        request.Status = shopStatusList[j].Trim(';');
                        request.PageNo = 1;
                        // PageSize 1 keeps the probe request small, because
                        // `SaveOrderAndCheckOrderCount` reads only TotalResults from it.
                        // `SaveOrderDetail` later sets PageSize back to 100 on the same request
                        // object.
                        request.PageSize = 1;
                        request.UseHasNext = true;
                        TimeSpan ts = dtx2 - dtx;
                        double minuteTime = ts.TotalMinutes;
                        if (minuteTime > 30)
                        {
                            currentTime = dtx.AddMinutes(30);
                        }
                        else
                        {
                            currentTime = dtx2;
                        }
                        Log.WriteLog("开始时间：" + dtx.ToString("yyyy-MM-dd HH:mm:ss") + ",结束时间：" + currentTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        // The same request object is reused and mutated by the callee. Status is
                        // therefore set again on every slice before the call.
                        SaveOrderAndCheckOrderCount(request, dtx, currentTime, orderConditionEntity, message, 30, isUpdate);
                        dtx = currentTime;
                    }
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog("下载出错1：" + ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 按时间保存订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="orderConditionEntity"></param>
        /// <param name="message"></param>
        private void SaveOrderAndCheckOrderCount(OrderListGetRequest request, DateTime startTime, DateTime endTime, OrderConditionEntity orderConditionEntity, DownloadMessage message, double minuteTime, bool isUpdate)
        {
            // Window length in seconds for each request inside [startTime, endTime].
            int onePageHour = 0;

            //查出单个查询时间
            if (minuteTime >= 30)
            {
                minuteTime = 30;
            }
            else if (minuteTime >= 10)
            {
                minuteTime = 10;
            }
            else if (minuteTime >= 5)
            {
                minuteTime = 5;
            }
            else if (minuteTime == 0)
            {
                minuteTime = 0.9;
            }
            else if (minuteTime <= 0.1)
            {
                minuteTime = 0.1;
            }

            onePageHour = DataConvert.ToInt(minuteTime * 60);


            // The minute value is lowered for the next recursive call, so each split uses a
            // smaller window. Starting from 30, splits step through 1800, 600, 300, 240, 180, 120
            // and 60 seconds. Then 0 becomes 0.9, and after that the value stays at the 0.1 floor.
            if (minuteTime > 0)
            {
                minuteTime = minuteTime - 1;
            }
            else if (minuteTime > 0.1)
            {
                minuteTime = minuteTime - 0.1;
            }
            DateTime dtx = startTime;
            DateTime dtx2 = endTime;
            DateTime currentTime = DateTime.Now;
            bool isDataEnd = true;
            while (isDataEnd)
            {
                try
                {
                    TimeSpan ts = dtx2 - dtx;
                    double seconds = ts.TotalSeconds;
                    // Walks the range in windows of `onePageHour` seconds; the last window ends
                    // exactly at `endTime`.
                    if (seconds > onePageHour)
                    {
                        currentTime = dtx.AddSeconds(onePageHour);
                    }
                    else
                    {
                        currentTime = dtx2;
                    }
                    // `isUpdate` chooses which pair of time filters is set. The other pair keeps
                    // whatever an earlier call left on the shared request.
                    if (isUpdate)
                    {
                        request.StartUpdate = dtx;
                        request.EndUpdate = currentTime;
                    }
                    else
                    {
                        request.StartCreated = dtx;
                        request.EndCreated = currentTime;
                    }
                    var response = ToolServer.YouZ.Order.OrderListGet(request, orderConditionEntity.ShopId);
                    // A missing response is retried once. If the retry also fails, the window is
                    // skipped without saving.
                    if (response == null || response.Response == null)
                    {
                        response = ToolServer.YouZ.Order.OrderListGet(request, orderConditionEntity.ShopId);
                    }

                    if (response != null && response.Response != null)
                    {
                        if (DataConvert.ToInt(response.Response.TotalResults) > 0)
                        {
                            Log.WriteLog("开始时间：" + request.StartCreated + "，结束时间：" + request.EndCreated + "，总数：" + response.Response.TotalResults);

                            // A window reporting more than 3000 orders is not paged directly.
                            // Instead it is split again by recursing over the same window with a
                            // smaller step.
                            if (DataConvert.ToInt(response.Response.TotalResults) > 3000)
                            {
                                SaveOrderAndCheckOrderCount(request, dtx, currentTime, orderConditionEntity, message, minuteTime, isUpdate);
                            }
                            else if (DataConvert.ToInt(response.Response.TotalResults) > 0)
                            {
                                // Threads and wait handles are reset per window, so
                                // `WaitAllThreadListClose` waits only for this window's saves
                                // before the next window starts.
                                _threadList = new Dictionary<int, System.Threading.Thread>();
                                _waits = new List<System.Threading.EventWaitHandle>();
                                SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (_waits.Count > 0)
                                {
                                    WaitAllThreadListClose(_waits);
                                }
                            }
                        }
                    }
                    // Advancing happens after both success and failure. A window that throws is
                    // logged and skipped rather than retried, and the loop ends once the window
                    // end reaches `endTime`.
                    dtx = currentTime;
                    if (dtx2 == dtx)
                    {
                        isDataEnd = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("循环拉取订单出错" + ex);
                    dtx = currentTime;
                    if (dtx2 == dtx)
                    {
                        isDataEnd = false;
                    }
                }
            }
        }

        /// <summary>
        /// 保存订单详细
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrderDetail(DownloadMessage message, OrderListGetRequest request, int shopId, bool isCover)
        {
            string failOrder = string.Empty;
            int pageNumber = 0;
            // The probe request arrives with PageSize 1. It is reset to 100 orders per page before
            // reading the real pages.
            request.PageNo = 1;
            request.PageSize = 100;
            request.UseHasNext = true;
            OrderListGetResponse response = ToolServer.YouZ.Order.OrderListGet(request, shopId);
            var shop = ToolServer.ShopData.GetShopById(shopId);
            // An empty first page marks the message as failed and saves nothing. The same message
            // object is shared across all windows and statuses, so a later window can set IsOk
            // back to true.
            if (response == null || (response.Response == null || response.Response.Info == null || response.Response.Info.Count <= 0))
            {
                message.IsOk = false;
                return;
            }

            if (!response.IsError)
            {

                message.IsOk = true;
                int pageIndex = 0;
                // Pages are TotalResults / 100, rounded up: 250 orders give 2 pages with remainder
                // 50, so 3 pages.
                pageNumber = DataConvert.ToInt(response.Response.TotalResults) / 100;
                if (DataConvert.ToInt(response.Response.TotalResults) % 100 > 0)
                    pageNumber = pageNumber + 1;
                for (int i = 1; i <= pageNumber; i++)
                {
                    int errorNum = 0;
                    try
                    {
                        // Page 1 reuses the response fetched above, and only later pages issue new
                        // requests.
                        if (i > 1)
                        {
                            request.PageNo = i;
                            response = ToolServer.YouZ.Order.OrderListGet(request, shopId);
                        }
                        if (response == null || response.Response == null)
                        {
                            Log.WriteLog("OrderListGetResponse请求失败");
                            Log.WriteLog("获取订单列表第" + (pageIndex + 1) + "页出错");
                            message.IsOk = false;
                            message.TotalResults = 0;
                            message.ErrorMessage = response != null ? response.Body : null;
                            // A missing page stops the remaining pages of this window and resets
                            // `TotalResults` to 0 for the whole message.
                            break;
                        }
                        else
                        {
                            if (response.IsError == false && response.Response.Info != null)
                            {
                                // `StartSave` only starts threads and returns at once. The saves
                                // finish later, before the caller's `WaitAllThreadListClose`
                                // returns.
                                StartSave(response.Response.Info);
                                // `errorNum` is 0 here, so this adds the number of orders fetched
                                // on the page, not the number saved. `Download` subtracts
                                // `_failNum` afterwards.
                                message.TotalResults += response.Response.Info.Count - errorNum;
                                Log.WriteLog(request.PageNo + "当前页数据量：" + response.Response.Info.Count);
                            }
                            else
                            {
                                Log.WriteLog("获取订单列表第" + (pageIndex + 1) + "页出错");
                            }

                            pageIndex++;
                        }
                    }
                    catch (Exception)
                    {
                        Log.WriteLog("获取订单列表第" + (pageIndex + 1) + "页出错");
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "YouZFailCode", "YouZCode", failOrder);
            }
        }

        /// <summary>
        /// 线程控制保存订单
        /// </summary>
        /// <param name="Info"></param>
        private void StartSave(IList<OrderListGetResponseChildResult> Info)
        {
            // A null or empty list starts no thread and adds no wait handle.
            if (Info != null && Info.Count > 0)
            {
                IList<OrderListGetResponseChildResult> resultList1 = new List<OrderListGetResponseChildResult>();
                IList<OrderListGetResponseChildResult> resultList2 = new List<OrderListGetResponseChildResult>();
                IList<OrderListGetResponseChildResult> resultList3 = new List<OrderListGetResponseChildResult>();
                IList<OrderListGetResponseChildResult> resultList4 = new List<OrderListGetResponseChildResult>();
                IList<OrderListGetResponseChildResult> resultList5 = new List<OrderListGetResponseChildResult>();
                // More than 10 orders are dealt round-robin into five lists by index modulo 5, so
                // 23 orders become lists of 5, 5, 5, 4 and 4. Ten or fewer go to one list and one
                // thread.
                if (Info.Count > 10)
                {
                    for (int i = 0; i < Info.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            resultList1.Add(Info[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            resultList2.Add(Info[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            resultList3.Add(Info[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            resultList4.Add(Info[i]);
                        }
                        else
                        {
                            resultList5.Add(Info[i]);
                        }
                    }
                }
                else
                {
                    resultList1 = Info;
                }
                // Each non-empty list gets its own ManualResetEvent in `_waits` and its own
                // background thread. The event is passed to the thread together with the list, in
                // a one-entry dictionary, so the thread can signal completion.
                if (resultList1 != null && resultList1.Count > 0)
                {
                    Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>> dicEwhOrder = new Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>>();
                    System.Threading.ManualResetEvent evReset = new System.Threading.ManualResetEvent(false);
                    _waits.Add(evReset);
                    System.Threading.Thread thread = new System.Threading.Thread(SaveOrder);
                    thread.IsBackground = true; ;
                    dicEwhOrder.Add(evReset, resultList1);
                    thread.Start(dicEwhOrder);
                    // Threads are stored by ManagedThreadId so that `Stop` can abort them.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (resultList2 != null && resultList2.Count > 0)
                {
                    Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>> dicEwhOrder = new Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>>();
                    System.Threading.ManualResetEvent evReset = new System.Threading.ManualResetEvent(false);
                    _waits.Add(evReset);
                    System.Threading.Thread thread = new System.Threading.Thread(SaveOrder);
                    thread.IsBackground = true; ;
                    dicEwhOrder.Add(evReset, resultList2);
                    thread.Start(dicEwhOrder);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (resultList3 != null && resultList3.Count > 0)
                {
                    Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>> dicEwhOrder = new Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>>();
                    System.Threading.ManualResetEvent evReset = new System.Threading.ManualResetEvent(false);
                    _waits.Add(evReset);
                    System.Threading.Thread thread = new System.Threading.Thread(SaveOrder);
                    thread.IsBackground = true; ;
                    dicEwhOrder.Add(evReset, resultList3);
                    thread.Start(dicEwhOrder);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (resultList4 != null && resultList4.Count > 0)
                {
                    Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>> dicEwhOrder = new Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>>();
                    System.Threading.ManualResetEvent evReset = new System.Threading.ManualResetEvent(false);
                    _waits.Add(evReset);
                    System.Threading.Thread thread = new System.Threading.Thread(SaveOrder);
                    thread.IsBackground = true; ;
                    dicEwhOrder.Add(evReset, resultList4);
                    thread.Start(dicEwhOrder);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (resultList5 != null && resultList5.Count > 0)
                {
                    Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>> dicEwhOrder = new Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>>();
                    System.Threading.ManualResetEvent evReset = new System.Threading.ManualResetEvent(false);
                    _waits.Add(evReset);
                    System.Threading.Thread thread = new System.Threading.Thread(SaveOrder);
                    thread.IsBackground = true; ;
                    dicEwhOrder.Add(evReset, resultList5);
                    thread.Start(dicEwhOrder);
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
        /// <param name="dicEwhOrder"></param>
        private void SaveOrder(object dicEwhOrder)
        {
            try
            {
                // Blocks until a slot in the semaphore is free, which limits how many threads save
                // at once to the count chosen in `Download`.
                this.semaphore.WaitOne();
            }
            catch (System.Threading.ThreadAbortException)
            {
                // If the thread is aborted while waiting, its event is set so that `WaitAll` in
                // the caller does not wait for this list forever.
                foreach (System.Threading.EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhOrder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>> dic = (Dictionary<System.Threading.EventWaitHandle, IList<OrderListGetResponseChildResult>>)dicEwhOrder;
            foreach (var item in dic)
            {
                IList<OrderListGetResponseChildResult> orderListGetResponseChildResult = item.Value;
                try
                {
                    foreach (var order in orderListGetResponseChildResult)
                    {
                        // `Stop` sets `_stopThread` to false, so each worker checks it before
                        // every order and ends itself once a stop is requested.
                        if (!this._stopThread)
                        {
                            System.Threading.Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            // The DAO call runs outside the lock, so several threads may save at
                            // once. Only the shared counters and the progress event are serialized
                            // by `_lockobj`.
                            bool rep = _downloadOfYZDetailDao.SaveOrderDetail(order.FullOrderInfo, _sysShop, _isCover);
                            lock (_lockobj)
                            {
                                if (!rep)
                                {
                                    _failNum++;
                                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败1");
                                }
                                _currentNum = _currentNum + 1;
                                // `ProgressChanged` is raised on the worker thread, inside the
                                // lock. Handlers therefore run one at a time, but not on the
                                // thread that called `Download`.
                                this.FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }
                        }
                        else
                        {
                            lock (_lockobj)
                            {
                                // A null entry in the list counts as a failure without calling the
                                // DAO.
                                _failNum++;
                                Renrafen.CommonUtil.Log.WriteLog("保存订单失败2");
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
                    // The finally block frees the semaphore slot and signals the event on every
                    // exit path, including after an exception in the save loop. The caller's wait
                    // can then complete, and threads blocked in `WaitOne` can proceed.
                    this.semaphore.Release();
                    item.Key.Set();
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 按修改时间下载明细
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // This works like `SaveOrderDetailByCreate`, but it always filters by update time,
            // whatever `CreateOrUpdate` holds.
            DownloadMessage message = new DownloadMessage();
            var shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            OrderListGetRequest request = new OrderListGetRequest();
            request.PageSize = 100;

            try
            {
                string[] shopStatusList = orderConditionEntity.State.Trim(';').Split(';');
                for (int j = 0; j < shopStatusList.Length; j++)
                {
                    DateTime dtx = orderConditionEntity.StartTime;
                    DateTime dtx2 = orderConditionEntity.EndTime;
                    DateTime currentTime = DateTime.Now;
                    while (dtx2 > dtx)
                    {
                        request.Status = shopStatusList[j].Trim(';');
                        request.PageNo = 1;
                        request.PageSize = 1;
                        request.UseHasNext = true;
                        TimeSpan ts = dtx2 - dtx;
                        double minuteTime = ts.TotalMinutes;
                        if (minuteTime > 30)
                        {
                            currentTime = dtx.AddMinutes(30);
                        }
                        else
                        {
                            currentTime = dtx2;
                        }
                        Log.WriteLog("开始时间：" + dtx.ToString("yyyy-MM-dd HH:mm:ss") + ",结束时间：" + currentTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        // Every 30-minute slice goes to the same recursive splitter, with isUpdate
                        // forced to true.
                        SaveOrderAndCheckOrderCount(request, dtx, currentTime, orderConditionEntity, message, 30, true);
                        dtx = currentTime;
                    }
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog("下载出错1：" + ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 中止进程
        /// </summary>
        public void Stop()
        {
            // `_stopThread` is set first, so workers that escape the abort below still stop at
            // their next order. `Download` sets it back to true at the start of the next run.
            _stopThread = false;
            try
            {
                // Keys are copied first, because `_threadList` is a shared dictionary that the
                // download thread may replace while this loop runs.
                var threadKeys = new List<int>(_threadList.Keys);
                for (int i = 0; i < threadKeys.Count; i++)
                {
                    if (_threadList[threadKeys[i]].IsAlive || _threadList[threadKeys[i]] != null)
                    {
                        _threadList[threadKeys[i]].Abort();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Any exception from aborting is swallowed, and the stop flag stays false after
                // this method.
                _stopThread = false;
            }
        }

        /// <summary>
        /// 回调方法
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        private void ReturnResponse(OrderListGetRequest request, out OrderListGetResponse response, int shopId)
        {
            try
            {
                // Wraps the list call so that a failure becomes a null response and a log line
                // instead of an exception. Its signature matches the `GetResponse` delegate.
                response = ToolServer.YouZ.Order.OrderListGet(request, shopId);
            }
            catch (Exception)
            {
                Log.WriteLog("拼多多下载第" + request.PageNo + "页下载失败:" + DateTime.Now.ToString());
                response = null;
            }
        }

        /// <summary>
        /// 获取订单的总结果数
        /// </summary>
        /// <param name="orderConditionEntity">需要下载的订单条件</param>
        public jalrero.YZOrderPrint.DbEntity.ViewEntity.DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // `_tatolCount` is static and cleared before each count. It stays 0 for the code path
            // and takes the computed total for the others.
            _tatolCount = 0;
            #region 下载类型
            if (orderConditionEntity.IsSearchByCode)//根据订单号查询直接下载
            {
                // The code path counts the entered codes without calling any API.
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else if (orderConditionEntity.IsDownloadByTS)//淘宝下载方式
            {
                var result = GetOrderTotalResultsByTS(orderConditionEntity);
                _tatolCount = DataConvert.ToInt(result.TotalResults);
                return result;
            }
            else if (orderConditionEntity.CreateOrUpdate == DbEntity.Enum.DownloadTypeEnum.CreateTime.ToString())//按创建时间
            {
                var result = GetOrderTotalResultsByCreate(orderConditionEntity);
                _tatolCount = DataConvert.ToInt(result.TotalResults);
                return result;
            }
            else
            {
                var result = GetOrderTotalResultsByUpdate(orderConditionEntity);
                _tatolCount = DataConvert.ToInt(result.TotalResults);
                return result;
            }
            #endregion

        }

        /// <summary>
        /// 按编号获取订单总结果数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(jalrero.YZOrderPrint.DbEntity.ViewEntity.OrderConditionEntity orderConditionEntity)
        {
            // IsOk is true from the start. Null or empty codes return a message with a default
            // `TotalResults` and no error.
            jalrero.YZOrderPrint.DbEntity.ViewEntity.DownloadMessage message = new jalrero.YZOrderPrint.DbEntity.ViewEntity.DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // The count is the number of ';'-separated parts after trimming outer semicolons.
                // "A;;B" counts 3, the empty middle part included.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string strNum = orderConditionEntity.OrderCodes.Trim(';');
                    string[] strList = strNum.Split(';');
                    message.TotalResults = strList.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }

        /// <summary>
        /// 根据创建时间获取明细总结果
        /// </summary>
        /// <param name="orderConditionEntity">需要下载的订单条件</param>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            jalrero.YZOrderPrint.DbEntity.ViewEntity.DownloadMessage message = new jalrero.YZOrderPrint.DbEntity.ViewEntity.DownloadMessage();
            OrderListGetRequest request = new OrderListGetRequest();
            try
            {
                // `now` is read but not used in the count below.
                DateTime now = ToolServer.Taobao.TaobaoTime;
                DateTime dtx = orderConditionEntity.StartTime;
                DateTime dtx2 = orderConditionEntity.EndTime;

                request.PageNo = 1;
                request.PageSize = 100;
                // A single request covers the whole create-time range, with no slicing. Only
                // TotalResults is read from the response.
                request.StartCreated = dtx;
                request.EndCreated = dtx2;

                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string strNum = orderConditionEntity.State.Trim(';');
                        string[] strList = strNum.Split(';');
                        // Totals are summed over statuses. The loop stops at the first status
                        // whose request returned nothing, and the partial sum is kept.
                        foreach (string s in strList)
                        {
                            request.Status = s;
                            GetMessage(message, request, orderConditionEntity.ShopId);
                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.Status = orderConditionEntity.State.Trim(';');
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    // With no `State`, the request carries an empty status string.
                    request.Status = "";
                    GetMessage(message, request, orderConditionEntity.ShopId);
                }

                Log.WriteLog("下载个数的开始时间：" + dtx + ",结束时间：" + dtx2 + "，总数：" + message.TotalResults);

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
        /// 获取个数数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, OrderListGetRequest request, int shopId)
        {
            // Adds the reported TotalResults of one request to `message.TotalResults`. Only a null
            // response sets IsOk false, which makes the callers stop their status loops.
            OrderListGetResponse response = ToolServer.YouZ.Order.OrderListGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            else
            {
                if (response.IsError == false)
                {
                    var childResponse = response.Response;
                    if (childResponse != null)
                    {
                        message.IsOk = true;
                        message.TotalResults = message.TotalResults + DataConvert.ToLong(childResponse.TotalResults);
                    }
                    else
                    {
                        message.IsOk = true;
                        message.TotalResults = message.TotalResults;
                    }
                }
                else
                {
                    // An error response is treated as a success that adds nothing. The count is
                    // simply missing that status or window, without any error text.
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
            }
        }

        /// <summary>
        /// 按修改时间获取明细总结果
        /// </summary>
        /// <param name="orderConditionEntity">需要下载的订单条件</param>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            jalrero.YZOrderPrint.DbEntity.ViewEntity.DownloadMessage message = new jalrero.YZOrderPrint.DbEntity.ViewEntity.DownloadMessage();
            OrderListGetRequest request = new OrderListGetRequest();
            try
            {
                request.PageNo = 1;
                // Only TotalResults is read, so PageSize 20 does not affect the count.
                request.PageSize = 20;
                DateTime startDate = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime nextTime = endTime;
                while (startDate < endTime)
                {
                    // The range is counted in windows of at most one day (1440 minutes). For two
                    // and a half days that gives a full day, a full day and a half day. Each
                    // window is queried once per status.
                    if ((endTime - startDate).TotalMinutes > 1440)//如果大于1天
                    {
                        nextTime = startDate.AddDays(1);
                    }
                    else
                    {
                        nextTime = endTime;
                    }
                    request.StartUpdate = startDate;
                    request.EndUpdate = nextTime;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string strNum = orderConditionEntity.State.Trim(';');
                            string[] strList = strNum.Split(';');
                            foreach (string s in strList)
                            {
                                request.Status = s;
                                GetMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The single-status branch trims only trailing semicolons, while the
                            // multi-status branch above trims both ends before splitting.
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        request.Status = "";
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    // The first failed request ends the day loop. The total gathered so far is
                    // returned with IsOk false.
                    if (!message.IsOk)
                    {
                        break;
                    }
                    startDate = nextTime;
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
        /// 按淘宝模式获得总的结果数
        /// </summary>
        /// <param name="orderConditionEntity">需要下载的订单条件</param>
        private DownloadMessage GetOrderTotalResultsByTS(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            try
            {
                int pageNo = 1;
                // One row per page is enough, because only TotalResults is read from each
                // response.
                int pageSize = 1;//（暂时设置一条）
                string kdtId = string.Empty;
                string status = string.Empty;
                DateTime now = ToolServer.Taobao.TaobaoTime;
                DateTime dtx = orderConditionEntity.StartTime;
                DateTime dtx2 = orderConditionEntity.EndTime;
                var isUpdate = true;
                // The same CreateTime test as in the download paths chooses between create-time
                // and update-time filters in the endpoint query.
                if (orderConditionEntity.CreateOrUpdate == DbEntity.Enum.DownloadTypeEnum.CreateTime.ToString())
                {
                    isUpdate = false;
                }
                var shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
                if (shop != null)
                {
                    // The endpoint identifies the shop by `kdtId`, taken from `shop.UserId`. If
                    // the shop lookup returns null, an empty `kdtId` is sent.
                    kdtId = shop.UserId.ToString();
                }
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Unlike the non-TS counting, the range is not sliced and `State` is always
                    // split. A single status becomes a one-element array.
                    string[] strList = orderConditionEntity.State.Trim(';').Split(';');
                    foreach (string s in strList)
                    {
                        status = s;
                        GetMessageByTS(pageNo, pageSize, kdtId, status, isUpdate, dtx, dtx2, message);
                        if (!message.IsOk)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    status = "";
                    GetMessageByTS(pageNo, pageSize, kdtId, status, isUpdate, dtx, dtx2, message);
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
        /// 获取消息
        /// </summary>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="ktdId"></param>
        /// <param name="status"></param>
        /// <param name="isUpdate"></param>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <param name="message"></param>
        private void GetMessageByTS(int pageNo, int pageSize, string ktdId, string status, bool isUpdate, DateTime sTime, DateTime eTime, DownloadMessage message)
        {
            // The response comes from the HTTP endpoint as JSON and is parsed into the same
            // `OrderListGetResponse` type used by the direct API. The accumulation rules match
            // `GetMessage`.
            string jsonResults = GetOrderListRespons(pageNo, pageSize, ktdId, status, isUpdate, sTime, eTime);
            OrderListGetResponse response = null;
            IParser<OrderListGetResponse> parserjson = new MJsonParser<OrderListGetResponse>();
            response = parserjson.Parse(jsonResults);
            // A null parse result stops the caller's status loop. `IsError` responses add nothing
            // but leave IsOk true.
            if (response == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            else
            {
                if (response.IsError == false)
                {
                    var childResponse = response.Response;
                    if (childResponse != null)
                    {
                        message.IsOk = true;
                        message.TotalResults = message.TotalResults + DataConvert.ToLong(childResponse.TotalResults);
                    }
                    else
                    {
                        message.IsOk = true;
                        message.TotalResults = message.TotalResults;
                    }
                }
                else
                {
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
            }
        }

        /// <summary>
        /// 按编号下载淘宝模式
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCodeByTS(string code, int shopId, bool isCover)
        {
            // With no shop found, `kdtId` stays empty and the null shop is still passed to the DAO
            // below.
            var shop = ToolServer.ShopData.GetShopById(shopId);
            var kdtId = string.Empty;
            if (shop != null)
            {
                kdtId = shop.UserId.ToString();
            }
            #region 通过服务端
            // Every query value goes through `EncodeQueryValue`, so a code containing '&' or
            // spaces cannot break the query string.
            var url = "http://orders.example/api/getYzTradeOrderList.ashx?tid=" + EncodeQueryValue(code) + "&kdtId=" + EncodeQueryValue(kdtId) + "&renrafenPsw=" + EncodeQueryValue(Jalrero.OrderCommon.Common.GetResponse.GetSszgpassword()) + "";
            // The HTTP call sits outside the try block, so its exceptions reach the caller. There
            // the loop in `SaveOrderDetailByCode(OrderConditionEntity)` catches them.
            string s = Jalrero.OrderCommon.Common.GetResponse.doGet(url);
            OrderDetailGetResponse response = null;
            try
            {
                IParser<OrderDetailGetResponse> parser = new MJsonParser<OrderDetailGetResponse>();
                response = parser.Parse(s);
                if (response == null)
                {
                    return false;
                }

                // Same result rules as the direct variant: a parse failure, an error flag or a
                // failed DAO save return false. A non-error response without an order returns
                // true.
                if (!response.IsError)
                {
                    var order = response.Response;
                    if (order != null)
                    {
                        if (!_downloadOfYZDetailDao.SaveOrderDetail(order.OrderDetailOrder, shop, isCover))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            return true;
            #endregion
        }

        /// <summary>
        /// 获取订单返回的结果字符串
        /// </summary>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="ktdId"></param>
        /// <param name="status"></param>
        /// <param name="isUpdate"></param>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <returns></returns>
        private string GetOrderListRespons(int pageNo, int pageSize, string ktdId, string status, bool isUpdate, DateTime sTime, DateTime eTime)
        {
            string url = "http://orders.example/api/getYzTradeOrderList.ashx?";
            // `isUpdate` chooses the parameter names `s_update`/`e_update` or
            // `s_create`/`e_create`. Both times are formatted with `DateTime.ToString()`, which
            // follows the current culture.
            if (isUpdate)
            {
                url = url + "s_update=" + EncodeQueryValue(sTime.ToString()) + "&e_update=" + EncodeQueryValue(eTime.ToString()) + "";
            }
            else
            {
                url = url + "s_create=" + EncodeQueryValue(sTime.ToString()) + "&e_create=" + EncodeQueryValue(eTime.ToString()) + "";
            }
            url = url + "&kdtId=" + EncodeQueryValue(ktdId) + "&state=" + EncodeQueryValue(status) + "&page=" + pageNo + "&pageSize=" + pageSize + "&&renrafenPsw=" + EncodeQueryValue(Jalrero.OrderCommon.Common.GetResponse.GetSszgpassword()) + "";
            // The raw response body is returned unparsed, and callers run it through
            // `MJsonParser`.
            string s = Jalrero.OrderCommon.Common.GetResponse.doGet(url);
            return s;
        }

        /// <summary>
        /// 对查询参数值进行URL编码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EncodeQueryValue(string value)
        {
            // Null and empty values become an empty string. Other values are percent-encoded with
            // `Uri.EscapeDataString`, so "a b&c" becomes "a%20b%26c".
            return string.IsNullOrEmpty(value) ? string.Empty : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// 按淘宝模式下载订单明细
        /// </summary>
        /// <param name="orderConditionEntity">需要下载的订单条件</param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreateByTS(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            var shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            var isUpdate = true;
            if (orderConditionEntity.CreateOrUpdate == DbEntity.Enum.DownloadTypeEnum.CreateTime.ToString())
            {
                isUpdate = false;
            }
            // This sets the shop and cover flag that the worker threads read in `SaveOrder`.
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            try
            {
                string status = string.Empty;
                // A null `State` throws here, and the catch turns that into IsOk false with
                // `TotalResults` 0.
                string[] shopStatusList = orderConditionEntity.State.Trim(';').Split(';');
                for (int j = 0; j < shopStatusList.Length; j++)
                {
                    // Each status fetches the whole range in one paged query, without the
                    // 30-minute slicing of the non-TS path.
                    DateTime dtx = orderConditionEntity.StartTime;
                    DateTime dtx2 = orderConditionEntity.EndTime;
                    status = shopStatusList[j].Trim(';');
                    SaveOrderDetailByCreateByTS(status, dtx, dtx2, orderConditionEntity, message, isUpdate);
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog("下载出错：" + ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 按淘宝模式保存某一状态的订单
        /// </summary>
        /// <param name="status">订单状态</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="orderConditionEntity">需要下载的订单条件</param>
        /// <param name="message">下载信息</param>
        /// <param name="isUpdate">下载方式是否为按照修改时间</param>
        private void SaveOrderDetailByCreateByTS(string status, DateTime startTime, DateTime endTime, OrderConditionEntity orderConditionEntity, DownloadMessage message, bool isUpdate)
        {
            int pageNo = 1;
            int pageSize = 1;
            bool useHasNext = true;
            string kdtId = string.Empty;
            DateTime dtx = startTime;
            DateTime dtx2 = endTime;
            try
            {
                if (_sysShop != null)
                {
                    // `kdtId` is taken from the shop stored by the caller. The endpoint needs it
                    // to choose the shop.
                    kdtId = _sysShop.UserId.ToString();
                }
                // Thread and wait lists are reset for this status, and the wait after paging makes
                // sure every save has finished before the next status starts.
                _threadList = new Dictionary<int, System.Threading.Thread>();
                _waits = new List<System.Threading.EventWaitHandle>();
                SaveOrderDetail(pageNo, pageSize, useHasNext, kdtId, status, isUpdate, dtx, dtx2, message, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("循环拉取订单出错" + ex);
            }
        }

        /// <summary>
        /// 按淘宝模式分页保存订单详细
        /// </summary>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="useHasNext"></param>
        /// <param name="ktdId"></param>
        /// <param name="status"></param>
        /// <param name="isUpdate"></param>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <param name="message"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrderDetail(int pageNo, int pageSize, bool useHasNext, string ktdId, string status, bool isUpdate, DateTime sTime, DateTime eTime, DownloadMessage message, int shopId, bool isCover)
        {
            string failOrder = string.Empty;
            int pageNumber = 0;
            // The pageNo and pageSize arguments are overwritten, so this method always starts at
            // page 1 with 100 orders per page.
            pageNo = 1;
            pageSize = 100;
            string jsonResults = GetOrderListRespons(pageNo, pageSize, ktdId, status, isUpdate, sTime, eTime);
            IParser<OrderListGetResponse> parserjson = new MJsonParser<OrderListGetResponse>();
            OrderListGetResponse response = parserjson.Parse(jsonResults);
            var shop = ToolServer.ShopData.GetShopById(shopId);
            if (response == null || (response.Response == null || response.Response.Info == null || response.Response.Info.Count <= 0))
            {
                message.IsOk = false;
                return;
            }

            if (!response.IsError)
            {
                message.IsOk = true;
                int pageIndex = 0;
                // Page count is TotalResults divided by the 100 set above, rounded up: 101 orders
                // give 2 pages.
                pageNumber = DataConvert.ToInt(response.Response.TotalResults) / pageSize;
                if (DataConvert.ToInt(response.Response.TotalResults) % pageSize > 0)
                    pageNumber = pageNumber + 1;
                for (int i = 1; i <= pageNumber; i++)
                {
                    int errorNum = 0;
                    try
                    {
                        // Page 1 reuses the first parsed response. Every later page is a new HTTP
                        // request that is then parsed.
                        if (i > 1)
                        {
                            Log.WriteLog("当前请求页数：" + i);
                            pageNo = i;
                            jsonResults = GetOrderListRespons(pageNo, pageSize, ktdId, status, isUpdate, sTime, eTime);
                            response = parserjson.Parse(jsonResults);
                        }
                        if (response == null || response.Response == null)
                        {
                            Log.WriteLog("OrderListGetResponse请求失败");
                            Log.WriteLog("获取订单列表第" + (pageIndex + 1) + "页出错");
                            message.IsOk = false;
                            message.TotalResults = 0;
                            message.ErrorMessage = response != null ? response.Body : null;
                            // A missing page ends paging for this status and resets `TotalResults`
                            // to 0 on the shared message.
                            break;
                        }
                        else
                        {
                            if (response.IsError == false && response.Response.Info != null)
                            {
                                // Each page's orders are split across background threads exactly
                                // as in the non-TS path, and the count added is the number
                                // fetched.
                                StartSave(response.Response.Info);
                                message.TotalResults += response.Response.Info.Count - errorNum;
                            }
                            else
                            {
                                Log.WriteLog("获取订单列表第" + (pageIndex + 1) + "页出错");
                            }

                            pageIndex++;
                        }
                    }
                    catch (Exception)
                    {
                        Log.WriteLog("获取订单列表第" + (pageIndex + 1) + "页出错");
                    }
                }
                // `failOrder` is never filled in this method, so this always writes an empty
                // string to that config key.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "YouZFailCode", "YouZCode", failOrder);
            }
        }

        /// <summary>
        /// 获取要赞赞的实现函数
        /// </summary>
        /// <param name="pageNo">页数</param>
        /// <param name="pageSize">数量</param>
        /// <param name="ktdId">卖家kdtId</param>
        /// <param name="status">订单状态</param>
        /// <param name="isUpdate">下载方式是否为按照修改时间</param>
        /// <param name="sTime">开始时间</param>
        /// <param name="eTime">结束时间</param>
        /// <returns></returns>
        private OrderListGetResponse OrderListGetByTS(int pageNo, int pageSize, string ktdId, string status, bool isUpdate, DateTime sTime, DateTime eTime)
        {
            try
            {
                // This parses the endpoint's JSON for one page and returns null on any exception.
                // Its signature matches the `OrderListGetByTSResponse` delegate.
                string jsonResults = GetOrderListRespons(pageNo, pageSize, ktdId, status, isUpdate, sTime, eTime);
                IParser<OrderListGetResponse> parserjson = new MJsonParser<OrderListGetResponse>();
                OrderListGetResponse response = parserjson.Parse(jsonResults);
                return response;
            }
            catch (Exception ex)
            {
                Log.WriteLog("同步第" + pageNo + "页失败," + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 按照淘宝的方式对订单进行保存
        /// </summary>
        /// <param name="ResultList"></param>
        public void SaveOrderByTS(IList<OrderListGetResponseChildResult> ResultList)
        {
            // One thread is started per order. At most 10 are kept running by polling
            // `_currentThreadCount`, which the threads lower when they finish.
            foreach (OrderListGetResponseChildResult result in ResultList)
            {
                while (_currentThreadCount >= (int)10)
                {
                    // `DoEvents` keeps processing Windows Forms messages while this thread waits,
                    // so calling it from the UI thread does not freeze the window.
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                System.Threading.ParameterizedThreadStart start = new System.Threading.ParameterizedThreadStart(this.SaveOrderByTS);
                System.Threading.Thread thread = new System.Threading.Thread(start);
                thread.IsBackground = true; ;
                thread.Start(result);

                lock (_lockThreadCount)
                {
                    // The counter is raised under `_lockThreadCount` after `Start`, and the same
                    // lock guards the decrement in the worker.
                    _currentThreadCount++;
                }
            }
            // This returns only after every started thread has lowered the counter back to 0.
            while (_currentThreadCount > 0)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
        /// <summary>
        /// 控制同步订单的并发数
        /// </summary>            
        private static object _lockThreadCount = new object();

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="obj">订单结果集</param>
        public void SaveOrderByTS(object obj)
        {
            // `result` is null if the argument is not an `OrderListGetResponseChildResult`. The
            // exception that follows is swallowed by the empty catch.
            OrderListGetResponseChildResult result = obj as OrderListGetResponseChildResult;
            bool isSaveOk = false;
            try
            {
                //锁
                lock (_lockOrder)
                {
                    // All saves in this mode run one at a time under `_lockOrder`, so the 10
                    // threads overlap only outside the DAO call.
                    isSaveOk = _downloadOfYZDetailDao.SaveOrderDetail(result.FullOrderInfo, _sysShop, _isCover);
                    if (!isSaveOk)
                    {
                        _failNum++;
                        Renrafen.CommonUtil.Log.WriteLog("保存订单失败1");
                    }
                    _currentNum = _currentNum + 1;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The counter is lowered in the finally block, so a failed save still frees a
                // place for `SaveOrderByTS(IList)`.
                lock (_lockThreadCount)
                {
                    _currentThreadCount--;
                }
                System.Threading.Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 保存订单锁
        /// </summary>
        private static readonly object _lockOrder = new object();

        //----属性

        /// <summary>
        /// 获取或设置 工具编码。
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }

        #region 自定义事件

        /// <summary>
        /// 下载进度更改事件。
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// 下载完成事件。
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;


        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Each event is invoked only when it has a subscriber. Without handlers, progress and
            // completion are simply not reported.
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

        /// <summary>
        /// 刷新Sesson
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            // The last refresh time for each shop is kept in user config, keyed by the shop id as
            // a string.
            string datetimesp = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            // A refresh runs when no time is stored or when `TimeSpan.Days` exceeds 1, which means
            // two or more whole days have passed.
            if (string.IsNullOrEmpty(datetimesp) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(datetimesp)).Days > 1)
            {
                bool taoResultBool = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (taoResultBool)
                {
                    // The time is recorded only after a successful refresh, so a failed refresh is
                    // tried again on the next call.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + taoResultBool);
            }
        }

        #endregion

        /// <summary>
        /// 下载订单详细数据接口
        /// </summary>
        private IDownloadOfYZDetailDao _downloadOfYZDetailDao;
        /// <summary>
        /// The shop that the worker threads attach saved orders to. It is set by `Download` and by
        /// each list path before threads start.
        /// </summary>
        private Renrafen.ToolBox.DbEntity.Sys_shop _sysShop;
        /// <summary>
        /// Cover flag passed to the DAO by the worker threads. The code path passes its own flag
        /// directly instead.
        /// </summary>
        private bool _isCover = false;
        /// <summary>
        /// Orders processed so far in this run, counted under a lock by the worker threads and used
        /// in progress messages.
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// 失败数
        /// </summary>
        private int _failNum = 0;
        /// <summary>
        /// 总数
        /// </summary>
        private static int _tatolCount = 0;
        /// <summary>
        /// The result of the current `Download` run, replaced at its start.
        /// </summary>
        private DownloadMessage _message;
        /// <summary>
        /// Limits concurrent savers in `SaveOrder`; it is created anew in each `Download` run with
        /// the size computed there.
        /// </summary>
        private System.Threading.Semaphore semaphore;
        /// <summary>
        /// True while saving may continue; `Stop` sets it to false and `SaveOrder` checks it before
        /// each order.
        /// </summary>
        private bool _stopThread = true;
        /// <summary>
        /// One event per started save thread in the current batch, waited on by
        /// `WaitAllThreadListClose`.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits = new List<System.Threading.EventWaitHandle>();
        /// <summary>
        /// Running threads started by `SaveOrderByTS(IList)`, changed only under
        /// `_lockThreadCount`.
        /// </summary>
        private int _currentThreadCount;


    }
}
