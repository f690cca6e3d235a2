/*
 * Fetches one shop's orders from the marketplace API and saves their details through the DAO. It
 * works from a list of order codes, from order-status listings in 15-day creation windows, or from
 * update-time listings in 15-day windows. GetOrderTotalResults resets the per-run fields and picks
 * the mode. Each batch of order codes goes to StartSave, which spreads it over up to five
 * background threads running SaveOrder, waits on their events and may pause to pace requests.
 * SetWaitDown routes API calls by a numeric type and retries after a rate-limit error, and Stop
 * clears _stopThread and aborts the registered threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using jalrero.XPOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using jalrero.XPOrderPrint.Common;

using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.DbEntity.Enum;

using ShopeeSDK.Request;
using ShopeeSDK.Response;
using System.Threading;
using System.Windows.Forms;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Data;


namespace jalrero.XPOrderPrint.Service
{

    /// <summary>
    /// Run state lives in instance fields that GetOrderTotalResults resets and the saver threads
    /// read and update, plus a static thread registry, so two runs overlapping on one instance
    /// would share counters and flags.
    /// </summary>
    public class DownloadOfPDDOrderDetailService : CommonBaseService, IDownloadBaseService
    {

        /// <summary>
        /// Guards the batch counters and their progress events in SaveOrder, and the _waitCount
        /// changes in both SetWaitDown overloads.
        /// </summary>
        private static readonly object _lockobj = new object();

        private static readonly object _lockdowm = new object();

        private static readonly object _lockThreadCount = new object();

        /// <summary>
        /// Held for the whole minute-long rate-limit sleep in SetWaitDown, so any other caller that
        /// reaches the limit meanwhile blocks on it until that sleep ends, then retries without
        /// sleeping again.
        /// </summary>
        private static readonly object _lockCount = new object();

        private DownloadMessage _message = new DownloadMessage();

        /// <summary>
        /// Stays false during a run until a listing ends; once true, SetWaitDown no longer sleeps
        /// on rate-limit errors and StartSave no longer pauses between batches. Only
        /// GetOrderTotalResults sets it back to false.
        /// </summary>
        private bool _requestFinish = false;

        /// <summary>
        /// Shop of the current run; saver threads read its Id and pass its Appkey as the session
        /// for each detail request.
        /// </summary>
        private Sys_shop _sysShop;

        /// <summary>
        /// Cover and sort options copied from the run's conditions and passed by the saver threads
        /// to SaveOrderDetail.
        /// </summary>
        private bool _isCover;

        private bool _isSort;

        /// <summary>
        /// Codes processed in the current batch, counted by the saver threads under _lockobj. Reset
        /// to zero before each batch; after the batch, _currentNum minus _falseNum is added to the
        /// success total.
        /// </summary>
        private int _currentNum = 0;

        /// <summary>
        /// Codes in the current batch whose detail fetch or save returned false.
        /// </summary>
        private int _falseNum = 0;

        /// <summary>
        /// Created anew for each run with the run's thread cap as both initial and maximum count;
        /// each SaveOrder takes one slot before saving and releases it when done.
        /// </summary>
        private Semaphore semaphore;

        /// <summary>
        /// Static registry of saver threads keyed by managed thread id, so it is shared by every
        /// instance. Stop aborts what it holds, SaveOrder removes its own entry on exit, and each
        /// run replaces it with an empty dictionary.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// Also ends the 15-day window loops and the paging loops when cleared.
        /// </summary>
        private bool _stopThread;

        /// <summary>
        /// Page or chunk number passed to progress events; starts at 1 each run.
        /// </summary>
        private int _page;

        /// <summary>
        /// Number of codes in the current batch, reported as the total in each progress event.
        /// </summary>
        private int _pageSize;

        private int _threadCount = 0;

        /// <summary>
        /// District and company table loaded at the start of each run and handed to every
        /// SaveOrderDetail call.
        /// </summary>
        private DataTable _sortingDT = new DataTable();

        private static Dictionary<string, string> _dicOrderCode;

        /// <summary>
        /// Completion events of the threads started by StartSave; WaitAllThreadListClose blocks on
        /// them. The listing paths replace the list before every batch, while the by-code path
        /// keeps the list created at run start, so its handles, already set, carry over between
        /// chunks.
        /// </summary>
        private List<EventWaitHandle> _waits;

        private IDownloadOfPDDDetailDao _downloadOfPDDDetailDao;

        private ISmsSendMessageService _smsSendMessageService;

        private IList<string> _orderCode;

        /// <summary>
        /// When true, saver threads leave their list before the next code and the sequential
        /// by-code loop stops. Set true when a listing ends; the status paths clear it before each
        /// batch.
        /// </summary>
        private bool _isStopDown;

        private DateTime _startDownTime;

        private int _tatolRequestCount;

        /// <summary>
        /// Set by the first caller that sleeps on a rate-limit error; while it is true no further
        /// caller sleeps. A call that returns without error clears it once _waitCount is zero.
        /// </summary>
        private bool _isWait;

        /// <summary>
        /// Callers currently inside rate-limit handling, raised and lowered under _lockobj.
        /// </summary>
        private int _waitCount;

        /// <summary>
        /// Keeps the DAO used for order saving and the district table, and registers it with the
        /// base service through RegisterDao.
        /// </summary>
        public DownloadOfPDDOrderDetailService(IDownloadOfPDDDetailDao DownloadOfIxvonexOrderDetailDao, ISmsSendMessageService smsSendMessageService)
        {
            _downloadOfPDDDetailDao = DownloadOfIxvonexOrderDetailDao;
            _smsSendMessageService = smsSendMessageService;
            RegisterDao(_downloadOfPDDDetailDao);
        }

        /// <summary>
        /// Returns the _message field as it is; the download itself runs from GetOrderTotalResults.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            return _message;
        }

        /// <summary>
        /// Starts a run: loads the district table, sizes the thread cap, resets the per-run
        /// counters and flags, loads the shop, then hands off to the by-code, by-status or
        /// by-update path and returns that path's message.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Loaded before any save starts, because saver threads pass _sortingDT to the DAO for
            // each order.
            DataTable dt = _downloadOfPDDDetailDao.GetDistrictIdAndCompanyId();
            _sortingDT = dt;
            // The thread cap is twice the processor count plus two, with a floor of five: 4
            // processors give 10, while one processor gives 4, which is raised to 5.
            int maximumThreadCount = Environment.ProcessorCount * 2 + 2;
            if (maximumThreadCount < 5)
            {
                maximumThreadCount = 5;
            }
            semaphore = new Semaphore(maximumThreadCount, maximumThreadCount);
            _requestFinish = false;
            _isStopDown = false;
            _currentNum = 0;
            _falseNum = 0;
            // Set true so window loops, paging loops and saver threads run; Stop is what sets it
            // false.
            _stopThread = true;
            _page = 1;
            _tatolRequestCount = 0;
            _startDownTime = DateTime.Now;
            _threadCount = 0;
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // The shop is looked up once here for the saver threads; the methods that fetch
            // details look it up again by id.
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;
            _isSort = orderConditionEntity.IsSortProperty;
            _orderCode = new List<string>();
            _isWait = false;
            _waitCount = 0;
            // By-code wins whenever IsSearchByCode is set. Otherwise a CreateOrUpdate equal to the
            // All or WaitConsignment enum name selects the status listing, and any other value
            // selects the update-time listing.
            if (orderConditionEntity.IsSearchByCode)
            {
                ///按订单下载 
                return GetOrderByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.All.ToString() ||
                orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.WaitConsignment.ToString())
                {
                    return GetOrderByStatus(orderConditionEntity);
                }
                else
                {
                    DownloadMessage down = GetOrderByUpdate(orderConditionEntity);
                    _orderCode = null;
                    return down;
                }
            }
        }

        /// <summary>
        /// Counts the codes into a message, but that message is replaced by the one
        /// SaveOrderDetailByCode returns, which sets its own TotalResults and success count.
        /// </summary>
        private DownloadMessage GetOrderByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // Leading and trailing separators are trimmed before testing for another one:
                // "A;B;" becomes "A;B" and splits into 2 codes, while "A;" becomes "A" and counts
                // as 1.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string orderCode = orderConditionEntity.OrderCodes.Trim(';');
                    string[] arrOrder = orderCode.Split(';');
                    message.TotalResults = arrOrder.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            message = SaveOrderDetailByCode(orderConditionEntity);
            return message;
        }

        /// <summary>
        /// Saves the codes in OrderCodes. Several codes are cut into chunks of 100 and each chunk
        /// is saved in parallel by StartSave; a single code is saved on this thread with the
        /// sub-shop search enabled. The failed-code string is then written to user config.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string _failCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int SucceesTotal = 0;
            int _failNum = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string orderCode = orderConditionEntity.OrderCodes.Trim(';');
                        string[] arrOrder = orderCode.Split(';');
                        message.TotalResults = arrOrder.Length;
                        Dictionary<int, IList<string>> dicEwhorder = new Dictionary<int, IList<string>>();
                        // mod is the chunk key and advances after every hundredth code, so 250
                        // codes give chunk 0 with codes 0-99, chunk 1 with 100-199 and chunk 2
                        // with 200-249.
                        int mod = 0;
                        for (int i = 0; i < arrOrder.Length; i++)
                        {
                            if (dicEwhorder.ContainsKey(mod))
                            {
                                // Line breaks and surrounding spaces are removed so codes pasted
                                // one per line still match.
                                dicEwhorder[mod].Add(arrOrder[i].Replace("\r\n", "").Trim());
                            }
                            else
                            {
                                dicEwhorder[mod] = new List<string>() { arrOrder[i].Replace("\r\n", "").Trim() };
                            }

                            if ((i + 1) % 100 == 0)
                            {
                                mod++;
                            }
                        }
                        if (dicEwhorder != null && dicEwhorder.Count > 0)

                        {
                            // _page numbers the chunks from 1 in progress events.
                            _page = 0;
                            foreach (var key in dicEwhorder.Keys)
                            {
                                // Counters restart for each chunk so the progress bar and the
                                // success sum cover just that chunk.
                                _currentNum = 0;
                                _falseNum = 0;
                                _pageSize = DataConvert.ToInt(dicEwhorder[key].Count);
                                _page++;
                                FireInitProgessBared(_pageSize);
                                // Saver threads call the per-code save with checkAll false and the
                                // shop's Appkey as session, so unlike the single-code case no
                                // sub-shop search is made. StartSave returns only after the
                                // chunk's threads have signalled, so the counters read next are
                                // final.
                                StartSave(orderConditionEntity, dicEwhorder[key]);
                                message.SuceesTotal += _currentNum - _falseNum;
                            }
                        }
                        else
                        {
                            // Sequential variant: each code is saved on this thread with checkAll
                            // true, failures are appended to _failCode with a trailing ';', and
                            // progress is raised after every code.
                            for (int i = 0; i < arrOrder.Length; i++)
                            {
                                bool bl = false;
                                if (_isStopDown)
                                {
                                    break;
                                }
                                bl = SaveOrderDetailByCode(arrOrder[i].Replace("\r\n", "").Trim(), orderConditionEntity.ShopId,
                                           orderConditionEntity.IsCoverProperty, orderConditionEntity.IsSortProperty, true, "");
                                if (bl)
                                {
                                    SucceesTotal++;
                                }
                                else
                                {
                                    _failNum++;
                                    _failCode += arrOrder[i].Replace("\r\n", "") + ";";
                                }
                                FireProgressChanged(0, arrOrder.Length, i + 1, SucceesTotal,
                                    "已下载" + (i + 1) + "个订单。");
                            }
                        }

                    }
                    else
                    {
                        bool res = false;

                        // Single code: checkAll true and an empty session, so a Processid 1 shop
                        // is searched across its sub-shops and any other shop uses its own Appkey.
                        res = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim(), orderConditionEntity.ShopId,
                                              orderConditionEntity.IsCoverProperty, orderConditionEntity.IsSortProperty, true, "");

                        message.TotalResults = 1;
                        if (res)
                        {
                            message.SuceesTotal = 1;
                        }
                        else
                        {
                            message.SuceesTotal = 0;
                            _failCode = orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim();
                        }
                        FireProgressChanged(0, 1, 1, DataConvert.ToInt(message.SuceesTotal), "已下载1个订单");
                    }
                    // IsOk reports that no exception escaped; failed codes show only as a
                    // SuceesTotal lower than TotalResults.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    // An exception part way through leaves the codes saved so far in the database,
                    // while the message reports failure.
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                ///修改最后失败的订单编号
                ToolServer.ConfigData.SetUserConfig("AppConfig", "XPFailCode", "XPFaCode", _failCode);
            }
            // When OrderCodes is empty nothing is fetched, no config is written and a default
            // message is returned.
            return message;
        }

       

        /// <summary>
        /// Fetches the details of one order code and saves them. Returns false when a response or
        /// its order list is missing, when a Processid 1 search finds the order in no sub-shop, or
        /// when any exception is thrown, including one from the DAO.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover, bool isSort, bool checkAll, string session)
        {
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            GetOrderDetailsRequest request = new GetOrderDetailsRequest();
            // The order list is sent as a one-element JSON array string: code A1 becomes ["A1"].
            request.ordersn_list = "[\"" + code.Replace("\r\n", "").Trim() + "\"]";
            try
            {
                GetShopInfoRequest shopreq = new GetShopInfoRequest();
                GetOrderDetailsResponse response = null;
                // For shops with Processid 1, and only when checkAll is true, the order is
                // searched across every sub-shop returned by the shop-info call, each queried with
                // its own id. Orders are saved from every sub-shop that returns them. A missing or
                // failed response, or no sub-shop holding the order, returns false.
                if (sysShop.Processid == 1 && checkAll != false)
                {
                    // Type 6 is the shop-info call; a null reply makes the SipAShop access throw,
                    // which the catch below turns into false.
                    GetShopInfoResponse shopresponse = (GetShopInfoResponse)SetWaitDown(shopreq, shopId, 6);
                    bool saved = false;
                    if (shopresponse.SipAShop != null)
                    {
                        foreach (ShopeeSDK.Response.SipAShops asher in shopresponse.SipAShop)
                        {
                            // The sub-shop id goes in as the session, so the detail call runs
                            // against that sub-shop.
                            response = (GetOrderDetailsResponse)SetWaitDown(request, shopId, 2, asher.AShopId);
                            // A missing reply from any sub-shop returns false at once, even if an
                            // earlier sub-shop already saved the order.
                            if (response == null || response.orders == null)
                            {
                                Log.WriteLog("订单下载失败,订单编号:" + code);
                                return false;
                            }
                            if (response.orders.Count == 0)
                            {
                                continue;
                            }
                            else
                            {
                                _downloadOfPDDDetailDao.SaveOrderDetail(response.orders, sysShop, isCover, isSort, _sortingDT);
                                saved = true;
                            }

                        }

                    }
                    if (!saved)
                    {
                        Log.WriteLog("订单下载失败,订单编号:" + code);
                        return false;
                    }
                }
                else
                {
                    // An empty session falls back to the shop's Appkey. Saver threads pass
                    // _sysShop.Appkey here, which during a Processid 1 status listing holds the
                    // current sub-shop id.
                    response = (GetOrderDetailsResponse)SetWaitDown(request, shopId, 2, (session == "" ? sysShop.Appkey : session));
                    if (response == null || response.orders == null)
                    {
                        Log.WriteLog("订单下载失败,订单编号:" + code);
                        return false;
                    }
                    // An empty order list still reaches the DAO and the method returns true, so a
                    // code the platform does not return counts as a success here.
                    _downloadOfPDDDetailDao.SaveOrderDetail(response.orders, sysShop, isCover, isSort, _sortingDT);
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
        /// Builds status listings. WaitConsignment makes one READY_TO_SHIP listing with no time
        /// range set; All walks the creation range in 15-day steps and lists each status named in
        /// State for each step. Any exception ends the whole run.
        /// </summary>
        private DownloadMessage GetOrderByStatus(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();

            GetOrdersByStatusRequest request = new GetOrdersByStatusRequest();
            try
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.WaitConsignment.ToString())
                {
                    request.order_status = "READY_TO_SHIP";
                    GetOrderByStatus(message, request, orderConditionEntity);
                }
                else if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.All.ToString())
                {
                    DateTime t0 = ToolServer.Taobao.TaobaoTime;
                    DateTime startTime = orderConditionEntity.StartTime;
                    DateTime endTime = orderConditionEntity.EndTime;
                    DateTime tempTime = DateTime.Now;

                    // 100 per page matches the 100-code offset step used for follow-up pages.
                    request.pagination_entries_per_page = "100";

                    // The loop is skipped when endTime is not after startTime. A 40-day range
                    // gives windows of days 0-15, 15-30 and 30-40, and a stop request ends the
                    // loop before the next window.
                    while (endTime > startTime && _stopThread)
                    {
                        //虾皮平台查询最大时间跨度为15天
                        TimeSpan ts = endTime - startTime;
                        double tsMonth = ts.TotalDays;

                        if (tsMonth > 15)
                        {
                            tempTime = startTime.AddDays(15.0);
                        }
                        else
                        {
                            tempTime = endTime;
                        }

                        request.create_time_from = startTime;
                        request.create_time_to = tempTime;
                        // State is split on ';' after trimming separators, so "a;b;" lists status
                        // a, then b. The same request object is reused, with its status and window
                        // overwritten and its offset reset to 0 by the inner method.
                        string[] arrStatus = orderConditionEntity.State.Trim(';').Split(';');
                        foreach (string state in arrStatus)
                        {
                            request.order_status = state;
                            GetOrderByStatus(message, request, orderConditionEntity);

                        }
                        startTime = tempTime;
                    }
                }
            }
            catch (Exception ex)
            {
                // Pages saved before the exception stay saved, but the message reports failure
                // with TotalResults 0.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// Pages through one listing for the request as the caller set it. Each non-empty page's
        /// order codes are saved in parallel by StartSave while the same request is sent again
        /// through ReturnResponse on a thread-pool thread. EndInvoke then overwrites response with
        /// that second reply, which the later more-flag and end checks read.
        /// </summary>
        private void GetOrderByStatus(DownloadMessage message, GetOrdersByStatusRequest request, OrderConditionEntity orderConditionEntity)
        {
            int page = 1;
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            // Processid 1 shops are listed once per sub-shop from the shop-info call; other shops
            // are listed directly.
            if (sysShop.Processid == 1)
            {
                GetShopInfoRequest shopreq = new GetShopInfoRequest();
                // A null shop-info reply makes the SipAShop access throw, which the caller's catch
                // turns into a failed run.
                GetShopInfoResponse shopresponse = (GetShopInfoResponse)SetWaitDown(shopreq, orderConditionEntity.ShopId, 6);
                if (shopresponse.SipAShop != null)
                {
                    // The shop's own Appkey is saved here so it can be put back after the sub-shop
                    // passes.
                    string shopAppkey = _sysShop.Appkey;
                    foreach (ShopeeSDK.Response.SipAShops asher in shopresponse.SipAShop)
                    {
                        bool hasMoreData = false;
                        // Each pass stores its own sub-shop's id in _sysShop.Appkey, so its
                        // queries, and the saver threads that read _sysShop.Appkey, use that
                        // sub-shop. The shop's own Appkey is put back after the last pass.
                        _sysShop.Appkey = asher.AShopId;
                        request.pagination_offset = "0";
                        // Type 3 is the status listing, sent with the sub-shop id as session.
                        GetOrdersByStatusResponse response = (GetOrdersByStatusResponse)SetWaitDown(request, orderConditionEntity.ShopId, 3, _sysShop.Appkey);
                        hasMoreData = response != null && response.more;

                        // A sub-shop whose first page has no orders is skipped without paging or
                        // end checks.
                        if (response != null && response.orders.Count == 0)
                        {
                            continue;
                        }
                        else
                        {
                            // page counts the sub-shops that returned data and only feeds the log
                            // line below; _page is what progress events show.
                            _page = page; page++;
                            if (response == null)
                            {
                                Log.WriteLog("GetOrderListResponse请求失败");
                                // A null first reply marks the message failed, but the next
                                // sub-shop with data sets IsOk back to true.
                                message.IsOk = false;
                                message.TotalResults = message.TotalResults;
                                message.ErrorMessage = "GetOrderListResponse请求失败";
                            }
                            else
                            {
                                DownloadMessage messageTem = new DownloadMessage();
                                List<string> orderCodeList = new List<string>();
                                _currentNum = 0;
                                _falseNum = 0;

                                message.IsOk = true;
                                if (response.orders != null && response.orders.Count > 0)
                                {
                                    // Cleared before the batch because the previous listing's end
                                    // sets _isStopDown true, which would make the new saver
                                    // threads quit before their first code.
                                    _isStopDown = false;
                                    // TotalResults keeps adding across the pages, statuses,
                                    // windows and sub-shops of the run.
                                    message.TotalResults += response.orders.Count;
                                    _pageSize = DataConvert.ToInt(response.orders.Count);
                                    FireInitProgessBared(_pageSize);
                                    StringBuilder sb = new StringBuilder();
                                    foreach (var orders in response.orders)
                                    {
                                        orderCodeList.Add(orders.ordersn);
                                    }
                                    if (orderCodeList.Count > 0)
                                    {
                                        _waits = new List<EventWaitHandle>();
                                        GetResponse getResponse = new GetResponse(ReturnResponse);
                                        // BeginInvoke starts ReturnResponse with the same request
                                        // while StartSave blocks this thread; ReturnResponse uses
                                        // the three-argument SetWaitDown, so this second request
                                        // carries no session.
                                        IAsyncResult ar = getResponse.BeginInvoke(request, out response, orderConditionEntity.ShopId, null, null);
                                        messageTem = StartSave(orderConditionEntity, orderCodeList);
                                        getResponse.EndInvoke(out response, ar);
                                    }
                                    // StartSave has waited for the batch's threads, so the
                                    // counters are final here.
                                    message.SuceesTotal += _currentNum - _falseNum;
                                }
                                // Follow-up pages are requested while the platform reports more
                                // and no stop was requested.
                                // Page i asks for offset i*100, so the second page starts at 100
                                // and the third at 200. The page size is fixed at 100 to match
                                // that offset step.
                                for (int i = 1; ; i++)
                                {

                                    // _page follows the loop, so the second page is reported as
                                    // page 2.
                                    _page = i + 1;
                                    if (hasMoreData == false || !_stopThread)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        request.pagination_offset = (i * 100).ToString();
                                        request.pagination_entries_per_page = "100";
                                    }
                                    // A null reply here adds nothing and sets hasMoreData false,
                                    // ending the loop on the next pass.
                                    response = (GetOrdersByStatusResponse)SetWaitDown(request, orderConditionEntity.ShopId, 3, _sysShop.Appkey);
                                    messageTem = new DownloadMessage();
                                    orderCodeList = new List<string>();
                                    _currentNum = 0;
                                    _falseNum = 0;

                                    message.IsOk = true;
                                    if (response != null && response.orders != null && response.orders.Count > 0)
                                    {
                                        _isStopDown = false;
                                        message.TotalResults += response.orders.Count;
                                        _pageSize = DataConvert.ToInt(response.orders.Count);
                                        FireInitProgessBared(_pageSize);
                                        StringBuilder sb = new StringBuilder();
                                        foreach (var orders in response.orders)
                                        {
                                            orderCodeList.Add(orders.ordersn);
                                        }
                                        if (orderCodeList.Count > 0)
                                        {
                                            _waits = new List<EventWaitHandle>();
                                            GetResponse getResponse = new GetResponse(ReturnResponse);
                                            IAsyncResult ar = getResponse.BeginInvoke(request, out response, orderConditionEntity.ShopId, null, null);
                                            messageTem = StartSave(orderConditionEntity, orderCodeList);
                                            getResponse.EndInvoke(out response, ar);
                                        }
                                        message.SuceesTotal += _currentNum - _falseNum;
                                    }
                                    hasMoreData = response != null && response.more;
                                }
                                // The run is marked finished when the last response was missing or
                                // empty, the authorisation was refused, or a stop was requested. Marking it
                                // finished also switches off the rate-limit pause in SetWaitDown.
                                // Otherwise only a log line is written and the outcome stays
                                // successful.
                                if (response == null || response.orders == null || DataConvert.ToInt(response.orders.Count) <= 0 ||
                                    (response.errorResponse != null && response.errorResponse.error_msg.Contains("授权取消或失败")) || _isStopDown)
                                {
                                    _isStopDown = true;
                                    // _requestFinish is not cleared again before later statuses,
                                    // windows or sub-shops, so once the first listing ends, the
                                    // rest of the run has no rate-limit sleep and no pacing pause
                                    // between batches.
                                    _requestFinish = true;
                                }
                                else
                                {
                                    message.IsOk = true;
                                    message.TotalResults = message.TotalResults;
                                    Log.WriteLog("虾皮下载第" + page + "页下载失败:" + DateTime.Now.ToString() + "原因：" + response.message);
                                }
                            }
                            continue;
                        }

                    }
                    _sysShop.Appkey = shopAppkey;

                }
            }
            else
            {
                // Without sub-shops the same paging runs once, with no session on any call, and a
                // null first reply returns at once.
                bool hasMoreData = false;
                request.pagination_offset = "0";
                GetOrdersByStatusResponse response = (GetOrdersByStatusResponse)SetWaitDown(request, orderConditionEntity.ShopId, 3);
                hasMoreData = response != null && response.more;
                _page = page; page++;

                if (response == null)
                {
                    Log.WriteLog("GetOrderListResponse请求失败");
                    message.IsOk = false;
                    message.TotalResults = message.TotalResults;
                    message.ErrorMessage = "GetOrderListResponse请求失败";
                    // Returning here skips the end checks, so _isStopDown and _requestFinish keep
                    // their values.
                    return;
                }

                DownloadMessage messageTem = new DownloadMessage();
                List<string> orderCodeList = new List<string>();
                _currentNum = 0;
                _falseNum = 0;

                message.IsOk = true;
                if (response.orders != null && response.orders.Count > 0)
                {
                    _isStopDown = false;
                    message.TotalResults += response.orders.Count;
                    _pageSize = DataConvert.ToInt(response.orders.Count);
                    FireInitProgessBared(_pageSize);
                    StringBuilder sb = new StringBuilder();
                    foreach (var orders in response.orders)
                    {
                        orderCodeList.Add(orders.ordersn);
                    }
                    if (orderCodeList.Count > 0)
                    {
                        _waits = new List<EventWaitHandle>();
                        GetResponse getResponse = new GetResponse(ReturnResponse);
                        IAsyncResult ar = getResponse.BeginInvoke(request, out response, orderConditionEntity.ShopId, null, null);
                        messageTem = StartSave(orderConditionEntity, orderCodeList);
                        getResponse.EndInvoke(out response, ar);
                    }
                    message.SuceesTotal += _currentNum - _falseNum;
                }
                for (int i = 1; ; i++)
                {

                    _page = i + 1;
                    if (hasMoreData == false || !_stopThread)
                    {
                        break;
                    }
                    else
                    {
                        request.pagination_offset = (i * 100).ToString();
                        request.pagination_entries_per_page = "100";
                    }
                    response = (GetOrdersByStatusResponse)SetWaitDown(request, orderConditionEntity.ShopId, 3);
                    messageTem = new DownloadMessage();
                    orderCodeList = new List<string>();
                    _currentNum = 0;
                    _falseNum = 0;

                    message.IsOk = true;
                    if (response != null && response.orders != null && response.orders.Count > 0)
                    {
                        _isStopDown = false;
                        message.TotalResults += response.orders.Count;
                        _pageSize = DataConvert.ToInt(response.orders.Count);
                        FireInitProgessBared(_pageSize);
                        StringBuilder sb = new StringBuilder();
                        foreach (var orders in response.orders)
                        {
                            orderCodeList.Add(orders.ordersn);
                        }
                        if (orderCodeList.Count > 0)
                        {
                            _waits = new List<EventWaitHandle>();
                            GetResponse getResponse = new GetResponse(ReturnResponse);
                            IAsyncResult ar = getResponse.BeginInvoke(request, out response, orderConditionEntity.ShopId, null, null);
                            messageTem = StartSave(orderConditionEntity, orderCodeList);
                            getResponse.EndInvoke(out response, ar);
                        }
                        message.SuceesTotal += _currentNum - _falseNum;
                    }
                    hasMoreData = response != null && response.more;
                }
                if (response == null || response.orders == null || DataConvert.ToInt(response.orders.Count) <= 0 ||
                    (response.errorResponse != null && response.errorResponse.error_msg.Contains("授权取消或失败")) || _isStopDown)
                {
                    _isStopDown = true;
                    _requestFinish = true;
                }
                else
                {
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                    Log.WriteLog("虾皮下载第" + page + "页下载失败:" + DateTime.Now.ToString() + "原因：" + response.message);
                }
            }
          
        }

        /// <summary>
        /// Matches ReturnResponse so that method can run through BeginInvoke and hand its out reply
        /// back through EndInvoke.
        /// </summary>
        private delegate void GetResponse(GetOrdersByStatusRequest request, out GetOrdersByStatusResponse response, int shopId);

        /// <summary>
        /// Walks the update-time range in 15-day windows at 50 orders per page and runs one listing
        /// per window; any exception ends the run with TotalResults 0.
        /// </summary>
        private DownloadMessage GetOrderByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            GetOrderListRequest request = new GetOrderListRequest();
            try
            {
                DateTime t0 = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime tempTime = DateTime.Now;

                request.pagination_entries_per_page = "50";

                // A 20-day range gives windows of days 0-15 and 15-20; a stop request ends the
                // loop before the next window.
                while (endTime > startTime && _stopThread)
                {
                    //最大可下载时间是15天  如果大于来15天，天数限制为15内 
                    TimeSpan ts = endTime - startTime;
                    double tsMonth = ts.TotalDays;

                    if (tsMonth > 15)
                    {
                        tempTime = startTime.AddDays(15.0);
                    }
                    else
                    {
                        tempTime = endTime;
                    }


                    request.update_time_from = startTime;
                    request.update_time_to = tempTime;
                    GetOrderByUpdate(message, request, orderConditionEntity);
                    startTime = tempTime;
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
        /// Requests one page of the update-time listing, saves its codes in parallel while
        /// ReturnOrderListResponse sends the same request again, then marks the run finished on an
        /// empty or refused reply.
        /// </summary>
        private void GetOrderByUpdate(DownloadMessage message, GetOrderListRequest request, OrderConditionEntity orderConditionEntity)
        {
            int page = 1;
            // Type 1 is the order list call, made without a session.
            GetOrderListResponse response = (GetOrderListResponse)SetWaitDown(request, orderConditionEntity.ShopId, 1);
            _page = page; page++;

            if (response == null)
            {
                Log.WriteLog("GetOrderListResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "GetOrderListResponse请求失败";
                return;
            }

            DownloadMessage messageTem = new DownloadMessage();
            List<string> orderCodeList = new List<string>();
            _currentNum = 0;
            _falseNum = 0;

            message.IsOk = true;
            if (response.orders != null && response.orders.Count > 0)
            {
                message.TotalResults += response.orders.Count;
                _pageSize = DataConvert.ToInt(response.orders.Count);
                FireInitProgessBared(_pageSize);
                StringBuilder sb = new StringBuilder();
                foreach (var orders in response.orders)
                {
                    orderCodeList.Add(orders.ordersn);
                }
                if (orderCodeList.Count > 0)
                {
                    _waits = new List<EventWaitHandle>();
                    OrderListGetResponse getResponse = new OrderListGetResponse(ReturnOrderListResponse);
                    // EndInvoke replaces response with the second reply, so the end check below
                    // reads that reply; a null second reply marks the run finished.
                    IAsyncResult ar = getResponse.BeginInvoke(request, out response, orderConditionEntity.ShopId, null, null);
                    messageTem = StartSave(orderConditionEntity, orderCodeList);
                    getResponse.EndInvoke(out response, ar);
                }
                message.SuceesTotal += _currentNum - _falseNum;
            }
            if (response == null || response.orders == null || DataConvert.ToInt(response.orders.Count) <= 0 ||
                (response.errorResponse != null && response.errorResponse.error_msg.Contains("授权取消或失败")) || _isStopDown)
            {
                _isStopDown = true;
                _requestFinish = true;
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                Log.WriteLog("虾皮下载第" + page + "页下载失败:" + DateTime.Now.ToString() + "原因：" + response.message);
            }
        }
        /// <summary>
        /// Matches ReturnOrderListResponse for the same BeginInvoke and EndInvoke use.
        /// </summary>
        private delegate void OrderListGetResponse(GetOrderListRequest request, out GetOrderListResponse response, int shopId);

        #region 并行抓单

        /// <summary>
        /// Starts the batch's saver threads and waits for all of them, then paces full pages: a
        /// batch of 100 codes that took under five seconds sleeps out the rest of the five seconds,
        /// unless the run has finished.
        /// </summary>
        private DownloadMessage StartSave(OrderConditionEntity orderConditionEntity, IList<string> orderCodeList)
        {
            DownloadMessage message = new DownloadMessage();
            TimeSpan ts;
            DateTime now1 = DateTime.Now; ;
            StartSave(orderCodeList, ref message);
            //等待
            bool IsWait = true;

            //不是最后一页
            if (orderCodeList.Count < 100)
            {
                // A batch under 100 codes is taken as the last page, so no pause follows it.
                IsWait = false;
            }

            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }

            DateTime now2 = DateTime.Now;
            ts = now2 - now1;
            double totalSeconds = ts.TotalSeconds;
            // For 2.3 s elapsed, the floor gives 2 and loop is 0, raised to 1, so the target is
            // five seconds after the start and the sleep is 2.7 s. At 5 s or more no sleep
            // happens.
            int loop = DataConvert.ToInt(Math.Floor(totalSeconds)) / 5;
            if (totalSeconds < 5 && !_requestFinish)
            {
                if (IsWait)
                {
                    loop = loop + 1;
                    DateTime endTime = now1.AddSeconds(loop * 5);
                    ts = endTime - now2;
                    Thread.Sleep(ts);
                }
            }
            return message;
        }

        /// <summary>
        /// Splits the codes over saver threads. More than 20 codes are dealt round-robin by index
        /// into five lists, while 20 or fewer go to one thread; with 23 codes the lists hold 5, 5,
        /// 5, 4 and 4. TotalResults counts the codes handed out, not the ones saved.
        /// </summary>
        private void StartSave(IList<string> orderList, ref DownloadMessage message)
        {
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {
                IList<string> threadT = new List<string>();
                IList<string> threadT1 = new List<string>();
                IList<string> threadT2 = new List<string>();
                IList<string> threadT3 = new List<string>();
                IList<string> threadT4 = new List<string>();
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            threadT.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            threadT1.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            threadT2.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            threadT3.Add(orderList[i]);
                        }
                        else
                        {
                            threadT4.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    // The caller's list itself is handed to the single thread, without a copy.
                    threadT = orderList;

                }

                if (threadT != null && threadT.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle, IList<string>>();
                    // Each thread gets a one-entry dictionary pairing its event with its list. The
                    // event is added to _waits before Start, so the caller's wait covers it.
                    ManualResetEvent eWhorder = new ManualResetEvent(false);
                    _waits.Add(eWhorder);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive if the application exits
                    // mid-run.
                    t.IsBackground = true;
                    dicEwhorder.Add(eWhorder, threadT);
                    t.Start(dicEwhorder);

                    // Registered by managed thread id so Stop can abort it.
                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }

                    message.TotalResults += threadT.Count;
                }

                if (threadT1 != null && threadT1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder1 = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder1 = new ManualResetEvent(false);
                    _waits.Add(eWhorder1);
                    Thread t1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t1.IsBackground = true;
                    dicEwhorder1.Add(eWhorder1, threadT1);
                    t1.Start(dicEwhorder1);

                    if (!_threadList.ContainsKey(t1.ManagedThreadId))
                    {
                        _threadList.Add(t1.ManagedThreadId, t1);
                    }
                    message.TotalResults += threadT1.Count;
                }

                if (threadT2 != null && threadT2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder2 = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder2 = new ManualResetEvent(false);
                    _waits.Add(eWhorder2);
                    Thread t2 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t2.IsBackground = true;
                    dicEwhorder2.Add(eWhorder2, threadT2);
                    t2.Start(dicEwhorder2);

                    if (!_threadList.ContainsKey(t2.ManagedThreadId))
                    {
                        _threadList.Add(t2.ManagedThreadId, t2);
                    }
                    message.TotalResults += threadT2.Count;
                }

                if (threadT3 != null && threadT3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder3 = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder3 = new ManualResetEvent(false);
                    _waits.Add(eWhorder3);
                    Thread t3 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t3.IsBackground = true;
                    dicEwhorder3.Add(eWhorder3, threadT3);
                    t3.Start(dicEwhorder3);

                    if (!_threadList.ContainsKey(t3.ManagedThreadId))
                    {
                        _threadList.Add(t3.ManagedThreadId, t3);
                    }
                    message.TotalResults += threadT3.Count;
                }

                if (threadT4 != null && threadT4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder = new ManualResetEvent(false);
                    _waits.Add(eWhorder);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t.IsBackground = true;
                    dicEwhorder.Add(eWhorder, threadT4);
                    t.Start(dicEwhorder);

                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }
                    message.TotalResults += threadT4.Count;
                }
            }
            else
            {
                // No codes means no threads and no events added to _waits.
                message.TotalResults = 0;
            }
        }

        /// <summary>
        /// Same split and thread start as the ref overload, with the message parameter taken
        /// without ref.
        /// </summary>
        private void StartSave(IList<string> orderList, DownloadMessage message)
        {
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {
                IList<string> threadT = new List<string>();
                IList<string> threadT1 = new List<string>();
                IList<string> threadT2 = new List<string>();
                IList<string> threadT3 = new List<string>();
                IList<string> threadT4 = new List<string>();
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            threadT.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            threadT1.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            threadT2.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            threadT3.Add(orderList[i]);
                        }
                        else
                        {
                            threadT4.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    threadT = orderList;

                }

                if (threadT != null && threadT.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder = new ManualResetEvent(false);
                    _waits.Add(eWhorder);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t.IsBackground = true;
                    dicEwhorder.Add(eWhorder, threadT);
                    t.Start(dicEwhorder);

                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }

                    message.TotalResults += threadT.Count;
                }

                if (threadT1 != null && threadT1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder1 = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder1 = new ManualResetEvent(false);
                    _waits.Add(eWhorder1);
                    Thread t1 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t1.IsBackground = true;
                    dicEwhorder1.Add(eWhorder1, threadT1);
                    t1.Start(dicEwhorder1);

                    if (!_threadList.ContainsKey(t1.ManagedThreadId))
                    {
                        _threadList.Add(t1.ManagedThreadId, t1);
                    }
                    message.TotalResults += threadT1.Count;
                }

                if (threadT2 != null && threadT2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder2 = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder2 = new ManualResetEvent(false);
                    _waits.Add(eWhorder2);
                    Thread t2 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t2.IsBackground = true;
                    dicEwhorder2.Add(eWhorder2, threadT2);
                    t2.Start(dicEwhorder2);

                    if (!_threadList.ContainsKey(t2.ManagedThreadId))
                    {
                        _threadList.Add(t2.ManagedThreadId, t2);
                    }
                    message.TotalResults += threadT2.Count;
                }

                if (threadT3 != null && threadT3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder3 = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder3 = new ManualResetEvent(false);
                    _waits.Add(eWhorder3);
                    Thread t3 = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t3.IsBackground = true;
                    dicEwhorder3.Add(eWhorder3, threadT3);
                    t3.Start(dicEwhorder3);

                    if (!_threadList.ContainsKey(t3.ManagedThreadId))
                    {
                        _threadList.Add(t3.ManagedThreadId, t3);
                    }
                    message.TotalResults += threadT3.Count;
                }

                if (threadT4 != null && threadT4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent eWhorder = new ManualResetEvent(false);
                    _waits.Add(eWhorder);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t.IsBackground = true;
                    dicEwhorder.Add(eWhorder, threadT4);
                    t.Start(dicEwhorder);

                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }
                    message.TotalResults += threadT4.Count;
                }
            }
            else
            {
                message.TotalResults = 0;
            }
        }

        /// <summary>
        /// Saver thread body: takes a semaphore slot, saves each code in its list one at a time,
        /// and updates the shared counters and progress under _lockobj. Its finally block
        /// deregisters the thread, frees the slot and sets the event that StartSave waits on.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks until a slot of the run's semaphore is free.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<string>> dicEwhOrder = (Dictionary<EventWaitHandle, IList<string>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<string>> ewh in dicEwhOrder)
            {
                IList<string> orders = (IList<string>)ewh.Value;
                try
                {
                    foreach (string order in orders)
                    {
                        // _stopThread is set to true at the start of each run. Here false means
                        // stop, and Stop sets it to false.
                        if (!_stopThread)
                        {
                            // Abort throws ThreadAbortException here, so the break is not reached;
                            // the catch below logs it and the finally block still signals the
                            // event.
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            bool res = false;
                            if (_isStopDown)
                            {
                                // A listing end stops the list quietly; the cleanup in finally
                                // still runs.
                                break;
                            }
                            // checkAll false skips the sub-shop search. The session is read from
                            // _sysShop.Appkey at this moment, which the status path sets to the
                            // current sub-shop.
                            res = SaveOrderDetailByCode(order, _sysShop.Id, _isCover, _isSort, false, _sysShop.Appkey);
                            // The lock keeps the increments and the progress values they produce
                            // consistent across the threads; for example, the third code finished
                            // in the batch reports 3 processed.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                if (!res)
                                {
                                    _falseNum++;
                                }
                                try
                                {
                                    // Raised on this saver thread, not on the thread that started
                                    // the run; a handler that throws is logged and does not stop
                                    // the saves.
                                    FireProgressChanged(_page,
                                    _pageSize, _currentNum, _currentNum - _falseNum, "已下载" + _currentNum + "个订单");
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog("更新进度条信息出错，原因：" + ex);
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
                    _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    semaphore.Release();
                    // The event is set after the slot is released, then Abort ends the thread.
                    ewh.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Clears _stopThread, which ends the window and paging loops and makes saver threads abort
        /// at their next code, then aborts the registered threads.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                // Keys are copied first because saver threads remove their own entries from
                // _threadList while this loop runs.
                List<int> threadIds = new List<int>(_threadList.Keys);
                for (int i = 0; i < threadIds.Count; i++)
                {
                    // An entry that was removed between the copy and this lookup makes the indexer
                    // throw. That lands in the catch below.
                    if (_threadList[threadIds[i]].IsAlive || _threadList[threadIds[i]] != null)
                    {
                        _threadList[threadIds[i]].Abort();
                    }
                }
            }
            catch
            {
                _stopThread = false;
            }
        }

        /// <summary>
        /// Blocks until each event in waits is set. EventWaitHandle.WaitAll takes at most 64
        /// handles, so longer lists are cut into groups of 64 plus a remainder, and the groups are
        /// waited on one after another.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            #region 解决主函数最大同时等待数64的问题，分组
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                // For 150 handles first is 2: group 0 holds 0-63 and group 1 holds 64-127, then
                // end is 22, giving a last group of 128-149.
                int first = waits.Count / 64;
                int end = 0;
                for (int i = 0; i < first; i++)
                {
                    List<EventWaitHandle> dicList = new List<EventWaitHandle>();
                    int j = 0;
                    for (int z = i * 64; z < (i + 1) * 64; z++)
                    {
                        dicList.Add(waits[z]);
                        j++;
                    }
                    dic.Add(i, dicList);
                }

                if (waits.Count % 64 > 0)
                {
                    end = waits.Count - (first * 64);
                }

                if (end > 0)
                {
                    List<EventWaitHandle> dicList = new List<EventWaitHandle>();
                    int j = 0;
                    for (int z = 0; z < end; z++)
                    {
                        dicList.Add(waits[first * 64 + z]);
                        j++;
                    }
                    // The remainder is keyed first + 1 rather than first; the keys only keep the
                    // groups apart and are not read.
                    dic.Add(first + 1, dicList);
                }

                foreach (KeyValuePair<int, List<EventWaitHandle>> key in dic)
                {
                    if (key.Value.Count > 0)
                    {
                        EventWaitHandle.WaitAll(key.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles are waited on in one call; StartSave calls this only when
                // _waits has entries, so no empty array comes through it.
                EventWaitHandle.WaitAll(waits.ToArray());
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// 获取UNIX时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static int ConvertDateTimeInt(System.DateTime time)
        {
            // The epoch is treated as UTC and converted into local time, so a local time gives
            // Unix seconds: in a zone eight hours ahead of UTC the epoch becomes 08:00 local, and
            // a local time one hour later yields 3600.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return (int)(time - startTime).TotalSeconds;
        }

        /// <summary>
        /// Target of the GetResponse delegate: lists by status through the three-argument
        /// SetWaitDown, with no session, and yields null on an exception.
        /// </summary>
        private void ReturnResponse(GetOrdersByStatusRequest request, out GetOrdersByStatusResponse response, int shopId)
        {
            try
            {
                response = (GetOrdersByStatusResponse)SetWaitDown(request, shopId, 3);
            }
            catch (Exception)
            {
                response = null;
            }
        }

        /// <summary>
        /// Target of the OrderListGetResponse delegate; on an exception it logs the request's
        /// offset in the page slot of the message and yields null.
        /// </summary>
        private void ReturnOrderListResponse(GetOrderListRequest request, out GetOrderListResponse response, int shopId)
        {
            try
            {
                response = (GetOrderListResponse)SetWaitDown(request, shopId, 1);
            }
            catch (Exception)
            {
                Log.WriteLog("虾皮下载第" + request.pagination_offset + "页下载失败:" + DateTime.Now.ToString());
                response = null;
            }
        }

        /// <summary>
        /// Sends one API call chosen by type: 1 order list, 2 order details, 3 status listing, 4
        /// item detail, 5 image upload, 6 shop info; any other type returns null. On a rate-limit
        /// message one caller may sleep a minute before the call is repeated. Other errors come
        /// back inside the response, and exceptions are logged.
        /// </summary>
        private ShopeeSDK.Response.ShopeeResponse SetWaitDown(object request, int shopId, int type)
        {
            ShopeeSDK.Response.ShopeeResponse response = null;
            try
            {
                if (type == 1)
                {
                    response = ToolServer.XP.Order.GetOrders(request as ShopeeSDK.Request.GetOrderListRequest, shopId);
                }
                else if (type == 2)
                {
                    response = ToolServer.XP.Order.GetOrdersDetails(request as ShopeeSDK.Request.GetOrderDetailsRequest, shopId);
                }
                else if (type == 3)
                {
                    response = ToolServer.XP.Order.GetOrderStatus(request as ShopeeSDK.Request.GetOrdersByStatusRequest, shopId);
                }
                else if (type == 4)
                {
                    response = ToolServer.XP.Order.GetItemDetail(request as ShopeeSDK.Request.GetItemDetailRequest, shopId);
                }
                else if (type == 5)
                {
                    response = ToolServer.XP.Order.UploadImg(request as ShopeeSDK.Request.UploadImgRequest, shopId);
                }
                else if (type == 6)
                {
                    response = ToolServer.XP.Order.ShopInfo(request as ShopeeSDK.Request.GetShopInfoRequest, shopId);
                }
                if (response == null)
                {
                    return null;
                }
                if (response.errorResponse != null)
                {
                    string msg = response.errorResponse.error_msg;
                    // Both messages are treated as rate limiting; the retry repeats for as long as
                    // the reply keeps carrying one of them.
                    if (msg.Contains("请调整调用频率") || msg.Contains("调用过于频繁"))
                    {
                        lock (_lockobj)
                        {
                            _waitCount++;
                        }

                        lock (_lockCount)
                        {
                            // The first caller that gets here while the run is unfinished and no
                            // sleep has happened sleeps 60 seconds while holding _lockCount;
                            // Application.DoEvents processes pending window messages once before
                            // that.
                            if (!_requestFinish && !_isWait)
                            {
                                _isWait = true;
                                Log.WriteLog("执行休眠");
                                Application.DoEvents();
                                Thread.Sleep(60 * 1000);
                                Log.WriteLog("执行休眠结束");
                            }
                        }

                        lock (_lockobj)
                        {
                            _waitCount--;
                        }
                        // Recursive retry with the same request and type; each repeated limit
                        // message adds one stack level.
                        response = SetWaitDown(request, shopId, type);
                    }
                }
                else
                {
                    // A clean reply clears _isWait only when no other caller is inside rate-limit
                    // handling, so the next limit after that can sleep again.
                    if (_waitCount == 0)
                    {
                        _isWait = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("请求接口失败，原因" + ex);
            }
            return response;
        }

        /// <summary>
        /// Same dispatch and rate-limit handling as the three-argument overload, except that types
        /// 2 and 3 pass session to the call.
        /// </summary>
        private ShopeeSDK.Response.ShopeeResponse SetWaitDown(object request, int shopId, int type, string session)
        {
            ShopeeSDK.Response.ShopeeResponse response = null;

            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);

            try
            {
                if (type == 1)
                {
                    response = ToolServer.XP.Order.GetOrders(request as ShopeeSDK.Request.GetOrderListRequest, shopId);
                }
                else if (type == 2)
                {
                    response = ToolServer.XP.Order.GetOrdersDetails(request as ShopeeSDK.Request.GetOrderDetailsRequest, shopId, session);
                }
                else if (type == 3)
                {
                    response = ToolServer.XP.Order.GetOrderStatus(request as ShopeeSDK.Request.GetOrdersByStatusRequest, shopId, session);
                }
                else if (type == 4)
                {
                    response = ToolServer.XP.Order.GetItemDetail(request as ShopeeSDK.Request.GetItemDetailRequest, shopId);
                }
                else if (type == 5)
                {
                    response = ToolServer.XP.Order.UploadImg(request as ShopeeSDK.Request.UploadImgRequest, shopId);
                }
                else if (type == 6)
                {
                    response = ToolServer.XP.Order.ShopInfo(request as ShopeeSDK.Request.GetShopInfoRequest, shopId);
                }
                if (response == null)
                {
                    return null;
                }
                if (response.errorResponse != null)
                {
                    string msg = response.errorResponse.error_msg;
                    if (msg.Contains("请调整调用频率") || msg.Contains("调用过于频繁"))
                    {
                        lock (_lockobj)
                        {
                            _waitCount++;
                        }

                        lock (_lockCount)
                        {
                            if (!_requestFinish && !_isWait)
                            {
                                _isWait = true;
                                Log.WriteLog("执行休眠");
                                Application.DoEvents();
                                Thread.Sleep(60 * 1000);
                                Log.WriteLog("执行休眠结束");
                            }
                        }

                        lock (_lockobj)
                        {
                            _waitCount--;
                        }
                        // The retry goes through the three-argument overload, so the repeated call
                        // carries no session.
                        response = SetWaitDown(request, shopId, type);
                    }
                }
                else
                {
                    if (_waitCount == 0)
                    {
                        _isWait = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("请求接口失败，原因" + ex);
            }
            return response;
        }


        #region
        public string ToolCode { get; set; }
        /// <summary>
        /// 下载进度变化事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        /// <summary>
        /// 下载进度完成事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;
        /// <summary>
        /// 下载快递协议初始化进度条
        /// </summary>
        public event InitProgressBar InitProgressBared;
        /// <summary>
        /// Raises progress only when a handler is attached; saver threads call it under _lockobj,
        /// and the by-code loop calls it directly.
        /// </summary>
        private void FireProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pageSize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        private void FireDownloadEnded(DownloadMessage message, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(message, failCount);
            }
        }
        /// <summary>
        /// Sets the progress bar total; called with the batch size before each batch.
        /// </summary>
        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }
        #endregion

        #region 对未知错误进行刷新操作
        /// <summary>
        /// 对未知错误进行刷新操作
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            // Reads the last refresh time stored for this shop. An empty value or a gap of two or
            // more whole days triggers a refresh, since Days counts full days only: 1 day 23 hours
            // gives 1 and does not refresh.
            string str = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            if (string.IsNullOrEmpty(str) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(str)).Days > 1)
            {
                bool res = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (res)
                {
                    // The time is stored only after a successful refresh, so a failed one is tried
                    // again on the next call.
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + res);
            }
        }
        #endregion  
    }
}
