/*
 * Downloads Paipai orders for one shop and stores them through the DAO, either from a list of
 * order codes or from a time window with optional deal states, reporting progress and completion
 * through events. Download and GetOrderTotalResults both set the shared shopId first, and the
 * lazily loaded SellerUin reads it, so these entry points must run before any request is built.
 * Condition downloads page through the deal list 20 at a time; they save most list entries
 * directly but fetch full details by code for two deal states. One DownloadMessage gathers results
 * across all state queries, and codes whose save failed are written to a user config entry.
 * GetOrderTotalResults counts codes or sums the totals the server reports, without saving
 * anything.
 */
using System;
using Open.Paipai.Response;
using Open.Paipai.Request;
using Open.Paipai;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.DbEntity;
using TmallToolV3.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using TmallToolV3;
using Open.Taobao.Request;
using Open.Taobao.Response;


namespace jalrero.OrderPrint.Service
{
    public class DownloadOfPaipaiOrderDetailService : CommonBaseService, IService.IDownloadBaseService
    {
        #region 私有字段

        /// <summary>
        /// Saves both full deal details and list entries. The same instance is also registered with
        /// the base service in the constructor.
        /// </summary>
        private IDownloadOfPaipaiOrderDetailDao _downloadOfPaipaiOrderDetailDao;
        /// <summary>
        /// Zero or negative means the seller number has not been loaded yet; SellerUin fills it
        /// from the shop record on first use.
        /// </summary>
        private long _sellerUin = 0;
        /// <summary>
        /// Set by Download and GetOrderTotalResults before any request is built; SellerUin reads it
        /// to find the shop.
        /// </summary>
        int shopId;

        #endregion

        #region 构造、析构函数
        public DownloadOfPaipaiOrderDetailService(IDownloadOfPaipaiOrderDetailDao DownloadOfPaipaiOrderDetailDao)
        {
            _downloadOfPaipaiOrderDetailDao = DownloadOfPaipaiOrderDetailDao;
            // The DAO is registered with the base service as well as kept in the field that the
            // save calls below use.
            RegisterDao(_downloadOfPaipaiOrderDetailDao);
        }
        #endregion

        public long SellerUin
        {
            get
            {
                // Looks the shop up by the current shopId and converts its Username to the seller
                // number. If the result is not positive, the lookup repeats on the next read; once
                // it is positive, the cached number is reused without another lookup.
                if (_sellerUin <= 0)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    _sellerUin = DataConvert.ToLong(shop.Username);
                }
                return _sellerUin;
            }
        }

        #region IDownloadOrderDetailService 成员

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {

            // Must be set before either save path runs, because every request reads SellerUin,
            // which depends on shopId.
            shopId = orderConditionEntity.ShopId;
            DownloadMessage doneMessage = new DownloadMessage();
            if (orderConditionEntity.IsSearchByCode)
            {
                doneMessage = SaveOrderDetailByCode(orderConditionEntity);

            }
            else
            {

                doneMessage = SaveOrderDetailByCondition(orderConditionEntity);
            }
            // A successful run reports TotalResults as the success count with zero failures; a
            // failed run reports 0 and 0.
            if (doneMessage.IsOk)
            {
                FireDownloadEnded(DataConvert.ToInt(doneMessage.TotalResults), 0);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }
            return doneMessage;

        }
        #region 成功存储的个数（通过订单编号）

