/*
 * Downloads order details from a remote order API for one shop and saves each one through the
 * detail DAO. Orders are fetched either from a list of order codes, or by paging order lists over
 * a created-time or updated-time window. GetOrderTotalResults counts the expected results and
 * stores the total in the static _tatolCount. Download fires DownloadEnded itself only when that
 * count is zero. Time-window downloads split the range into chunks, query each semicolon-separated
 * status, and pass every page to StartSave, which spreads the orders over up to five background
 * threads. Workers share a semaphore, a progress counter and a list of wait events that Download
 * blocks on before returning, and Stop aborts them through a shared thread table.
 */
using System;
using System.Collections.Generic;
using jalrero.PELBETECOrderPrint.IService;
using jalrero.PELBETECOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.PELBETECOrderPrint.DbEntity.ViewEntity;
using System.Threading;
using Renrafen.CommonUtil;
using System.Collections;
using jalrero.PELBETECOrderPrint.DbEntity.Enum;
using NORDANEX.Response.Order;


namespace jalrero.PELBETECOrderPrint.Service
{
    /// <summary>
    /// Implements IDownloadBaseService for one download at a time. Most state is reset at the start
    /// of Download and then read by the worker threads, so the members below form one run's context
    /// rather than per-call data.
    /// </summary>
    public class DownloadOfPELBETECOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// DAO that persists one order detail per call. The constructor registers it with the base
        /// service, and both the synchronous by-code path and the worker threads use it.
        /// </summary>
        private IDownloadOfPELBETECDetailDao _downloadOfYZDetailDao;
        /// <summary>
        /// Shop resolved at the start of Download. SaveOrder receives only order lists, so workers
        /// read the shop from here instead of looking it up again.
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// Copy of IsCoverProperty taken in Download and passed to every SaveOrderDetail call made
        /// by worker threads.
        /// </summary>
        private bool _isCover;
        /// <summary>
        /// Running number of orders saved by all workers in one run. It is reset to zero in
        /// Download and only changed under _lockobj, so progress events report strictly increasing
        /// counts.
        /// </summary>
        private int _currentNum;
        /// <summary>
        /// Static, so it is shared by every instance of the service. GetOrderTotalResults writes
        /// it, and Download fires DownloadEnded only while it is zero.
        /// </summary>
        static int _tatolCount;
        private bool _FirstIn;
        private bool _requestFinish;

        /// <summary>
        /// One ManualResetEvent per started worker thread, appended by StartSave and recreated by
        /// each Download. CloseWaitsList waits on all of them so a time-window download returns
        /// only after every worker has signalled.
        /// </summary>
        private List<EventWaitHandle> _waits;

        /// <summary>
        /// Run flag with inverted sense: true means keep working. Download sets it to true, Stop
        /// sets it to false, and each worker checks it before saving every order.
        /// </summary>
        private bool _stopThread;

        /// <summary>
        /// Caps how many worker threads save at once. It starts at 3, and Download replaces it with
        /// a larger one when the computed thread count exceeds 5.
        /// </summary>
        private Semaphore semaphore = new Semaphore(3, 3);

        /// <summary>
        /// Static lock that serialises the increment of _currentNum together with the progress
        /// event it raises.
        /// </summary>
        private static readonly object _lockobj = new object();

        /// <summary>
        /// Static table of started worker threads keyed by managed thread id, used by Stop to abort
        /// them. Download replaces it with an empty table at the start of each run.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        public DownloadOfPELBETECOrderDetailService(IDownloadOfPELBETECDetailDao DownloadOfYZOrderDetailDao)
        {
            _downloadOfYZDetailDao = DownloadOfYZOrderDetailDao;
            RegisterDao(_downloadOfYZDetailDao);
        }

