/*
 * Downloads orders for one shop through the ToolServer.JD order APIs and stores each order with
 * its products through the DAO layer. A caller normally runs GetOrderTotalResults first, which
 * counts the orders and loads the district-to-ship-company table that saving reads. Download then
 * either fetches listed order codes one by one on the calling thread, or walks the date range in
 * one-month chunks, pages through results 100 at a time and hands each page to up to five
 * background threads. Those threads share _sysShop, the semaphore, the _waits events and
 * _currentNum, and Download blocks on the events before raising DownloadEnded. Each order is built
 * by GetOrderDetail or SaveOrder, written by SaveOrderDetail, and queued by PushOrder for a
 * separate background sender; Stop clears the continue flag and aborts the recorded threads.
 */
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.Enum;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using KD.Api.Response;
using BeltaRel;
using BeltaRel.Domain.Order;
using BeltaRel.Domain.Ware;
using BeltaRel.Request.Order;
using BeltaRel.request.sku;
using BeltaRel.Request.Sku;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Order;
using BeltaRel.response.sku;
using BeltaRel.Response.Sku;
using BeltaRel.Response.Ware;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using jalrero.JdOrderPrint.Common;
namespace jalrero.JdOrderPrint.Service
{
    /// <summary>
    ///下载订单
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService, ICommonServiceBase, IServiceBase
    {
        #region Fields


        /// <summary>
        /// Result of the latest Download run; Download replaces it with a fresh instance at the
        /// start of every call and returns it at the end.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Lock object that serializes the _currentNum increment and the progress event raised from
        /// the worker threads, so two workers cannot report the same count.
        /// </summary>
        private readonly static object _lockobj = new object();
        private static readonly object _lock = new object();
        /// <summary>
        /// Static, so it is shared by every instance of the service. Keyed by ManagedThreadId;
        /// Download replaces it with an empty dictionary, StartSave adds each worker it starts, and
        /// Stop aborts whatever it holds.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Shop of the current Download, stored here because worker threads receive only the
        /// event-to-orders dictionary and read the shop from this field when calling
        /// GetOrderDetail.
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// Number of orders saved by the workers in the current run; reset to 0 by Download and
        /// raised under _lockobj for each order that GetOrderDetail returns from without throwing.
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// Static total set by GetOrderTotalResults from the counting calls; reset to 0 at the
        /// start of each count.
        /// </summary>
        private static int _tatolCount = 0;
        /// <summary>
        /// Created anew by every Download call; each worker thread takes one slot before saving and
        /// releases it in its finally block, which caps how many workers save at once.
        /// </summary>
        private Semaphore semaphore;//校验线程
        /// <summary>
        /// True means workers keep saving; Download sets it to true and Stop sets it to false,
        /// which each worker checks before every order.
        /// </summary>
        private bool _stopThread;//订单下载线程是否继续进行
        /// <summary>
        /// One ManualResetEvent per worker thread of the current run; a worker sets its event when
        /// it finishes, and Download waits on the whole list.
        /// </summary>
        private List<EventWaitHandle> _waits;//所有线程等待
        Dictionary<string, string> _dicItemIdAndPhoto = new Dictionary<string, string>();//记录商品与商品图片地址
        private bool _isContainProperty = true;//是否包含商品属性
        private bool _isGetMainPicture = true;//是否获取图片
        /// <summary>
        /// Rows pairing a district id (column tid) with a ship company id (column shipcompanyid).
        /// It stays an empty table until GetOrderTotalResults loads it, and while empty the
        /// Buyerimtype mapping in GetOrderDetail and SaveOrder is skipped.
        /// </summary>
        private DataTable _sortingDT = new DataTable();

        private IDownLoadOrderDetailDao _downLoadOrderDetailDao;
        private IOrdersPrintDao _ordersPrintDao;
        #endregion

        #region Constractions
        /// <summary>
        /// Both DAOs are injected: the order DAO reads, inserts and updates orders, and the print
        /// DAO supplies product short titles.
        /// </summary>
        public DownloadOfOrderDetailService(IDownLoadOrderDetailDao downLoadOrderDetailDao, IOrdersPrintDao OrdersPrintDao)
        {
            _downLoadOrderDetailDao = downLoadOrderDetailDao;
            _ordersPrintDao = OrdersPrintDao;
        }

        #endregion

        #region Methods
        #region 公共方法

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // Shops of the current system, each with its image, name and value.
            var listShop = ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId);
            // A leading entry with Value "0" is placed at index 0 so a selector can offer all
            // shops; callers that pass a shop id must treat 0 as that choice.
            listShop.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return listShop;
        }

        public Sys_shop GetShop(int shopId)
        {
            // Single shop by id; Download and GetOrderTotalResults use the same lookup and branch
            // on its Remark.
            return ToolServer.ShopData.GetShopById(shopId);
        }
        #endregion
        /// <summary>
        /// 根据筛选条件下载订单
        /// </summary>
        /// <param name="orderConditionEntity">筛选条件</param>
        /// <returns>返回下载结果</returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            //订单线程个数控制为CPU个数的2倍加2,最少为5
            int maxCount = Environment.ProcessorCount * 2 + 2;
            // The pool size is twice the processor count plus two, with a floor of 5: 4 processors
            // give 10 slots, 2 give 6, and 1 gives 4, which is raised to 5.
            if (maxCount > 5)
            {
                semaphore = new Semaphore(maxCount, maxCount);
            }
            else
            {
                semaphore = new Semaphore(5, 5);
            }

            // Per-run state is reset before any worker starts, so progress counts, the thread list
            // and the wait list all begin empty for this run.
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            // Replacing the static dictionary discards the previous run's entries, so Stop only
            // aborts threads started by the current run.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();//线程等待列表

            // The shop's Remark decides which API family is used: POP, SOP_SC and SOP_DZ shops use
            // the regular order APIs, and every other value uses the FBP ones.
            var shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);//店铺
            _sysShop = shop;

            // Both flags are stored from the condition entity for the run.
            _isContainProperty = orderConditionEntity.IsContainProperty;
            _isGetMainPicture = orderConditionEntity.IsGetMainPicture;

            // Download by order codes runs entirely on the calling thread, so no wait is needed
            // afterwards; only the date-range branch below starts workers.
            if (orderConditionEntity.IsSearchByCode)
            {
                if (shop.Remark == VenderTypeEnum.POP.ToString() || shop.Remark == VenderTypeEnum.SOP_SC.ToString() || shop.Remark == VenderTypeEnum.SOP_DZ.ToString())
                {
                    // Regular shop types download the listed codes one by one with the order get
                    // API.
                    _message = DownLoadOrderDetailByCode(shop, orderConditionEntity);
                }
                else
                {
                    // Shop types outside POP, SOP_SC and SOP_DZ use the FBP get API for the same
                    // code list.
                    _message = DownLoadFBPOrderDetailByCode(shop, orderConditionEntity);
                }
            }
            else
            {
                if (shop.Remark == VenderTypeEnum.POP.ToString() || shop.Remark == VenderTypeEnum.SOP_SC.ToString() || shop.Remark == VenderTypeEnum.SOP_DZ.ToString())
                {
                    // Date-range download for regular shops; each page of results is handed to
                    // worker threads by StartSave.
                    _message = DownLoadOrder(shop, orderConditionEntity);
                }
                else
                {
                    // Date-range download for the remaining shop types through the FBP search API.
                    _message = DownLoadFBPOrder(shop, orderConditionEntity);
                }

                //等待所有线程结束
                if (_waits.Count > 0)
                {
                    // Blocks until every worker has set its event, so DownloadEnded and the return
                    // happen only after all saving has stopped.
                    WaitAllThreadListClose(_waits);
                }
            }
            // For date-range runs TotalResults is the number of orders the listing calls returned,
            // including orders a worker later filtered out or failed to save; for code runs it
            // counts successful saves.
            if (_message.IsOk)
            {
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                
            }
            else
            {
                // Any failure reports zero to DownloadEnded regardless of how many orders were
                // saved before it.
                FireDownloadEnded(0, 0);
            }

            return _message;
        }

        /// <summary>
        /// Waits for every handle by splitting the list into groups of at most 64, the limit
        /// WaitHandle.WaitAll accepts for one call.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dicEweh = new Dictionary<int, List<EventWaitHandle>>();
            // Lists of 64 or more take the grouped path; shorter lists are waited on in one call
            // below.
            if (waits.Count / 64 > 0)
            {
                int j = waits.Count / 64;
                int k = 0;
                for (int i = 0; i < j; i++)
                {
                    List<EventWaitHandle> ewhs = new List<EventWaitHandle>();
                    int m = 0;
                    // Group i takes the handles at positions i*64 through i*64+63. For 130
                    // handles, j is 2, giving groups 0..63 and 64..127.
                    for (int f = i * 64; f < (i + 1) * 64; f++)
                    {
                        ewhs.Add(waits[f]);
                        m++;
                    }

                    dicEweh.Add(i, ewhs);
                }

                if (waits.Count % 64 > 0)
                {
                    // The leftover count after the full groups: 130 handles leave k = 130 - 2*64 =
                    // 2.
                    k = waits.Count - j * 64;
                }

                if (k > 0)
                {
                    List<EventWaitHandle> ewhs = new List<EventWaitHandle>();
                    int l = 0;
                    for (int h = 0; h < k; h++)
                    {
                        ewhs.Add(waits[j * 64 + h]);
                        l++;
                    }

                    // The last partial group is stored under key j+1; the keys only separate
                    // groups, and all groups are waited on in turn below.
                    dicEweh.Add(j + 1, ewhs);
                }

                // Groups are waited on one after another, so the method returns only when every
                // handle in every group is set.
                foreach (var item in dicEweh)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] waitHandles = item.Value.ToArray();
                        WaitHandle.WaitAll(waitHandles);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles fit into a single WaitAll call.
                WaitHandle[] waitHandles = waits.ToArray();
                WaitHandle.WaitAll(waitHandles);
            }
            
        }

        #region 优惠方式下载

        /// <summary>
        /// 优惠方式下载订单
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage DownLoadOrder(Sys_shop shop, OrderConditionEntity orderConditionEntity)
        {
            // Downloads regular-API orders in a date range. It walks the range in chunks of at
            // most one month, and for each chunk GetDownLoadMesaage counts, pages and hands orders
            // to workers. It stops at the first chunk that fails.
            var message = new DownloadMessage(); //信息
            OrderSearchRequest request = new OrderSearchRequest();//请求
            // "Update" searches by the date type "0", every other choice by "1". The counting call
            // in GetOrderTotalResult maps "Update" to "2" instead.
            request.DateType = orderConditionEntity.CreateOrUpdate == "Update" ? "0" : "1";
            var begin = orderConditionEntity.StartTime; //开始时间
            var end = orderConditionEntity.EndTime; //结束时间
            var tempEnd = end; //临时时间变量
            var isOk = true;
            string jdOrderUpdateTime = string.Empty;
            try
            {
                // For any date type other than "1", a range longer than three months is cut to the
                // last three months: 1 January to 1 June becomes 1 March to 1 June.
                if (request.DateType != "1" && end > begin.AddMonths(3))
                {
                    begin = end.AddMonths(-3);
                }

                // Chunks run back to back: from 10 January to 25 March they are 10 Jan–10 Feb, 10
                // Feb–10 Mar and 10 Mar–25 Mar.
                while (begin < end)
                {
                    if (end > begin.AddMonths(1)) tempEnd = begin.AddMonths(1);
                    else tempEnd = end;
                    //每次标志结束时间
                    //开始调度API,分页控制在GetDownLoadMesaage方法里
                    request.Page = "1";
                    // The first request of a chunk asks for one order and only the order_id field,
                    // just to read the total before paging.
                    request.PageSize = "1";
                    request.OptionalFields = "order_id";
                    request.OrderState = orderConditionEntity.State;
                    request.StartDate = begin.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndDate = tempEnd.ToString("yyyy-MM-dd HH:mm:ss");
                    // GetDownLoadMesaage both returns success and writes IsOk into the shared
                    // message; the loop stops on the message flag.
                    isOk = GetDownLoadMesaage(message, shop, request);
                    if (!message.IsOk)
                    {

                        break;
                    }
                    // In update mode the begin time of the first successful chunk is written once
                    // per run to the per-shop user setting JdOrderUpdateTime.
                    if (isOk && orderConditionEntity.CreateOrUpdate == "Update"&&string.IsNullOrEmpty(jdOrderUpdateTime))
                    {
                        jdOrderUpdateTime = begin.ToString("yyyy-MM-dd HH:mm:ss");
                         ToolServer.ConfigData.SetUserConfig("Download", "JdOrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), jdOrderUpdateTime);
                    }
                    // The next chunk starts where this one ended, so no time is skipped between
                    // chunks.
                    begin = tempEnd;
                    //保证下一次时开始时间从当前标志结束时间继续
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole range and turns the result into a failure with zero
                // results, even if some chunks were already saved.
                Log.WriteLog(ex);
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
            }

            return message;
        }
        /// <summary>
        /// Runs one chunk: a probe call reads OrderTotal, then the chunk is paged 100 orders at a
        /// time with the full field list. Each page is passed to StartSave and SaveLog, and its
        /// size is added to TotalResults. Returns false on the first null or non-"0" response.
        /// </summary>
        private bool GetDownLoadMesaage(DownloadMessage message, Sys_shop shop, OrderSearchRequest request)
        {
            var isOk = true;
            var response = ToolServer.JD.Order.OrderSearch(request, shop.Id);//响应
            // A null or non-"0" response marks the shared message as failed and zeroes
            // TotalResults, discarding counts from earlier chunks.
            if (response == null)
            {
                Log.WriteLog("OrderSearchResponse请求失败,OrderSearchResponse返回null");
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = "OrderSearchResponse请求失败";
                isOk = false;
            }

            else if (!response.ErrCode.Equals("0"))
            {
                Log.WriteLog("OrderSearchResponse请求失败," + response.Body);
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = "OrderSearchResponse请求失败";
                isOk = false;
            }
            else
            {
                // A chunk with no orders counts as success and makes no paging calls.
                if (response.OrderResult.OrderTotal <= 0)
                {
                    message.IsOk = true;
                    return isOk;
                }
                //每页100个订单，获取总页数
                var pageTotalCount = response.OrderResult.OrderTotal % 100 != 0 ? (int)response.OrderResult.OrderTotal / 100 + 1 : (int)response.OrderResult.OrderTotal / 100;
                // After the probe, the same request object is reused with the full field list that
                // GetOrderDetail reads.
                request.OptionalFields = "orderId,payType,orderTotalPrice,orderPayment,freightPrice,sellerDiscount,orderState,deliveryType,invoiceInfo,orderRemark,orderStartTime,orderEndTime,consigneeInfo,itemInfoList,couponDetailList,returnOrder,venderRemark,pin,balanceUsed,modified,paymentConfirmTime,logisticsId ,waybill,orderType,parentOrderId,storeOrder,orderMarkDesc,invoiceCode";
                // The page count is the order total divided by 100, rounded up: a total of 250
                // gives 250/100 = 2 plus one for the remainder, so pages 1 to 3.
                for (var index = 1; index <= pageTotalCount; index++)
                {
                    // The request is mutated in place, so each page call sends the same date
                    // range, state and fields with a new page number.
                    request.Page = index.ToString();
                    request.PageSize = "100";
                    response = ToolServer.JD.Order.OrderSearch(request, shop.Id);//响应
                    if (response == null)
                    {
                        Log.WriteLog("OrderSearchResponse请求失败,OrderSearchResponse返回null");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderSearchResponse请求失败";
                        isOk = false;
                        break;
                    }
                    else if (!response.ErrCode.Equals("0"))
                    {
                        Log.WriteLog("OrderSearchResponse请求失败," + response.Body);
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderSearchResponse请求失败";
                        isOk = false;
                        break;
                    }
                    else
                    {
                        // A page without an order list is skipped but still counts as success.
                        if (response.OrderResult != null && response.OrderResult.OrderInfoList != null)
                        {
                            // StartSave only starts threads and returns; the orders of this page
                            // are saved in the background while the next page is fetched.
                            StartSave(response.OrderResult.OrderInfoList);//保存
                            // TotalResults grows by the orders listed on the page, before any of
                            // them has been saved.
                            message.TotalResults += response.OrderResult.OrderInfoList.Count;
                            string url = " 360buy.order.search";
                            // SaveLog writes one log row per 100 order ids of this page.
                            SaveLog(response.OrderResult.OrderInfoList, shop.Id, url, request.OptionalFields);
                        }

                        // Each successful page sets IsOk back to true; a later failed page sets it
                        // false and breaks the loop.
                        message.IsOk = true;
                    }
                }
            }

            return isOk;
        }
        #region 保存订单,并开线程

        /// <summary>
        /// 开启线程保存订单
        /// </summary>
        /// <param name="Info"></param>
        private void StartSave(IList<OrderSearchInfo> Info)
        {
            // Starts background threads that save one page of orders. More than 20 orders are
            // dealt round-robin into five lists; 20 or fewer go to a single list. Each non-empty
            // list gets its own thread, ManualResetEvent and entry in _waits and _threadList.
            if (Info != null && Info.Count > 0)
            {
                IList<OrderSearchInfo> Order1 = new List<OrderSearchInfo>();
                IList<OrderSearchInfo> Order2 = new List<OrderSearchInfo>();
                IList<OrderSearchInfo> Order3 = new List<OrderSearchInfo>();
                IList<OrderSearchInfo> Order4 = new List<OrderSearchInfo>();
                IList<OrderSearchInfo> Order5 = new List<OrderSearchInfo>();

                // Round-robin by index modulo 5: orders 0, 5, 10 go to the first list and 4, 9, 14
                // to the fifth. A page of 100 gives five lists of 20 and a page of 23 gives lists
                // of 5, 5, 5, 4 and 4.
                if (Info.Count > 20)
                {
                    for (int i = 0; i < Info.Count; i++)
                    {
                        if (i % 5 == 0)
                            Order1.Add(Info[i]);
                        else if (i % 5 == 1)
                            Order2.Add(Info[i]);
                        else if (i % 5 == 2)
                            Order3.Add(Info[i]);
                        else if (i % 5 == 3)
                            Order4.Add(Info[i]);
                        else
                            Order5.Add(Info[i]);
                    }
                }
                else
                {
                    // With 20 or fewer orders the page list itself is handed to one thread and the
                    // other four lists stay empty, so only one worker starts.
                    Order1 = Info;
                }
                if (Order1 != null && Order1.Count > 0)
                {
                    var dicEwhorder = new Dictionary<EventWaitHandle, IList<OrderSearchInfo>>();
                    // The event starts unset and is added to _waits before the thread starts, so
                    // Download waits on it even if the thread has not run yet.
                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(SaveOrder);
                    // Background threads do not keep the process alive if the application exits
                    // while they are still saving.
                    thread.IsBackground = true;
                    dicEwhorder.Add(ewh, Order1);
                    // The thread receives a one-entry dictionary pairing its event with its
                    // orders; SaveOrder(object) reads both from it.
                    thread.Start(dicEwhorder);//开启子线程
                    // The id check keeps Add from throwing if a managed thread id is already
                    // present in the dictionary.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);//添加到线程列表
                    }
                }
                if (Order2 != null && Order2.Count > 0)
                {
                    var dicEwhorder = new Dictionary<EventWaitHandle, IList<OrderSearchInfo>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    dicEwhorder.Add(ewh, Order2);
                    thread.Start(dicEwhorder);//开启子线程
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);//添加到线程列表
                    }
                }
                if (Order3 != null && Order3.Count > 0)
                {
                    var dicEwhorder = new Dictionary<EventWaitHandle, IList<OrderSearchInfo>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    dicEwhorder.Add(ewh, Order3);
                    thread.Start(dicEwhorder);//开启子线程
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);//添加到线程列表
                    }
                }
                if (Order4 != null && Order4.Count > 0)
                {
                    var dicEwhorder = new Dictionary<EventWaitHandle, IList<OrderSearchInfo>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    dicEwhorder.Add(ewh, Order4);
                    thread.Start(dicEwhorder);//开启子线程
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);//添加到线程列表
                    }
                }
                if (Order5 != null && Order5.Count > 0)
                {
                    var dicEwhorder = new Dictionary<EventWaitHandle, IList<OrderSearchInfo>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    dicEwhorder.Add(ewh, Order5);
                    thread.Start(dicEwhorder);//开启子线程
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);//添加到线程列表
                    }
                }
            }
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicEwhorder">包含事件(每个线程都有对应的事件)</param>
        private void SaveOrder(object dicEwhorder)
        {
            // Worker body: takes a semaphore slot, saves each order of its list through
            // GetOrderDetail and reports progress, then releases the slot and sets its event in
            // finally so Download can stop waiting. A failed order is logged and the next one is
            // tried.
            OrderSearchInfo order = null;//订单
            try
            {
                // Blocks until a slot is free, so no more workers save at once than the size
                // chosen in Download.
                semaphore.WaitOne();//信号变量变化
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting for a slot, its event is set here so the
                // wait in Download does not hang on it.
                foreach (EventWaitHandle waitHandle in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    waitHandle.Set();
                }
            }
            EventWaitHandle ewh = null;
            try
            {//进行保存
                foreach (var item in (Dictionary<EventWaitHandle, IList<OrderSearchInfo>>)dicEwhorder)
                {
                    // The event is taken before the list is processed, so it is set in finally
                    // even when a save throws or the thread is aborted.
                    ewh = item.Key;
                    foreach (OrderSearchInfo orderInfo in item.Value)
                    {
                        // Checked before every order, so Stop ends a worker between orders once
                        // _stopThread is false.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (orderInfo != null)
                        {
                            order = orderInfo;
                            try
                            {
                                // Builds and stores one order with all its extra API calls; the
                                // shop comes from _sysShop, shared by every worker.
                                GetOrderDetail(_sysShop, orderInfo);
                                // The increment and the progress event run under one lock, so
                                // reported counts rise by one each time and never repeat.
                                lock (_lockobj)//锁定
                                {
                                    _currentNum += 1;
                                    FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum.ToString() + "个订单");
                                }
                            }
                            catch (Exception ex)
                            {
                                // The failure of one order is logged with its code and the loop
                                // moves to the next order in the list.
                                Log.WriteLog("保存订单失败,订单编号：" + orderInfo.OrderId + "原因：" + ex.ToString());
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Reached only when something outside the per-order catch throws; order holds the
                // last order assigned, if any.
                Log.WriteLog("保存订单失败,订单编号：" + order.OrderId + "原因：" + ex.ToString());
            }
            finally
            {
                // Releasing the slot and setting the event here means both happen whether the list
                // finished, threw or was stopped.
                semaphore.Release();
                if (ewh != null)//订单保存完成
                {
                    ewh.Set();
                }
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 终止下载线程
        /// </summary>
        public void Stop()
        {
            // Clears the continue flag first so running workers stop at their next order, then
            // aborts every thread recorded for the current run.
            _stopThread = false;
            try
            {
                // The keys are copied to a list first, so the loop reads a fixed set of ids.
                var keyList = new List<int>(_threadList.Keys);
                for (int i = 0; i < keyList.Count; i++)
                {
                    if (_threadList[keyList[i]].IsAlive || _threadList[keyList[i]] != null)
                    {
                        _threadList[keyList[i]].Abort();
                    }
                }
            }
            catch
            {
                // An exception while aborting leaves the flag cleared, so workers that were not
                // aborted still stop at their next order.
                _stopThread = false;
            }
        }
       #endregion

        #endregion

        #region

        /// <summary>
        /// 优惠方式下载订单
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage DownLoadFBPOrder(Sys_shop shop, OrderConditionEntity orderConditionEntity)
        {
            // Same chunked date-range walk as DownLoadOrder, but through the FBP search API. There
            // is no date type, no state filter and no three-month cut.
            var message = new DownloadMessage(); //信息
            OrderFbpSearchRequest request = new OrderFbpSearchRequest();//请求
            var begin = orderConditionEntity.StartTime; //开始时间
            var end = orderConditionEntity.EndTime; //结束时间
            var tempEnd = end; //临时时间变量
            string jdOrderUpdateTime = string.Empty;
            bool isOk = true;
            try
            {
                while (begin < end)
                {
                    if (end > begin.AddMonths(1)) tempEnd = begin.AddMonths(1);
                    else tempEnd = end;
                    //每次标志结束时间
                    //开始调度API,分页控制在GetFbpOrderDownLoadMesaage方法里
                    request.Page = "1";
                    request.PageSize = "1";
                    // As in DownLoadOrder, the first call of a chunk only reads the total before
                    // GetFbpOrderDownLoadMesaage pages through it.
                    request.OptionalFields = "order_id";
                    request.StartDate = begin.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndDate = tempEnd.ToString("yyyy-MM-dd HH:mm:ss");
                    isOk = GetFbpOrderDownLoadMesaage(message, shop, request);
                    if (!message.IsOk)
                    {

                        break;
                    }
                    // The begin time of the first successful chunk is stored once as
                    // JdOrderUpdateTime whatever mode was chosen, unlike the regular path where
                    // only "Update" mode writes it.
                    if (isOk && string.IsNullOrEmpty(jdOrderUpdateTime))
                    {
                        jdOrderUpdateTime = begin.ToString("yyyy-MM-dd HH:mm:ss");
                        ToolServer.ConfigData.SetUserConfig("Download", "JdOrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), jdOrderUpdateTime);
                    }
                    begin = tempEnd;
                    //保证下一次时开始时间从当前标志结束时间继续
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
            }
            return message;
        }

        /// <summary>
        /// FBP twin of GetDownLoadMesaage: probes the chunk total, then fetches pages of 100
        /// through OrderFbpSearch, hands each page to StartSave and SaveLog, and marks the shared
        /// message failed on the first null or non-"0" response.
        /// </summary>
        private bool GetFbpOrderDownLoadMesaage(DownloadMessage message, Sys_shop shop, OrderFbpSearchRequest request)
        {
            var isOk = true;
            var response = ToolServer.JD.Order.OrderFbpSearch(request, shop.Id);//响应
            if (response == null)
            {
                Log.WriteLog("OrderSearchResponse请求失败,OrderSearchResponse返回null");
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = "OrderSearchResponse请求失败";
                isOk = false;
            }
            else if (!response.ErrCode.Equals("0"))
            {
                Log.WriteLog("OrderSearchResponse请求失败," + response.Body);
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = "OrderSearchResponse请求失败";
                isOk = false;
            }
            else
            {
                if (response.OrderResult.OrderTotal <= 0)
                {
                    message.IsOk = true;
                    return isOk;
                }
                //每页100个订单，获取总页数
                var pageTotalCount = response.OrderResult.OrderTotal % 100 != 0 ? (int)response.OrderResult.OrderTotal / 100 + 1 : (int)response.OrderResult.OrderTotal / 100;
                // The full field list replaces the probe's single field before paging, as on the
                // regular path.
                request.OptionalFields =
                    "orderId,payType,orderTotalPrice,orderPayment,freightPrice,sellerDiscount,orderState,deliveryType,invoiceInfo,orderRemark,orderStartTime,orderEndTime,consigneeInfo,itemInfoList,couponDetailList,returnOrder,venderRemark,pin,balanceUsed,modified,paymentConfirmTime,logisticsId ,waybill,orderType,parentOrderId,storeOrder,orderMarkDesc,invoiceCode";
                for (var index = 1; index <= pageTotalCount; index++)
                {
                    request.Page = index.ToString();
                    request.PageSize = "100";
                    response = ToolServer.JD.Order.OrderFbpSearch(request, shop.Id);//响应
                    if (response == null)
                    {
                        Log.WriteLog("OrderSearchResponse请求失败,OrderSearchResponse返回null");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderSearchResponse请求失败";
                        isOk = false;
                        break;
                    }
                    else if (!response.ErrCode.Equals("0"))
                    {
                        Log.WriteLog("OrderSearchResponse请求失败," + response.Body);
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderSearchResponse请求失败";
                        isOk = false;
                        break;
                    }
                    else
                    {
                        if (response.OrderResult != null && response.OrderResult.OrderInfoList != null)
                        {
                            StartSave(response.OrderResult.OrderInfoList);//保存
                            message.TotalResults += response.OrderResult.OrderInfoList.Count;
                            string url = "360buy.order.fbp.search";
                            SaveLog(response.OrderResult.OrderInfoList, shop.Id, url, request.OptionalFields);
                        }

                        message.IsOk = true;
                    }
                }
            }

            return isOk;
        }

        #endregion
        /// <summary>
        /// 得到新市县老名字
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // Parses the NewNameDistrict system setting into city → (county key → county value)
            // maps. Entries are separated by ';', a city and its county list by '|', county pairs
            // by ',' and the two names of a pair by ':'.
            string newNameStr = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> dr = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(newNameStr))
            {
                // A setting of "CityA|N1:O1,N2:O2;CityB|N3:O3" gives CityA with N1→O1 and N2→O2,
                // and CityB with N3→O3.
                foreach (var item in newNameStr.Split(';'))
                {
                    var cityArr = item.Split('|');
                    // An entry without exactly one '|' is skipped, so a malformed entry drops only
                    // that city.
                    if (cityArr.Length == 2)
                    {
                        Dictionary<string, string> _dr = new Dictionary<string, string>();
                        foreach (var item1 in cityArr[1].Split(','))
                        {
                            var countyArr = item1.Split(':');
                            // A pair without exactly one ':' is skipped; a repeated county key
                            // keeps the last value.
                            if (countyArr.Length == 2)
                            {
                                _dr[countyArr[0]] = countyArr[1];
                            }
                        }
                        // A repeated city replaces the earlier map for it rather than merging the
                        // two.
                        dr[cityArr[0]] = _dr;
                    }
                }
                return dr;
            }
            return dr;
        }
        /// <summary>
        /// 根据时间段下载订单
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="orderInfo">订单号</param>
        public void GetOrderDetail(Sys_shop shop, OrderSearchInfo orderInfo)
        {
            // Turns one order from the search API into a Bill_order with its products and saves
            // it. Along the way it decrypts consignee data, matches a district id, reads print
            // data and invoice text, applies SKU coupons, fetches sale properties, images and the
            // seller remark, then calls SaveOrderDetail and PushOrder. Called by worker threads.
            var filterCloudOrder = ToolServer.ConfigData.GetUserConfig("JD", "FilterYCOrder", "FilterYCOrderValue", "false");
            // With the per-user FilterYCOrder setting at "true", an order whose Store_order is
            // 云仓订单 is logged and neither saved nor pushed.
            if (orderInfo.Store_order == "云仓订单" && filterCloudOrder == "true")
            {
                Log.WriteLog("已过滤云仓订单：" + orderInfo.OrderId);
                return;
            }

            Bill_order order = null;//订单
            Bill_orderProduct product = null;//订单产品
            IList<Bill_orderProduct> listProduct = new List<Bill_orderProduct>();//订单产品列表
            string sekey = shop.Authcode;//网店秘钥
            // The shop's stored Authcode is decrypted first; the resulting key is passed to every
            // doDataSecurity decrypt call below.
            sekey = RijndaelCrypt.DecryptTo(sekey);

            order = new Bill_order();
            order.Billtype = 0;
            order.Shopid = shop.Id;
            order.Ordercode = orderInfo.OrderId;//订单号
            // The platform's state text is mapped to a local order state by OrderStateGetter.
            order.State = OrderStateGetter.GetOrderStateByState(orderInfo.OrderState);//订单状态
            order.Tradetime = DataConvert.ToDateTime(orderInfo.OrderStartTime);//订单创建时间
            var user = orderInfo.ConsigneeInfo;//收货人信息
            order.invoiceCode = orderInfo.invoiceCode;

            if (user != null)
            {
                try
                {
                    // When either masked number is present, the phone and mobile fields are copied
                    // as received together with the masked values; only otherwise are they
                    // decrypted.
                    if (!string.IsNullOrEmpty(user.DesenTelephone) || !string.IsNullOrEmpty(user.DesenMobile))
                    {
                        order.Receiverphone = user.Telephone;
                        order.Receivermobile = user.Mobile;
                        order.DesenTelephone = user.DesenTelephone;
                        order.DesenMobile = user.DesenMobile;
                    }
                    else
                    {
                        order.Receiverphone = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", user.Telephone);
                        order.Receivermobile = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", user.Mobile);
                    }
                    // The name is decrypted in both cases; if any decrypt throws, the catch below
                    // copies all fields unchanged.
                    order.Receivername = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", user.Fullname);

                }
                catch (Exception)
                {
                    // Fallback for a failed decrypt: every receiver field, including the masked
                    // numbers, takes the value as received.
                    order.Receivername = user.Fullname;
                    order.Receiverphone = user.Telephone;
                    order.Receivermobile = user.Mobile;
                    order.DesenTelephone = user.DesenTelephone;
                    order.DesenMobile = user.DesenMobile;
                }

                //地区
                var districts = ToolServer.BaseData.GetDistrictByParentName(1, user.City);
                // Districts are first searched among the children of the consignee's city; if the
                // city has none, the province branch below is used.
                if (districts != null && districts.Count > 0)
                {
                    // Matching goes from strict to loose: exact county name, then a district whose
                    // name contains the county, then the county without its last character, then
                    // the rename table.
                    var tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District == user.County);
                    if (tmp == null)//如果直接找不到,进行如下操作
                    {
                        if (user.County != null)
                            tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(user.County));
                        if (tmp == null)
                        {
                            if (!string.IsNullOrEmpty(user.County))
                            {
                                // A county ending in 区, 县 or 市 and longer than two characters
                                // loses that last character, and the search is retried with the
                                // shortened name contained in a district name.
                                if (user.County.Substring(user.County.Length - 1, 1) == "区" || user.County.Substring(user.County.Length - 1, 1) == "县" || user.County.Substring(user.County.Length - 1, 1) == "市")
                                {
                                    if (user.County.Length > 2)
                                    {
                                        // This shortens user.County itself, so the shortened name
                                        // is also what later goes into Receiverdistrict, address
                                        // trimming and PushOrder.
                                        user.County = user.County.Substring(0, user.County.Length - 1);
                                    }
                                }
                            }
                            if (user.County != null)
                                tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(user.County));
                        }
                    }
                    // Still unmatched: the rename table from GetNewNameDistrictDic is scanned for
                    // a city key contained in the consignee's city or containing it.
                    if (tmp == null)
                    {
                        //取得新市县老名字
                        var newNameDis = this.GetNewNameDistrictDic();

                        foreach (var key in newNameDis.Keys)
                        {
                            if (key.IndexOf(user.City) >= 0 || user.City.IndexOf(key) >= 0)
                            {
                                var oldAndNewNameDic = newNameDis[key];
                                foreach (var newName in oldAndNewNameDic.Keys)
                                {
                                    if (!string.IsNullOrEmpty(user.County))
                                    {
                                        // When the county and a key name contain one another, the
                                        // district containing the value paired with that key is
                                        // taken and the scan ends.
                                        if (user.County.IndexOf(newName) >= 0 || newName.IndexOf(user.County) >= 0)
                                        {
                                            tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains((oldAndNewNameDic[newName])));
                                            break;
                                        }
                                        // Second try with 区, 县 and 市 removed from both names
                                        // before the containment test.
                                        if (user.County.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(user.County.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains((oldAndNewNameDic[newName])));
                                            break;
                                        }
                                    }
                                }
                            }
                            // Stops scanning cities once any rename produced a district.
                            if (tmp != null)
                            {
                                break;
                            }
                        }
                    }
                    // When nothing matched, the first child district of the city is used, so any
                    // order under a known city gets some district id.
                    if (tmp != null)
                    {
                        order.Receiverdistrictid = tmp.Id;
                    }
                    else
                    {
                        var districtTemp = districts[0];
                        if (districtTemp != null)
                        {
                            order.Receiverdistrictid = districtTemp.Id;
                        }
                    }
                }
                else
                {
                    // The city had no children, so the province's children are searched for the
                    // city name; an unmatched city leaves the district id unset.
                    districts = ToolServer.BaseData.GetDistrictByParentName(1, user.Province);
                    if (districts != null && districts.Count > 0)
                    {
                        var tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District == user.City);
                        if (tmp != null)
                        {
                            order.Receiverdistrictid = tmp.Id;
                        }
                    }
                }
                // Receiverdistrict is province, city and county separated by single spaces, e.g.
                // "广东省 深圳市 南山区".
                order.Receiverdistrict = user.Province + " " + user.City + " " + user.County;

                string tempAddress=string.Empty;
                try
                {
                    // The full address is decrypted with the shop key; on failure the value as
                    // received is used.
                    tempAddress = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", user.FullAddress);
                }
                catch (Exception)
                {
                    tempAddress = user.FullAddress;
                }
                
                if (!string.IsNullOrEmpty(tempAddress))
                {
                    // ASCII double quotes are replaced with the full-width “ in the stored
                    // address.
                    if (tempAddress.Contains("\""))
                    {
                        order.Receiverstreetaddress = tempAddress.Replace('"', '“');
                    }
                    else
                    {
                        order.Receiverstreetaddress = tempAddress;
                    }

                    // A county containing 镇 in a city containing 东莞 keeps only province and city
                    // in Receiverdistrict, and only those two prefixes are cut from the address.
                    if (!string.IsNullOrEmpty(user.County) && user.County.Contains("镇") && user.City.Contains("东莞"))
                    {
                        order.Receiverdistrict = user.Province + " " + user.City;
                        // Prefix cuts happen only at position 0 and in order: province first, then
                        // city.
                        if (order.Receiverstreetaddress.IndexOf(user.Province) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.Province.Length);
                        }
                        if (order.Receiverstreetaddress.IndexOf(user.City) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.City.Length);
                        }
                    }
                    else
                    {
                        if (order.Receiverstreetaddress.IndexOf(user.Province) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.Province.Length);
                        }
                        if (order.Receiverstreetaddress.IndexOf(user.City) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.City.Length);
                        }
                        // Outside the four cities tested here the county prefix is also cut:
                        // "广东省深圳市南山区科技园" with province 广东省, city 深圳市 and county 南山区 becomes "科技园".
                        if (user.Province.IndexOf("北京") < 0 && user.Province.IndexOf("天津") < 0 && user.Province.IndexOf("上海") < 0 && user.Province.IndexOf("重庆") < 0 && !string.IsNullOrEmpty(user.County) && order.Receiverstreetaddress.IndexOf(user.County) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.County.Length);
                        }
                    }
                }
                else
                {
                    order.Receiverstreetaddress = tempAddress;
                }
            }

            // Maps the matched district to a ship company through the table loaded by
            // GetOrderTotalResults; when several rows share the district id, the last one wins.
            if (_sortingDT.Rows.Count > 0)
            {
                foreach (DataRow row in _sortingDT.Rows)
                {
                    if (order.Receiverdistrictid == DataConvert.ToInt(row["tid"].ToString()))
                    {
                        order.Buyerimtype = DataConvert.ToInt(row["shipcompanyid"].ToString());
                    }
                }
            }

            IDictionary<string, OrderPrintDataWare> dicOrderPrintDataWare = new Dictionary<string, OrderPrintDataWare>();
            var tempPayMent = string.Empty;
            // Print data gives the buyer's name and numbers, the amount due on delivery, dates and
            // sorting fields; null means the call failed, and all of this is then left unset.
            var orderData = DownLoadOrderPrintDataByOrderId(order.Ordercode, shop.Id);//获取订单数据
            if (orderData != null)
            {
                if (orderData.Csnee != null)
                {
                    string tempName = string.Empty;
                    string tempMobile = string.Empty;
                    string tempPhone = string.Empty;
                    try
                    {
                        // The three buyer fields are decrypted with the shop key; if any decrypt
                        // throws, all three fall back to the values as received.
                        tempName = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", orderData.Csnee.ConsName);
                        tempMobile = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", orderData.Csnee.ConsHandset);
                        tempPhone = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", orderData.Csnee.ConsPhone);
                        // ShouldPay is kept for the Payment choice below, where a Shippingtype of
                        // 1 takes it instead of OrderPayment.
                        tempPayMent = orderData.ShouldPay;
                    }
                    catch (Exception)
                    {
                        tempName = orderData.Csnee.ConsName;
                        tempMobile = orderData.Csnee.ConsHandset;
                        tempPhone = orderData.Csnee.ConsPhone;
                        tempPayMent = orderData.ShouldPay;
                    }
                    order.Buyeraccount = tempName;
                    order.Buyername = tempName;
                    order.Buyernick = orderInfo.Pin;

                    // The mobile number is preferred, with the phone number used only when the
                    // mobile is empty.
                    if (!string.IsNullOrEmpty(tempMobile))
                    {
                        order.Buyerphone = tempMobile;
                    }
                    else
                    {
                        order.Buyerphone = tempPhone;
                    }
                }
                order.OutBoundDate = DataConvert.ToDateTime(orderData.OutBoundDate);//出库时间
                order.BfDeliGoodGlag = DataConvert.ToInt(orderData.BfDeliGoodGlag);
                order.CodTimeName = DataConvert.ToDateTime(orderData.CodTimeName);//货到付款时间
                order.Cky2Name = orderData.Cky2Name;

                order.SortingCode = orderData.SortingCode;
                order.Partner = orderData.Partner;
                order.Generade = orderData.Generade;
                order.PickUpSignType = DataConvert.ToInt(orderData.PickUpSignType);
                order.OrderLevelType = DataConvert.ToInt(orderData.OrderLevelType);

                if (orderData.WList != null && orderData.WList.Count > 0)
                {
                    foreach (var ware in orderData.WList)
                    {
                        // Print-data wares are keyed by WareId; products below look this
                        // dictionary up with their SkuId, and only a found entry fills their
                        // codes, price, count and totals.
                        dicOrderPrintDataWare[ware.WareId] = ware;
                    }
                }
            }

            //发票
            string invioceInfo = orderInfo.InvoiceInfo;
            //订单发票信息
            if (!string.IsNullOrEmpty(invioceInfo))
            {
                //空表示无发票信息
                string[] invoies = invioceInfo.Split(';');
                // Invoice text is a ';'-separated list of "label:value" parts: "发票类型:普通发票;发票抬头:个人"
                // sets the category to 普通发票 and the title to 个人.
                if (invoies.Length > 0)
                {
                    foreach (string invoice in invoies)
                    {
                        // Each part is split on ':' and the second piece is the value; a part is
                        // only used when it contains one of the three labels.
                        string[] keyValue = invoice.Split(':');
                        if (keyValue.Length >= 1)
                        {
                            if (invoice.Contains("发票类型"))//发票类型
                            {
                                order.Buyerselectedinvoicecategory = keyValue[1];
                            }
                            if (invoice.Contains("发票抬头"))//发票抬头
                            {
                                order.Invoicename = keyValue[1];
                            }
                            if (invoice.Contains("发票内容"))//发票内容
                            {
                                order.Invoiceinformation = keyValue[1];
                            }
                        }
                    }
                }
            }
            var otherCouponPrice = string.Empty;//其他优惠
            var otherCouponDetail = string.Empty;//其他优惠明细

            IDictionary<string, decimal> dicItemAdu = new Dictionary<string, decimal>();//应用优惠到订单商品
            // Coupons are split by target: those without a SkuId add "type:amount;" to
            // OtherCouponPrice, and those with one are summed per SKU into dicItemAdu.
            if (orderInfo.CouponDetailList != null && orderInfo.CouponDetailList.Count > 0)
            {
                foreach (var couponDetailArg in orderInfo.CouponDetailList)
                {
                    if (!string.IsNullOrEmpty(couponDetailArg.CouponType))
                    {
                        // The coupon key is the text after the last '-'; with no '-' LastIndexOf
                        // returns -1, so the whole CouponType is kept.
                        var key = couponDetailArg.CouponType.Substring(couponDetailArg.CouponType.LastIndexOf("-") + 1);
                        var value = DataConvert.ToDecimal(couponDetailArg.CouponPrice);
                        if (string.IsNullOrEmpty(couponDetailArg.SkuId))
                        {
                            otherCouponPrice = otherCouponPrice + key + ":" + value.ToString() + ";";
                        }
                        else
                        {
                            otherCouponDetail = otherCouponDetail + key + ";";
                            // Several coupons on one SKU add up: coupons of 5 and 3 on the same
                            // SKU give an adjustment of 8.
                            if (dicItemAdu.ContainsKey(couponDetailArg.SkuId))
                            {
                                dicItemAdu[couponDetailArg.SkuId] += value;
                            }
                            else
                            {
                                dicItemAdu[couponDetailArg.SkuId] = value;
                            }
                        }
                    }
                }
            }
            // Trailing separators are trimmed, so two order coupons read "A:5;B:3".
            order.OtherCouponPrice = otherCouponPrice.Trim(';');
            var productName = string.Empty;//商品名称
            var productSpc = string.Empty;//商品属性
            var productProps = string.Empty; //商品属性
            var outerCode = string.Empty;//商品编码

            #region
            int orderNums = 0;//订单商品数量
            var itemInfoArgs = orderInfo.ItemInfoList;
            // Each item becomes one Bill_orderProduct, and the per-order name list, property list,
            // outer-code list and quantity are accumulated in the same pass.
            if (itemInfoArgs != null && itemInfoArgs.Count > 0)
            {
                for (var i = 0; i < itemInfoArgs.Count; i++)
                {
                    product = new Bill_orderProduct();
                    product.Ordercode = order.Ordercode;//订单编码
                    product.Productname = itemInfoArgs[i].SkuName;//商品名称
                    product.Productonlinekey = itemInfoArgs[i].WareId;//商品数字ID
                    product.Skuonlinekey = itemInfoArgs[i].SkuId;

                    // Price, Nums, Totalprice, Adjustfee and Skuoutercode are only set for items
                    // whose SkuId is a key of the print-data dictionary; other items keep their
                    // defaults.
                    if (dicOrderPrintDataWare.ContainsKey(itemInfoArgs[i].SkuId))
                    {
                        var objWareItemArg = dicOrderPrintDataWare[itemInfoArgs[i].SkuId];
                        // The item's own OuterSkuId wins; the print data's ProduceNo is used only
                        // when it is empty.
                        if (!string.IsNullOrEmpty(itemInfoArgs[i].OuterSkuId))
                        {
                            product.Skuoutercode = itemInfoArgs[i].OuterSkuId;
                        }
                        else
                        {
                            product.Skuoutercode = objWareItemArg.ProduceNo;
                        }
                        product.Price = DataConvert.ToDecimal(itemInfoArgs[i].JdPrice);//商品价格
                        product.Nums = DataConvert.ToInt(itemInfoArgs[i].ItemTotal);//商品数量

                        // Totalprice is price times quantity minus the SKU's coupon sum: price 30,
                        // quantity 2 and coupons of 8 give 30*2-8 = 52.
                        product.Totalprice = DataConvert.ToDecimal(itemInfoArgs[i].JdPrice) * DataConvert.ToInt(itemInfoArgs[i].ItemTotal);//商品总价
                        // A zero-price item gets no adjustment, so its total stays 0 instead of
                        // going negative.
                        if (dicItemAdu.ContainsKey(itemInfoArgs[i].SkuId) && product.Price != decimal.Zero)
                        {
                            product.Adjustfee += DataConvert.ToDecimal(dicItemAdu[itemInfoArgs[i].SkuId]);//商品总价
                        }
                        product.Totalprice = product.Totalprice- product.Adjustfee;
                    }
                    //订单商品属性
                    string firstKey = string.Empty;
                    string secondKey = string.Empty;
                    var skuReq = new SkuReadFindSkuByIdRequest();
                    skuReq.SkuId = itemInfoArgs[i].SkuId;
                    skuReq.Fields = "saleAttrs";
                    // Sale attributes come from a separate SKU call for each item.
                    var skuResp = ToolServer.JD.Item.SkuReadFindSkuByIdGet(skuReq, shop.Id);
                    if (skuResp != null && skuResp.sku != null)
                    {
                        if (skuResp.sku.SaleAttrs != null)
                        {
                            foreach (SaleAttrsData attr in skuResp.sku.SaleAttrs)
                            {
                                // Only attributes with Index 1 and 2 are used, each taking its
                                // first alias.
                                if (attr.Index == 1)
                                {
                                    firstKey = attr.AttrValueAlias[0];
                                }
                                else if (attr.Index == 2)
                                {
                                    secondKey = attr.AttrValueAlias[0];
                                }
                            }
                            // Joined with ';' and trimmed, so "红色" and "XL" give "红色;XL", and only
                            // a first attribute gives "红色".
                            product.Productsellproperty = firstKey + ";" + secondKey;
                            product.Productsellproperty = product.Productsellproperty.Trim(';');
                            productSpc = productSpc + product.Productsellproperty + ";";
                        }
                    }
                    // Each item costs another SKU call for its image in GetProductUrl, so an order
                    // of n items makes 2n SKU calls.
                    var photoUrl = GetProductUrl(itemInfoArgs[i].WareId, itemInfoArgs[i].SkuId, shop.Id);
                    product.Photo = photoUrl;

                    // Short title is looked up locally by ware and SKU id; for an existing order
                    // SaveOrderDetail later replaces it with the stored title.
                    product.Shorttitle = _ordersPrintDao.GetShortTitleByOnlineKey(product.Productonlinekey, product.Skuonlinekey);
                    listProduct.Add(product);

                    // Names are joined with ';' with no separator after the last one.
                    if (i == itemInfoArgs.Count - 1)
                        productName += product.Productname;
                    else
                    {
                        productName = productName + product.Productname + ";";
                    }

                    orderNums += product.Nums; //订单商品数量

                    // Every item adds a ',' even with no property, so two items without properties
                    // leave ",," which trims to an empty string.
                    productProps = productProps + product.Productsellproperty + ",";

                    // product.Outercode is not assigned in this method, so the outer-code list is
                    // built from Skuoutercode unless the product sets Outercode itself.
                    if (!string.IsNullOrEmpty(product.Outercode))
                    {
                        if (i == itemInfoArgs.Count - 1)
                            outerCode = outerCode + product.Outercode;
                        else
                        {
                            outerCode = outerCode + product.Outercode + ";";
                        }
                    }
                    else
                    {
                        if (i == itemInfoArgs.Count - 1)
                            outerCode = outerCode + product.Skuoutercode;
                        else
                        {
                            outerCode = outerCode + product.Skuoutercode + ";";
                        }
                    }
                }
            }
            #endregion
            //订单商品属性
            if (!string.IsNullOrEmpty(productSpc))
            {
                productSpc = productSpc.Trim(';');		//订单商品属性
                // Properties joined with ';' are set here, but are replaced below by the
                // ','-joined list whenever that list is non-empty, which is the case for any order
                // with items.
                order.ProductSellPropertys = order.ProductSellPropertys + productSpc;
            }

            // Product names are cut to 950 characters and outer codes below to 90, with a
            // separator left at the cut trimmed away.
            if (productName.Length >= 950)
            {
                order.Productname = productName.Substring(0, 950).Trim(';');//截短长度为950
            }
            else
            {
                order.Productname = productName.Trim(';');
            }
            if (!String.IsNullOrEmpty(productProps))
            {
                order.ProductSellPropertys = productProps.Trim(',');
            }
            order.Nums = orderNums;
            if (outerCode.Length >= 90)
            {
                order.Outercode = outerCode.Substring(0, 90).Trim(';');//截短长度为90
            } else 
            {
                order.Outercode = outerCode.Trim(';');
            }
            
            order.Tradetime = DataConvert.ToDateTime(orderInfo.OrderStartTime);//交易创建时间
            order.Buyermessage = orderInfo.OrderRemark;//买家留言
            order.Postfee = DataConvert.ToDecimal(orderInfo.FreightPrice);//邮费
            order.Totalfee = DataConvert.ToDecimal(orderInfo.OrderTotalPrice);//订单总金额
            // TryBeforePayLater decides Shippingtype; without OrderMarkDesc it stays at its
            // default.
            if (orderInfo.OrderMarkDesc != null)
            {
            order.Shippingtype = DataConvert.ToInt(orderInfo.OrderMarkDesc.TryBeforePayLater);//货到付款标示
            }
            // Shippingtype 1 takes Payment from the print data's ShouldPay, which is empty when
            // print data was missing; other values take OrderPayment from the search result.
            if (order.Shippingtype == 1)
            {
                order.Payment = DataConvert.ToDecimal(tempPayMent);//在线支付金额
            }
            else
            {
                order.Payment = DataConvert.ToDecimal(orderInfo.OrderPayment);//在线支付金额
            }
            order.Payacount = orderInfo.Pin;//支付帐号
            order.Tradecode = orderInfo.Pin;
            //订单是否需要发票
            if (!string.IsNullOrEmpty(orderInfo.InvoiceInfo) && orderInfo.InvoiceInfo != "不需要开具发票")
            {
                order.Invoicerequirement = "1";//订单需要发票
            }
            else
            {
                order.Invoicerequirement = "0";//订单不需要发票
            }
            //物流公司
            var logId = DataConvert.ToInt(orderInfo.LogisticsId);
            // A positive LogisticsId is mapped to a local ship company for the current system; an
            // unknown value leaves both company fields unset.
            if (logId > 0)
            {
                var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(SysHelper.CurrSysId, logId.ToString());
                if (shipCompany != null)
                {
                    order.Logisticscompanyid = shipCompany.Id;
                    order.Logisticscompany = shipCompany.Name;
                }
            }
            //物流编码
            if (!string.IsNullOrEmpty(orderInfo.Waybill))
            {
                order.Logisticsno = orderInfo.Waybill;
            }

            order.Downloadtime = DateTime.Now; ;//下载时间
            order.Modifytime = DataConvert.ToDateTime(orderInfo.Modified);//修改时间

            //订单备注

            order.Orderremark = orderInfo.VenderRemark;//京东需调用单独api获得
            // The seller remark from the search result sets flag 1 when non-empty; the separate
            // remark query below then overrides both when it returns a remark.
            if (!string.IsNullOrEmpty(orderInfo.VenderRemark))
            {
                order.Orderremarkflag = 1;
            }
            var venderRemarkReq = new OrderVenderRemarkQueryByOrderIdRequest();
            // The order code is converted to a long for the remark query.
            venderRemarkReq.OrderId = DataConvert.ToLong(order.Ordercode);
            var venderRemarkResp = ToolServer.JD.Order.OrderVenderRemarkQueryByOrderId(venderRemarkReq, shop.Id);
            if (venderRemarkResp != null && venderRemarkResp.VenderRemarkQueryResult != null && venderRemarkResp.VenderRemarkQueryResult.VenderRemark != null)
            {
                order.Orderremark = venderRemarkResp.VenderRemarkQueryResult.VenderRemark.Remark;
                order.Orderremarkflag = DataConvert.ToInt(venderRemarkResp.VenderRemarkQueryResult.VenderRemark.Flag);
            }
            order.VenderId = orderInfo.VenderId;
            order.OrderType = DataConvert.ToInt(orderInfo.OrderType);
            // 京仓订单 orders get the local type 100, which GetOrderTypeName names accordingly.
            if (orderInfo.Store_order == "京仓订单")
            {
                order.OrderType = 100;
            }
            order.OrderTypeName = GetOrderTypeName(order.OrderType);
            order.ParentOrderId = orderInfo.ParentOrderId;
            order.CouponPrice = DataConvert.ToDecimal(orderInfo.SellerDiscount);
            order.PackageNum = 1;
            order.DeliveryType = GetSendGoodsTime(orderInfo.DeliveryType);
            if (!string.IsNullOrEmpty(orderInfo.PayType))
            {
                // The first two characters of PayType are dropped, e.g. "4-在线支付" becomes "在线支付"; a
                // PayType shorter than two characters throws.
                order.Payacounttype = orderInfo.PayType.Substring(2);
            }
            //保存--订单
            SaveOrderDetail(shop, order, listProduct);

            //开启线程推送订单到PC主程序
            try
            {
                string shopname = "";
                if (shop != null)
                {
                    shopname = shop.Name;
                }
                // Phone falls back to the mobile number when empty. A null consignee makes the
                // user accesses here throw, and the catch only logs it.
                PushOrder(shop.Sysid, shopname, user.Province, user.City, user.County, order.Receiverdistrict, order.Receiverstreetaddress, order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone, order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
            
            }catch(Exception ex){
                Log.WriteLog(ex);
            }

        }
        
        #region  保存订单及商品
        /// <summary>
        /// 保存订单及商品
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="order">订单</param>
        /// <param name="listProduct">订单商品</param>
        private void SaveOrderDetail(Sys_shop shop, Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            // Inserts the order and products or updates the stored ones. It first derives city and
            // province ids from the district id, and on update it carries the stored ids and short
            // titles over to products with the same SKU.
            Bill_order resulttorder = null;
            IList<Bill_orderProduct> resultlistproduct = null;
            //根据ordercode获取订单对象
            _downLoadOrderDetailDao.GetBillOrderAndProductByOrderCode(shop.Id, order.Ordercode, ref resulttorder, ref resultlistproduct);

            // Isdelete is reset, so an order stored as deleted is stored as not deleted again on
            // update.
            order.Isdelete = 0;
            order.Modifytime = DateTime.Now;
            //JD是一级省市地区，不能取parentID
            if (order.Receiverdistrictid != 0)
            {
                // Province and city are found by walking parents: district D with parent C, whose
                // parent is P, gives city C and province P.
                var district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                var city = ToolServer.BaseData.GetDistrictById(district.Parentid);
                order.Receivercityid = district.Parentid;
                // When the parent has parent id 0, the parent is itself top-level, so the district
                // is stored as the city and its parent as the province.
                if (city != null && city.Parentid != 0)
                {
                    order.Receiverprovinceid = city.Parentid;
                }
                else//此市为省直县级市
                {
                    order.Receivercityid = district.Id;
                    order.Receiverprovinceid = district.Parentid;
                }
            }
            // No stored order for this shop and code means a fresh insert of the order with all
            // products.
            if (resulttorder == null)//不存在订单 
            {
                _downLoadOrderDetailDao.InsertBillOrderAndProduct(order, listProduct);
            }
            else
            {
                // The stored id makes the update hit the existing row.
                order.Id = resulttorder.Id;
                order.Modifytime = DateTime.Now;

                IDictionary<string, Bill_orderProduct> dicProduct = new Dictionary<string, Bill_orderProduct>();
                // Stored products are keyed by Skuonlinekey; with duplicate SKUs the last stored
                // product wins.
                foreach (var product in resultlistproduct)
                {
                    dicProduct[product.Skuonlinekey] = product;
                }
                foreach (var product in listProduct)
                {
                    // Matching products take the stored id and short title; new SKUs keep id 0 and
                    // are passed to the update as they are.
                    if (dicProduct.ContainsKey(product.Skuonlinekey))
                    {
                        product.Id = dicProduct[product.Skuonlinekey].Id;
                        product.Shorttitle = dicProduct[product.Skuonlinekey].Shorttitle;
                    }
                }

                _downLoadOrderDetailDao.UpdateBillOrderAndProduct(order, listProduct);
            }
        }
        #endregion
        /// <summary>
        /// Builds an image URL from the first property image of the product's ware, or returns an
        /// empty string.
        /// </summary>
        private string getImg(Bill_orderProduct orderProduct, Sys_shop shop)
        {
                string baseImgPath = "http://img10.360buyimg.com/imgzone/";

                var request = new WarePropimgsGetRequest();
                request.WareId = orderProduct.Productonlinekey;

                var response = ToolServer.JD.Item.WarePropimgsGet(request, shop.Id);

                // The image path from the response is appended to the fixed base path; a null list
                // in a non-error response throws.
                if (response != null && !response.IsError && response.WarePropimg.Count > 0)
                {
                    return baseImgPath + response.WarePropimg[0].ImgUrl;
                }
                return "";
        }
        /// <summary>
        /// 根据订单号下载订单
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="orderid">订单号</param>
        /// <returns></returns>
        public bool DwonLoadDetialByOrderId(Sys_shop shop, string orderid)
        {
            // Same shop-type split as Download: POP, SOP_SC and SOP_DZ use the regular get API,
            // every other Remark the FBP one.
            if (shop.Remark == VenderTypeEnum.POP.ToString() || shop.Remark == VenderTypeEnum.SOP_SC.ToString() || shop.Remark == VenderTypeEnum.SOP_DZ.ToString())
            {
                return SaveOrderDetailByCode(orderid, shop);
            }
            else
            {
                return SaveFBPOrderDetailByCode(orderid, shop);
            }
        }

        #region 按照单号下载有些字段不太一样

        /// <summary>
        /// 根据单号下载订单
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="orderConditionEntity">筛选条件</param>
        /// <returns>下载结果</returns>
        private DownloadMessage DownLoadOrderDetailByCode(Sys_shop shop, OrderConditionEntity orderConditionEntity)
        {
            // Downloads orders listed in OrderCodes on the calling thread. It raises progress per
            // code, counts successes, and writes the failed codes to the per-user JDFailCode
            // setting. An empty code string makes no calls and returns a message with IsOk left at
            // its default.
            var failOrderCodes = string.Empty;
            var message = new DownloadMessage();
            var sucCount = 0;
            var failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // A list is detected when a ';' or ',' remains after trimming that character
                    // from the ends, so "123;" is one code and "123;456" is two.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                    {
                        string[] tradesCode = null;
                        // ';' is preferred; a string using both separators is split only on ';'.
                        if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                        {
                            tradesCode = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        }
                        else
                        {
                            tradesCode = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                        }
                        for (int i = 0; i < tradesCode.Length; i++)
                        {
                            // CRLF pairs are removed from each code, so codes pasted one per line
                            // after a separator still work.
                            if (SaveOrderDetailByCode(tradesCode[i].Replace("\r\n", ""), shop))
                            {
                                sucCount++;
                            }
                            else
                            {
                                failCount++;
                                failOrderCodes = failOrderCodes + tradesCode[i].Replace("\r\n", "") + ";";
                            }
                            // Progress reports the codes tried and the successes so far, e.g. (3,
                            // 2) after two of three codes saved.
                            FireProgressChanged(i + 1, sucCount, "已下载" + (i + 1).ToString() + "个订单。");
                        }
                        message.TotalResults = sucCount;
                    }
                    else
                    {
                        // A single code is trimmed of ';', CR, LF and spaces before the call.
                        if (SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), shop))
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            failOrderCodes = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    // IsOk is true even when some codes failed; the failures show up only in
                    // TotalResults and the stored fail list.
                    message.IsOk = true;
                }

                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // The fail list is written on every run, so an all-successful run clears the
                // previous list.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "JDFailCode", "JDCode", failOrderCodes);
            }
            return message;
        }

        /// <summary>
        /// 根据订单号下载订单
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <param name="shop">店铺</param>
        /// <returns>返回是否保存成功</returns>
        private bool SaveOrderDetailByCode(string orderId, Sys_shop shop)
        {
            // Fetches one order by code with the full field list, saves it through SaveOrder and
            // logs the code. Returns false on a null or non-"0" response, a missing order, or any
            // exception.
            var request = new BeltaRel.Request.Order.OrderGetRequest();
            request.OrderId = orderId;
            request.OptionalFields =
                "orderId,payType,orderTotalPrice,orderPayment,freightPrice,sellerDiscount,orderState,deliveryType,invoiceInfo,orderRemark,orderStartTime,orderEndTime,consigneeInfo,itemInfoList,couponDetailList,returnOrder,venderRemark,pin,balanceUsed,modified,paymentConfirmTime,logisticsId ,waybill,orderType,parentOrderId,storeOrder,orderMarkDesc,invoiceCode";
            try
            {
                var response = ToolServer.JD.Order.OrderGet(request, shop.Id);
                if (response == null)
                {
                    return false;
                }
                if (!response.ErrCode.Equals("0"))
                {
                    Log.WriteLog(response.ErrMsg);
                    return false;
                }
                else
                {
                    // A successful response without OrderDetailInfo throws here, and the catch
                    // turns that into false.
                    var orderInfo = response.OrderDetailInfo.OrderInfo;
                    if (orderInfo == null)
                    {
                        return false;
                    }
                    // SaveOrder returns nothing; an order skipped by the cloud-order filter still
                    // counts as success.
                    SaveOrder(shop, orderInfo);
                    // The single order is wrapped in a list because SaveLog takes a list.
                    IList<OrderInfo> infos = new List<OrderInfo>();
                    infos.Add(orderInfo);
                    if (infos.Count > 0)
                    {
                        string url = "360buy.order.get";
                        SaveLog(infos, shop.Id, url, request.OptionalFields);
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
        /// <summary>
        /// 根据单号下载订单
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="orderConditionEntity">筛选条件</param>
        /// <returns>下载结果</returns>
        private DownloadMessage DownLoadFBPOrderDetailByCode(Sys_shop shop, OrderConditionEntity orderConditionEntity)
        {
            // FBP twin of DownLoadOrderDetailByCode with the same separator, progress and
            // fail-list handling, calling SaveFBPOrderDetailByCode for each code.
            var failOrderCodes = string.Empty;
            var message = new DownloadMessage();
            var sucCount = 0;
            var failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // The ';' test here trims ',' rather than ';', so "123;" is treated as a list;
                    // the split below still trims ';', leaving one code.
                    if (orderConditionEntity.OrderCodes.Trim(',').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                    {
                        string[] tradesCode = null;
                        if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                        {
                            tradesCode = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        }
                        else
                        {
                            tradesCode = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                        }
                        for (int i = 0; i < tradesCode.Length; i++)
                        {
                            if (SaveFBPOrderDetailByCode(tradesCode[i].Replace("\r\n", ""), shop))
                            {
                                sucCount++;
                            }
                            else
                            {
                                failCount++;
                                failOrderCodes = failOrderCodes + tradesCode[i].Replace("\r\n", "") + ";";
                            }
                            FireProgressChanged(i + 1, sucCount, "已下载" + (i + 1).ToString() + "个订单。");
                        }
                        message.TotalResults = sucCount;
                    }
                    else
                    {
                        if (SaveFBPOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), shop))
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            failOrderCodes = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    message.IsOk = true;
                }

                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "JDFailCode", "JDCode", failOrderCodes);
            }
            return message;
        }

        /// <summary>
        /// 根据订单号下载订单
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <param name="shop">店铺</param>
        /// <returns>返回是否保存成功</returns>
        private bool SaveFBPOrderDetailByCode(string orderId, Sys_shop shop)
        {
            // FBP twin of SaveOrderDetailByCode; only a "0" ErrCode with an order leads to
            // SaveOrder and SaveLog.
            var request = new OrderFbpGetRequest();
            request.OrderId = orderId;
            request.OptionalFields =
                "orderId,payType,orderTotalPrice,orderPayment,freightPrice,sellerDiscount,orderState,deliveryType,invoiceInfo,orderRemark,orderStartTime,orderEndTime,consigneeInfo,itemInfoList,couponDetailList,returnOrder,venderRemark,pin,balanceUsed,modified,paymentConfirmTime,logisticsId ,waybill,orderType,parentOrderId,storeOrder,orderMarkDesc,invoiceCode";
            try
            {
                var response = ToolServer.JD.Order.OrderFbpGet(request, shop.Id);
                if (response == null)
                {
                    return false;
                }
                if (response.ErrCode.Equals("0"))
                {
                    var orderInfo = response.OrderDetailInfo.OrderInfo;
                    if (orderInfo == null)
                    {
                        return false;
                    }
                    SaveOrder(shop, orderInfo);
                    IList<OrderInfo> infos = new List<OrderInfo>();
                    infos.Add(orderInfo);
                    if (infos.Count > 0)
                    {
                        string url = "360buy.order.fbp.search";
                        SaveLog(infos, shop.Id, url, request.OptionalFields);
                    }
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
            return true;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="orderInfo">订单</param>
        private void SaveOrder(Sys_shop shop, OrderInfo orderInfo)
        {
            // Builds and saves an order from the get APIs' OrderInfo in the same steps as
            // GetOrderDetail. Differences: it sets Paytime and DealType, fills product Outercode,
            // skips the rename table, takes the remark only from the remark query, and leaves
            // PackageNum unset.
            var filterCloudOrder = ToolServer.ConfigData.GetUserConfig("JD", "FilterYCOrder", "FilterYCOrderValue", "false");
            if (orderInfo.Store_order == "云仓订单" && filterCloudOrder == "true")
            {
                Log.WriteLog("已过滤云仓订单：" + orderInfo.OrderId);
                return;
            }

            Bill_order order = null;//订单
            Bill_orderProduct product = null;//订单产品
            IList<Bill_orderProduct> listProduct = new List<Bill_orderProduct>();//订单产品列表
            string sekey = shop.Authcode;//网店秘钥
            sekey = RijndaelCrypt.DecryptTo(sekey);
            order = new Bill_order();
            order.Billtype = 0;
            order.Shopid = shop.Id;
            order.Ordercode = orderInfo.OrderId;//订单号
            order.State = OrderStateGetter.GetOrderStateByState(orderInfo.OrderState);//订单状态
            order.Tradetime = DataConvert.ToDateTime(orderInfo.OrderStartTime);//订单创建时间
            var user = orderInfo.ConsigneeInfo;//收货人信息
            // Convert.ToDateTime throws on an unparsable payment time; the calling
            // SaveOrderDetailByCode catches it and reports false.
            order.Paytime = Convert.ToDateTime(orderInfo.PaymentConfirmTime);//订单付款时间
            order.invoiceCode = orderInfo.invoiceCode;
            if (user != null)
            {
                var tempAddress = string.Empty;
                try
                {
                    tempAddress = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", user.FullAddress);
                }
                catch (Exception)
                {
                    tempAddress = user.FullAddress;
                }
                // order is created just above with no address, so DealType compares against its
                // initial values; when Receiverstreetaddress is not "", it is "1" only when
                // Logisticsno is set and the decrypted address or the joined district differs.
                if (order.Receiverstreetaddress == "")
                {
                    order.DealType = "0";
                }
                else
                {
                    if (tempAddress == order.Receiverstreetaddress)
                    {
                        if (user.Province + user.City + user.County == order.Receiverdistrict)
                        {
                            order.DealType = "0";
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {
                                order.DealType = "0";
                            }
                            else
                            {
                                order.DealType = "1";
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.DealType = "0";
                        }
                        else
                        {
                            order.DealType = "1";
                        }
                    }
                }


                // Receiverphone is first set to the mobile number as received, then overwritten by
                // the block below.
                order.Receiverphone = user.Mobile;
                try
                {
                    if (!string.IsNullOrEmpty(user.DesenTelephone) || !string.IsNullOrEmpty(user.DesenMobile))
                    {
                        order.Receiverphone = user.Telephone;
                        order.Receivermobile = user.Mobile;
                        order.DesenTelephone = user.DesenTelephone;
                        order.DesenMobile = user.DesenMobile;
                    }
                    else
                    {
                        order.Receiverphone = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", user.Telephone);
                        order.Receivermobile = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", user.Mobile);
                    }
                    order.Receivername = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", user.Fullname);

                }
                catch (Exception)
                {
                    order.Receivername = user.Fullname;
                    order.Receiverphone = user.Telephone;
                    order.Receivermobile = user.Mobile;
                    order.DesenTelephone = user.DesenTelephone;
                    order.DesenMobile = user.DesenMobile;
                }
                //地区
                var districts = ToolServer.BaseData.GetDistrictByParentName(1, user.City);
                if (districts != null && districts.Count > 0)
                {
                    var tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District == user.County);
                    if (tmp == null)//如果直接找不到,进行如下操作
                    {
                        if (user.County != null)
                            tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(user.County));
                        if (tmp == null)
                        {
                            if (!string.IsNullOrEmpty(user.County))
                            {
                                if (user.County.Substring(user.County.Length - 1, 1) == "区" || user.County.Substring(user.County.Length - 1, 1) == "县" || user.County.Substring(user.County.Length - 1, 1) == "市")
                                {
                                    if (user.County.Length > 2)
                                    {
                                        user.County = user.County.Substring(0, user.County.Length - 1);
                                    }
                                }
                            }
                            if (user.County != null)
                                tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District.Contains(user.County));
                        }
                    }
                    // Unlike GetOrderDetail there is no rename-table step: an unmatched county
                    // falls straight back to the first district under the city.
                    if (tmp != null)
                    {
                        order.Receiverdistrictid = tmp.Id;
                    }
                    else
                    {
                        var districtTemp = districts[0];
                        if (districtTemp != null)
                        {
                            order.Receiverdistrictid = districtTemp.Id;
                        }
                    }
                }
                else
                {
                    districts = ToolServer.BaseData.GetDistrictByParentName(1, user.Province);
                    if (districts != null && districts.Count > 0)
                    {
                        var tmp = (districts as List<Sys_sysDistrict>).Find(p => p.District == user.City);
                        if (tmp != null)
                        {
                            order.Receiverdistrictid = tmp.Id;
                        }
                    }
                }
                order.Receiverdistrict = user.Province + " " + user.City + " " + user.County;
                if (!string.IsNullOrEmpty(tempAddress))
                {
                    if (tempAddress.Contains("\""))
                    {
                        order.Receiverstreetaddress = tempAddress.Replace('"', '“');
                    }
                    else
                    {
                        order.Receiverstreetaddress = tempAddress;
                    }

                    if (!string.IsNullOrEmpty(user.County) && user.County.Contains("镇") && user.City.Contains("东莞"))
                    {
                        order.Receiverdistrict = user.Province + " " + user.City;
                        if (order.Receiverstreetaddress.IndexOf(user.Province) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.Province.Length);
                        }
                        if (order.Receiverstreetaddress.IndexOf(user.City) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.City.Length);
                        }
                    }
                    else
                    {
                        if (order.Receiverstreetaddress.IndexOf(user.Province) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.Province.Length);
                        }
                        if (order.Receiverstreetaddress.IndexOf(user.City) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.City.Length);
                        }
                        if (user.Province.IndexOf("北京") < 0 && user.Province.IndexOf("天津") < 0 && user.Province.IndexOf("上海") < 0 && user.Province.IndexOf("重庆") < 0 && !string.IsNullOrEmpty(user.County) && order.Receiverstreetaddress.IndexOf(user.County) == 0)
                        {
                            order.Receiverstreetaddress = order.Receiverstreetaddress.Substring(user.County.Length);
                        }
                    }
                }
                else
                {
                    order.Receiverstreetaddress = tempAddress;
                }
            }

            // Same district-to-ship-company mapping from _sortingDT as in GetOrderDetail, so it is
            // skipped until GetOrderTotalResults has loaded the table.
            if (_sortingDT.Rows.Count > 0)
            {
                foreach (DataRow row in _sortingDT.Rows)
                {
                    if (order.Receiverdistrictid == DataConvert.ToInt(row["tid"].ToString()))
                    {
                        order.Buyerimtype = DataConvert.ToInt(row["shipcompanyid"].ToString());
                    }
                }
            }

            IDictionary<string, OrderPrintDataWare> dicOrderPrintDataWare = new Dictionary<string, OrderPrintDataWare>();
            var tempPayMent = string.Empty;
            var orderData = DownLoadOrderPrintDataByOrderId(order.Ordercode, shop.Id);//获取订单数据
            if (orderData != null)
            {
                if (orderData.Csnee != null)
                {
                    string tempName = string.Empty;
                    string tempMobile = string.Empty;
                    string tempPhone = string.Empty;
                    try
                    {
                        tempName = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", orderData.Csnee.ConsName);
                        tempMobile = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", orderData.Csnee.ConsHandset);
                        tempPhone = jalrero.JdOrderPrint.Common.DoSecurity.doDataSecurity(sekey, "decrypt", orderData.Csnee.ConsPhone);
                        tempPayMent = orderData.ShouldPay;
                    }
                    catch (Exception)
                    {
                        tempName = orderData.Csnee.ConsName;
                        tempMobile = orderData.Csnee.ConsHandset;
                        tempPhone = orderData.Csnee.ConsPhone;
                        tempPayMent = orderData.ShouldPay;
                    }
                    order.Buyeraccount = tempName;
                    order.Buyername = tempName;
                    order.Buyernick = orderInfo.Pin;

                    if (!string.IsNullOrEmpty(tempMobile))
                    {
                        order.Buyerphone = tempMobile;
                    }
                    else
                    {
                        order.Buyerphone = tempPhone;
                    }


                }
                order.OutBoundDate = DataConvert.ToDateTime(orderData.OutBoundDate);//出库时间
                order.BfDeliGoodGlag = DataConvert.ToInt(orderData.BfDeliGoodGlag);
                order.CodTimeName = DataConvert.ToDateTime(orderData.CodTimeName);//货到付款时间
                order.Cky2Name = orderData.Cky2Name;

                order.SortingCode = orderData.SortingCode;
                order.Partner = orderData.Partner;
                order.Generade = orderData.Generade;
                order.PickUpSignType = DataConvert.ToInt(orderData.PickUpSignType);
                order.OrderLevelType = DataConvert.ToInt(orderData.OrderLevelType);

                if (orderData.WList != null && orderData.WList.Count > 0)
                {
                    foreach (var ware in orderData.WList)
                    {
                        dicOrderPrintDataWare[ware.WareId] = ware;
                    }
                }
            }

            //发票
            string invioceInfo = orderInfo.InvoiceInfo;
            //订单发票信息
            if (!string.IsNullOrEmpty(invioceInfo))
            {
                //空表示无发票信息
                string[] invoies = invioceInfo.Split(';');
                if (invoies.Length > 0)
                {
                    foreach (string invoice in invoies)
                    {
                        string[] keyValue = invoice.Split(':');
                        if (keyValue.Length >= 1)
                        {
                            if (invoice.Contains("发票类型"))//发票类型
                            {
                                order.Buyerselectedinvoicecategory = keyValue[1];
                            }
                            if (invoice.Contains("发票抬头"))//发票抬头
                            {
                                order.Invoicename = keyValue[1];
                            }
                            if (invoice.Contains("发票内容"))//发票内容
                            {
                                order.Invoiceinformation = keyValue[1];
                            }
                        }
                    }
                }
            }

            var otherCouponPrice = string.Empty;//其他优惠
            var otherCouponDetail = string.Empty;//其他优惠明细

            IDictionary<string, decimal> dicItemAdu = new Dictionary<string, decimal>();//应用优惠到订单商品
            if (orderInfo.CouponDetailList != null && orderInfo.CouponDetailList.Count > 0)
            {
                foreach (var couponDetailArg in orderInfo.CouponDetailList)
                {
                    if (!string.IsNullOrEmpty(couponDetailArg.CouponType))
                    {
                        var key = couponDetailArg.CouponType.Substring(couponDetailArg.CouponType.LastIndexOf("-") + 1);
                        var value = DataConvert.ToDecimal(couponDetailArg.CouponPrice);
                        if (string.IsNullOrEmpty(couponDetailArg.SkuId))
                        {
                            otherCouponPrice = otherCouponPrice + key + ":" + value.ToString() + ";";
                        }
                        else
                        {
                            otherCouponDetail = otherCouponDetail + key + ";";
                            if (dicItemAdu.ContainsKey(couponDetailArg.SkuId))
                            {
                                dicItemAdu[couponDetailArg.SkuId] += value;
                            }
                            else
                            {
                                dicItemAdu[couponDetailArg.SkuId] = value;
                            }
                        }
                    }
                }
            }
            order.OtherCouponPrice = otherCouponPrice.Trim(';');
            var productName = string.Empty;//商品名称
            var productSpc = string.Empty;//商品属性
            var outerCode = string.Empty;//商品编码


            #region
            int orderNums = 0;//订单商品数量
            var itemInfoArgs = orderInfo.ItemInfoList;
            if (itemInfoArgs != null && itemInfoArgs.Count > 0)
            {
                for (var i = 0; i < itemInfoArgs.Count; i++)
                {
                    product = new Bill_orderProduct();
                    product.Ordercode = order.Ordercode;//订单编码
                    product.Productname = itemInfoArgs[i].SkuName;//商品名称
                    product.Productonlinekey = itemInfoArgs[i].WareId;//商品数字ID
                    product.Skuonlinekey = itemInfoArgs[i].SkuId;

                    if (dicOrderPrintDataWare.ContainsKey(itemInfoArgs[i].SkuId))
                    {
                        var objWareItemArg = dicOrderPrintDataWare[itemInfoArgs[i].SkuId];
                        // ProduceNo from the print data is stored as the product's Outercode, so
                        // the outer-code list prefers it over Skuoutercode.
                        product.Outercode = objWareItemArg.ProduceNo;//商品商家编码
                        if (!string.IsNullOrEmpty(itemInfoArgs[i].OuterSkuId))
                        {
                            product.Skuoutercode = itemInfoArgs[i].OuterSkuId;
                        }
                        else
                        {
                            product.Skuoutercode = objWareItemArg.ProduceNo;
                        }
                        product.Price = DataConvert.ToDecimal(itemInfoArgs[i].JdPrice);//商品价格
                        product.Nums = DataConvert.ToInt(itemInfoArgs[i].ItemTotal);//商品数量

                        product.Totalprice = DataConvert.ToDecimal(itemInfoArgs[i].JdPrice) * DataConvert.ToInt(itemInfoArgs[i].ItemTotal);//商品总价
                        if (dicItemAdu.ContainsKey(itemInfoArgs[i].SkuId) && product.Price != decimal.Zero)
                        {
                            product.Adjustfee += DataConvert.ToDecimal(dicItemAdu[itemInfoArgs[i].SkuId]);//商品总价
                        }
                        product.Totalprice = product.Totalprice - product.Adjustfee;
                    }
                    //订单商品属性
                    string firstKey = string.Empty;
                    string secondKey = string.Empty;
                    var skuReq = new SkuReadFindSkuByIdRequest();
                    skuReq.SkuId = itemInfoArgs[i].SkuId;
                    skuReq.Fields = "saleAttrs";
                    var skuResp = ToolServer.JD.Item.SkuReadFindSkuByIdGet(skuReq, shop.Id);
                    if (skuResp != null && skuResp.sku != null)
                    {
                        if (skuResp.sku.SaleAttrs != null)
                        {
                            foreach (SaleAttrsData attr in skuResp.sku.SaleAttrs)
                            {
                                if (attr.Index == 1)
                                {
                                    firstKey = attr.AttrValueAlias[0];
                                }
                                else if (attr.Index == 2)
                                {
                                    secondKey = attr.AttrValueAlias[0];
                                }
                            }
                            product.Productsellproperty = firstKey + ";" + secondKey;
                            product.Productsellproperty = product.Productsellproperty.Trim(';');
                            productSpc = productSpc + product.Productsellproperty + ";";
                        }
                    }

                    var photoUrl = GetProductUrl(itemInfoArgs[i].WareId, itemInfoArgs[i].SkuId, shop.Id);
                    product.Photo = photoUrl;

                    product.Shorttitle = _ordersPrintDao.GetShortTitleByOnlineKey(product.Productonlinekey, product.Skuonlinekey);
                    listProduct.Add(product);

                    if (i == itemInfoArgs.Count - 1)
                        productName += product.Productname;
                    else
                    {
                        productName = productName + product.Productname + ";";
                    }

                    orderNums += product.Nums; //订单商品数量

                    if (!string.IsNullOrEmpty(product.Outercode))
                    {
                        if (i == itemInfoArgs.Count - 1)
                            outerCode = outerCode + product.Outercode;
                        else
                        {
                            outerCode = outerCode + product.Outercode + ";";
                        }
                    }
                    else
                    {
                        if (i == itemInfoArgs.Count - 1)
                            outerCode = outerCode + product.Skuoutercode;
                        else
                        {
                            outerCode = outerCode + product.Skuoutercode + ";";
                        }
                    }
                }
            }
            #endregion
            //订单商品属性
            if (!string.IsNullOrEmpty(productSpc))
            {
                productSpc = productSpc.Trim(';');		//订单商品属性
                order.ProductSellPropertys = order.ProductSellPropertys + productSpc;
            }

            if (productName.Length >= 950)
            {
                order.Productname = productName.Substring(0, 950).Trim(';');//截短长度为950
            }
            else
            {
                order.Productname = productName.Trim(';');
            }
            order.Nums = orderNums;
            if (outerCode.Length >= 90)
            {
                order.Outercode = outerCode.Substring(0, 90).Trim(';');//截短长度为90
            }
            else
            {
                order.Outercode = outerCode.Trim(';');
            }

            order.Tradetime = DataConvert.ToDateTime(orderInfo.OrderStartTime);//交易创建时间
            order.Buyermessage = orderInfo.OrderRemark;//买家留言
            order.Postfee = DataConvert.ToDecimal(orderInfo.FreightPrice);//邮费
            order.Totalfee = DataConvert.ToDecimal(orderInfo.OrderTotalPrice);//订单总金额
            if (orderInfo.OrderMarkDesc != null)
            {
                order.Shippingtype = DataConvert.ToInt(orderInfo.OrderMarkDesc.TryBeforePayLater);//货到付款标示
            }
            // Shippingtype 1 takes Payment from the print data's ShouldPay, otherwise from
            // OrderPayment.
            if (order.Shippingtype == 1)
            {
                order.Payment = DataConvert.ToDecimal(tempPayMent);//在线支付金额
            }
            else
            {
                order.Payment = DataConvert.ToDecimal(orderInfo.OrderPayment);//在线支付金额
            }
            order.Payacount = orderInfo.Pin;//支付帐号
            order.Tradecode = orderInfo.Pin;
            //是否需要发票
            if (!string.IsNullOrEmpty(orderInfo.InvoiceInfo) && orderInfo.InvoiceInfo != "不需要开具发票")
            {
                order.Invoicerequirement = "1";//订单需要发票
            }
            else
            {
                order.Invoicerequirement = "0";//订单不需要发票
            }
            //物流公司
            var logId = DataConvert.ToInt(orderInfo.LogisticsId);
            if (logId > 0)
            {
                var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(SysHelper.CurrSysId, logId.ToString());
                if (shipCompany != null)
                {
                    order.Logisticscompanyid = shipCompany.Id;
                    order.Logisticscompany = shipCompany.Name;
                }
            }
            //物流编码
            if (!string.IsNullOrEmpty(orderInfo.Waybill))
            {
                order.Logisticsno = orderInfo.Waybill;
            }

            order.Downloadtime = DateTime.Now; ;//下载时间
            order.Modifytime = DataConvert.ToDateTime(orderInfo.Modified);//修改时间

            //订单备注
            var venderRemarkReq = new OrderVenderRemarkQueryByOrderIdRequest();
            // Only the remark query sets Orderremark and its flag here; without a result both stay
            // unset.
            venderRemarkReq.OrderId = DataConvert.ToLong(order.Ordercode);
            var venderRemarkResp = ToolServer.JD.Order.OrderVenderRemarkQueryByOrderId(venderRemarkReq, shop.Id);
            if (venderRemarkResp != null && venderRemarkResp.VenderRemarkQueryResult != null && venderRemarkResp.VenderRemarkQueryResult.VenderRemark != null)
            {
                order.Orderremark = venderRemarkResp.VenderRemarkQueryResult.VenderRemark.Remark;
                order.Orderremarkflag = DataConvert.ToInt(venderRemarkResp.VenderRemarkQueryResult.VenderRemark.Flag);
            }
            order.VenderId = orderInfo.VenderId;
            order.OrderType = DataConvert.ToInt(orderInfo.OrderType);
            if (orderInfo.Store_order == "京仓订单")
            {
                order.OrderType = 100;
            }
            order.OrderTypeName = GetOrderTypeName(order.OrderType);
            order.ParentOrderId = orderInfo.ParentOrderId;
            order.CouponPrice = DataConvert.ToDecimal(orderInfo.SellerDiscount);
            order.DeliveryType = GetSendGoodsTime(orderInfo.DeliveryType);
            if (!string.IsNullOrEmpty(orderInfo.PayType))
            {
                order.Payacounttype = orderInfo.PayType.Substring(2);
            }
            //保存--订单
            SaveOrderDetail(shop, order, listProduct);
            //开启线程推送订单到PC主程序
            try
            {
                string shopname = "";
                if (shop != null)
                {
                    shopname = shop.Name;
                }
                PushOrder(shop.Sysid, shopname, user.Province, user.City, user.County, order.Receiverdistrict, order.Receiverstreetaddress, order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone, order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 获取需要下载的总订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            //得到配送方式和物流公司，保存订单时地址物流匹配
            DataTable dt = _downLoadOrderDetailDao.GetDistrictIdAndCompanyId();
            // The district-to-company table is loaded here for the save step, so this call must
            // come before Download for Buyerimtype to be filled.
            _sortingDT = dt;
            _tatolCount = 0;
            // The code path only counts the codes and makes no API call.
            if (orderConditionEntity.IsSearchByCode)
            {
               return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            var shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            // Same shop-type split as Download, and the returned total is also stored in
            // _tatolCount.
            if (shop.Remark == VenderTypeEnum.POP.ToString() || shop.Remark == VenderTypeEnum.SOP_SC.ToString() || shop.Remark == VenderTypeEnum.SOP_DZ.ToString())
            {
                var message = GetOrderTotalResult(orderConditionEntity);
                _tatolCount =DataConvert.ToInt(message.TotalResults);
                return message;//普通订单
            }
            var message1 = GetFBPOrderTotalResult(orderConditionEntity);
            _tatolCount = DataConvert.ToInt(message1.TotalResults);
            return message1; //FBP普通订单
        }
        #region 按照单号下载有些字段不太一样

        /// <summary>
        /// 根据单号获取需要下载的订单数
        /// </summary>
        /// <param name="orderConditionEntity">筛选条件</param>
        /// <returns>下载结果</returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Counts codes with the same separator rules as the by-code download, and IsOk is set
            // to true up front.
            var message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                {
                    string[] tradesCode = null;
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        tradesCode = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                    }
                    else
                    {
                        tradesCode = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                    }
                    // Empty pieces count too: "1;;2" splits into three entries, as the download
                    // loop would also try three codes.
                    message.TotalResults = tradesCode.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }
        #endregion
        /// <summary>
        /// 根据下载方式下载订单
        /// </summary>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResult(OrderConditionEntity orderConditionEntity)
        {
            // Sums the regular-API order totals over one-month chunks of the range, using
            // one-order probe calls, and stops at the first failed chunk.
            var message = new DownloadMessage();
            var request = new OrderSearchRequest();
            try
            {
                request.Page = "1";
                request.PageSize = "1";
                request.OptionalFields = "order_id";
                // "Update" counts with date type "2" here, while DownLoadOrder searches with "0".
                request.DateType = orderConditionEntity.CreateOrUpdate == "Update" ? "2" : "1";
                request.OrderState = orderConditionEntity.State;//订单状态
                var begin = orderConditionEntity.StartTime; //开始时间
                var end = orderConditionEntity.EndTime; //结束时间
                var tempEnd = end; //临时时间变量
                // The same month-by-month chunking as DownLoadOrder, over the full range without a
                // three-month cut.
                while (begin < end)
                {
                    if (end > begin.AddMonths(1)) tempEnd = begin.AddMonths(1);
                    else tempEnd = end;
                    //每次标志结束时间
                    request.StartDate = begin.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndDate = tempEnd.ToString("yyyy-MM-dd HH:mm:ss");
                    GetMessage(message, request, orderConditionEntity.ShopId);
                    if (!message.IsOk)
                    {
                        break;
                    }

                    begin = tempEnd;
                    //保证下一次时开始时间从当前标志结束时间继续
                }

            }
            catch (Exception ex)
            {
                message.IsOk = false; message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// Adds one chunk's OrderTotal to the message. A failed call sets IsOk false and an error
        /// text but keeps the total already summed.
        /// </summary>
        private void GetMessage(DownloadMessage message, OrderSearchRequest request, int shopId)
        {
            var response = ToolServer.JD.Order.OrderSearch(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderSearchRequest请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderSearchRequest请求失败";
                return;
            }

            if (!response.ErrCode.Equals("0"))
            {
                Log.WriteLog("OrderSearchResponse请求发生错误，" + response.ZhErrMsg);
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderSearchResponse请求发生错误，" + response.ZhErrMsg;
                return;
            }
            else
            {
                // OrderTotal is nullable; a null value throws, and the caller's catch turns it
                // into a failure with zero results.
                message.TotalResults += response.OrderResult.OrderTotal.Value;
                message.IsOk = true;
            }
        }

        /// <summary>
        /// FBP counting over the same one-month chunks, without date type or state.
        /// </summary>
        private DownloadMessage GetFBPOrderTotalResult(OrderConditionEntity orderConditionEntity)
        {
            var message = new DownloadMessage();
            var request = new OrderFbpSearchRequest();
            try
            {
                request.Page = "1";
                request.PageSize = "1";
                var begin = orderConditionEntity.StartTime; //开始时间
                var end = orderConditionEntity.EndTime; //结束时间
                var tempEnd = end; //临时时间变量
                while (begin < end)
                {
                    if (end > begin.AddMonths(1)) tempEnd = begin.AddMonths(1);
                    else tempEnd = end;
                    //每次标志结束时间
                    request.StartDate = begin.ToString("yyyy-MM-dd HH:mm:ss");
                    request.EndDate = tempEnd.ToString("yyyy-MM-dd HH:mm:ss");
                    GetMessage(message, request, orderConditionEntity.ShopId);
                    if (!message.IsOk)
                    {
                        break;
                    }

                    begin = tempEnd;
                    //保证下一次时开始时间从当前标志结束时间继续
                }

            }
            catch (Exception ex)
            {
                message.IsOk = false; message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// FBP overload of GetMessage, chosen by the request type, with the same failure handling.
        /// </summary>
        private void GetMessage(DownloadMessage message, OrderFbpSearchRequest request, int shopId)
        {
            var response = ToolServer.JD.Order.OrderFbpSearch(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderSearchRequest请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderSearchRequest请求失败";
                return;
            }
            if (!response.ErrCode.Equals("0"))
            {
                Log.WriteLog("OrderSearchResponse请求发生错误，" + response.ZhErrMsg);
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderSearchResponse请求发生错误，" + response.ZhErrMsg;
                return;
            }
            else
            {
                message.TotalResults += response.OrderResult.OrderTotal.Value;
                message.IsOk = true;
            }
        }

        #endregion

        /// <summary>
        /// 根据订单号下载订单面单数据
        /// </summary>
        /// <returns></returns>
        private OrderPrintData DownLoadOrderPrintDataByOrderId(string orderId, int shopId)
        {
            // Fetches the print data for one order; every failure is logged and returns null,
            // which the callers treat as "no print data".
            var request = new OrderPrintDataGetRequest();
            request.OrderId = orderId;
            var response = ToolServer.JD.Order.OrderPrintDataGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("获取订单(" + orderId + ")面单打印数据失败,OrderPrintDataGetResponse返回null");
                return null;
            }
            // The null-result check comes before the ErrCode check, so an error response without a
            // result is logged as a null result.
            if (response.OrderPrintDataGetResult == null)
            {
                Log.WriteLog("获取订单(" + orderId + ")面单打印数据失败,OrderPrintDataGetResponse返回null");
                return null;
            }
            if (!response.ErrCode.Equals("0"))
            {
                Log.WriteLog("获取订单(" + orderId + ")面单打印数据失败," + response.Body);
                return null;
            }
            else
            {
                return response.OrderPrintDataGetResult.ApiOrderPrintData;
            }
        }

        /// <summary>
        /// 根据商品编号串获取商品详情
        /// </summary>
        /// <param name="wareIds">商品编号串</param>
        /// <param name="shopId">网店编号</param>
        /// <returns></returns>
        private IList<Ware> GetListWareByIds(string wareIds, int shopId)
        {
            // Asks for ware ids and logos of a list of wares; returns null on a null or non-"0"
            // response.
            var request = new WareListRequest();
            request.Fields = "ware_id,logo";
            request.WareIds = wareIds;
            var response = ToolServer.JD.Item.WareList(request, shopId);

            if (response == null)
            {
                Log.WriteLog("获取商品详情失败(id=" + wareIds + "),WareListResponse返回null");
                return null;
            }
            if (!response.ErrCode.Equals("0"))
            {
                Log.WriteLog("获取商品详情失败(id=" + wareIds + ")," + response.Body);
                return null;
            }
            return response.WareList;
        }

        /// <summary>
        /// Builds a product image URL from the SKU's logo; returns null when the SKU call gives
        /// nothing, and the product's Photo is then null.
        /// </summary>
        private string GetProductUrl(string wareIds, string skuId, int shopId)
        {
            string baseImgPath = "http://img10.360buyimg.com/imgzone/";
            var request = new SkuReadFindSkuByIdRequest();
            request.SkuId = skuId;
            request.Fields = "logo";
            var response = ToolServer.JD.Item.SkuReadFindSkuByIdGet(request, shopId);
            if (response != null && response.sku != null)
            {
                return baseImgPath + response.sku.logo;
            }
            return null;
        }

        /// <summary>
        /// Local order type to display text; 100 is the value set for 京仓订单 orders, and unknown
        /// types get the same text as 22.
        /// </summary>
        private string GetOrderTypeName(int orderType)
        {
            switch (orderType)
            {
                case 22: return "仓储和配送都不用京东"; break;
                case 23: return "仓储不用，配送用，京东代开发票，需要送货到分拣中心"; break;
                case 25: return "仓储不用，配送用，自己开发票，需要送货到分拣中心"; break;
                case 100: return "京仓订单"; break;
                default: return "仓储和配送都不用京东"; break;
            }
        }

        /// <summary>
        /// Coupon type code to display text; unknown codes give an empty string.
        /// </summary>
        private string GetCouponType(int couponType)
        {
            switch (couponType)
            {
                case 20: return "套装优惠"; break;
                case 28: return "闪团优惠"; break;
                case 29: return "团购优惠"; break;
                case 30: return "单品促销优惠"; break;
                case 34: return "手机红包"; break;
                case 35: return "满返满送(返现)"; break;
                case 39: return "京豆优惠"; break;
                case 41: return "京东券优惠"; break;
                case 52: return "礼品卡优惠"; break;
                case 100: return "店铺优惠"; break;
                default: return ""; break;
            }
        }

        /// <summary>
        /// Delivery-time code "1", "2" or "3" to text; any other value, including null, is returned
        /// unchanged.
        /// </summary>
        private string GetSendGoodsTime(string delverType)
        {

            switch (delverType)
            {
                case "1": return "只工作日送货(双休日、假日不用送)"; break;
                case "2": return "只双休日、假日送货(工作日不用送)"; break;
                case "3": return "工作日、双休日与假日均可送货"; break;
                default: return delverType; break;
            }
        }

        /// <summary>
        /// Forwards an end event to this service's own DownloadEnded subscribers.
        /// </summary>
        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        /// <summary>
        /// Forwards a progress event to this service's own ProgressChanged subscribers.
        /// </summary>
        void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the null test and the call cannot cause a null call; worker threads raise this
            // concurrently under _lockobj.
            var handler = ProgressChanged;
            if (handler != null)
                handler(downloadedCount, sucCount, downloadProgressInfo);
        }

        private void FireDownloadEnded(int successCount, int failCount)
        {
            // Same local-copy pattern as FireProgressChanged; Download raises it once per run.
            var handler = DownloadEnded;
            if (handler != null)
                handler(successCount, failCount);
        }

        /// <summary>
        /// Raised with (tried, succeeded, message) during downloads, from worker threads on
        /// date-range runs.
        /// </summary>
        public event DownloadProgressChanged ProgressChanged;

        /// <summary>
        /// Raised with (success count, fail count) at the end of Download; the fail count passed is
        /// always 0 there.
        /// </summary>
        public event DownloadEnded DownloadEnded;


        //保存日志
        private void SaveLog(IList<OrderInfo> trades, int shopId, string url, string touchFiles)
        {
            // Writes one system log row per 100 order ids, plus one for the remainder: 250 orders
            // give rows at the 100th, 200th and 250th, while exactly 200 give two rows, since the
            // %100 branch is taken before the last-item test.
            var i = 1;
            string orderCodes = string.Empty;
            foreach (var trade in trades)
            {
                orderCodes = orderCodes + trade.OrderId + ",";
                if (i % 100 == 0)
                {
                    var log = new Sys_sysLog();
                    // The shop is looked up again for every row to fill the user name; shopId is
                    // also written as Userip.
                    var shopmodel = ToolServer.ShopData.GetShopById(shopId);
                    log.Userid = shopmodel.Username;
                    log.Url = url;
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    log.Tradeids = orderCodes.Trim(',');
                    log.Method = "order";
                    log.TouchFiles = touchFiles;
                    log.Ati = "jd";
                    log.ShopId = shopId;
                    log.Userip = shopId.ToString();
                    ToolServer.ShopData.AddNewLog(log);

                    orderCodes = string.Empty;
                }
                else if (i == trades.Count)
                {
                    var log = new Sys_sysLog();
                    var shopmodel = ToolServer.ShopData.GetShopById(shopId);
                    log.Userid = shopmodel.Username;
                    log.Url = url;
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    log.Tradeids = orderCodes.Trim(',');
                    log.Method = "order";
                    log.TouchFiles = touchFiles;
                    log.Ati = "jd";
                    log.ShopId = shopId;
                    log.Userip = shopId.ToString();
                    ToolServer.ShopData.AddNewLog(log);
                }
                i++;
            }
        }

        /// <summary>
        /// Overload for search results with the same 100-per-row batching; the search paths pass a
        /// whole page, so a page of 100 gives one row.
        /// </summary>
        private void SaveLog(IList<OrderSearchInfo> trades, int shopId, string url, string touchFiles)
        {
            var i = 1;
            string orderCodes = string.Empty;
            foreach (var trade in trades)
            {
                orderCodes = orderCodes + trade.OrderId + ",";
                if (i % 100 == 0)
                {
                    var log = new Sys_sysLog();
                    var shopmodel = ToolServer.ShopData.GetShopById(shopId);
                    log.Userid = shopmodel.Username;
                    log.Url = url;
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    log.Tradeids = orderCodes.Trim(',');
                    log.Method = "order";
                    log.TouchFiles = touchFiles;
                    log.Ati = "jd";
                    log.ShopId = shopId;
                    log.Userip = shopId.ToString();
                    ToolServer.ShopData.AddNewLog(log);

                    orderCodes = string.Empty;
                }
                else if (i == trades.Count)
                {
                    var log = new Sys_sysLog();
                    var shopmodel = ToolServer.ShopData.GetShopById(shopId);
                    log.Userid = shopmodel.Username;
                    log.Url = url;
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    log.Tradeids = orderCodes.Trim(',');
                    log.Method = "order";
                    log.TouchFiles = touchFiles;
                    log.Ati = "jd";
                    log.ShopId = shopId;
                    log.Userip = shopId.ToString();
                    ToolServer.ShopData.AddNewLog(log);
                }
                i++;
            }
        }
        #endregion

        #region 推送订单到PC
        
        /// <summary>
        /// Queues a JSON summary of a saved order and starts the background sender when none is
        /// running. The OrderInfoPush system setting, true by default, turns this off.
        /// </summary>
        void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            #region 把订单信息推送到慢递
            bool IsOpenPush = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (!IsOpenPush)
            {
                return;
            }
            // The JSON is built by plain string concatenation, with the numbers unquoted and the
            // other values quoted.
            string data = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";
            
            // The list is shared with StartPush, so additions happen under _lockPush; it is
            // created on the first push.
            lock (_lockPush)
            {
                if (_pushOrderList == null)
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(data);
                }
                else
                {
                    _pushOrderList.Add(data);
                }
            }
            // Only one sender is started; StartPush clears the field when it exits, so the next
            // push starts a new one.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
            #endregion
        }
        /// <summary>
        /// Sends queued orders one at a time from the head of the list: encrypts the JSON, calls
        /// PushOrderInfo, logs an explicit failure, then removes the item. It exits once the list
        /// is empty.
        /// </summary>
        void StartPush()
        {
            bool bk = true;
            try
            {
                while (bk)
                {
                    // The head is read and sent outside the lock; only the removal is locked.
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string data = _pushOrderList[0];
                        data = new RijndaelCryptThreaSafe("YOUR_PUSH_ENCRYPTION_KEY", "YOUR_PUSH_IV").EncryptTo(data);
                        PushOrderInfoResponse response = KdSDK.GetKdExpressMessage.PushOrderInfo(data);
                        // A response whose Success is "false" is logged, and the item is removed
                        // anyway, so failed pushes are not retried.
                        if (response != null && response.Success.ToLower() == "false")
                        {
                            Log.WriteLog(response.ErrMessage);
                        }
                        // Removing index 0 after sending keeps the order of the queue; a 5 ms
                        // pause follows each send.
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }
                        Thread.Sleep(5);
                    }
                    else
                    {
                        // An empty queue ends the loop after a 500 ms pause; items queued later
                        // are handled by a new thread from PushOrder.
                        bk = false;
                        Thread.Sleep(500);
                    }
                }
                
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Clearing the field in finally lets PushOrder start a new sender, even after an
                // exception ended this one.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
           
        }

        #endregion

        #region IToolService 成员
        public string ToolCode { get; set; }
        /// <summary>
        /// Static lock shared by all instances, guarding _pushOrderList between PushOrder and
        /// StartPush.
        /// </summary>
        private static readonly object _lockPush = new object();
        /// <summary>
        /// 订单列表
        /// </summary>
        IList<string> _pushOrderList;
        /// <summary>
        /// 推送订单线程
        /// </summary>
        Thread _pushOrderThread;
        #endregion
    }
}
