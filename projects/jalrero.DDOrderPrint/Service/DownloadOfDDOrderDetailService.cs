/*
 * Downloads order details for one shop and saves them through the dao, either from a
 * semicolon-separated list of order codes or by listing orders over a creation-time or
 * modification-time range. In code mode each code is fetched, decrypted and saved one after
 * another on the caller's thread. In the time modes, each listed page of orders is handed to its
 * own background thread, which fetches every order again by its id and saves it; a semaphore lets
 * up to five such threads work at once, and Download waits on one event per thread before it
 * returns. GetOrderTotalResults fills the static _tatolCount that Download and the saving threads
 * compare progress against, so it has to be called first for the end event to match the current
 * run. Progress and completion are reported through the ProgressChanged and DownloadEnded events,
 * and Stop aborts the recorded threads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.DDOrderPrint;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.Service.Business;
using jalrero.DDOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using DangDangSDK.Domain.Order;
using DangDangSDK.Request.Order;
using DangDangSDK.Response.Order;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;

namespace jalrero.DDOrderPrint.Service
{
    /// <summary>
    ///【当当无忧打】获取订单信息Service
    /// </summary>
    public class DownloadOfDDOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Dao
        /// </summary>
        private IDownloadOfDDDetailDao _downloadOfDDDetailDao;
        /// <summary>
        /// Static, so it is shared by every instance; it guards the updates to _failcount and
        /// _currentNum and the progress event raised with them from concurrent saving threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// _sysShop and _isCover are set by the two time-range methods before any page is queued,
        /// and are then read by every saving thread, which does not receive the shop or the cover
        /// flag any other way.
        /// </summary>
        private Sys_shop _sysShop;
        private bool _isCover;
        /// <summary>
        /// Both counts are 5, so at most five saving threads get past WaitOne at a time and the
        /// rest block until one of them releases in its finally block.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// 正在下载的进度
        /// </summary>
        private int _currentNum = 0;

        /// <summary>
        /// Static and set only by GetOrderTotalResults; in the time modes it is the number that
        /// _currentNum must reach before a saving thread raises DownloadEnded.
        /// </summary>
        private static int _tatolCount = 0;//订单总量
        /// <summary>
        /// Written by saving threads under _lockobj in the time modes, and assigned once by the
        /// code path.
        /// </summary>
        private int _failcount = 0;
        /// <summary>
        /// Set by whichever of SaveOrder or Download raises DownloadEnded first, so that the other
        /// one does not raise it a second time.
        /// </summary>
        private bool _FirstIn = false;
        /// <summary>
        /// Becomes true only after every page of the time range has been requested and queued.
        /// </summary>
        private bool _requestFinish = false;
        private DownloadMessage _message;
        /// <summary>
        /// One ManualResetEvent per started saving thread, each set in that thread's finally block;
        /// Download blocks on all of them.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Static record of started saving threads keyed by ManagedThreadId, read by Stop to abort
        /// them.
        /// </summary>
        private static Dictionary<int, Thread> threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// The dao is kept for saving order details and is also registered with the
        /// CommonBaseService base.
        /// </summary>
        public DownloadOfDDOrderDetailService(IDownloadOfDDDetailDao DownloadOfDDOrderDetailDao)
        {
            this._downloadOfDDDetailDao = DownloadOfDDOrderDetailDao;
            RegisterDao(_downloadOfDDDetailDao);
        }
        /// <summary>
        /// Resets the per-run state, runs the mode chosen by IsSearchByCode and CreateOrUpdate,
        /// waits for any saving threads, raises DownloadEnded once and returns the message built by
        /// the chosen mode.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            _FirstIn = false;
            _requestFinish = false;
            _currentNum = 0;
            _failcount = 0;
            // true lets SaveOrder keep going; without this reset, a run after Stop would abort its
            // threads on their first order.
            _stopThread = true;
            _message = new DownloadMessage();
            _waits = new List<EventWaitHandle>();
            if (orderConditionEntity.IsSearchByCode)
            {//业务单号下载
                // Code mode saves synchronously and starts no threads, so _waits stays empty and
                // the wait below is skipped.
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {//时间段方式
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())//创建时间
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }
                // Set before waiting, so that a saving thread can only end the run once no further
                // pages will be queued; a thread finishing while pages are still being requested
                // does not raise the event.
                _requestFinish = true;
                if (_waits.Count > 0)
                {
                    //等待所有线程结束
                    WaitAllThreadListClose(_waits);
                }
                // No saving thread raised the end event when the last order was saved before
                // _requestFinish was set, so it is raised here.
                if (_tatolCount > 0 && !_FirstIn)
                {
                    _FirstIn = true;
                    if (_message.IsOk)
                        FireDownloadEnded(_tatolCount - _failcount, _failcount);
                    else
                        FireDownloadEnded(0, 0);
                }
            }
            // In code mode GetOrderTotalResults returns before assigning _tatolCount, leaving it
            // 0, so the code path ends here with TotalResults as the success count and 0 as the
            // failure count; a time range that found no orders also ends here.
            if (_tatolCount == 0)
            {
                if (_message.IsOk)
                    FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                else
                    FireDownloadEnded(0, 0);
            }
            return _message;
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in groups
        /// of 64 plus one group for the rest.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> curWait = new Dictionary<int, List<EventWaitHandle>>();
            // For 150 handles, count is 2, the groups hold handles 0 to 63 and 64 to 127, curcount
            // is 22, and a last group holds handles 128 to 149; for exactly 64 there is one full
            // group and no remainder.
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;
                int curcount = 0;
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> curlist = new List<EventWaitHandle>();
                    int g = 0;
                    for (int j = i * 64; j < ((i + 1) * 64); j++)
                    {
                        curlist.Add(waits[j]);
                        g++;
                    }
                    curWait.Add(i, curlist);
                }
                if (waits.Count % 64 > 0)
                    curcount = waits.Count - count * 64;
                if (curcount > 0)
                {
                    List<EventWaitHandle> curlist = new List<EventWaitHandle>();
                    int h = 0;
                    for (int i = 0; i < curcount; i++)
                    {
                        curlist.Add(waits[(count * 64) + i]);
                        h++;
                    }
                    // The keys only need to be distinct, since every group is waited on in turn
                    // before the method returns.
                    curWait.Add(count + 1, curlist);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> item in curWait)
                {
                    if (item.Value.Count > 0)
                        EventWaitHandle.WaitAll(item.Value.ToArray());
                }
            }
            else
            {
                // Fewer than 64 handles fit in a single WaitAll call.
                EventWaitHandle.WaitAll(waits.ToArray());
            }
        }
        /// <summary>
        /// 按照业务单号方式下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Returns a message whose TotalResults is the number of codes saved, and stores the
            // codes that failed in user config; with null or empty OrderCodes nothing is fetched
            // or stored and IsOk is never assigned here.
            string codes = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int scount = 0, fcount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // "A;B;" is trimmed to "A;B", which still holds a separator and is split into
                    // A and B; "A;" is trimmed to "A" and takes the single-code branch.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)//判断业务单号是不是多个
                    {
                        //以循环的方式下载
                        string curcode = orderConditionEntity.OrderCodes.Trim(';');
                        string[] codeitem = curcode.Split(';');
                        for (int curindex = 0; curindex < codeitem.Length; curindex++)
                        {
                            // Codes are fetched one at a time on this thread, with line breaks
                            // removed from each code first.
                            bool result = SaveOrderDetailByCode(codeitem[curindex].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (result)
                                scount++;
                            else
                            {
                                fcount++;
                                // Each failed code is appended with a trailing semicolon, so the
                                // stored list keeps the same format as the input.
                                codes = codes + codeitem[curindex].Replace("\r\n", "") + ";";
                            }
                            // The first value counts processed codes and the second counts
                            // successful ones, so after three codes with one failure it reports 3
                            // and 2.
                            FireProgressChanged(curindex + 1, scount, "已下载" + (curindex + 1) + "个订单。");
                        }
                        message.TotalResults = scount;
                    }
                    else
                    {
                        // Trims semicolons, line breaks and spaces from both ends before the
                        // single request.
                        bool result = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (result)
                            message.TotalResults = 1;
                        else
                        {
                            message.TotalResults = 0;
                            // Stores the input as it was given, without the trimming applied for
                            // the request.
                            codes = orderConditionEntity.OrderCodes;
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
                // Runs after success or a caught exception alike, replacing the stored list of
                // failed codes with the ones from this run.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DDFailCode", "DDCode", codes);
            }
            // The code path of Download passes 0 failures to DownloadEnded, so this count is not
            // reported through that event.
            _failcount = fcount;
            return message;
        }
        /// <summary>
        /// 按业务单号方式访问接口并保存数据
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Returns true only when the details response is non-null, its Error is null, and both
            // decryption and saving finish without throwing; any exception is logged and turned
            // into false.
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            OrderDetailsGetRequest request = new OrderDetailsGetRequest();
            // O is set to the code exactly as passed in.
            request.O = code;
            try
            {
                var response = ToolServer.DD.Order.OrderDetailsGet(request, shop.Id);
                if (response == null)
                    return false; ;
                if (response.Error == null)
                {
                    // Decrypting first means the saved consignee fields hold the decrypted values
                    // whenever the decrypt call returns them.
                    DecryptOrderData(ref response, shop.Id);
                    _downloadOfDDDetailDao.SaveOrderDetail(response, shop, isCover);
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            return true;

        }

        #region 按照时间段访问方式进行

        /// <summary>
        /// 按照创建时间方式访问接口
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {

            // Lists orders created between StartTime and EndTime, once per requested state, and
            // queues each page for saving; TotalResults accumulates the listed order count over
            // all states.
            DownloadMessage message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            // Stored in fields because the saving threads started from SaveOrderDetail read the
            // shop and cover flag from them.
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            OrdersListGetRequest request = new OrdersListGetRequest();
            request.History_flag = 0;//设置为在线订单
            request.PageSize = 20;
            try
            {
                // The start is clamped against the server clock: when it lies more than six months
                // back, it becomes 00:00 of the day six months before the current server time,
                // while the end time is left unchanged.
                DateTime ntaotaobaotTime = ToolServer.Taobao.TaobaoTime;//淘宝服务器当前时间
                DateTime starttime = orderConditionEntity.StartTime;
                DateTime endtime = orderConditionEntity.EndTime;
                //淘宝已经添加限制不能直接请求6个月前的数据。如果当前的手工设置时间小于6个月就直接使用六个月前的数据下载
                if (starttime < ntaotaobaotTime.AddMonths(-6))
                {
                    starttime = Convert.ToDateTime(ntaotaobaotTime.AddMonths(-6).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                request.Osd = starttime;
                request.Oed = endtime;
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // "1;2;" becomes the states 1 and 2, each requested with the same time range,
                    // and the loop stops at the first state that leaves IsOk false.
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)//同时请求多个状态
                    {
                        string[] states = orderConditionEntity.State.Trim(';').Split(';');
                        foreach (string acstate in states)
                        {
                            request.Os = acstate.Trim(';');
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (!message.IsOk)//是否请求完毕
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.Os = orderConditionEntity.State.Trim(';');
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    // With no state given, Os is set to the fixed value "9999" and one listing is
                    // made.
                    request.Os = "9999";
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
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
        /// Reads the listing's TotalInfo, requests every page from 1 to PageTotal and starts a
        /// saving thread for each non-empty page, adding the listed counts to message.TotalResults;
        /// the same message is shared by all states and windows of one run.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, OrdersListGetRequest request, int shopId, bool isCover)
        {
            string codes = string.Empty;
            // The first request is used only for its TotalInfo; its order list is not saved, and
            // page 1 is requested again inside the loop.
            request.P = 1;
            request.PageSize = 20;
            var response = ToolServer.DD.Order.OrdersListGet(request, shopId);
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            TotalInfo _totalInfo = null;
            if (response == null)
            {
                message.IsOk = false;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            // On an error the message text is kept but TotalInfo stays null, so control reaches
            // the last branch and IsOk still ends up true.
            if (response.IsError)//获取总的订单数失败
            {
                message.ErrorMessage = response.status.ErrMsg;
            }
            else//获取订单总数成功
            {
                _totalInfo = response.TotalInfo;
            }

            // With OrderCount 45 and PageTotal 3, the loop makes three page requests and starts up
            // to three saving threads.
            if (_totalInfo != null && DataConvert.ToInt(_totalInfo.OrderCount) > 0)//存在有效订单
            {
                message.IsOk = true;
                int pages = DataConvert.ToInt(_totalInfo.PageTotal);
                for (int curindex = 1; curindex <= pages; curindex++)
                {
                    int count = 0;
                    request.P = curindex;
                    response = ToolServer.DD.Order.OrdersListGet(request, shopId);
                    // A null page response stops the loop and sets TotalResults to 0, dropping
                    // what earlier pages, states and windows had added; the callers then stop on
                    // IsOk false.
                    if (response == null)
                    {
                        Log.WriteLog("OrderListGetResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderListGetResponse请求失败";
                        break;
                    }
                    if (!response.IsError)
                    {
                        IList<OrderInfo> arrayorderList = response.OrdersList;
                        if (arrayorderList != null && arrayorderList.Count > 0)
                        {
                            // TotalResults counts orders listed and queued, not orders saved,
                            // because saving happens later on the started thread.
                            StartSave(arrayorderList);
                            count = arrayorderList.Count;
                        }
                        message.TotalResults = message.TotalResults + count;
                    }
                    else
                    {
                        // An error page is logged and skipped without changing IsOk, so the
                        // remaining pages are still requested.
                        Renrafen.CommonUtil.Log.WriteLog("获取订单列表第" + curindex + "页出错");
                    }
                }
                // codes is never filled in this method, so an empty string is written to this
                // setting.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DDFailCode", "DDCode", codes);
            }
            else
            {
                // No orders to list is treated as success.
                message.IsOk = true;
            }
        }
        /// <summary>
        /// Starts one background thread to save a page of orders, pairing the page with a new unset
        /// event that the thread sets when it finishes.
        /// </summary>
        private void StartSave(IList<OrderInfo> Info)
        {
            Dictionary<EventWaitHandle, IList<OrderInfo>> dic = new Dictionary<EventWaitHandle, IList<OrderInfo>>();
            ManualResetEvent auto = new ManualResetEvent(false);
            // The event is added before the thread starts, so Download's wait always includes it,
            // even if the thread finishes at once.
            _waits.Add(auto);
            Thread t = new Thread(SaveOrder);
            t.IsBackground = true;
            dic.Add(auto, Info);
            t.Start(dic);
            // The id is read after Start, and the thread is recorded so that Stop can abort it.
            if (!threadList.ContainsKey(t.ManagedThreadId))
            {
                threadList.Add(t.ManagedThreadId, t);
            }
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicEwdorder"></param>
        private void SaveOrder(object dicEwdorder)
        {
            // Runs on a saving thread: waits for a semaphore slot, then fetches and saves each
            // order of its page, updating the shared counters and raising progress and, at the
            // end, DownloadEnded.
            try
            {
                // Blocks while five other threads hold slots.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // An abort during the wait is raised again by the runtime after this catch, so the
                // later finally never runs; setting the events here keeps Download's WaitAll from
                // blocking on this thread.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwdorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The dictionary built by StartSave holds exactly one entry, so the outer loop runs
            // once.
            Dictionary<EventWaitHandle, IList<OrderInfo>> dic = (Dictionary<EventWaitHandle, IList<OrderInfo>>)dicEwdorder;
            foreach (KeyValuePair<EventWaitHandle, IList<OrderInfo>> item in dic)
            {
                IList<OrderInfo> orderlist = item.Value;
                try
                {
                    foreach (OrderInfo curderInfo in orderlist)
                    {
                        // _stopThread becomes false after Stop; the thread then aborts itself, and
                        // its finally block still releases the slot and sets the event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (curderInfo != null)
                        {
                            // Each listed order is fetched again by its OrderId as a code and
                            // saved, so a page is only as complete as these per-order requests.
                            bool issucess = SaveOrderDetailByCode(curderInfo.OrderId.ToString(), _sysShop.Id, _isCover);
                            // The failure count, processed count and progress event are updated
                            // together so that the reported pair stays consistent across threads.
                            lock (_lockobj)
                            {
                                if (!issucess)
                                    _failcount = _failcount + 1;
                                _currentNum++;
                                FireProgressChanged(_currentNum, _currentNum - _failcount, "已下载" + _currentNum + "个订单");
                            }
                            // Ends the run only when the processed count has reached the expected
                            // total, every page has been requested, and nothing has raised the
                            // event yet; with _tatolCount 45, the thread that processes order 45
                            // fires it, reporting 45 minus failures.
                            if (_currentNum >= _tatolCount && _requestFinish && !_FirstIn)
                            {
                                _FirstIn = true;
                                if (_message.IsOk)
                                    FireDownloadEnded(_tatolCount - _failcount, _failcount);
                                else
                                    FireDownloadEnded(0, 0);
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
                    // Releases the slot and signals Download whether the page finished, threw, or
                    // was stopped.
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }

            }
        }



        #endregion
        #region 按照修改时间方式进行
        /// <summary>
        /// 按照修改时间方式下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Lists orders modified between StartTime and EndTime in windows of at most one day,
            // saving each window for every requested state, and records the end of each finished
            // window as the shop's OrderUpdateTime.
            DownloadMessage message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            OrdersListGetRequest request = new OrdersListGetRequest();
            request.History_flag = 0;//设置为在线订单
            request.PageSize = 20;
            try
            {
                DateTime starttime = orderConditionEntity.StartTime;
                DateTime endtime = orderConditionEntity.EndTime;
                DateTime nexttime = endtime;
                string lastendtime = string.Empty;
                while (starttime < endtime)
                {
                    // From 00:00 on one day to 12:00 two days later, the windows are 00:00 to
                    // 00:00 of the next day, then another full day, then 00:00 to 12:00; a range
                    // of exactly 1440 minutes is one window, and a start at or after the end makes
                    // no request.
                    if ((endtime - starttime).TotalMinutes > 1440)//时间范围大于一天，则将时间拆分为一天
                    {
                        nexttime = starttime.AddDays(1);
                    }
                    else
                    {
                        nexttime = endtime;
                    }

                    request.LastModifyTime_start = starttime;
                    request.LastModifyTime_end = nexttime;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)//同时请求多个状态
                        {
                            string[] states = orderConditionEntity.State.Trim(';').Split(';');
                            foreach (string acstate in states)
                            {
                                request.Os = acstate.Trim(';');
                                SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (!message.IsOk)//是否请求完毕
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Os = orderConditionEntity.State.Trim(';');
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        request.Os = "9999";
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    // A failed window stops the loop before its end time is recorded, so the
                    // stored OrderUpdateTime stays at the last window that finished.
                    if (!message.IsOk)
                    {
                        break;
                    }
                    // Saved per shop id in seconds format right after the window's pages are
                    // queued, before their saving threads have finished.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), nexttime.ToString("yyyy-MM-dd HH:mm:ss"));
                    starttime = nexttime;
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
        /// <summary>
        /// Static, so Stop on any instance stops saving threads started by every instance; true
        /// lets them continue.
        /// </summary>
        private static bool _stopThread;
        public void Stop()
        {
            // Clearing the flag first makes threads that are not aborted below stop before their
            // next order.
            _stopThread = false;
           
            try
            {
                // The keys are copied so the dictionary is not enumerated directly while threads
                // are aborted.
                List<int> list = new List<int>(threadList.Keys);
                for (int i = 0; i < list.Count; i++)
                {
                    if (threadList[list[i]].IsAlive || threadList[list[i]] != null)
                    {
                        threadList[list[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception while aborting is swallowed and leaves the flag false.
                _stopThread = false;
            }
        }
        /// <summary>
        /// Counts the orders a later Download would handle and stores the count in the static
        /// _tatolCount for the time modes; code mode returns its count without storing it.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
                return GetOrderTotalResultsByCode(orderConditionEntity);
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())//按照创建时间方式下载
                {
                    DownloadMessage message = GetOrderTotalResultsByCreate(orderConditionEntity);
                    // DataConvert.ToInt turns the accumulated TotalResults into the value the
                    // saving threads compare against.
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
                else//按照修改时间方式下载
                {
                    DownloadMessage message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
            }
        }

        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {

            // Counts codes without any request; empty OrderCodes gives a message with IsOk true
            // and TotalResults left unassigned here.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string curcode = orderConditionEntity.OrderCodes.Trim(';');
                    string[] codeitem = curcode.Split(';');
                    // The count is the number of split parts, so "A;;B" counts 3, including the
                    // empty part between the separators.
                    message.TotalResults = codeitem.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }

        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Mirrors the clamped time range and state loop of SaveOrderDetailByCreate, but only
            // adds up each listing's OrderCount without requesting further pages.
            DownloadMessage message = new DownloadMessage();
            OrdersListGetRequest request = new OrdersListGetRequest();
            try
            {
                DateTime ntaotaobaotTime = ToolServer.Taobao.TaobaoTime;//淘宝服务器当前时间
                DateTime starttime = orderConditionEntity.StartTime;
                DateTime endtime = orderConditionEntity.EndTime;
                request.P = 1;
                request.PageSize = 20;
                request.History_flag = 0;
                //淘宝已经添加限制不能直接请求6个月前的数据。如果当前的手工设置时间小于6个月就直接使用六个月前的数据下载
                if (starttime < ntaotaobaotTime.AddMonths(-6))
                {
                    // The same clamp to six months before the server time keeps this count in step
                    // with what SaveOrderDetailByCreate downloads.
                    starttime = Convert.ToDateTime(ntaotaobaotTime.AddMonths(-6).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                request.Osd = starttime;
                request.Oed = endtime;
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)//同时请求多个状态
                    {
                        string[] states = orderConditionEntity.State.Trim(';').Split(';');
                        foreach (string acstate in states)
                        {
                            request.Os = acstate;
                            GetMessage(message, request, orderConditionEntity.ShopId);
                            if (!message.IsOk)//是否请求完毕
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request.Os = orderConditionEntity.State.Trim(';');
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    request.Os = "9999";
                    GetMessage(message, request, orderConditionEntity.ShopId);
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
        /// 累计订单数量
        /// </summary>
        /// <param name="message">输出参数</param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, OrdersListGetRequest request, int shopId)
        {
            // Makes one listing request and adds its OrderCount to message.TotalResults, so calls
            // for several states and windows add up in the one message.
            var response = ToolServer.DD.Order.OrdersListGet(request, shopId);
            if (response == null)
            {
                // Only a null response sets IsOk false, which stops the caller's loops; the total
                // gathered so far is kept.
                Log.WriteLog("OrderListGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderListGetResponse请求失败";
                return;
            }
            if (!response.IsError)
            {
                TotalInfo _totalInfo = response.TotalInfo;
                // With OrderCount 12 and a running total of 30, TotalResults becomes 42.
                if (_totalInfo != null )
                {
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults + DataConvert.ToLong(_totalInfo.OrderCount);
                }
                else
                {
                   message.IsOk = true;
                   message.TotalResults = message.TotalResults;
                }
            }
            else
            {
                // An error response adds nothing but still counts as success, so counting
                // continues with the next state or window.
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
            }
        }

        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Walks the same one-day windows and states as SaveOrderDetailByUpdate and sums their
            // counts, without recording OrderUpdateTime.
            DownloadMessage message = new DownloadMessage();
            OrdersListGetRequest request = new OrdersListGetRequest();
            try
            {
                request.P = 1;
                request.PageSize = 20;
                request.History_flag = 0;
                DateTime starttime = orderConditionEntity.StartTime;
                DateTime endtime = orderConditionEntity.EndTime;
                DateTime nexttime = endtime;
                while (starttime < endtime)
                {
                    if ((endtime - starttime).TotalMinutes > 1440)//时间范围大于一天，则将时间拆分为一天
                    {
                        nexttime = starttime.AddDays(1);
                    }
                    else
                    {
                        nexttime = endtime;
                    }
                    request.LastModifyTime_start = starttime;
                    request.LastModifyTime_end = nexttime;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)//同时请求多个状态
                        {
                            string[] states = orderConditionEntity.State.Trim(';').Split(';');
                            foreach (string acstate in states)
                            {
                                request.Os = acstate;
                                GetMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)//是否请求完毕
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Os = orderConditionEntity.State.TrimEnd(';');                          
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        request.Os = "9999";
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    if (!message.IsOk)
                    {
                        break;
                    }
                    starttime = nexttime;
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

        #region 订单搜索

        public string ToolCode { get; set; }

        /// <summary>
        /// Both events are raised on whichever thread does the work: the caller's thread in code
        /// mode, and the saving threads in the time modes.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Raises ProgressChanged only when a handler is attached; the first value counts processed
        /// orders and the second counts successes.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                this.ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Raises DownloadEnded only when a handler is attached, passing the success and failure
        /// counts.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                this.DownloadEnded(successCount, failCount);
            }
        }

        #endregion 订单搜索

        #region 刷新淘宝Session
        private void RefreshToken(int shopId)
        {
            // Refreshes the shop's session when no refresh time is stored or the stored one is old
            // enough, and records the new time only on success.
            bool Isrefresh = false;
            string Istoday = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            // TimeSpan.Days counts whole days, so 1 day and 23 hours since the last refresh gives
            // 1 and skips it, while 2 full days gives 2 and refreshes.
            if (string.IsNullOrEmpty(Istoday) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(Istoday)).Days > 1)
            {
                Isrefresh = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (Isrefresh)
                {
                    // The time is written only after a successful refresh, so a failed one is
                    // tried again on the next call.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + Isrefresh);
            }

        }
        #endregion
        /// <summary>
        /// 加密信息解密，主要针对高级账户隐藏信息在订单下载后无法显示的问题
        /// </summary>
        /// <param name="Response"></param>
        /// <param name="shopid"></param>
        private void DecryptOrderData(ref OrderDetailsGetResponse Response, int shopid)
        {
            // Runs only when the details response carries encrypt_content; the decrypted consignee
            // fields are written into the response's SendGoodsInfo in place, before it is saved.
            if (!string.IsNullOrEmpty(Response.encrypt_content))
            {
                OrdersContentDecryptRequest request = new OrdersContentDecryptRequest();
                // The request carries a JSON array with one object that pairs the order id with
                // its encrypted content.
                request.o_cryptStr = Newtonsoft.Json.JsonConvert.SerializeObject(new List<DecryptModule>()
                            {
                                new DecryptModule()
                                 {
                                     o = Response.OrderId,
                                     encrypt_content=Response.encrypt_content
                                 }
                            });
                OrdersContentDecryptResponse result = ToolServer.DD.Order.OrdersContentDecrypt(request, shopid);
                // Any missing part of the result leaves the response unchanged; otherwise each
                // consignee field is replaced only when its decrypted value is non-empty, so an
                // empty value keeps whatever the response held.
                if (result != null && result._data != null && result._data._cryptUserInfo != null)
                {
                    if (!string.IsNullOrEmpty(result._data._cryptUserInfo.consigneeName))
                    {
                        Response.SendGoodsInfo.ConsigneeName = result._data._cryptUserInfo.consigneeName;
                    }
                    if (!string.IsNullOrEmpty(result._data._cryptUserInfo.consigneeTel))
                    {
                        Response.SendGoodsInfo.ConsigneeTel = result._data._cryptUserInfo.consigneeTel;
                    }
                    if (!string.IsNullOrEmpty(result._data._cryptUserInfo.consigneeMobileTel))
                    {
                        Response.SendGoodsInfo.ConsigneeMobileTel = result._data._cryptUserInfo.consigneeMobileTel;
                    }
                    if (!string.IsNullOrEmpty(result._data._cryptUserInfo.consigneeAddr))
                    {
                        Response.SendGoodsInfo.ConsigneeAddr = result._data._cryptUserInfo.consigneeAddr;
                    }
                }
            }
        }

        /// <summary>
        /// The property names are serialized as the JSON keys o and encrypt_content, so renaming
        /// them changes the request sent for decryption.
        /// </summary>
        class DecryptModule
        {
            public string o { get; set; }
            public string encrypt_content { get; set; }
        }
    }
}