        /// <summary>
        /// 通过订单编号存储（成功存储的个数）
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private  DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Collects the codes that could not be saved, each followed by ';'. The list is stored
            // in user config at the end.
            string taobaoFailCode=string.Empty;//淘宝错误订单号
            DownloadMessage message = new DownloadMessage();
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Leading and trailing separators are ignored when choosing between one code
                    // and many, so "A;" is treated as a single code.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        //有多个订单编号
                        string[] codes = orderConditionEntity.OrderCodes.TrimEnd(';').Split(';');
                        int downloadCount = 0;//已下载的个数
                        // Counts the codes whose save returned false.
                        int sucCount = 0;
                        for (int i = 0; i < codes.Length; i++)
                        {

                            // Line breaks are removed from each code before its detail is fetched.
                            // Example: "A;B;" splits into A and B; if A saves and B fails,
                            // downloadCount is 1, the failure list is "B;" and TotalResults ends
                            // at 1.
                            if (SaveOrderDetailByCode(codes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                            {
                                downloadCount++;



                            }
                            else
                            {
                                sucCount++;
                                taobaoFailCode += codes[i].Replace("\r\n", "") + ";";
                            }
                            // Reports how many codes have been processed so far and how many were
                            // saved, not the failures.
                            FireProgressChanged(i + 1, downloadCount, "已下载" + (i + 1).ToString() + "个订单");
                        }
                        message.TotalResults = downloadCount;

                    }
                    else
                    {

                        // With one code, separators, line breaks and spaces around it are trimmed
                        // before the request.
                        if (SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty))
                        {

                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // On failure the untrimmed input is stored as the failure list,
                            // without an added ';'.
                            taobaoFailCode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, DataConvert.ToInt(message.TotalResults), "已下载1个订单");
                    }
                    // IsOk only means that no exception escaped; codes that failed to save still
                    // leave it true.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                #region td下载的失败订单号...
                // Runs after both success and exception and overwrites the stored list; an empty
                // string is written when nothing failed. It is skipped when OrderCodes is empty.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", taobaoFailCode);
                #endregion
            }

            return message;
        }

        /// <summary>
        /// 通过订单编号及店铺Id存储订单详情
        /// </summary>
        /// <param name="code">订单编号</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="isCover">是否自动覆盖属性</param>
        private  bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // SellerUin is read before the try block, so an exception from the shop lookup reaches
            // the caller instead of turning into false.
            DealDetailRequest request = new DealDetailRequest(SellerUin, code, 1);
            try
            {
                DealDetailResponse response = ToolServer.Paipai.Deal.GetDealDetail(request, shopId);
                // A null response, an error response or any exception gives false; only a
                // completed save returns true.
                if (response == null)
                {
                   
                    return false;
                }
                if (!response.IsError)
                {
                    // The isCover flag is passed to the DAO unchanged.
                    _downloadOfPaipaiOrderDetailDao.SaveOrderDetail(response, shopId, isCover);
                   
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

        #endregion

        #region 下载

        /// <summary>
        /// 通过条件进行存储
        /// </summary>
        /// <param name="orderConditionEntity">下载条件</param>
        /// <returns></returns>
        private  DownloadMessage SaveOrderDetailByCondition(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            // Requested page size; SaveOrderDetail walks the pages up to the PageTotal that the
            // first response reports.
            int pageSize = 20;
            string orderDateType = null;
            // Any value other than the Create name, including null, selects UPDATE.
            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {
                orderDateType = "CREATE";
            }
            else
            {
                orderDateType = "UPDATE";
            }

            // Both bounds are sent as text in this fixed 24-hour format.
            string startTime = orderConditionEntity.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = orderConditionEntity.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            SellerSearchDealListRequest request = null;
            try
            {
               
                #region 有状态
                // Each state gets its own query, and all queries write into the same message, so
                // TotalResults adds up across states.
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        //多个状态
                        string[] state = orderConditionEntity.State.Trim(';').Split(';');
                        // Stops at the first state whose query leaves IsOk false; states already
                        // processed keep their saved orders and counts.
                        foreach (string stateCode in state)
                        {

                            request = new SellerSearchDealListRequest(null, pageSize, null, null, stateCode, null, SellerUin, orderDateType, startTime, endTime, null);
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (!message.IsOk)
                            {
                                break;
                            }

                        }
                    }
                    else
                    {
                        // A single state has any trailing ';' removed.
                        request = new SellerSearchDealListRequest(null, pageSize, null, null, orderConditionEntity.State.TrimEnd(';'), null, SellerUin, orderDateType, startTime, endTime, null);
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                }
                #endregion
                #region 无状态
                else
                {
                    // With no state, the state argument is passed as null.
                    request = new SellerSearchDealListRequest(null, pageSize, null, null, null, null, SellerUin, orderDateType, startTime, endTime, null);
                    SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Any exception, including one from SellerUin, discards the gathered count and
                // returns a failure.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
                return message;
                
            }

            return message;
        }
        #region 拍拍api中通过查询请求存储
        /// <summary>
        /// 按查询请求逐页存储订单
        /// </summary>
        /// <param name="message">下载结果</param>
        /// <param name="request">订单列表查询请求</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="isCover">是否自动覆盖属性</param>
        private void SaveOrderDetail(DownloadMessage message, SellerSearchDealListRequest request, int shopId, bool isCover)
        {
            string taobaoFailCode=string.Empty ;
            // This first query only provides PageTotal; page 1 is requested again inside the loop.
            SellerSearchDealListResponse response = ToolServer.Paipai.Deal.SellerSearchDealList(request, shopId);//第一页订单列表.....
            if (response == null)
            {
                Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                // Keeps the counts from earlier states when the first query returns nothing.
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
                return;
            }
            if (!response.IsError)
            {
                message.IsOk = true;//为true时，开始记录这次下载的订单数,为false，则表示没有下载订单

                long totalpage = response.PageTotal;
                // If PageTotal is zero or less, the loop does not run, IsOk stays true and
                // TotalResults is unchanged.
                for (int i = 1; i <= totalpage; i++)
                {
                    int dowmaloadCount = 0;// 已下载的订单量
                    // Both counters restart on each page; sucCount counts deals whose detail save
                    // failed.
                    int sucCount = 0;
                    request.PageIndex = i;
                    request.ListItem = 1;

                    response = ToolServer.Paipai.Deal.SellerSearchDealList(request, shopId);
                    // A missing page response or deal list stops the run and sets TotalResults to
                    // 0, which drops the counts from earlier pages and states.
                    if (response == null)
                    {
                        Log.WriteLog("TradesSoldGetResponse请求失败");
                        message.IsOk = false;//为true时，开始记录这次下载的订单数,为false，则表示没有下载订单
                        message.TotalResults = 0;
                        message.ErrorMessage = "TradesSoldGetResponse请求失败";
                        return;
                    }
                    if (!response.IsError)
                    {
                        if (response.DealList == null)
                        {
                            Log.WriteLog("TradesSoldGetResponse请求失败");
                            message.IsOk = false;//为true时，开始记录这次下载的订单数,为false，则表示没有下载订单
                            message.TotalResults = 0;
                            message.ErrorMessage = "TradesSoldGetResponse请求失败";
                            return;
                        }
                        // Deals in the two listed states are fetched again by code so that their
                        // full detail is saved. All other deals are saved from the list entry
                        // directly and are never counted as failures.
                        foreach (Deal deal in response.DealList)
                        {
                            dowmaloadCount++; 
                            if (deal.DealState == "DS_WAIT_BUYER_RECEIVE"||deal.DealState=="DS_DEAL_END_NORMAL")
                            {
                                if (!SaveOrderDetailByCode(deal.DealCode, shopId, isCover))
                                {
                                    sucCount++;
                                    taobaoFailCode += deal.DealCode + ";";
                                }
                            }
                            else
                            {
                                _downloadOfPaipaiOrderDetailDao.SaveOrderDetail(deal, shopId, isCover);
                            }
                                // Progress is cumulative across pages and states: deals processed
                                // so far, and that number minus failures. Example: with
                                // TotalResults 0, a page of 20 deals where one detail fetch fails
                                // ends at 20 processed and 19 saved.
                                FireProgressChanged(DataConvert.ToInt(message.TotalResults) + dowmaloadCount, DataConvert.ToInt(message.TotalResults)+ dowmaloadCount- sucCount, "已下载" + (message.TotalResults + dowmaloadCount).ToString() + "个订单");//进度条变化

                        }
                       
                        // In the example TotalResults becomes 19 after this page; the counters
                        // then restart for the next page.
                        message.TotalResults = message.TotalResults + response.DealList.Count-sucCount;//成功下载的订单记录
                       
                        #region td下载的失败订单号...
                        // Written after every page with the list gathered since this call began.
                        // Each call starts from an empty list, so a later state's query overwrites
                        // the failures stored by an earlier one.
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", taobaoFailCode);
                        #endregion
                    }
                    else
                    {
                        // An error page is logged and skipped; the loop goes on to the next page
                        // and IsOk stays true.
                        Log.WriteLog("获取订单列表第" + i.ToString() + "页出错");
                        Log.WriteLog(response.Body);
                    }
                }

            }
            else
            {
                // An error on the first query marks failure but leaves TotalResults unchanged.
                Log.WriteLog("TradesSoldGetResponse请求失败");
                Log.WriteLog(response.Body);
                message.IsOk = false;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Has an empty body, so calling it does not interrupt a running download.
        /// </summary>
        public void Stop()
        {
         
        }

        /// <summary>
        /// 获取订单的总量
        /// </summary>
        /// <param name="orderConditionEntity">获取的查询条件</param>
        /// <param name="totalPage">总页数</param>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity,ref int totalPage)
        {
            // Set here as in Download, so SellerUin resolves against this shop. totalPage is never
            // assigned, so callers get back the value they passed.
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



        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            // With no codes, IsOk is true and TotalResults keeps its default.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                // Both ends are trimmed before splitting, so "A;B;" and ";A;B" each count as 2.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    //有多个订单编号
                    string[] codes = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                    message.TotalResults = codes.Length;

                }
                else
                {
                    message.TotalResults = 1;

                }
            }
            return message;
        }

        /// <summary>
        /// 通过查询条件获取订单量
        /// </summary>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCondition(OrderConditionEntity orderConditionEntity)
        {
            // Builds the same queries as SaveOrderDetailByCondition but only adds up the reported
            // totals; nothing is saved.
            DownloadMessage message = new DownloadMessage();
            int pageSize = 20;
            string orderDateType = null;
            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {
                orderDateType = "CREATE";
            }
            else
            {
                orderDateType = "UPDATE";
            }

            string startTime = orderConditionEntity.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = orderConditionEntity.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            SellerSearchDealListRequest request = null;
            try
            {
               
                #region 有状态
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                    {
                        //多个状态
                        string[] state = orderConditionEntity.State.Trim(';').Split(';');
                        foreach (string stateCode in state)
                        {

                            request = new SellerSearchDealListRequest(null, pageSize, null, null, stateCode, null, SellerUin, orderDateType, startTime, endTime, null);
                            GetMessage(message, request, orderConditionEntity.ShopId);
                            // Stops when IsOk is false after a state's query. GetMessage sets it
                            // false only on a null response and leaves it unchanged on an error
                            // response.
                            if (!message.IsOk)
                            {
                                break;
                            }

                        }
                    }
                    else
                    {
                        request = new SellerSearchDealListRequest(null, pageSize, null, null, orderConditionEntity.State.TrimEnd(';'), null, SellerUin, orderDateType, startTime, endTime, null);
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                }
                #endregion
                #region 无状态
                else
                {
                    request = new SellerSearchDealListRequest(null, pageSize, null, null, null, null, SellerUin, orderDateType, startTime, endTime, null);
                    GetMessage(message, request, orderConditionEntity.ShopId);
                }
                #endregion

            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
                return message;

            }

            return message;
        }
        #region 拍拍api中通过查询请求获取订单量
        /// <summary>
        /// 通过查询请求累计订单总量
        /// </summary>
        /// <param name="message">统计结果</param>
        /// <param name="request">订单列表查询请求</param>
        /// <param name="shopId">店铺Id</param>
        private void GetMessage(DownloadMessage message, SellerSearchDealListRequest request, int shopId)
        {
            
            // Only one page is requested; its CountTotal is taken as the whole count for this
            // query.
            SellerSearchDealListResponse response = ToolServer.Paipai.Deal.SellerSearchDealList(request, shopId);//第一页订单列表.....
            if (response == null)
            {
                Log.WriteLog("TradesSoldGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults =message.TotalResults;
                message.ErrorMessage = "TradesSoldGetResponse请求失败";
                return;
            }
            // An error response changes nothing in the message.
            if (!response.IsError)
            {
                message.IsOk = true;//为true时，开始记录这次下载的订单数,为false，则表示没有下载订单
                //获取总量
                if (response.CountTotal==0)
                { Log.WriteLog(response.Body); }
                // Adds to the running total so that several state queries sum together. Example:
                // states reporting 12 and 5 give TotalResults 17.
                message.TotalResults += response.CountTotal;
               
            }

        }
        #endregion

        #region IDownloadDetailService 成员

        /// <summary>
        /// Callers can set this; nothing in this class reads it.
        /// </summary>
        public string ToolCode { get; set; }

        public event IService.DownloadDetailProgressChanged ProgressChanged;
        public event IService.DownloadDetailProgressChanged1 ProgressChanged1;
        public event IService.DownloadOrderEnded DownloadEnded;


        /// <summary>
        /// 下载订单进度改变时触发该事件
        /// </summary>
        /// <param name="downloadedCount">已下载的量</param>
        /// <param name="sucCount">成功下载的量</param>
        /// <param name="downloadProgressInfo">提示信息</param>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // The event is raised only when a handler is attached; otherwise the progress report
            // is dropped.
            if (this.ProgressChanged != null)
            {
                
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        private void FireProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo,int totalpage)
        {
            // The same guard applies to the paged progress event, which also carries the page,
            // page size and total page count.
            if (this.ProgressChanged1 != null)
            {
                ProgressChanged1(page, pageSize, downloadedCount, sucCount, downloadProgressInfo, totalpage);
            }
        }
        /// <summary>
        /// 下载订单结束后触发该事件
        /// </summary>
        /// <param name="successCount">成功下载的量</param>
        /// <param name="failCount">失败下载的量</param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // Download calls this once per run, after either save path has finished.
            if (this.DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }



        public event IService.InitProgressBar InitProgressBared;

        private void FireInitProgessBared(int count)
        {
            // Raised only when a handler is attached, with the count passed as given.
            if (this.InitProgressBared!=null)
            {
                InitProgressBared(count);
            }
        }
        #endregion

        #endregion
        
      
    }
}
