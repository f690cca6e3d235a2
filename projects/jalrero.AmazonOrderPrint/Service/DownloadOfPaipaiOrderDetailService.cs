/*
 * Downloads a shop's orders from the Paipai deal API and saves them through the injected DAO, or
 * only counts them. The two public entry points, Download and GetOrderTotalResults, first store
 * the shop ID in a field. The lazy SellerUin property reads that field, so these entry points must
 * run before any request is built. Orders can be chosen by a semicolon-separated list of deal
 * codes or by a search over a time window with optional semicolon-separated states. In the search
 * path, pages are walked and each order is saved either from the list entry or from a separate
 * detail call. Progress goes out through ProgressChanged as orders are handled, and Download
 * raises DownloadEnded once at the end.
 */
using System;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.Common;
using Open.Paipai.Response;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Request;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// Implements IDownloadBaseService for Paipai. Instance state (shopId, cached seller ID,
    /// request objects) is shared across calls, so one instance serves one download at a time.
    /// </summary>
    public class DownloadOfPaipaiOrderDetailService : CommonBaseService,IDownloadBaseService
    {
        #region 构造函数
        /// <summary>
        /// Persists both full deal-detail responses and search-list entries, through two
        /// SaveOrderDetail overloads.
        /// </summary>
        private IDownloadOfPaipaiOrderDetailDao _downloadOfPaipaiOrderDetailDao;
        public DownloadOfPaipaiOrderDetailService(IDownloadOfPaipaiOrderDetailDao DownloadOfPaipaiOrderDetailDao)
        {
            _downloadOfPaipaiOrderDetailDao = DownloadOfPaipaiOrderDetailDao;
            // Hands the DAO to the CommonBaseService base so the base class can work with it.
            RegisterDao(_downloadOfPaipaiOrderDetailDao);
        }
        #endregion
        /// <summary>
        /// 卖家ID
        /// </summary>
        private long _sellerUin;
        /// <summary>
        /// 店铺ID
        /// </summary>
        private int shopId;
        /// <summary>
        ///  卖家ID
        /// </summary>
        public long SellerUin
        {
            get
            {
                // Lazily resolves the seller ID from the shop's Username the first time it is
                // read. Once a positive value is cached, later changes to shopId do not reload it,
                // so a second shop on the same instance keeps the first shop's seller ID.
                if (_sellerUin <= 0)
                {
                    var shop = ToolServer.ShopData.GetShopById(shopId);
                    // DataConvert.ToLong turns the Username text into the numeric seller ID used
                    // in every request.
                    _sellerUin = DataConvert.ToLong(shop.Username);
                }
                return _sellerUin;
            }
        }
        #region 下载方法
        public jalrero.AmazonOrderPrint.DbEntity.ViewEntity.DownloadMessage Download(jalrero.AmazonOrderPrint.DbEntity.ViewEntity.OrderConditionEntity orderConditionEntity)
        {
            // Must be set before SellerUin is first read, because the property looks up the shop
            // by this field.
            shopId = orderConditionEntity.ShopId;
            DownloadMessage message = new DownloadMessage();
            // IsSearchByCode picks the code-list path; otherwise the time-window search runs.
            if (orderConditionEntity.IsSearchByCode)
            {
                message=SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                message = SaveOrderDetailByCondition(orderConditionEntity);
            }
            if (message.IsOk)
            {
                // On success the end event reports TotalResults as the success count. The failure
                // count passed here is always 0, and a failed run reports (0, 0).
                this.FireDownloadEnded(DataConvert.ToInt(message.TotalResults), 0);
            }
            else
            {
                this.FireDownloadEnded(0, 0);
            }
            return message;
        }
        /// <summary>
        /// 以单号搜索方式下载订单方法
        /// </summary>
        /// <param name="orderConditionEntity">下载实体</param>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            // With null or empty OrderCodes nothing is requested or reported, and the message
            // comes back as newly constructed.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // The outer Trim(';') is applied only for this test, so a list like "A;B;"
                    // counts as multiple. It is then split into ["A", "B"] and each code is
                    // fetched in turn.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string strCodes = orderConditionEntity.OrderCodes.TrimEnd(';');
                        string[] orderCodes = strCodes.Split(';');
                        int successCount = 0;
                        int failCount = 0;
                        for (int i = 0; i < orderCodes.Length; i++)
                        {
                            // Line breaks are removed from each code so a list pasted one per line
                            // still matches, for example "\r\nB" becomes "B".
                            bool isOk = SaveOrderDetailByCode(orderCodes[i].Replace("\r\n", ""), orderConditionEntity.ShopId);
                            if (isOk)
                            {
                                successCount++;
                            }
                            else
                            {
                                failCount++;
                            }
                            // Reports how many codes have been processed (i + 1) and how many
                            // succeeded so far after each code, whether it succeeded or failed.
                            FireProgressChanged(i + 1, successCount, "已下载" + (i + 1) + "个订单");
                        }
                        // Only successful codes count toward TotalResults, which Download then
                        // reports as the success count.
                        message.TotalResults = successCount;
                    }
                    else
                    {
                        bool isOk = SaveOrderDetailByCode(orderConditionEntity.OrderCodes, orderConditionEntity.ShopId);
                        if (isOk)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    // IsOk stays true even if individual codes failed, because those failures come
                    // back as false rather than exceptions. Only an exception escaping the loop
                    // marks the whole run as failed.
                    message.IsOk = true;
                }
                catch (Exception e)
                {
                    message.IsOk = false;
                    message.ErrorMessage = e.Message;
                    Log.WriteLog(e.Message);
                }
            }
            return message;
        }
        /// <summary>
        /// 以单号搜索方式保存订单方法
        /// </summary>
        /// <param name="code">订单单号</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId)
        {
            // Builds a detail request for one deal code under the cached seller ID.
            DealDetailRequest request = new DealDetailRequest(SellerUin, code, 1);
            try
            {
                // Returns true only after the DAO save finishes. A null response, an error
                // response, or any exception (logged) gives false.
                var response = ToolServer.Paipai.Deal.GetDealDetail(request, shopId);
                if (response == null)
                {
                    return false;
                }
                else if (!response.IsError)
                {
                    // Saves the full detail response, which carries more fields than a search-list
                    // entry.
                    _downloadOfPaipaiOrderDetailDao.SaveOrderDetail(response, shopId);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 以条件搜索方式下载订单方法
        /// </summary>
        /// <param name="orderConditionEntity">下载实体</param>
        private DownloadMessage SaveOrderDetailByCondition(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            int listItem = 20;
            string createOrUpdate = null;
            // Only the exact CreateTime enum name selects "CREATE". Any other value, including
            // null, searches by "UPDATE" time.
            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateTime.ToString())
            {
                createOrUpdate = "CREATE";
            }
            else
            {
                createOrUpdate = "UPDATE";
            }
            // Both window bounds are sent as text in "yyyy-MM-dd HH:mm:ss" form.
            string startTime = orderConditionEntity.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = orderConditionEntity.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            SellerSearchDealListRequest request = null;
            try
            {
                // With no state filter, one search covers all states. Otherwise each state gets
                // its own search.
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // Each state in the list is searched separately, and results accumulate into
                    // the same message. The loop stops at the first state whose search leaves IsOk
                    // false.
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string strCodes = orderConditionEntity.State.Trim(';');
                        string[] codes = strCodes.Split(';');
                        foreach (string code in codes)
                        {
                            // A fresh request is built per state with page size listItem (20). Its
                            // page fields are then changed inside SaveOrderDetail.
                            request = new SellerSearchDealListRequest(null, listItem, null, null, code, null, SellerUin, createOrUpdate, startTime, endTime, null);

                            SaveOrderDetail(message, request, orderConditionEntity.ShopId);
                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request = new SellerSearchDealListRequest(null, listItem, null, null, orderConditionEntity.State.TrimEnd(';'), null, SellerUin, createOrUpdate, startTime, endTime, null);
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    request = new SellerSearchDealListRequest(null, listItem, null, null, null, null, SellerUin, createOrUpdate, startTime, endTime, null);
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId);
                }
        
            }
            catch (Exception e)
            {
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0;
                Log.WriteLog(e.Message);
            }
            return message;

        }
        /// <summary>
        /// 以条件搜索保存订单方法
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="message"></param>
        /// <param name="request"></param>
        private void SaveOrderDetail(DownloadMessage message, SellerSearchDealListRequest request, int shopId)
        {
            // This first call only reads PageTotal. Orders are then taken from a second request
            // per page.
            SellerSearchDealListResponse response = ToolServer.Paipai.Deal.SellerSearchDealList(request, shopId);
            // A null first response leaves TotalResults as it was and marks the message failed,
            // which stops a multi-state loop.
            if (response == null)
            {
                Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
            }
            else if (!response.IsError)
            {
                message.IsOk = true;
                long totalPageNumber = response.PageTotal;
                // Pages are numbered from 1. With PageTotal 0 the loop does not run, and IsOk is
                // true with TotalResults unchanged.
                for (int i = 1; i <= totalPageNumber; i++)
                {
                    int count = 0;

                    // The same request object is changed and resent for each page, so after this
                    // method returns it holds the last PageIndex and ListItem set here.
                    request.PageIndex = i;
                    request.ListItem = 1;
                    response = ToolServer.Paipai.Deal.SellerSearchDealList(request, shopId);
                    if (response == null)
                    {
                        Log.WriteLog("TradesSoldGetResponse请求失败");
                        message.IsOk = false;
                        // A null page response or a null DealList aborts the entire download and
                        // resets TotalResults to 0, dropping counts from earlier pages and states.
                        message.TotalResults = 0;
                        message.ErrorMessage = "TradesSoldGetResponse请求失败";
                        return;
                    }
                    else if (!response.IsError)
                    {
                        if (response.DealList == null)
                        {
                            Log.WriteLog("TradesSoldGetResponse请求失败");
                            message.IsOk = false;
                            message.TotalResults = 0;
                            message.ErrorMessage = "TradesSoldGetResponse请求失败";
                            return;
                        }

                        foreach (var order in response.DealList)
                        {
                            count++;
                            //待发货和完成的订单需要先获取详细列表再入库，这样才能取到发件人等信息
                            if (order.DealState == "DS_WAIT_BUYER_RECEIVE" || order.DealState == "DS_DEAL_END_NORMAL")
                            {
                                SaveOrderDetailByCode(order.DealCode, shopId);
                            }
                            else
                            {
                                // Orders in other states are saved straight from the list entry.
                                _downloadOfPaipaiOrderDetailDao.SaveOrderDetail(order, shopId);
                            }
                            // The progress count is the running total plus the position in the
                            // current page. For example, with TotalResults 5 and count 3, it
                            // reports 8 for both the downloaded and the success count.
                            FireProgressChanged(DataConvert.ToInt(message.TotalResults) + count, DataConvert.ToInt(message.TotalResults) + count
                                  , "已下载" + (message.TotalResults + count) + "个订单");
                        }

                        // The whole page size is added after the loop, whether or not each detail
                        // save succeeded.
                        message.TotalResults += response.DealList.Count;
                    }

                }
            }
        }
        #endregion

        #region 获取下载的结果数
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Sets the shop ID for SellerUin, just as Download does, since this can be called
            // before Download.
            shopId = orderConditionEntity.ShopId;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                return GetOrderTotalResultsByCondition(orderConditionEntity);
            }
        }
        /// <summary>
        /// 以单号搜索方式获取下载结果数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            // Counts codes without calling the API. "A;B;" gives 2, a single code gives 1, and an
            // empty list leaves TotalResults at its initial value with IsOk true.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string strCodes = orderConditionEntity.OrderCodes.Trim(';');
                    string[] orderCodes = strCodes.Split(';');
                    message.TotalResults = orderCodes.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }
            return message;
        }
        /// <summary>
        /// 以条件搜索方式获取下载结果数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCondition(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            // Builds the same requests as the download path, with the same CREATE/UPDATE choice,
            // time format and state splitting, so the count matches what Download would fetch.
            int listItem = 20;
            string createOrUpdate = null;
            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateTime.ToString())
            {
                createOrUpdate = "CREATE";
            }
            else
            {
                createOrUpdate = "UPDATE";
            }
            string startTime = orderConditionEntity.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = orderConditionEntity.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            SellerSearchDealListRequest request = null;
            try
            {
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        string strCodes = orderConditionEntity.State.Trim(';');
                        string[] codes = strCodes.Split(';');
                        foreach (string code in codes)
                        {
                            // A separate count request is made per state, and the counts are added
                            // together by GetMessage.
                            request = new SellerSearchDealListRequest(null, listItem, null, null, code, null, SellerUin, createOrUpdate, startTime, endTime, null);
                            GetMessage(message, request, orderConditionEntity.ShopId);
                            if (!message.IsOk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        request = new SellerSearchDealListRequest(null, listItem, null, null, orderConditionEntity.State.TrimEnd(';'), null, SellerUin, createOrUpdate, startTime, endTime, null);
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                else
                {
                    request = new SellerSearchDealListRequest(null, listItem, null, null, null, null, SellerUin, createOrUpdate, startTime, endTime, null);
                    GetMessage(message, request, orderConditionEntity.ShopId);
                }
            }
            catch (Exception e)
            {
                message.IsOk = false;
                message.ErrorMessage = e.Message;
                message.TotalResults = 0;
                Log.WriteLog(e.Message);
            }
            return message;

        }
        /// <summary>
        /// 获取报文
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, SellerSearchDealListRequest request, int shopId)
        {
            // Makes a single request and reads only CountTotal from it, without paging through
            // results.
            SellerSearchDealListResponse response = ToolServer.Paipai.Deal.SellerSearchDealList(request,shopId);
            if (response == null)
            {
                Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
            }
            else if (!response.IsError)
            {
                message.IsOk = true;
                if (response.CountTotal == 0)
                {
                    // A zero count logs the raw response body for inspection, but is still treated
                    // as a success.
                    Log.WriteLog(response.Body);
                }
                // Adds to any count from earlier states. For example, states with 3 and 4 orders
                // give 7.
                message.TotalResults += response.CountTotal;
            }
        }
        #endregion

        public string ToolCode { get; set; }

        #region 事件
        /// <summary>
        /// 下载进度变化
        /// </summary>
        public event jalrero.AmazonOrderPrint.IService.DownloadDetailProgressChanged ProgressChanged;
        /// <summary>
        /// 下载完成
        /// </summary>
        public event jalrero.AmazonOrderPrint.IService.DownloadOrderEnded DownloadEnded;
        /// <summary>
        /// 触发下载进度变化事件
        /// </summary>
        /// <param name="downloadedCount">已下载数</param>
        /// <param name="sucCount">下载成功数</param>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // With no subscriber attached, progress reporting does nothing.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// 触发下载完成
        /// </summary>
        /// <param name="successCount">下载成功数</param>
        /// <param name="failCount">下载失败数</param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // With no subscriber attached, the end notification does nothing.
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion
        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
        }
    }
}
