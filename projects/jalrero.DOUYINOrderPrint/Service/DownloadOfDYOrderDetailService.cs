/*
 * Downloads one shop's orders from the remote order API behind ToolServer.MELLEDOR.Order and
 * stores them through the download DAO. Orders can be fetched by explicit order codes, as
 * distribution orders over an update-time window, or over a create-time or update-time window.
 * Download resets the per-run state, takes one of these paths and raises DownloadEnded.
 * GetOrderTotalResults normally runs first, because it fills the static _tatolCount that the
 * time-window paths use to choose slice splitting. Each path splits its orders into blocks and
 * runs one background thread per block, gated by the shared semaphore, then waits on the
 * ManualResetEvent each thread sets. Distinct saved order ids are collected in _Downorderlist
 * under _lockobj. Stop clears _stopThread so that worker and paging loops quit.
 */
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using KdSdk.Tool;


using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using jalrero.DOUYINOrderPrint.DbEntity.Enum;

namespace jalrero.DOUYINOrderPrint.Service
{
    /// <summary>
    /// 抖音订单下载
    /// </summary>
    public class DownloadOfDYOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// 定义订单下载进度事件的委托
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// 定义订单下载结束通知事件的委托
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;
        /// <summary>
        /// 用于同步的标记
        /// </summary>
        private static readonly object _lockobj = new object();
        private static readonly object _lockDetial = new object();
        private static readonly object _lockThreadCount = new object();

        /// <summary>
        /// Maps ManagedThreadId to the worker threads that Stop aborts. Download, StartSave and
        /// StartSaveDistrList each replace it with a new dictionary, so Stop reaches only the
        /// threads registered since the latest replacement. The field is static, so every instance
        /// of the service shares it.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        #region 属性
        public string ToolCode { get; set; }
        #endregion
        class DownData
        {
            public DownloadMessage message { get; set; }
            public DateTime S { get; set; }
            public DateTime E { get; set; }
            public string type { get; set; }
            public int Shopid { get; set; }
            public bool isConver { get; set; }
        }

        //查询店铺
        private Renrafen.ToolBox.DbEntity.Sys_shop _sysShop;
        //是否覆盖原有数据
        private bool _isCover;
        //当前下载数
        private int _currentNum;

        /// <summary>
        /// Result of the current Download run. Download resets it and then overwrites it with the
        /// message returned by the chosen path.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// 总下载数
        /// </summary>
        private static int _tatolCount;

        #region 多线程
        /// <summary>
        /// Run flag with an inverted sense: true means keep working. Download sets it to true and
        /// Stop sets it to false. Worker threads check it before each order, and the paging loops
        /// check it before each page.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Holds one ManualResetEvent per worker thread in the current batch. Each worker sets its
        /// event in its finally block, and WaitAllThreadListClose blocks until all of them are set.
        /// StartSave and StartSaveDistrList replace the list for every page they save.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits;
        #endregion

