/*
 * Fetches MLS orders for one shop and saves each order's details through the injected DAO. Orders
 * come either from a list of order codes or from paged order lists filtered by creation or update
 * time and by status. Download resets the per-run state and picks one of three paths. The list
 * paths pass each page to StartSave, which starts background save threads gated by a semaphore,
 * and Download then waits on their events before firing DownloadEnded. The save threads read
 * _sysShop, _isCover and _stopThread, which Download sets before any page is fetched.
 * GetOrderTotalResults walks the same windows and statuses but only counts orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.ToolBox.Common;
using jalrero.MLSOrderPrint.DbEntity.ViewEntity;
using jalrero.MLSOrderPrint.DbEntity.Enum;
using jalrero.MLSOrderPrint.IDao;
using Renrafen.CommonUtil;
using MLSSdk.Response.Order;
using Renrafen.ToolBox.Tool;
using MLSSdk.Request.Order;
using jalrero.MLSOrderPrint.IService;

namespace jalrero.MLSOrderPrint.Service
{
    /// <summary>
    /// 下载订单
    /// </summary>
    public class DownloadOfMLSOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Result of the current run; Download replaces it at the start and returns it at the end.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Static, so every instance shares one lock; it keeps the _currentNum increment and its
        /// progress event together when several save threads finish orders at once.
        /// </summary>
        private static readonly object _lockobj = new object();

        private bool _requestFinish = false;

        //信号量

        Semaphore semaphore = new Semaphore(5, 5);//设置信号量 代表最多支持5个线程运行

        /// <summary>
        /// Static total set by GetOrderTotalResults from the counted results; it is reset to 0 at
        /// the start of each count call.
        /// </summary>
        private static int _tatolCount;

        public string ToolCode { get; set; }

        /// <summary>
        /// Shop loaded once in Download and read by every save thread, so it must be assigned
        /// before StartSave starts any thread.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Sys_shop _sysShop;
        /// <summary>
        /// Cover flag copied from the condition in Download and passed by the save threads to
        /// SaveOrderDetail.
        /// </summary>
        private bool _isCover;
        /// <summary>
        /// Number of orders saved so far in this run across all save threads; reset in Download and
        /// only incremented under _lockobj.
        /// </summary>
        private int _currentNum;

        //是否启动下载订单
        private bool _FirstIn = false;
        //停止线程
        private bool _stopThread;
        /// <summary>
        /// Keeps the DAO for the save calls and registers it with the base service.
        /// </summary>
        public DownloadOfMLSOrderDetailService(IDownloadOfMLSDetailDao DownloadOfIxvonexOrderDetailDao)
        {
            // The save threads also use this same DAO instance.
            _downloadOfMLSDetailDao = DownloadOfIxvonexOrderDetailDao;
            this.RegisterDao(_downloadOfMLSDetailDao);
        }

        /// <summary>
        /// One ManualResetEvent per save thread started in this run; Download waits on all of them
        /// before reporting the end.
        /// </summary>
        private List<EventWaitHandle> _waits;

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Sizes the semaphore from the CPU count: 4 processors give 4 * 2 + 2 = 10, which is
            // above 5, so 10 save threads may run at once; 1 processor gives 4, so the 5-slot
            // semaphore from the field initializer stays.
            int threadNumber = System.Environment.ProcessorCount * 2 + 2;

            if (threadNumber > 5)//默认线程的个数.
            {
                // The semaphore is replaced before any thread starts, because save threads read
                // the field when they wait and release.
                semaphore = new Semaphore(threadNumber, threadNumber);
            }
            _currentNum = 0;//重置个数
            // True means the run may go on; the paging loop and every save thread stop once Stop
            // sets it to false.
            _stopThread = true;
            _message = new DownloadMessage();
            // _threadList is static, so a new run replaces the thread registry that Stop aborts
            // for all instances.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // This shop is what the save threads use; the helper methods each load their own copy
            // by id.
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            this._sysShop = shop;
            this._isCover = orderConditionEntity.IsCoverProperty;
            // The code path saves orders one by one on the calling thread and starts no threads,
            // so it has nothing to wait for.
            if (orderConditionEntity.IsSearchByCode == true)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateTime.ToString())
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                else
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);

                // Only StartSave adds handles, and it runs only on the list paths; the check also
                // keeps WaitAll from getting an empty array.
                if (this._waits.Count > 0)
                {
                    WaitAllThreadListClose(this._waits);
                }
            }

            // On success the end event carries TotalResults, which on list paths is the count of
            // orders listed, not of orders saved. On failure it carries 0 even if some orders were
            // already saved.
            if (_message.IsOk)
            {
                this.FireDownloadEnded(Renrafen.CommonUtil.DataConvert.ToInt(_message.TotalResults), 0);
            }
            else
            {
                this.FireDownloadEnded(0, 0);
            }

            return _message;
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so the handles are waited on in batches.
        /// For example, 150 handles give PartionCount 2, batches of indices 0 to 63 and 64 to 127
        /// under keys 0 and 1, and the 22 left over (indices 128 to 149) under key PartionCount + 1
        /// = 3.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dicWaits = new Dictionary<int, List<EventWaitHandle>>();
            

            // Fewer than 64 handles take the single WaitAll below. Exactly 64 give one full batch
            // and no remainder.
            if (waits.Count / 64 > 0)
            {
                int PartionCount = waits.Count / 64;
                int other = 0;
                for (int i = 0; i < PartionCount; i++)//循环64个以内，每64个一起。。。
                {
                    List<EventWaitHandle> tempWaits = new List<EventWaitHandle>();
                    int tempCount = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        tempWaits.Add(waits[j]);
                        tempCount++;
                    }

                    dicWaits.Add(i, tempWaits);
                }

                // With 128 handles the remainder is 0, so no extra batch is built.
                if (waits.Count % 64 > 0)//如果大于0则添加。
                {
                    other = waits.Count - PartionCount * 64;
                }

                if (other > 0)
                {
                    List<EventWaitHandle> tempWaits = new List<EventWaitHandle>();
                    int tempCount = 0;
                    for (int j = 0; j < other; j++)
                    {
                        tempWaits.Add(waits[PartionCount * 64+j]);
                        tempCount++;
                    }

                    // The key only has to differ from the full batches' keys 0 to PartionCount -
                    // 1.
                    dicWaits.Add(PartionCount + 1, tempWaits);
                }


                // Every batch is waited on in turn, so this returns only after all handles are
                // set, whatever order the batches come in.
                foreach (var keyValue in dicWaits)
                {
                    if (keyValue.Value.Count > 0)
                        WaitHandle.WaitAll(keyValue.Value.ToArray());
                }
            }
            else
            {
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// Saves orders by explicit code on the calling thread. Codes are separated by ';', each
        /// fetched and saved in turn, and the codes that failed are stored in user config. If
        /// OrderCodes is null or empty, nothing is fetched and config is not written.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string failCode = string.Empty; //失败的订单编号
            string successCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int count = 0;
            int failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {

                    // Outer semicolons are trimmed first: "101;102;" becomes "101;102", which
                    // still holds a ';' and takes the loop. "101;" becomes "101" and takes the
                    // single-code branch.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string _orderCodes = orderConditionEntity.OrderCodes.Trim(';');
                        string[] array = _orderCodes.Split(';');

                        for (int i = 0; i < array.Length; i++)
                        {
                            // Removes line breaks so codes pasted one per line still parse; a
                            // failing code only bumps failCount and does not stop the loop.
                            bool bl = SaveOrderDetailByCode(array[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (bl)
                            {
                                count++;
                            }
                            else
                            {
                                failCount++;
                                failCode += array[i].Replace("\r\n", "") + ";";
                            }
                            // The first count is codes tried so far and the second is codes saved,
                            // e.g. after 3 codes with one failure it reports (3, 2).
                            FireProgressChanged(i + 1, count, "已下载" + (i + 1) + "个订单。");
                        }

                        message.TotalResults = (long)count;
                    }
                    else
                    {
                        // The single code is trimmed of semicolons, CR, LF and spaces before the
                        // fetch.
                        bool bl = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (bl)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // The failed single code is stored as the raw input, not the trimmed
                            // one.
                            failCode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1,(int)message.TotalResults, "已下载1个订单");
                    }
                    // IsOk is true even when some or all codes failed; only an exception escaping
                    // the loop sets it to false.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }

                // Overwrites the stored failed codes on every non-empty call, so a run where every
                // code succeeds stores an empty string.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSFailCode", "MLSaCode", failCode);
            }
            return message;
        }

        /// <summary>
        /// Fetches one order by id and saves it with the given shop and cover flag. It returns
        /// false on a null response, missing data or any exception, which lets the caller count the
        /// code as failed and go on.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            OrderDetailGetRequest request = new OrderDetailGetRequest();
            request.OrderId = DataConvert.ToLong(code);
            try
            {
                var response = Renrafen.ToolBox.Tool.ToolServer.MLS.Order.GetOrderDetail(request, shopId);
                if (response == null)
                {
                    return false;
                }
                // The order sits two levels deep, and either level may be null.
                var order = response.ResponseData == null ? null : response.ResponseData.ResponseData;
                if (order == null)
                {
                    return false;
                }
                _downloadOfMLSDetailDao.SaveOrderDetail(order, shop, isCover);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 按生成时间查询
        /// /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Saves orders listed by creation time. The range is cut into windows of at most 30
            // days, and each window is queried once per requested status, with the pages handed to
            // save threads.
            DownloadMessage message = new DownloadMessage();
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrderListGetRequest request = new OrderListGetRequest();
            // Fifty orders per page; SaveOrderDetail pages until HasNext is false.
            request.PageSize = 50;
            bool hasFailed = false;
            try
            {
                DateTime taobaoTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;

                DateTime begin = orderConditionEntity.StartTime;
                // Start times more than three months before the server time from ToolServer are
                // moved to midnight on the date three months back. A start four months back
                // becomes 00:00:00 on that earlier date.
                if (begin < taobaoTime.AddMonths(-3))
                {
                    begin = Convert.ToDateTime(taobaoTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                DateTime end = orderConditionEntity.EndTime;

                DateTime temp = end;
                // Window example: begin at day 0 00:00 and end at day 45 means a span over 30
                // days, so the first window ends at day 29 23:59:59. The next starts there, and
                // its remaining 15-odd days run to the end. Each window's end becomes the next
                // begin.
                while (begin < end)
                {
                    if ((end - begin).TotalDays > 30) //每次日期最大不能超过30天
                        temp = Convert.ToDateTime(begin.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    else
                        temp = end;

                    request.CtimeStart = begin;
                    request.CtimEnd = temp;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        // "A;B;" trims to "A;B" and is queried once per status, stopping at the
                        // first status whose query fails in this window.
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string _status = orderConditionEntity.State.Trim(';');
                            string[] arrayStatus = _status.Split(';');

                            for (int i = 0; i < arrayStatus.Length; i++)
                            {
                                request.Status = arrayStatus[i];
                                this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!message.IsOk)
                                    break;
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        // No state filter: the list is requested with an empty status.
                        request.Status = "";
                        this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }

                    // The message is shared across windows, so a later window can set IsOk back to
                    // true; hasFailed remembers any failing window and makes the final IsOk false.
                    // Later windows are still queried.
                    if (!message.IsOk)
                        hasFailed = true;

                    begin = temp;
                }
                if (hasFailed)
                    message.IsOk = false;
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
        /// Requests page 0 first. If that returns orders, it requests pages from 1 on until HasNext
        /// is false or a stop is requested, handing each page to StartSave. TotalResults grows by
        /// each page's count while saving goes on in the background, so the method returns before
        /// the orders are stored.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, OrderListGetRequest request, int shopId, bool isCover)
        {
            string failCode = string.Empty;
            request.Page = 0;
            var response = Renrafen.ToolBox.Tool.ToolServer.MLS.Order.GetOrderList(request, shopId);
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            // A null first response fails this call and starts no threads.
            if (response == null)
            {
                message.IsOk = false;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            IList<OpenApiOrderDetailResDtos> orderList;
            // A response without a result counts as an empty list: its body is kept in
            // ErrorMessage, and the else at the end still sets IsOk to true.
            if (null == response.ResponseResult)
            {
                orderList = new List<OpenApiOrderDetailResDtos>();
                message.ErrorMessage = response.Body;
            }
            else
                orderList = response.ResponseResult.ResponseData == null ? null : response.ResponseResult.ResponseData.OpenApiOrderDetailResDtos;

            if (orderList != null && orderList.Count > 0)
            {
                message.IsOk = true;


                int Page = 1;

                bool isNext = true;
                // Also ends paging when Stop has set _stopThread to false, though threads already
                // started keep their own check.
                while (isNext && this._stopThread)
                {
                    int TempCount = 0;
                    request.Page = Page;
                    response = Renrafen.ToolBox.Tool.ToolServer.MLS.Order.GetOrderList(request, shopId);

                    // A failed page request ends paging and resets TotalResults to 0, dropping the
                    // counts added by earlier windows and statuses.
                    if (response == null)
                    {
                        Log.WriteLog("OrderListGetResponse请求失败");

                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderListGetResponse请求失败";
                        break;
                    }
                    // Pages with no order list are logged and skipped; paging still follows
                    // HasNext when the data is present.
                    if (response.ResponseResult != null && response.ResponseResult.ResponseData != null && response.ResponseResult.ResponseData.OpenApiOrderDetailResDtos != null)
                    {
                        //对response的订单进行多线程操作.
                        StartSave(response.ResponseResult.ResponseData.OpenApiOrderDetailResDtos);
                        message.TotalResults += Renrafen.CommonUtil.DataConvert.ToInt(response.ResponseResult.ResponseData.OpenApiOrderDetailResDtos.Count) - TempCount;
                    }
                    else
                    {
                        Log.WriteLog("获取订单列表第" + (Page - 1) + "页出错");
                    }

                    //有下一页则继续获取订单列表
                    if (response.ResponseResult != null && response.ResponseResult.ResponseData != null && DataConvert.ToBoolean(response.ResponseResult.ResponseData.HasNext))
                    {
                        isNext = true;
                        Page++;
                    }
                    else
                        isNext = false;
                }

                ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSFailCode", "MLSCode", failCode);
            }
            else
                message.IsOk = true;
        }

        /// <summary>
        /// Splits one page of orders across up to five background save threads. A page of more than
        /// 20 orders is dealt round-robin by index mod 5: 50 orders give 10 per list, and 21 give
        /// 5, 4, 4, 4, 4. Each non-empty list gets one thread and one ManualResetEvent, which is
        /// added to _waits so Download can wait on it.
        /// </summary>
        private void StartSave(IList<OpenApiOrderDetailResDtos> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                IList<OpenApiOrderDetailResDtos> orders0 = new List<OpenApiOrderDetailResDtos>();
                IList<OpenApiOrderDetailResDtos> orders1 = new List<OpenApiOrderDetailResDtos>();
                IList<OpenApiOrderDetailResDtos> orders2 = new List<OpenApiOrderDetailResDtos>();
                IList<OpenApiOrderDetailResDtos> orders3 = new List<OpenApiOrderDetailResDtos>();
                IList<OpenApiOrderDetailResDtos> orders4 = new List<OpenApiOrderDetailResDtos>();

                // Twenty or fewer orders go to a single thread, since orders0 takes the whole
                // page.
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
                        else if (i % 5 == 4)
                        {
                            orders4.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    // Aliases the page list rather than copying it.
                    orders0 = orderList;
                }


                if (orders0 != null && orders0.Count > 0)
                {
                    // The thread gets its event and its orders as a one-entry dictionary, because
                    // ParameterizedThreadStart passes a single object.
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> dic = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent waitTemp = new ManualResetEvent(false);
                    // Registered before the thread starts, so the handle is in _waits before
                    // Download reaches WaitAllThreadListClose.
                    _waits.Add(waitTemp);
                    Thread myThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive once the foreground threads
                    // end.
                    myThread.IsBackground = true;
                    dic.Add(waitTemp, orders0);
                    myThread.Start(dic);
                    // Managed thread ids can be reused after a thread ends, so the guard keeps
                    // Dictionary.Add from throwing on a repeated id.
                    if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                    {
                        _threadList.Add(myThread.ManagedThreadId, myThread);
                    }
                }

                if (orders1 != null && orders1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> dic = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent waitTemp = new ManualResetEvent(false);
                    _waits.Add(waitTemp);
                    Thread myThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    myThread.IsBackground = true;
                    dic.Add(waitTemp, orders1);
                    myThread.Start(dic);
                    if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                    {
                        _threadList.Add(myThread.ManagedThreadId, myThread);
                    }
                }
                if (orders2 != null && orders2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> dic = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent waitTemp = new ManualResetEvent(false);
                    _waits.Add(waitTemp);
                    Thread myThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    myThread.IsBackground = true;
                    dic.Add(waitTemp, orders2);
                    myThread.Start(dic);
                    if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                    {
                        _threadList.Add(myThread.ManagedThreadId, myThread);
                    }
                }
                if (orders3 != null && orders3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> dic = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent waitTemp = new ManualResetEvent(false);
                    _waits.Add(waitTemp);
                    Thread myThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    myThread.IsBackground = true;
                    dic.Add(waitTemp, orders3);
                    myThread.Start(dic);
                    if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                    {
                        _threadList.Add(myThread.ManagedThreadId, myThread);
                    }
                }

                if (orders4 != null && orders4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> dic = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent waitTemp = new ManualResetEvent(false);
                    _waits.Add(waitTemp);
                    Thread myThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    myThread.IsBackground = true;
                    dic.Add(waitTemp, orders4);
                    myThread.Start(dic);
                    if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                    {
                        _threadList.Add(myThread.ManagedThreadId, myThread);
                    }
                }
            }
        }

        //线程队列
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// Save thread body. It takes a semaphore slot, saves each order of its list with the run's
        /// shop and cover flag, and counts every successful save. At the end it releases the slot
        /// and sets its event.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks while the semaphore's slots are all taken, which caps how many threads
                // save at once.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting, its events are set so Download's WaitAll
                // does not block on it. The runtime rethrows ThreadAbortException after this
                // catch, so the loop below does not run.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> dicwaitOrder = (Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>)dicEwhorder;
            foreach (var keyvalue in dicwaitOrder)
            {
                var orderList = keyvalue.Value;
                try
                {
                    foreach (OpenApiOrderDetailResDtos order in orderList)
                    {
                        // Checked before every order, so Stop ends a thread at the next order
                        // boundary. The abort is caught below and the finally still runs.
                        if (this._stopThread == false)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        // Null entries in the page are skipped without counting.
                        if (order != null)
                        {                        
                            try
                            {
                                _downloadOfMLSDetailDao.SaveOrderDetail(order, _sysShop, this._isCover);
                            }
                            catch (Exception saveEx)
                            {
                                // One failing order is logged and skipped without being counted,
                                // so _currentNum counts saved orders only.
                                Log.WriteLog("保存订单失败,原因：" + saveEx.ToString());
                                continue;
                            }
                            // Increment and event run under the shared lock, so each event carries
                            // a distinct, rising count; handlers run on this save thread.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                this.FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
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
                    // Kept in finally so errors and aborts still free the slot and set the event;
                    // without the Set, Download would wait forever.
                    semaphore.Release();//已经完成.
                    keyvalue.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }           
        }
        /// <summary>
        /// 停止当前线程
        /// </summary>
        public void Stop()
        {
            try
            {
                // Cleared first, so the paging loop and every save thread see the stop even if an
                // abort below throws.
                this._stopThread = false;
                // Keys are copied to a list so entries are read by index, not by enumerating the
                // dictionary.
                List<int> keys = new List<int>(_threadList.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                    {
                        // Raises ThreadAbortException in the target thread; SaveOrder's finally
                        // then releases its slot and sets its event.
                        _threadList[keys[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception from the loop is swallowed, and the flag is left false.
                this._stopThread = false;
            }
        }

        /// <summary>
        /// 按更新时间查询
        /// /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Saves orders listed by update time in windows of at most one day, with no
            // three-month clamp on the start. It stops at the first failing window, and after each
            // good window it stores the window end in user config.
            DownloadMessage message = new DownloadMessage();
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrderListGetRequest request = new OrderListGetRequest();
            request.PageSize = 50;
            try
            {
                DateTime begin = orderConditionEntity.StartTime;

                DateTime end = orderConditionEntity.EndTime;

                DateTime temp = end;

                while (begin < end)
                {
                    // Window example: begin at day 0 08:00 and end at day 2 20:00 give windows
                    // ending at day 1 08:00, day 2 08:00 and day 2 20:00.
                    if ((end - begin).TotalMinutes > 1440d)
                        temp = begin.AddDays(1);
                    else
                        temp = end;

                    request.UptimeStart = begin;
                    request.UptimeEnd = temp;

                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string _status = orderConditionEntity.State.Trim(';');
                            string[] arrayStatus = _status.Split(';');
                            for (int i = 0; i < arrayStatus.Length; i++)
                            {
                                request.Status = arrayStatus[i];
                                this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!message.IsOk)
                                    break;
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        request.Status = "";
                        this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }

                    // A failing window ends the run, so the stored time is never moved past a
                    // window that failed.
                    if (!message.IsOk) break;

                    // Records the end of the last window listed, keyed by shop id. The orders of
                    // that window may still be saving on background threads when this is written.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), temp.ToString("yyyy-MM-dd HH:mm:ss"));

                    begin = temp;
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
        /// Counts the orders a Download with the same condition would list, without saving them,
        /// and stores the count in _tatolCount. The code path returns before _tatolCount is set, so
        /// it stays 0 there.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode == true)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateTime.ToString())
                {
                    var message0 = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = Renrafen.CommonUtil.DataConvert.ToInt(message0.TotalResults);
                    return message0;
                }
                var message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                _tatolCount = Renrafen.CommonUtil.DataConvert.ToInt(message.TotalResults);
                return message;
            }
        }

        /// <summary>
        /// Counts codes from the text alone, with no service call. "101;102;" gives 2, "101" gives
        /// 1, and "1;;2" gives 3 because empty entries are counted. An empty OrderCodes returns
        /// IsOk true with the default total.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string _orderCodes = orderConditionEntity.OrderCodes.Trim(';');
                    string[] array = _orderCodes.Split(';');

                    message.TotalResults = array.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }

        /// <summary>
        /// Counts orders by creation time with the same three-month clamp and 30-day windows as
        /// SaveOrderDetailByCreate. A failing window does not stop the later windows.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            OrderListGetRequest request = new OrderListGetRequest();
            try
            {
                DateTime taobaoTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;

                DateTime begin = orderConditionEntity.StartTime;
                if (begin < taobaoTime.AddMonths(-3))
                {
                    begin = Convert.ToDateTime(taobaoTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                DateTime end = orderConditionEntity.EndTime;

                DateTime temp = end;
                while (begin < end)
                {
                    if ((end - begin).TotalDays > 30) //每次日期最大不能超过30天
                        temp = Convert.ToDateTime(begin.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    else
                        temp = end;

                    request.CtimeStart = begin;
                    request.CtimEnd = temp;
                    request.PageSize = 50;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string _status = orderConditionEntity.State.Trim(';');
                            string[] arrayStatus = _status.Split(';');
                            foreach (string Status in arrayStatus)
                            {
                                request.Status = Status;
                                this.GetMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)
                                    break;
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            this.GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        request.Status = "";
                        this.GetMessage(message, request, orderConditionEntity.ShopId);
                    }

                    begin = temp;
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
        /// Pages from 1 and adds each page's order count to TotalResults, following HasNext. A null
        /// response sets IsOk to false and stops. A response without result or data counts as
        /// success and keeps its body in ErrorMessage.
        /// </summary>
        private void GetMessage(DownloadMessage message, OrderListGetRequest request, int shopId)
        {
            bool isNext = true;
            request.Page = 1;
            while (isNext)
            {
                var response = Renrafen.ToolBox.Tool.ToolServer.MLS.Order.GetOrderList(request, shopId);
                if (response == null)
                {
                    Log.WriteLog("OrderListGetResponse请求失败");
                    message.IsOk = false;
                    message.TotalResults = message.TotalResults;
                    message.ErrorMessage = "OrderListGetResponse请求失败";
                    isNext = false;
                }
                else if (response.ResponseResult != null && response.ResponseResult.ResponseData != null)
                {
                    // Sets IsOk to true when the status error code equals the compared value; a
                    // page with an order list sets it too.
                    if (null != response.status && response.status.ErrCode == "0000000")
                    {
                        message.IsOk = true;
                    }
                    if (response.ResponseResult.ResponseData.OpenApiOrderDetailResDtos != null)
                    {
                        message.IsOk = true;
                        message.TotalResults += response.ResponseResult.ResponseData.OpenApiOrderDetailResDtos.Count;
                    }

                    // A missing or false HasNext ends paging after this page.
                    if (DataConvert.ToBoolean(response.ResponseResult.ResponseData.HasNext))
                    {
                        request.Page = request.Page + 1;
                        isNext = true;
                    }
                    else
                    {
                        isNext = false;
                    }
                }
                else
                {
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                    message.ErrorMessage = response.Body;
                    isNext = false;
                }
            }
        }

        /// <summary>
        /// Counts orders by update time in the same one-day windows as SaveOrderDetailByUpdate,
        /// stopping at the first failing window.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            OrderListGetRequest request = new OrderListGetRequest();
            try
            {
                DateTime begin = orderConditionEntity.StartTime;

                DateTime end = orderConditionEntity.EndTime;

                DateTime temp = end;

                while (begin < end)
                {
                    // 1440 minutes is one day, so spans over a day are cut at begin plus one day.
                    if ((end - begin).TotalMinutes > 1440)
                        temp = begin.AddDays(1);
                    else
                        temp = end;

                    request.UptimeStart = begin;
                    request.UptimeEnd = temp;
                    request.PageSize = 50;

                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string _status = orderConditionEntity.State.Trim(';');
                            string[] arrayStatus = _status.Split(';');
                            foreach (string Status in arrayStatus)
                            {
                                request.Status = Status;
                                this.GetMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)
                                    break;
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            this.GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        this.GetMessage(message, request, orderConditionEntity.ShopId);
                    }

                    if (!message.IsOk) break;

                    begin = temp;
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

        #region  事件

        /// <summary>
        /// DAO used by the code path and by every save thread; set once in the constructor.
        /// </summary>
        IDownloadOfMLSDetailDao _downloadOfMLSDetailDao = null;

        private DownloadDetailProgressChanged _progressChanged;
        private DownloadOrderEnded _downloadEnded;

        /// <summary>
        /// 进度发生改变时发生的事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged
        {
            // Explicit accessors lock the instance, so subscribing and unsubscribing from other
            // threads cannot lose a handler.
            add
            {
                lock (this)
                {
                    _progressChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _progressChanged -= value;
                }
            }
        }

        /// <summary>
        /// 下载后发生的事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded
        {
            add
            {
                lock (this)
                {
                    _downloadEnded += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _downloadEnded -= value;
                }
            }
        }

        /// <summary>
        /// Called from the caller's thread on the code path and from save threads on the list
        /// paths, so handlers must cope with background threads.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (this._progressChanged != null)
            {
                this._progressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Called once per Download, after all save threads have set their events.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (this._downloadEnded != null)
            {
                this._downloadEnded(successCount, failCount);
            }
        }
        #endregion

        #region  刷新toekn

        /// <summary>
        /// Refreshes the shop's session at most once every two days by server time. The last
        /// refresh time is read from user config, and the refresh runs when it is missing or its
        /// whole-day gap is above 1. For example, 1 day 23 hours gives Days = 1 and no refresh,
        /// while 2 days gives a refresh. The new time is stored only when the refresh succeeds.
        /// </summary>
        private void RefreshToken(int shopId)
        {
            string time = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId),"");
            if (string.IsNullOrEmpty(time) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(time)).Days > 1)
            {
                bool isCess = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (isCess)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + isCess);
            }
        }

        #endregion
    }
}
