/*
 * Downloads orders for one shop through ToolServer.ELM.Order, saves each order's detail through
 * the DAO, and reports progress through events. Download resets the per-run state, loads the shop,
 * and probes the order-list API. It then takes one of two paths. In the by-code path, codes are
 * batched in tens and each code gets its own detail thread, with at most three running at once. In
 * the time-range path, each status is paged through the list API and each non-empty page is handed
 * to a SaveOrder thread. Workers update _currentNum and _failNum under _lockNumObj and lower their
 * thread count in finally, while the starting thread waits for those counts by pumping Windows
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.Common;
using ELMSDK.Response;
using ELMSDK.Request;
using System.Windows.Forms;
using System.Threading;
namespace jalrero.ELMDDOrderPrint.Service
{
    public class DownloadOfELMDDOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Per-run values reset by Download: _page counts batches started in the by-code path and
        /// _pageSize is the size of the current batch; both are passed to progress events from that
        /// path.
        /// </summary>
        private int _page = 0;
        private int _pageSize = 0;
        /// <summary>
        /// Shared with worker threads and changed only under _lockNumObj: _currentNum counts orders
        /// attempted and _failNum counts the attempts whose save did not succeed.
        /// </summary>
        private int _currentNum = 0;
        private int _failNum = 0;

        /// <summary>
        /// Acts as a keep-running flag: Download sets it true before any work starts,
        /// CallInterfaceByDetail aborts when it is false, and SaveOrderDetail stops paging when it
        /// is false.
        /// </summary>
        private bool _stopThread = false;
        private Semaphore semaphore = new Semaphore(5, 5);
        private Sys_shop _shop = null;
        /// <summary>
        /// Collects codes that failed in the by-code path, each followed by ';', and is written to
        /// user config after all batches finish.
        /// </summary>
        private string _failCode = string.Empty;

        private IDownloadOfELMDDDetailDao _downloadOfELMDDQDetailDao = null;
        /// <summary>
        /// Static locks, one per group of shared values: _lockNumObj guards the progress counters,
        /// _lockListObj guards the list-thread count and TotalResults, and _lockDetailObj guards
        /// the detail-thread count.
        /// </summary>
        private static readonly object _lockNumObj = new object();
        private static readonly object _lockListObj = new object();
        private static readonly object _lockDetailObj = new object();
        /// <summary>
        /// Static, so every instance of this class shares them. _threadListCount counts running
        /// SaveOrder threads and _threadDetailCount counts running CallInterfaceByDetail threads.
        /// Each count is raised by the thread that starts the worker and lowered in the worker's
        /// finally block.
        /// </summary>
        private static int _threadListCount = 0;
        private static int _threadDetailCount = 0;
        public string ToolCode { get; set; }
        public DownloadOfELMDDOrderDetailService(IDownloadOfELMDDDetailDao DownloadOfELMDDQOrderDetailDao)
        {
            this._downloadOfELMDDQDetailDao = DownloadOfELMDDQOrderDetailDao;
            // Registers the DAO with the base class in addition to keeping it in the field.
            RegisterDao(this._downloadOfELMDDQDetailDao);
        }

        #region

        /// <summary>
        /// Resets all per-run state, including the static thread counts, then chooses a path.
        /// Orders are fetched by code when IsSearchByCode is set, and otherwise by time range; the
        /// update mode takes the same route as the create mode. A missing shop or a failed API
        /// probe returns IsOk false with zero totals.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            _page = 0;
            _pageSize = 0;
            _currentNum = 0;
            _failNum = 0;
            _failCode = string.Empty;

            // Must be true before any worker starts, or workers abort and paging ends at once.
            _stopThread = true;
            _threadListCount = 0;
            _threadDetailCount = 0;

            _downloadOfELMDDQDetailDao.InitInfo();
            DownloadMessage message = new DownloadMessage();
            // Cached in _shop because worker threads save every order against this shop.
            _shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            if (_shop == null)
            {
                message.IsOk = false;
                message.TotalResults = 0;
                message.SuceesTotal = 0;
                Log.WriteLog("店铺信息不存在！");
            }
            else
            {
                //判断接口是否正常开启
                if (this.CheckInterfaceIsUse(orderConditionEntity))
                {
                    if (orderConditionEntity.IsSearchByCode)
                    {
                        message = this.SaveOrderDetailByCode(orderConditionEntity);
                    }
                    else
                    {
                        if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.DownloadByCreate.ToString())
                        {
                            message = SaveOrderDetailByCreate(orderConditionEntity);
                        }
                        else
                        {
                            message = SaveOrderDetailByUpdate(orderConditionEntity);
                        }
                    }
                }
                else
                {
                    message.IsOk = false;
                    message.TotalResults = 0;
                    message.SuceesTotal = 0;
                }
            }

            // The time-range path can return while its last SaveOrder threads are still running,
            // so this waits for them to finish before returning. DoEvents keeps the form
            // responsive during the wait.
            while (_threadListCount > 0)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }

            return message;
        }

        /// <summary>
        /// 调用接口测试 判断接口是否能正常使用
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public bool CheckInterfaceIsUse(OrderConditionEntity orderConditionEntity)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            if (shop == null)
            {
                Log.WriteLog("订单下载失败,获取不到店铺信息");
                return false;
            }

            // Probes with a page-1 list request for the shop; only a reply whose Body.Error equals
            // "success" counts as working.
            OrderListRequest request = new OrderListRequest();
            request.BaiduShopId = shop.Username.ToString();
            request.Page = "1";
            OrderListResponse orderList = ToolServer.ELM.Order.OrderList(shop.Id, request);

            if (orderList == null || orderList.Body == null || orderList.Body.Error != "success")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据单号下载订单详情
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            // Null or empty OrderCodes returns a default message and leaves the counters
            // untouched.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    List<string> orderids = new List<string>();

                    // Outer ';' are trimmed first, so "A;B;" splits into A and B, while a single
                    // code takes the else branch; line breaks are stripped from each code.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] tids = orderConditionEntity.OrderCodes.Trim(';').Split(';');

                        for (int i = 0; i < tids.Length; i++)
                        {
                            orderids.Add(tids[i].Replace("\r\n", "").Trim());
                        }
                    }
                    else
                    {
                        orderids.Add(orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim().Trim(';').Trim());
                    }


                    // Groups codes into batches of ten keyed 0, 1, 2 and so on. The key m moves on
                    // after every tenth code, so 23 codes give batches of 10, 10 and 3.
                    int m = 0;
                    Dictionary<int, IList<string>> oidDic = new Dictionary<int, IList<string>>();
                    for (int i = 0; i < orderids.Count; i++)
                    {
                        if (oidDic.ContainsKey(m))
                        {
                            oidDic[m].Add(orderids[i]);
                        }
                        else
                        {
                            oidDic[m] = new List<string>() { orderids[i] };
                        }
                        if ((i + 1) % 10 == 0)
                        {
                            m++;
                        }
                    }

                    if (oidDic != null && oidDic.Count > 0)
                    {
                        // Batches run one after another: each resets the progress bar to its size,
                        // and StartThreadingByCode blocks until all of that batch's threads have
                        // ended.
                        foreach (int key in oidDic.Keys)
                        {
                            _page++;
                            _pageSize = DataConvert.ToInt(oidDic[key].Count);
                            FireInitProgessBared(_pageSize);
                            StartThreadingByCode(orderConditionEntity.ShopId, oidDic[key]);
                        }
                        // Saves the ';'-separated failed codes under AppConfig / ELMDDFailCode /
                        // ELMDDCode.
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ELMDDFailCode", "ELMDDCode", _failCode);
                    }


                    message.IsOk = true;
                    // _currentNum counts every attempt, so TotalResults includes failures.
                    message.TotalResults = _currentNum;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.TotalResults = 0;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog("按订单编号下载失败，原因：" + ex);
                }
                // For example, 23 attempts with 2 failures give SuceesTotal 21; no attempts gives
                // 0.
                message.SuceesTotal = _currentNum == 0 ? 0 : _currentNum - _failNum;
            }
            return message;
        }

        /// <summary>
        /// 通过订单编号拉去订单
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderCodeList"></param>
        private void StartThreadingByCode(int shopId, IList<string> orderCodeList)
        {
            // Starts one thread per code, waiting while three are already running, then blocks
            // until every detail thread has ended. DoEvents keeps the UI alive during both waits.
            foreach (string orderCode in orderCodeList)
            {
                while (_threadDetailCount >= 3)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(100);
                }
                // The worker takes a single object, so the shop id and the code travel as a
                // one-entry dictionary keyed by shop id.
                Dictionary<int, string> dic = new Dictionary<int, string>();
                dic.Add(shopId, orderCode);
                new Thread(this.CallInterfaceByDetail) { IsBackground = true }.Start(dic);
                lock (_lockDetailObj)
                {
                    _threadDetailCount++;
                }
            }

            // Blocks until every detail thread has lowered the count, so the next batch starts
            // only after this one ends.
            while (_threadDetailCount > 0)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 通过订单编号下载
        /// </summary>
        /// <param name="obj"></param>
        private void CallInterfaceByDetail(object obj)
        {
            // Fetches one order's detail and saves it with the DAO. A null reply, a non-zero ErrNo
            // or a save exception appends the code to _failCode and logs it.
            try
            {
                Dictionary<int, string> dic = obj as Dictionary<int, string>;
                foreach (int shopId in dic.Keys)
                {
                    bool status = false;
                    try
                    {
                        // When _stopThread is false the thread aborts itself; the abort skips the
                        // counter update, but the finally block still lowers the thread count.
                        if (!_stopThread)
                        {
                            System.Threading.Thread.CurrentThread.Abort();
                            break;
                        }

                        OrderDetailRequest request = new OrderDetailRequest();
                        request.OrderId = dic[shopId];

                        OrderDetailResponse response = ToolServer.ELM.Order.OrderDetail(shopId, request);
                        if (response == null || response.Body == null)
                        {
                            _failCode = _failCode + dic[shopId] + ";";
                            Renrafen.CommonUtil.Log.WriteLog("订单:" + dic[shopId] + "下载失败");
                        }
                        else
                        {
                            // ErrNo 0 with data is the success path; any other ErrNo is logged
                            // together with Body.Error.
                            if (response.Body.ErrNo == 0 && response.Body.Data != null)
                            {
                                if (response.Body.Data != null)
                                {
                                    try
                                    {
                                        OrderDetailData orderDetailResponse = response.Body.Data;
                                        // status stays false unless the DAO reports that the save
                                        // succeeded.
                                        status = _downloadOfELMDDQDetailDao.SaveOrderDetail(orderDetailResponse, _shop);
                                    }
                                    catch (Exception ex)
                                    {
                                        _failCode = _failCode + dic[shopId] + ";";
                                        Log.WriteLog("保存订单" + dic[shopId] + "出错，原因：" + ex.Message.ToString());
                                    }
                                }
                                else
                                {
                                    _failCode = _failCode + dic[shopId] + ";";
                                    Log.WriteLog("订单:" + dic[shopId] + "下载失败");
                                }
                            }
                            else
                            {
                                _failCode = _failCode + dic[shopId] + ";";
                                Log.WriteLog("订单:" + dic[shopId] + "下载失败,原因：" + response.Body.Error);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception caught here is logged, but the code is not added to
                        // _failCode; status stays false, so the order still counts as failed.
                        Log.WriteLog("订单:" + dic[shopId] + "下载失败，原因：" + ex);
                    }
                    // Every attempt raises _currentNum, and a failed one also raises _failNum. Progress reports
                    // _currentNum as the number downloaded and _currentNum - _failNum as the
                    // number of successes.
                    lock (_lockNumObj)
                    {
                        _currentNum++;
                        if (!status)
                        {
                            _failNum++;
                        }
                        FireProgressChanged(_page, _pageSize, _currentNum, _currentNum - _failNum,
                            "已下载" + _currentNum.ToString() + "个订单"

                            );
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载订单出错，" + ex);
            }
            finally
            {
                // Lowered in finally so the waits in StartThreadingByCode end even when the worker
                // throws.
                lock (_lockDetailObj)
                {
                    _threadDetailCount--;
                }
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 按创建时间下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Downloads by time range. The range is capped to the last 90 days, and each
            // ';'-separated status in State is then paged through GetMessage. One message object
            // is shared across statuses, so TotalResults sums over all of them.
            DownloadMessage message = new DownloadMessage();
            try
            {
                DateTime time_Now = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;

                // Days is whole days, so a range of 100 days keeps only its last 90, while 89 days
                // and some hours is left unchanged.
                if ((endTime - startTime).Days >= 90)
                {
                    startTime = endTime.AddDays(-90);
                }

                // Each status is converted to an int; a status that converts to 0 is sent with no
                // status filter in GetMessage.
                String[] status = orderConditionEntity.State.Trim(';').Split(';');
                for (int i = 0; i < status.Length; i++)
                {
                    try
                    {
                        Sys_shop shop = _shop;
                        if (shop == null)
                        {
                            Log.WriteLog("订单下载失败,获取不到店铺信息");
                            continue;
                        }
                        DowmLoadEntity downloadEntity = new DowmLoadEntity();
                        downloadEntity.Message = message;
                        downloadEntity.OrderCondition = orderConditionEntity;
                        downloadEntity.shopID = shop.Username;
                        downloadEntity.startTime = startTime;
                        downloadEntity.endTime = endTime;
                        downloadEntity.status = DataConvert.ToInt(status[i]);
                        // GetMessage returns the same object it was given in
                        // downloadEntity.Message, so totals build up across statuses.
                        message = this.GetMessage(downloadEntity);

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("开启下载线程失败，原因" + ex);
                    }
                }

            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = ex.Message;
                Log.WriteLog("按创建时间下载失败，原因：" + ex);
            }
            // Unlike the by-code path, the total here comes from list item counts; each item
            // raises _currentNum, and a failed one also raises _failNum.
            message.SuceesTotal = message.TotalResults == 0 ? 0 : message.TotalResults - _failNum;
            return message;
        }

        /// <summary>
        /// 按修改时间
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Sends exactly the same requests as the create mode; no separate update-time filter
            // is applied.
            return this.SaveOrderDetailByCreate(orderConditionEntity);
        }

        /// <summary>
        /// Builds a page-1 list request with start and end as Unix seconds, the shop's Username as
        /// BaiduShopId and an optional status. It then pages through the results with
        /// SaveOrderDetail, which adds to the message passed in.
        /// </summary>
        private DownloadMessage GetMessage(DowmLoadEntity downLoadEntity)
        {
            DownloadMessage returnMessage = new DownloadMessage();
            try
            {
                returnMessage = downLoadEntity.Message;
                OrderConditionEntity orderCondition = downLoadEntity.OrderCondition;
                OrderListRequest request = new OrderListRequest();
                request.Page = "1";
                request.BaiduShopId = downLoadEntity.shopID;
                request.StartTime = DataConvert.ToString(GetTimeStamp(downLoadEntity.startTime));
                request.EndTime = DataConvert.ToString(GetTimeStamp(downLoadEntity.endTime));
                if (downLoadEntity.status != 0)
                {
                    request.Status = DataConvert.ToString(downLoadEntity.status);
                }
                SaveOrderDetail(returnMessage, request, orderCondition.ShopId);

            }
            catch (Exception ex)
            {
                Log.WriteLog("饿了么下载失败:" + DateTime.Now.ToString() + "原因：" + ex.Message);
                returnMessage.IsOk = false;
                returnMessage.TotalResults = returnMessage.TotalResults;
            }

            return returnMessage;
        }

        /// <summary>
        /// Returns null instead of throwing, so the paging loop treats a failed call as a null
        /// reply and stops.
        /// </summary>
        public OrderListResponse ReturnOrderListResponse(OrderListRequest request, int shopId)
        {
            OrderListResponse response = null;
            try
            {
                response = ToolServer.ELM.Order.OrderList(shopId, request);
            }
            catch (Exception ex)
            {
                Log.WriteLog("拉取饿了么订单列表数据失败!" + ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Lets the paging loop call ReturnOrderListResponse through BeginInvoke and EndInvoke.
        /// </summary>
        private delegate OrderListResponse GetOrderNumberListResponse(OrderListRequest request, int shopId);

        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Sums Body.Data.Total from page 1 of each status's list request; a status whose call
            // throws or returns no Total adds nothing. Unlike the download path, the time range is
            // not capped and each status string is sent as given, including "0".
            DownloadMessage message = new DownloadMessage();
            String[] status = orderConditionEntity.State.Trim(';').Split(';');

            for (int i = 0; i < status.Length; i++)
            {
                try
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
                    if (shop == null)
                    {
                        Log.WriteLog("订单下载失败,获取不到店铺信息");
                        continue;
                    }
                    OrderListRequest request = new OrderListRequest();
                    request.BaiduShopId = shop.Username.ToString();
                    request.Page = "1";
                    request.Status = status[i];
                    request.StartTime = DataConvert.ToString(GetTimeStamp(orderConditionEntity.StartTime));
                    request.EndTime = DataConvert.ToString(GetTimeStamp(orderConditionEntity.EndTime));
                    OrderListResponse orderList = ToolServer.ELM.Order.OrderList(shop.Id, request);
                    if (orderList != null && orderList.Body != null && orderList.Body.Data != null
                        && !string.IsNullOrEmpty(orderList.Body.Data.Total))
                    {
                        message.TotalResults += DataConvert.ToInt(orderList.Body.Data.Total);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单总数失败!，原因" + ex);
                }
            }
            return message;
        }

        /// <summary>
        /// 查询订单列表
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        private void SaveOrderDetail(DownloadMessage message, OrderListRequest request, int shopId)
        {
            // Fetches page 1 synchronously, then loops. Each non-empty page goes to a new
            // SaveOrder thread, its item count is added to TotalResults, and the next page is
            // requested. A null reply or non-zero ErrNo ends the loop with IsOk false.
            try
            {
                IAsyncResult async = null;
                GetOrderNumberListResponse getOrderNumberListResponse = null;
                OrderListResponse response = ToolServer.ELM.Order.OrderList(shopId, request);

                bool isBack = true;
                message.IsOk = true;
                async = null;
                getOrderNumberListResponse = null;

                // Pages until a reply is null, has an error, or comes back empty. Only a null or
                // error reply leaves IsOk false.
                while (isBack)
                {
                    //说明拉取完成 or 发生错误
                    if (response == null || response.Body.ErrNo != 0 || response.Body.Data == null || response.Body.Data.List.Count <= 0)
                    {
                        isBack = false;

                        if (response != null && response.Body.ErrNo != 0)
                        {
                            Log.WriteLog("下载失败，原因：" + response.Body.Error);
                        }
                        if (response == null || response.Body.ErrNo != 0)
                        {
                            message.IsOk = false;
                        }
                        break;
                    }
                    else if (response.Body.Data != null && response.Body.Data.List.Count > 0)
                    {
                        // Paging continues only while _stopThread is true; otherwise it ends with
                        // IsOk still true.
                        if (_stopThread)
                        {
                            // A new list thread starts only once five or fewer are running, and
                            // only this loop starts them, so at most six run at once.
                            while (_threadListCount > 5)
                            {
                                Application.DoEvents();
                                Thread.Sleep(100);
                            }

                            new Thread(this.SaveOrder) { IsBackground = true }.Start(response.Body.Data.List);
                            lock (_lockListObj)
                            {
                                _threadListCount++;
                                // TotalResults counts listed items, not saved orders; it is raised
                                // under the same lock as the thread count.
                                message.TotalResults += DataConvert.ToInt(response.Body.Data.List.Count);
                            }
                        }
                        else
                        {
                            isBack = false;
                            break;
                        }

                        while (_threadListCount > 5)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        // Page is kept as a string, so "1" becomes "2".
                        request.Page = DataConvert.ToString(DataConvert.ToInt(request.Page) + 1);
                        getOrderNumberListResponse = new GetOrderNumberListResponse(this.ReturnOrderListResponse);
                        // EndInvoke right after BeginInvoke blocks until the pool thread returns,
                        // so pages are still fetched one at a time.
                        async = getOrderNumberListResponse.BeginInvoke(request, shopId, null, null);

                        if (async != null && getOrderNumberListResponse != null)
                        {
                            response = getOrderNumberListResponse.EndInvoke(async);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("请求列表接口失败，原因：" + ex);
            }
        }

        /// <summary>
        /// 查询订单详情
        /// </summary>
        /// <param name="obj"></param>
        private void SaveOrder(object obj)
        {
            // Worker for one list page: it fetches and saves each order's detail in turn and
            // updates the shared counters after each order. Progress is fired with page and page
            // size 0, because this path has no batches.
            bool status = true;
            try
            {
                // obj must be the page's List<ListItem> as passed by SaveOrderDetail.
                List<ListItem> listItemList = obj as List<ListItem>;

                foreach (ListItem li in listItemList)
                {
                    String tid = li.OrderId;
                    Sys_shop shop = _shop;
                    //实例化查询订单详情请求对象
                    OrderDetailRequest request = new OrderDetailRequest();

                    request.OrderId = tid;
                    OrderDetailResponse orderDetailResponse = ToolServer.ELM.Order.OrderDetail(shop.Id, request);
                    // A null response or Body counts this order as failed.
                    if (orderDetailResponse == null || orderDetailResponse.Body == null)
                    {
                        status = false;
                    }
                    else if (orderDetailResponse.Body.Data != null)
                    {
                        status = _downloadOfELMDDQDetailDao.SaveOrderDetail(orderDetailResponse.Body.Data, shop);
                    }

                    lock (_lockNumObj)
                    {
                        _currentNum += 1;
                        if (!status)
                        {
                            _failNum += 1;
                        }
                        FireProgressChanged(0, 0, _currentNum, _currentNum - _failNum, "已下载" + _currentNum.ToString() + "个订单");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the rest of this page; the remaining orders are not counted
                // in _currentNum or _failNum.
                status = false;
                Log.WriteLog("下载失败，原因：" + ex);
            }
            finally
            {
                // Lowered in finally so the waits in SaveOrderDetail and Download can end even
                // after an exception.
                lock (_lockListObj)
                {
                    _threadListCount--;
                }
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        public void Stop()
        {
        }

        /// <summary>
        ///  进度通知事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Raised with the batch size before each by-code batch.
        /// </summary>
        public event InitProgressBar InitProgressBared;

        #endregion

        #region event

        //进度通知
        private void FireProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Called by worker threads while they hold _lockNumObj, so handlers run on those
            // threads, one at a time.
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        //下载完成
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }

        #endregion

        #region private method
        /// <summary>
        /// 转换时间戳
        /// </summary>
        /// <returns></returns>
        private long GetTimeStamp(DateTime dateTime)
        {
            // Converts to UTC and counts seconds since 1970-01-01 through DataConvert.ToLong; one
            // day after that instant gives 86400.
            return DataConvert.ToLong((dateTime.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
        }
        #endregion

        #region
        /// <summary>
        /// Carries one status query's inputs into GetMessage. shopID holds the shop's Username,
        /// which is sent as BaiduShopId, and status 0 means no status filter.
        /// </summary>
        public class DowmLoadEntity
        {
            public DownloadMessage Message = null;
            public OrderConditionEntity OrderCondition = null;
            public String shopID;
            public DateTime startTime;
            public DateTime endTime;
            public int status = 0;
            public int afterSaleStatus = 0;

        }
        #endregion
    }
}