        /// <summary>
        /// Saves orders (SaveOrderDetail, SaveOrderDistrDetail) and supplies the SortDt table that
        /// Download loads once per run.
        /// </summary>
        private IDownloadOfBRINERENDetailDao _downloadOfBRINERENDetailDao;
        /// <summary>
        /// Fills in name, phone and address on order details through GetBatchSensitiveData. It is
        /// called before the detail DAO saves those orders.
        /// </summary>
        private IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;
        #region 声明
        /// <summary>
        /// Every worker calls WaitOne on this semaphore when it starts and Release in its finally
        /// block. That caps how many workers run their save loop at once. Download replaces it
        /// whenever ProcessorCount * 2 + 2 exceeds 5, which holds from two processors up; for
        /// example, 8 processors give a 18/18 semaphore.
        /// </summary>
        Semaphore semaphore = new Semaphore(5, 5); //第一：为信号量初始计数，第二：为信号量最大计数
        /// <summary>
        /// Shop id that the worker threads read for API calls, shop lookup and bill entries. It is
        /// set before threads start: in SaveOrderDetailByCode, CallInterfaceByList and
        /// CallInterfaceByDistrList.
        /// </summary>
        private int SaveShopId = 0;
        /// <summary>
        /// Used as a set of distinct order ids saved in the current run. Only code holding _lockobj
        /// adds to it. Its Count becomes _tatolCount at the end of the time-window paths. Because
        /// ids are keys, an order returned twice (for example at a shared slice boundary) is
        /// counted once.
        /// </summary>
        Dictionary<string, string> _Downorderlist = new Dictionary<string, string>();//存放已经下载的单号，1万条会去覆盖
        /// <summary>
        /// Order codes that failed in by-code mode, each followed by ';'. Worker threads append to
        /// it, and SaveOrderDetailByCode writes it to the user config after all workers have
        /// finished.
        /// </summary>
        string _failCode = string.Empty;
        /// <summary>
        /// Table from GetDistrictIdAndCompanyId. Download loads it once per run and passes it to
        /// every SaveOrderDetail and SaveOrderDistrDetail call.
        /// </summary>
        DataTable SortDt = new DataTable();
        /// <summary>
        /// Twenty BType values. Every create-time or update-time list query and count query is
        /// repeated once per value. So one time slice with two states costs 20 × 2 = 40 list
        /// downloads.
        /// </summary>
        List<int> OrderBType = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 12, 13, 14, 15, 16, 26, 27, 28, 29 };
        #endregion

        /// <summary>
        /// Stores both DAOs. Only the detail DAO is registered with the base service through
        /// RegisterDao.
        /// </summary>
        public DownloadOfDYOrderDetailService(IDownloadOfBRINERENDetailDao DownloadOfBRINERENOrderDetailDao, IEncryptAndDecryptDataDao encryptAndDecryptDataDao)
        {
            _downloadOfBRINERENDetailDao = DownloadOfBRINERENOrderDetailDao;
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
            RegisterDao(_downloadOfBRINERENDetailDao);
        }

        /// <summary>
        /// Entry point for one run. It resets shared state, runs exactly one download path, copies
        /// the distinct-order total into the message on the time-window paths, and then raises
        /// DownloadEnded on the calling thread before returning.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {

            // Uses the same formula as the divisor for block sizes, so the semaphore allows about
            // as many concurrent workers as blocks are aimed at. With 4 processors: 4 * 2 + 2 =
            // 10.
            int threadCount = Environment.ProcessorCount * 2 + 2;//gt修改
            if (threadCount > 5)
            {
                semaphore = new Semaphore(threadCount, threadCount);
            }

            // Shop entity for this run. It is stored in _sysShop; workers look the shop up again
            // by SaveShopId.
            Renrafen.ToolBox.DbEntity.Sys_shop shopInfo = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            //初始化配置
            _currentNum = 0;
            // Must be true before any worker starts. A previous Stop left it false, and workers
            // would then abort on their first order.
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            _sysShop = shopInfo;
            _isCover = orderConditionEntity.IsCoverProperty;
            _failCode = string.Empty;
            // InitInfo runs on the DAO before the district/company table is read and before any
            // save.
            _downloadOfBRINERENDetailDao.InitInfo();
            SortDt = _downloadOfBRINERENDetailDao.GetDistrictIdAndCompanyId();
            #region 抖音订单下载
            //按单号搜索 gt 20190723
            if (orderConditionEntity.IsSearchByCode)//按订单号下载
            {
                // Code mode. TotalResults comes from _currentNum inside this path and is not
                // overwritten below.
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // OrderType 1 selects distribution orders. Every other value uses the normal order
                // list, chosen by create or update time.
                if (orderConditionEntity.OrderType == 1)//分销订单
                {
                    _message = SaveDistrOrderByCondition(orderConditionEntity);
                }
                else
                {
                    // CreateOrUpdate holds an enum name as a string. Only an exact match with
                    // WithCreateTime picks the create-time path; any other text, including null,
                    // falls to the update-time path.
                    if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.WithCreateTime.ToString())//订单下载方式 1 按照创建时间下载， 2 按照订单更新时间下载
                    {
                        _message = SaveOrderDetailByCreate(orderConditionEntity);// 
                    }
                    else
                    {
                        _message = SaveOrderDetailByUpdate(orderConditionEntity);
                    }
                }
                // Replaces the per-page sum that the time-window paths accumulate with
                // _tatolCount. Those paths have just set it to the number of distinct order ids
                // saved.
                _message.TotalResults = _tatolCount;
            }
            #endregion
            // Success reports the total as the success count. Both branches always pass 0 as the
            // failure count.
            if (_message.IsOk)//如果下载成功
            {
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }

            return  _message;
        }




        /// <summary>
        /// 指定订单号下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Starts the distinct-id set fresh for this run. _currentNum was already reset by
            // Download.
            _Downorderlist.Clear();
            // When OrderCodes is null or empty, this message is returned untouched: IsOk is never
            // set and no thread starts.
            DownloadMessage message = new DownloadMessage();


            List<string> temp = new List<string>();
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Set before any thread starts, because every worker reads the shop id from
                    // this field.
                    SaveShopId = orderConditionEntity.ShopId;
                    //如果包含分号则采用分号切割
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        // Outer semicolons are trimmed first, so "111;222;" splits to ["111",
                        // "222"] and does not leave an empty last element. Inner empty pieces such
                        // as "1;;2" still produce an empty code, which becomes "A".
                        string[] orderCodeArray = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        for (int i = 0; i < orderCodeArray.Length; i++)
                        {

                            // Appends the "A" marker when a code lacks one. Workers remove every
                            // "A" with Replace before the API call, so "123" becomes "123A" here
                            // and is sent as "123".
                            if (!orderCodeArray[i].Contains("A"))
                            {
                                orderCodeArray[i] = orderCodeArray[i] + "A";
                            }

                            // Line breaks are removed only when several codes are given. A single
                            // code is used as entered apart from the suffix and outer semicolons.
                            temp.Add(orderCodeArray[i].Replace("\r\n", ""));
                        }
                    }
                    else
                    {
                        // Single-code case: the suffix is added to the entity's own OrderCodes, so
                        // the caller's object is changed as well.
                        if (!orderConditionEntity.OrderCodes.Contains("A"))
                        {
                            orderConditionEntity.OrderCodes += "A";
                        }
                        temp.Add(orderConditionEntity.OrderCodes.Trim(';'));
                    }
                    #region 多线程
                    // A fresh wait list for this run's workers. WaitAllThreadListClose below waits
                    // on exactly the handles that AddMultiThreadingByCode adds.
                    _waits = new List<EventWaitHandle>();

                    // Starts the workers and returns at once. The wait below is what makes this
                    // method synchronous.
                    AddMultiThreadingByCode(temp, orderConditionEntity.OrderType);
                    // Waits only when at least one block produced a thread. With no events,
                    // WaitAll would not be called.
                    if (_waits.Count > 0)
                    {
                        WaitAllThreadListClose(_waits);
                    }
                    // Runs after every worker has set its event, so the failure string is complete
                    // when it is written. It is stored even when empty, replacing any earlier
                    // value.
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORFailCode", "MELLEDORCode", _failCode);
                    #endregion
                    // Counts distinct saved parent order ids, not the number of codes given. A
                    // code that failed, or two codes with the same parent, reduce it.
                    message.TotalResults = _currentNum;
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }

            }
            return message;
        }

        /// <summary>
        /// Splits the codes into blocks and starts one background thread per non-empty block. Each
        /// thread receives a one-entry dictionary from its ManualResetEvent to its block. Block
        /// size is count / (ProcessorCount * 2 + 2), raised to at least 20 by GetBlockList.
        /// Example: 50 codes on 8 processors gives 50 / 18 = 2, raised to 20, so the blocks are 20,
        /// 20 and 10, and three threads run.
        /// </summary>
        private void AddMultiThreadingByCode(IList<string> orderList, int orderType)
        {
            int blockSize = orderList.Count / (Environment.ProcessorCount * 2 + 2);//gt修改
            IList<IList<string>> ConvertedOrderList = GetBlockList(orderList, blockSize);
            for (int i = 0; i < ConvertedOrderList.Count; i++)
            {
                if (ConvertedOrderList[i].Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> waitOrderList = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent wait = new ManualResetEvent(false);
                    // The event is added to _waits before its thread starts, so the caller's wait
                    // always includes it.
                    _waits.Add(wait);
                    waitOrderList.Add(wait, ConvertedOrderList[i]);
                    // Distribution codes query the seller order info endpoint; any other order
                    // type queries the normal order detail endpoint.
                    if (orderType == 1)//分销商
                    {
                        Thread myThread = new Thread(CallInterfaceByDistrDetail);
                        myThread.IsBackground = true;
                        myThread.Start(waitOrderList);
                        // Registers the thread so that Stop can abort it. Thread ids are unique
                        // among live threads, so the check only skips ids already left by earlier
                        // threads in this dictionary.
                        if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                        {
                            _threadList.Add(myThread.ManagedThreadId, myThread);
                        }
                    }
                    else
                    {
                        Thread myThread = new Thread(CallInterfaceByDetail);
                        myThread.IsBackground = true;
                        myThread.Start(waitOrderList);
                        if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                        {
                            _threadList.Add(myThread.ManagedThreadId, myThread);
                        }
                    }
                }
            }
        }
        //通过订单号下载订单信息 gt 20190723
        //infact 线程
        private void CallInterfaceByDetail(object dicEwhorder)
        {
            try
            {
                // Blocks until one of the semaphore's slots is free. The thread has already
                // started and registered, so Stop can abort it while it waits here.
                semaphore.WaitOne();//开启信号量
            }
            catch (ThreadAbortException)
            {
                // Under .NET Framework, a ThreadAbortException is raised again at the end of this
                // catch. The code after it and its finally block never run in that case, so the
                // events are set here to keep the main thread's WaitAll from hanging.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            try
            {

                foreach (KeyValuePair<EventWaitHandle, IList<string>> keyValue in (Dictionary<EventWaitHandle, IList<string>>)dicEwhorder)
                {
                    try
                    {

                        IList<string> orderList = keyValue.Value;
                        IList<Bill_order> billorder = new List<Bill_order>();
                        foreach (string orderCode in orderList)
                        {
                            // Stop cleared the flag. Abort throws ThreadAbortException at once, so
                            // the break after it is never reached. The inner finally still
                            // releases the semaphore and sets the event.
                            if (_stopThread == false)
                            {
                                Thread.CurrentThread.Abort();
                                break;
                            }

                            // The shop is looked up once per code and passed to SaveOrderDetail.
                            Renrafen.ToolBox.DbEntity.Sys_shop ohsq = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(SaveShopId);
                            JALDATRO.Request.NewOrderDetailRequest request = new JALDATRO.Request.NewOrderDetailRequest();
                            // Removes every "A", not only the appended suffix. The cleaned value
                            // is what the API receives.
                            request.OrderId = orderCode.Replace("A", "");
                            JALDATRO.Response.NewOrderDetailResponse response = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.NewOrderDetail(request, SaveShopId);
                            // A null response marks the code as failed. The code is appended with
                            // its "A" suffix, as it was built in SaveOrderDetailByCode.
                            if (response == null)
                            {
                                _failCode = _failCode + orderCode + ";";
                                Renrafen.CommonUtil.Log.WriteLog("订单:" + orderCode + "下载失败");
                            }
                            else
                            {
                                // A response without Data or ShopOrderDetail is also counted as
                                // failed in the else branch below.
                                if (response.Data != null && response.Data.ShopOrderDetail != null)
                                {
                                    JALDATRO.Response.OrderData data = response.Data;
                                    // The parent order id of the first sku entry is the id that is
                                    // stored and counted. An empty sku_order_list throws here; the
                                    // inner catch logs it and the rest of this block is skipped.
                                    string parent_shop_order_id = data.ShopOrderDetail.sku_order_list[0].parent_order_id;
                                    Bill_order bill = new Bill_order();

                                    bill.Ordercode = parent_shop_order_id;
                                    bill.Shopid = SaveShopId;
                                    billorder.Add(bill);

                                    // The DAO methods take lists, so the single detail is wrapped
                                    // in one.
                                    List<JALDATRO.Response.ShopOrderDetail> list = new List<JALDATRO.Response.ShopOrderDetail> { data.ShopOrderDetail };//转成list
                                    // Name, phone and address are filled in through three separate
                                    // calls, all before the save. The save then stores whatever
                                    // these calls left on the detail.
                                    _encryptAndDecryptDataDao.GetBatchSensitiveData(list, SaveShopId, "name");
                                    _encryptAndDecryptDataDao.GetBatchSensitiveData(list, SaveShopId, "phone");
                                    _encryptAndDecryptDataDao.GetBatchSensitiveData(list, SaveShopId, "address");
                                    _downloadOfBRINERENDetailDao.SaveOrderDetail(list, ohsq, SortDt);
                                    // Checking and adding under one lock keeps _currentNum equal
                                    // to the number of distinct ids. A duplicate parent id is
                                    // saved again but not counted again.
                                    lock (_lockobj)
                                    {
                                        if (!_Downorderlist.ContainsKey(parent_shop_order_id))
                                        {
                                            //1098.添加。线程同步性能 
                                            _Downorderlist[parent_shop_order_id] = parent_shop_order_id;
                                            _currentNum++;
                                            // Each call passes _currentNum as pagesize, downloaded
                                            // count and success count, and always passes 0 as
                                            // page. Because the lock is held, handlers run one at
                                            // a time on this worker thread.
                                            FireProgressChanged(0, _currentNum, _currentNum, _currentNum, "已下载" + _currentNum.ToString() + "个订单");
                                        }
                                    }//lock
                                }
                                else
                                {
                                    _failCode = _failCode + orderCode + ";";
                                    Renrafen.CommonUtil.Log.WriteLog("订单:" + orderCode + "下载失败");
                                }
                            }
                            //日志口 20190124
                        }
                        // Runs once per block, after all its codes, and receives only the codes
                        // whose detail was found.
                        new LogOrderQuery().antispamStartThread(billorder);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单下载失败,失败原因:" + ex.Message);
                    }
                    finally
                    {
                        // Releases the slot taken by WaitOne. There is one dictionary entry, so
                        // this matches the single WaitOne.
                        semaphore.Release();
                        // Setting the event lets WaitAllThreadListClose return once all workers
                        // are done. It runs on success, on exceptions and on abort.
                        keyValue.Key.Set(); // 告诉主线程, “我” 已经结束了 单例线程需要释放ewh
                    }

                }//end foreach

            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("订单下载失败,失败原因:" + ex.Message);
            }
            finally
            {
                // The thread always ends by aborting itself, including after normal completion.
                Thread.CurrentThread.Abort();
            }
        }

        //通过订单号下载分销订单 gt 20200605
        //infact 线程
        private void CallInterfaceByDistrDetail(object dicEwhorder)
        {
            // Same semaphore wait as the detail worker. If the thread is aborted while waiting,
            // the catch sets the events before the abort ends the thread.
            try
            {
                semaphore.WaitOne();//开启信号量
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

                foreach (KeyValuePair<EventWaitHandle, IList<string>> keyValue in (Dictionary<EventWaitHandle, IList<string>>)dicEwhorder)
                {
                    try
                    {

                        IList<string> orderList = keyValue.Value;
                        IList<Bill_order> billorder = new List<Bill_order>();
                        foreach (string orderCode in orderList)
                        {
                            if (_stopThread == false)
                            {
                                Thread.CurrentThread.Abort();
                                break;
                            }

                            Renrafen.ToolBox.DbEntity.Sys_shop ohsq = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(SaveShopId);
                            JALDATRO.Request.IOP.IopSellerOrderlnfoRequest request = new JALDATRO.Request.IOP.IopSellerOrderlnfoRequest();
                            // All "A" characters are removed, as in the detail worker. Log
                            // messages below use this cleaned id.
                            request.distr_order_id = orderCode.Replace("A", "");
                            JALDATRO.Response.IOP.IopSellerOrderlnfoResponse response = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.IopSellerOrderlnfo(request, SaveShopId);
                            // On a null response the failure string gets the code with its "A"
                            // suffix, while the log shows the id without it.
                            if (response == null)
                            {
                                _failCode = _failCode + orderCode + ";";
                                Renrafen.CommonUtil.Log.WriteLog("订单:" + request.distr_order_id + "下载失败");
                            }
                            else
                            {
                                // Without data or distrOrderDetail the cleaned id, without "A",
                                // goes into the failure string. The two failure branches therefore
                                // store different forms.
                                if (response.data != null && response.data.distrOrderDetail != null)
                                {
                                    JALDATRO.Response.IOP.IopSellerOrderInfoData data = response.data.distrOrderDetail;
                                    string distr_order_id = data.distr_order_id;
                                    // A detail object whose distr_order_id is empty also counts as
                                    // failed, and the raw response body is logged to show why.
                                    if (string.IsNullOrEmpty(data.distr_order_id))
                                    {
                                        _failCode = _failCode + orderCode + ";";
                                        Renrafen.CommonUtil.Log.WriteLog("订单:" + request.distr_order_id + "下载失败" + response.Body);
                                    }
                                    else
                                    {
                                        // The distribution order id from the response is what is
                                        // stored as the bill order code and counted.
                                        Bill_order bill = new Bill_order();

                                        bill.Ordercode = distr_order_id;
                                        bill.Shopid = SaveShopId;
                                        billorder.Add(bill);
                                        List<JALDATRO.Response.IOP.IopSellerOrderInfoData> list = new List<JALDATRO.Response.IOP.IopSellerOrderInfoData> { data };//转成list
                                        _downloadOfBRINERENDetailDao.SaveOrderDistrDetail(list, ohsq, SortDt);
                                        // Same distinct-id counting and progress report as the
                                        // detail worker, under the shared _lockobj.
                                        lock (_lockobj)
                                        {
                                            if (!_Downorderlist.ContainsKey(distr_order_id))
                                            {
                                                //1098.添加。线程同步性能 
                                                _Downorderlist[distr_order_id] = distr_order_id;
                                                _currentNum++;
                                                FireProgressChanged(0, _currentNum, _currentNum, _currentNum, "已下载" + _currentNum.ToString() + "个订单");
                                            }
                                        }//lock
                                    }//else
                                }//else
                                else
                                {
                                    _failCode = _failCode + request.distr_order_id + ";";
                                    Renrafen.CommonUtil.Log.WriteLog("订单:" + request.distr_order_id + "下载失败");
                                }
                            }
                            //日志口 20190124
                        }//foreach
                        // Runs once per block, after its codes, with only the orders that were
                        // found.
                        new LogOrderQuery().antispamStartThread(billorder);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单下载失败,失败原因:" + ex.Message);
                    }
                    finally
                    {
                        // Releases the slot and sets the event even when the block ended with an
                        // exception, so the waiting caller always resumes.
                        semaphore.Release();
                        keyValue.Key.Set(); // 告诉主线程, “我” 已经结束了 单例线程需要释放ewh
                    }

                }//foreach

            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("订单下载失败,失败原因:" + ex.Message);
            }
            finally
            {
                // As in the detail worker, the thread ends by aborting itself.
                Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// 通过接口下载分销订单详情gt
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveDistrOrderByCondition(OrderConditionEntity orderConditionEntity)
        {
            _Downorderlist.Clear();
            DownloadMessage message = new DownloadMessage();
            try
            {
                JALDATRO.Request.IOP.IopSellerOrderlistRequest request = new JALDATRO.Request.IOP.IopSellerOrderlistRequest();
                #region 多线程
                // A fresh wait list for this run. Every page saved below replaces it again.
                _waits = new List<EventWaitHandle>();
                #endregion
                bool isError = false;

                DateTime a = orderConditionEntity.StartTime;
                DateTime b = orderConditionEntity.EndTime;
                if ((b - a).TotalMinutes > 30)//如果间隔大于30分钟按30分钟拆分
                {
                    // SplitTime returns consecutive slices, each starting 1 ms after the previous
                    // one ends.
                    Dictionary<DateTime, DateTime> dic = SplitTime(a, b, 30);// 取出时间分割段
                    foreach (var item in dic)
                    {
                        // ToUniversalTime minus the Unix epoch gives Unix seconds for the API.
                        // Casting to long truncates the 1 ms gap, so neighbouring slices share
                        // their boundary second; an order in that second is counted once through
                        // _Downorderlist.
                        TimeSpan dd = item.Key.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                        TimeSpan ee = item.Value.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                        request.start_update_time = (long)dd.TotalSeconds;
                        request.end_update_time = (long)ee.TotalSeconds;
                        //block
                        string[] state = orderConditionEntity.State.Trim(';').Split(';');//循环订单状态
                        for (int i = 0; i < state.Length; i++)
                        {
                            request.distr_status = DataConvert.ToInt(state[i]);
                            // The same request object is reused for every slice and state.
                            // CallInterfaceByDistrList resets page and size each time and records
                            // success in message.IsOk.
                            CallInterfaceByDistrList(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            // The first failed query ends the state loop; isError then ends the
                            // slice loop.
                            if (!message.IsOk)
                            {
                                isError = true;
                                break;
                            }
                        }
                        if (isError)
                        {
                            break;
                        }
                    }//end foreach
                }//end if
                else
                {
                    TimeSpan dd = a.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                    TimeSpan ee = b.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                    request.start_update_time = (long)dd.TotalSeconds;
                    request.end_update_time = (long)ee.TotalSeconds;
                    //block
                    string[] state = orderConditionEntity.State.Trim(';').Split(';');//循环订单状态
                    for (int i = 0; i < state.Length; i++)
                    {
                        request.distr_status = DataConvert.ToInt(state[i]);
                        CallInterfaceByDistrList(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (!message.IsOk)
                        {
                            isError = true;
                            break;
                        }
                    }
                }
                // The total that Download reports is the number of distinct distribution order ids
                // saved in this run.
                _tatolCount = _Downorderlist.Count;
            }
            catch (Exception ex)
            {

                // An exception from any query or save lands here. The message then reports failure
                // with a total of 0.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// Downloads all pages of one distribution-order query. The first page is fetched
        /// synchronously. Then, while the current page is being saved by StartSaveDistrList, which
        /// blocks until its worker threads finish, the next page is fetched asynchronously through
        /// a delegate. Page numbers start at 0.
        /// </summary>
        private void CallInterfaceByDistrList(DownloadMessage message, JALDATRO.Request.IOP.IopSellerOrderlistRequest request, int shopId, bool isCover)
        {
            // Resetting page matters because the request object is shared across slices and
            // states, and the previous call left it at its last page.
            request.page = 0;//第一次请求从第一页开始
            request.size = 100;//一页100条数据
            // Set here because the workers started by StartSaveDistrList read the shop id from
            // this field.
            SaveShopId = shopId;
            IAsyncResult methodResult = null; GetDistrOrderListResponse method = null;
            JALDATRO.Response.IOP.IopSellerOrderlistResponse response = null;//初始化返回参数
            JALDATRO.Response.IOP.IopSellerOrderlistResponse result = null;
            // Up to three attempts, 100 ms apart, are made while the response body contains the
            // invalid-parameter-format message. Any other body ends the loop at once. After three
            // such bodies the last response is kept. A null response throws on Body, and the
            // exception reaches the caller's catch.
            for (int i = 0; i < 3; i++)
            {
                result = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.IopSellerOrderlist(request, shopId);
                if (result.Body != null && result.Body.ToString().Contains("参数格式非法，请检查"))
                {

                }
                else
                {
                    break;
                }
                Thread.Sleep(100);
            }

            // A missing response or data marks the query as failed. The caller then stops querying
            // further states and slices.
            if (result == null || result.data == null)
            {
                message.IsOk = false;
                return;
            }
            else
            {
                message.IsOk = true;
            }
            int totalNum = Convert.ToInt32(result.data.total);
            if (totalNum > 0)
            {
                int page = 0;
                // Example: a total of 250 with size 100 gives ceiling(2.5) = 3 pages, numbered 0
                // to 2.
                long pages = DataConvert.ToLong(Math.Ceiling((decimal)Convert.ToInt32(result.data.total) / (decimal)Convert.ToInt32(request.size)));//回去总条数 计算返回多少页
                // Traced with 3 pages. Pass 1 requests page 1 and saves page 0, pass 2 requests
                // page 2 and saves page 1, pass 3 requests nothing and saves page 2. Page then
                // equals pages and the loop ends.
                while (page < pages)
                {
                    //异步请求接口
                    methodResult = null; method = null;
                    response = null;
                    // Ends paging when the asynchronous fetch returned nothing usable, or when
                    // Stop has cleared _stopThread.
                    if (result == null || result.data == null || result.data.distrOrderList == null || !_stopThread)
                    {
                        break;
                    }
                    page += 1;
                    if (page < pages)
                    {
                        // Page is set on the shared request before BeginInvoke. The asynchronous
                        // call reads the object afterwards, and nothing else changes it until
                        // EndInvoke.
                        request.page = page;
                        method = new GetDistrOrderListResponse(ReturnDistrOrderSearchListResponse);
                        methodResult = method.BeginInvoke(request, out response, shopId, null, null);
                    }
                    //保存订单
                    if (result.data != null)
                    {

                        // Saves the current page's orders and adds their count to
                        // message.TotalResults. Download later overwrites that sum with the
                        // distinct-id total.
                        if (result.data.distrOrderList.Count > 0)
                        {
                            //gt 多线程保存 20190227

                            StartSaveDistrList(result.data.distrOrderList);
                            message.TotalResults += DataConvert.ToInt(result.data.distrOrderList.Count);
                        }
                    }
                    if (methodResult != null && method != null)
                    {
                        // Waits for the next page's fetch to finish. The fetched page becomes the
                        // page saved on the next pass.
                        method.EndInvoke(out response, methodResult);
                        result = response;//上一批已经处理完成开始处理下一批
                    }
                }
            }
        }
        //请求分销订单列表 
        public void ReturnDistrOrderSearchListResponse
        (JALDATRO.Request.IOP.IopSellerOrderlistRequest request, out JALDATRO.Response.IOP.IopSellerOrderlistResponse response, int shopId)
        {
            response = null;
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.IopSellerOrderlist(request, shopId);
                    if (response.Body != null && response.Body.ToString().Contains("参数格式非法，请检查"))
                    {

                    }
                    else
                    {
                        break;
                    }

                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("拉取抖音订单列表第" + request.page + "页数据失败!" + ex.Message);
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 抖音多线程保存分销订单 gt 
        /// </summary>
        /// <param name="orderList"></param>
        private void StartSaveDistrList(IList<JALDATRO.Response.IOP.IopSellerOrderInfoData> orderList)
        {
            #region 多线程

            // Both collections are replaced per page. Stop therefore aborts only this page's
            // workers, and the wait below covers only their events.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            #endregion

            int blockSize = orderList.Count / (Environment.ProcessorCount * 2 + 2);//线程数设置
            IList<IList<JALDATRO.Response.IOP.IopSellerOrderInfoData>> blockList = GetBlockList(orderList, blockSize);
            for (int i = 0; i < blockList.Count; i++)
            {
                #region 多线程
                if (blockList[i].Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<JALDATRO.Response.IOP.IopSellerOrderInfoData>> waitOrderList = new Dictionary<EventWaitHandle, IList<JALDATRO.Response.IOP.IopSellerOrderInfoData>>();
                    ManualResetEvent wait = new ManualResetEvent(false);
                    // The event goes into _waits before the thread starts, so the wait below
                    // cannot miss a worker.
                    _waits.Add(wait);
                    Thread myThread = new Thread(SaveDistrOrderList);
                    waitOrderList.Add(wait, blockList[i]);
                    myThread.IsBackground = true;
                    myThread.Start(waitOrderList);

                    if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                    {
                        _threadList.Add(myThread.ManagedThreadId, myThread);
                    }
                }
                #endregion
            }
            if (_waits.Count > 0)
            {
                // Blocks the paging loop until this page is fully saved. The next page's fetch
                // runs meanwhile, because it was started before this call.
                WaitAllThreadListClose(_waits);
            }


        }

        /// <summary>
        /// 下载并保存分销订单列表
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveDistrOrderList(object dicEwhorder)
        {
            try
            {
                // Waits for a semaphore slot. If the thread is aborted while waiting, the events
                // are set in the catch so the page wait does not hang.
                semaphore.WaitOne();//开启信号量
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }

            foreach (KeyValuePair<EventWaitHandle, IList<JALDATRO.Response.IOP.IopSellerOrderInfoData>> keyValue in (Dictionary<EventWaitHandle, IList<JALDATRO.Response.IOP.IopSellerOrderInfoData>>)dicEwhorder)
            {
                // Declared outside the try so the catch can log the id of the last order reached.
                string orderCode = string.Empty;
                try
                {
                    IList<JALDATRO.Response.IOP.IopSellerOrderInfoData> dm = keyValue.Value;
                    IList<Bill_order> billorder = new List<Bill_order>();
                    foreach (JALDATRO.Response.IOP.IopSellerOrderInfoData o in dm)
                    {
                        Bill_order bill = new Bill_order();

                        bill.Ordercode = o.distr_order_id;
                        bill.Shopid = SaveShopId;
                        billorder.Add(bill);
                    }
                    // Bill entries for the whole block are sent before any save, so they include
                    // orders whose save later fails.
                    new LogOrderQuery().antispamStartThread(billorder);
                    foreach (JALDATRO.Response.IOP.IopSellerOrderInfoData m in dm)
                    {
                        // Stop cleared the flag. Abort throws at once, and the finally below still
                        // releases the semaphore and sets the event.
                        if (_stopThread == false)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (m != null)
                        {
                            orderCode = m.distr_order_id;
                            //检查记录重复性
                            #region 新增逻辑
                            #endregion
                            #region 修改逻辑
                            #endregion


                            var ohsq = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(SaveShopId);

                            List<JALDATRO.Response.IOP.IopSellerOrderInfoData> list = new List<JALDATRO.Response.IOP.IopSellerOrderInfoData>();
                            list.Add(m);//转成list
                            // Each order is saved in its own one-item list, so one failing order
                            // ends the block at that point through the catch.
                            _downloadOfBRINERENDetailDao.SaveOrderDistrDetail(list, ohsq, SortDt);

                            // Adds the id and raises progress only for ids not seen before in this
                            // run.
                            lock (_lockobj)
                            {
                                if (!_Downorderlist.ContainsKey(orderCode))
                                {
                                    _Downorderlist[orderCode] = orderCode;
                                    _currentNum++;
                                    FireProgressChanged(0, _currentNum, _currentNum, _currentNum, "已下载" + _currentNum.ToString() + "个订单");
                                }
                            }//lock
                        }
                    }//end foreach
                }
                catch (Exception ex)
                {
                    // Logs the id of the order being handled when the exception occurred. The
                    // remaining orders of the block are skipped.
                    Renrafen.CommonUtil.Log.WriteLog("订单编号：" + orderCode);
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    semaphore.Release();
                    keyValue.Key.Set();
                    // Aborting inside the finally ends the thread after its single dictionary
                    // entry.
                    Thread.CurrentThread.Abort();
                }
            }//end foreach
        }


        // gt 20190723
        /// <summary>
        /// 通过接口下载订单详情
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            _Downorderlist.Clear();
            DownloadMessage message = new DownloadMessage();
            Renrafen.ToolBox.DbEntity.Sys_shop shopInfo = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            JALDATRO.Request.OrderSearchListRequest request = new JALDATRO.Request.OrderSearchListRequest();
            try
            {

                DateTime tbq = orderConditionEntity.StartTime;
                DateTime tbz = orderConditionEntity.EndTime;

                // Size 100 stays on the request for every CallInterfaceByList call, which resets
                // only Page.
                request.Page = 0;//第一次请求从第一页开始
                request.Size = 100;//一页100条数据
                request.OrderBy = "create_time";//排序字段
                #region 多线程
                _waits = new List<EventWaitHandle>();
                #endregion
                bool isError = false;
                // _tatolCount here still holds the count that GetOrderTotalResults stored. This
                // method replaces it with the distinct saved count at the end.
                if (_tatolCount >= 20000)
                {
                    // 300-minute slices keep each query's result set smaller when the expected
                    // total is large.
                    Dictionary<DateTime, DateTime> dic = SplitTime(tbq, tbz, 300);
                    foreach (var item in dic)
                    {
                        TimeSpan utb = item.Key.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                        request.CreateTimeStart = (long)utb.TotalSeconds;
                        utb = item.Value.ToUniversalTime() - new DateTime(1970, 1, 1);
                        request.CreateTimeEnd = (long)utb.TotalSeconds;
                        for (int i = 0; i < OrderBType.Count; i++)
                        {
                            request.BType = OrderBType[i];
                            string[] state = orderConditionEntity.State.Trim(';').Split(';');//循环订单状态
                            for (int j = 0; j < state.Length; j++)
                            {
                                // A state of "0" skips setting CombineStatus. Any other state
                                // becomes a single-entry status filter on the shared request.
                                if (state[j] != "0")//0 为读取所有订单
                                {
                                    request.CombineStatus = new List<JALDATRO.Request.OrderSearchListRequest.OrderCombineStatus>()
                                        {
                                             new JALDATRO.Request.OrderSearchListRequest.OrderCombineStatus()
                                             {
                                                 order_status=state[j]
                                             }
                                        };
                                }
                                // Each state and BType pair runs a full paged download.
                                // CallInterfaceByList records success in message.IsOk.
                                CallInterfaceByList(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!message.IsOk)
                                {
                                    isError = true;
                                    break;
                                }
                            }
                            if (isError)
                            {
                                break;
                            }
                        }
                    } //end foreach
                }
                else
                {
                    //是否新订单类型--执行获取订单请求 Bidirectional 必须传

                    for (int i = 0; i < OrderBType.Count; i++)
                    {
                        // Unsplit branch: the same full window is sent once per BType. A failed
                        // query ends only the state loop for that BType.
                        request.BType = OrderBType[i];
                        //分割时间
                        TimeSpan tsUTC = tbq.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                        request.CreateTimeStart = (long)tsUTC.TotalSeconds;
                        tsUTC = tbz.ToUniversalTime() - new DateTime(1970, 1, 1);
                        request.CreateTimeEnd = (long)tsUTC.TotalSeconds;
                        string[] state = orderConditionEntity.State.Trim(';').Split(';');//循环订单状态
                        for (int j = 0; j < state.Length; j++)
                        {
                            if (state[j] != "0")//0 为读取所有订单
                            {
                                request.CombineStatus = new List<JALDATRO.Request.OrderSearchListRequest.OrderCombineStatus>()
                                        {
                                             new JALDATRO.Request.OrderSearchListRequest.OrderCombineStatus()
                                             {
                                                 order_status=state[j]
                                             }
                                        };
                            }
                            CallInterfaceByList(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (!message.IsOk)
                            {
                                isError = true;
                                break;
                            }
                        }
                    }
                }
                // Distinct order ids saved in this run, which Download reports as the total.
                _tatolCount = _Downorderlist.Count;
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
        /// 通过接口下载订单详情
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Renrafen.ToolBox.DbEntity.Sys_shop shopInfo = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            JALDATRO.Request.OrderSearchListRequest request = new JALDATRO.Request.OrderSearchListRequest();
            try
            {


                DateTime tbq = orderConditionEntity.StartTime;
                DateTime tbz = orderConditionEntity.EndTime;

                request.Page = 0;//第一次请求从第一页开始
                request.Size = 100;//一页100条数据
                request.OrderBy = "update_time";//排序字段
                #region 多线程
                _waits = new List<EventWaitHandle>();
                #endregion
                // The same 20000 threshold from GetOrderTotalResults decides the split, here into
                // 720-minute slices. A 24-hour window becomes two slices.
                if (_tatolCount >= 20000)
                {
                    Dictionary<DateTime, DateTime> dic = SplitTime(tbq, tbz, 720);
                    foreach (var item in dic)
                    {
                        TimeSpan utb = item.Key.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                        request.CreateTimeStart = (long)utb.TotalSeconds;
                        utb = item.Value.ToUniversalTime() - new DateTime(1970, 1, 1);
                        request.CreateTimeEnd = (long)utb.TotalSeconds;
                        for (int i = 0; i < OrderBType.Count; i++)
                        {
                            request.BType = OrderBType[i];
                            // message.IsOk ends up as set by the last query.
                            CallInterfaceByList(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    } //end foreach
                }
                else
                {
                    for (int i = 0; i < OrderBType.Count; i++)
                    {
                        request.BType = OrderBType[i];
                        //分割时间
                        TimeSpan tsUTC = tbq.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                        request.CreateTimeStart = (long)tsUTC.TotalSeconds;
                        tsUTC = tbz.ToUniversalTime() - new DateTime(1970, 1, 1);
                        request.CreateTimeEnd = (long)tsUTC.TotalSeconds;
                        CallInterfaceByList(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                // The reported total is the number of ids in _Downorderlist when this path ends.
                _tatolCount = _Downorderlist.Count;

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
        /// 设置订单列表请求参数
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void CallInterfaceByList(DownloadMessage message, JALDATRO.Request.OrderSearchListRequest request, int shopId, bool isCover)
        {
            // The request object is reused across slices, BTypes and states, so Page must go back
            // to 0 before each query.
            request.Page = 0;//第一次请求从第一页开始
            // Read by the SaveOrder workers started below.
            SaveShopId = shopId;
            IAsyncResult methodResult = null; GetOrderNumberListResponse method = null;
            JALDATRO.Response.OrderSearchListResponse response = null;//初始化返回参数
            JALDATRO.Response.OrderSearchListResponse result = null;
            // Up to three attempts, 100 ms apart, while the body holds the
            // invalid-parameter-format message. Any other body ends the loop on the first try. A
            // null response throws on Body, and the exception goes to the caller's catch.
            for (int i = 0; i < 3; i++)
            {
                result = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.OrderSearchList(request, shopId);
                if (result.Body != null && result.Body.ToString().Contains("参数格式非法，请检查"))
                {
                    //失败处理
                }
                else
                {
                    break;
                }
                Thread.Sleep(100);
            }

            // No response data means the query failed. The create-time split branch stops on this;
            // the update-time path carries on.
            if (result == null || result.Data == null)
            {
                message.IsOk = false;
                return;
            }
            else
            {
                message.IsOk = true;
            }
            int totalNum = Convert.ToInt32(result.Data.total);
            if (totalNum > 0)
            {
                int page = 0;
                // Example: a total of 101 with size 100 gives ceiling(1.01) = 2 pages, so one
                // asynchronous fetch is made for page 1.
                long pages = DataConvert.ToLong(Math.Ceiling((decimal)Convert.ToInt32(result.Data.total) / (decimal)Convert.ToInt32(request.Size)));//回去总条数 计算返回多少页
                while (page < pages)
                {
                    //异步请求接口
                    methodResult = null; method = null;
                    response = null;
                    // Ends paging when the next page did not arrive (null response or list) or
                    // when Stop cleared _stopThread.
                    if (result == null || result.Data == null || result.Data.ShopOrderList == null || !_stopThread)
                    {
                        break;
                    }
                    page += 1;
                    if (page < pages)
                    {
                        request.Page = page;
                        method = new GetOrderNumberListResponse(ReturnOrderSearchListResponse);
                        // Starts fetching the next page on a thread-pool thread before the current
                        // page is saved, so the network call and the save overlap.
                        methodResult = method.BeginInvoke(request, out response, shopId, null, null);
                    }
                    //保存订单
                    if (result.Data != null)
                    {


                        if (result.Data.ShopOrderList.Count > 0)
                        {
                            //gt 多线程保存 20190227
                            StartSave(result.Data.ShopOrderList);
                            message.TotalResults += DataConvert.ToInt(result.Data.ShopOrderList.Count);
                        }
                    }
                    if (methodResult != null && method != null)
                    {
                        // Waits for the next page's fetch. Its result, which may be null, is
                        // checked at the top of the next pass.
                        method.EndInvoke(out response, methodResult);
                        result = response;//上一批已经处理完成开始处理下一批

                    }
                }
            }
        }
        //请求订单列表 
        public void ReturnOrderSearchListResponse
        (JALDATRO.Request.OrderSearchListRequest request, out JALDATRO.Response.OrderSearchListResponse response, int shopId)
        {
            response = null;
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    response = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.OrderSearchList(request, shopId);
                    if (response.Body != null && response.Body.ToString().Contains("参数格式非法，请检查"))
                    {
                        //失败处理
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("拉取抖音订单列表第" + request.Page + "页数据失败!" + ex.Message);
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 抖音多线程保存订单 gt20184028
        /// </summary>
        /// <param name="orderList"></param>
        private void StartSave(IList<JALDATRO.Response.ShopOrderDetail> orderList)
        {
            #region 多线程

            // Replaced per page, so _waits holds only this page's events and Stop only reaches
            // this page's threads.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            #endregion

            int blockSize = orderList.Count / (Environment.ProcessorCount * 2 + 2);//gt修改线程数设置
            IList<IList<JALDATRO.Response.ShopOrderDetail>> blockList = GetBlockList(orderList, blockSize);
            for (int i = 0; i < blockList.Count; i++)
            {
                #region 多线程
                if (blockList[i].Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<JALDATRO.Response.ShopOrderDetail>> waitOrderList = new Dictionary<EventWaitHandle, IList<JALDATRO.Response.ShopOrderDetail>>();
                    ManualResetEvent wait = new ManualResetEvent(false);
                    _waits.Add(wait);
                    Thread myThread = new Thread(SaveOrder);
                    waitOrderList.Add(wait, blockList[i]);
                    myThread.IsBackground = true;
                    myThread.Start(waitOrderList);

                    if (!_threadList.ContainsKey(myThread.ManagedThreadId))
                    {
                        _threadList.Add(myThread.ManagedThreadId, myThread);
                    }
                }
                #endregion
            }
            if (_waits.Count > 0)
            {
                // Returns only after every block's worker has set its event.
                WaitAllThreadListClose(_waits);
            }


        }

        /// <summary>
        /// 保存过程
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Waits for a semaphore slot. An abort during the wait sets the events in the
                // catch, so StartSave does not block forever.
                semaphore.WaitOne();//开启信号量
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }

            foreach (KeyValuePair<EventWaitHandle, IList<JALDATRO.Response.ShopOrderDetail>> keyValue in (Dictionary<EventWaitHandle, IList<JALDATRO.Response.ShopOrderDetail>>)dicEwhorder)
            {
                string orderCode = string.Empty;
                try
                {
                    IList<JALDATRO.Response.ShopOrderDetail> dm = keyValue.Value;
                    IList<Bill_order> billorder = new List<Bill_order>();
                    foreach (JALDATRO.Response.ShopOrderDetail o in dm)
                    {
                        Bill_order bill = new Bill_order();

                        bill.Ordercode = o.order_id;
                        bill.Shopid = SaveShopId;
                        billorder.Add(bill);
                    }
                    // Bill entries for the whole block are sent before the sensitive data is
                    // filled in and before anything is saved.
                    new LogOrderQuery().antispamStartThread(billorder);

                    // Batch calls on the whole block run before the save loop, so each saved order
                    // already carries the filled fields.
                    _encryptAndDecryptDataDao.GetBatchSensitiveData(dm, SaveShopId, "name");
                    _encryptAndDecryptDataDao.GetBatchSensitiveData(dm, SaveShopId, "phone");
                    _encryptAndDecryptDataDao.GetBatchSensitiveData(dm, SaveShopId, "address");
                    foreach (JALDATRO.Response.ShopOrderDetail m in dm)
                    {
                        // After Stop, Abort throws here. The finally still releases the slot and
                        // sets the event.
                        if (_stopThread == false)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (m != null)
                        {
                            orderCode = m.order_id;
                            //检查记录重复性
                            #region 新增逻辑
                            #endregion
                            #region 修改逻辑
                            #endregion


                            var ohsq = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(SaveShopId);
                            List<JALDATRO.Response.ShopOrderDetail> list = new List<JALDATRO.Response.ShopOrderDetail>();
                            list.Add(m);//转成list
                            // One order per save call, so an exception stops the block at that
                            // order and the catch logs its id.
                            _downloadOfBRINERENDetailDao.SaveOrderDetail(list, ohsq, SortDt);

                            // The id is added and progress raised only once per distinct order_id
                            // in this run.
                            lock (_lockobj)
                            {
                                if (!_Downorderlist.ContainsKey(orderCode))
                                {
                                    _Downorderlist[orderCode] = orderCode;
                                    _currentNum++;
                                    FireProgressChanged(0, _currentNum, _currentNum, _currentNum, "已下载" + _currentNum.ToString() + "个订单");
                                }
                            }//lock
                        }
                    }//end foreach





                    //点击停止时foreach订阅时直接退出

                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("订单编号：" + orderCode);
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    semaphore.Release();
                    keyValue.Key.Set();
                    // Aborting in the finally ends the thread after its single dictionary entry.
                    Thread.CurrentThread.Abort();
                }
            }//end foreach
        }
        #region 方法
        /// <summary>
        /// Splits a list into consecutive blocks of blockSize items; sizes below 20 are raised to
        /// 20. If the size is at least the list's count, the list itself is returned as one block,
        /// and an empty list gives one empty block, which the callers skip. Example: 45 items with
        /// size 20 cut at indexes 19 and 39 and at the last index 44, giving blocks of 20, 20 and
        /// 5.
        /// </summary>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }

            IList<IList<T>> tempOderList = new List<IList<T>>();
            List<T> orderListTemp = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                orderListTemp.Add(list[i]);
                // The i > 0 and Count > 0 checks never change the result once blockSize is at
                // least 20. The modulo test alone cuts each full block.
                if ((i + 1) % blockSize == 0 && i > 0 && orderListTemp.Count > 0)
                {
                    tempOderList.Add(orderListTemp);
                    orderListTemp = new List<T>();
                }
                // The last item closes the trailing partial block. A full last block was already
                // added above and the fresh list is empty, so it is not added twice.
                if (i == list.Count - 1 && orderListTemp.Count > 0)
                {
                    tempOderList.Add(orderListTemp);
                }
            }
            return tempOderList;
        }
        /// <summary>
        /// 等待线程关闭
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dictWaits = new Dictionary<int, List<EventWaitHandle>>();
            // Example: 150 handles give j = 2 full groups (indexes 0–63 and 64–127) and k = 22
            // left over (128–149). The remainder is stored under key j + 1 = 3; the keys only
            // separate the groups, so the gap at 2 has no effect.
            if (waits.Count / 64 > 0)
            {
                int j = waits.Count / 64;
                int k = 0;
                for (int i = 0; i < j; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int item = 0;
                    for (int l = i * 64; l < (i + 1) * 64; l++)
                    {
                        list.Add(waits[l]);
                        item++;
                    }
                    dictWaits.Add(i, list);
                }
                // With exactly 64 or 128 handles the remainder is 0, so only the full groups are
                // waited on.
                if (waits.Count % 64 > 0)
                {
                    k = waits.Count - (j * 64);
                }
                if (k > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int item = 0;
                    for (int l = 0; l < k; l++)
                    {
                        list.Add(waits[j * 64 + l]);
                        item++;
                    }
                    dictWaits.Add(j + 1, list);
                }

                // Every group has to finish before this returns, so the order in which groups are
                // waited on does not matter.
                foreach (KeyValuePair<int, List<EventWaitHandle>> kp in dictWaits)
                {
                    if (kp.Value.Count > 0)
                    {
                        WaitHandle[] threadList = kp.Value.ToArray();
                        WaitHandle.WaitAll(threadList);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles fit in a single WaitAll call.
                WaitHandle[] threadList = waits.ToArray();
                WaitHandle.WaitAll(threadList);
            }
        }

        /// <summary>
        /// 停止线程
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                //获取已经实例化线程集合 20191013
                List<int> items = new List<int>(_threadList.Keys);
                //获取线程集合
                for (int i = 0; i < items.Count; i++)
                {
                    //判断线程是否已执行完成
                    if ((_threadList[items[i]].IsAlive) || (_threadList[items[i]] != null))
                    {
                        //关闭线程
                        _threadList[items[i]].Abort();
                    }
                }
            }
            catch
            {
                _stopThread = false;
            }
        }

        /// <summary>
        /// 得到订单总数
        /// </summary>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)//是否按单号下载
            {

                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {

                DownloadMessage message = GetOrderTotalResultsByCreateOrUpdate(orderConditionEntity);
                _tatolCount = Renrafen.CommonUtil.DataConvert.ToInt(message.TotalResults);
                return message;
            }
        }

        /// <summary>
        /// 读取订单总数 gt 
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            try
            {
                message.IsOk = false;
                if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
                {
                    message.IsOk = true;
                    //如果包含分号则采用分号切割
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] orderCodeArray = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        message.TotalResults = orderCodeArray.Length;
                    }
                    else
                    {
                        message.TotalResults = 1;
                    }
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
        /// 直接接口获取
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreateOrUpdate(OrderConditionEntity orderConditionEntity)////orderType 0订单详情 1分销订单
        {
            DownloadMessage message = new DownloadMessage();
            try
            {
                if (orderConditionEntity.OrderType == 1)//分销订单
                {
                    JALDATRO.Request.IOP.IopSellerOrderlistRequest request = new JALDATRO.Request.IOP.IopSellerOrderlistRequest();
                    request.page = 0;//第一次请求从第一页开始
                    // Size 1 keeps each response small, since only data.total is read.
                    request.size = 1;//一页1条数据 拉取总条数用得着查询数据
                    DateTime dateFrom = orderConditionEntity.StartTime;
                    DateTime dateEnd = orderConditionEntity.EndTime;
                    // Uses the same 30-minute slicing as SaveDistrOrderByCondition, so the counted
                    // slices match the slices downloaded.
                    foreach (var item in SplitTime(dateFrom, dateEnd, 30))
                    {

                        var dateStart = item.Key;//拆分时间段
                        var dateColse = item.Value;

                        TimeSpan dd = dateStart.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                        TimeSpan dd2 = dateColse.ToUniversalTime() - new DateTime(1970, 1, 1);//转utc
                        request.start_update_time = (long)dd.TotalSeconds;
                        request.end_update_time = (long)dd2.TotalSeconds;
                        string[] state = orderConditionEntity.State.Trim(';').Split(';');//循环订单状态
                        for (int i = 0; i < state.Length; i++)
                        {
                            request.distr_status = DataConvert.ToInt(state[i]);
                            var result = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.IopSellerOrderlist(request, orderConditionEntity.ShopId);
                            if (result == null)
                            {
                                message.IsOk = false;
                                message.TotalResults = message.TotalResults;
                                message.ErrorMessage = "IopSellerOrderlistResponse请求失败";
                                Renrafen.CommonUtil.Log.WriteLog("IopSellerOrderlistResponse请求失败");
                                // A null response is logged and skipped. The count continues with
                                // the next state, so the total excludes that slice.
                                continue;
                            }
                            else if (result.data.total > 0)
                            {
                                message.IsOk = true;
                                message.TotalResults += Convert.ToInt32(result.data.total); continue;
                            }
                            else { message.TotalResults = message.TotalResults; }
                        }
                    }

                }
                else
                {
                    JALDATRO.Request.OrderSearchListRequest request2 = new JALDATRO.Request.OrderSearchListRequest();
                    //按照创建时间读取
                    DateTime da = orderConditionEntity.StartTime;
                    DateTime db = orderConditionEntity.EndTime;
                    request2.Page = 0;//第一次请求从第一页开始
                    request2.Size = 1;//一页1条数据 拉取总条数用得着查询数据
                    TimeSpan dtb;
                    dtb = default(TimeSpan);
                    dtb = da.ToUniversalTime() - new DateTime(1970, 1, 1);
                    request2.CreateTimeStart = (long)dtb.TotalSeconds;
                    dtb = db.ToUniversalTime() - new DateTime(1970, 1, 1);
                    request2.CreateTimeEnd = (long)dtb.TotalSeconds;
                    // One count query per BType over the full, unsplit window. With 20 BTypes and
                    // two states in create mode, that makes 40 calls.
                    for (int i = 0; i < OrderBType.Count; i++)
                    {
                        request2.BType = OrderBType[i];
                        if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.WithCreateTime.ToString())//订单下载方式 1 按照创建时间下载， 2 按照订单更新时间下载
                        {

                            request2.OrderBy = "create_time";
                            string[] state = orderConditionEntity.State.Trim(';').Split(';');//循环订单状态
                            for (int j = 0; j < state.Length; j++)
                            {
                                // State "0" sets no status filter, as in SaveOrderDetailByCreate.
                                if (state[j] != "0")//0 为读取所有订单
                                {
                                    request2.CombineStatus = new List<JALDATRO.Request.OrderSearchListRequest.OrderCombineStatus>()
                                        {
                                             new JALDATRO.Request.OrderSearchListRequest.OrderCombineStatus()
                                             {
                                                 order_status=state[j]
                                             }
                                        };
                                }
                                GetMessage(message, request2, orderConditionEntity.ShopId);
                            }
                        }
                        else
                        {
                            request2.OrderBy = "update_time";
                            // Update mode sends a single query per BType and applies no state
                            // filter.
                            GetMessage(message, request2, orderConditionEntity.ShopId);
                        }

                    }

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
        /// 获取查询记录总条数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        private void GetMessage(DownloadMessage message, JALDATRO.Request.OrderSearchListRequest request, int shopId)
        {
            var result = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.OrderSearchList(request, shopId);
            if (result == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("OrderSearchListResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderSearchListResponse请求失败";
                return;
            }
            else if (Convert.ToInt32(result.Data.total) > 0)//总记录数 如果大于零就开始请求接口
            {

                message.IsOk = true;
                message.TotalResults += Convert.ToInt32(result.Data.total);
            }
            else { message.TotalResults = message.TotalResults; }
        }

        /// <summary>
        /// 通知下载进度
        /// </summary>
        private void FireProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// 通知下载结束
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        /// <summary>
        /// 分割时间段
        /// </summary>
        /// <param name="S"></param>
        /// <param name="E"></param>
        /// <param name="MinutesInterval"></param>
        /// <returns></returns>
        static Dictionary<DateTime, DateTime> SplitTime(DateTime S, DateTime E, int MinutesInterval)
        {
            Dictionary<DateTime, DateTime> _dic = new Dictionary<DateTime, DateTime>();
            if ((E - S).TotalMinutes <= MinutesInterval)
            {
                _dic.Add(S, E);
                return _dic;
            }
            bool fo = true;
            bool first = true;
            while (fo)
            {
                if (!first)
                {
                    S = S.AddMilliseconds(1);
                }
                first = false;
                if ((E - S).TotalMinutes <= MinutesInterval)
                {
                    _dic.Add(S, E);
                    break;
                }
                // Copies S field by field before moving it forward. The copy keeps S's Kind, which
                // affects the later ToUniversalTime conversion.
                var S2 = new DateTime(S.Year, S.Month, S.Day, S.Hour, S.Minute, S.Second, S.Millisecond);
                S = S.AddMinutes(MinutesInterval);
                var E2 = new DateTime(S.Year, S.Month, S.Day, S.Hour, S.Minute, S.Second, S.Millisecond);
                _dic.Add(S2, E2);
            }
            return _dic;
        }
        #endregion 方法
        /// <summary>
        /// Signature used with BeginInvoke and EndInvoke so the next page of distribution orders
        /// can be fetched while the current page is saved. Asynchronous delegate invocation works
        /// on .NET Framework.
        /// </summary>
        private delegate void GetDistrOrderListResponse(JALDATRO.Request.IOP.IopSellerOrderlistRequest request, out JALDATRO.Response.IOP.IopSellerOrderlistResponse response, int shopId);
        /// <summary>
        /// Same role as the delegate above, for pages of the normal order list fetched by
        /// ReturnOrderSearchListResponse.
        /// </summary>
        private delegate void GetOrderNumberListResponse(JALDATRO.Request.OrderSearchListRequest request, out JALDATRO.Response.OrderSearchListResponse response, int shopId);

    }
}
