/*
 * Downloads C2M seller-view orders for one shop through the ToolServer order API and stores each
 * order's detail through the DAO. There are two modes: a typed list of order codes fetched one at
 * a time, or a modification-time range cut into windows and read in pages of 20.
 * GetOrderTotalResults counts orders and also loads the sorting table that every save receives;
 * without that call, saves get the empty table the field starts with. In range mode, each page's
 * orders are spread over up to five background threads while the next page is fetched
 * asynchronously. Progress and completion go out through the ProgressChanged and DownloadEnded
 * events.
 */
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using DalreTro.Request;
using DalreTro.Response;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace jalrero.AliC2MOrderPrint.Service
{
    public class DownloadOfAliC2MOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        #region Fields
        /// <summary>
        /// Static, so one lock is shared by every instance. Worker threads take it to update the
        /// counters and raise progress one at a time.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Static registry of worker threads, keyed by managed thread id, which Stop walks to abort
        /// them. Download replaces it with a new dictionary at the start of each run, and that new
        /// dictionary is shared by all instances.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        private IDownloadOfAliC2MOrderDetailDao _downloadOfIxvonexOrderDetailDao;
        /// <summary>
        /// Result of the last Download, also returned by it.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Set by SaveOrderDetailByUpdateNew and read by the worker threads, because a worker only
        /// receives its order list when it starts.
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// The cover flag for the range download, read by the worker threads for the same reason.
        /// </summary>
        private bool _isCover;
        /// <summary>
        /// Orders processed and orders whose save failed in the current range download. Both are
        /// changed only under _lockobj, and _falseNum becomes the failure count passed to
        /// DownloadEnded.
        /// </summary>
        private int _currentNum = 0;
        private int _falseNum = 0;
        /// <summary>
        /// Static, and set by GetOrderTotalResults. In code mode it is left at 0.
        /// </summary>
        private static int _tatolCount = 0;
        /// <summary>
        /// District/company table from GetDistrictIdAndCompanyId, handed unchanged to every
        /// SaveOrderDetail call.
        /// </summary>
        private DataTable _sortingDT = new DataTable();
        /// <summary>
        /// Recreated by each Download. Every worker takes one slot before saving and gives it back
        /// in its finally block.
        /// </summary>
        private System.Threading.Semaphore semaphore;
        /// <summary>
        /// True means keep going. Download sets it, Stop clears it, and the window loop, the page
        /// loop and each worker check it before their next unit of work.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// One ManualResetEvent per worker started for the current page. The list is rebuilt for
        /// every page so the wait covers only that page's workers.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits;
        #endregion
        public string ToolCode { get; set; }

        public DownloadOfAliC2MOrderDetailService(IDownloadOfAliC2MOrderDetailDao DownloadOfIxvonexOrderDetailDao)
        {
            // The DAO is kept for direct calls and also registered with the base class.
            _downloadOfIxvonexOrderDetailDao = DownloadOfIxvonexOrderDetailDao;
            //新添加的代码RegisterDao的数据库提供程序，父类的方法或属性。
            RegisterDao(_downloadOfIxvonexOrderDetailDao);
        }

        #region 获取总数
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Loaded here and cached in _sortingDT, so Download reuses whatever table the last
            // count loaded.
            DataTable dt = _downloadOfIxvonexOrderDetailDao.GetDistrictIdAndCompanyId();
            this._sortingDT = dt;

            // Cleared first, so code mode ends with 0 while range mode stores the counted total.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                DownloadMessage message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                _tatolCount = Renrafen.CommonUtil.DataConvert.ToInt(message.TotalResults);
                return message;
            }
        }

        /// <summary>
        /// Counts codes without calling the API. Semicolons take precedence over commas, and only
        /// outer separators are trimmed. For example, "A;B;C;" trims to "A;B;C", which splits into
        /// 3 codes; "A,B;C" splits on ';' alone into 2; "A" alone counts as 1. For null or empty
        /// input TotalResults is not set, yet IsOk is still true.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage msg = new DownloadMessage();
            msg.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // The Trim calls stop a lone trailing separator such as "A;" from being taken as a
                // list.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                {
                    string[] code = null;
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        code = orderConditionEntity.OrderCodes.Trim(';').Split(';');

                    }
                    else
                    {
                        code = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                    }
                    msg.TotalResults = code.Length;
                }
                else
                {
                    msg.TotalResults = 1;
                }
            }
            return msg;
        }
        /// <summary>
        /// Asks the list API for one row only, to read its TotalCount. Create mode looks at orders
        /// waiting for the seller to ship that were modified in the last 10 days. Otherwise the
        /// caller's range and state are used, and "allstatus" leaves OrderStatus unset so every
        /// status is counted.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            //新建下载消息实例
            DownloadMessage message = new DownloadMessage();

            //根据ID查找店铺信息
            Sys_shop sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            //新建tradelist实例并设置参数
            ixvonexAscpTradeSellerViewGetListRequest request = new ixvonexAscpTradeSellerViewGetListRequest();
            // With page size 1 the reply stays minimal; only TotalCount is read from it.
            request.PageSize = 1;
            request.Page = 1;
            //开始下载订单
            try
            {
                //根据创建与更新订单不同设置时间和订单状态
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    request.OrderStatus = "waitsellersend";
                    request.ModifyStartTime = DateTime.Now.AddDays(-10);
                    request.ModifyEndTime = DateTime.Now;
                    GetMessage(message, request, orderConditionEntity.ShopId);
                }
                else
                {
                    DateTime start = orderConditionEntity.StartTime;
                    DateTime end = orderConditionEntity.EndTime;
                    request.ModifyStartTime = start;
                    request.ModifyEndTime = end;
                    // TrimEnd(';') lets "allstatus;" and a single state with a trailing separator
                    // match.
                    if (orderConditionEntity.State.TrimEnd(';') != "allstatus")
                    {
                        request.OrderStatus = orderConditionEntity.State.TrimEnd(';');
                    }
                    GetMessage(message, request, orderConditionEntity.ShopId);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the API call lands here, so the caller receives a zero count
                // with the error text instead of an exception.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;

                //写入日志
                Log.WriteLog(ex.Message);
            }

            return message;
        }


        /// <summary>
        /// Adds up TotalCount across every entry in response.Responses, skipping null entries and
        /// null results. IsOk is set to true only when the status code is "200"; a null response or
        /// another code leaves the message as it was. Exceptions from the API call are not caught
        /// here and reach the caller's catch.
        /// </summary>
        private void GetMessage(DownloadMessage message, ixvonexAscpTradeSellerViewGetListRequest request, int shopId)
        {


            ixvonexAscpTradeSellerViewGetListResponse response = Renrafen.ToolBox.Tool.ToolServer.C2M.Order.AscpTradeSellerViewGetList(request, shopId);
            if (response != null)
            {
                if (response.Status.Code == "200")
                {
                    message.IsOk = true;
                    foreach (AscpOrderListResponse tradeSold in response.Responses)
                    {
                        if (tradeSold != null)
                        {
                            AscpOrderListResult trades = tradeSold.Result;
                            if (trades != null)
                            {
                                message.TotalResults += DataConvert.ToInt(trades.TotalCount);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 订单下载

        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Worker slots are twice the processor count plus two, with a floor of 5. For example,
            // 1 core gives 4 and is raised to 5, 2 cores give 6, and 8 cores give 18.
            int thread = Environment.ProcessorCount * 2 + 2 < 5 ? 5 : Environment.ProcessorCount * 2 + 2;
            // Initial and maximum count are equal, so every slot starts free.
            semaphore = new System.Threading.Semaphore(thread, thread);
            _falseNum = 0;
            _currentNum = 0;
            // Set before either mode runs, so a Stop issued before Download has no lasting effect.
            _stopThread = true;
            _message = new DownloadMessage();
            // A fresh thread registry and wait list per run, so threads from an earlier run are
            // not aborted again by Stop.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();

            if (orderConditionEntity.IsSearchByCode)
            {
                _message = this.SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                _message = SaveOrderDetailByUpdateNew(orderConditionEntity);
            }
            if (_message.IsOk)
            {
                // On success, TotalResults is reported as the success count. In code mode
                // _falseNum stays 0, because that path counts failures locally and records them in
                // the user config.
                FireDownloadEnded(Renrafen.CommonUtil.DataConvert.ToInt(_message.TotalResults), _falseNum);
            }
            else
            {
                // Any failure reports zero successes and zero failures, whatever was saved before
                // it.
                FireDownloadEnded(0, 0);
            }
            return _message;
        }
        /// <summary>
        /// Saves each code in turn on the calling thread, splitting the codes the same way
        /// GetOrderTotalResultsByCode does. Failed codes are joined with ';' and written to the
        /// IxvonexFailCode user config. For "A;B" where B fails, TotalResults is 1 and the stored
        /// value is "B;". The config is written on success and on exception, and an empty string
        /// replaces any earlier list.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string failCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int successCount = 0;
            int failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                    {
                        string[] code = null;
                        if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                        {
                            code = orderConditionEntity.OrderCodes.Trim(';').Split(';');

                        }
                        else
                        {
                            code = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                        }
                        for (int i = 0; i < code.Length; i++)
                        {
                            // CRLF is stripped from each code, which handles codes pasted one per
                            // line next to separators.
                            if (SaveOrderDetailByCodeNew(code[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                            {
                                successCount += 1;
                            }
                            else
                            {
                                failCount += 1;
                                failCode = failCode + code[i].Replace("\r\n", "") + ";";
                            }

                            // Progress after every code: items tried so far and how many of them
                            // succeeded.
                            FireProgressChanged(i + 1, successCount, "已下载" + (i + 1).ToString() + "个订单。");
                        }
                        // Only successful saves count toward TotalResults here, unlike range mode.
                        message.TotalResults = successCount;
                    }
                    else
                    {
                        if (SaveOrderDetailByCodeNew(orderConditionEntity.OrderCodes.Trim(';'), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // The raw input, untrimmed, is recorded as the failed code.
                            failCode = orderConditionEntity.OrderCodes;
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

                // Runs after the try/catch on both paths, so the failures recorded before an
                // exception are kept.
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "IxvonexFailCode", "IxvonexCode", failCode);
            }
            return message;
        }

        /// <summary>
        /// Fetches one order by id and saves the detail of every result it returns. It returns
        /// false for a null response or list, a non-"200" status, an empty list, or any exception.
        /// Otherwise it returns true; the DAO's return value is not checked, and results with a
        /// null Result are skipped without affecting it.
        /// </summary>
        private bool SaveOrderDetailByCodeNew(string code, int shopId, bool isCover, bool isRetry = false)
        {
            string orderCode = "";
            try
            {
                Sys_shop sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);

                DalreTro.Request.ixvonexAscpTradeSellerViewGetRequest request = new DalreTro.Request.ixvonexAscpTradeSellerViewGetRequest();
                request.orderId = code;
                DalreTro.Response.ixvonexAscpTradeSellerViewGetResponse response = Renrafen.ToolBox.Tool.ToolServer.C2M.Order.AscpTradeSellerViewGet(request, shopId);
                if (response == null || response.Responses == null)
                {
                    return false;
                }
                else
                {
                    if (response.Status.Code != "200")
                    {
                        return false;
                    }
                    else
                    {
                        List<AscpTradeGetSellerViewResponse> OrderLists = response.Responses == null ? null : response.Responses;
                        if (OrderLists != null && OrderLists.Count > 0)
                        {
                            foreach (var oderitem in OrderLists)
                            {
                                if (oderitem != null && oderitem.Result != null)
                                {
                                    AscpOrderListResultChild orderInfo = oderitem.Result.Detail;
                                    orderCode = orderInfo.baseInfo.id.ToString();
                                    if (orderInfo != null)
                                    {
                                        if (orderInfo.productItems == null || orderInfo.productItems.Count <= 0)
                                        {
                                            Log.WriteLog("返回商品List为空，重试一次,订单编号：" + orderCode);
                                            Log.WriteLog("返回商品List为空，重试一次,body：" + response.Body);
                                            //由于RPC调用异常导致返回商品为空的问题。再重试一次。
                                            if (!isRetry)
                                            {
                                                // An empty product list is retried once. The isRetry
                                                // flag stops further recursion, and the retry's save
                                                // stands.
                                                return SaveOrderDetailByCodeNew(code, shopId, isCover, true);
                                            }
                                        }
                                        // Also reached on the retry call when the product list is
                                        // still empty, so that order is saved without items.
                                        _downloadOfIxvonexOrderDetailDao.SaveOrderDetail(orderInfo, shopId, isCover, this._sortingDT);
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // orderCode is still empty if the exception happened before the first detail was
                // read.
                Log.WriteLog("保存订单出错:" + orderCode);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Walks the range in windows of at most `hours` hours and saves each window page by page.
        /// For example, 60 hours starting at midnight gives day 1 to day 2, then day 2 to day 3,
        /// then the last 12 hours up to the end. When a window holds more than 5000 orders the same
        /// start is retried with the span halved, 24→12→6→3→1.5→0.75, after which halving is
        /// rounded to two decimals. Any successful window resets the span to 24 hours.
        /// </summary>
        private DownloadMessage SaveOrderDetailByUpdateNew(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.ErrorMessage = "";

            //根据ID查找店铺信息
            Sys_shop sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            // Stored in fields for the worker threads started by StartSaveNew.
            _isCover = orderConditionEntity.IsCoverProperty;

            //新建tradelist实例并设置参数
            ixvonexAscpTradeSellerViewGetListRequest request = new ixvonexAscpTradeSellerViewGetListRequest();
            // Together with each window's TotalCount, this sets the page count worked out in
            // SaveOrderDetailNew.
            request.PageSize = 20;
            try
            {
                //根据创建与更新订单不同设置时间和订单状态
                string state = "";
                // Create mode keeps these defaults: the last 10 days, state "waitsellersend".
                DateTime start = DateTime.Now.AddDays(-10);
                DateTime end = DateTime.Now;
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    state = "waitsellersend";
                }
                else
                {
                    start = orderConditionEntity.StartTime;
                    end = orderConditionEntity.EndTime;
                    if (orderConditionEntity.State.TrimEnd(';') != "allstatus")
                    {
                        // With "allstatus", state stays empty and is sent as an empty OrderStatus
                        // on every window.
                        state = orderConditionEntity.State.TrimEnd(';');
                    }
                }
                DateTime temp = end;
                string testStartTime = string.Empty;
                double hours = 24;
                // Ends once the windows reach end, when Stop clears _stopThread, or on the first
                // failure that is not the 5000-offset case.
                while (start < end && _stopThread)
                {
                    // Equivalent to "the remaining range is longer than `hours` hours".
                    if ((end - start).TotalMinutes > (60 * hours))
                    {
                        temp = start.AddHours(hours);
                    }
                    else
                    {
                        temp = end;
                    }
                    request.ModifyStartTime = start;
                    request.ModifyEndTime = temp;
                    request.OrderStatus = state;
                    // The same message is passed to every window, so TotalResults keeps growing
                    // across windows.
                    SaveOrderDetailNew(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);

                    // Matches the text SaveOrderDetailNew sets when a window's TotalCount exceeds
                    // 5000. The text is cleared so the next attempt starts clean, and start is not
                    // advanced.
                    if (!string.IsNullOrEmpty(message.ErrorMessage) && message.ErrorMessage.IndexOf("返回结果偏移不能超过5000") > -1)
                    {
                        if (hours > 1)
                        {
                            hours = hours / 2;
                        }
                        else
                        {
                            hours = Math.Round(hours / 2, 2);
                        }
                        message.ErrorMessage = "";
                    }
                    else if (message.IsOk)
                    {
                        hours = 24;
                        start = temp;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception discards the running total, even for windows already saved.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;

                //写入日志
                Log.WriteLog(ex.Message);
            }

            return message;
        }

        /// <summary>
        /// Reads page 1 of the window. A null response marks failure. A TotalCount above 5000
        /// returns IsOk true with the offset text, so the caller narrows the window. Otherwise
        /// every page is saved. Each pass hands the page in hand to workers while the next page
        /// loads in the background, waits for the workers, then swaps in the loaded page.
        /// </summary>
        private void SaveOrderDetailNew(DownloadMessage message, ixvonexAscpTradeSellerViewGetListRequest request, int shopId, bool isCover)
        {
            string orderId = string.Empty;

            request.Page = 1;
            ixvonexAscpTradeSellerViewGetListResponse response = Renrafen.ToolBox.Tool.ToolServer.C2M.Order.AscpTradeSellerViewGetList(request, shopId);
            string code = string.Empty;

            if (response == null)
            {
                Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
                return;
            }
            else if (response != null && response.Responses != null && response.Responses.Count > 0
                && response.Responses[0].Result != null && DataConvert.ToInt(response.Responses[0].Result.TotalCount) > 5000)
            {
                message.IsOk = true;
                message.ErrorMessage = "参数错误，返回结果偏移不能超过5000";
                return;
            }
            else
            {
                message.IsOk = true;
                if (response != null && response.Responses != null && response.Responses.Count > 0
                && response.Responses[0].Result != null && response.Responses[0].Result.OrderListResultChild != null && response.Responses[0].Result.OrderListResultChild.Count > 0)
                {
                    try
                    {
                        // Uses the first page's TotalCount. For example, 45 orders at page size 20
                        // gives Math.Ceiling(2.25) = 3 pages.
                        long totalPage = DataConvert.ToLong(Math.Ceiling(DataConvert.ToInt(response.Responses[0].Result.TotalCount) / (decimal)request.PageSize));

                        if (totalPage > 0)
                        {
                            for (int i = 1; i <= totalPage; i++)
                            {
                                if (!_stopThread)
                                {
                                    break;
                                }
                                Dictionary<string, OrderDetail> omcOrderMaps = new Dictionary<string, OrderDetail>();
                                // Set before the background fetch starts, so pass i saves page i
                                // while page i+1 loads. On the last pass this asks for page
                                // totalPage+1.
                                request.Page = i + 1;
                                // If the background fetch returned null, this line throws into the
                                // catch below, which marks the window failed.
                                if (response.Status.Code == "200")
                                {
                                    IList<AscpOrderListResultChild> Info = response.Responses[0].Result.OrderListResultChild;
                                    GetResponse dlgt = GetixvonexAscpTradeSellerViewGetListResponse;
                                    // Asynchronous delegate call, paired with the EndInvoke below
                                    // after the workers finish.
                                    IAsyncResult ar = dlgt.BeginInvoke(request, shopId, null, null);


                                    _waits = new List<EventWaitHandle>();
                                    StartSaveNew(Info);
                                    // Counts the orders handed to workers, not the ones saved
                                    // successfully.
                                    message.TotalResults += Info.Count;

                                    if (_waits.Count > 0)
                                        WaitAllThreadListClose(_waits);
                                    // The page fetched in the background becomes the page saved on
                                    // the next pass. A null here comes from
                                    // GetixvonexAscpTradeSellerViewGetListResponse catching an
                                    // exception.
                                    response = dlgt.EndInvoke(ar);
                                }
                                else
                                {
                                    Log.WriteLog("获取订单列表第" + i + "页出错");
                                    Log.WriteLog(response.Body);
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failure here leaves IsOk false and ErrorMessage set without the offset
                        // text, which makes the window loop stop.
                        Log.WriteLog("下单订单出错，" + ex + ";" + (response != null ? response.Body : ""));
                        message.IsOk = false;
                        message.ErrorMessage = ex.Message;
                    }
                }
                // Cleared on every successful path that reaches here, so the window loop treats
                // this window as done.
                if (message.IsOk)
                {
                    message.ErrorMessage = "";
                }
            }
        }

        /// <summary>
        /// Wraps the list call for the background fetch so exceptions are logged and turned into
        /// null instead of reaching EndInvoke.
        /// </summary>
        private ixvonexAscpTradeSellerViewGetListResponse GetixvonexAscpTradeSellerViewGetListResponse(ixvonexAscpTradeSellerViewGetListRequest request, int shopId)
        {
            try
            {
                return Renrafen.ToolBox.Tool.ToolServer.C2M.Order.AscpTradeSellerViewGetList(request, shopId);
            }
            catch (Exception ex)
            {
                Log.WriteLog("请求接口失败，" + ex);
                return null;
            }
        }



        /// <summary>
        /// Splits one page of orders across worker threads. More than 10 orders are dealt
        /// round-robin by index mod 5; 20 orders give five lists of 4, and Info1 gets indexes 0, 5,
        /// 10 and 15. Ten or fewer go to a single thread. Each non-empty list gets a background
        /// thread, an event in _waits and an entry in _threadList. The thread receives a one-entry
        /// dictionary that maps its event to its list.
        /// </summary>
        private void StartSaveNew(IList<AscpOrderListResultChild> Info)
        {
            if (Info != null && Info.Count > 0)
            {
                IList<AscpOrderListResultChild> Info1 = new List<AscpOrderListResultChild>();
                IList<AscpOrderListResultChild> Info2 = new List<AscpOrderListResultChild>();
                IList<AscpOrderListResultChild> Info3 = new List<AscpOrderListResultChild>();
                IList<AscpOrderListResultChild> Info4 = new List<AscpOrderListResultChild>();
                IList<AscpOrderListResultChild> Info5 = new List<AscpOrderListResultChild>();

                if (Info.Count > 10)
                {
                    for (int i = 0; i < Info.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            Info1.Add(Info[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            Info2.Add(Info[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            Info3.Add(Info[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            Info4.Add(Info[i]);
                        }
                        else
                        {
                            Info5.Add(Info[i]);
                        }
                    }
                }
                else
                {
                    // Info1 is the page's own list here, not a copy made by this method.
                    Info1 = Info;
                }

                if (Info1 != null && Info1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>> waitOrder = new Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>>();
                    //线程执行完毕后设置信号
                    ManualResetEvent reset1 = new ManualResetEvent(false);
                    // The event is added before the thread starts, so the page wait includes it
                    // even if the worker finishes at once.
                    _waits.Add(reset1);
                    Thread orderThread = new Thread(SaveOrderNew);
                    orderThread.IsBackground = true;
                    waitOrder.Add(reset1, Info1);
                    orderThread.Start(waitOrder);
                    // Managed ids can repeat once earlier threads end, so an id already present is
                    // not added again.
                    if (!_threadList.ContainsKey(orderThread.ManagedThreadId))
                    {
                        _threadList.Add(orderThread.ManagedThreadId, orderThread);
                    }
                }
                if (Info2 != null && Info2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>> waitOrder = new Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>>();
                    //线程执行完毕后设置信号
                    ManualResetEvent reset1 = new ManualResetEvent(false);
                    _waits.Add(reset1);
                    Thread orderThread = new Thread(SaveOrderNew);
                    orderThread.IsBackground = true;
                    Dictionary<IList<OrderModel>, Dictionary<string, OrderModel>> saveOrder = new Dictionary<IList<OrderModel>, Dictionary<string, OrderModel>>();
                    waitOrder.Add(reset1, Info2);
                    orderThread.Start(waitOrder);
                    if (!_threadList.ContainsKey(orderThread.ManagedThreadId))
                    {
                        _threadList.Add(orderThread.ManagedThreadId, orderThread);
                    }
                }
                if (Info3 != null && Info3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>> waitOrder = new Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>>();
                    //线程执行完毕后设置信号
                    ManualResetEvent reset1 = new ManualResetEvent(false);
                    _waits.Add(reset1);
                    Thread orderThread = new Thread(SaveOrderNew);
                    orderThread.IsBackground = true;
                    Dictionary<IList<OrderModel>, Dictionary<string, OrderModel>> saveOrder = new Dictionary<IList<OrderModel>, Dictionary<string, OrderModel>>();
                    waitOrder.Add(reset1, Info3);
                    orderThread.Start(waitOrder);
                    if (!_threadList.ContainsKey(orderThread.ManagedThreadId))
                    {
                        _threadList.Add(orderThread.ManagedThreadId, orderThread);
                    }
                }
                if (Info4 != null && Info4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>> waitOrder = new Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>>();
                    //线程执行完毕后设置信号
                    ManualResetEvent reset1 = new ManualResetEvent(false);
                    _waits.Add(reset1);
                    Thread orderThread = new Thread(SaveOrderNew);
                    orderThread.IsBackground = true;
                    Dictionary<IList<OrderModel>, Dictionary<string, OrderModel>> saveOrder = new Dictionary<IList<OrderModel>, Dictionary<string, OrderModel>>();
                    waitOrder.Add(reset1, Info4);
                    orderThread.Start(waitOrder);
                    if (!_threadList.ContainsKey(orderThread.ManagedThreadId))
                    {
                        _threadList.Add(orderThread.ManagedThreadId, orderThread);
                    }
                }
                if (Info5 != null && Info5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>> waitOrder = new Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>>();
                    //线程执行完毕后设置信号
                    ManualResetEvent reset1 = new ManualResetEvent(false);
                    _waits.Add(reset1);
                    Thread orderThread = new Thread(SaveOrderNew);
                    orderThread.IsBackground = true;
                    Dictionary<IList<OrderModel>, Dictionary<string, OrderModel>> saveOrder = new Dictionary<IList<OrderModel>, Dictionary<string, OrderModel>>();
                    waitOrder.Add(reset1, Info5);
                    orderThread.Start(waitOrder);
                    if (!_threadList.ContainsKey(orderThread.ManagedThreadId))
                    {
                        _threadList.Add(orderThread.ManagedThreadId, orderThread);
                    }
                }
            }
        }
        /// <summary>
        /// Worker body. It takes a semaphore slot, then saves each order of its list through the
        /// DAO with the shop id, cover flag and sorting table held in fields. After each save it
        /// updates the shared counters and raises progress under the lock. The finally block
        /// returns the slot, sets the event the page is waiting on, and then ends the thread with
        /// Abort.
        /// </summary>
        private void SaveOrderNew(object dicEwhorder)
        {
            AscpOrderListResultChild orderInfo = null;
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting for a slot, its events are still set so
                // WaitAllThreadListClose does not wait on it indefinitely. The
                // ThreadAbortException is raised again at the end of this catch.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            foreach (var item in dicEwhorder as Dictionary<EventWaitHandle, IList<AscpOrderListResultChild>>)
            {
                try
                {
                    IList<AscpOrderListResultChild> Info = item.Value;
                    if (Info != null && Info.Count > 0)
                    {
                        foreach (AscpOrderListResultChild order in Info)
                        {
                            orderInfo = order;
                            // Checked before every order, so Stop halts a worker between saves
                            // rather than during one.
                            if (!_stopThread)
                            {
                                Thread.CurrentThread.Abort();
                                break;
                            }
                            if (order != null)
                            {
                                bool isSaveOk = false;
                                isSaveOk = _downloadOfIxvonexOrderDetailDao.SaveOrderDetail(order, _sysShop.Id, _isCover, this._sortingDT);

                                // The counters and ProgressChanged are serialized across workers,
                                // and the event is raised on the worker thread while the lock is
                                // held.
                                lock (_lockobj)
                                {
                                    _currentNum++;
                                    if (!isSaveOk)
                                    {
                                        Log.WriteLog("保存订单详细地址失败,订单编号：" + order.baseInfo.id);
                                        _falseNum++;
                                    }
                                    // Reports the processed count and the processed count minus
                                    // failures as the success count.
                                    FireProgressChanged(_currentNum, _currentNum - _falseNum, "已下载" + _currentNum.ToString() + "个订单");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // orderInfo is the last order started, which identifies the order whose save
                    // threw.
                    Log.WriteLog("保存订单失败," + orderInfo.baseInfo.id + "原因：" + ex.ToString());
                }
                finally
                {
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 停止线程执行
        /// </summary>
        public void Stop()
        {
            // Cleared first, so the loops and workers stop at their next check even if an abort
            // below fails.
            _stopThread = false;
            try
            {
                // Iterates over a copy of the keys rather than the live dictionary.
                List<int> keys = new List<int>(_threadList.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                    {
                        _threadList[keys[i]].Abort();
                    }
                }
            }
            catch
            {
                // Errors while aborting are swallowed; the flag is already cleared.
                _stopThread = false;
            }
        }

        #endregion

        /// <summary>
        /// 队列关闭
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so longer lists are waited on in
            // groups of 64 plus a remainder. For example, 130 handles give two groups of 64 and a
            // group of 2. Lists from StartSaveNew hold at most five handles, so only the else
            // branch runs for them.
            Dictionary<int, List<EventWaitHandle>> entityList = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int wholeCount = waits.Count / 64;
                int quyuCount = 0;
                for (int i = 0; i < wholeCount; i++)
                {
                    List<EventWaitHandle> eventtemp = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        eventtemp.Add(waits[j]);
                        count++;
                    }
                    entityList.Add(i, eventtemp);
                }
                if (waits.Count % 64 > 0)
                {
                    quyuCount = waits.Count - (wholeCount * 64);
                }
                if (quyuCount > 0)
                {
                    List<EventWaitHandle> eventtemp1 = new List<EventWaitHandle>();
                    int count = 0;
                    for (int k = 0; k < quyuCount; k++)
                    {
                        eventtemp1.Add(waits[wholeCount * 64 + k]);
                        count++;
                    }
                    // The remainder key is wholeCount + 1 rather than wholeCount. That is
                    // harmless, because every entry is enumerated whatever its key.
                    entityList.Add(wholeCount + 1, eventtemp1);
                }
                foreach (var item in entityList)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] waitsTemp = item.Value.ToArray();
                        // Groups are waited on one after another, so the method returns only when
                        // every handle is set.
                        WaitHandle.WaitAll(waitsTemp);
                    }
                }
            }
            else
            {
                WaitHandle[] waitstemp = waits.ToArray();

                WaitHandle.WaitAll(waitstemp);
            }
        }

        /// <summary>
        /// Raised with processed count, success count and a text message. In range mode it is
        /// raised from worker threads.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        /// <summary>
        /// Raised once per Download with success and failure counts.
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Skips raising when nobody is subscribed.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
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
        /// Delegate type for the background page fetch started with BeginInvoke in
        /// SaveOrderDetailNew.
        /// </summary>
        private delegate ixvonexAscpTradeSellerViewGetListResponse GetResponse(ixvonexAscpTradeSellerViewGetListRequest request, int shopId);
    }
}
