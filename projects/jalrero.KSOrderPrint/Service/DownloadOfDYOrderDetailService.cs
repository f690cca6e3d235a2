/*
 * Pulls orders for one shop through the order calls on ToolServer.KS.Order and stores each one
 * through the injected DAO, spreading the saving over background threads. Download resets the
 * shared counters, looks up the shop and takes one of three paths. The first uses explicit order
 * codes (SaveOrderDetailByCode, StartThreadingByCode, CallInterfaceByDetail). The second uses
 * creation time (StartThreadSave, StartIncrementThread, SaveIncrementOrderDetail, SaveOrderData,
 * SaveOrderByHours). Otherwise SaveOrderDetailByUpdate pages through SaveOrderDetail and hands
 * each page to StartSave and SaveOrder. Each started worker gets a one-entry dictionary pairing a
 * ManualResetEvent with its slice of work, and that event also goes into _waits so the caller can
 * block in WaitAllThreadListClose before reading totals. Workers share _currentNum and _failNum
 * under locks, hold a semaphore slot while running and register in the static _threadList, which
 * Stop walks after clearing _stopThread.
 */
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using KSSDK.Common;
using KSSDK.Request;
using KSSDK.Response;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.Common;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// 快手下载订单服务实现类
    /// </summary>
    public class DownloadOfDYOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        private int _page = 0;
        /// <summary>
        /// 设置每页大小
        /// </summary>
        private int _pageSize = 0;
        /// <summary>
        /// 锁对象
        /// </summary>
        private static readonly object _lockNumObj = new object();
        /// <summary>
        /// 锁列表
        /// </summary>
        private static readonly object _lockListObj = new object();
        /// <summary>
        ///单个订单锁
        /// </summary>
        private static readonly object _lockDetailObj = new object();
        /// <summary>
        ///进度锁
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// 线程数锁
        /// </summary>
        private static readonly object _lockThreadCount = new object();
        /// <summary>
        /// 下载失败的订单编号
        /// </summary>
        private string _failCode = string.Empty;
        /// <summary>
        /// 当前累加的数量
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// 下载失败的数量
        /// </summary>
        private int _failNum = 0;
        /// <summary>
        /// 下载实体
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// 线程列表数量
        /// </summary>
        private static int _threadListCount = 0;
        /// <summary>
        /// 线程明细数量
        /// </summary>
        private static int _threadDetailCount = 0;
        /// <summary>
        /// 线程列表
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// 下载事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// 下载完成事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// 初始化进度条事件
        /// </summary>
        public event InitProgressBar InitProgressBared;
        /// <summary>
        /// 店铺信息
        /// </summary>
        private Sys_shop _sysShop = null;

        /// <summary>
        /// 是否覆盖
        /// </summary>
        private bool _isCover = false;
        /// <summary>
        /// 信号量
        /// </summary>
        Semaphore semaphore = new Semaphore(5, 5);

        /// <summary>
        /// 线程数据类
        /// </summary>
        private class DownData
        {
            /// <summary>
            /// 设置和获取下载实体
            /// </summary>
            public DownloadMessage message { get; set; }
            /// <summary>
            /// 设置和获取开始时间
            /// </summary>
            public DateTime S { get; set; }
            /// <summary>
            /// 结束时间
            /// </summary>
            public DateTime E { get; set; }
            /// <summary>
            /// 订单状态
            /// </summary>
            public int type { get; set; }
            /// <summary>
            ///店铺id
            /// </summary>
            public int Shopid { get; set; }
            /// <summary>
            /// 是否覆盖
            /// </summary>
            public bool isConver { get; set; }
        }
        int _successCount = 0;//成功数量
        /// <summary>
        /// SaveOrderDetail subtracts this value from each page's order count before adding the
        /// result to the message's SuceesTotal.
        /// </summary>
        int _failCount = 0;//失败数量

        /// <summary>
        /// 已下载的单子数量
        /// </summary>
        private int DwonCodeCount;
        /// <summary>
        /// 获取订单列表的delegate
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="shopId"></param>
        private delegate void GetOrderNumberListResponse(KSSDK.Request.OpenOrderCursorListRequest request, out KSSDK.Response.OpenOrderCursorListResponse response, int shopId);
        /// <summary>
        /// 保存的店铺id
        /// </summary>
        private int SaveShopId;
        /// <summary>
        /// 线程数量
        /// </summary>
        private int _threadCount = 0;
        /// <summary>
        /// 总条数
        /// </summary>
        private static int _tatolCount;
        /// <summary>
        /// 线程等待事件列表
        /// </summary>
        List<EventWaitHandle> _waits = null;
        /// <summary>
        /// 结束线程标识
        /// </summary>
        private bool _stopThread = true;
        /// <summary>
        /// 订单编号集合
        /// </summary>
        private static IList<string> _orderCodeList = null;

        /// <summary>
        /// 下载订单DAO
        /// </summary>
        private IDownloadOfBRINERENDetailDao _downloadOfBRINERENDetailDao = null;
        /// <summary>
        /// 构造方法，注入DAO(依赖注入)
        /// </summary>
        public DownloadOfDYOrderDetailService(IDownloadOfBRINERENDetailDao DownloadOfBRINERENOrderDetailDao)
        {
            // The DAO is kept in a field because every save path, on every worker thread, calls
            // SaveOrderDetail on this one instance.
            _downloadOfBRINERENDetailDao = DownloadOfBRINERENOrderDetailDao;
            // RegisterDao passes the same DAO to CommonBaseService, so the base class and this
            // class work with one DAO object.
            this.RegisterDao(_downloadOfBRINERENDetailDao);
        }
        /// <summary>
        /// 下载订单详情接口
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // The semaphore size follows the processor count. With 4 processors threadNum is 4 * 2
            // + 2 = 10, which is above 5, so a 10-slot semaphore replaces the field's 5-slot one.
            // Only a single-processor machine gives 1 * 2 + 2 = 4 and keeps the default 5 slots.
            // The semaphore limits how many workers run at once, while _threadCount limits how
            // many are started.
            int threadNum = Environment.ProcessorCount * 2 + 2;
            if (threadNum > 5)
            {
                semaphore = new Semaphore(threadNum, threadNum);
            }
            // Per-run counters and collections are reset here because the instance and the static
            // fields persist between calls. _page and _pageSize are not reset, so they
            // carry over into later runs.
            _tatolCount = 0;
            _currentNum = 0;
            _failNum = 0;
            _failCode = string.Empty;
            _threadCount = 0;
            _successCount = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            // _threadList is static, so a new dictionary here is seen by every instance of this
            // class, and Stop only reaches threads registered after this reset.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // The shop is looked up once per run and stored in _sysShop; worker threads read its
            // Id and pass the object to the DAO, so it must be set before any path starts threads.
            _sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            // With no shop the run ends at once with zero totals, before _isCover is set or any
            // thread or event is created.
            if (_sysShop == null)
            {
                _message.IsOk = false;
                _message.TotalResults = 0;
                _message.SuceesTotal = 0;
                Log.WriteLog("店铺信息不存在！");
                return _message;
            }

            this._isCover = orderConditionEntity.IsCoverProperty;
            // IsSearchByCode has priority. The CreateOrUpdate text is only compared when no code
            // search is requested, and any value other than the Create enum name falls through to
            // the update-time branch.
            if (orderConditionEntity.IsSearchByCode)//按照订单编号下载进入
            {
                this._message = SaveOrderDetailByCode(orderConditionEntity);

            }
            else if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {//按照创建时间进行下载
                // The creation-time path receives the Id of the shop looked up above, not the raw
                // ShopId from the condition entity.
                this._message = StartThreadSave(orderConditionEntity, _sysShop.Id);
            }
            else
            {//修改时间下载进入
                this._message = SaveOrderDetailByUpdate(orderConditionEntity);
            }

            // The message is also kept in _message, so the instance holds the last run's result
            // until the next Download call replaces it.
            return this._message;
        }
        /// <summary>
        /// 等待所有线程执行完成
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles per call, so a longer list is cut into
            // chunks of 64 that are waited on one after another. The method returns only when
            // every event in every chunk has been set.
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                // Worked example: 150 events give threadListCount 150 / 64 = 2. Chunk 0 holds
                // indexes 0 to 63 and chunk 1 holds indexes 64 to 127. The 22 left over go into
                // the chunk added below.
                int threadListCount = waits.Count / 64;
                int otherThreadCount = 0;
                for (int i = 0; i < threadListCount; i++)
                {
                    List<EventWaitHandle> waitss = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = i * 64; k < (i + 1) * 64; k++)
                    {
                        waitss.Add(waits[k]);
                        j++;
                    }
                    dic.Add(i, waitss);
                }
                // With exactly 64 or 128 events the remainder is 0, no extra chunk is made, and
                // only the full chunks are waited on.
                if (waits.Count % 64 > 0)
                {
                    otherThreadCount = waits.Count - threadListCount * 64;
                }
                if (otherThreadCount > 0)
                {
                    List<EventWaitHandle> waitss = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = 0; k < otherThreadCount; k++)
                    {
                        waitss.Add(waits[threadListCount * 64 + k]);
                        j++;
                    }
                    // The remainder chunk is stored under key threadListCount + 1, so for 150
                    // events the keys are 0, 1 and 3. Keys only need to be distinct, since every
                    // chunk is waited on regardless of order.
                    dic.Add(threadListCount + 1, waitss);
                }
                foreach (var list in dic)
                {
                    if (list.Value.Count > 0)
                    {
                        EventWaitHandle[] waiting = list.Value.ToArray();
                        EventWaitHandle.WaitAll(waiting);
                    }
                }
            }
            else
            {
                // Fewer than 64 events are waited on in one call. The callers in this class only
                // reach this method when the list holds at least one event.
                EventWaitHandle[] waiting = waits.ToArray();
                EventWaitHandle.WaitAll(waiting);
            }
        }
        /// <summary>
        /// 按编号下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            // An empty or null OrderCodes skips all downloading and returns the new message as
            // constructed, without reading the shared counters.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    #region 多线程方式下载订单编号
                    //订单编号信息
                    List<string> list = new List<string>();

                    //获取订单号列表
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        // Input is split on ';' after trimming outer semicolons, and each piece
                        // has CRLF removed and is trimmed. For example "123;456;\r\n789;" becomes
                        // ["123", "456", "789"].
                        string[] orderCodeArry = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        for (int i = 0; i < orderCodeArry.Length; i++)
                        {
                            list.Add(orderCodeArry[i].Replace("\r\n", "").Trim());
                        }
                    }
                    else
                    {
                        // A string with no inner ';' is treated as a single code, cleaned of CRLF
                        // and spaces in the same way.
                        list.Add(orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim());
                    }
                    // Codes are grouped into batches of 50 keyed 0, 1, 2 and so on. For example,
                    // 120 codes give keys 0 and 1 with 50 codes each and key 2 with 20. Exactly
                    // 100 codes give only two batches, because the key moves on after the 100th
                    // code but no further code opens key 2.
                    int i2 = 0;
                    Dictionary<int, IList<string>> list1 = new Dictionary<int, IList<string>>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list1.ContainsKey(i2))
                        {
                            list1[i2].Add(list[i]);
                        }
                        else
                        {
                            list1[i2] = new List<string>() { list[i] };
                        }
                        if ((i + 1) % 50 == 0)
                        {
                            i2++;
                        }
                    }
                    if (list1 != null && list1.Count > 0)
                    {
                        foreach (int i in list1.Keys)
                        {
                            // Each batch adds one to _page and sets _pageSize to its size.
                            // CallInterfaceByDetail computes its progress page from _currentNum
                            // instead, so these values only matter to code that reads the fields.
                            this._page++;
                            this._pageSize = DataConvert.ToInt(list1[i].Count);
                            // StartThreadingByCode returns once its threads are started, so every
                            // batch's threads are launched before the wait below begins.
                            StartThreadingByCode(orderConditionEntity.ShopId, list1[i]);
                        }
                    }

                    // Stop is used when no thread was started. It clears _stopThread, which
                    // Download sets back to true at the start of the next run.
                    if (this._waits != null && this._waits.Count > 0)
                    {
                        //等待所有的线程执行完成
                        this.WaitAllThreadListClose(this._waits);
                    }
                    else
                    {
                        //停止线程
                        this.Stop();
                    }
                    // Failed codes are written to the user config after all threads have finished.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "KSFailCode", "KSCode", this._failCode);
                    // IsOk is set only after the wait, so a true result means every started worker
                    // has signaled its event.
                    message.IsOk = true;
                    #endregion
                }
                catch (System.Exception ex)
                {
                    //消息处理
                    message.IsOk = false;
                    message.TotalResults = 0;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                    Log.WriteLog("按订单编号下载失败，原因：" + ex?.ToString());
                }
                finally
                {
                    // The finally block runs after the catch, so the totals come from the shared
                    // counters even when an exception was caught. IsOk is true only when the try
                    // block completed.
                    message.TotalResults = this._currentNum;
                    // For example, 120 counted orders with 3 failed saves give TotalResults 120
                    // and SuceesTotal 117. Codes whose detail call returned nothing are not in
                    // _currentNum; they appear only in _failCode.
                    message.SuceesTotal = this._currentNum - this._failNum;
                }
            }
            return message;
        }
        /// <summary>
        /// 根据订单编号开启线程
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderCodeList"></param>
        private void StartThreadingByCode(int shopId, IList<string> orderCodeList)
        {
            // SplitList deals the batch round-robin into at most 5 lists, and each non-empty list
            // gets its own thread. For example, 50 codes become 5 lists of 10, and 3 codes become
            // 3 lists of 1.
            foreach (var item in this.SplitList(orderCodeList, 5))
            {
                if (item.Count > 0)
                {
                    //当线程数小于30个时，开启
                    while (_threadCount > 30)
                    {
                        //使程序处于等待状态，防止程序卡住
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWH = new ManualResetEvent(false);
                    // The event is added to _waits before the thread starts, so the caller's later
                    // wait covers this worker even if it finishes at once.
                    this._waits.Add(eWH);

                    Thread t = new Thread(new ParameterizedThreadStart(CallInterfaceByDetail));
                    t.IsBackground = true;
                    dic.Add(eWH, item);
                    t.Start(dic);

                    lock (_lockThreadCount)//等待线程数
                    {
                        _threadCount++;
                        // Threads are registered by ManagedThreadId so that Stop can find and
                        // abort them; each worker removes its own entry in its finally block.
                        if (!_threadList.ContainsKey(t.ManagedThreadId))
                        {
                            _threadList.Add(t.ManagedThreadId, t);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 单个订单下载
        /// </summary>
        /// <param name="obj"></param>
        private void CallInterfaceByDetail(object obj)
        {
            try
            {
                // A semaphore slot is taken before any request is made, so at most the semaphore's
                // count of these workers call the API at the same time. Started threads beyond
                // that block here.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting for a slot, its events are set so the
                // caller's WaitAll is not left blocked. The ThreadAbortException is raised again
                // at the end of this catch, so the work loop below does not run.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)obj).Keys)
                {
                    ewh.Set();
                }
            }
            // The dictionary holds exactly one entry, put there by StartThreadingByCode, so this
            // loop runs once.
            foreach (var item in (Dictionary<EventWaitHandle, IList<string>>)obj)
            {
                IList<string> waitItem = item.Value;
                try
                {
                    foreach (var code in waitItem)
                    {
                        bool saveResult = false;
                        // _stopThread is set to false by Stop. When that happens, workers stop at
                        // the next order.
                        if (!this._stopThread)
                        {
                            // Aborting the current thread raises ThreadAbortException at once. The
                            // catch below logs it, and the finally still lowers _threadCount,
                            // releases the semaphore and sets the event before the thread ends.
                            Thread.CurrentThread.Abort();
                            return;
                        }
                        KSSDK.Request.OpenOrderDetailRequest request = new OpenOrderDetailRequest();
                        request.oid = code;

                        // One detail request is made per code, and the shop Id comes from the
                        // shared _sysShop, not from a parameter.
                        KSSDK.Response.OpenOrderDetailResponse response = ToolServer.KS.Order.OpenOrderDetail(request, _sysShop.Id);
                        //开启线程保存下载日志
                        new jalrero.KSOrderPrint.Common.LogOpen(_sysShop.Id) { orderIds = new List<long>() { DataConvert.ToLong(code) } }.Start();

                        // A missing response or missing Data only appends the code to _failCode.
                        // It does not increase _currentNum or _failNum, so such codes are left out
                        // of the totals.
                        if (response == null || response.Data == null)
                        {
                            this._failCode += code + ";";
                            Log.WriteLog("订单:" + code + "下载失败");
                        }
                        else
                        {
                            try
                            {
                                // If the save throws, saveResult stays false. The code is then
                                // recorded in _failCode and also counted as a failure in the lock
                                // below.
                                saveResult = this._downloadOfBRINERENDetailDao.SaveOrderDetail(response.Data, this._sysShop, null);
                            }
                            catch (Exception ex)
                            {
                                this._failCode += code + ";";
                                Log.WriteLog("保存订单" + code + "出错，原因：" + ex.Message);
                            }
                            // Both counters change together under _lockNumObj, so the progress
                            // values read from them inside the same lock match each other.
                            lock (_lockNumObj)
                            {
                                _currentNum++;
                                if (!saveResult)
                                {
                                    _failNum++;
                                }
                                try
                                {
                                    int currentCount = this._currentNum;
                                    // The page number is the count divided by 50 and rounded up,
                                    // and the in-page values are the count modulo 50. For example,
                                    // 120 orders with 4 failures give page 3, downloaded 20 and
                                    // success 116 % 50 = 16, while 100 orders give page 2 and
                                    // downloaded 0.
                                    this.FireProgressChanged(currentCount % 50 == 0 ? (currentCount / 50) : (currentCount / 50) + 1, 50, this._currentNum % 50, (this._currentNum - _failNum) % 50, "已下载" + this._currentNum + "个订单");
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog("更新进度条信息出错，原因：" + ex?.ToString());
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("订单下载失败!" + ex.Message);
                }
                finally
                {
                    // Cleanup runs whether the codes finished, threw or were stopped. It lowers
                    // the thread count, releases the semaphore slot and sets the event that the
                    // caller's WaitAll is blocked on.
                    lock (_lockThreadCount)//减少线程数
                    {
                        _threadCount--;
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }
                    semaphore.Release();

                    item.Key.Set();

                    // The event has already been set, so ending the thread here does not leave the
                    // caller waiting.
                    Thread.CurrentThread.Abort();//关闭本线程  
                }
            }
        }

        /// <summary>
        /// The result is true only when a response with Data came back and nothing threw. A missing
        /// response, missing Data or any exception gives false, and the last two are logged with
        /// the code.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Sys_shop sys_shop = ToolServer.ShopData.GetShopById(shopId);
            KSSDK.Request.OpenOrderDetailRequest request = new OpenOrderDetailRequest();
            try
            {
                request.oid = code;
                KSSDK.Response.OpenOrderDetailResponse response = ToolServer.KS.Order.OpenOrderDetail(request, shopId);
                //开启线程保存下载日志
                new jalrero.KSOrderPrint.Common.LogOpen(shopId) { orderIds = new List<long>() { DataConvert.ToLong(code) } }.Start();

                if (response == null)
                {
                    return false;
                }
                else
                {
                    if (response.Data != null)
                    {
                        // The shop passed to the DAO is looked up again from shopId instead of the
                        // shared _sysShop, so this method does not depend on Download having run.
                        this._downloadOfBRINERENDetailDao.SaveOrderDetail(response.Data, sys_shop, null);
                    }
                    else
                    {
                        Log.WriteLog("订单:" + code + "下载失败");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单:" + code + "下载失败,失败原因:" + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 按创建时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // The shop from Download is used here, so this method expects _sysShop to be set
            // already.
            DownloadMessage message = new DownloadMessage();

            Sys_shop sys_shop = this._sysShop;

            KSSDK.Request.OpenOrderCursorListRequest request = new OpenOrderCursorListRequest();
            try
            {
                DateTime start = orderConditionEntity.StartTime;
                DateTime end = orderConditionEntity.EndTime;
                // _waits is replaced before any page is processed, so the wait below only covers
                // threads started by this call.
                this._waits = new List<EventWaitHandle>();
                //判断是否要下载的数据
                string[] stateArry = orderConditionEntity.State.Trim(';').Split(';');
                for (int i = 0; i < stateArry.Length; i++)
                {
                    if (stateArry[i].Trim() != "0")
                    {
                        // A state of "0" does not change orderViewStatus, and SaveOrderDetail sets
                        // it to "1" for every time slice anyway.
                        request.orderViewStatus = stateArry[i].Trim();
                    }
                    // Start and end are set again for each state because SaveOrderDetail leaves
                    // request.beginTime and endTime at the last slice it used.
                    request.beginTime = start;
                    request.endTime = end;
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    if (!message.IsOk)
                        break;
                }
                if (this._waits.Count > 0)
                {
                    this.WaitAllThreadListClose(this._waits);
                }
            }
            catch (System.Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }
        /// <summary>
        /// 下载订单详情(开启线程小于30个最多，开启一个线程的最多时间请求接口50次)
        /// 1、首先调用拉取列表接口，统计时间段内的订单信息
        /// 2、分页请求列表接口、draw oid字段
        /// </summary>
        /// <param name="request">请求接口请求参数类</param>
        /// <param name="shopId">店铺id</param>
        /// <param name="isCover">是否覆盖标识</param>
        /// <returns></returns>
        private void SaveOrderDetail(DownloadMessage message, KSSDK.Request.OpenOrderCursorListRequest request, int shopId, bool isCover)
        {
            // The request object is reused for every time slice and page, so its fields are reset
            // at the top of each slice.
            Sys_shop sys_shop = this._sysShop;
            this.SaveShopId = shopId;
            //每72小时一段拉取订单数据
            foreach (var timecuo in SplitTime(request.beginTime, request.endTime, 72))
            {
                //判断是否继续拉取
                bool continueOrder = true;
                // Every slice asks for status "1" with 50 orders per page and an empty cursor, so
                // paging starts fresh for each slice.
                request.orderViewStatus = "1";//常规订单 
                request.beginTime = timecuo.Key;
                request.endTime = timecuo.Value;
                request.pageSize = "50";
                request.cursor = "";
                // pageCursor holds the oid of the last order on the previous page and is used
                // below to drop a repeated first order.
                string pageCursor = "";
                // A null response would throw at the result check below; the exception goes to the
                // caller's catch, which sets IsOk to false.
                KSSDK.Response.OpenOrderCursorListResponse response = ToolServer.KS.Order.OpenOrderCursorList(request, shopId);
                LogOpen log = new LogOpen(shopId);
                log.data = JsonConvert.SerializeObject(request.GetParametersForObj());
                log.Start();//下载日志

                // A failed list call marks the message not OK, but the loop still goes on to the
                // next slice, so IsOk ends up reflecting the last slice.
                if (response.result != 1)
                {
                    message.IsOk = false;
                }

                else
                {
                    message.IsOk = true;
                    while (continueOrder)
                    {
                        int pageCount = 0;
                        //拉取返回值
                        if (response.Data != null && response.Data.orderList != null)
                        {
                            if (response.Data.orderList.Count > 0)
                            {
                                //去重
                                if (!string.IsNullOrEmpty(pageCursor) && response.Data.orderList[0].orderBaseInfo.oid == pageCursor)
                                {
                                    response.Data.orderList.RemoveAt(0);
                                }
                                pageCount = response.Data.orderList.Count;
                                pageCursor = response.Data.orderList[response.Data.orderList.Count - 1].orderBaseInfo.oid;
                                //对获取到的信息进行记录
                                StartSave(response.Data.orderList);

                                message.SuceesTotal += (pageCount - _failCount);
                            }
                            // The cursor text "nomore" ends paging for this slice. Any other
                            // cursor is sent back to fetch the next page.
                            if (!string.IsNullOrEmpty(response.Data.cursor) && response.Data.cursor == "nomore")
                            {
                                continueOrder = false;
                                break;
                            }
                            else
                            {
                                request.cursor = response.Data.cursor;
                                response = ToolServer.KS.Order.OpenOrderCursorList(request, shopId);

                                //开启线程保存下载日志
                                LogOpen logss = new LogOpen(shopId);
                                log.data = JsonConvert.SerializeObject(request.GetParametersForObj());
                                log.Start();
                            }
                        }
                        else if (response.Data == null || response.Data.orderList == null)
                        {
                            break;
                        }
                        else
                        {
                            Log.WriteLog(string.Format("Body返回信息:{0}", response.Body));

                            break;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// 将订单列表拆分后开启多线程保存
        /// </summary>
        /// <param name="orderList">订单列表</param>
        private void StartSave(IList<KSSDK.Response.OrderDetailData> orderList)
        {
            string code = string.Empty;
            try
            {
                int threadcount = orderList.Count / (Environment.ProcessorCount * 2 + 2);

                // Each page is dealt into at most 5 lists, with one SaveOrder thread per non-empty
                // list. The same throttle as in StartThreadingByCode applies: no new thread starts
                // while more than 30 are counted.
                foreach (var item in this.SplitList(orderList, 5))//拆分为5组
                {
                    if (item.Count > 0)
                    {
                        //当线程数小于30个时，开启
                        while (_threadCount > 30)
                        {
                            //使程序处于等待状态，防止程序卡住
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        Dictionary<EventWaitHandle, IList<KSSDK.Response.OrderDetailData>> dic = new Dictionary<EventWaitHandle, IList<KSSDK.Response.OrderDetailData>>();
                        ManualResetEvent eWH = new ManualResetEvent(false);
                        // The event goes into _waits before the thread starts, so the wait in
                        // SaveOrderDetailByUpdate covers every page's workers.
                        this._waits.Add(eWH);

                        Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                        t.IsBackground = true;
                        dic.Add(eWH, item);
                        t.Start(dic);

                        lock (_lockThreadCount)//等待线程数
                        {
                            _threadCount++;
                            if (!_threadList.ContainsKey(t.ManagedThreadId))
                            {
                                _threadList.Add(t.ManagedThreadId, t);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单编号：" + code);
                Log.WriteLog("保存订单失败,原因：" + ex?.ToString());
            }
        }

        #region 泛型分割
        /// <summary>
        /// 泛型分割方法
        /// </summary>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Blocks are at least 20 items. A list no longer than the block size is returned
            // inside a one-item outer list as the same instance, not a copy.
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> splitList = new List<IList<T>>();
            List<T> oList = new List<T>();
            foreach (T item in list)
            {
                oList.Add(item);
                int i = list.IndexOf(item);
                // Cutting happens when the item's position reaches a multiple of the block size.
                // For example, 45 items with block size 20 give blocks of 20, 20 and 5, the last
                // added when position 44 is reached.
                if ((i + 1) % blockSize == 0 && i > 0)
                {
                    if (oList.Count > 0)
                    {
                        splitList.Add(oList);
                    }
                    oList = new List<T>();
                }
                if (i == list.Count - 1 && oList.Count > 0)
                {
                    splitList.Add(oList);
                }
            }
            return splitList;
        }

        /// <summary>
        /// 分割泛型集合，如果分割后个数，大于 线程数，则按照线程数分割
        /// </summary>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <param name="list">源集合</param>
        /// <param name="num">要分割的线程数</param>
        /// <returns></returns>
        public IList<IList<T>> SplitList<T>(IList<T> list, int num)
        {
            // A count of zero or less returns the whole list as one group.
            if (num <= 0)
            {
                return new List<IList<T>>() { list };
            }
            int threadNum = num;
            // The number of groups is the smaller of num and the list size. An empty list gives no
            // groups, so callers start no threads for it.
            if (num > list.Count)
            {
                threadNum = list.Count;
            }
            IList<IList<T>> newList = new List<IList<T>>();
            for (int i = 0; i < threadNum; i++)
            {
                newList.Add(new List<T>());
            }
            int index = 0;
            // Items are dealt round-robin, and the index wraps at num. For example, 7 items with
            // num 5 give [0,5], [1,6], [2], [3], [4]. When the list is shorter than num, the index
            // never reaches the group count before the items run out.
            foreach (T item in list)
            {
                newList[index].Add(item);
                index++;
                if (index >= num)
                {
                    index = 0;
                }
            }

            return newList;
        }
        #endregion

        /// <summary>
        /// 保存订单
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            bool result = true;
            string code = string.Empty;//异常存储编码
            try
            {
                // The semaphore slot is held for the whole group of orders and released only in
                // the finally block.
                semaphore.WaitOne();//请求信号
            }
            catch (ThreadAbortException)
            {
                // An abort while waiting for a slot sets the events so the caller is not left
                // blocked, and the exception is raised again after this catch.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            foreach (var item in (Dictionary<EventWaitHandle, IList<KSSDK.Response.OrderDetailData>>)dicEwhorder)
            {
                IList<KSSDK.Response.OrderDetailData> itemOrder = item.Value;
                try
                {
                    foreach (KSSDK.Response.OrderDetailData orderData in itemOrder)
                    {
                        //停止线程
                        if (!this._stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            return;
                        }
                        if (orderData != null)
                        {
                            // code holds the oid of the order being handled, so the catch below
                            // can log which order was in progress.
                            code = orderData.orderBaseInfo.oid;
                            KSSDK.Request.OpenOrderDetailRequest request = new OpenOrderDetailRequest();
                            request.oid = code;
                            Sys_shop sys_shop = this._sysShop;
                            KSSDK.Response.OpenOrderDetailResponse response = ToolServer.KS.Order.OpenOrderDetail(request, sys_shop.Id);
                            // A null detail response is counted as a failure, and the worker
                            // moves on to the next order of its group.
                            if (response == null)
                            {
                                result = false;
                                Log.WriteLog("订单:" + code + "下载失败");
                            }
                            else
                            {
                                // The list entry orderData is passed to the DAO together with the
                                // fetched detail.
                                result = this._downloadOfBRINERENDetailDao.SaveOrderDetail(response.Data, sys_shop, orderData);
                            }

                            // This path updates the counters under _lockobj, while
                            // CallInterfaceByDetail and SaveOrderByHours use _lockNumObj.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                if (!result)
                                {
                                    _failNum++;
                                }
                                try
                                {
                                    // Progress reports _page and _pageSize as they stand. In this
                                    // class only the code batching and SaveIncrementOrderDetail
                                    // assign them.
                                    this.FireProgressChanged(this._page, this._pageSize, this._currentNum % 50, (this._currentNum - this._failNum) % 50, "已下载" + this._currentNum + "个订单");
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog("更新进度条信息出错，原因：" + ex?.ToString());
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("订单编号：" + code);
                    Log.WriteLog("保存订单失败,原因：" + ex?.ToString());
                }
                finally
                {
                    // The event is set only after the thread count and semaphore are released, so
                    // by the time the caller wakes, the slot is free again.
                    lock (_lockThreadCount)//减少线程数
                    {
                        _threadCount--;
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }
                    semaphore.Release();
                    //事件通知
                    item.Key.Set();
                    //关闭本线程  
                    Thread.CurrentThread.Abort();
                }
            }
        }
        //停止线程
        public void Stop()
        {
            // The flag is cleared first, so a worker that escapes the abort still stops at its
            // next order.
            _stopThread = false;
            try
            {
                // The keys are copied first because finishing workers remove their own entries
                // from _threadList from other threads.
                List<int> keys = new List<int>(_threadList.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    // The IsAlive check comes before the null check, so a null entry throws.
                    if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                    {
                        _threadList[keys[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception from a lookup or an abort ends the loop. Threads not yet reached
                // are not aborted, but the cleared flag still stops them at their next order.
                _stopThread = false;
            }
        }



        #region 按修改时间下载
        /// <summary>
        ///按修改时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sys_shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            KSSDK.Request.OpenOrderCursorListRequest request = new OpenOrderCursorListRequest();
            try
            {
                // A new _waits list is set before paging begins, so only this call's page workers
                // are waited on.
                _waits = new List<EventWaitHandle>();

                request.beginTime = orderConditionEntity.StartTime;
                request.endTime = orderConditionEntity.EndTime;
                // SaveOrderDetail pages through the whole range on this thread and only hands each
                // page to worker threads, so by the time it returns all workers have been started.
                this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);

                if (_waits != null && _waits.Count > 0)
                {
                    this.WaitAllThreadListClose(_waits);
                }
                else
                {
                    Stop();
                }
            }
            catch (System.Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog("按创建时间下载失败，原因:" + ex.Message);
            }
            // Totals come from the shared counters even after the catch has run. For example, 80
            // saves with 5 failures give SuceesTotal 75 and TotalResults 80.
            message.SuceesTotal = _currentNum - _failNum;
            message.TotalResults = _currentNum;
            return message;
        }
        #endregion

        #region 开启线程下载
        /// <summary>
        /// 开启线程下载 (根据【创建时间】和【修改时间】分段下载，降低生成大量数据内存问题、避免造成丢失订单) 
        /// </summary>
        public DownloadMessage StartThreadSave(OrderConditionEntity orderConditionEntity, int shopid)
        {
            DownloadMessage message = new DownloadMessage();
            try
            {
                // _waits is reset here and filled by SaveIncrementOrderDetail, which is where this
                // path starts its worker threads.
                _waits = new List<EventWaitHandle>();
                string[] stateArry = orderConditionEntity.State.Trim(';').Split(';');
                // The slices are computed once and reused for every state, so each state covers
                // the same windows.
                Dictionary<DateTime, DateTime> dic = SplitTime(orderConditionEntity.StartTime, orderConditionEntity.EndTime, 72);
                for (int i = 0; i < stateArry.Length; i++)
                {
                    int type = 0;
                    // A state of "0" gives type 0, which is sent as orderViewStatus "0". Other
                    // states are converted with DataConvert.ToInt.
                    if (stateArry[i].Trim() != "0")
                    {
                        type = DataConvert.ToInt(stateArry[i].Trim());
                    }
                    // Slices for each state are handled one after another on this thread, because
                    // StartIncrementThread calls its object overload directly and does not start a
                    // thread for it.
                    StartIncrementThread(message, type, dic, shopid, orderConditionEntity.IsCoverProperty);
                }
                if (_waits != null && _waits.Count > 0)
                {
                    this.WaitAllThreadListClose(_waits);
                }
                else
                {
                    Stop();
                }
            }
            catch (System.Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog("按创建时间下载失败，原因：" + ex.Message);
            }
            // TotalResults counts the orders listed across all pages, so failures are subtracted
            // from that count. For example, pages of 50, 50 and 20 with 2 failed saves give 118.
            message.SuceesTotal = message.TotalResults - _failNum;
            return message;
        }

        /// <summary>
        /// 开启线程
        /// </summary>
        public void StartIncrementThread(DownloadMessage message, int type, Dictionary<DateTime, DateTime> dic, int shopid, bool IsCover)
        {
            try
            {
                foreach (var item in dic)
                {
                    //当线程数小于30个时，开启
                    while (_threadCount > 30)
                    {
                        //使程序处于等待状态，防止程序卡住
                        Application.DoEvents();
                        // The same throttle as elsewhere applies: while more than 30 workers are
                        // counted, this thread keeps the message loop running and polls every 100
                        // ms.
                        Thread.Sleep(100);
                    }
                    // DownData carries one slice's window, status, shop and cover flag. Every
                    // slice shares the same message object, so counts from all slices add up in
                    // it.
                    DownData downData = new DownData()
                    {
                        S = item.Key,
                        E = item.Value,
                        message = message,
                        type = type,
                        Shopid = shopid,
                        isConver = IsCover
                    };
                    Dictionary<EventWaitHandle, DownData> dicThread = new Dictionary<EventWaitHandle, DownData>();
                    EventWaitHandle eWH = new ManualResetEvent(false);
                    dicThread.Add(eWH, downData);
                    // The event made here is not added to _waits. Waiting on this path relies on
                    // the page workers that SaveIncrementOrderDetail adds to _waits.
                    StartIncrementThread(dicThread);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("开启线程下载失败!" + ex);
            }
        }
        /// <summary>
        /// 开启线程
        /// </summary>
        /// <param name="obj"></param>
        public void StartIncrementThread(object obj)
        {
            try
            {
                // The semaphore slot is taken by the thread doing the paging, so while a slice is
                // being paged, page workers compete for the remaining slots. For example, with 10
                // slots, 9 are left for them.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)obj).Keys)
                {
                    ewh.Set();
                }
            }
            // message is replaced by the shared message from DownData, so results land in the
            // object StartThreadSave returns.
            DownloadMessage message = new DownloadMessage();

            foreach (var item in (obj as Dictionary<EventWaitHandle, DownData>))
            {
                try
                {
                    DownData downData = item.Value;
                    message = downData.message;
                    int shopid = downData.Shopid;
                    OpenOrderCursorListRequest request = new OpenOrderCursorListRequest();
                    request.beginTime = downData.S;
                    request.endTime = downData.E;
                    request.pageSize = "50";
                    request.cursor = "";
                    request.orderViewStatus = downData.type.ToString();
                    SaveIncrementOrderDetail(message, request, shopid, downData.isConver);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("快手订单下载失败:" + DateTime.Now.ToString() + "原因：" + ex.Message);
                    message.IsOk = true;

                }
                finally
                {
                    // The finally block runs once for the single dictionary entry, releasing the
                    // slot taken at the start and setting the slice's event.
                    lock (_lockThreadCount)//减少线程数
                    {
                        _threadCount--;
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }

                    semaphore.Release();

                    //事件通知
                    item.Key.Set();
                }
            }
        }
        /// <summary>
        /// 下载订单详情(开启线程小于30个最多，开启一个线程的最多时间请求接口50次)
        /// </summary>
        /// <param name="request">请求接口请求参数类</param>
        /// <param name="shopId">店铺id</param>
        /// <param name="isCover">是否覆盖标识</param>
        /// <returns></returns>
        public void SaveIncrementOrderDetail(DownloadMessage message, KSSDK.Request.OpenOrderCursorListRequest request, int shopId, bool isCover)
        {
            try
            {
                // pageIndex counts pages within this slice. It is copied into _page, which
                // SaveOrderByHours does not use for its page number.
                int pageIndex = 1;
                bool continueOrder = true;
                IAsyncResult ar = null;
                GetOrderNumberListResponse getOrderDetail = null;
                //下一页数据返回
                KSSDK.Response.OpenOrderCursorListResponse last = null;
                //拉取第一次数据
                KSSDK.Response.OpenOrderCursorListResponse response = ToolServer.KS.Order.OpenOrderCursorList(request, shopId);
                // The request parameters of the first list call are logged on a separate LogOpen
                // run before the result is checked.
                new jalrero.KSOrderPrint.Common.LogOpen(shopId)
                {
                    data = JsonConvert.SerializeObject(request.GetParametersForObj())
                }.Start();

                // A failed first call marks the message not OK and leaves the slice without
                // paging. A null response throws here, and the outer catch only logs it.
                if (request != null && response.result != 1)
                {
                    message.IsOk = false;
                    return;
                }
                else
                {
                    message.IsOk = true;
                    while (continueOrder)
                    {
                        ar = null;
                        getOrderDetail = null;
                        last = null;


                        // 拉取返回值
                        if (response != null && response.Data != null && response.Data.orderList != null && response.Data.orderList.Count > 0)
                        {
                            //下载页数
                            this._page = pageIndex;
                            pageIndex++;
                            //单页的数量
                            this._pageSize = Convert.ToInt32(response.Data.pageSize);
                            // With "nomore" no further fetch starts. continueOrder becomes false,
                            // so the loop ends after this page is handed to workers.
                            if (!string.IsNullOrEmpty(response.Data.cursor) && response.Data.cursor == "nomore")
                            {
                                continueOrder = false;
                            }
                            else
                            {
                                this._page = pageIndex;
                                //启用线程拉取下一页数据
                                request.cursor = response.Data.cursor;
                                getOrderDetail = new GetOrderNumberListResponse(ReturnOrderListResponse);
                                //异步进程获取，开启下载下一页订单
                                ar = getOrderDetail.BeginInvoke(request, out last, shopId, null, null);
                            }
                            int num = 0;
                            //解析下载数据
                            if (response != null && response.Data != null && response.Data.orderList != null && response.Data.orderList.Count > 0)
                            {
                                num = response.Data.orderList.Count;
                                //处理订单信息
                                foreach (var item in this.SplitList(response.Data.orderList, 5))//拆分为5组
                                {
                                    if (item.Count > 0)
                                    {
                                        //当线程数小于30个时，开启
                                        while (_threadCount > 30)
                                        {
                                            //使程序处于等待状态，防止程序卡住
                                            Application.DoEvents();
                                            Thread.Sleep(100);
                                        }
                                        Dictionary<EventWaitHandle, IList<KSSDK.Response.OrderDetailData>> dic = new Dictionary<EventWaitHandle, IList<KSSDK.Response.OrderDetailData>>();
                                        ManualResetEvent eWH = new ManualResetEvent(false);
                                        // The event is added to _waits before the thread starts,
                                        // so StartThreadSave's wait includes it.
                                        this._waits.Add(eWH);

                                        Thread t = new Thread(new ParameterizedThreadStart(SaveOrderData));
                                        t.IsBackground = true;
                                        dic.Add(eWH, item);
                                        t.Start(dic);

                                        lock (_lockThreadCount)//等待线程数
                                        {
                                            _threadCount++;
                                            if (!_threadList.ContainsKey(t.ManagedThreadId))
                                            {
                                                _threadList.Add(t.ManagedThreadId, t);
                                            }
                                        }
                                    }
                                }
                                //累计下订量
                                message.TotalResults += num;
                            }
                            else if (response.Data == null || response.Data.orderList == null)
                            {
                                break;
                            }
                            else
                            {
                                Log.WriteLog(string.Format("Body返回信息:{0}", response.Body));
                                break;
                            }
                            //异步进程属性不为空
                            if (ar != null && getOrderDetail != null)
                            {
                                // EndInvoke blocks until the next page is fetched. If the fetch
                                // threw, last is null and the next pass through the loop ends
                                // paging.
                                getOrderDetail.EndInvoke(out last, ar);
                                //开启下载下一页订单
                                response = last;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }

        }

        /// <summary>
        /// 保存订单数据
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrderData(object dicEwhorder)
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
            foreach (var item in (Dictionary<EventWaitHandle, IList<KSSDK.Response.OrderDetailData>>)dicEwhorder)
            {
                IList<KSSDK.Response.OrderDetailData> itemOrder = item.Value;

                try
                {
                    foreach (KSSDK.Response.OrderDetailData orderData in itemOrder)
                    {
                        // Orders whose status differs from "30" get a detail request and a
                        // download log entry. The save below uses the list entry orderData for
                        // every status.
                        if (orderData.orderBaseInfo.status!= "30") {
                            KSSDK.Request.OpenOrderDetailRequest request = new OpenOrderDetailRequest();
                            request.oid = orderData.orderBaseInfo.oid;

                            //获取订单的详细信息
                            Sys_shop sys_shop = this._sysShop;
                            var tempOrder = ToolServer.KS.Order.OpenOrderDetail(request, sys_shop.Id)?.Data;
                            //开启线程保存下载日志
                            new jalrero.KSOrderPrint.Common.LogOpen(sys_shop.Id) { orderIds = new List<long>() { DataConvert.ToLong(orderData.orderBaseInfo.oid) } }.Start();
                        }

                        if (orderData != null)
                        {
                            // Each order is saved on this worker thread by a direct call, so the
                            // group is handled in order, one order at a time.
                            SaveOrderByHours(orderData);
                            // SaveOrderByHours lowers _threadListCount in its finally block, and
                            // it is raised again here, so the two changes cancel out for each
                            // saved order.
                            lock (_lockListObj)
                            {
                                _threadListCount++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("保存订单失败,原因：" + ex?.ToString());
                }
                finally
                {
                    lock (_lockThreadCount)//减少线程数
                    {
                        _threadCount--;
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }
                    // The slot and the event are handled in the finally block, so a group that
                    // throws partway still frees its slot and releases the caller's wait.
                    semaphore.Release();

                    //事件通知
                    item.Key.Set();

                    //关闭本线程  
                    Thread.CurrentThread.Abort();
                }
            }

        }

        /// <summary>
        /// 保存订单
        /// </summary>
        private void SaveOrderByHours(object obj)
        {
            // The list entry is passed to the DAO both as the detail and as the list data, so this
            // path saves from the list response without a detail response.
            KSSDK.Response.OrderDetailData orderDetail = obj as KSSDK.Response.OrderDetailData;
            bool result = true;
            try
            {
                result = this._downloadOfBRINERENDetailDao.SaveOrderDetail(orderDetail, this._sysShop, orderDetail);
            }
            catch (Exception ex)
            {
                // A throwing save counts as a failed order, and the finally block still counts it
                // in _currentNum.
                result = false;
                Log.WriteLog("下载失败，原因：" + ex?.ToString());
            }
            finally
            {

                lock (_lockNumObj)
                {
                    _currentNum++;
                    if (!result)
                    {
                        _failNum++;
                    }
                    try
                    {
                        // The page number is _currentNum divided by 50 and rounded up. For
                        // example, 51 orders give page 2 with 1 downloaded, and the page size is
                        // the last page's value from SaveIncrementOrderDetail.
                        this.FireProgressChanged(this._currentNum % 50 == 0 ? (this._currentNum / 50) : (this._currentNum / 50) + 1, this._pageSize, this._currentNum % 50, (this._currentNum - this._failNum) % 50, "已下载" + this._currentNum + "个订单");
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("更新进度条信息出错，原因：" + ex?.ToString());
                    }
                }
                lock (_lockListObj)
                {
                    _threadListCount--;
                }
            }
        }


        /// <summary>
        /// 获取一个线程存储的数据
        /// </summary>
        public void ReturnOrderListResponse(KSSDK.Request.OpenOrderCursorListRequest request, out KSSDK.Response.OpenOrderCursorListResponse response, int shopId)
        {
            // response is set to null first, so the out value is assigned even when the call
            // throws. The exception is logged, and the caller's null check ends paging.
            response = null;
            try
            {
                response = ToolServer.KS.Order.OpenOrderCursorList(request, shopId);
                LogOpen logss = new LogOpen(shopId);
                logss.data = JsonConvert.SerializeObject(request.GetParametersForObj());
                logss.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog("拉取快手订单列表第页数据失败!" + ex.Message);
            }
        }
        #endregion

        public string ToolCode { get; set; }

        /// <summary>
        /// 下载进度改变
        /// </summary>
        /// <param name="page">当前页数</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="downloadedCount">当前页当前下载计数</param>
        /// <param name="sucCount">当前页成功计数</param>
        /// <param name="downloadProgressInfo">进度描述</param>
        private void FireProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Handlers run on the worker thread that raised progress, inside the counter lock, so
            // a UI handler has to marshal to its own thread. Every caller in this class catches
            // and logs exceptions from a handler.
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// 下载完成
        /// </summary>
        /// <param name="successCount">成功个数</param>
        /// <param name="failCount">失败个数</param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // Without subscribers nothing happens, and the two counts are passed as given.
            if (this.DownloadEnded != null)
            {
                this.DownloadEnded(successCount, failCount);
            }
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        private void FireInitProgessBared(int count)
        {
            // Handlers run synchronously on the calling thread, and without subscribers nothing
            // happens.
            if (this.InitProgressBared != null)
            {
                this.InitProgressBared(count);
            }
        }
        #region 刷新token
        /// <summary>
        /// 刷新token
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            //第一次程序启动刷新一次
            string time = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");

            // 两次刷新时间间隔一天
            if (string.IsNullOrEmpty(time) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(time)).Days > 1)
            {
                //刷新sessionkey
                bool result = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                // The stored time is only updated after a successful refresh, so a failed refresh
                // is tried again on the next call. Days counts whole days, so a gap of 1 day 23
                // hours gives 1 and skips the refresh, while 2 full days trigger it.
                if (result)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + result);
            }
        }
        #endregion


        /// <summary>
        /// A range no longer than the interval comes back as one pair, and so does a range whose
        /// end is before its start.
        /// </summary>
        private static Dictionary<DateTime, DateTime> SplitTime(DateTime S, DateTime E, int HuorsInterval)
        {
            Dictionary<DateTime, DateTime> dic = new Dictionary<DateTime, DateTime>();
            if ((E - S).TotalHours <= HuorsInterval)
            {
                dic.Add(S, E);
                return dic;
            }
            else
            {
                bool write = true;
                bool isFirst = true;
                while (write)
                {
                    if (isFirst == false)
                    {
                        // Each slice after the first starts 1 ms after the previous one ends. For
                        // 168 hours from midnight this gives three windows: day 0 to day 3, day 3
                        // + 1 ms to day 6 + 1 ms, and day 6 + 2 ms to the end.
                        S = S.AddMilliseconds(1);
                    }
                    isFirst = false;
                    if ((E - S).TotalHours <= HuorsInterval)
                    {
                        dic.Add(S, E);
                        break;
                    }

                    // The copies keep whole milliseconds and have DateTimeKind.Unspecified. Start
                    // times increase at every step, so the dictionary keys never collide.
                    var t1 = new DateTime(S.Year, S.Month, S.Day, S.Hour, S.Minute, S.Second, S.Millisecond);
                    S = S.AddHours(HuorsInterval);
                    var t2 = new DateTime(S.Year, S.Month, S.Day, S.Hour, S.Minute, S.Second, S.Millisecond);
                    dic.Add(t1, t2);
                }
                return dic;
            }
        }
    }
}
