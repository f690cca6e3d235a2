/*
 * Downloads orders for one shop from the WM order API and saves them through
 * IDownloadOfWMDetailDao, either from a list of order codes or from a create-time or update-time
 * range. GetOrderTotalResults is meant to run before Download: it counts the orders the range will
 * yield after the source and supplier-delivery filter, and stores that count in the static
 * _tatolCount, which Download reports when every save succeeds. For a range, SaveOrderDetail pages
 * through the API, and StartSave splits each page over up to five background threads running
 * SaveOrder. Each thread is gated by a semaphore and sets a ManualResetEvent, and
 * WaitAllThreadListClose waits on those events. Download resets the per-run state (counters,
 * failure flag, stop flag, thread and handle lists), Stop aborts the registered threads, and
 * progress and completion go out through the ProgressChanged and DownloadEnded events.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.DbEntity.Enum;
using jalrero.WMOrderPrint.DbEntity.ViewEntity;
using jalrero.WMOrderPrint.IDao;
using jalrero.WMOrderPrint.IService;
using TaltaRen.Request.Order;
using TaltaRen.Response.Order;
using TaltaRen.Domain.Order;

namespace jalrero.WMOrderPrint.Service
{
    /// <summary>
    /// WMOrderDetailService
    /// </summary>
    public class DownloadOfWMOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Shop of the current run. Download sets it, and the SaveOrder worker threads read it when
        /// saving.
        /// </summary>
        Sys_shop _sysShop;
        /// <summary>
        /// Overwrite flag copied from IsCoverProperty in Download and passed to SaveOrderDetail by
        /// the worker threads.
        /// </summary>
        bool _isCover;
        /// <summary>
        /// Set in both Download and GetOrderTotalResults. When true, an order whose source does not
        /// contain "旺铺" is still kept if Is_Supplier_Delivery converts to true.
        /// </summary>
        bool _isDaownAgentOrder;//是否下载分销商订单
        DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Only incremented under _lockobj in SaveOrder. If any save fails, Download reports this
        /// count instead of _tatolCount.
        /// </summary>
        int _currentNum = 0;//当前线程下载订单的个数
        bool _saveFailed;//Set when any order of the current run could not be saved
        /// <summary>
        /// 当前的订单总数
        /// </summary>
        static int _tatolCount = 0;
        /// <summary>
        /// 底层线程锁对象
        /// </summary>
        static readonly object _lockobj = new object();
        /// <summary>
        /// 底层订单的线程池，根据订单号下载订单的时候使用
        /// </summary>
        static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// 是否继续执行线程
        /// </summary>
        private bool _stopThread = true;
        /// <summary>
        /// 要下载的订单号列表
        /// </summary>
        static IList<string> _orderCodeList;
        /// <summary>
        /// 专门用来储存对于线程的等待信号的，循环到所有线程都执行完毕，执行等待信号
        /// </summary>
        List<EventWaitHandle> _waits;
        /// <summary>
        /// DAO that writes each order. It is called from the calling thread in the by-code path and
        /// from worker threads in the range paths.
        /// </summary>
        IDownloadOfWMDetailDao _downloadOfWMDetailDao;
        /// <summary>
        /// Caps how many SaveOrder threads save at the same time. It starts with 5 permits, and
        /// Download may replace it with a larger semaphore before any thread of the run starts.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// 构造函数
        /// </summary>
        public DownloadOfWMOrderDetailService(IDownloadOfWMDetailDao DownloadOfWMOrderDetailDao)
        {
            _downloadOfWMDetailDao = DownloadOfWMOrderDetailDao;
            RegisterDao(_downloadOfWMDetailDao);
        }

        public string ToolCode
        {
            get;
            set;
        }

        #region IWMOrderDetailService 成员

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Example: 4 processors give 4 * 2 + 2 = 10 permits, so the semaphore is replaced. 1
            // processor gives 4, which is not above 5, so the current semaphore stays.
            int exeCount = System.Environment.ProcessorCount * 2 + 2;
            if (exeCount > 5)
            {
                semaphore = new Semaphore(exeCount, exeCount);
            }
            // Clears state left by a previous run. Because _threadList is static, the new
            // dictionary also drops the previous run's threads from what Stop can abort.
            _currentNum = 0;
            _saveFailed = false;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // _sysShop and _isCover are kept in fields because the worker threads started by
            // StartSave receive nothing but their event and order slice.
            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shopInfo;
            _isCover = orderConditionEntity.IsCoverProperty;
            _isDaownAgentOrder = orderConditionEntity.Is_Supplier_Delivery;
            // The by-code path saves synchronously and starts no threads, so it skips the wait and
            // keeps the TotalResults set by SaveOrderDetailByCode.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.create.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }
                // Worker threads set their events only in SaveOrder's finally block, so this wait
                // must come before _saveFailed and _currentNum are read. In the update path
                // SaveOrderDetailByUpdate has already waited, and WaitAll returns at once because
                // a ManualResetEvent stays signaled.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
                // When every save succeeds, the range total reported is the filtered count computed
                // earlier by GetOrderTotalResults, not the number saved here. GetOrderTotalResults must
                // therefore run first, or the total stays at its previous value.
                _message.TotalResults = _tatolCount;
                // On any failed save the run is reported as failed, and the count becomes the
                // number actually saved. For example, if 3 of 50 saves threw, 47 is reported.
                if (_saveFailed)
                {
                    _message.IsOk = false;
                    _message.TotalResults = _currentNum;
                }
            }
            // DownloadEnded gets the success count only for an OK run and 0 and 0 otherwise. The
            // failure count is 0 in both cases.
            if (_message.IsOk)
            {
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }
            return _message;
        }
        /// <summary>
        /// 等到线程结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so the handles are grouped into
            // chunks of 64 and each chunk is waited on in turn.
            Dictionary<int, List<EventWaitHandle>> waitList = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)//线程个数大于64
            {
                // Example: 130 handles give modelCount 2, so chunks cover indices 0 to 63 and 64
                // to 127. ohterCount is then 2, and indices 128 and 129 form the last chunk.
                int modelCount = waits.Count / 64;
                int ohterCount = 0;
                for (int i = 0; i < modelCount; i++)
                {
                    List<EventWaitHandle> info = new List<EventWaitHandle>();
                    int num = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        info.Add(waits[j]);
                        num++;
                    }
                    waitList.Add(i, info);
                }
                if (waits.Count % 64 > 0)
                {
                    ohterCount = waits.Count - modelCount * 64;
                }

                if (ohterCount > 0)
                {
                    List<EventWaitHandle> info = new List<EventWaitHandle>();
                    int num = 0;
                    for (int j = 0; j < ohterCount; j++)
                    {
                        info.Add(waits[modelCount * 64 + j]);
                        num++;
                    }
                    waitList.Add(modelCount + 1, info);
                }
                // The chunks are waited on one after another, so the method returns only when
                // every handle in every chunk is set.
                foreach (var item in waitList)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles fit in one WaitAll call. Callers reach this method only
                // with at least one handle.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 根据订单单号来下载订单信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // The failed codes gathered here are written to the user config key WMFailCode after
            // the attempt, replacing the previous list, even when an exception ends the loop
            // early. An empty string is written when every code saved.
            string failOrderCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int num = 0;
            int parseFalseNum = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    //微盟网店订单编号规则YDS1501290006[-3]
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)//说明订单编号的个数在2个及2个以上
                    {
                        string str = orderConditionEntity.OrderCodes.Trim(';');
                        string[] orderCodes = str.Split(';');
                        for (int i = 0; i < orderCodes.Length; i++)
                        {
                            // Each code here has only CR LF pairs removed. The single-code branch
                            // also trims spaces and stray CR or LF characters.
                            bool isSave = SaveOrderDetailByCode(orderCodes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (isSave)
                            {
                                num++;
                            }
                            else
                            {
                                parseFalseNum++;
                                failOrderCode += orderCodes[i].Replace("\r\n", "") + ";";
                            }
                            // Progress reports attempts (i + 1) against successes (num). With
                            // codes A, B and C where B fails, the last event is (3, 2).
                            FireProgressChanged(i + 1, num, "已下载" + (i + 1) + "个订单。");
                        }
                        // TotalResults counts only the orders that were saved.
                        message.TotalResults = num;
                    }
                    else//说明订单号的个数只有一个
                    {
                        bool isSave = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (isSave)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            failOrderCode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    // IsOk is true even if some or all codes failed to save. Failures show only in
                    // TotalResults and the stored fail list.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    // An exception here marks the run failed and leaves TotalResults at its
                    // default.
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "WMFailCode", "WMCode", failOrderCode);
            }
            return message;
        }
        /// <summary>
        /// 接收单个订单编号，然后再根据订单编号去执行下载
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Returns true only when the API answered with ErrCode "0", the order passed the
            // source filter and SaveOrderDetail returned without throwing. Every other outcome
            // returns false, and only exceptions are logged.
            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(shopId);
            //↓↓根据订单单号来下载微盟的网店订单↓↓//
            //微盟网店订单编号规则YDS1501290006[-3]
            TaltaRen.Request.Order.OrderFullInfoGetHighlyRequest wMRequest = new TaltaRen.Request.Order.OrderFullInfoGetHighlyRequest();
            wMRequest.Order_No = code;
            wMRequest.Need_Distribution_Info = false;
            try
            {
                var wmFullOrderDetail = ToolServer.WM.Order.OrderFullInfoGetHighly(wMRequest, shopId);
                if (wmFullOrderDetail == null)
                {
                    return false;
                }
                if (wmFullOrderDetail.Response != null && wmFullOrderDetail.status != null && wmFullOrderDetail.status.ErrCode == "0")
                {
                    TaltaRen.Domain.Order.OrderFullInfoList wmOrderList = wmFullOrderDetail.Response;
                    if (wmOrderList == null)
                    {
                        return false;
                    }
                    // Same filter as SaveOrder and GetMessage: an order whose source contains "旺铺"
                    // is kept, and any other order only when agent orders are wanted and
                    // Is_Supplier_Delivery converts to true. A filtered order counts as a failure
                    // and goes into the fail list.
                    if (!wmOrderList.Order_Source.ToLower().Contains("旺铺"))
                    {
                        if (!_isDaownAgentOrder || Renrafen.CommonUtil.DataConvert.ToBoolean(wmOrderList.Is_Supplier_Delivery) == false)
                        {
                            return false;
                        }
                    }

                    // Runs on the calling thread, outside the semaphore and the worker threads
                    // used by the range paths.
                    _downloadOfWMDetailDao.SaveOrderDetail(wmOrderList, shopInfo, isCover);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
            //↑↑根据订单单号来下载微盟的网店订单↑↑//
            return true;
        }

        /// <summary>
        /// 按迪生成时间来下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            //↓↓微盟网店↓↓//
            TaltaRen.Request.Order.OrderFullInfoGetPagingRequest wMRequest = new TaltaRen.Request.Order.OrderFullInfoGetPagingRequest();
            // Pages of 50 orders. SaveOrderDetail uses this PageSize to work out the page count.
            wMRequest.PageSize = 50;
            wMRequest.Page = 1;
            try
            {
                DateTime sysTime = ToolServer.Taobao.TaobaoTime;
                DateTime beginTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                // The times pass through a "yyyy-MM-dd HH:mm:ss" string and back, so the values
                // sent carry whole seconds only.
                wMRequest.CtimeStart = DataConvert.ToDateTime(beginTime.ToString("yyyy-MM-dd HH:mm:ss"));
                wMRequest.CtimEnd = DataConvert.ToDateTime(endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                wMRequest.Pay_Status = orderConditionEntity.Pay_Status;
                wMRequest.Order_Status = orderConditionEntity.Order_Status;
                // Source is left empty here. The source filter is applied to each order in
                // SaveOrder instead.
                wMRequest.Order_Source = "";
                wMRequest.Delivery_Status = orderConditionEntity.Delivery_Status;
                // SaveOrderDetail only starts the worker threads and returns before they finish.
                // The returned message therefore says nothing about save failures, which Download
                // checks after waiting.
                SaveOrderDetail(message, wMRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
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
        /// 保存订单
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        private void SaveOrderDetail(DownloadMessage message, TaltaRen.Request.Order.OrderFullInfoGetPagingRequest request, int shopId, bool isCover)
        {
            // The first request, for page 1, is used only for TotalNum. The loop then requests
            // every page from 1, so page 1 is fetched twice.
            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(shopId);
            IList<OrderListInfo> newOrderList = new List<OrderListInfo>();
            TaltaRen.Response.Order.OrderFullInfoGetPagingResponse orderListResponse = ToolServer.WM.Order.OrderFullInfoGet(request, shopId);
            // A null response fails the run. A response without a body counts as success with
            // nothing to save.
            if (orderListResponse == null)
            {
                message.IsOk = false;
                return;
            }
            if (orderListResponse.Response == null)
            {
                newOrderList = new List<OrderListInfo>();
                message.IsOk = true;
                return;
            }
            else//说明还有下载的订单
            {
                if (orderListResponse.Response.TotalNum > 0)
                {
                    message.IsOk = true;
                    int count = DataConvert.ToInt(orderListResponse.Response.TotalNum);
                    // Example: TotalNum 120 with PageSize 50 gives ceiling(2.4) = 3 pages,
                    // requested as pages 1, 2 and 3.
                    long pageCount = DataConvert.ToLong(Math.Ceiling(count / (decimal)request.PageSize));

                    for (int i = 1; i <= pageCount; i++)
                    {
                        int itemNum = 0;//当前页获取的最近订单个数
                        int existedOrderNum = 0;//当前页已经下载的最近订单个数
                        request.Page = i;
                        orderListResponse = ToolServer.WM.Order.OrderFullInfoGet(request, shopId);
                        // A null page ends the loop and sets TotalResults to 0. Threads already
                        // started for earlier pages keep running, and the caller still waits on
                        // their events.
                        if (orderListResponse == null)
                        {
                            Log.WriteLog("微盟orderListResponse请求失败");
                            message.IsOk = false;
                            message.TotalResults = 0;
                            message.ErrorMessage = "微盟orderListResponse请求失败";
                            return;
                        }
                        else
                        {
                            if (orderListResponse.Response != null && orderListResponse.Response.InfoList != null)
                            {
                                itemNum = orderListResponse.Response.InfoList.Count;
                                // Hands the page to worker threads and returns without waiting.
                                // The TotalResults built here counts fetched orders before the
                                // source filter, and Download replaces it with _tatolCount or
                                // _currentNum.
                                StartSave(orderListResponse.Response.InfoList);
                                message.TotalResults += DataConvert.ToInt(itemNum) - existedOrderNum;
                            }
                            else
                            {
                                // A page without a list is logged and skipped, and the run stays
                                // OK.
                                Log.WriteLog("获取订单列表第" + i + "页出错");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 启动线程保存数据
        /// </summary>
        /// <param name="orderList"></param>
        private void StartSave(IList<OrderFullInfoList> orderList)
        {
            // A null or empty page starts no thread.
            if (orderList != null && orderList.Count > 0)
            {

                IList<OrderFullInfoList> orderList1 = new List<OrderFullInfoList>();
                IList<OrderFullInfoList> orderList2 = new List<OrderFullInfoList>();
                IList<OrderFullInfoList> orderList3 = new List<OrderFullInfoList>();
                IList<OrderFullInfoList> orderList4 = new List<OrderFullInfoList>();
                IList<OrderFullInfoList> orderList5 = new List<OrderFullInfoList>();
                // A page of more than 20 orders is dealt round-robin by index into five slices,
                // one thread each. For example, 50 orders put indices 0, 5, 10 and so on in the
                // first slice, ten orders per slice. A page of 20 or fewer goes to one thread as a
                // whole.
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
                    // The single thread gets the page list reference itself.
                    orderList1 = orderList;
                }
                if (orderList1 != null && orderList1.Count > 0)
                {
                    // Each thread receives a one-entry dictionary that pairs its event with its
                    // slice. SaveOrder sets the event when it ends, which lets
                    // WaitAllThreadListClose return.
                    Dictionary<EventWaitHandle, IList<OrderFullInfoList>> info1 =
                        new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                    ManualResetEvent ewh1 = new ManualResetEvent(false);
                    // The event is added to _waits before the thread starts, so the caller's wait
                    // always includes it.
                    _waits.Add(ewh1);
                    Thread thread1 = new Thread(SaveOrder);
                    thread1.IsBackground = true;
                    info1.Add(ewh1, orderList1);
                    thread1.Start(info1);
                    // Threads are keyed by ManagedThreadId so that Stop can abort them. The
                    // ContainsKey check keeps Dictionary.Add from throwing if an id comes up again
                    // after a thread has ended.
                    if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                    {
                        _threadList.Add(thread1.ManagedThreadId, thread1);
                    }
                }
                // Same steps as the first slice: its own event, its own background thread, and
                // registration for Stop.
                if (orderList2 != null && orderList2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderFullInfoList>> info2 =
                        new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                    ManualResetEvent ewh2 = new ManualResetEvent(false);
                    _waits.Add(ewh2);
                    Thread thread2 = new Thread(SaveOrder);
                    thread2.IsBackground = true;
                    info2.Add(ewh2, orderList2);
                    thread2.Start(info2);
                    if (!_threadList.ContainsKey(thread2.ManagedThreadId))
                    {
                        _threadList.Add(thread2.ManagedThreadId, thread2);
                    }
                }
                if (orderList3 != null && orderList3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderFullInfoList>> info3 =
                        new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                    ManualResetEvent ewh3 = new ManualResetEvent(false);
                    _waits.Add(ewh3);
                    Thread thread3 = new Thread(SaveOrder);
                    thread3.IsBackground = true;
                    info3.Add(ewh3, orderList3);
                    thread3.Start(info3);
                    if (!_threadList.ContainsKey(thread3.ManagedThreadId))
                    {
                        _threadList.Add(thread3.ManagedThreadId, thread3);
                    }
                }
                if (orderList4 != null && orderList4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderFullInfoList>> info4 =
                        new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                    ManualResetEvent ewh4 = new ManualResetEvent(false);
                    _waits.Add(ewh4);
                    Thread thread4 = new Thread(SaveOrder);
                    thread4.IsBackground = true;
                    info4.Add(ewh4, orderList4);
                    thread4.Start(info4);
                    if (!_threadList.ContainsKey(thread4.ManagedThreadId))
                    {
                        _threadList.Add(thread4.ManagedThreadId, thread4);
                    }
                }
                // Fifth slice, used only when the page had more than 20 orders and at least five
                // of them.
                if (orderList5 != null && orderList5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OrderFullInfoList>> info5 =
                        new Dictionary<EventWaitHandle, IList<OrderFullInfoList>>();
                    ManualResetEvent ewh5 = new ManualResetEvent(false);
                    _waits.Add(ewh5);
                    Thread thread5 = new Thread(SaveOrder);
                    thread5.IsBackground = true;
                    info5.Add(ewh5, orderList5);
                    thread5.Start(info5);
                    if (!_threadList.ContainsKey(thread5.ManagedThreadId))
                    {
                        _threadList.Add(thread5.ManagedThreadId, thread5);
                    }
                }
            }
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks until a semaphore permit is free, so no more slices save at once than the
                // semaphore allows.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting for a permit, its event is set so that
                // the caller's WaitAll is not left waiting on a slice that never ran.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The cast matches what StartSave passes. The dictionary holds one entry, so the loop
            // body runs once.
            Dictionary<EventWaitHandle, IList<OrderFullInfoList>> dicwhorder = (Dictionary<EventWaitHandle, IList<OrderFullInfoList>>)dicEwhorder;
            foreach (var item in dicwhorder)
            {
                IList<OrderFullInfoList> orderList = item.Value;
                try
                {
                    foreach (var info in orderList)
                    {
                        // _stopThread becomes false when Stop is called. The remaining threads
                        // then abort themselves at the next order.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (info != null)
                        {
                            // Keeps an order whose source contains "旺铺" (a null source counts as
                            // empty), or, when agent orders were requested, one whose
                            // Is_Supplier_Delivery is true. Other orders are skipped and not
                            // counted as failures.
                            if ((info.Order_Source ?? "").ToLower().Contains("旺铺") || _isDaownAgentOrder && Renrafen.CommonUtil.DataConvert.ToBoolean(info.Is_Supplier_Delivery))
                            {
                                try
                                {
                                    _downloadOfWMDetailDao.SaveOrderDetail(info, _sysShop, _isCover);
                                }
                                catch (Exception ex)
                                {
                                    // A failed save marks the whole run failed but does not stop
                                    // the slice. The loop continues with the next order.
                                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                                    _saveFailed = true;
                                    continue;
                                }
                                // The lock keeps the shared counter and the progress event in step
                                // across threads. ProgressChanged handlers therefore run on worker
                                // threads, one at a time.
                                lock (_lockobj)
                                {
                                    _currentNum++;
                                    FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                                }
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
                    // Runs even after an exception. The permit is returned and the event set
                    // before the thread ends itself, so any caller waiting on the event is
                    // released.
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// 停止线程
        /// </summary>
        public void Stop()
        {
            // Each worker checks this flag before each order. Download resets it to true, so Stop
            // affects only the current run.
            _stopThread = false;
            try
            {
                // Every thread registered in the current run's _threadList gets an Abort call,
                // including threads that have already finished. Any exception is swallowed, and
                // the flag stays false.
                var list = new List<int>(_threadList.Keys);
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

        /// <summary>
        /// 根据订单修改时间下载订单
        /// </summary>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            //↓↓微盟网店↓↓//
            TaltaRen.Request.Order.OrderFullInfoGetPagingRequest wMRequest = new TaltaRen.Request.Order.OrderFullInfoGetPagingRequest();
            // Same paging as the create-time path, but filtered by update time, with the range end
            // sent as given.
            wMRequest.PageSize = 50;
            wMRequest.Page = 1;
            try
            {
                DateTime beginTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                // sysTime is the range end. It is both the upper bound sent and the value stored
                // afterwards as the last update time.
                DateTime sysTime = endTime;
                wMRequest.UptimeStart = beginTime;
                wMRequest.UptimeEnd = sysTime;
                wMRequest.Order_Status = orderConditionEntity.Order_Status;
                wMRequest.Pay_Status = orderConditionEntity.Pay_Status;
                wMRequest.Order_Source = "";
                wMRequest.Delivery_Status = orderConditionEntity.Delivery_Status;
                SaveOrderDetail(message, wMRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                // This path waits for its own threads because the stored time below depends on
                // whether the saves failed.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
                // After the update-time range has been fully saved without a failure, its end
                // time is stored per shop as the last update download time.
                if (message.IsOk && !_saveFailed)
                {
                    // A failed request or save leaves the previously stored value unchanged.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), sysTime.ToString("yyyy-MM-dd HH:mm:ss"));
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
        /// 获取做当前搜索条件的下订单结果集总个数
        /// </summary>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            if (_orderCodeList == null)
            {
                _orderCodeList = new List<string>();
            }
            else
            {
                _orderCodeList.Clear();
            }
            // GetMessage filters with this flag, so it must be set before counting. Download sets
            // it again from the same condition.
            _isDaownAgentOrder = orderConditionEntity.Is_Supplier_Delivery;
            // The by-code branch leaves _tatolCount at 0. Download reports _tatolCount only for
            // range runs.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.create.ToString())
                {
                    var message = GetOrderTotalResultsByCreate(orderConditionEntity);
                    // Kept in a static field for Download to report, so the count is shared by
                    // every instance of this service.
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
                else
                {
                    var message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
            }
        }
        /// <summary>
        /// 根据订单号获取总记录数
        /// </summary>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Counts codes only, without calling the API. IsOk is true even when OrderCodes is
            // empty, and TotalResults then keeps its default.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                //微盟网店订单编号规则YDS1501290006[-3]
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)//说明订单编号的个数在2个及2个以上
                {
                    string str = orderConditionEntity.OrderCodes.Trim(';');
                    string[] orderCodes = str.Split(';');
                    // Example: "A;B;C;" trims to "A;B;C" and gives 3. "A;;B" also gives 3, because
                    // the empty middle entry is counted.
                    message.TotalResults = orderCodes.Length;
                }
                else//说明订单号的个数只有一个
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }
        /// <summary>
        /// 根据订单创建时间获取总记录数
        /// </summary>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Uses the same request fields as SaveOrderDetailByCreate, so the count covers the
            // orders that download will fetch.
            DownloadMessage message = new DownloadMessage();
            TaltaRen.Request.Order.OrderFullInfoGetPagingRequest wMRequest = new TaltaRen.Request.Order.OrderFullInfoGetPagingRequest();
            try
            {
                DateTime sysTime = ToolServer.Taobao.TaobaoTime;
                DateTime beginTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                wMRequest.CtimeStart = DataConvert.ToDateTime(beginTime.ToString("yyyy-MM-dd HH:mm:ss"));
                wMRequest.CtimEnd = DataConvert.ToDateTime(endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                wMRequest.Page = 1;
                wMRequest.PageSize = 50;
                wMRequest.Order_Status = orderConditionEntity.Order_Status;
                wMRequest.Pay_Status = orderConditionEntity.Pay_Status;
                wMRequest.Order_Source = "";
                wMRequest.Delivery_Status = orderConditionEntity.Delivery_Status;
                GetMessage(message, wMRequest, orderConditionEntity.ShopId);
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
        /// 截获message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        private void GetMessage(DownloadMessage message, TaltaRen.Request.Order.OrderFullInfoGetPagingRequest request, int shopId)
        {
            // Counts the orders on each page that the source filter excludes and adds the rest. A
            // page of 50 with 8 excluded adds 42.
            int existedOrderNum = 0;
            //微盟网店
            TaltaRen.Response.Order.OrderFullInfoGetPagingResponse orderListResponse = ToolServer.WM.Order.OrderFullInfoGet(request, shopId);
            // On a null response the run is marked failed, but the total from pages already
            // counted is kept.
            if (orderListResponse == null)
            {
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            // A missing body, a non-zero ErrCode or an empty page ends the count as OK with the
            // total so far.
            if (orderListResponse.Response != null && orderListResponse.Response.InfoList != null && orderListResponse.status.ErrCode == "0" && orderListResponse.Response.InfoList.Count > 0)
            {
                foreach (var item in orderListResponse.Response.InfoList)
                {
                    if (!item.Order_Source.ToLower().Contains("旺铺"))
                    {
                        if (!_isDaownAgentOrder || Renrafen.CommonUtil.DataConvert.ToBoolean(item.Is_Supplier_Delivery) == false)
                        {
                            existedOrderNum += 1;
                        }
                    }
                }
                message.IsOk = true;
                message.TotalResults += DataConvert.ToInt(orderListResponse.Response.InfoList.Count - existedOrderNum);
                // Recurses one page at a time until Page reaches Page_Count. The shared request
                // object is changed, so Page ends at the last page fetched.
                if (request.Page < orderListResponse.Response.Page_Count)
                {
                    request.Page += 1;
                    GetMessage(message, request, shopId);
                }
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
            }
        }
        /// <summary>
        /// 根据订单修改时间获取总记录数
        /// </summary>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Mirrors the request built by SaveOrderDetailByUpdate, so the count matches what the
            // update download fetches.
            DownloadMessage message = new DownloadMessage();
            TaltaRen.Request.Order.OrderFullInfoGetPagingRequest wMRequest = new TaltaRen.Request.Order.OrderFullInfoGetPagingRequest();
            try
            {
                DateTime beginTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime sysTime = endTime;
                wMRequest.UptimeStart = beginTime;
                wMRequest.UptimeEnd = sysTime;
                wMRequest.PageSize = 50;
                wMRequest.Page = 1;
                wMRequest.Order_Source = "";
                wMRequest.Order_Status = orderConditionEntity.Order_Status;
                wMRequest.Pay_Status = orderConditionEntity.Pay_Status;
                wMRequest.Delivery_Status = orderConditionEntity.Delivery_Status;
                GetMessage(message, wMRequest, orderConditionEntity.ShopId);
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
        /// 订单下载进度
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// 订单下载已结束
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Raised from SaveOrder on worker threads and from the calling thread in the by-code path.
        /// With no handler attached it does nothing.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Raised once per Download call, after any waits have finished.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        /// <summary>
        /// 刷新淘宝授权
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            // Last refresh time for this shop, stored under the section "RefreshTaobaoSession".
            string lastRefreshTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            bool refresh;
            // TimeSpan.Days counts whole days, so Days > 1 means at least two full days have
            // passed. After 1 day and 23 hours there is no refresh, and after 2 days there is. An
            // empty stored value always triggers a refresh.
            if (string.IsNullOrEmpty(lastRefreshTime) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(lastRefreshTime)).Days > 1)
            {
                refresh = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (refresh == true)
                {
                    // The time is stored only after a successful refresh, so a failed attempt is
                    // tried again on the next call. The result is logged either way.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + refresh);
            }
        }
    }
}