        public string ToolCode { get; set; }

        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;

        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Resets the run state, then picks one of three paths. It saves orders by code on this
        /// thread, or saves by created time or updated time using worker threads and waits for them
        /// to finish. Finally it raises DownloadEnded when no pre-counted total exists.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
                //开启线程的数量
                int threadCount = System.Environment.ProcessorCount * 2 +2;
                // Example: with 4 processors the count is 4*2+2 = 10, which is above 5, so a
                // 10-slot semaphore replaces the 3-slot one. With 1 processor the count is 4, and
                // the existing 3-slot semaphore is kept.
                if (threadCount > 5)
                {
                    semaphore = new Semaphore(threadCount, threadCount);
                }

                _currentNum = 0;
                // Cleared here so a previous call to Stop, which set the flag to false, does not
                // make the new workers abort at their first order.
                _stopThread = true;
                _message = new DownloadMessage();
                // Fresh thread table and wait list for this run. StartSave fills both, and Stop
                // and CloseWaitsList read them.
                _threadList = new Dictionary<int, Thread>();
                _waits = new List<EventWaitHandle>();
                Sys_shop sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
                _sysShop = sysShop;
                _isCover = orderConditionEntity.IsCoverProperty;

                // 1按编号下载
                if (orderConditionEntity.IsSearchByCode)
                {
                    // The by-code path saves orders synchronously on the calling thread, so it
                    // starts no workers and nothing is added to _waits.
                    _message = SaveOrderDetailByCode(orderConditionEntity);
                }
                // 2按创建时间下载
                else
                {
                    if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateTime.ToString())
                    {
                        _message = SaveOrderDetailByCreate(orderConditionEntity);
                    }
                    // 3按修改时间下载
                    else
                    {
                        _message = SaveOrderDetailByUpdate(orderConditionEntity);
                    }

