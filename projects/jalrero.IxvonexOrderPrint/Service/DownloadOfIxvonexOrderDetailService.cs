/*
 * Downloads a shop's seller orders from the Ixvonex order API and saves each order's detail
 * through the DAO. Orders come either from a list of order codes or from a search by creation time
 * or modification time. GetOrderTotalResults loads the district/company table that every save
 * passes to the DAO (an empty table until it runs) and counts the matching orders with one-row
 * list requests. Download then repeats the same query in pages of 50, splitting each page into up
 * to five groups that background threads re-fetch and save one order at a time, with a semaphore
 * limiting concurrent savers and one ManualResetEvent per thread that the caller waits on.
 * Progress and the final counts are reported through the ProgressChanged and DownloadEnded events,
 * and Stop clears a flag the workers check and aborts the registered threads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Jalrero.OrderCommon.DzmdInfo;
using DalreTro;
using DalreTro.Request;
using DalreTro.Response;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity.Enum;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Ixvonex.Api.Request;
using Ixvonex.Api.Domain;
using Ixvonex.Api;
using Newtonsoft.Json;
using Renrafen.ApiClient;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.Service
{
    /// <summary>
    /// 下载阿里订单详细信息
    /// </summary>
    public class DownloadOfIxvonexOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Used for the district/company lookup and for every order save, and handed to RegisterDao
        /// in the constructor.
        /// </summary>
        private IDownloadOfIxvonexOrderDetailDao _downloadOfIxvonexOrderDetailDao;
        private bool _isTry = false; //是否重试下载
        /// <summary>
        /// Static, so one lock is shared by all instances; it guards the worker counters and the
        /// progress event that up to five worker threads update.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Static map from ManagedThreadId to worker thread; Download replaces it at the start of
        /// each run, and StartSaveNew fills it so Stop can abort the workers.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Result of the current Download, replaced at its start and returned at its end.
        /// </summary>
        DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Filled by GetOrderTotalResults and passed unchanged to every SaveOrderDetail call; until
        /// then it is an empty table with no columns.
        /// </summary>
        DataTable _sortingDT = new DataTable();//获取分权分市数据
        /// <summary>
        /// Set by the time-based downloads before any worker starts; worker threads receive only an
        /// order list, so they read the shop Id from here.
        /// </summary>
        private Sys_shop _sysShop = null;
        /// <summary>
        /// The IsCoverProperty setting of the time-based download, stored for the worker threads
        /// for the same reason as _sysShop.
        /// </summary>
        private bool _isCover;
        /// <summary>
        /// Per-thread nesting counter for the empty-product-list retry in SaveOrderDetailByCodeNew;
        /// ThreadStatic gives each worker thread its own count, so parallel saves do not block each
        /// other's retry.
        /// </summary>
        [ThreadStatic]
        private static int _detailRetryDepth;//当前线程的详情重试层数

        /// <summary>
        /// Incremented under _lockobj only when a worker's save succeeds; reset to 0 by Download.
        /// </summary>
        private int _currentNum = 0;//当前处理的数量
        /// <summary>
        /// Incremented under _lockobj for each failed worker save and reported as the failure count
        /// to DownloadEnded; reset by Download, and never changed by the code-list path.
        /// </summary>
        private int _falseNum = 0;//失败的数量
        /// <summary>
        /// Static total: reset to 0 by GetOrderTotalResults and then set from the count for
        /// time-based searches; a code search leaves it at 0.
        /// </summary>
        private static int _tatolCount = 0;//总的数量
        /// <summary>
        /// Created again by each Download with equal initial and maximum counts, so all slots start
        /// free; each worker holds one slot while it saves its group.
        /// </summary>
        private Semaphore semaphore; //定义Semaphore 
        /// <summary>
        /// Download sets this to true; Stop sets it to false, and a worker checks it before each
        /// order.
        /// </summary>
        private bool _stopThread = true;//标记是否停止了线程

        /// <summary>
        /// 下载服务代码
        /// </summary>
        public string ToolCode { get; set; }
        /// <summary>
        /// 进度条处理
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        /// <summary>
        /// 下载完成
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// One completion event per worker thread started in the current Download, appended by
        /// StartSaveNew and waited on by WaitAllThreadListClose.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Keeps the DAO for lookups and saves and registers it with the base service.
        /// </summary>
        public DownloadOfIxvonexOrderDetailService(IDownloadOfIxvonexOrderDetailDao DownloadOfIxvonexOrderDetailDao)
        {
            _downloadOfIxvonexOrderDetailDao = DownloadOfIxvonexOrderDetailDao;
            RegisterDao(_downloadOfIxvonexOrderDetailDao);
        }

        /// <summary>
        /// 获取数据的总数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {

            // This table is reused by every later save, so this method has to run before Download
            // for the DAO to receive real district/company rows.
            DataTable dt = _downloadOfIxvonexOrderDetailDao.GetDistrictIdAndCompanyId();
            _sortingDT = dt;
            // Cleared first so a code search, which does not set it, does not keep a count from an
            // earlier run.
            _tatolCount = 0;//下载前损将总数量置为0
            if (orderConditionEntity.IsSearchByCode)
            {
                // The code-list count only splits the input string; no API request is made.
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                ///创建时间
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    // The creation-time count clamps the start to three months before server time
                    // and sends one request per status, so the total is the sum over statuses.
                    DownloadMessage message = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
                else
                {
                    // The modification-time count sends requests per one-day window and per status
                    // and adds them all up.
                    DownloadMessage message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
            }
        }

        /// <summary>
        /// 根据订单编号查询总数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // IsOk is true even when OrderCodes is empty; TotalResults then keeps its default.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // Leading and trailing separators are trimmed before the test, so "A;" counts as
                // one code, while "A;B;" trims to "A;B" and counts 2.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                {
                    string[] orderArray = null;
                    // ';' is checked first, so "A;B,C" splits on ';' only into "A" and "B,C" and
                    // counts 2; an inner empty entry such as in "A;;B" is still counted, giving 3.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0) //处理；和，
                    {
                        orderArray = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                    }
                    else
                    {
                        orderArray = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                    }
                    message.TotalResults = orderArray.Length;
                }
                else
                {
                    // No separator inside the trimmed text, so the whole string counts as one
                    // order.
                    message.TotalResults = 1;
                }
            }
            return message;
        }

        /// <summary>
        /// 根据创建时间查询总数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // TotalResults on this message accumulates across every GetMessage call below.
            DownloadMessage message = new DownloadMessage();
            //根据店铺id查询出店铺对象
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            //设置请求参数对象
            ixvonexTradeEcGetOrderListSellerViewRequest request = new ixvonexTradeEcGetOrderListSellerViewRequest();
            // Only totalRecord is read from the reply, so one row per request is enough.
            request.pageSize = 1;
            request.page = 1;
            try
            {
                request.createStartTime = orderConditionEntity.StartTime;
                request.createEndTime = orderConditionEntity.EndTime;
                DateTime date = ToolServer.Taobao.TaobaoTime;
                // A start older than three months before server time is moved to midnight of the
                // day exactly three months back; the end time is passed through unchanged.
                if (request.createStartTime < date.AddMonths(-3))
                {
                    request.createStartTime = DataConvert.ToDateTime(date.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Several statuses are separated by ';' (trailing ones trimmed), and each is
                    // sent as its own request so the counts add up.
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] state = orderConditionEntity.State.Trim(';').Split(';');
                        for (int i = 0; i < state.Length; i++)
                        {
                            // "waitselleragree" is a refund status, not an order status, so it
                            // goes into refundStatus with the order status cleared; refundStatus
                            // is reset for every other state, so states that come after it in the
                            // list are not filtered by that refund status.
                            if (state[i] == "waitselleragree")
                            {
                                request.orderStatus = "";
                                request.refundStatus = state[i];
                            }
                            else
                            {
                                request.orderStatus = state[i];
                                request.refundStatus = null;
                            }
                            _isTry = true;
                            GetMessage(message, request, orderConditionEntity.ShopId);
                            if (message.IsOk == false)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With a single status only a trailing ';' is removed; waitselleragree
                        // goes into refundStatus and every other value into orderStatus, with the
                        // other field left unset.
                        if (orderConditionEntity.State.TrimEnd(';') == "waitselleragree")
                        {
                            request.refundStatus = orderConditionEntity.State.TrimEnd(';');
                        }
                        else
                        {
                            request.orderStatus = orderConditionEntity.State.TrimEnd(';');
                        }
                        _isTry = true;
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    // No status filter: one request counts all orders in the time range.
                    _isTry = true;
                    GetMessage(message, request, orderConditionEntity.ShopId);
                }
            }
            catch (Exception ex)
            {
                // Any exception turns the whole count into a failure with 0 results, even if
                // earlier statuses were already counted.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 请求订单列表并累计订单总数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, ixvonexTradeEcGetOrderListSellerViewRequest request, int shopId)
        {
            ixvonexTradeEcGetOrderListSellerViewResponse response = null;
            // One list request per call; the result is folded into the caller's message instead of
            // being returned.
            response = ToolServer.Ixvonex.Order.ixvonexTradeEcGetOrderListSellerView(request, shopId);
            // Only a "200" status counts; a null reply or any other code leaves IsOk and
            // TotalResults as they were.
            if (response != null && response.Status.Code == "200")
            {
                message.IsOk = true;
                foreach (EcGetOrderListSellerViewResponses listSellerViewResponse in response.Responses)
                {
                    if (listSellerViewResponse != null)
                    {
                        EcGetOrderListSellerViewResult listResult = listSellerViewResponse.ListResult;
                        if (listResult != null)
                        {
                            // totalRecord is added, not assigned, so calls for several statuses or
                            // time windows sum into one total.
                            message.TotalResults += DataConvert.ToInt(listResult.totalRecord);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取订单的总数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            //根据店铺id查询出店铺对象
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            //设置请求参数对象
            ixvonexTradeEcGetOrderListSellerViewRequest request = new ixvonexTradeEcGetOrderListSellerViewRequest();
            // One row per request, as in the creation-time count: only totalRecord is used.
            request.pageSize = 1;
            request.page = 1;
            try
            {
                // The range is walked in windows of at most 1440 minutes; for example 00:00 on day
                // 1 to 12:00 on day 3 gives windows ending at 00:00 day 2, 00:00 day 3 and 12:00
                // day 3. A start at or after the end sends no request at all. This path has no
                // three-month clamp and no refund-status handling.
                DateTime sDate = orderConditionEntity.StartTime;
                DateTime eDate = orderConditionEntity.EndTime;
                DateTime dateValu = eDate;
                while (sDate < eDate)
                {
                    if ((eDate - sDate).TotalMinutes > 1440)
                    {
                        dateValu = sDate.AddDays(1);
                    }
                    else
                    {
                        dateValu = eDate;
                    }
                    request.modifyStartTime = sDate;
                    request.modifyEndTime = dateValu;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string[] state = orderConditionEntity.State.Trim(';').Split(';');
                            for (int i = 0; i < state.Length; i++)
                            {
                                // Every status, waitselleragree included, is sent as orderStatus
                                // here.
                                _isTry = true;
                                request.orderStatus = state[i];
                                GetMessage(message, request, orderConditionEntity.ShopId);
                                if (message.IsOk == false)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            _isTry = true;
                            request.orderStatus = orderConditionEntity.State.TrimEnd(';');
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        _isTry = true;
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    // A failed window stops the walk, so later windows are not counted.
                    if (message.IsOk == false)
                    {
                        break;
                    }
                    // The next window starts where this one ended, so windows neither overlap nor
                    // leave gaps.
                    sDate = dateValu;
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
        /// 根据订单状态下载按单
        /// </summary>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            //获取Semaphore初始化数量并赋给变量（处理器数量的2倍加 2 ，如果结果小于5 则赋值为 5）
            int num = Environment.ProcessorCount * 2 + 2;
            // For example, 2 processors give 6 slots, 8 give 18, and 1 gives 4, which is raised to
            // 5.
            if (num < 5)
                num = 5;
            //创建Semaphore 对象 
            semaphore = new Semaphore(num, num);

            // Per-run state is reset here; fresh _threadList and _waits keep handles and threads
            // from an earlier run out of this run's waits and Stop.
            _falseNum = 0;
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // Codes are saved one by one on the calling thread, so no worker events are created on
            // this path.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);//根据订单编号下载
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    _message = SaveOrderDetailByCreateNew(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdateNew(orderConditionEntity);
                }

                // Worker threads from the last page may still be running when the Save method
                // returns, so all their events are awaited before the end is reported.
                if (_waits.Count > 0)
                {
                    //等待所有线程结束
                    WaitAllThreadListClose(_waits);
                }
            }
            // On success DownloadEnded receives TotalResults and _falseNum. For codes that is the
            // number of saved codes with 0 failures, for time searches the number of listed orders
            // with the workers' failures; a failed run reports 0 and 0.
            if (_message.IsOk)
            {
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), _falseNum);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }
            return _message;//返回
        }

        /// <summary>
        /// 根据订单编号下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Failed codes are joined here with ';' after them and written to user config once the
            // loop ends.
            string orderInfo = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int sucCount = 0;
            int failCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                    {
                        string[] orderArray = null;
                        if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0) //处理；和，
                        {
                            orderArray = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        }
                        else
                        {
                            orderArray = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                        }
                        // Codes are saved in order on this thread and "\r\n" is stripped from
                        // each, so "A;\r\nB" yields "A" and "B".
                        for (int i = 0; i < orderArray.Length; i++)
                        {
                            if (SaveOrderDetailByCodeNew(orderArray[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                                sucCount++;
                            else
                            {
                                failCount++;
                                orderInfo += orderArray[i].Replace("\r\n", "") + ";";
                            }
                            // Reports the number of codes tried so far and how many of them saved.
                            FireProgressChanged(i + 1, sucCount, "已下载" + (i + 1).ToString() + "个订单。");
                        }
                        // Only successful saves are counted as results.
                        message.TotalResults = sucCount;
                    }
                    else
                    {
                        // Only ';' is trimmed for a single code; on failure the untrimmed input
                        // string is recorded as the failed list.
                        if (SaveOrderDetailByCodeNew(orderConditionEntity.OrderCodes.Trim(';'), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            orderInfo = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, DataConvert.ToInt(message.TotalResults), "已下载1个订单");
                    }
                    // IsOk stays true when individual codes fail; only an exception makes the run
                    // fail.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }

                // Runs after the try/catch, so the failed-code list is stored even after an
                // exception; an all-successful run stores an empty string.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IxvonexFailCode", "IxvonexCode", orderInfo);

            }
            return message;
        }

        /// <summary>
        /// 根据订单编号下载
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCodeNew(string code, int shopId, bool isCover)
        {
            // Declared outside the try so the catch can log whichever order number was reached.
            string orderNo = "";
            try
            {
                //根据店铺id查询店铺信息
                var shop = ToolServer.ShopData.GetShopById(shopId);
                //创建查询条件参数
                ixvonexTradeEcGetOrderSellerViewRequest request = new ixvonexTradeEcGetOrderSellerViewRequest();
                request.orderId = code;
                // Asks the detail call to include these extra sections along with the base order
                // data.
                request.includeFields = "GuaranteesTerms,NativeLogistics,RateDetail,OrderInvoice,CanSendCheck";
                //请求阿里订单详情数据
                ixvonexTradeEcGetOrderSellerViewResponse response = ToolServer.Ixvonex.Order.ixvonexTradeEcGetOrderSellerView(request, shopId);
                //请求失败
                if (response == null || response.Responses == null || response.Status.Code != "200")
                    return false;
                //获取返回大list
                List<EcGetOrderSellerViewResponse> responseList = response.Responses;
                if (responseList == null || responseList.Count <= 0)
                    return false;
                // Each entry with a detail is saved. Entries without a Result are skipped and
                // still allow a true result, but a Result whose detail is null returns false at
                // once, even after earlier entries were saved.
                foreach (EcGetOrderSellerViewResponse responseOne in responseList)
                {
                    if (responseOne != null && responseOne.Result != null)
                    {
                        //订单详情对象
                        EcGetOrderDetail orderModel = responseOne.Result.detail;
                        if (orderModel != null)
                        {
                            #region 给参数赋值
                            //给订单编号赋值，方便异常报错
                            orderNo = orderModel.baseInfo.id.ToString();
                            //当商品list为空时，缺少订单详情，第一次调用详情接口会出现，无法返回productList
                            if ((orderModel.productItems == null || orderModel.productItems.Count <= 0) && _detailRetryDepth < 1)
                            {
                                Log.WriteLog("返回商品List为空，重试一次,订单编号：" + orderNo);
                                Log.WriteLog("返回商品List为空，重试一次,body：" + response.Body);
                                // With the limit of 1, the first call (depth 0) makes one nested
                                // call (depth 1), and the nested call saves whatever it receives.
                                // finally restores the depth so the next order on the same thread
                                // can retry again.
                                _detailRetryDepth++;
                                try
                                {
                                    return SaveOrderDetailByCodeNew(code, shopId, isCover);
                                }
                                finally
                                {
                                    _detailRetryDepth--;
                                }
                            }
                            // Saved with the shared district/company table and the caller's
                            // overwrite flag.
                            _downloadOfIxvonexOrderDetailDao.SaveOrderDetail(orderModel, shopId, isCover, _sortingDT);
                            #endregion
                        }
                        else
                        {
                            Log.WriteLog("保存订单错误!" + response.Body);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the method then returns false, so an order that failed
                // with an exception counts as failed.
                Log.WriteLog("保存订单出错:" + orderNo);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取订单详细信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private string GetToDetail(string code, int shopId, ref string mobile, ref string phone)
        {
            string toDetail = String.Empty;
            try
            {
                //根据店铺id查询店铺信息
                var shop = ToolServer.ShopData.GetShopById(shopId);
                //创建查询条件参数
                ixvonexTradeEcGetOrderSellerViewRequest request = new ixvonexTradeEcGetOrderSellerViewRequest();
                request.orderId = code;
                //请求阿里订单详情数据
                ixvonexTradeEcGetOrderSellerViewResponse response = ToolServer.Ixvonex.Order.ixvonexTradeEcGetOrderSellerView(request, shopId);
                //请求失败
                if (response == null || response.Responses == null || response.Status.Code != "200")
                    return "";
                //获取返回大list
                List<EcGetOrderSellerViewResponse> responseList = response.Responses;
                if (responseList == null || responseList.Count <= 0)
                    return "";
                foreach (EcGetOrderSellerViewResponse responseOne in responseList)
                {
                    if (responseOne != null && responseOne.Result != null)
                    {
                        //订单详情对象
                        EcGetOrderDetail orderModel = responseOne.Result.detail;
                        if (orderModel != null)
                        {
                            #region 给参数赋值
                            mobile = orderModel.baseInfo.receiverInfo.toMobile;
                            phone = orderModel.baseInfo.receiverInfo.toPhone;
                            //收货人详细信息
                            toDetail = orderModel.baseInfo.receiverInfo.toArea;
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex) { }
            return toDetail;
        }

        /// <summary>
        /// 根据订单号获取订单详情
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private OrderModel GetOrderModel(string code, Sys_shop shop, int count)
        {
            OrderModel orderModel = null;
            OldTradeOrderListGetRequest request = new OldTradeOrderListGetRequest();
            request.OrderId = code;
            request.SellerMemberId = shop.Username;
            request.PageSize = 1;
            try
            {
                List<OldOrderListResponse> responseList = ToolServer.Ixvonex.Order.GetTradeOrderListOld(request, shop.Id).Responses;
                if (responseList != null && responseList.Count > 0)
                {
                    foreach (OldOrderListResponse response in responseList)
                    {
                        if (response != null)
                        {
                            OldOrderListResult responseResult = response.Result;
                            if (responseResult != null)
                            {
                                OldOrderListResultChild list = responseResult.Result;
                                if (list != null)
                                {
                                    List<OrderModel> orderModelList = list.OrderModels;
                                    if (orderModelList != null && orderModelList.Count > 0)
                                    {
                                        orderModel = orderModelList[0];
                                    }
                                    else
                                    {
                                        if (count < 3)
                                        {
                                            count++;
                                            Thread.Sleep(1000);
                                            orderModel = GetOrderModel(code, shop, count);
                                        }
                                        else
                                        {
                                            Log.WriteLog("获取订单详情失败，订单编号:" + code);
                                        }
                                    }
                                }
                                else
                                {
                                    if (count < 3)
                                    {
                                        count++;
                                        Thread.Sleep(1000);
                                        orderModel = GetOrderModel(code, shop, count);
                                    }
                                    else
                                    {
                                        Log.WriteLog("获取订单详情失败，订单编号:" + code);
                                    }
                                }
                            }
                            else
                            {
                                if (count < 3)
                                {
                                    count++;
                                    Thread.Sleep(1000);
                                    orderModel = GetOrderModel(code, shop, count);
                                }
                                else
                                {
                                    Log.WriteLog("获取订单详情失败，订单编号:" + code);
                                }
                            }
                        }
                        else
                        {
                            if (count < 3)
                            {
                                count++;
                                Thread.Sleep(1000);
                                orderModel = GetOrderModel(code, shop, count);
                            }
                            else
                            {
                                Log.WriteLog("获取订单详情失败，订单编号:" + code);
                            }
                        }
                    }
                }
                else
                {
                    if (count < 3)
                    {
                        count++;
                        Thread.Sleep(1000);
                        orderModel = GetOrderModel(code, shop, count);
                    }
                    else
                    {
                        Log.WriteLog("获取订单详情失败，订单编号:" + code);
                    }
                }
            }
            catch (Exception ex)
            {
                if (count < 3)
                {
                    count++;
                    Thread.Sleep(1000);
                    orderModel = GetOrderModel(code, shop, count);
                }
                else
                {
                    Log.WriteLog("获取订单详情失败，订单编号:" + code + ",失败原因:" + ex.Message);
                }
            }
            return orderModel;
        }

        /// <summary>
        /// 根据创建时间下载订单详情信息,
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreateNew(OrderConditionEntity orderConditionEntity)
        {
            // Same query as the creation-time count but in pages of 50 that are saved. The shop
            // and overwrite flag go into fields first, because the worker threads started below
            // read them.
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;
            ixvonexTradeEcGetOrderListSellerViewRequest request = new ixvonexTradeEcGetOrderListSellerViewRequest();
            request.pageSize = 50;
            try
            {

                request.createStartTime = orderConditionEntity.StartTime;
                request.createEndTime = orderConditionEntity.EndTime;
                DateTime date = ToolServer.Taobao.TaobaoTime;
                // Same three-month clamp as the count, so the counted and the downloaded ranges
                // match.
                if (request.createStartTime < date.AddMonths(-3))
                {
                    request.createStartTime = DataConvert.ToDateTime(date.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] state = orderConditionEntity.State.Trim(';').Split(';');
                        for (int i = 0; i < state.Length; i++)
                        {
                            if (state[i] == "waitselleragree")
                            {
                                request.orderStatus = "";
                                request.refundStatus = state[i];
                            }
                            else
                            {
                                request.orderStatus = state[i];
                                request.refundStatus = null;
                            }
                            _isTry = true;
                            // SaveOrderDetailNew restarts at page 1 for each status and walks all
                            // of its pages before the next status.
                            SaveOrderDetailNew(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            // SaveOrderDetailNew sets IsOk to false only when a list reply is
                            // null, which stops the remaining statuses.
                            if (message.IsOk == false)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (orderConditionEntity.State.TrimEnd(';') == "waitselleragree")
                        {
                            request.refundStatus = orderConditionEntity.State.TrimEnd(';');
                        }
                        else
                        {
                            request.orderStatus = orderConditionEntity.State.TrimEnd(';');
                        }
                        _isTry = true;
                        SaveOrderDetailNew(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                else
                {
                    _isTry = true;
                    // No status filter: all orders in the creation range are paged through once.
                    SaveOrderDetailNew(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                // The whole exception is logged here, not only its message.
                Log.WriteLog(ex);
            }
            return message;
        }


        /// <summary>
        /// 根据修改时间下载订单详情信息,
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdateNew(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = sysShop;
            _isCover = orderConditionEntity.IsCoverProperty;
            ixvonexTradeEcGetOrderListSellerViewRequest request = new ixvonexTradeEcGetOrderListSellerViewRequest();
            request.pageSize = 50;
            try
            {
                // Same one-day windows as GetOrderTotalResultsByUpdate; every status is fetched
                // for a window before the next window starts.
                DateTime sDate = orderConditionEntity.StartTime;
                DateTime eDate = orderConditionEntity.EndTime;
                DateTime dateValu = eDate;
                while (sDate < eDate)
                {
                    if ((eDate - sDate).TotalMinutes > 1440)
                    {
                        dateValu = sDate.AddDays(1);
                    }
                    else
                    {
                        dateValu = eDate;
                    }
                    request.modifyStartTime = sDate;
                    request.modifyEndTime = dateValu;
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            string[] state = orderConditionEntity.State.Trim(';').Split(';');
                            string[] oldState = orderConditionEntity.OldState.Trim(';').Split(';');

                            // Unlike the count, this loop does not stop at a failed status;
                            // failure is only checked after the whole window.
                            for (int i = 0; i < state.Length; i++)
                            {
                                _isTry = true;
                                request.orderStatus = state[i];
                                SaveOrderDetailNew(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            }
                        }
                        else
                        {
                            _isTry = true;
                            request.orderStatus = orderConditionEntity.State.TrimEnd(';');
                            SaveOrderDetailNew(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        _isTry = true;
                        SaveOrderDetailNew(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    // A failed window stops the walk before its end time is stored.
                    if (message.IsOk == false)
                    {
                        break;
                    }
                    // Each completed window's end time is written under the shop id, so the stored
                    // value moves forward one window at a time.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), dateValu.ToString("yyyy-MM-dd HH:mm:ss"));

                    sDate = dateValu;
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
        /// 保存订单
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrderDetailNew(
            DownloadMessage message,
            ixvonexTradeEcGetOrderListSellerViewRequest request,
            int shopId,
            bool isCover
        )
        {
            // Reset because the same request object is reused for every status and window.
            request.page = 1;

            //请求Request请求对象从service中获取Response响应
            ixvonexTradeEcGetOrderListSellerViewResponse response = ToolServer.Ixvonex.Order.ixvonexTradeEcGetOrderListSellerView(request, shopId);
            // Only a null reply marks the whole message failed; a non-"200" reply falls through
            // with IsOk true and nothing saved.
            if (response == null)
            {
                Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
            }
            else
            {
                message.IsOk = true;
                // Only the first entry of Responses is read, and a first page without details ends
                // this call with nothing saved.
                if (response.Responses != null
                    && response.Responses[0].ListResult != null
                    && response.Responses[0].ListResult.detail != null
                    && response.Responses[0].ListResult.detail.Count > 0)
                {
                    // Page count is totalRecord divided by pageSize, rounded up; for example 120
                    // records at 50 per page give 3 pages.
                    long totalCount = DataConvert.ToLong(Math.Ceiling(DataConvert.ToInt(response.Responses[0].ListResult.totalRecord) / (decimal)request.pageSize));
                    //分页请求，采用多线程保存数据
                    for (int i = 1; i <= totalCount; i++)
                    {
                        // Each pass hands the page already in hand to the workers and then fetches
                        // the next one, so page i is saved while the request is set to page i+1.
                        request.page = i + 1;
                        // A page with a non-"200" status is logged and skipped, and its orders are
                        // not counted.
                        if (response != null && response.Status.Code == "200")
                        {
                            IList<EcGetOrderDetail> Info = response.Responses[0].ListResult.detail;
                            StartSaveNew(Info);
                            // Counts orders handed to workers, not successful saves; failures are
                            // tracked separately in _falseNum.
                            message.TotalResults += Info.Count;
                        }
                        else
                        {
                            Log.WriteLog("获取订单列表第" + i + "页出错");
                            if (response != null)
                                Log.WriteLog(response.Body);
                        }
                        response = ToolServer.Ixvonex.Order.ixvonexTradeEcGetOrderListSellerView(request, shopId);
                        // A body with this busy-error text is requested again up to four more
                        // times (j from 0 to 3), 100 ms apart, stopping at the first body without
                        // it.
                        if (response != null
                            && response.Body.Contains("\"errorMessage\":\"获取订单列表数据失败，稍候再试。\""))
                        {
                            for (int j = 0; j <= 3; j++)
                            {
                                Thread.Sleep(100);
                                response = ToolServer.Ixvonex.Order.ixvonexTradeEcGetOrderListSellerView(request, shopId);
                                if (response != null
                                    && !response.Body.Contains("\"errorMessage\":\"获取订单列表数据失败，稍候再试。\"")
                                )
                                    break;
                            }
                        }
                        //等待所有线程结束
                        WaitAllThreadListClose(_waits);
                    }
                }
            }
        }

        /// <summary>
        /// 进行保存处理
        /// </summary>
        /// <param name="Info"></param>
        private void StartSaveNew(IList<EcGetOrderDetail> Info)
        {
            // Empty or null lists start no thread.
            if (Info != null && Info.Count > 0)
            {
                IList<EcGetOrderDetail> info1 = new List<EcGetOrderDetail>();
                IList<EcGetOrderDetail> info2 = new List<EcGetOrderDetail>();
                IList<EcGetOrderDetail> info3 = new List<EcGetOrderDetail>();
                IList<EcGetOrderDetail> info4 = new List<EcGetOrderDetail>();
                IList<EcGetOrderDetail> info5 = new List<EcGetOrderDetail>();
                //切割成5部分
                if (Info.Count > 10)
                {
                    for (int i = 0; i < Info.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            info1.Add(Info[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            info2.Add(Info[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            info3.Add(Info[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            info4.Add(Info[i]);
                        }
                        else
                        {
                            info5.Add(Info[i]);
                        }
                    }
                }
                else
                {
                    info1 = Info;
                }
                // Each non-empty group gets its own background thread. A new ManualResetEvent is
                // added to _waits and passed as the key of a one-entry dictionary whose value is
                // the group, so the worker knows which event to set.
                if (info1 != null && info1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<EcGetOrderDetail>> waitOrderDic = new Dictionary<EventWaitHandle, IList<EcGetOrderDetail>>();
                    ManualResetEvent waitOrder = new ManualResetEvent(false);
                    _waits.Add(waitOrder);
                    Thread tranOrder1 = new Thread(new ParameterizedThreadStart(SaveOrderNew));
                    // Background threads do not keep the process alive if it exits during a
                    // download.
                    tranOrder1.IsBackground = true;
                    waitOrderDic.Add(waitOrder, info1);
                    tranOrder1.Start(waitOrderDic);
                    // Registered by managed thread id so Stop can find and abort the thread; if an
                    // id is already present, the earlier entry is kept.
                    if (!_threadList.ContainsKey(tranOrder1.ManagedThreadId))
                    {
                        _threadList.Add(tranOrder1.ManagedThreadId, tranOrder1);
                    }
                }
                if (info2 != null && info2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<EcGetOrderDetail>> waitOrderDic = new Dictionary<EventWaitHandle, IList<EcGetOrderDetail>>();
                    ManualResetEvent waitOrder = new ManualResetEvent(false);
                    _waits.Add(waitOrder);
                    Thread tranOrder2 = new Thread(new ParameterizedThreadStart(SaveOrderNew));
                    tranOrder2.IsBackground = true;
                    waitOrderDic.Add(waitOrder, info2);
                    tranOrder2.Start(waitOrderDic);
                    if (!_threadList.ContainsKey(tranOrder2.ManagedThreadId))
                    {
                        _threadList.Add(tranOrder2.ManagedThreadId, tranOrder2);
                    }
                }
                if (info3 != null && info3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<EcGetOrderDetail>> waitOrderDic = new Dictionary<EventWaitHandle, IList<EcGetOrderDetail>>();
                    ManualResetEvent waitOrder = new ManualResetEvent(false);
                    _waits.Add(waitOrder);
                    Thread tranOrder3 = new Thread(new ParameterizedThreadStart(SaveOrderNew));
                    tranOrder3.IsBackground = true;
                    waitOrderDic.Add(waitOrder, info3);
                    tranOrder3.Start(waitOrderDic);
                    if (!_threadList.ContainsKey(tranOrder3.ManagedThreadId))
                    {
                        _threadList.Add(tranOrder3.ManagedThreadId, tranOrder3);
                    }
                }
                if (info4 != null && info4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<EcGetOrderDetail>> waitOrderDic = new Dictionary<EventWaitHandle, IList<EcGetOrderDetail>>();
                    ManualResetEvent waitOrder = new ManualResetEvent(false);
                    _waits.Add(waitOrder);
                    Thread tranOrder4 = new Thread(new ParameterizedThreadStart(SaveOrderNew));
                    tranOrder4.IsBackground = true;
                    waitOrderDic.Add(waitOrder, info4);
                    tranOrder4.Start(waitOrderDic);
                    if (!_threadList.ContainsKey(tranOrder4.ManagedThreadId))
                    {
                        _threadList.Add(tranOrder4.ManagedThreadId, tranOrder4);
                    }
                }
                if (info5 != null && info5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<EcGetOrderDetail>> waitOrderDic = new Dictionary<EventWaitHandle, IList<EcGetOrderDetail>>();
                    ManualResetEvent waitOrder = new ManualResetEvent(false);
                    _waits.Add(waitOrder);
                    Thread tranOrder5 = new Thread(new ParameterizedThreadStart(SaveOrderNew));
                    tranOrder5.IsBackground = true;
                    waitOrderDic.Add(waitOrder, info5);
                    tranOrder5.Start(waitOrderDic);
                    if (!_threadList.ContainsKey(tranOrder5.ManagedThreadId))
                    {
                        _threadList.Add(tranOrder5.ManagedThreadId, tranOrder5);
                    }
                }
            }
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrderNew(Object dicEwhorder)
        {
            // Kept outside the loops so the catch can log the order being saved when the exception
            // was thrown.
            EcGetOrderDetail currentOrder = null;
            //请求信号
            try
            {
                // Blocks until a slot is free, so at most the semaphore's count of groups save at
                // the same time.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting, its event is still set so the waiting
                // caller is not left blocked.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The dictionary built by StartSaveNew holds exactly one entry: this worker's event
            // and its group.
            foreach (KeyValuePair<EventWaitHandle, IList<EcGetOrderDetail>> order in (dicEwhorder as Dictionary<EventWaitHandle, IList<EcGetOrderDetail>>))
            {
                try
                {
                    IList<EcGetOrderDetail> orderList = order.Value;
                    if (orderList != null && orderList.Count > 0)
                    {
                        foreach (EcGetOrderDetail orderInfo in orderList)
                        {
                            // Recorded before any work so the catch message can name the order.
                            currentOrder = orderInfo;
                            // Stop clears _stopThread, so workers started after it end here.
                            if (!_stopThread)
                            {
                                Thread.CurrentThread.Abort();
                                break;
                            }
                            if (orderInfo != null)
                            {
                                bool save = false;
                                // Each order is fetched again by its number to get the full
                                // detail, and is saved with the overwrite setting that
                                // IsCoverProperty asked for.
                                save = SaveOrderDetailByCodeNew(DataConvert.ToString(orderInfo.baseInfo.id), _sysShop.Id, _isCover);
                                if (!save)
                                {
                                    Log.WriteLog("获取订单详细地址失败,订单编号：" + orderInfo.baseInfo.id);
                                }
                                // All workers share these counters and the progress event, so they
                                // are updated under the shared lock.
                                lock (_lockobj)
                                {
                                    if (save)
                                    {
                                        _currentNum++;
                                    }
                                    else
                                    {
                                        Log.WriteLog("获取订单详细地址失败,订单编号：" + orderInfo.baseInfo.id);
                                        _falseNum++;
                                    }
                                    // Raised on this worker thread, so ProgressChanged handlers
                                    // run off the caller's thread; the second value is _currentNum
                                    // minus _falseNum.
                                    FireProgressChanged(_currentNum, _currentNum - _falseNum, "已下载" + _currentNum.ToString() + "个订单");

                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("保存订单失败," + currentOrder.baseInfo.id + "原因：" + ex.ToString());
                }
                finally
                {
                    // Runs after the group finishes or throws: the slot is released and the event
                    // set before the thread ends, so other groups can start and
                    // WaitAllThreadListClose can return.
                    semaphore.Release();
                    order.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// Sets the flag the workers check before each order, then aborts every thread registered
        /// in this run; any exception while aborting is swallowed.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                List<int> keyList = new List<int>(_threadList.Keys);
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
                _stopThread = false;
            }
        }

        #region 将事件发出，通知更新进度条

        /// <summary>
        /// Passes the processed count, the success count and a progress message to subscribers;
        /// nothing happens when there are none.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// 下载完成，触发下载完成事件
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // Reports the final success and failure counts to subscribers, if any.
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion

        #region 等待线程结束
        /// <summary>
        /// 等待所有线程执行完毕
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so 64 or more events are waited on in
            // chunks of 64, one chunk after another.
            Dictionary<int, List<EventWaitHandle>> dicEwh = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                // For example 150 events give 2 full chunks (0-63 and 64-127) and a remainder of
                // 22 (128-149) that forms a third chunk.
                int count = waits.Count / 64;//64的整数倍有几份
                int nlast = 0;
                for (int n = 0; n < count; n++)
                {
                    List<EventWaitHandle> ewhList = new List<EventWaitHandle>();
                    int j = 0;
                    for (int i = n * 64; i < (n + 1) * 64; i++)
                    {
                        ewhList.Add(waits[i]);
                        j++;
                    }
                    dicEwh.Add(n, ewhList);
                }
                if (waits.Count % 64 > 0)
                {
                    nlast = waits.Count - (count * 64);
                }
                if (nlast > 0)
                {
                    List<EventWaitHandle> ewhList = new List<EventWaitHandle>();
                    int j = 0;
                    for (int i = 0; i < nlast; i++)
                    {
                        ewhList.Add(waits[count * 64 + i]);
                        j++;
                    }
                    // The remainder chunk is stored under count + 1; the key only has to differ
                    // from the full chunks' keys 0 to count-1.
                    dicEwh.Add(count + 1, ewhList);
                }
                // Chunks are awaited one after another, so this returns only when every event in
                // every chunk has been set.
                foreach (KeyValuePair<int, List<EventWaitHandle>> pair in dicEwh)
                {
                    if (pair.Value.Count > 0)
                    {
                        EventWaitHandle[] EventWaitHandles = pair.Value.ToArray();
                        EventWaitHandle.WaitAll(EventWaitHandles);
                    }
                }
            }
            else
            {
                // Fewer than 64 events fit in a single WaitAll call.
                EventWaitHandle[] EventWaitHandles = waits.ToArray();
                EventWaitHandle.WaitAll(EventWaitHandles);
            }
        }

        #endregion

        #region 刷新淘宝授权码

        /// <summary>
        /// 刷新淘宝授权码
        /// </summary>
        /// <param name="shopId"></param>
        private void RefreshToken(int shopId)
        {
            //获取刷新时间
            string date = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            //如果刷新时间为空或大于1天，则刷新
            if (string.IsNullOrEmpty(date) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(date)).Days > 1)
            {
                bool result = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (result)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession",
                        "RefreshTime",
                        DataConvert.ToString(shopId),
                        DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + result);
            }
        }
        #endregion
    }
}