                    _requestFinish = true;
                    // Blocks until every worker started by StartSave has set its event. Without
                    // this wait, Download would return and raise DownloadEnded while pages were
                    // still being saved. The count check avoids calling WaitAll with an empty
                    // array.
                    if (_waits.Count > 0)
                        CloseWaitsList(_waits);
                }

                // In code mode GetOrderTotalResults leaves _tatolCount at zero, so this branch
                // always runs there. In time modes it runs only when the pre-count found nothing
                // or GetOrderTotalResults was not called.
                if (_tatolCount == 0)
                {
                    if (_message.IsOk)
                    {
                        //将返回结果的总记录数传给触发事件下载结束的方法，下载订单结束后，会调用该事件同时下载商品资料
                        FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                    }
                    //下载操作未进行的时候
                    else
                    {
                        FireDownloadEnded(0, 0);
                    }
                }
                return _message;
        }


        #region 关闭子线程集合
        /// <summary>
        /// 关闭子线程集合
        /// </summary>
        /// <param name="waits">子线程集合</param>
        void CloseWaitsList(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are cut into groups
            // of 64 that are waited on one after another. Example: 150 handles gives count = 2, so
            // groups 0 and 1 hold handles 0–63 and 64–127. lastCount is 150 − 128 = 22, and
            // handles 128–149 form one more group stored under key count + 1 = 3.
            Dictionary<int, List<EventWaitHandle>> waitsList = new Dictionary<int, List<EventWaitHandle>>();
            //创建几张表
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;
                
                int lastCount = 0;
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int num = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        num++;
                    }
                    waitsList.Add(i, list);
                }
                // With exactly 64 or 128 handles the remainder is zero, so lastCount stays 0 and
                // no extra group is built.
                if (waits.Count % 64 > 0)
                {
                    lastCount = waits.Count - count * 64;
                }
                if (lastCount > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int num = 0;
                    for (int x = 0; x < lastCount; x++)
                    {
                        list.Add(waits[count * 64 + x]);
                        num++;
                    }
                    waitsList.Add(count + 1, list);
                }

                foreach (var item in waitsList)
                {
                    if (item.Value.Count > 0)
                    {
                        EventWaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles fit in a single WaitAll call.
                EventWaitHandle.WaitAll(waits.ToArray());
            }
        }
        #endregion


        #region 按编号保存
        /// <summary>
        /// 按编号保存
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Collects the codes that failed, each followed by ';'. The result is written to user
            // config at the end of the method.
            string errorCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int totalCount = 0;
            int errorNum = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                #region 保存订单
                try
                {
                    // Trimming the outer separators first means "123;" takes the single-code
                    // branch as "123". "123;456;" is trimmed to "123;456" and split into two
                    // codes.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(';') >= 0)
                    {
                        string code = orderConditionEntity.OrderCodes.Trim(';');
                        string[] codes = code.Split(';');
                        for (int i = 0; i < codes.Length; i++)
                        {
                            // Removes CRLF pairs so codes pasted one per line still parse. A
                            // failure for one code is only counted and recorded, and the loop
                            // moves on to the next code.
                            bool IsOk = SaveOrderDetailByCode(codes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (IsOk)
                            {
                                totalCount++;
                            }
                            else
                            {
                                errorNum++;
                                errorCode += codes[i].Replace("\r\n", "") + ";";
                            }
                            // Reports how many codes have been processed (i + 1) and how many
                            // saved (totalCount). Example: with three codes where the second
                            // fails, the calls are (1,1), (2,1) and (3,2).
                            FireProgressChanged(i + 1, totalCount, "已下载" + (i + 1) + "个订单。");
                        }
                        message.TotalResults = totalCount;
                    }
                    else
                    {
                        bool IsOk = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';'), orderConditionEntity.ShopId,
                            orderConditionEntity.IsCoverProperty);
                        if (IsOk)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // Unlike the multi-code branch, the raw OrderCodes string is recorded
                            // here, including any trailing ';'.
                            errorCode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, DataConvert.ToInt(message.TotalResults), "已下载1个订单");
                    }
                    // IsOk is true even when some or all codes failed. Per-code failures show only
                    // in TotalResults and in the stored failure list. Only an exception thrown
                    // outside the per-code helper leads to IsOk false.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                #endregion
                //保存下载失败的订单编号
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PELBETECFailCode", "PelbeTecCode", errorCode);
            }
            return message;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="code">订单编号</param>
        /// <param name="shopId">店铺id</param>
        /// <param name="isCover">是否覆盖</param>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);

            NORDANEX.Request.Order.OrderDetailGetRequest request = new NORDANEX.Request.Order.OrderDetailGetRequest();
            // The code is converted with DataConvert.ToLong before the request is sent.
            request.OrderId = DataConvert.ToLong(code);

            try
            {
                NORDANEX.Response.Order.OrderDetailGetResponse orderDetail = ToolServer.PELBETEC.Trade.GetOrderDetail(request, shopId);
                if (orderDetail == null)
                {
                    return false;
                }
                else
                {
                    if (orderDetail.ResponseData != null)
                    {
                        var data = orderDetail.ResponseData.ResponseData;
                        if (data == null)
                        {
                            return false;
                        }
                        //保存订单
                        _downloadOfYZDetailDao.SaveOrderDetail(data, sysShop, isCover);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region 按订单创建时间下载
        /// <summary>
        /// 按订单创建时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            //查询订单列表请求参数
            NORDANEX.Request.Order.OrderListGetRequest request = new NORDANEX.Request.Order.OrderListGetRequest();
            /*订单创建时间范围控制在3个月之内*/
            request.PageSize = 30;
            try
            {
                //服务器时间
                DateTime TaobaoTime = ToolServer.Taobao.TaobaoTime;
                //查询的开始时间
                DateTime StartTime = orderConditionEntity.StartTime;
                //查询的结束时间
                DateTime EndTime = orderConditionEntity.EndTime;
                //每次查询的结束时间
                DateTime TempEndTime = EndTime;
                //如果所选开始时间早于限制时间
                if (StartTime < TaobaoTime.AddMonths(-3))
                {
                    StartTime = Convert.ToDateTime(TaobaoTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                // Example: a 75-day range starting at 08:00 on day D gives a first chunk from D
                // 08:00 to D+29 23:59:59. The next chunk starts at that same instant. About 45
                // days remain, so the second chunk again ends at 23:59:59 twenty-nine days later,
                // and the last chunk covers what is left.
                while (StartTime < EndTime)
                {
                    TimeSpan ss = EndTime - StartTime;
                    //当以创建时间下载时，如果结束时间比开始时间多于30天，按30天下载
                    if (ss.TotalDays > 30)
                    {
                        // AddDays(29) plus 23:59:59 makes the chunk cover the start day and the 29
                        // days after it, which is 30 calendar days.
                        TempEndTime = Convert.ToDateTime(StartTime.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        TempEndTime = EndTime;
                    }
                    request.CtimeStart = StartTime;
                    request.CtimEnd = TempEndTime;
                    #region 下载
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        // Multiple statuses are queried one by one with the same request and the
                        // same message, so TotalResults adds up across statuses and chunks. The
                        // first status that leaves IsOk false stops the status loop.
                        if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(';');
                            string[] states = state.Split(';');
                            for (int i = 0; i < states.Length; i++)
                            {
                                request.Status = states[i];
                                SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!message.IsOk)
                                    break;
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        // An empty status is sent as-is for a query with no status filter.
                        request.Status = "";
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    #endregion
                    if (!message.IsOk)
                    {
                        break;
                    }
                    //将查询的结束时间赋值给查询的开始时间
                    StartTime = TempEndTime;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
                Log.WriteLog("错误");
            }
            return message;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="message">下载消息</param>
        /// <param name="request">订单查询参数</param>
        /// <param name="shopId">店铺id</param>
        /// <param name="isCover">是否覆盖</param>
        private void SaveOrderDetail(DownloadMessage message, NORDANEX.Request.Order.OrderListGetRequest request, int shopId, bool isCover)
        {
            try
            {
                string errorCode = string.Empty;
                // Page 0 is used only for this probe. The paging loop below starts again at 1, so
                // orders from the probe are saved when their page is fetched again.
                request.Page = 0;
                OrderListGetResponse apiorderlist = ToolServer.PELBETEC.Trade.GetOrderList(request, shopId);
                ToolServer.ShopData.GetShopById(shopId);
                if (apiorderlist == null)
                {
                    message.IsOk = false;
                    message.ErrorMessage = "OrderListGetResponse请求失败";

                    return;
                }
                IList<OpenApiOrderDetailResDtos> orderList;

                // A response with no ResponseResult is treated as an empty list. Its Body is kept
                // in ErrorMessage, and the else branch further down then sets IsOk to true.
                if (apiorderlist.ResponseResult == null)
                {
                    orderList = new List<OpenApiOrderDetailResDtos>();
                    message.ErrorMessage = apiorderlist.Body; 
                   
                }
                else
                {
                    orderList = apiorderlist.ResponseResult.ResponseData.OpenApiOrderDetailResDtos;
                }

                if (orderList != null && orderList.Count > 0)
                {
                    message.IsOk = true;
                    // Each iteration fetches one page, starts background saves for it and advances
                    // the page number. A null response ends paging with IsOk false and
                    // TotalResults reset to 0.
                    int pagination = 1;
                    bool hasnext = true;
                    while (hasnext)
                    {
                        int addCount = 0;
                        request.Page = pagination;
                        apiorderlist = ToolServer.PELBETEC.Trade.GetOrderList(request, shopId);
                        if (apiorderlist == null)
                        {
                            Log.WriteLog("OrderListGetResponse请求失败");
                            message.IsOk = false;
                            message.TotalResults = 0;
                            message.ErrorMessage = "OrderListGetResponse请求失败";
                            break;
                        }

                        if (apiorderlist.ResponseResult.ResponseData != null && apiorderlist.ResponseResult.ResponseData.OpenApiOrderDetailResDtos != null)
                        {

                            // StartSave returns as soon as its threads are started, so the next
                            // page is requested while earlier pages are still being saved. Only
                            // the semaphore limits how many saves run at once.
                            StartSave(apiorderlist.ResponseResult.ResponseData.OpenApiOrderDetailResDtos);
                            // TotalResults grows by the number of orders handed to workers on this
                            // page, not by confirmed saves. addCount is 0 on every iteration, so
                            // nothing is subtracted.
                            message.TotalResults += DataConvert.ToInt(apiorderlist.ResponseResult.ResponseData.OpenApiOrderDetailResDtos.Count) - addCount;
                        }
                        //判断是否到了最后一页，是的话循环停止 
                        if (DataConvert.ToBoolean(apiorderlist.ResponseResult.ResponseData.HasNext))
                        {
                            hasnext = true;
                            pagination++;
                        }
                        else
                        {
                            hasnext = false;
                        }
                    }
                    // errorCode is not appended anywhere in this method, so this writes an empty
                    // string under the PELBETECCode key.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "PELBETECFailCode", "PELBETECCode", errorCode);
                }
                else
                {
                    // An empty probe result still counts as success, so the calling loops move on
                    // to the next status or chunk.
                    message.IsOk = true;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                Log.WriteLog("错误2");
            }
        }

        /// <summary>
        /// Splits one page of orders over up to five lists and starts one background SaveOrder
        /// thread per non-empty list. Each thread gets its own event in _waits and is recorded in
        /// _threadList.
        /// </summary>
        private void StartSave(IList<OpenApiOrderDetailResDtos> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                IList<OpenApiOrderDetailResDtos> Ox1 = new List<OpenApiOrderDetailResDtos>();
                IList<OpenApiOrderDetailResDtos> Ox2 = new List<OpenApiOrderDetailResDtos>();
                IList<OpenApiOrderDetailResDtos> Ox3 = new List<OpenApiOrderDetailResDtos>();
                IList<OpenApiOrderDetailResDtos> Ox4 = new List<OpenApiOrderDetailResDtos>();
                IList<OpenApiOrderDetailResDtos> Ox5 = new List<OpenApiOrderDetailResDtos>();
                //订单多于20条时分给五个线程保存
                if (orderList.Count >20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            Ox1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            Ox2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            Ox3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            Ox4.Add(orderList[i]);
                        }
                        else
                        {
                            Ox5.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    //订单较少时一个线程保存
                    Ox1 = orderList;
                }

                if (Ox1 != null && Ox1.Count > 0)
                {
                    // The thread receives a single argument: a one-entry dictionary that maps its
                    // event to its orders. SaveOrder casts it back to this type and sets the key
                    // when done.
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> Dicwaitorder = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent manaul = new ManualResetEvent(false);
                    // The event is added before the thread starts, so CloseWaitsList sees it even
                    // if the thread finishes immediately.
                    _waits.Add(manaul);
                    Thread mythread = new Thread(SaveOrder);
                    // Background threads do not keep the process alive if the application exits
                    // while saves are running.
                    mythread.IsBackground = true;
                    Dicwaitorder.Add(manaul, Ox1);
                    mythread.Start(Dicwaitorder);

                    // Managed thread ids can be reused once a thread has ended. The check avoids a
                    // duplicate-key exception, and in that case the table keeps the earlier entry.
                    if (!_threadList.ContainsKey(mythread.ManagedThreadId))
                    {
                        _threadList.Add(mythread.ManagedThreadId, mythread);
                    }
                }

                if (Ox2 != null && Ox2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> Dicwaitorder = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent manaul = new ManualResetEvent(false);
                    _waits.Add(manaul);
                    Thread mythread = new Thread(SaveOrder);
                    mythread.IsBackground = true;
                    Dicwaitorder.Add(manaul, Ox2);
                    mythread.Start(Dicwaitorder);
                    if (!_threadList.ContainsKey(mythread.ManagedThreadId))
                    {
                        _threadList.Add(mythread.ManagedThreadId, mythread);
                    }

                }
                if (Ox3 != null && Ox3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> Dicwaitorder = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent manaul = new ManualResetEvent(false);
                    _waits.Add(manaul);
                    Thread mythread = new Thread(SaveOrder);
                    mythread.IsBackground = true;
                    Dicwaitorder.Add(manaul, Ox3);
                    mythread.Start(Dicwaitorder);
                    if (!_threadList.ContainsKey(mythread.ManagedThreadId))
                    {
                        _threadList.Add(mythread.ManagedThreadId, mythread);
                    }
                }
                if (Ox4 != null && Ox4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> Dicwaitorder = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent manaul = new ManualResetEvent(false);
                    _waits.Add(manaul);
                    Thread mythread = new Thread(SaveOrder);
                    mythread.IsBackground = true;
                    Dicwaitorder.Add(manaul, Ox4);
                    mythread.Start(Dicwaitorder);
                    if (!_threadList.ContainsKey(mythread.ManagedThreadId))
                    {
                        _threadList.Add(mythread.ManagedThreadId, mythread);
                    }
                }
                if (Ox5 != null && Ox5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> Dicwaitorder = new Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>();
                    ManualResetEvent manaul = new ManualResetEvent(false);
                    _waits.Add(manaul);
                    Thread mythread = new Thread(SaveOrder);
                    mythread.IsBackground = true;
                    Dicwaitorder.Add(manaul, Ox5);
                    mythread.Start(Dicwaitorder);
                    if (!_threadList.ContainsKey(mythread.ManagedThreadId))
                    {
                        _threadList.Add(mythread.ManagedThreadId, mythread);
                    }
                }
            }
        }

        /// <summary>
        /// Worker body run once per list from StartSave. It holds a semaphore slot, saves its
        /// orders one by one and counts each success under the lock. It then releases the slot,
        /// sets its event and aborts its own thread.
        /// </summary>
        void SaveOrder(object dicEwhorder)
        {
            string code = string.Empty;
            //保证线程数低于指定个数，即低于cpu处理个数
            try
            {
                // Blocks until a slot is free, so at most the semaphore's size of workers save at
                // once. If the thread is aborted while waiting, the catch sets its events so
                // CloseWaitsList is not left waiting for this worker.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>> data = (Dictionary<EventWaitHandle, IList<OpenApiOrderDetailResDtos>>)dicEwhorder;
            IList<OpenApiOrderDetailResDtos> orderList;
            // The dictionary built in StartSave holds exactly one entry, so this loop runs once,
            // and its finally block releases the slot and signals once.
            foreach (var item in data)
            {
                orderList = item.Value;
                try
                {
                    #region 订单存储
                    foreach (var info in orderList)
                    {
                        // The order code is captured before saving so both log lines below can
                        // name the order that failed.
                        code = info.ShopOrderId.ToString();
                        // After Stop clears the flag, the worker aborts itself before its next
                        // order. The finally block still releases the semaphore and sets the
                        // event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (info != null)
                        {
                            // A failure on one order is logged, and the loop continues with the
                            // remaining orders in the list.
                            try
                            {
                                _downloadOfYZDetailDao.SaveOrderDetail(info, _sysShop, _isCover);
                                // Incrementing and reporting under the shared lock keeps progress
                                // numbers sequential across workers. ProgressChanged handlers
                                // therefore run on the worker thread, not on the thread that
                                // called Download.
                                lock (_lockobj)
                                {
                                    _currentNum++; //增加
                                    FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                                Log.WriteLog("保存订单失败，订单编号：" + code);
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                    Log.WriteLog("保存订单失败，订单编号：" + code);
                }
                finally
                {
                    // Runs on normal completion, on an exception and on abort. The slot is freed
                    // for waiting workers and the event lets CloseWaitsList proceed. The thread
                    // then aborts itself.
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();

                }
            }
        }

        #endregion

        #region 按修改时间下载
        /// <summary>
        /// 按修改时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            //查询订单列表请求参数
            NORDANEX.Request.Order.OrderListGetRequest request = new NORDANEX.Request.Order.OrderListGetRequest();
            request.PageSize = 30;
            try {
                // 查询的开始时间
                DateTime StartTime = orderConditionEntity.StartTime;
                // 查询的结束时间
                DateTime EndTime = orderConditionEntity.EndTime;
                // 每次查询的结束时间
                DateTime TempEndTime = EndTime;
                string lastTime = string.Empty;
                // Example: a 60-hour range gives windows of 24h, 24h and 12h. Each window starts
                // exactly at the previous window's end.
                while (StartTime < EndTime)
                {
                    // 每次查询的时间相差不能超过24小时
                    if ((EndTime - StartTime).TotalMinutes > 1440)
                    {
                        // AddDays(1) gives exactly 24 hours from the current start. Unlike the
                        // create-time path, windows are not aligned to midnight.
                        TempEndTime = StartTime.AddDays(1);
                    }
                    else
                    {
                        TempEndTime = EndTime;
                    }
                    request.UptimeStart = StartTime;
                    request.UptimeEnd = TempEndTime;
                    #region 下载
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(';');
                            string[] states = state.Split(';');
                            for (int i = 0; i < states.Length; i++)
                            {
                                request.Status = states[i];
                                SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        request.Status = "";
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    #endregion
                    if (!message.IsOk)
                    {
                        break;
                    }
                    else
                    {
                        // Stored only after a window succeeds, so the saved value is the end of
                        // the last completed window. A break on failure leaves the previous value
                        // in place.
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), TempEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    //将查询的结束时间赋值给查询的开始时间
                    StartTime = TempEndTime;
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



        #region 停止正在执行的线程
        /// <summary>
        /// Clears the run flag so workers abort before their next order, then calls Abort on every
        /// thread recorded in _threadList.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                // 将线程列表的键转换成可对该键进行修改的列表
                List<int> ThreadKeyList = new List<int>(_threadList.Keys);

                for (int i = 0; i < ThreadKeyList.Count; i++)
                {
                    // Every recorded thread that is still in the table is aborted.
                    if (_threadList[ThreadKeyList[i]].IsAlive || _threadList[ThreadKeyList[i]] != null)
                    {
                        _threadList[ThreadKeyList[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception thrown while aborting threads is swallowed, and the flag is left
                // cleared.
                _stopThread = false;
            }
        }
        #endregion


        #region 下载总结果信息
        /// <summary>
        /// 获取下载接口结果
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Resets the static total for each count. The by-code branch returns without writing
            // it, so _tatolCount stays zero in code mode.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                DownloadMessage message;
                // 1按创建时间
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateTime.ToString())
                {
                    message = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
                // 2按修改时间
                else
                {
                    DownloadMessage downmessage = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount =DataConvert.ToInt(downmessage.TotalResults);
                    return downmessage;
                }
            }
        }

        /// <summary>
        /// 1按订单编号下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(';') >= 0)
                {
                    string code = orderConditionEntity.OrderCodes.Trim(';');
                    string[] codes = code.Split(';');
                    message.TotalResults = codes.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }


        /// <summary>
        /// 2按创建时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            NORDANEX.Request.Order.OrderListGetRequest request = new NORDANEX.Request.Order.OrderListGetRequest();
            /*订单创建时间范围控制在3个月之内*/
            try
            {
                //服务器时间
                DateTime TaobaoTime = ToolServer.Taobao.TaobaoTime;
                //查询的开始时间
                DateTime StartTime = orderConditionEntity.StartTime;
                //查询的结束时间
                DateTime EndTime = orderConditionEntity.EndTime;
                //每次查询的结束时间
                DateTime TempEndTime = EndTime;
                //如果所选开始时间早于限制时间
                if (StartTime < TaobaoTime.AddMonths(-3))
                {
                    //修改查询开始时间为限制时间
                    StartTime = Convert.ToDateTime(TaobaoTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                while (StartTime < EndTime)
                {
                    TimeSpan ss = EndTime - StartTime;
                    //当以创建时间下载时，如果结束时间比开始时间多于30天，按30天下载
                    if (ss.TotalDays > 30)
                    {
                        TempEndTime = Convert.ToDateTime(StartTime.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        TempEndTime = EndTime;
                    }
                    request.CtimeStart = StartTime;
                    request.CtimEnd = TempEndTime;
                    //查询的结果数量
                    request.PageSize = 30;
                    #region 下载
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        //如果包含分隔符;
                        if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(';');
                            string[] states = state.Split(';');
                            for (int i = 0; i < states.Length; i++)
                            {
                                request.Status = states[i];
                                GetMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)
                                    break;
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        //默认查询全部订单
                        request.Status = "";
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    #endregion
                    //将查询的结束时间赋值给查询的开始时间
                    StartTime = TempEndTime;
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
        /// Requests only page 1 and adds the server-reported TotalNum to the shared message, so one
        /// request per status and window is enough for the total. A null response sets IsOk false.
        /// A response without ResponseResult or ResponseData counts as success, with its Body in
        /// ErrorMessage.
        /// </summary>
        private void GetMessage(DownloadMessage message, NORDANEX.Request.Order.OrderListGetRequest request, int shopId)
        {
            request.Page = 1;
            OrderListGetResponse orderList = ToolServer.PELBETEC.Trade.GetOrderList(request, shopId);
            if (orderList == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            if (orderList.ResponseResult != null && orderList.ResponseResult.ResponseData!=null)
            {
                // IsOk is also set to true below whenever the order list is present. When the
                // status check fails and the list is null, IsOk keeps whatever value an earlier
                // call left.
                if (orderList.status!=null  && orderList.status.ErrCode=="0000000")
                {
                    message.IsOk = true;
                }
                if (orderList.ResponseResult.ResponseData.OpenApiOrderDetailResDtos != null)
                {
                    message.IsOk = true;
                    message.TotalResults +=orderList.ResponseResult.ResponseData.TotalNum;
                }
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = orderList.Body;
            }
        }
        #endregion



        //3按修改时间下载
        #region 获取下载订单总数
        /// <summary>
        /// 按修改时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            NORDANEX.Request.Order.OrderListGetRequest request = new NORDANEX.Request.Order.OrderListGetRequest();
            try
            {
                //查询的开始时间
                DateTime StartTime = orderConditionEntity.StartTime;
                //查询的结束时间
                DateTime EndTime = orderConditionEntity.EndTime;
                //每次查询的结束时间
                DateTime TempEndTime = EndTime;

                while (StartTime < EndTime)
                {
                    //每次查询的时间相差不能超过24小时
                    if ((EndTime - StartTime).TotalMinutes > 1440)
                    {
                        TempEndTime = StartTime.AddDays(1);
                    }
                    else
                    {
                        TempEndTime = EndTime;
                    }
                    request.UptimeStart = StartTime;
                    request.UptimeEnd = TempEndTime;
                    request.PageSize = 30;
                    #region 下载
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(';');
                            string[] states = state.Split(';');
                            for (int i = 0; i < states.Length; i++)
                            {
                                request.Status = states[i];
                                GetMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)
                                    break;
                            }
                        }
                        else
                        {
                            request.Status = orderConditionEntity.State.TrimEnd(';');
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        //默认查询全部订单
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    #endregion
                    if (!message.IsOk)
                    {
                        break;
                    }
                    //将查询的结束时间赋值给查询的开始时间
                    StartTime = TempEndTime;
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

        #region 事件
        /// <summary>
        /// Raises ProgressChanged only if a handler is attached. It is called from the by-code loop
        /// on the caller's thread and from SaveOrder on worker threads.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Raises DownloadEnded only if a handler is attached. Download passes 0 as the failure
        /// count on both of its calls.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion

        #region 刷新授权
        /// <summary>
        /// Refreshes the shop's session when no refresh time is stored for the shop, or when
        /// TimeSpan.Days since the stored time exceeds 1. Example: 47 hours gives Days = 1, so no
        /// refresh happens, while 48 hours gives Days = 2 and triggers a refresh. The new time is
        /// stored only when the refresh succeeds, and the result is logged in both cases.
        /// </summary>
        private void RefreshToken(int shopId)
        {
            string refreshTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            if (string.IsNullOrEmpty(refreshTime) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(refreshTime)).Days > 1)
            {
                bool isRefreshed = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (isRefreshed)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + isRefreshed);
            }
        }
        #endregion
    }
}
